/*
 * new DBFExportParams() creates a DBFExportParamsClass; ComImport marks the type as defined by
 * COM.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000102C-0000-1056-976E-008048D53AE3"), CoClass(typeof(DBFExportParamsClass))]
    public interface DBFExportParams : IDBFExportParams {
    }
}
