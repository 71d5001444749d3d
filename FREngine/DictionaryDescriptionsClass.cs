/*
 * Wraps a COM list of dictionary descriptions with indexed read, append, remove by index and
 * clear, all forwarded through interop.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("9000205F-0000-1056-976E-008048D53AE3"), ComImport()]
    public class DictionaryDescriptionsClass : IDictionaryDescriptions, DictionaryDescriptions
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern IDictionaryDescription Item([In] int index);
        /// <summary>
        /// Add takes and Item returns the IDictionaryDescription interface rather than a class
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IDictionaryDescription description);
        /// <summary>
        /// Remove, like Item, addresses an entry by int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RemoveAll();
    }
}
