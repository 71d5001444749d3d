/*
 * Declares managed views of COM interfaces from one native type library, so that C# code can call
 * the native objects through runtime-callable wrappers. Each interface is marked ComImport with a
 * fixed GUID, which the runtime uses in QueryInterface when a wrapper is cast to that interface.
 * Early-bound calls go through vtable slots taken from member declaration order, while DispId
 * values serve late-bound IDispatch callers. Arguments are mostly In parameters: strings are
 * marshaled as BSTRs, and object arguments and results as interface pointers. Indexed COM
 * properties appear as SpecialName get_ and set_ methods, and IScanManagerEvents with its two
 * delegate types describes the NewImage and ScanStopped callbacks.
 */
namespace FREngine {

    /// <summary>
    /// FDual and FDispatchable mean the interface derives from IDispatch, so its own members start
    /// after the three IUnknown slots and the four IDispatch slots. The runtime assigns slots by
    /// declaration order, not by DispId, so reordering or inserting members here would send
    /// early-bound calls to the wrong native entry.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001092-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IParagraphFormattingStyles {
        
        /// <summary>
        /// Item takes a plain int index, and nothing in the signature fixes its base or range. A
        /// failing HRESULT from the native side, for example for an index out of range, is turned
        /// by the runtime into an exception rather than returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphFormattingStyle Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// This looks an entry up by an Id argument instead of by position, so its int is not
        /// interchangeable with Item's index even though both have the same type. The result comes
        /// back as an interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphFormattingStyle FindItemById([System.Runtime.InteropServices.In()] int Id);
        
