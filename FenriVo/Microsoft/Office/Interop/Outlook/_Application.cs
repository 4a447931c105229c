/*
 * Declares two Outlook application members: CreateItem, which returns an untyped dispatch object
 * for the requested item type, and GetNamespace, which returns a NameSpace. The gap members hold
 * both at their real vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00063001-0000-0000-C000-000000000046")]
    public interface _Application
    {
        [SpecialName]
        void _VtblGap1_9();

        [DispId(266)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateItem([In] OlItemType ItemType);

        [SpecialName]
        void _VtblGap2_2();

        [DispId(272)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NameSpace GetNamespace([In] [MarshalAs(UnmanagedType.BStr)] string Type);
    }
}
