/*
 * Declares the single image-document callback, TransformationMade, which passes a RotationTypeEnum
 * value and two bools, with the delegate and event interface through which managed code subscribes
 * to it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("9000103E-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImageDocumentEvents {
        /// <summary>
        /// Both bools use default marshaling, which on a COM interface method is VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformationMade([In, ComAliasName("FREngine.RotationTypeEnum")] RotationTypeEnum Rotation, [In] bool WasMirrored, [In] bool WasInverted);
    }
    /// <summary>
    /// No ref flag: the handler gets values only and returns nothing to the engine.
    /// </summary>
    [ComVisible(false)]
    public delegate void IImageDocumentEvents_TransformationMadeEventHandler([In, ComAliasName("FREngine.RotationTypeEnum")] RotationTypeEnum Rotation, [In] bool WasMirrored, [In] bool WasInverted);
    [ComEventInterface(typeof(IImageDocumentEvents), typeof(IImageDocumentEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IImageDocumentEvents_Event {
        event IImageDocumentEvents_TransformationMadeEventHandler TransformationMade;
    }
}
