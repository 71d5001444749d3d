namespace Dalmevel.Core
{
    /// <summary>
    /// Characters not allowed in file system names (the Windows rules, on every platform).
    /// </summary>
    public static class ZdConst
    {
        private const string Controls = "\0\u0001\u0002\u0003\u0004\u0005\u0006\u0007\b\t\n\u000B\f\r\u000E\u000F\u0010\u0011\u0012\u0013\u0014\u0015\u0016\u0017\u0018\u0019\u001A\u001B\u001C\u001D\u001E\u001F";

        /// <summary>Not allowed anywhere in a path.</summary>
        public static readonly char[] InvalidPathChars = ("\"<>|" + Controls).ToCharArray();

        /// <summary>Not allowed in a file or folder name.</summary>
        public static readonly char[] InvalidFolderChars = ("\"<>|:*?\\/" + Controls).ToCharArray();

        /// <summary>Each of the given characters in text becomes replacement.</summary>
        public static string ReplaceChar(string text, char[] chars, char replacement)
        {
            if (text == null)
                return null;
            foreach (char c in chars)
                text = text.Replace(c, replacement);
            return text;
        }
    }
}