        /// <summary>
        /// Takes no arguments and returns an interface reference. The wrapper the caller receives
        /// holds a COM reference on the native object until the wrapper is released.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphFormattingStyle CreateStyle();
    }

    /// <summary>
    /// FHidden only hides the interface in type-library browsers. It has no effect on dispatch or
    /// marshaling.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001019-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IParagraphLine {
        
        /// <summary>
        /// The four edges are passed positionally as Left, Top, Right, Bottom. No conversion
        /// happens here, so a width and height passed in place of Right and Bottom would reach the
        /// native side unchanged as edge values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void SetRect([System.Runtime.InteropServices.In()] int Left, [System.Runtime.InteropServices.In()] int Top, [System.Runtime.InteropServices.In()] int Right, [System.Runtime.InteropServices.In()] int Bottom);
    }

    /// <summary>
    /// With FDual set, the single member of this interface occupies the first slot after the seven
    /// IUnknown and IDispatch entries.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001018-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IParagraphLines {
        
        /// <summary>
        /// UnmanagedType.Interface types the returned pointer to ParagraphLine instead of passing
        /// it as IUnknown or a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphLine Item([System.Runtime.InteropServices.In()] int index);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("9000109E-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IParagraphPairsCollection {
        
        /// <summary>
        /// Like the other Item accessors, this takes a position and returns an interface pointer.
        /// Failures surface as exceptions translated from the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphPair Item([System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// Groups a copy call, a tab-info exchange and two save/load pairs, one pair for a file path
    /// and one for a memory handle. Their vtable slots follow in the order written.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001015-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IParagraphParams {
        
        /// <summary>
        /// From is an In interface pointer, so the call reads from the argument and changes the
        /// object it is invoked on. The caller keeps its own reference to From.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ParagraphParams From);
        
        /// <summary>
        /// By signature this getter and ChangeParagraphTabInfo form a read-then-write pair: one
        /// returns a ParagraphTabInfo and the other accepts one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ParagraphTabInfo GetParagraphTabInfoCopy();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void ChangeParagraphTabInfo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ParagraphTabInfo Value);
        
        /// <summary>
        /// Path crosses the boundary as a BSTR that the marshaler allocates for the call and frees
        /// afterwards. A null string is passed as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// The memory handle comes back as a 32-bit int copied without conversion. The signature
        /// does not say who frees the memory behind it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        int SaveToMemory();
        
        /// <summary>
        /// HGlobal is passed by value as a plain int, with no marshaling step. Whatever number the
        /// caller holds reaches the native side unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
    }

    /// <summary>
    /// Holds tab positions with an alignment for each. Entries are added and cleared through
    /// methods, and the alignment of each entry is read or written by index.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001035-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IParagraphTabInfo {
        
        /// <summary>
        /// The alignment enum is marshaled as its underlying integer. ComAliasName only records the
        /// type-library alias name and does not alter marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Add([System.Runtime.InteropServices.In()] int Position, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("FREngine.ParagraphTabAlignmentEnum")] ParagraphTabAlignmentEnum Alignment);
        
        /// <summary>
        /// RemoveAll takes no arguments. Alignments previously read by index no longer refer to
        /// live entries once it has run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void RemoveAll();
        
        /// <summary>
        /// C# cannot declare an indexed property other than a single indexer, so the accessors are
        /// written as SpecialName methods. get_Alignment and set_Alignment share DispId 6 because
        /// they are the getter and setter of one dispatch property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.ComAliasName("FREngine.ParagraphTabAlignmentEnum")]
        ParagraphTabAlignmentEnum get_Alignment([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// The argument named Result is the value stored at index. The setter's vtable slot follows
        /// the getter's, so the two must stay adjacent and in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(6)]
        void set_Alignment([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("FREngine.ParagraphTabAlignmentEnum")] ParagraphTabAlignmentEnum Result);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001013-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IParagraphs {
        
        /// <summary>
        /// Returns the paragraph at a position as an interface pointer. Each call goes through the
        /// wrapper to the native collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Paragraph Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Find is the inverse of Item by signature: it takes a Paragraph interface pointer and
        /// returns an int. The value returned when the paragraph is not present is decided by the
        /// native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        int Find([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Paragraph Paragraph);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001047-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IPlainText {
        
        /// <summary>
        /// get_Top, get_Right and get_Bottom each take the same kind of int index, so reading all
        /// three values for one entry costs three separate calls across the COM boundary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(5)]
        int get_Top([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(6)]
        int get_Right([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(7)]
        int get_Bottom([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// For COM interop a bool defaults to VARIANT_BOOL, so SaveAsUnicode arrives on the native
        /// side as -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void SaveToTextFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.In()] bool SaveAsUnicode);
        
        /// <summary>
        /// DispId 9 follows SaveToTextFile's 8. Late-bound callers rely on these numbers, while
        /// early-bound callers rely on the position in this list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(9)]
        int get_CharConfidence([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Takes only a path. Unlike SaveToTextFile, it exposes no encoding flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void SaveToAsciiXMLFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001010-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IPredefinedLanguages {
        
        /// <summary>
        /// Item returns an entry by position, while FindLanguage below returns one by name. Both
        /// results are interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PredefinedLanguage Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// The lookup key is a string sent as a BSTR. What comes back for a name that does not
        /// match is decided by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PredefinedLanguage FindLanguage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string InternalName);
    }

    /// <summary>
    /// Combines a copy call and save/load pairs with one C# property. The property's accessors are
    /// placed after the methods in vtable order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001026-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IPrepareImageMode {
        
        /// <summary>
        /// Copies settings from another PrepareImageMode passed in as an interface pointer. The
        /// argument itself is not modified through this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PrepareImageMode From);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// Returns the memory handle as a 32-bit int. This mirrors the int that LoadFromMemory
        /// accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        int SaveToMemory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
        /// <summary>
        /// Declared as an ordinary C# property, so the compiler emits get_CorrectSkew and then
        /// set_CorrectSkew, and these take the two slots after LoadFromMemory. The bool crosses the
        /// boundary as VARIANT_BOOL.
        /// </summary>
        bool CorrectSkew { get; set; }
    }

    /// <summary>
    /// Offers the same copy and persistence shape as the other parameter interfaces, with DispIds
    /// 15 to 19. Only the DispIds and GUID differ from those interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001029-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IRTFExportParams {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RTFExportParams From);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        int SaveToMemory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
    }

    /// <summary>
    /// Unlike the dual interfaces, this one derives directly from IUnknown, so its members begin
    /// right after the three IUnknown slots. DispId values play no part in its early-bound calls.
    /// FOleAutomation limits its signatures to automation-compatible types.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001048-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IRecognizedPages {
        
        /// <summary>
        /// Count is read-only and has only a getter. Its slot comes first, ahead of the indexer
        /// accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }
        
        /// <summary>
        /// IndexerName renames the indexer to Layout, so its accessors are emitted as get_Layout
        /// and set_Layout to match the property name a COM client sees. The getter's slot precedes
        /// the setter's.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Layout")]
        [System.Runtime.InteropServices.DispId(2)]
        Layout this[[System.Runtime.InteropServices.In()] int page] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            // The setter sends a Layout interface pointer together with the page index. The In and
            // MarshalAs attributes on the value make it cross the boundary as an interface
            // pointer, not as a VARIANT.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param : System.Runtime.InteropServices.In()]
            [param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// This is a second indexed property keyed by the same int page. A C# type's indexers must
        /// all share one name, and Layout already takes that name, so this one is written as a lone
        /// SpecialName getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.SpecialName]
        ImageDocument get_ImageDocument([System.Runtime.InteropServices.In()] int page);
        
        /// <summary>
        /// ReleasePage is not a property accessor, so it carries no SpecialName. It takes the same
        /// page index as the indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReleasePage([System.Runtime.InteropServices.In()] int page);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("9000101E-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IRecognizerParams {
        
        /// <summary>
        /// From is an In interface pointer. Only the object this is called on is meant to change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RecognizerParams From);
        
        /// <summary>
        /// Name is sent as a BSTR. An unrecognized name is reported by the native side as a failing
        /// HRESULT, which the runtime raises as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        void SetPredefinedTextLanguage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        int SaveToMemory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
    }

    /// <summary>
    /// Deriving from IDictionaryDescription lets a managed reference of this type be used wherever
    /// the base interface type is expected.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001060-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IRegExpDictionaryDescription : IDictionaryDescription {
        
        /// <summary>
        /// SetText carries DispId 32, the number late-bound callers use to reach it. The new value
        /// crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        void SetText([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newValue);
    }

    /// <summary>
    /// A region built from rectangles. It has methods to add rectangles, empty the region, read
    /// edges by index, copy from another region, and save or load.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001022-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IRegion {
        
        /// <summary>
        /// Takes four edges in Left, Top, Right, Bottom order, as SetRect does on IParagraphLine.
        /// No width or height form is offered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void AddRect([System.Runtime.InteropServices.In()] int Left, [System.Runtime.InteropServices.In()] int Top, [System.Runtime.InteropServices.In()] int Right, [System.Runtime.InteropServices.In()] int Bottom);
        
        /// <summary>
        /// MakeEmpty takes no arguments. Indexed edge reads made after it refer to whatever the
        /// region holds next, not to the rectangles that were cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void MakeEmpty();
        
        /// <summary>
        /// Edge values are read one at a time by index, so one rectangle needs separate get_Top,
        /// get_Right and get_Bottom calls with the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(6)]
        int get_Top([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(7)]
        int get_Right([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(8)]
        int get_Bottom([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Copies from another Region passed as an interface pointer. This is the same CopyFrom
        /// shape used by the parameter interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Region From);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        int SaveToMemory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
    }

    /// <summary>
    /// Has a single member, so Scan takes the first slot after the IUnknown and IDispatch entries.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001043-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IScanManager {
        
        /// <summary>
        /// Takes a source name, a destination folder and a flag, all as In parameters, and returns
        /// a StringsCollection interface pointer. ScanMultiplePages crosses as VARIANT_BOOL, with
        /// -1 for true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StringsCollection Scan([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ScanSource, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DestinationFolder, [System.Runtime.InteropServices.In()] bool ScanMultiplePages);
    }

    /// <summary>
    /// Derives only from IUnknown and has no DispIds, so NewImage and ScanStopped occupy zero-based
    /// slots 3 and 4, directly after QueryInterface, AddRef and Release.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001045-0000-1056-976E-008048D53AE3")]
    public interface IScanManagerEvents {
        
        /// <summary>
        /// CancelScanning is by ref with In and Out, so its current value is sent in and whatever
        /// the implementation leaves in it is copied back. With VARIANT_BOOL, true travels as -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NewImage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string scannedImage, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool CancelScanning);
        
        /// <summary>
        /// ScanStopped has no arguments and no return value. It carries only the fact that it was
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanStopped();
    }

    /// <summary>
    /// Mirrors NewImage parameter for parameter, including the BSTR and by-ref In/Out marshaling,
    /// so a handler bound to it sees the same values. ComVisible(false) keeps the delegate type
    /// itself hidden from COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IScanManagerEvents_NewImageEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string scannedImage, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool CancelScanning);

    /// <summary>
    /// Matches ScanStopped's empty signature. Like the other delegate, it is not exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IScanManagerEvents_ScanStoppedEventHandler();

    /// <summary>
    /// Has the standard copy and save/load members with DispIds 6 to 10. Their vtable order matches
    /// the order written here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001068-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IStraightenLinesParams {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] StraightenLinesParams From);
        
        /// <summary>
        /// The path crosses as a BSTR. Any failure reported by the native side surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void SaveToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        int SaveToMemory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void LoadFromMemory([System.Runtime.InteropServices.In()] int HGlobal);
    }

    /// <summary>
    /// A string list with indexed read, insert, append, remove by index, clear and copy. Every
    /// string crosses the boundary as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90001036-0000-1056-976E-008048D53AE3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IStringsCollection {
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and the native copy is freed by the
        /// marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Insert takes the value first and the index second, the reverse of List&lt;T&gt;.Insert.
        /// Because the two types differ (string and int), the compiler rejects swapped arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Insert([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value, [System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// Removes by position only; no overload removes by value. Positions of later entries may
        /// shift on the native side after a removal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void Remove([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void RemoveAll();
        
        /// <summary>
        /// From is passed as an In interface pointer. The contents of this collection are taken
        /// from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void CopyFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] StringsCollection From);
    }
}
