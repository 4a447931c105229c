using FenriVo;
using FenriVo.CommonClasses;
using FenriVo.Messaging;
using ModemWatcher.CommonClasses;
using FenriVo.Telnet;

namespace ModemWatcher.CommonClasses
{
    /// <summary>
    /// Static hub of application events. Any class can raise a request through the invoker methods
    /// without holding a reference to the form or object that handles it.
    /// </summary>
    public static class AppAction
    {
        //------------------
        //Events that can be raised by X classes
        //------------------

        #region "----  from Main Form  ----"
        /// <summary>
        /// Event to request that tele and transmit recording is stopped 
        /// </summary>
        public static event dAppAction StopRecordingRequested;

        /// <summary>
        /// Event to request that tele and transmit recording is started 
        /// </summary>
        public static event dAppAction StartRecordingRequested;

        /// <summary>
        /// Event to request the application to close 
        /// </summary>
        public static event dAppAction CloseApplicationRequested;

        /// <summary>
        /// Event requesting that Mw_Settings is updated.
        /// </summary>
        public static event dUpdateSettings_LoginDetailsChanged UpdateSettings_LoginDetailsChanged;



        /// <summary>
        /// Event to request that check fo updates occurs 
        /// </summary>
        public static event FenriVo.Updater.dUpdateRequest CheckForUpdatesRequested;
        #endregion


        /// <summary>
        /// Event requesting that Mw_Settings is updated.
        /// </summary>
        public static event dAppAction ADSLResetIntervalChanged;

        /// <summary>
        /// Event to request display of pop up message 
        /// </summary>
        public static event dStdOneMessReturnedEvent PopUpMessageRequested;

        /// <summary>
        /// Event to request pop up message to be stored in message log
        /// </summary>
        public static event dStdOneMessReturnedEvent LogMessageRequested;

        /// <summary>
        /// Event to request error message to be stored in message log
        /// </summary>
        public static event dStdOneMessReturnedEvent LogErrorRequested;

        /// <summary>
        /// Event to request posting of Recording readings
        /// </summary>
        public static event dDataReadings DataReadingsPosted;

        /// <summary>
        /// Event to request that theRecording telnet object is shut-down.
        /// </summary>
        public static event FenriVo.Telnet.dActions DisconnectRecordingObjectRequested;


        /// <summary>
        /// Event requesting that Mw_Settings is updated.
        /// </summary>
        public static event dUpdateSettings_ADSLAutoRestartChanged UpdateSettings_ADSLAutoRestartChanged;
        /// <summary>
        /// Event requesting that Mw_Settings is updated.
        /// </summary>
        public static event dUpdateSettings_AppSettingsChanged UpdateSettings_AppSettingsChanged;


        //------------------
        //Methods to allow any class /event to invoke the respective event
        //------------------

        #region "------------- Invoker Methods -------------"
        public static void DisconnectRecordingObjectRequest()
        {
            // Every invoker checks for null first, so with no subscriber a request is silently
            // dropped rather than throwing.
            if (DisconnectRecordingObjectRequested != null)  DisconnectRecordingObjectRequested();
        }

        public static void ChangeADSLResetInterval()
        {
            //Ask this class to invoke an event to change the ADSL Reset period.
            //Taking this approach means it can easily be triggered from any calling class.
            if (ADSLResetIntervalChanged != null)  ADSLResetIntervalChanged();
        }

        /// <summary>
        /// Passes the sync speed and downstream line data straight through to whoever records or
        /// displays readings.
        /// </summary>
        public static void PostDataReadings(int SyncSpeed, FenriVo.Telnet.DownStreamLineData LineData)
        {
            if (DataReadingsPosted != null)  DataReadingsPosted(SyncSpeed, LineData);
        }

        /// <summary>
        /// The log handler is raised before the pop-up, so the message is recorded even if the
        /// pop-up handler throws.
        /// </summary>
        public static void LogMessageAndPopUpRequest(string PopUpMessage)
        {
            //------  Request log message and pop up message to be displayed  -----
            if (LogMessageRequested != null)  LogMessageRequested(PopUpMessage);
            if (PopUpMessageRequested != null)  PopUpMessageRequested(PopUpMessage);
        }

        /// <summary>
        /// Same order as the message version, but routed to the error log.
        /// </summary>
        public static void LogErrorAndPopUpRequest(string PopUpMessage)
        {
            //------  Request log error message and pop up message to be displayed  -----
            if (LogErrorRequested != null)  LogErrorRequested(PopUpMessage);
            if (PopUpMessageRequested != null)  PopUpMessageRequested(PopUpMessage);
        }

        public static void LogErrorRequest(string PopUpMessage)
        {
            //------  Request log error message  -----
            if (LogErrorRequested != null)  LogErrorRequested(PopUpMessage);
        }

        public static void LogMessageRequest(string PopUpMessage)
        {
            //------  Request log message  -----
            if (LogMessageRequested != null)  LogMessageRequested(PopUpMessage);
        }

        public static void PopUpMessageRequest(string PopUpMessage)
        {
            //------  Request pop up message to be displayed  -----
            if (PopUpMessageRequested != null)  PopUpMessageRequested(PopUpMessage);
        }

        /// <summary>
        /// ManualUpdateRequested tells the handler whether the user asked for the check directly.
        /// </summary>
        public static void CheckForUpdates(bool ManualUpdateRequested)
        {
            //Called from main form or anywhere when check for updates is requested by user
            if (CheckForUpdatesRequested != null)  CheckForUpdatesRequested(ManualUpdateRequested);
        }

        /// <summary>
        /// Subscribers receive the new host, port and password;
        /// ADSLReset.Update_ConnectionProperties takes the same three values.
        /// </summary>
        public static void UpdateSettings_LoginDetails(string Hostname, int Port, string Password)
        {
            if (UpdateSettings_LoginDetailsChanged != null)  UpdateSettings_LoginDetailsChanged(Hostname, Port, Password);
        }

        /// <summary>
        /// The period is given in minutes.
        /// </summary>
        public static void UpdateSettings_ADSLAutoRestart(bool UseAutoReset, int ADSLAutoRestartPeriod_Min)
        {
            if (UpdateSettings_ADSLAutoRestartChanged != null)  UpdateSettings_ADSLAutoRestartChanged(UseAutoReset, ADSLAutoRestartPeriod_Min);
        }

        public static void UpdateSettings_AppSettings(bool MinimiseToTray, bool MinimiseOnClose, bool MinimiseOnRun, bool RunAtStartup)
        {
            if (UpdateSettings_AppSettingsChanged != null)  UpdateSettings_AppSettingsChanged(MinimiseToTray, MinimiseOnClose, MinimiseOnRun, RunAtStartup);
        }

        /// <summary>
        /// Only raises the request; the subscriber decides how the application closes.
        /// </summary>
        public static void CloseApplication()
        {
            if (CloseApplicationRequested != null)  CloseApplicationRequested();
        }
        
        public static void StopRecording()
        {
            if (StopRecordingRequested != null)  StopRecordingRequested();
        }

        public static void StartRecording()
        {
            if (StartRecordingRequested != null)  StartRecordingRequested();
        }

        #endregion
    }
}
