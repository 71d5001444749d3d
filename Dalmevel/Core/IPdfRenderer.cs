/*
 * Init loads a PDF from a byte array and reports success as a bool; pages are then addressed by
 * index for size queries and for drawing into a Graphics rectangle at a scale factor.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    [ComVisible(false)]
    public interface IPdfRenderer
    {
        void Unlock();
        bool Init(byte[] data);
        bool RenderPage(int index, Graphics graphics, RectangleF rect, float scaleFactor);
        /// <summary>
        /// Number of pages in the document
        /// </summary>
        int PageCount { get; }
        double GetWidth(int index);
        double GetHeight(int index);
        double GetHorizontalResolution();
        double GetVerticalResolution();
    }
}
