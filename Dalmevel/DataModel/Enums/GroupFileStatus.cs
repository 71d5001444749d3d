namespace Dalmevel.DataModel.Enums
{
    public enum GroupFileStatus
    {
        /// <summary>
        /// InProgress is 0, so a default status reads as in progress.
        /// </summary>
        InProgress,
        Complete,
        Cancelled,
        InValid,
        Missing,

        // The names the reader, the print job manager and the submit controller use, as aliases.
        Ready = Complete, Created = Complete, Corrupt = InValid, Invalid = InValid, NotFound = Missing, MissingGroupFile = Missing,
        LicensingError
    }
}
