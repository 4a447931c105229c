/*
 * Turns each ResetOriginEnum value into an adverb for the reset header message. Any value outside
 * Auto and Manual gives an empty string.
 */
using System.Windows.Forms;
using System.Resources;

using ModemWatcher.CommonClasses;

namespace Extensions
{
    public static class ExtensionMethods
    {
        public static string Desc(this ADSLReset.ResetOriginEnum succType)
        {
            switch (succType)
            {
                case ADSLReset.ResetOriginEnum.Auto: return "automatically";
                case ADSLReset.ResetOriginEnum.Manual: return "manually";
                default: return "";
            }
        }
    }
}
