/*
 * Adds nothing to IPPTExportParams; CoClass makes new PPTExportParams() create
 * PPTExportParamsClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001051-0000-1056-976E-008048D53AE3"), CoClass(typeof(PPTExportParamsClass))]
    public interface PPTExportParams : IPPTExportParams {
    }
}
