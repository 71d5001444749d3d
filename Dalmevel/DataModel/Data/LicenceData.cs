using System;
using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Holds licence details. Validity starts true and only the three-argument constructor can
    /// clear it, after an expiry check.
    /// </summary>
    public class LicenceData
    {
        string _registrationCode;
		private bool _IsLicenceValid = true;

        public string RegistrationCode
        {
            get { return _registrationCode; }
            set { _registrationCode = value; }
        }

        /// <summary>
        /// Gets the full licence number
        /// </summary>
        public string LicenceNumberFull { get; private set; }
        /// <summary>
        /// Gets the users
        /// </summary>
        public Collection<string> Users { get; private set; }
        /// <summary>
        /// Gets whether the licence is still valid
        /// </summary>
        public bool IsLicenceValid
        {
            get { return _IsLicenceValid; }
            private set { _IsLicenceValid = value; }
        }
		
		/// <summary>
		/// No constructor sets this. The isRegistered argument only decides whether expiry is
		/// checked.
		/// </summary>
		public bool IsRegistered { get; set; }
		
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenceData"/> class
        /// </summary>
        /// <param name="licenceNumberFull">The full licence number</param>
        public LicenceData(string licenceNumberFull)
        {
            this.LicenceNumberFull = licenceNumberFull;
            this.Users = new Collection<string>();
			IsLicenceValid = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenceData"/> class
        /// </summary>
        /// <param name="licenceNumberFull">The full licence number</param>
        /// <param name="expiryDate">The expiry date</param>
        public LicenceData(string licenceNumberFull, DateTime expiryDate, bool isRegistered)
        {
            LicenceNumberFull = licenceNumberFull;
            // A registered licence is never marked invalid here. An unregistered one becomes
            // invalid once expiryDate is before the local current time.
            if (isRegistered == false)
            {
                if (expiryDate < DateTime.Now)
                {
                    IsLicenceValid = false;
                }
            }
            Users = new Collection<string>();
        }        
    }
}
