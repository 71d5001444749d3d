/*
 * Holds a database file path, user name, password and company name, and round-trips them through
 * ISerializable. GetObjectData stores the three plain fields as strings and the password as a
 * Triple DES encrypted, Base64 encoded string. The serialization constructor reverses this with
 * the same static key and IV. Both sides use the Props member names as value keys, so renaming a
 * member stops earlier stored data from being read.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
    [SerializableAttribute()]
    public class ActDatabaseEntry : ISerializable
    {
        /// <summary>
        /// The encryptor and decryptor share this key and the IV below, so changing either one
        /// makes previously stored passwords unreadable.
        /// </summary>
        internal static readonly Byte[] tripleDESKey = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12,
                                        13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };

        internal static readonly Byte[] tripleDESIV = { 236, 149, 48, 73, 254, 203, 194, 235 };

        private string _xmlPADFile = string.Empty;
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _companyName = string.Empty;

        public ActDatabaseEntry() { }

        public ActDatabaseEntry(string xmlPADFile, string userName, string password, string companyName)
        {
            Init(xmlPADFile, userName, password, companyName);
        }

        public ActDatabaseEntry(ActDatabaseEntry existingItem)
        {
            // A null source leaves every field at its empty-string default.
            if (existingItem != null)
            {
                Init(existingItem.DatabaseFile, existingItem.UserName, existingItem.Password, existingItem.CompanyName);
            }
        }

        public ActDatabaseEntry(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // A null info leaves every field empty instead of throwing.
                if(info == null)
                    return;

                // GetString throws SerializationException when a name is absent, and the catch
                // below handles it. Fields read before the missing one keep their values and later
                // ones stay empty; for example, a missing UserName leaves the password empty.
                _companyName = info.GetString(Props.CompanyName.ToString());
                _xmlPADFile = info.GetString(Props.DatabaseName.ToString());
                _userName = info.GetString(Props.UserName.ToString());

                var des = new TripleDESCryptoServiceProvider();
                // Decodes the Base64 text and decrypts it as it is read, and ReadString then takes
                // the length-prefixed string written by BinaryWriter.Write in GetObjectData.
                var ms = new MemoryStream(Convert.FromBase64String(info.GetString(Props.Password.ToString())));
                var cs = new CryptoStream(ms, des.CreateDecryptor(tripleDESKey, tripleDESIV), CryptoStreamMode.Read);                
                var reader = new BinaryReader(cs);

                _password = reader.ReadString();
            }
            catch (SerializationException ex)
            {
                Logger.Log(LogLevels.LOG_FATAL, ex, "[ActDatabaseEntry] Settings file is missing a parameter");
            }
        }

        public void Init(string xmlPADFile, string userName, string password, string companyName)
        {
            _xmlPADFile = xmlPADFile;
            _userName = userName;
            _password = password;
            _companyName = companyName;
        }

        #region Public Properties
        public string DatabaseFile
        {
            get { return _xmlPADFile; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string Password
        {
            get { return _password; }
        }

        public string CompanyName
        {
            get { return _companyName; }
        }
        #endregion

        public override string ToString()
        {
            // An empty company name is shown as "<empty>", presumably so the entry stays visible
            // in lists.
            if (_companyName.Length == 0)
                return "<empty>";

            return _companyName;
        }

        private enum Props
        {
            DatabaseName,
            UserName,
            Password,
            CompanyName
        }

        #region ISerializable Implementation
        /// <summary>
        /// Callers must hold serialization formatter permission.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                return;

            info.AddValue(Props.CompanyName.ToString(), _companyName);
            info.AddValue(Props.DatabaseName.ToString(), _xmlPADFile);
            info.AddValue(Props.UserName.ToString(), _userName);

            var des = new TripleDESCryptoServiceProvider();
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, des.CreateEncryptor(tripleDESKey, tripleDESIV), CryptoStreamMode.Write);
            var writer = new BinaryWriter(cs);

            writer.Write(_password);

            // Closing the writer and the crypto stream flushes the final padded cipher block into
            // the memory stream before its buffer is encoded.
            writer.Close();
            cs.Close();
            ms.Close();

            info.AddValue(Props.Password.ToString(), Convert.ToBase64String(ms.GetBuffer()));
        }
        #endregion
    }
}
