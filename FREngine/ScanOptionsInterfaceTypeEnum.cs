/*
 * Lists scan interface types; SOIT_None is 0, so it is the default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum ScanOptionsInterfaceTypeEnum
    /// </summary>
    public enum ScanOptionsInterfaceTypeEnum
    {
        SOIT_Fine = 2,
        SOIT_None = 0,
        SOIT_Twain = 1
    }
}
