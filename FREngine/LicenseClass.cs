/*
 * COM wrapper exposing a license's serial number, its total and remaining volumes keyed by
 * LicenseCounterMeasuringUnitEnum, and its expiration date.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002047-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class LicenseClass : ILicense, License
	{
		/// <summary>
		/// The date comes back as three out integers alongside a bool result.
		/// </summary>
		[DispId(13)]
		public virtual extern bool ExpirationDate(out int Year, out int Month, out int Day);
		public virtual extern string SerialNumber { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern System.Collections.Generic.IReadOnlyDictionary<LicenseCounterMeasuringUnitEnum, int> Volume { get; }
		public virtual extern System.Collections.Generic.IReadOnlyDictionary<LicenseCounterMeasuringUnitEnum, int> VolumeRemaining { get; }
	}
}
