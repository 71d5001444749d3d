using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the query logic statement types.
    /// </summary>
    [ComVisible(false)]
    public enum QueryLogicStatementTypes
    {
        /// <summary>
        /// And is 0 and the default logic.
        /// </summary>
        And = 0,
        Or = 1,
        LogicalAnd = And
    }
}
