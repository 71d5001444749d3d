/*
 * Declares a struct with sequential layout, packed on 4-byte boundaries, holding a size word, a
 * document handle, an object type and four data words.
 */
using System.Runtime.InteropServices;

namespace Dalmevel.DocumentConverter
{
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
    internal struct SCCDAOBJECT
    {
        public uint dwSize;
        public uint hDoc;
        public uint dwObjectType;
        public uint dwData1;
        public uint dwData2;
        public uint dwData3;
        public uint dwData4;
    }
}
