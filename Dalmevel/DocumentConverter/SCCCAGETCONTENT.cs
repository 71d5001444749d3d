/*
 * Declares a struct with sequential layout, packed on 4-byte boundaries, so its fields keep their
 * declared order when passed to native code: size and flag words, type and subtype codes, four
 * data words, a buffer size and a raw buffer pointer.
 */
using System.Runtime.InteropServices;

namespace Dalmevel.DocumentConverter
{
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
    internal struct SCCCAGETCONTENT
    {
        public uint dwStructSize;
        public uint dwFlags;
        public uint dwMaxBufSize;
        public uint dwType;
        public uint dwSubType;
        public uint dwData1;
        public uint dwData2;
        public uint dwData3;
        public uint dwData4;
        public uint dwDataBufSize;
        unsafe public void* pDataBuf;
    }
}
