/*
 * Wraps a COM dictionary object in which words are added singly or in bulk with weights, deleted
 * singly, in bulk or all at once, edited and enumerated, every call going through interop to that
 * object.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("90002030-0000-1056-976E-008048D53AE3"), ComImport(), ClassInterface(ClassInterfaceType.None)]
    public class DictionaryClass : IDictionary, Dictionary
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Edit();
        /// <summary>
        /// AddWord's default Weight of 100 and AddWords' null Weights are C# optional values
        /// compiled into each caller, so changing them takes effect only when callers are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void AddWord([In, MarshalAs(UnmanagedType.BStr)] string Word, [In] int Weight = 100);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void AddWords([In, MarshalAs(UnmanagedType.Interface)] StringsCollection Words, [In, MarshalAs(UnmanagedType.Interface)] LongsCollection Weights = null);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void DeleteWord([In, MarshalAs(UnmanagedType.BStr)] string Word);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void DeleteWords([In, MarshalAs(UnmanagedType.Interface)] StringsCollection Words);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void DeleteAllWords();
        /// <summary>
        /// EnumWords returns an EnumDictionaryWords object for walking the stored words.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern EnumDictionaryWords EnumWords();
    }
}
