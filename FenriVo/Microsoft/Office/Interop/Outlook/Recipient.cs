/*
 * Declares an Outlook recipient with only Resolve; the gap reserves 23 vtable slots so Resolve
 * keeps its real position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00063045-0000-0000-C000-000000000046")]
    public interface Recipient
    {
        [SpecialName]
        void _VtblGap1_23();

        [DispId(113)]
        bool Resolve();
    }
}
