/*
 * Declares Excel's workbook collection as an enumerable interface that keeps only Add; the gap
 * member reserves three vtable slots so Add sits at its real position.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [DefaultMember("_Default")]
    [TypeIdentifier]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks : IEnumerable
    {
        [SpecialName]
        void _VtblGap1_3();

        [DispId(181)]
        [LCIDConversion(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Template);
    }
}
