/*
 * Lists text categories; TC_Unknown is 0, so an unset value reads as unknown.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum TextCategoryEnum
    /// </summary>
    public enum TextCategoryEnum
    {
        TC_FormFields = 3,
        TC_Listing = 4,
        TC_NaturalText = 1,
        TC_TableCells = 2,
        TC_Unknown = 0
    }
}
