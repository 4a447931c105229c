/*
 * Declares a subset of Excel's cell range interface. Like Font, it is dispatch-only, so each
 * member is reached through its DispId. Its Font property returns the Font interface, which lets
 * callers format a range. The indexer, the alignment and the method results all travel as VARIANT
 * objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00020846-0000-0000-C000-000000000046")]
    public interface Range
    {
        /// <summary>
        /// AutoFit and Select return VARIANTs that callers can ignore.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(237)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object AutoFit();

        /// <summary>
        /// DispId 0 makes this the range's default member; both indexes are optional VARIANTs and
        /// can be passed as Type.Missing.
        /// </summary>
        [IndexerName("_Default")]
        object this[[In] [Optional] [MarshalAs(UnmanagedType.Struct)] object RowIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [param: In]
            [param: Optional]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        Font Font
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(146)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        object HorizontalAlignment
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(136)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(136)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(235)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Select();
    }
}
