/*
 * HTML format modes with fixed int values that COM receives.
 */
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{
public enum HTMLFormatModeEnum
{
    HFM_Format32 = 0,
    HFM_TwoFormats32_40 = 1,
    HFM_Format40 = 2,
}

}
