/*
 * Lists page rotation angles in steps of 90 degrees, numbered 0 to 3 in order of angle.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum ScanPageRotationAngleEnum
    /// </summary>
    public enum ScanPageRotationAngleEnum
    {
        SPRA_Rotation0 = 0,
        SPRA_Rotation180 = 2,
        SPRA_Rotation270 = 3,
        SPRA_Rotation90 = 1
    }
}
