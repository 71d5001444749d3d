/*
 * Declares a COM recipient interface matched by GUID. It exposes a read-only address, name and
 * resolved flag, a settable address entry and integer type, and a Resolve method, all bound by
 * dispatch ID.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenvoVel.Redemption
{
    [ComImport]
    [Guid("5C61669E-F0CE-4126-B365-316588E6228F")]
    [TypeIdentifier]
    public interface ISafeRecipient
    {
        [DispId(12291)]
        string Address { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(121)]
        AddressEntry AddressEntry { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(100)]
        bool Resolved { get; }

        [DispId(3093)]
        int Type { get; [param: In] set; }

        [DispId(12289)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Leaving out the argument passes ShowDialog as false.
        /// </summary>
        [DispId(113)]
        bool Resolve(
            [In]  bool ShowDialog = false);
    }
}
