/*
 * Lists page number formats; RTPNF_1 is 0 and is the default, and the members appear out of
 * numeric order.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum RunningTitlePageNumberFormatEnum
    /// </summary>
    public enum RunningTitlePageNumberFormatEnum
    {
        RTPNF_1 = 0,
        RTPNF_Capital_I = 2,
        RTPNF_i = 1
    }
}
