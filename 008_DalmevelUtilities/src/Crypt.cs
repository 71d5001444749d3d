using System;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Decrypts the passwords stored in the settings. The cipher the product stored them with is not
    /// part of this code, so only an empty (unset) password can be read back.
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

        /// <exception cref="NotSupportedException">A stored (encrypted) password was given.</exception>
        public string Decrypt(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
                return string.Empty;
            throw new NotSupportedException("The stored password cannot be decrypted here: its cipher is not part of this code.");
        }
    }
}
