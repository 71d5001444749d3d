namespace Dalmevel.Utilities.Email
{
    using System;
	using System.Runtime.InteropServices;

	using Redemption = ZenvoVel.Redemption;
	using Dalmevel.Core;

	/// <summary>
	/// Class to convert addresses from an outlook address book to email addresses.
	/// </summary>
	[ComVisible(false)]
	public class Recipients
    {
        /// <summary>
        /// String containing addresses from the to-field in the format username1@domain1; username2@domain2;...
        /// </summary>
        private string _To = string.Empty;

        /// <summary>
        /// String containing addresses from the cc-field in the format username1@domain1; username2@domain2;...
        /// </summary>
        private string _Cc = string.Empty;

        /// <summary>
        /// String containing addresses from the bcc-field in the format username1@domain1; username2@domain2;...
        /// </summary>
        private string _Bcc = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="Recipients"/> class.
		/// </summary>
		public Recipients() {}

        /// <summary>
        /// To property.
        /// </summary>
        public string To
        {
            get { return this._To; }
        }

        /// <summary>
        /// Cc property.
        /// </summary>
        public string Cc
        {
            get { return this._Cc; }
        }

        /// <summary>
        /// Bcc property.
        /// </summary>
        public string Bcc
        {
            get { return this._Bcc; }
        }

		/// <summary>
		/// Init function
		/// </summary>
		/// <param name="recipients">A recipients object from an existing source</param>
		public void Init(Recipients recipients)
        {
            this._To = recipients.To;
			this._Cc = recipients.Cc;
			this._Bcc = recipients.Bcc;
		}

		/// <summary>
		/// Init function
		/// </summary>
		/// <param name="safeRecipients">Redemptions safecopy of outlook.</param>
        public void Init(Redemption.SafeRecipients safeRecipients)
        {
			Init(safeRecipients, false);
        }


        /// <summary>
        /// Init method with parameter to indicate whether we should fetch fax addresses.
        /// </summary>
        /// <param name="safeRecipients">Redemptions safecopy of outlook.</param>
        /// <param name="forFaxOnly">If found fax only address should be used.</param>
        public void Init(Redemption.SafeRecipients safeRecipients, bool forFaxOnly)
        {
            // All three fields are reset, so a repeat Init never keeps addresses from an earlier
            // call.
            this._To = this._Cc = this._Bcc = string.Empty;
            string s;

            if (safeRecipients != null)
            {
                foreach (Redemption.SafeRecipient safeRecipient in safeRecipients)
                {
                    s = GetDisplayAddress(safeRecipient, forFaxOnly);
                    // Recipient types other than To, Cc and Bcc are skipped, so an originator
                    // entry is never listed.
                    switch ((Microsoft.Office.Interop.Outlook.OlMailRecipientType)safeRecipient.Type)
                    {
                        case Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo:
                            this._To += s;
                            // The separator is added after each entry, so a non-empty result
                            // always ends with ';'. An empty address whose list is already
                            // non-empty still adds another ';', which leaves ';;'.
                            if (this._To.Length > 0) {  this._To += ";"; }
                            break;
                        case Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC:
                            this._Cc += s;
                            if (this._Cc.Length > 0) { this._Cc += ";"; }
                            break;
                        case Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC:
                            this._Bcc += s;
                            if (this._Bcc.Length > 0) { this._Bcc += ";"; }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the display address for a redemption safe recipient.
        /// </summary>
        /// <param name="safeRecipient">Redemption Safe recipient to get address for.</param>
        /// <returns>The display address.</returns>
        protected string GetDisplayAddress(Redemption.SafeRecipient safeRecipient)
        {
            return GetDisplayAddress(safeRecipient, false);
        }

		/// <summary>
		/// Gets the display address for a redemption safe recipient.
		/// </summary>
		/// <param name="safeRecipient">Redemption Safe recipient to get address for.</param>
        /// <param name="forFaxOnly">If found fax only address should be used.</param>
		/// <returns>The display address.</returns>
		protected string GetDisplayAddress(Redemption.SafeRecipient safeRecipient, Boolean forFaxOnly)
        {
            // A recipient with no address entry yields an empty string. In Init that adds nothing
            // to an empty list.
            if (safeRecipient == null || safeRecipient.AddressEntry == null)
            {
                return string.Empty;
            }

            if (forFaxOnly)
            {
                // PR_PRIMARY_FAX_NUMBER
                object primaryFaxNumber = safeRecipient.AddressEntry[0x3A23001E];
                // PR_COMPANY_NAME
                object companyName = safeRecipient.AddressEntry[0x3A16001E];

                string faxAddress = safeRecipient.Address;

                // Check if we have no valid email address (that is: it contains a / which would otherwise be the case).
                if (faxAddress.IndexOf('/') > -1)
                {
                    if (primaryFaxNumber != null && primaryFaxNumber.ToString().Length > 0 && companyName != null && companyName.ToString().Length > 0)
                    {
                        // This builds a fax address of the form name@company@number. The company
                        // name and the fax number must both be present and non-empty.
                        faxAddress = safeRecipient.Name + "@" + companyName + "@" + primaryFaxNumber.ToString();
                    }
                    else
                    {
                        // A modal message is shown while the picked list is being read, and the
                        // entry is returned as an empty string.
                        ZDMessageBox.ShowInfo(null, String.Format(Translator.GetTranslatedString("infomsg.invalidfax"), safeRecipient.Name));

                        faxAddress = "";
                    }
                }

                return faxAddress;
            }

            // PR_SMTP_ADDRESS
            object emailAddress = safeRecipient.AddressEntry[0x39FE001E];
            string sb = safeRecipient.Address;

            // Check if we have no valid email address (that is: it contains a / which would otherwise be the case).
            if (sb.IndexOf('/') > -1)
            {
                if (emailAddress != null && emailAddress.ToString().Length > 0)
                {
                    sb = emailAddress.ToString();
                }
                else
                {
                    sb = safeRecipient.Name;
                }
            }

            return sb; 
        }
    }
}
