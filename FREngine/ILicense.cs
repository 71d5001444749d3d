using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="License"/> interface for .NET applications.
    /// </summary>
    [TypeLibType((short)4304), ComImport, Guid("90001054-0000-1056-976E-008048D53AE3")]
    public interface ILicense {
        /// <summary>
        /// The date comes back through three out integers, while the bool result is returned
        /// separately from them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool ExpirationDate(out int Year, out int Month, out int Day);
        string SerialNumber { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The engine indexes Volume and VolumeRemaining by counter unit; C# cannot declare indexed
        /// properties, so they are declared as read-only maps from unit to pages or characters.
        /// </summary>
        System.Collections.Generic.IReadOnlyDictionary<LicenseCounterMeasuringUnitEnum, int> Volume { get; }
        System.Collections.Generic.IReadOnlyDictionary<LicenseCounterMeasuringUnitEnum, int> VolumeRemaining { get; }
    }
}
