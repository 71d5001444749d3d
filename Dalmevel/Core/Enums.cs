using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    /// <summary>
    /// Hold state of a document within a batch
    /// </summary>
    [ComVisible(false)]
    public enum BatchDocumentStateType
    {
        /// <summary>
        /// The numeric values may be persisted or compared, so they should not be renumbered.
        /// </summary>
        Hold = 0,
        Unhold = 1,
        None = 2,
    }

    /// <summary>
    /// The ways a document can be delivered
    /// </summary>
    [ComVisible(false)]
    public enum DeliveryType
    {
        /// <summary>
        /// Combined channels are listed as separate values, not as bit flags, so values cannot be
        /// ORed together.
        /// </summary>
        email = 0,
        print = 1,
        fax = 2,
        emailandprint = 3,
        emailandfax = 4,
        faxandprint = 5,
        emailandfaxandprint = 6,
        /// <summary>
        /// notset is the last value, 7, and is not zero, so a default(DeliveryType) is email.
        /// </summary>
        notset = 7,
    }
}
