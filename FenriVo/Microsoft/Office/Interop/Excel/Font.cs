/*
 * Declares the Excel font COM interface with only Bold, Size and Underline, as a type-equivalent
 * local definition matched to the real interface by its GUID. Because it is a pure IDispatch
 * interface, each property access goes through Invoke with its DispId. Member order here does not
 * matter, but the DispIds must match Excel's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    public interface Font
    {
        /// <summary>
        /// Values travel as VARIANTs, so callers pass boxed values such as true or 12.
        /// </summary>
        object Bold
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(96)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(96)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Size
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(104)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Underline
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(106)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(106)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
