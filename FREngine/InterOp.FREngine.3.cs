/*
 * Bridges events from a COM object to .NET delegates, and declares COM class wrappers, bit-flag
 * constant classes and enumerations for that library. A caller subscribes through an add_ method
 * on IFRDocumentEvents_EventProvider. On first use the provider finds a connection point on the
 * wrapped container, then advises one new IFRDocumentEvents_SinkHelper per handler and keeps it in
 * a list with its cookie. The COM source calls OnProgress, OnRecognizerTip or OnPageProcessed on
 * each sink, which forwards the call to the delegate it holds. A remove_ method unadvises the
 * first matching sink, and when that was the last sink it releases the connection point so the
 * next add starts over.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event sink handed to IConnectionPoint.Advise. It is hidden from type-library browsers and
    /// has no class interface, so COM reaches it through IFRDocumentEvents. The provider's add_
    /// methods create one instance per subscription and set one of its three delegate fields. Calls
    /// for the other events that arrive at this sink are dropped by their null checks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IFRDocumentEvents_SinkHelper : IFRDocumentEvents
    {
        /// <summary>
        /// Assigned by add_OnProgress right after Advise; remove_OnProgress compares it with
        /// Delegate.Equals to find the sink to drop.
        /// </summary>
        public IFRDocumentEvents_OnProgressEventHandler m_OnProgressDelegate;

        public IFRDocumentEvents_OnRecognizerTipEventHandler m_OnRecognizerTipDelegate;

        public IFRDocumentEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate;

        /// <summary>
        /// Cookie that Advise returned for this sink; remove_ passes it to Unadvise to stop
        /// delivery to this sink. It is zero until the provider stores the real value.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The ref flag from the COM caller is passed to the handler as an out argument, so
        /// whatever the handler assigns is written back to the caller. With no handler set, the
        /// flag keeps the value it came in with.
        /// </summary>
        public void OnProgress(FRDocument A_1, int A_2, ref bool A_3)
        {
            if (m_OnProgressDelegate != null)
            {
                m_OnProgressDelegate(A_1, A_2, out A_3);
                return;
            }
        }

        /// <summary>
        /// Forwards the tip text unchanged; the ref flag is returned through the handler's out
        /// argument, as in OnProgress.
        /// </summary>
        public void OnRecognizerTip(FRDocument A_1, string A_2, ref bool A_3)
        {
            if (m_OnRecognizerTipDelegate != null)
            {
                m_OnRecognizerTipDelegate(A_1, A_2, out A_3);
                return;
            }
        }

        /// <summary>
        /// All three arguments flow one way, so no value is returned to the source.
        /// </summary>
        public void OnPageProcessed(FRDocument A_1, int A_2, PageProcessingStageEnum A_3)
        {
            if (m_OnPageProcessedDelegate != null)
            {
                m_OnPageProcessedDelegate(A_1, A_2, A_3);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; the add_ methods create it
        /// here and then store a cookie and one delegate.
        /// </summary>
        internal IFRDocumentEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnRecognizerTipDelegate = null;
            m_OnPageProcessedDelegate = null;
        }
    }

    internal sealed partial class IFRDocumentEvents_EventProvider : IFRDocumentEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set from the constructor argument; Init asks it for the connection point. The add_ and
        /// remove_ methods change the fields below only while holding lock(this).
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;

        /// <summary>
        /// Advised sinks in subscription order. It is null before the first add_ and again after
        /// the last sink is removed, which is why remove_ checks it for null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected; the add_ methods test this field, not the list, to decide
        /// whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for one event interface, whose identifier is built from
        /// the 16 bytes below with the Guid(byte[]) constructor, and starts an empty sink list. The
        /// add_ methods call it under the lock whenever m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid g;
            byte[] b = new byte[16];
            b[0] = 136;
            b[1] = 16;
            b[2] = 0;
            b[3] = 144;
            b[4] = 0;
            b[5] = 0;
            b[6] = 86;
            b[7] = 16;
            b[8] = 151;
            b[9] = 110;
            b[10] = 0;
            b[11] = 128;
            b[12] = 72;
            b[13] = 213;
            b[14] = 58;
            b[15] = 227;
            g = new System.Guid(b);
            // A failing HRESULT surfaces as an exception here; the list is then not created and
            // m_ConnectionPoint stays null.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint =
                ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Reached only when no connection exists, which is exactly when remove_ has nulled the
            // list, so no advised sink is dropped by replacing it.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call gets its own sink and its own Advise, even for a delegate already added.
        /// Adding one handler twice gives two sinks, and each event then reaches that handler
        /// twice.
        /// </summary>
        public void add_OnProgress(IFRDocumentEvents_OnProgressEventHandler A_1)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                IFRDocumentEvents_SinkHelper helper = new IFRDocumentEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the new helper never enters the list, so nothing has to be
                // undone.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnProgressDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes at most one sink: the first in list order whose OnProgress delegate equals the
        /// argument. Sinks made for other events hold null here and are skipped. A handler that was
        /// never added, or a call made before any add, changes nothing.
        /// </summary>
        public void remove_OnProgress(IFRDocumentEvents_OnProgressEventHandler A_1)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is read once before the loop, but the loop always breaks right
                    // after RemoveAt, so the stale count never indexes the shortened list.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1))
                    {
                        IFRDocumentEvents_SinkHelper helper = (
                            (IFRDocumentEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie saved at add time, so the source stops calling this
                            // sink.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt is the size before removal, so cnt > 1 means other sinks remain
                            // and the connection is kept. Example: with sinks for OnProgress and
                            // OnPageProcessed, removing the OnProgress one sees cnt = 2 and
                            // breaks; removing the remaining one later sees cnt = 1 and goes on to
                            // release.
                            if ((cnt > 1))
                            {
                                break;
                            }
                            // The last sink is gone: the connection point wrapper is released and
                            // both fields are nulled, so the next add_ for any event runs Init
                            // again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as add_OnProgress, storing the handler in the new sink's recognizer-tip
        /// field.
        /// </summary>
        public void add_OnRecognizerTip(IFRDocumentEvents_OnRecognizerTipEventHandler A_1)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                IFRDocumentEvents_SinkHelper helper = new IFRDocumentEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRecognizerTipDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnProgress, matching on m_OnRecognizerTipDelegate, so
        /// a sink is found only through the event it was created for.
        /// </summary>
        public void remove_OnRecognizerTip(IFRDocumentEvents_OnRecognizerTipEventHandler A_1)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1))
                    {
                        IFRDocumentEvents_SinkHelper helper = (
                            (IFRDocumentEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnRecognizerTipDelegate != null) && helper.m_OnRecognizerTipDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as add_OnProgress, storing the handler in the new sink's page-processed
        /// field.
        /// </summary>
        public void add_OnPageProcessed(IFRDocumentEvents_OnPageProcessedEventHandler A_1)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                IFRDocumentEvents_SinkHelper helper = new IFRDocumentEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPageProcessedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnProgress, matching on m_OnPageProcessedDelegate.
        /// </summary>
        public void remove_OnPageProcessed(IFRDocumentEvents_OnPageProcessedEventHandler A_1)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1))
                    {
                        IFRDocumentEvents_SinkHelper helper = (
                            (IFRDocumentEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnPageProcessedDelegate != null) && helper.m_OnPageProcessedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException at construction if the object does not support
        /// IConnectionPointContainer. No connection is made until the first add_.
        /// </summary>
        public IFRDocumentEvents_EventProvider(object A_1)
        {
            m_ConnectionPointContainer =
                ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }

        /// <summary>
        /// Looks up this class's non-public instance method named Finalize through reflection and
        /// invokes it on this object.
        /// </summary>
        public void Dispose()
        {
            typeof(IFRDocumentEvents_EventProvider)
                .GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, null);
            // Reached only if the reflective call returns normally; the garbage collector then
            // will not run the finalizer a second time.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Single-bit values from 1 to 1024, combined with bitwise OR: AEF_RTF | AEF_PDF is 9, and
    /// (value &amp; AEF_PDF) != 0 tests for one flag.
    /// </summary>
    public abstract class AEF
    {
        public const int AEF_RTF = 1;

        public const int AEF_HTML = 2;

        public const int AEF_XLS = 4;

        public const int AEF_PDF = 8;

        public const int AEF_DBF = 16;

        public const int AEF_Text = 32;

        public const int AEF_PDFImageOnly = 64;

        public const int AEF_XML = 128;

        public const int AEF_PPT = 256;

        public const int AEF_PDFA = 512;

        public const int AEF_PDFMRC = 1024;
    }

    /// <summary>
    /// Powers of two that can share one int; 4, 4096, 32768 and 65536 are not assigned to any name
    /// here. Example: AEM_QRCode | AEM_DataMatrix is 16777216 + 33554432 = 50331648.
    /// </summary>
    public abstract class AEM
    {
        public const int AEM_1DBarcode = 1;

        public const int AEM_2DBarcodePDF417 = 2;

        public const int AEM_Analyze = 8;

        public const int AEM_CJK = 16;

        public const int AEM_FullTextSearchDA = 32;

        public const int AEM_FlexiFormsDA = 64;

        public const int AEM_CyrillicHandprint = 128;

        public const int AEM_LanguageDatabase = 256;

        public const int AEM_OMR = 512;

        public const int AEM_OpenPDF = 1024;

        public const int AEM_UserPatterns = 2048;

        public const int AEM_BarcodeAutolocation = 8192;

        public const int AEM_FineReaderXIX = 16384;

        public const int AEM_FastMode = 131072;

        public const int AEM_ExtendedCharacterInfo = 262144;

        public const int AEM_BalancedMode = 524288;

        public const int AEM_Thai = 1048576;

        public const int AEM_Hebrew = 2097152;

        public const int AEM_Arabic = 4194304;

        public const int AEM_Aztec = 8388608;

        public const int AEM_QRCode = 16777216;

        public const int AEM_DataMatrix = 33554432;

        public const int AEM_Vietnamese = 67108864;
    }

    /// <summary>
    /// Ten single-bit flags from 1 to 512, so several can be set in one int.
    /// </summary>
    public abstract class ATT
    {
        public const int ATT_Normal = 1;

        public const int ATT_Typewriter = 2;

        public const int ATT_Matrix = 4;

        public const int ATT_Index = 8;

        public const int ATT_Handprinted = 16;

        public const int ATT_OCR_A = 32;

        public const int ATT_OCR_B = 64;

        public const int ATT_MICR_E13B = 128;

        public const int ATT_Gothic = 256;

        public const int ATT_MICR_CMC7 = 512;
    }

    /// <summary>
    /// Five single-bit flags; all five ORed together give 31.
    /// </summary>
    public abstract class AVC
    {
        public const int AVC_ImageViewer = 1;

        public const int AVC_DocumentViewer = 2;

        public const int AVC_TextEditor = 4;

        public const int AVC_TextValidator = 8;

        public const int AVC_Scanning = 16;
    }

    /// <summary>
    /// Consecutive values 0 to 3 rather than bits, so one mode is chosen at a time; 0 is also the
    /// default value of an unassigned field of this type.
    /// </summary>
    public enum BackgroundColorModeEnum
    {
        BCM_DontSave = 0,

        BCM_BlackWhite = 1,

        BCM_ColorForInverted = 2,

        BCM_Color = 3,
    }

    /// <summary>
    /// Runtime-callable wrapper for the COM class whose CLSID is in the Guid attribute. Creating it
    /// with new asks COM for that class, and each extern InternalCall method is dispatched by the
    /// runtime to the COM object under the given DispId.
    /// </summary>
    [ComImport()]
    [Guid("90002046-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BarcodeAnalysisParamsClass : IBarcodeAnalysisParams, BarcodeAnalysisParams
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] BarcodeAnalysisParams From);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// SaveToMemory and LoadFromMemory pass the memory block as a 32-bit int rather than a
        /// pointer-sized type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int SaveToMemory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }

    /// <summary>
    /// Directions are single bits. BO_Autodetect is 15 = 1 | 2 | 4 | 8, all four directions, while
    /// BO_Unknown is 0 with no bit set.
    /// </summary>
    public enum BarcodeOrientationEnum
    {
        BO_Unknown = 0,

        BO_Left_To_Right = 1,

        BO_Down_To_Top = 2,

        BO_Right_To_Left = 4,

        BO_Top_To_Down = 8,

        BO_Autodetect = 15,
    }

    /// <summary>
    /// Same wrapper pattern as BarcodeAnalysisParamsClass under a different CLSID; its copy, file
    /// and memory methods use the same DispIds 4 to 8.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("90002020-0000-1056-976E-008048D53AE3")]
    public class BarcodeParamsClass : IBarcodeParams, BarcodeParams
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] BarcodeParams From);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int SaveToMemory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }

    public enum BarcodeSupplementTypeEnum
    {
        BS_Unknown = 0,

        BS_Void = 1,

        BS_2Digits = 2,

        BS_5Digits = 4,

        /// <summary>
        /// BS_Autodetect is 7 = BS_Void | BS_2Digits | BS_5Digits.
        /// </summary>
        BS_Autodetect = 7,
    }

    /// <summary>
    /// Barcode kinds are single bits; the BT_ prefix is shared with BlockTypeEnum, but each set is
    /// scoped to its own enum.
    /// </summary>
    public enum BarcodeTypeEnum
    {
        BT_Unknown = 0,

        BT_Code39 = 1,

        BT_Interleaved25 = 2,

        BT_EAN13 = 4,

        BT_Code128 = 8,

        BT_EAN8 = 16,

        BT_PDF417 = 32,

        BT_Codabar = 64,

        BT_UPCE = 128,

        BT_Industrial25 = 256,

        BT_IATA25 = 512,

        BT_Matrix25 = 1024,

        BT_Code93 = 2048,

        BT_PostNet = 4096,

        BT_UCC128 = 8192,

        BT_Patch = 16384,

        BT_Aztec = 32768,

        BT_DataMatrix = 65536,

        BT_QRCode = 131072,

        /// <summary>
        /// 16383 is 0x3FFF, the OR of every value from BT_Code39 (1) through BT_UCC128 (8192).
        /// BT_Patch, BT_Aztec, BT_DataMatrix and BT_QRCode lie above bit 13 and are not included.
        /// </summary>
        BT_Autodetect = 16383,
    }

    [ComImport()]
    [Guid("9000200F-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseLanguageClass : IBaseLanguage, BaseLanguage
    {
        /// <summary>
        /// get_UserProperty and set_UserProperty share DispId 13 and carry SpecialName, making them
        /// the getter and setter of one property indexed by a string name. The value crosses as a
        /// VARIANT because object is marshalled with UnmanagedType.Struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(13)]
        public virtual extern object get_UserProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(13)]
        public virtual extern void set_UserProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.Struct)] object Result);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] BaseLanguage From);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern int SaveToMemory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }

    /// <summary>
    /// Selectors 0 to 5 naming one letter set each; they are not bits and are not meant to be
    /// combined.
    /// </summary>
    public enum BaseLanguageLetterSetEnum
    {
        BLLS_Alphabet = 0,

        BLLS_Prefixes = 1,

        BLLS_Suffixes = 2,

        BLLS_IgnorableLetters = 3,

        BLLS_SubscriptAlphabet = 4,

        BLLS_SuperscriptAlphabet = 5,
    }

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9000200E-0000-1056-976E-008048D53AE3")]
    public class BaseLanguagesClass : IBaseLanguages, BaseLanguages
    {
        /// <summary>
        /// Returns the language at the given int index; Remove also takes an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern BaseLanguage Item([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] BaseLanguage Language);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RemoveAll();
    }

    public enum BlackSeparatorDirectionEnum
    {
        BSD_Vertical = 0,

        BSD_Horizontal = 1,
    }

    public enum BlackSeparatorTypeEnum
    {
        BST_Solid = 0,

        BST_Dotted = 1,
    }

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9000201B-0000-1056-976E-008048D53AE3")]
    public class BlackSeparatorsClass : IBlackSeparators, BlackSeparators
    {
        /// <summary>
        /// Exposes the separators by int index only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern BlackSeparator Item([In()] int index);

    }

    /// <summary>
    /// Three exclusive states numbered 0 to 2.
    /// </summary>
    public enum BlockRecognitionStatusEnum
    {
        BRS_NotRecognized = 0,

        BRS_PartiallyRecognized = 1,

        BRS_Complete = 2,
    }

    /// <summary>
    /// Consecutive values, one type per block; they are not flags.
    /// </summary>
    public enum BlockTypeEnum
    {
        BT_Text = 0,

        BT_Picture = 1,

        BT_Table = 2,

        BT_Barcode = 3,

        BT_AutoAnalysis = 4,

        BT_Checkmark = 5,

        BT_CheckmarkGroup = 6,
    }

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("90002002-0000-1056-976E-008048D53AE3")]
    public class BlocksCollectionClass : IBlocksCollection, BlocksCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern block Item([In()] int index);

        /// <summary>
        /// Insert places the block at the given index, while Add appends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Insert([In()] [MarshalAs(UnmanagedType.Interface)] block block, [In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] block block);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Remove([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveAll();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] BlocksCollection From);
    }

    /// <summary>
    /// Single-bit flags from 1 to 4194304, with 512 unassigned. Example: CFL_Bold | CFL_Italic |
    /// CFL_Underlined is 7.
    /// </summary>
    public abstract class CFL
    {
        public const int CFL_Bold = 1;

        public const int CFL_Italic = 2;

        public const int CFL_Underlined = 4;

        public const int CFL_Strikeout = 8;

        public const int CFL_Subscript = 16;

        public const int CFL_Superscript = 32;

        public const int CFL_SmallCaps = 64;

        public const int CFL_Hidden = 128;

        public const int CFL_Suspicious = 256;

        public const int CFL_UncertainCharHeight = 1024;

        public const int CFL_Proofed = 2048;

        public const int CFL_BaseLine = 4096;

        public const int CFL_CharacterHeight = 8192;

        public const int CFL_ExtRecAttributes = 16384;

        public const int CFL_Rectangle = 32768;

        public const int CFL_LanguageID = 65536;

        public const int CFL_LanguageName = 131072;

        public const int CFL_FontSize = 262144;

        public const int CFL_FontName = 524288;

        public const int CFL_Scale = 1048576;

        public const int CFL_Spacing = 2097152;

        public const int CFL_Color = 4194304;
    }

    /// <summary>
    /// Exclusive choices 0 to 2, with autodetection as its own value, not a bit union.
    /// </summary>
    public enum CJKTextDirectionEnum
    {
        CJKTD_Horizontal = 0,

        CJKTD_Vertical = 1,

        CJKTD_Autodetect = 2,
    }

    public enum CaseRecognitionModeEnum
    {
        CRM_AutoCase = 0,

        CRM_SmallCase = 1,

        CRM_CapitalCase = 2,
    }

    /// <summary>
    /// Wrapper whose CopyFrom, SetFont and SetRect use DispIds 13, 19 and 29.
    /// </summary>
    [ComImport()]
    [Guid("90002016-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CharParamsClass : ICharParams, CharParams
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] CharParams From);

        /// <summary>
        /// The font name crosses as a BSTR; ComAliasName records the type-library name of the
        /// FontTypeEnum parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void SetFont([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, [In()] [System.Runtime.InteropServices.ComAliasNameAttribute("FREngine.FontTypeEnum")] FontTypeEnum FontType);

        /// <summary>
        /// The four edges are plain ints in the order left, top, right, bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void SetRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom);
    }

    [ComImport()]
    [Guid("9000205D-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CharacterRecognitionVariantsClass : ICharacterRecognitionVariants, CharacterRecognitionVariants
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern CharacterRecognitionVariant Item([In()] int index);

    }

    /// <summary>
    /// Same wrapper pattern as the params classes above, with SetRect at DispId 8 and the copy,
    /// file and memory methods at 9 to 13.
    /// </summary>
    [ComImport()]
    [Guid("90002049-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CheckmarkBlockPropertiesClass : ICheckmarkBlockProperties, CheckmarkBlockProperties
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] CheckmarkBlockProperties From);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int SaveToMemory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }

    /// <summary>
    /// Three exclusive states 0 to 2, not flags.
    /// </summary>
    public enum CheckmarkCheckStateEnum
    {
        CMCS_NotChecked = 0,

        CMCS_Checked = 1,

        CMCS_Corrected = 2,
    }
}
