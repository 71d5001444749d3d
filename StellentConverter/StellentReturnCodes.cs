namespace Dalmevel.StellentConverter
{
    /// <summary>
    /// Exit codes of StellentConverter. The callers count 1 as success, and a successful run
    /// exits with Uncategorised.
    /// </summary>
    enum StellentReturnCodes { Uncategorised = 1, InvalidArguments, UnauthorizedDirectoryPermissions, UninitilisedStellentEngine, Conversion, FileNotSupported }
}
