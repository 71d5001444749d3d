using System;
using System.IO;
using System.Security.Cryptography;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Decrypts the passwords stored in the settings. A stored password is written as ActDatabaseEntry writes
    /// its own: a BinaryWriter string, encrypted with TripleDES under ActDatabaseEntry's key and IV, as Base64.
    /// </summary>
    public sealed class Crypt
    {
        private static readonly Crypt instance = new Crypt();

        private Crypt()
        {
        }

        public static Crypt Instance
        {
            get { return instance; }
        }

        /// <exception cref="FormatException">The value is not Base64.</exception>
        /// <exception cref="CryptographicException">The value is not a cipher text of this key.</exception>
        /// <exception cref="EndOfStreamException">The cipher text holds no whole string.</exception>
        public string Decrypt(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
                return string.Empty;

            var des = new TripleDESCryptoServiceProvider();
            var ms = new MemoryStream(Convert.FromBase64String(encrypted));
            var cs = new CryptoStream(ms, des.CreateDecryptor(ActDatabaseEntry.tripleDESKey, ActDatabaseEntry.tripleDESIV), CryptoStreamMode.Read);
            var reader = new BinaryReader(cs);

            return reader.ReadString();
        }
    }
}
