/*
 * Holds the numeric result codes the native xcpro40 library returns, and helpers that test them
 * and turn them into readable text. Codes fall into groups by prefix: DPro errors, DPro warnings
 * and PS errors. IS_DS_SUCCESSFUL and IS_DS_FAILED sort any code by its top bit alone.
 * ShowDSErrorString asks the library for the severity, facility and message text of a code, and
 * BytesToString turns the returned byte buffers into strings. The result is shown in a message
 * box.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PDFXCp
{
	/// <summary>
	/// Kept hidden from COM, so only managed callers see these constants and helpers.
	/// </summary>
	[ComVisible(false)]
    public class PDFXCp_Error
    {

    #region  ===================		Fields		===================		
        /// <summary>
        /// The only named success value. The warning codes below also pass IS_DS_SUCCESSFUL, so a
        /// call can succeed and still return something other than zero.
        /// </summary>
        public const int DPro_OK = 0;
        public const int DPro_ERR_NOTIMPL = unchecked((int)0x820804B0);
        public const int DPro_ERR_INVARG = unchecked((int)0x82080001);
        public const int DPro_ERR_MEMALLOC = unchecked((int)0xC20803E8);
        public const int DPro_ERR_USER_BREAK = unchecked((int)0xC20801F4);

        /// <summary>
        /// The DPro error codes all have the top bit set, so IS_DS_FAILED is true for each of them.
        /// </summary>
        public const int DPro_Err_DocNotRead = unchecked((int)0x82082710);
        public const int DPro_Err_WrongPageNumber = unchecked((int)0x82082711);
        public const int DPro_Err_DocHasNoPages = unchecked((int)0x82082712);
        public const int DPro_Err_DocAlreadyRead = unchecked((int)0x82082713);
        public const int DPro_Err_Internal = unchecked((int)0x82082714);
        public const int DPro_Err_DocHasNoBookmarks = unchecked((int)0x82082715);
        public const int DPro_Err_InvalidBMHandler = unchecked((int)0x82082716);
        public const int DPro_Err_BMItemNotPresent = unchecked((int)0x82082717);
        public const int DPro_Err_InvalidDestType = unchecked((int)0x82082718);
        public const int DPro_Err_InvalidDestiation = unchecked((int)0x82082719);
        public const int DPro_Err_InvalidReadSeq = unchecked((int)0x8208271A);
        public const int DPro_Err_InvalidImageObj = unchecked((int)0x8208271B);
        public const int DPro_Err_InvalidImageNumber = unchecked((int)0x8208271C);
        public const int DPro_Err_InvalidImageFormat = unchecked((int)0x8208271D);
        public const int DPro_Err_WatermarkProcess = unchecked((int)0x8208271E);
        public const int DPro_Err_InvalidChunkIndex = unchecked((int)0x8208271F);
        public const int DPro_Err_InvalidVarType = unchecked((int)0x82082720);
        public const int DPro_Err_InvalidIndex = unchecked((int)0x82082721);
        public const int DPro_Err_InvalidPageObj = unchecked((int)0x82082722);
        public const int DPro_Err_InvalidContent = unchecked((int)0x82082723);
        public const int DPro_Err_LibMissImage = unchecked((int)0x82082724);
        public const int DPro_Err_InvalidFont = unchecked((int)0x82082725);
        public const int DPro_Err_InvalidObj = unchecked((int)0x82082726);
        public const int DPro_Err_LibMissPdfXchange = unchecked((int)0x82082727);
        public const int DPro_Err_UnableToResolveDest = unchecked((int)0x82082728);
        public const int DPro_Err_InvalidOutlineItem = unchecked((int)0x82082729);
        public const int DPro_Err_InvalidThread = unchecked((int)0x8208272A);
        public const int DPro_Err_ObjHasStream = unchecked((int)0x8208272B);
        public const int DPro_Err_InvalidSaveOpts = unchecked((int)0x8208272C);
        public const int DPro_Err_AnnotationProcess = unchecked((int)0x8208272D);

        /// <summary>
        /// The warning codes have the top bit clear. IS_DS_SUCCESSFUL treats them as success, so a
        /// caller must compare against them explicitly to notice one.
        /// </summary>
        public const int DPro_Wrn_InfoTagNotSet = unchecked((int)0x42082773);
        public const int DPro_Wrn_NeedGreaterBuffer = unchecked((int)0x42082774);
        public const int DPro_Wrn_ItemNotSetRetDefVal = unchecked((int)0x42082775);
        public const int DPro_Wrn_DocNotEncrypted = unchecked((int)0x42082776);
        public const int DPro_Wrn_PageHasNoImages = unchecked((int)0x42082777);
        public const int DPro_Wrn_PageHasNoThumbnail = unchecked((int)0x42082778);
        public const int DPro_Wrn_InfoNotSet = unchecked((int)0x42082779);
        public const int DPro_Wrn_BMMoveToItself = unchecked((int)0x4208277A);

        /// <summary>
        /// The PS codes are matched by value only. Some names share a value, so a switch cannot use
        /// both names of such a pair as case labels.
        /// </summary>
        public const int PS_ERR_NOTIMPLEMENTED = unchecked((int)0x820F04B0);
        public const int PS_ERR_INVALID_ARG = unchecked((int)0x820F0001);
        public const int PS_ERR_MEMALLOC = unchecked((int)0x820F03E8);
        public const int PS_ERR_USER_BREAK = unchecked((int)0x820F01F4);
        public const int PS_ERR_INTERNAL = unchecked((int)0x820F0011);
        public const int PS_ERR_INVALID_FILE_FORMAT = unchecked((int)0x820F0002);
        public const int PS_ERR_UnsupportedDecodeFilter = unchecked((int)0x820F2710);
        public const int PS_ERR_UnsupportedPredictor = unchecked((int)0x820F2711);
        public const int PS_ERR_InavidInBufferSize = unchecked((int)0x820F2712);
        /// <summary>
        /// Same value as PS_ERR_INTERNAL, so the two names cannot be told apart at run time.
        /// </summary>
        public const int PS_ERR_WriteInavidObject = unchecked((int)0x820F0011);
        public const int PS_ERR_REQUIRED_PROP_NOT_SET = unchecked((int)0x820F2716);
        public const int PS_ERR_INVALID_PROP_TYPE = unchecked((int)0x820F2717);
        public const int PS_ERR_INVALID_PROP_VALUE = unchecked((int)0x820F2718);
        public const int PS_ERR_INVALID_OBJECT_NUM = unchecked((int)0x820F2719);
        public const int PS_ERR_INVALID_PS_OPERATOR = unchecked((int)0x820F271C);
        public const int PS_ERR_NOT_ENOUGH_DATA_IN_STREAM = unchecked((int)0x820F271D);
        public const int PS_ERR_INVALID_COLORSPACE = unchecked((int)0x820F271E);
        public const int PS_ERR_INVALIDACROFORM = unchecked((int)0x820F271F);
        public const int PS_ERR_INVALIDFORMFIELD = unchecked((int)0x820F2720);
        public const int PS_ERR_INVALID_FONT_STRUCTURE = unchecked((int)0x820F2773);
        public const int PS_ERR_UNSUPPORTED_FONT_TYPE = unchecked((int)0x820F2774);
        public const int PS_ERR_UNKNOWN_OPERATOR = unchecked((int)0x820F2787);
        public const int PS_ERR_INVALID_CONTENT_STATE = unchecked((int)0x820F2788);
        /// <summary>
        /// Same value as PS_ERR_INVALID_CONTENT_STATE, so comparing against either name matches
        /// both.
        /// </summary>
        public const int PS_ERR_INVALID_OP_ARGUMENTS = unchecked((int)0x820F2788);
        public const int PS_ERR_TokenParseError = unchecked((int)0x820F27A5);
        public const int PS_ERR_IONOTINITALIZED = unchecked((int)0x820F27A7);
        public const int PS_ERR_NoPassword = unchecked((int)0x820F27A8);
        public const int PS_ERR_UnknowCryptFlt = unchecked((int)0x820F27A9);
        public const int PS_ERR_WrongPassword = unchecked((int)0x820F27AA);
        public const int PS_ERR_InvlaidObjStruct = unchecked((int)0x820F27AB);
        public const int PS_ERR_WrongEncryptDict = unchecked((int)0x820F27AC);
        public const int PS_ERR_DocEncrypted = unchecked((int)0x820F27AD);
        public const int PS_ERR_DocNOTEncrypted = unchecked((int)0x820F27AE);
        public const int PS_ERR_WrongObjStream = unchecked((int)0x820F27AF);
        public const int PS_ERR_WrongTrailer = unchecked((int)0x820F27B0);
        public const int PS_ERR_WrongXRef = unchecked((int)0x820F27B1);
        public const int PS_ERR_WrongDecodeParms = unchecked((int)0x820F27B2);
        public const int PS_ERR_XRefNotFounded = unchecked((int)0x820F27B3);
        public const int PS_ERR_DocAlreadyRead = unchecked((int)0x820F27B4);
        public const int PS_ERR_DocNotRead = unchecked((int)0x820F27B5);
        public const int PS_ERR_WrongObjNum = unchecked((int)0x820F27B6);
        public const int PS_ERR_InvalidFilterIndex = unchecked((int)0x820F27B7);
        public const int PS_ERR_InvalidStreamOffset = unchecked((int)0x820F27B8);
    #endregion `		Fields		===================
	
	#region  ===================		METHODS FOR INTERNAL USE		===================
		
		#region  -----------------		Private methods		-----------------

            /// <summary>
            /// Each Format import writes text for a code into buf, up to maxlen bytes, and returns
            /// an int. ShowDSErrorString uses that int as the buffer size on the first call and as
            /// a success test on the second.
            /// </summary>
            [DllImport ("xcpro40", EntryPoint = "PXCp_Err_FormatErrorCode")]
            static extern int PXCp_Err_FormatErrorCode(int errorcode, byte[] buf, int maxlen);
            [DllImport ("xcpro40", EntryPoint = "PXCp_Err_FormatFacility")]
            static extern int PXCp_Err_FormatFacility(int errorcode, byte[] buf, int maxlen);
            [DllImport ("xcpro40", EntryPoint = "PXCp_Err_FormatSeverity")]
            static extern int PXCp_Err_FormatSeverity(int errorcode, byte[] buf, int maxlen);
		
		#endregion  -----------------		EndRegion Private methods		-----------------
		

	
	#endregion ``````````````		EndRegion METHODS FOR INTERNAL USE		``````````````
        /// <summary>
        /// The int is widened to long before the mask. A negative int keeps its sign bit, so
        /// 0x82082710 counts as failed, while 0 and 0x42082773 count as successful.
        /// </summary>
        public static bool IS_DS_SUCCESSFUL(int x) { return (((x) & 0x80000000) == 0); }
        /// <summary>
        /// The exact complement of IS_DS_SUCCESSFUL, so for any code exactly one of the two returns
        /// true.
        /// </summary>
        public static bool IS_DS_FAILED(int x) { return ((x) & 0x80000000) != 0; }

        /// <summary>
        /// Public pass-through to the private import, so callers can format just the message part
        /// into their own buffer.
        /// </summary>
        public static int iPXCp_Err_FormatErrorCode(int errorcode, byte[] buf, int maxlen)
        {
            return PXCp_Err_FormatErrorCode(errorcode, buf, maxlen);
        }

        /// <summary>
        /// Reads at most len bytes and stops at the first zero byte, treating the buffer as a
        /// C-style string. For example, bytes {0x4F, 0x4B, 0x00, 0x41} with len 4 give "OK". Each
        /// byte becomes the char with the same number, so no text encoding is applied. len must not
        /// exceed bytes.Length, or indexing throws.
        /// </summary>
        public static String BytesToString(byte[] bytes, int len)
        {
            // An empty result is returned when len is zero or the first byte is zero.
            String str = "";

            for (int i = 0; i < len; i++)
            {
                if (bytes[i] == 0)
                {
                    break;
                }

                // Strings are rebuilt on each byte, which is fine for the short texts the format
                // calls return.
                str = str + (Char)bytes[i];
            }
            return str;
        }

        /// <summary>
		/// Message box wrapper for displaying PDFXcp_Error codes, in a user friendly format
		/// </summary>
        public static void ShowDSErrorString(IWin32Window owner, int x)
        {
            // Uses two passes. The first round of calls passes a null buffer with length zero, and
            // the returned values are taken as the buffer sizes to allocate.
            int sevLen = 0, facLen = 0, msgLen = 0;
            byte[] sevStr = null, facStr = null, msgStr = null;

            sevLen = PXCp_Err_FormatSeverity(x, sevStr, 0);
            facLen = PXCp_Err_FormatFacility(x, facStr, 0);
            msgLen = PXCp_Err_FormatErrorCode(x, msgStr, 0);

            // The arrays are sized straight from the first-pass results, so those values must be
            // non-negative or the allocation throws.
            sevStr = new byte[sevLen];
            facStr = new byte[facLen];
            msgStr = new byte[msgLen];

            String msgBuffer;
            msgBuffer = "";

            // A part is added only when the second call returns a positive value. Otherwise that
            // part stays empty while the surrounding brackets are still added, giving for example
            // " []: " plus the message.
            if (PXCp_Err_FormatSeverity(x, sevStr, sevLen) > 0)
                msgBuffer = BytesToString(sevStr, sevLen);

            // The assembled text has the form "severity [facility]: message".
            msgBuffer = msgBuffer + " [";

            if (PXCp_Err_FormatFacility(x, facStr, facLen) > 0)
                msgBuffer = msgBuffer + BytesToString(facStr, facLen);

            msgBuffer = msgBuffer + "]: ";

            if (PXCp_Err_FormatErrorCode(x, msgStr, msgLen) > 0)
                msgBuffer = msgBuffer + BytesToString(msgStr, msgLen);

            // Shows a modal box parented to owner with a fixed caption, and blocks until the user
            // closes it.
            MessageBox.Show(owner, msgBuffer, "PDFXCPro Demo");
        }
    }
}
