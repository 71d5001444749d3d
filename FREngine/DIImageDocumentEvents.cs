/*
 * Declares one callback reporting a transformation applied to an image document, as a rotation
 * value and whether mirroring and inversion were done, plus a matching delegate. It has no ref
 * parameter, so handlers pass nothing back.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("9000103D-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface DIImageDocumentEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void TransformationMade([In, ComAliasName("FREngine.RotationTypeEnum")] RotationTypeEnum Rotation, [In] bool WasMirrored, [In] bool WasInverted);
    }
    [ComVisible(false)]
    public delegate void DIImageDocumentEvents_TransformationMadeEventHandler([In, ComAliasName("FREngine.RotationTypeEnum")] RotationTypeEnum Rotation, [In] bool WasMirrored, [In] bool WasInverted);
}
