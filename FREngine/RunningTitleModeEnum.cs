/*
 * Lists running title modes; RTM_WriteAsNative is 0, so it is the enum's default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum RunningTitleModeEnum
    /// </summary>
    public enum RunningTitleModeEnum
    {
        RTM_DontWrite = 2,
        RTM_WriteAsNative = 0,
        RTM_WriteAsText = 1
    }
}
