namespace Dalmevel.Core
{
    public static class CommonConstants
    {
        /// <summary>Prefix of temporary file names.</summary>
        public const string TMP = "tmp";
    }
}
