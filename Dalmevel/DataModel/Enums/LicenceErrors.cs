namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the result of a licence check.
    /// </summary>
    public enum LicenceErrors
    {
        /// <summary>
        /// Only None is 0, so any non-zero value marks a failed check.
        /// </summary>
        None = 0,
        Unlicenced = 1,
        InvalidLicence = 2,
        LicenceNotForZD = 3,
        TrialHasExpired = 4,
        UserNotLicenced = 5,
        NoError = None, NotZdLicence = LicenceNotForZD, TrialExpired = TrialHasExpired
    }
}
