/*
 * Lists template locations; RTTL_Top is 0, so it is the default value.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum RunningTitleTemplateLocationEnum
    /// </summary>
    public enum RunningTitleTemplateLocationEnum
    {
        RTTL_Bottom = 1,
        RTTL_Top = 0
    }
}
