/*
 * Wraps a COM table separator whose only declared call sets a separator type at a coordinate.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("9000200A-0000-1056-976E-008048D53AE3"), ComImport]
    public class TableSeparatorClass : ITableSeparator, TableSeparator
    {
        /// <summary>
        /// Count defaults to 1, so C# callers may leave it out, and the enum carries the
        /// TableSeparatorTypeEnum alias name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void SetType([In] int coord, [In, ComAliasName("FREngine.TableSeparatorTypeEnum")] TableSeparatorTypeEnum newType, [In] int Count=1);
    }
}
