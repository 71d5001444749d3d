/*
 * Adds nothing to IXLExportParams; CoClass makes new XLExportParams() create XLExportParamsClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000102B-0000-1056-976E-008048D53AE3"), CoClass(typeof(XLExportParamsClass))]
    public interface XLExportParams : IXLExportParams {
    }
}
