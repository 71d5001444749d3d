/*
 * Reads the text and its position from GDI enhanced-metafile text records in unmanaged memory and
 * appends the text to a caller's StringBuilder, and also opens and deletes a device context for a
 * named printer. Each reader method maps the pointer onto one of the nested sequential structs,
 * copies out the bounding rectangle or reference point through its ref parameters, and then reads
 * the characters that start right after that struct. The caller picks the method that fits the
 * record kind and character width. The only state is what the pointer refers to.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Dalmevel.MetaSupport
{
    public class EmfMetaSupport
    {
        #region Emf Consts
        /// <summary>
        /// Bit in fOptions that GetSmallTextOut tests: when it is clear, the record carries a
        /// bounds rectangle after the fixed fields and is read as TEXTOUTCLIP.
        /// </summary>
        const int SMALLTEXT_TYPE_WITHOUT_CLIP = 0x0100;
        /// <summary>
        /// Bit in fOptions that selects one-byte ANSI characters; when it is clear, the characters
        /// are read as UTF-16.
        /// </summary>
        const int SMALLTEXT_TYPE_ANSI         = 0x200;
        #endregion
   

        #region Emf Structs

        struct POINTL
        {
            public int x;
            public int y;
        }

        struct RECTL
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// All fields are four bytes and the struct has default sequential layout, so
        /// Marshal.SizeOf gives 8+4+4+4+16+4 = 40 bytes.
        /// </summary>
        struct EMRTEXT
        {
            public POINTL ptlReference;
            public int nChars;
            public int offString;
            public int fOptions;
            public RECTL rcl;
            public int offDx;
        }

        /// <summary>
        /// Size is 16+4+4+4+40 = 68 bytes, so the text readers start the string 68 bytes past the
        /// pointer.
        /// </summary>
        struct EMRTEXTOUT
        {
            public RECTL rclBounds;
            public int iGraphicsMode;
            public float exScale;
            public float eyScale;
            public EMRTEXT emrtext;
        };

        /// <summary>
        /// With SizeConst = 1 only the first EMRTEXT is marshaled, giving 16+4+4+4+4+40 = 72 bytes.
        /// </summary>
        struct EMRPOLYTEXTOUT
        {
            public RECTL rclBounds;
            public int iGraphicsMode;
            public float exScale;
            public float eyScale;
            public int cStrings;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public EMRTEXT[] aemrtext;
        }

        /// <summary>
        /// 28 bytes, the fixed part of a record that has no bounds rectangle.
        /// </summary>
        struct TEXTOUT
        {
            public POINTL ptlReference;
            public int nChars;
            public int fOptions;
            public int iGraphicsMode;
            public float exScale;
            public float eyScale;
        }

        /// <summary>
        /// The same fields as TEXTOUT plus a 16-byte rectangle, 44 bytes in all.
        /// </summary>
        struct TEXTOUTCLIP
        {
            public POINTL ptlReference;
            public int nChars;
            public int fOptions;
            public int iGraphicsMode;
            public float exScale;
            public float eyScale;
            public RECTL bounds;
        };
        #endregion

        #region External functions

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateDC(string lpszDriver,string lpszDevice,string lpszOutput,IntPtr lpInitData);

        [DllImport("gdi32.dll")]
        static extern bool DeleteDC(IntPtr hdc);
        #endregion
        public EmfMetaSupport()
        {
        }
        #region Emf Public functions
        /// <summary>
        /// Passing only the device name asks GDI for a DC on that printer; the returned handle is
        /// later handed to DeletePrintHdc.
        /// </summary>
        public IntPtr GetPrintHdc(string printerName)
        {
           return  CreateDC(null,printerName,null,IntPtr.Zero);
        }

        public void DeletePrintHdc(ref IntPtr ptr)
        {
            DeleteDC(ptr);
        }

        public void GetTextOutW(IntPtr ptr, ref int left, ref int top, ref int right, ref int bottom,StringBuilder str)
        {
            // The pointer must address the first byte the struct maps, the bounds rectangle, not
            // any record header before it.
            EMRTEXTOUT emrT =(EMRTEXTOUT) Marshal.PtrToStructure(ptr,typeof(EMRTEXTOUT));
            left = emrT.rclBounds.Left;
            top = emrT.rclBounds.Top;
            right = emrT.rclBounds.Right;
            bottom = emrT.rclBounds.Bottom;
            IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(EMRTEXTOUT)));
            // PtrToStringUni reads nChars UTF-16 units, so nChars = 5 consumes 10 bytes starting
            // at offset 68.
            string s = Marshal.PtrToStringUni(strPtr, emrT.emrtext.nChars);
            str.Append(s);
        }

        public void GetTextOutA(IntPtr ptr, ref int left, ref int top, ref int right, ref int bottom, StringBuilder str)
        {
            EMRTEXTOUT emrT = (EMRTEXTOUT)Marshal.PtrToStructure(ptr, typeof(EMRTEXTOUT));
            left = emrT.rclBounds.Left;
            top = emrT.rclBounds.Top;
            right = emrT.rclBounds.Right;
            bottom = emrT.rclBounds.Bottom;
            IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(EMRTEXTOUT)));
            // PtrToStringAnsi reads nChars single bytes, so nChars = 5 consumes 5 bytes starting
            // at offset 68.
            string s = Marshal.PtrToStringAnsi(strPtr, emrT.emrtext.nChars);
            str.Append(s);
        }


        public void GetPolyTextOutA(IntPtr ptr, ref int left, ref int top, ref int right, ref int bottom, StringBuilder str)
        {
            EMRPOLYTEXTOUT emrT = (EMRPOLYTEXTOUT)Marshal.PtrToStructure(ptr, typeof(EMRPOLYTEXTOUT));
            left = emrT.rclBounds.Left;
            top = emrT.rclBounds.Top;
            right = emrT.rclBounds.Right;
            bottom = emrT.rclBounds.Bottom;
            IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(EMRPOLYTEXTOUT)));
            // Only the first text entry is consulted for the length, and the string is taken from
            // just past the 72-byte struct.
            string s = Marshal.PtrToStringAnsi(strPtr, emrT.aemrtext[0].nChars);
            str.Append(s);
        }

        public void GetPolyTextOutW(IntPtr ptr, ref int left, ref int top, ref int right, ref int bottom, StringBuilder str)
        {
            EMRPOLYTEXTOUT emrT = (EMRPOLYTEXTOUT)Marshal.PtrToStructure(ptr, typeof(EMRPOLYTEXTOUT));
            left = emrT.rclBounds.Left;
            top = emrT.rclBounds.Top;
            right = emrT.rclBounds.Right;
            bottom = emrT.rclBounds.Bottom;
            IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(EMRPOLYTEXTOUT)));
            string s = Marshal.PtrToStringUni(strPtr, emrT.aemrtext[0].nChars);
            str.Append(s);
        }

        /// <summary>
        /// Only a reference point is reported, never a rectangle, and the layout is chosen from the
        /// flags before the characters are read.
        /// </summary>
        public void GetSmallTextOut(IntPtr ptr, ref int left, ref int top, StringBuilder str)
        {
            TEXTOUT emrT = (TEXTOUT)Marshal.PtrToStructure(ptr, typeof(TEXTOUT));
            int flags=emrT.fOptions;
            // The flags are read through the shorter TEXTOUT view first, because fOptions sits at
            // the same offset in both layouts, so this one read is enough to choose the real
            // layout.
            if ((flags & SMALLTEXT_TYPE_WITHOUT_CLIP) == 0)
            {
                TEXTOUTCLIP emrClIp = (TEXTOUTCLIP)Marshal.PtrToStructure(ptr, typeof(TEXTOUTCLIP));
                left = emrClIp.ptlReference.x;
                top = emrClIp.ptlReference.y;
                IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(TEXTOUTCLIP)));
                // For example, fOptions 0x0200 clears the no-clip bit and sets the ANSI bit, so
                // nChars bytes are read from offset 44.
                if ((flags & SMALLTEXT_TYPE_ANSI) > 0)
                {
                    string s = Marshal.PtrToStringAnsi(strPtr, emrClIp.nChars);
                    str.Append(s);
                }
                else
                {
                    string s = Marshal.PtrToStringUni(strPtr, emrClIp.nChars);
                    str.Append(s);
                }
            }
            else
            {
                    // The no-clip case has no rectangle, so the text begins at offset 28; for
                    // example, 0x0100 reads UTF-16 text from there.
                    left = emrT.ptlReference.x;
                    top = emrT.ptlReference.y;
                    IntPtr strPtr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(TEXTOUT)));
                    if ((flags & SMALLTEXT_TYPE_ANSI) > 0)
                    {
                        string s = Marshal.PtrToStringAnsi(strPtr, emrT.nChars);
                        str.Append(s);
                    }
                    else
                    {
                        string s = Marshal.PtrToStringUni(strPtr, emrT.nChars);
                        str.Append(s);
                    }
            }
        }
        #endregion
    }
}
