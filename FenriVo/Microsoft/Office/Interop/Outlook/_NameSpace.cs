/*
 * Declares Outlook's namespace interface with Logoff and Logon after fourteen reserved slots;
 * their order must match the vtable, which fixes each method's slot. All four Logon parameters are
 * optional VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00063002-0000-0000-C000-000000000046")]
    public interface _NameSpace
    {
        [SpecialName]
        void _VtblGap1_14();

        [DispId(8454)]
        void Logoff();

        [DispId(8453)]
        void Logon([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Profile, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Password, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ShowDialog, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object NewSession);
    }
}
