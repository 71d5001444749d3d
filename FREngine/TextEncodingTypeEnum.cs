/*
 * Lists text encodings; TET_Simple is 0, so it is the default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum TextEncodingTypeEnum
    /// </summary>
    public enum TextEncodingTypeEnum
    {
        TET_Simple = 0,
        TET_UTF16 = 2,
        TET_UTF8 = 1
    }
}
