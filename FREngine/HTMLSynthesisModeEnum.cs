/*
 * HTML synthesis modes numbered 0 to 2, passed to COM as ints.
 */
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{
public enum HTMLSynthesisModeEnum
{
    HSM_PlainText = 0,
    HSM_FormattedStream = 1,
    HSM_PageLayout = 2,
}

}
