/*
 * Declares Outlook's recipient collection, enumerable and keeping only Add, which takes a name
 * string and returns the Recipient interface; six reserved slots precede Add.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport]
    [DefaultMember("Item")]
    [TypeIdentifier]
    [Guid("0006303B-0000-0000-C000-000000000046")]
    public interface Recipients : IEnumerable
    {
        [SpecialName]
        void _VtblGap1_6();

        [DispId(111)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recipient Add([In] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
