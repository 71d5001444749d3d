/*
 * Email formats. Html is an alias equal to HTML (1), so PDF follows it as 2 and Any is 3.
 */
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    [ComVisible(false)]
    public enum EmailFormats
    {
        Text,
        HTML,
        Html = HTML,
        PDF,
        Any
    }
}
