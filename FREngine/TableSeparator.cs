/*
 * Adds nothing to ITableSeparator; CoClass makes new TableSeparator() create TableSeparatorClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000100A-0000-1056-976E-008048D53AE3"), CoClass(typeof(TableSeparatorClass))]
    public interface TableSeparator : ITableSeparator {
    }
}
