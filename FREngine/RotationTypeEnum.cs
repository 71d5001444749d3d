/*
 * Lists rotation choices; RT_NoRotation is 0, so it is this enum's default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum RotationTypeEnum
    /// </summary>
    public enum RotationTypeEnum
    {
        RT_Clockwise = 1,
        RT_Counterclockwise = 2,
        RT_NoRotation = 0,
        RT_Upsidedown = 3
    }
}
