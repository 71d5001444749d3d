namespace Dalmevel.DataModel.Constants
{
    /// <summary>
    /// Builds the error codes given to users and administrators from their four parts.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// The code as "AA-BB-CC-DD", each part two digits, e.g. Generate(2, 29, 3, 3) gives "02-29-03-03".
        /// </summary>
        public static string Generate(int area, int error, int category, int severity)
        {
            return string.Format("{0:00}-{1:00}-{2:00}-{3:00}", area, error, category, severity);
        }
    }
}
