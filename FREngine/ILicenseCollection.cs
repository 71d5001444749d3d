/*
 * Gives read-only, indexed access to a COM collection of License objects, with a count and an
 * enumerator.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="LicenseCollection"/> interface for .NET applications.
    /// </summary>
    [TypeLibType((short)4304), ComImport, Guid("9000106D-0000-1056-976E-008048D53AE3")]
    public interface ILicenseCollection {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        License Item([In] int index);
        int Count { get; }
        /// <summary>
        /// DispId -4 is the standard COM dispatch id for a collection's enumerator. Declaring
        /// GetEnumerator also lets C# foreach iterate the licenses.
        /// </summary>
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
