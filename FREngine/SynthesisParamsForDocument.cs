/*
 * Adds nothing to ISynthesisParamsForDocument; its CoClass makes new SynthesisParamsForDocument()
 * create a SynthesisParamsForDocumentClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000108C-0000-1056-976E-008048D53AE3"), CoClass(typeof(SynthesisParamsForDocumentClass))]
    public interface SynthesisParamsForDocument : ISynthesisParamsForDocument {
    }
}
