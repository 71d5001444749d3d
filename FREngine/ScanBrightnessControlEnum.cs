/*
 * Lists brightness control modes; SBC_Fine is 0, so it is the enum's default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum ScanBrightnessControlEnum
    /// </summary>
    public enum ScanBrightnessControlEnum
    {
        SBC_Fine = 0,
        SBC_Manual = 2,
        SBC_Scanner = 1
    }
}
