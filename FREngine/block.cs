/*
 * Adds nothing to IBlock; CoClass makes new block() create a blockClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001003-0000-1056-976E-008048D53AE3"), CoClass(typeof(blockClass))]
    public interface block : IBlock {
    }
}
