namespace FenriVo.Messaging.Globals
{
    /// <summary>
    /// Methods specific to program messaging.
    /// </summary>
    public static class MessageParts
    {
        #region FormattingCommands
        /// <summary>
        /// This function adds carriage returns (NEWLINE) to a string.
        /// </summary>
        public static string NewLine(int NumberOfLinesToAdd)
        {
            string retVal = string.Empty;
            // Zero or a negative count skips the loop and returns an empty string.
            for (int i = 1; i <= NumberOfLinesToAdd; i++)
            {
                retVal += "\n";
            }
            return retVal;
        }
        /// <summary>
        /// This function backspaces in a string.
        /// </summary>
        public static string BackSpace(int NumberOfLinesToRemove)
        {
            string retVal = string.Empty;
            for (int i = 1; i <= NumberOfLinesToRemove; i++)
            {
                retVal += "\b";
            }
            return retVal;
        }
        #endregion FormattingCommands
    }
}
