/*
 * Lists separator types in numeric order, from TST_Absent at 0 to TST_Black at 3.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum TableSeparatorTypeEnum
    /// </summary>
    public enum TableSeparatorTypeEnum
    {
        TST_Absent = 0,
        TST_Unknown = 1,
        TST_White = 2,
        TST_Black = 3
    }
}
