/*
 * Writes a timestamped text log to one file. OpenLog creates or overwrites the file and writes a
 * header, WriteStdInfo and WriteStdError append lines, and CloseLog writes a footer and closes the
 * file. WriteStdError sets ThereWereErrors, and CloseLog reads it: it calls Error_Log with the
 * file path when popups are on, or deletes the file when DeleteOnNoErrors is set and nothing
 * failed. It then clears the flag for a later OpenLog. Open and write failures go to the message
 * helpers and are not thrown.
 */
using System;

namespace FenriVo.Logging
{
    public class Logging : IDisposable
    {
        #region Instance Variables
        string _FullFilePath = string.Empty;
        System.IO.StreamWriter _SW;
        public bool ThereWereErrors = false;
        bool _ShowMessagePopupOnErrors = false;
        bool _DeleteOnNoErrors = false;
        #endregion Instance Variables


        #region Constructor
        public Logging(string LogFileNameAndPath, bool ShowMessagePopupOnErrors, bool DeleteOnNoErrors)
        {
            _FullFilePath = LogFileNameAndPath;
            _ShowMessagePopupOnErrors = ShowMessagePopupOnErrors;
            _DeleteOnNoErrors = DeleteOnNoErrors;
        }
        #endregion Constructor


        #region Public Functions
        public void Dispose()
        {
            if (_SW != null)
            {
                _SW.Dispose();
            }
        }

        /// <summary>
        /// Must succeed before any write or CloseLog, since those use the writer created here;
        /// returns false after reporting when the file cannot be opened.
        /// </summary>
        public bool OpenLog()
        {
            try
            {
                _SW = new System.IO.StreamWriter(_FullFilePath, false); //overWrite previous log if it exisit
                _SW.WriteLine("---Log at " + System.DateTime.Now.ToString());
                _SW.WriteLine("");
                return true;
            }
            catch (Exception ex)
            {
                FenriVo.Messaging.StaticMessages.Messages.Error("Couldn't open a logfile at " + _FullFilePath, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Close runs before the popup and the delete, so the file is complete and released first.
        /// </summary>
        public void CloseLog()
        {
            _SW.WriteLine("");
            _SW.WriteLine("---Log closed at " + System.DateTime.Now.ToString());
            _SW.Flush();
            _SW.Close();

            if (_ShowMessagePopupOnErrors && ThereWereErrors == true)
            {
                FenriVo.Messaging.StaticMessages.Messages.Error_Log("There Were Errors. Please See Log File:", string.Empty, _FullFilePath);
            }
            if (_DeleteOnNoErrors && ThereWereErrors == false)
            {
                System.IO.File.Delete(_FullFilePath);
            }
            ThereWereErrors = false; //reset in case there's another opening of the log file (e.g. a new commitment elapsed time process has occured)
        }

        void WriteLogEntry(string Summary)
        {
            try
            {
                _SW.WriteLine(Summary);
            }
            catch (System.Exception Ex)
            {
                FenriVo.Messaging.StaticMessages.Messages.Error("Message Could Not Be Logged:", Ex.Message + System.Environment.NewLine + System.Environment.NewLine + "Logged Message: " + Summary);
            }
        }

        /// <summary>
        /// The flag is set before writing, so the error still counts if the write itself fails.
        /// </summary>
        public void WriteStdError(string logentry)
        {
            ThereWereErrors = true;
            WriteLogEntry(System.DateTime.Now.ToString() + " - ERROR:     " + logentry);
        }
        public void WriteStdInfo(string logentry)
        {
            WriteLogEntry(System.DateTime.Now.ToString() + " - INFO:      " + logentry);
        }
        #endregion Public Functions
    }
}
