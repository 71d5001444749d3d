/*
 * Two int constants, copied into calling code at compile time.
 */
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{
public abstract class GP
{
    public const int GP_ScaleToGray = 1;
    public const int GP_ReduceToHighColor = 2;
}

}
