using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the query condition statement types.
    /// </summary>
    [ComVisible(false)]
    public enum QueryConditionStatementTypes
    {
        /// <summary>
        /// Equals is 0 and the default condition.
        /// </summary>
        Equals = 0,
        BeginsWith = 1,
        EndsWith = 2,
        IsMatch = Equals
    }
}
