/*
 * Adds nothing to ITableCells; CoClass makes new TableCells() create a TableCellsClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000100B-0000-1056-976E-008048D53AE3"), CoClass(typeof(TableCellsClass))]
    public interface TableCells : ITableCells {
    }
}
