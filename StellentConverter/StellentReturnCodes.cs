namespace Dalmevel.StellentConverter
{
    /// <summary>
    /// Exit codes of StellentConverter. The callers count 1 as success, and an unexpected error
    /// exits with Uncategorised.
    /// </summary>
    enum StellentReturnCodes { Success = 1, InvalidArguments, UnauthorizedDirectoryPermissions, UninitilisedStellentEngine, Conversion, FileNotSupported, Uncategorised }
}
