/*
 * Declares four members of an Outlook mail item: Subject, Display, HTMLBody and Recipients, whose
 * result offers Add and then Resolve through the Recipients and Recipient interfaces. Each gap
 * member reserves as many vtable slots as its suffix states, so reordering or removing one shifts
 * every later member onto the wrong slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00063034-0000-0000-C000-000000000046")]
    public interface _MailItem
    {
        [SpecialName]
        void _VtblGap1_36();

        string Subject
        {
            [DispId(55)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(55)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [SpecialName]
        void _VtblGap2_6();

        /// <summary>
        /// Modal is an optional VARIANT, so Type.Missing can be passed.
        /// </summary>
        [DispId(61606)]
        void Display([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Modal);

        [SpecialName]
        void _VtblGap3_24();

        string HTMLBody
        {
            [DispId(62468)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(62468)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [SpecialName]
        void _VtblGap4_11();

        Recipients Recipients
        {
            [DispId(63508)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
