/*
 * Declares a COM interface that is matched to its COM type by GUID, as an embedded interop type
 * marked with ComImport and TypeIdentifier. Each member is bound by its fixed dispatch ID, so the
 * GUID and IDs must match the COM type.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenvoVel.Redemption
{
    [ComImport]
    [Guid("D45B0772-5801-4E61-9CBA-84120557A4D7")]
    [TypeIdentifier]
    public interface IMAPIUtils
    {
        /// <summary>
        /// Both arguments default to 0, so callers may omit them.
        /// </summary>
        [DispId(4)]
        void DeliverNow(
            [In] int Flags = 0,
            [In] int ParentWndHandle = 0);

        /// <summary>
        /// Every argument is an optional object marshaled as a VARIANT, and arguments left out are
        /// sent as missing values. The result comes back as a SafeRecipients interface.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeRecipients AddressBook(
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Recipients,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Title,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object OneAddress,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object ForceResolution,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object RecipLists,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object ToLabel,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object CcLabel,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object BccLabel,
            [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object ParentWindow);

        /// <summary>
        /// AuthKey is write-only: it has only a setter, marshaled as a BSTR.
        /// </summary>
        [DispId(7)]
        string AuthKey { [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(9)]
        void Cleanup();
    }
}
