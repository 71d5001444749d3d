/*
 * Lists six top and bottom positions; LowerLeft is an alias with BottomLeft's value, so the two
 * compare equal.
 */
using System.Data.SqlClient;

namespace Dalmevel.Utilities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum BatesPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        LowerLeft = BottomLeft
    }

}
