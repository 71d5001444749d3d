namespace FREngine {
    // Generated from: ISynthesisParamsForDocument
    // Interface: FREngine.ISynthesisParamsForDocument, IID {9000108C-0000-1056-976E-008048D53AE3}, TypeFlags 4288
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000108C-0000-1056-976E-008048D53AE3")]
    public interface ISynthesisParamsForDocument {
        // FREngine.ISynthesisParamsForDocument.CopyFrom: Function CopyFrom ([In, MarshalAs(UnmanagedType.Interface)]: FREngine.SynthesisParamsForDocument From) -> System.Void
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.SynthesisParamsForDocument From);
        // FREngine.ISynthesisParamsForDocument.SaveToFile: Function SaveToFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        // FREngine.ISynthesisParamsForDocument.LoadFromFile: Function LoadFromFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        // FREngine.ISynthesisParamsForDocument.SaveToMemory: Function SaveToMemory () -> System.Int32
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        // FREngine.ISynthesisParamsForDocument.LoadFromMemory: Function LoadFromMemory ([In]: System.Int32 HGlobal) -> System.Void
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
        // FREngine.ISynthesisParamsForDocument.GetRecognizedTextFontName: Function GetRecognizedTextFontName (System.Int32 FontNumber) -> System.String
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetRecognizedTextFontName(int FontNumber);
        // FREngine.ISynthesisParamsForDocument.AddRecognizedTextFontName: Function AddRecognizedTextFontName ([In, MarshalAs(UnmanagedType.BStr)]: System.String Value) -> System.Void
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddRecognizedTextFontName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        // FREngine.ISynthesisParamsForDocument.CleanRecognizedTextFontNames: Function CleanRecognizedTextFontNames () -> System.Void
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CleanRecognizedTextFontNames();
    }
    
    // Generated from: ISynthesisParamsForPage
    // Interface: FREngine.ISynthesisParamsForPage, IID {9000108B-0000-1056-976E-008048D53AE3}, TypeFlags 4288
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000108B-0000-1056-976E-008048D53AE3")]
    public interface ISynthesisParamsForPage {
        // FREngine.ISynthesisParamsForPage.CopyFrom: Function CopyFrom ([In, MarshalAs(UnmanagedType.Interface)]: FREngine.SynthesisParamsForPage From) -> System.Void
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.SynthesisParamsForPage From);
        // FREngine.ISynthesisParamsForPage.SaveToFile: Function SaveToFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        // FREngine.ISynthesisParamsForPage.LoadFromFile: Function LoadFromFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        // FREngine.ISynthesisParamsForPage.SaveToMemory: Function SaveToMemory () -> System.Int32
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        // FREngine.ISynthesisParamsForPage.LoadFromMemory: Function LoadFromMemory ([In]: System.Int32 HGlobal) -> System.Void
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Table analysis parameters interface, marked hidden, dual and dispatchable; FHidden only
    /// keeps it out of type browsers and does not block calls. With no InterfaceType attribute the
    /// interface is treated as dual, so its members fill vtable slots in declaration order after
    /// the IDispatch slots. Reordering, inserting or removing a member shifts each later slot and
    /// sends early-bound calls to a different native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000101D-0000-1056-976E-008048D53AE3")]
    public interface ITableAnalysisParams {
        /// <summary>
        /// Hands another TableAnalysisParams to the native object as a COM interface pointer.
        /// DispId 5 is the member id that late-bound IDispatch callers use, while early-bound calls
        /// go through the vtable slot; the two routes must stay consistent with the native type
        /// library.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.TableAnalysisParams From);
        // FREngine.ITableAnalysisParams.SaveToFile: Function SaveToFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Path crosses as a BSTR that the runtime allocates for the call and frees once the call
        /// returns, so the native side cannot rely on that buffer later. A null string reaches
        /// native code as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        // FREngine.ITableAnalysisParams.SaveToMemory: Function SaveToMemory () -> System.Int32
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        /// <summary>
        /// Counterpart of SaveToMemory at DispId 8: both move a plain 32-bit int, which crosses
        /// unchanged in either direction, and what that value refers to is decided entirely by the
        /// native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Table block interface with two calls. InitializeGrid takes one LongsCollection per axis,
    /// horizontal first, as interface pointers. FindBaseCellFromPoint takes a point and reports its
    /// answer through two ref ints.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90001008-0000-1056-976E-008048D53AE3")]
    public interface ITableBlockProperties {
        // FREngine.ITableBlockProperties.InitializeGrid: Function InitializeGrid ([In, MarshalAs(UnmanagedType.Interface)]: FREngine.LongsCollection horzSeparators, [In, MarshalAs(UnmanagedType.Interface)]: FREngine.LongsCollection vertSeparators) -> System.Void
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeGrid([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.LongsCollection horzSeparators, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.LongsCollection vertSeparators);
        // FREngine.ITableBlockProperties.FindBaseCellFromPoint: Function FindBaseCellFromPoint ([In]: System.Int32 x, [In]: System.Int32 y, [In, Out]: ref System.Int32 baseX, [In, Out]: ref System.Int32 baseY) -> System.Void
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindBaseCellFromPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int baseX, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int baseY);
    }
    
    /// <summary>
    /// Cell collection interface addressed by int. Item returns one TableCell as an interface,
    /// Merge and Split each take a rectangle as four ints in the order Left, Top, Right, Bottom,
    /// and FindCellIndex maps an x, y pair to an int. Swapping argument order at a call site is not
    /// caught by the compiler, since all four parameters share one type.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000100B-0000-1056-976E-008048D53AE3")]
    public interface ITableCells {
        // FREngine.ITableCells.Item: Function Item ([In]: System.Int32 index) -> FREngine.TableCell
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.TableCell Item([System.Runtime.InteropServices.In] int index);
        // FREngine.ITableCells.Merge: Function Merge ([In]: System.Int32 Left, [In]: System.Int32 Top, [In]: System.Int32 Right, [In]: System.Int32 Bottom) -> System.Void
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Merge([System.Runtime.InteropServices.In] int Left, [System.Runtime.InteropServices.In] int Top, [System.Runtime.InteropServices.In] int Right, [System.Runtime.InteropServices.In] int Bottom);
        // FREngine.ITableCells.Split: Function Split ([In]: System.Int32 Left, [In]: System.Int32 Top, [In]: System.Int32 Right, [In]: System.Int32 Bottom) -> System.Void
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Split([System.Runtime.InteropServices.In] int Left, [System.Runtime.InteropServices.In] int Top, [System.Runtime.InteropServices.In] int Right, [System.Runtime.InteropServices.In] int Bottom);
        // FREngine.ITableCells.FindCellIndex: Function FindCellIndex ([In]: System.Int32 x, [In]: System.Int32 y) -> System.Int32
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindCellIndex([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
    }
    
    /// <summary>
    /// Separator interface with a single method. Because DispIds only matter to late-bound callers,
    /// the vtable slot of SetType is what early-bound calls depend on.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000100A-0000-1056-976E-008048D53AE3")]
    public interface ITableSeparator {
        /// <summary>
        /// Count has a C# default of 1, so SetType(c, t) compiles to SetType(c, t, 1); the default
        /// is baked into the caller at compile time. newType crosses as its underlying int, and
        /// ComAliasName only records the enum's type library name for tools.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetType([System.Runtime.InteropServices.In] int coord, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("FREngine.TableSeparatorTypeEnum")] FREngine.TableSeparatorTypeEnum newType, [System.Runtime.InteropServices.In] int Count = 1);
    }
    
    /// <summary>
    /// Separator collection interface: Item returns a TableSeparator for an index, Add takes a
    /// position and returns an int, and Remove takes an index. Add and Remove are named by
    /// different concepts, Position and index, so a value from one is not shown to be valid for the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90001009-0000-1056-976E-008048D53AE3")]
    public interface ITableSeparators {
        // FREngine.ITableSeparators.Item: Function Item ([In]: System.Int32 index) -> FREngine.TableSeparator
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.TableSeparator Item([System.Runtime.InteropServices.In] int index);
        /// <summary>
        /// Position goes in as a plain int and the native method's [out, retval] value comes back
        /// as the int result; a failing HRESULT throws instead of producing a result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Add([System.Runtime.InteropServices.In] int Position);
        /// <summary>
        /// Takes an int index and returns nothing, so the only sign of failure is an exception from
        /// a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In] int index);
    }
    
    /// <summary>
    /// Text interface with editing, range, separation and persistence members. Positions are always
    /// given as a paragraph number followed by a position within it, for example Insert(2, 5,
    /// other) passes paragraph 2 and position 5 as two separate ints.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90001012-0000-1056-976E-008048D53AE3")]
    public interface IText {
        // FREngine.IText.Insert: Function Insert ([In]: System.Int32 Paragraph, [In]: System.Int32 pos, [In, MarshalAs(UnmanagedType.Interface)]: FREngine.Text Text) -> System.Void
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Insert([System.Runtime.InteropServices.In] int Paragraph, [System.Runtime.InteropServices.In] int pos, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.Text Text);
        /// <summary>
        /// Takes another Text as an interface pointer; unlike Insert it needs no paragraph or
        /// position, so callers adding at the end need not compute the last paragraph's length.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Append([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.Text Text);
        /// <summary>
        /// Takes the same paragraph and position pair as Insert but no Text, so its effect is
        /// limited to the object it is called on.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InsertParagraphBreak([System.Runtime.InteropServices.In] int Paragraph, [System.Runtime.InteropServices.In] int pos);
        // FREngine.IText.AppendEmptyParagraph: Function AppendEmptyParagraph () -> System.Void
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppendEmptyParagraph();
        // FREngine.IText.Remove: Function Remove ([In]: System.Int32 FromParagraph, [In]: System.Int32 FromPos, [In]: System.Int32 ToParagraph, [In]: System.Int32 ToPos) -> System.Void
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In] int FromParagraph, [System.Runtime.InteropServices.In] int FromPos, [System.Runtime.InteropServices.In] int ToParagraph, [System.Runtime.InteropServices.In] int ToPos);
        // FREngine.IText.RemoveAll: Function RemoveAll () -> System.Void
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// Both parts are ref with In and Out: the caller's current references go in, and after the
        /// call the runtime writes back whatever interface pointers the native side leaves,
        /// replacing the caller's variables. SeparateVert follows the same pattern for left and
        /// right parts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SeparateHorz([System.Runtime.InteropServices.In] int Separator, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref FREngine.Text TopPart, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref FREngine.Text BottomPart);
        // FREngine.IText.SeparateVert: Function SeparateVert ([In]: System.Int32 Separator, [In, Out, MarshalAs(UnmanagedType.Interface)]: ref FREngine.Text LeftPart, [In, Out, MarshalAs(UnmanagedType.Interface)]: ref FREngine.Text RightPart) -> System.Void
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SeparateVert([System.Runtime.InteropServices.In] int Separator, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref FREngine.Text LeftPart, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref FREngine.Text RightPart);
        // FREngine.IText.GetRange: Function GetRange ([In]: System.Int32 FromParagraph, [In]: System.Int32 FromPos, [In]: System.Int32 ToParagraph, [In]: System.Int32 ToPos) -> FREngine.Text
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.Text GetRange([System.Runtime.InteropServices.In] int FromParagraph, [System.Runtime.InteropServices.In] int FromPos, [System.Runtime.InteropServices.In] int ToParagraph, [System.Runtime.InteropServices.In] int ToPos);
        /// <summary>
        /// Takes no arguments and returns nothing, so its only effect is on the native text object;
        /// the next member at DispId 18 has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DiscardRectangles();
        /// <summary>
        /// Parameterless void call, like DiscardRectangles above; callers learn of failure only
        /// through an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DiscardExtendedRecAttributes();
        /// <summary>
        /// Accepts another Text as an interface pointer. It opens the persistence group at DispIds
        /// 19 through 23 that the parameter interfaces also carry.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.Text From);
        // FREngine.IText.SaveToFile: Function SaveToFile ([In, MarshalAs(UnmanagedType.BStr)]: System.String Path) -> System.Void
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Path is passed as a BSTR in the same way as SaveToFile just above, so a path string that
        /// SaveToFile accepted can be reused here unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// The int result is the native method's retval; if the native call fails, an exception is
        /// thrown and no int is produced.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        /// <summary>
        /// Takes the int named HGlobal as a plain 32-bit value with no conversion; it pairs with
        /// SaveToMemory one slot above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Text export parameters interface holding only the five persistence members, at DispIds 13
    /// through 17. As with the other dual interfaces here, slot order follows declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000102A-0000-1056-976E-008048D53AE3")]
    public interface ITextExportParams {
        /// <summary>
        /// Accepts a TextExportParams as an interface pointer; the parameter type matches this
        /// interface's own kind, as in each CopyFrom declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.TextExportParams From);
        /// <summary>
        /// Path crosses as a BSTR freed by the runtime after the call. A relative path is passed as
        /// is, so how it is resolved is up to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Mirrors SaveToFile at DispId 14, taking the same BSTR path argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns the native retval as an int; LoadFromMemory at DispId 17 takes an int of the
        /// same width.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        // FREngine.ITextExportParams.LoadFromMemory: Function LoadFromMemory ([In]: System.Int32 HGlobal) -> System.Void
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Text language interface; it lacks FHidden, unlike most interfaces here, so type browsers
    /// list it. Besides the persistence group it exposes UserProperty as an explicit getter and
    /// setter pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000100D-0000-1056-976E-008048D53AE3")]
    public interface ITextLanguage {
        /// <summary>
        /// Getter half of an indexed property keyed by Name. Getter and setter share DispId 10,
        /// which is how IDispatch exposes one property with separate get and put entries. The
        /// result is marshaled from a VARIANT, so the caller receives a boxed value, for example an
        /// int or a string, or null for an empty VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_UserProperty([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Setter half of UserProperty at the same DispId 10. Result is marshaled to a VARIANT from
        /// the boxed object, so an int goes as VT_I4 and a string as VT_BSTR; a type with no
        /// VARIANT mapping makes the runtime throw before the native call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_UserProperty([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Result);
        /// <summary>
        /// Accepts another TextLanguage as an interface pointer, opening the persistence group at
        /// DispIds 11 through 15.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.TextLanguage From);
        /// <summary>
        /// Path is marshaled as a BSTR for the call only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Same BSTR path marshaling as SaveToFile at DispId 12.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns the native retval as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        /// <summary>
        /// Accepts a 32-bit int, the same type SaveToMemory returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Single-member word interface: GetRecognitionVariants returns a WordRecognitionVariants
    /// collection as an interface pointer, the entry point for reaching per-variant data.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000107C-0000-1056-976E-008048D53AE3")]
    public interface IWord {
        // FREngine.IWord.GetRecognitionVariants: Function GetRecognitionVariants () -> FREngine.WordRecognitionVariants
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.WordRecognitionVariants GetRecognitionVariants();
    }
    
    /// <summary>
    /// Single-member interface for one recognition variant. GetCharParams takes a CharParams marked
    /// In only and returns void, so the caller creates and supplies that object and any data comes
    /// back through its state, not through a return value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90001069-0000-1056-976E-008048D53AE3")]
    public interface IWordRecognitionVariant {
        // FREngine.IWordRecognitionVariant.GetCharParams: Function GetCharParams ([In]: System.Int32 pos, [In, MarshalAs(UnmanagedType.Interface)]: FREngine.CharParams Result) -> System.Void
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCharParams([System.Runtime.InteropServices.In] int pos, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.CharParams Result);
    }
    
    /// <summary>
    /// Collection interface whose Item takes an int index and returns one WordRecognitionVariant as
    /// an interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000106A-0000-1056-976E-008048D53AE3")]
    public interface IWordRecognitionVariants {
        // FREngine.IWordRecognitionVariants.Item: Function Item ([In]: System.Int32 index) -> FREngine.WordRecognitionVariant
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.WordRecognitionVariant Item([System.Runtime.InteropServices.In] int index);
    }
    
    /// <summary>
    /// Word collection interface whose Item takes an int index and returns a Word as an interface
    /// pointer, starting the chain down to variants and character parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000107D-0000-1056-976E-008048D53AE3")]
    public interface IWords {
        // FREngine.IWords.Item: Function Item ([In]: System.Int32 index) -> FREngine.Word
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FREngine.Word Item([System.Runtime.InteropServices.In] int index);
    }
    
    /// <summary>
    /// Export parameters interface holding only the persistence group at DispIds 6 through 10, laid
    /// out in the same order as the other parameter interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9000102B-0000-1056-976E-008048D53AE3")]
    public interface IXLExportParams {
        /// <summary>
        /// Accepts another XLExportParams as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.XLExportParams From);
        /// <summary>
        /// Path goes to native code as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Takes the same BSTR path form as SaveToFile at DispId 7.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns an int retval; failure raises an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        // FREngine.IXLExportParams.LoadFromMemory: Function LoadFromMemory ([In]: System.Int32 HGlobal) -> System.Void
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    /// <summary>
    /// Export parameters interface whose persistence group sits at DispIds 3 through 7.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90001050-0000-1056-976E-008048D53AE3")]
    public interface IXMLExportParams {
        // FREngine.IXMLExportParams.CopyFrom: Function CopyFrom ([In, MarshalAs(UnmanagedType.Interface)]: FREngine.XMLExportParams From) -> System.Void
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FREngine.XMLExportParams From);
        /// <summary>
        /// Path crosses as a BSTR, allocated and freed by the runtime around the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Same BSTR path marshaling as SaveToFile at DispId 4.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns the native retval as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveToMemory();
        // FREngine.IXMLExportParams.LoadFromMemory: Function LoadFromMemory ([In]: System.Int32 HGlobal) -> System.Void
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([System.Runtime.InteropServices.In] int HGlobal);
    }
    
    // Generated from: ImageColorTypeEnum
    // Enum: FREngine.ImageColorTypeEnum
    public enum ImageColorTypeEnum {
        /// <summary>
        /// Implicit value 0. Callers pass the underlying int to native code, so inserting a member
        /// above it or reordering members changes the numbers native code receives.
        /// </summary>
        ICT_BlackWhite,
        /// <summary>
        /// Implicit value 1.
        /// </summary>
        ICT_Gray,
        /// <summary>
        /// Implicit value 2, the last member; casting an int such as 3 to this enum gives an
        /// unnamed value rather than an error.
        /// </summary>
        ICT_Color,
    }
    
    // Generated from: ImageCompressionEnum
    // Enum: FREngine.ImageCompressionEnum
    public enum ImageCompressionEnum {
        /// <summary>
        /// Implicit value 0; as with ImageColorTypeEnum, values come from declaration order only.
        /// </summary>
        IC_JpegLossy,
        /// <summary>
        /// Implicit value 1, so (ImageCompressionEnum)1 lands here.
        /// </summary>
        IC_ABBYYLossless,
        /// <summary>
        /// Implicit value 2, the last member.
        /// </summary>
        IC_Uncompressed,
    }
}
