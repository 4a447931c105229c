/*
 * Writes event and error messages as rows in the MessageLog table through a table adapter, and
 * reads them back into a shared dataset. Each write raises WritingLog before the insert and
 * LogWritten after it, both passing the row built for that message. BindEventHandlers routes the
 * AppAction log requests to LogEvent and LogError.
 */
using System;
using ModemWatcher.CommonClasses;
using ModemWatcher.Data;
using DatabaseDataSetTableAdapters = ModemWatcher.Data.DatabaseDataSetTableAdapters;
using static ModemWatcher.Messaging.StaticMessages;

namespace ModemWatcher.Messaging
{
    public static class MessageLog
    {
        public enum LogTypeEnum { Event = 0, Error = 1 }

        static dMessageLoggedEvent PreLogWriting;
        /// <summary>
        /// Custom accessors keep the delegate field private, so only this class can raise the
        /// event.
        /// </summary>
        public static event dMessageLoggedEvent WritingLog { add { PreLogWriting += value; } remove { PreLogWriting -= value; } }

        static dMessageLoggedEvent PostLogWriting;
        public static event dMessageLoggedEvent LogWritten { add { PostLogWriting += value; } remove { PostLogWriting -= value; } }

        private static DatabaseDataSet theLogDataset = new DatabaseDataSet();
        private static DatabaseDataSetTableAdapters.MessageLogTableAdapter theLogTableAdaptor = new DatabaseDataSetTableAdapters.MessageLogTableAdapter();

        /// <summary>
        /// Each call adds another subscription, so calling it twice logs every requested message
        /// twice.
        /// </summary>
        public static void BindEventHandlers()
        {
            AppAction.LogMessageRequested += LogEvent;
            AppAction.LogErrorRequested += LogError;
        }

        public static void LogError(string TheMessage) { WriteToLog(TheMessage, LogTypeEnum.Error); }

        public static void LogEvent(string TheMessage) { WriteToLog(TheMessage, LogTypeEnum.Event); }

        private static bool WriteToLog(string TheMessage, LogTypeEnum LogType)
        {
            try
            {
                // This code does not add the row to the dataset's table; the insert below takes
                // its fields one by one.
                DatabaseDataSet.MessageLogRow theRow = theLogDataset.MessageLog.NewMessageLogRow();
                theRow.MessageLogID = Guid.NewGuid();
                theRow.LogDate = DateTime.Now;
                theRow.LogType = (int)LogType;
                theRow.LogMessage = TheMessage;

                if (PreLogWriting != null) { PreLogWriting("Pre", theRow); }

                theLogTableAdaptor.Insert(theRow.MessageLogID, theRow.LogDate, theRow.LogType, theRow.LogMessage);

                if (PostLogWriting != null) { PostLogWriting("Post", theRow); }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends here and yields false, including one from a WritingLog
                // handler, which skips the insert; LogError and LogEvent discard that result.
                Messages.Error("WriteToLog:", ex.Message);
                return false;
            }
        }


        public static bool ReadLog()
        {
            try
            {
                theLogTableAdaptor.Fill(theLogDataset.MessageLog);
                return true;
            }
            catch (Exception exception)
            {
                Messages.Error("ReadLog", exception.Message);
                return false;
            }
        }

    }
}
