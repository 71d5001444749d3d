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
        Missing
    }
}
