/*
 * Adds nothing to ISynthesisParamsForPage; CoClass makes new SynthesisParamsForPage() create a
 * SynthesisParamsForPageClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000108B-0000-1056-976E-008048D53AE3"), CoClass(typeof(SynthesisParamsForPageClass))]
    public interface SynthesisParamsForPage : ISynthesisParamsForPage {
    }
}
