/*
 * Resets the ADSL modem over telnet on a background worker, then, if recording was running,
 * restarts it after a delay. Reset first asks for the recording connection to be dropped and waits
 * until the shared telnet state reports Disconnected, then marks AppState.ADSL as BeingReset and
 * starts the worker. When the worker finishes, it either arms a five-minute restart timer or sets
 * the ADSL state to NotMonitored. A recording that starts by other means cancels a pending
 * restart, so recording is requested at most once per timer run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using FenriVo;
using FenriVo.CommonClasses;
using FenriVo.Messaging;
using ModemWatcher.Messaging;
using FenriVo.Telnet;
using Extensions;

namespace ModemWatcher.CommonClasses
{
    public class ADSLReset
    {

        FenriVo.Telnet.Telnet_Zyxel_P_660HW_T Telnet;
        /// <summary>
        /// Its IsBusy flag is the only guard against overlapping resets, and it only blocks Reset
        /// calls made while a reset is running.
        /// </summary>
        BackgroundWorker Bworker = new BackgroundWorker();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. It is
        /// enabled only after a reset that interrupted recording.
        /// </summary>
        Timer timer_Restart = new Timer();

        /// <summary>
        /// Fixed at construction; it only sets the wording of the header message, through Desc().
        /// </summary>
        ResetOriginEnum ResetOrigin;
        public enum ResetOriginEnum { Manual, Auto }
        public delegate void dResetEvent(string EventMessage);

        string Modem_TCPIP_Address;
        int Modem_TCPIP_Port_Int;
        string Modem_Password;

        string MainMessage = "";
        string MessageHeader = "";
        string NowWaitingForRecToRestart = "";
        string MessageRecRestarting = "";
        string MessageResetDone = "";

        #region "---------------------  Constructors  ---------------"
        //*************************  Constructors  *************************
        public ADSLReset(ResetOriginEnum ResetOrigin, string Modem_TCPIP, int Modem_Port, string Modem_PW)
            : base()
        {
            this.ResetOrigin = ResetOrigin;
            this.Telnet = new FenriVo.Telnet.Telnet_Zyxel_P_660HW_T(Modem_TCPIP, Modem_Port, Modem_PW);
            //---------  Initialise the connection properties (Modem_TCPIP, Modem_Port, Modem_PW)    ---------
            Update_ConnectionProperties(Modem_TCPIP, Modem_Port, Modem_PW);
            
            //---------  Add Event handlers to the timer and the background worker  ---------
            timer_Restart.Elapsed += new ElapsedEventHandler(timer_Restart_Elapsed);
            Bworker.DoWork += new System.ComponentModel.DoWorkEventHandler(Bworker_DoWork);
            Bworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Bworker_RunWorkerCompleted);

            //---------  Attach event handlers to events from other classes  ---------
            AppState.Recording.Started += new AppState.dAppState_VoidVoid(Recording_Started);
            this.Telnet.ErrorRaised += new FenriVo.Telnet.dResponseMessage(Telnet_ErrorRaised);
            this.Telnet.Connected += new FenriVo.Telnet.dResponseMessage(Telnet_Connected);
            this.Telnet.Disconnected += new FenriVo.Telnet.dResponseMessage(Telnet_Disconnected);
        }
        void Telnet_Connected(string EventMessage) { MessageLog.LogEvent(EventMessage); }
        void Telnet_Disconnected(string EventMessage) { MessageLog.LogEvent(EventMessage); }
        #endregion


        /// <summary>
        /// Keeps the local copies and the telnet client's settings in step, so later resets use the
        /// new address, port and password.
        /// </summary>
        public void Update_ConnectionProperties(string Modem_TCPIP, int Modem_Port, string Modem_PW)
        {
            Modem_TCPIP_Address = Modem_TCPIP;
            Modem_TCPIP_Port_Int = Modem_Port;
            Modem_Password = Modem_PW;
            this.Telnet.Update_ConnectionProperties(Modem_TCPIP, Modem_Port, Modem_PW);
        }


        public void Reset()
        {
            //First check if already resetting the modem, and exit here if it is
            if (Bworker.IsBusy)
            {
                // Reports the rejected request and leaves the running reset untouched.
                ModemWatcher.Messaging.StaticMessages.Messages.Error("Already resetting ADSL");
                return;
            }

            //First post log message and popup messages
            AppAction.LogMessageAndPopUpRequest(MainMessage);

            //Clear everything ready to shutdown
            AppAction.DisconnectRecordingObjectRequest();
            while (TelnetBase.GlobalTelnetState != TelnetStateEnum.Disconnected)  FenriVo.CommonClasses.DateMethods.Pause(1);

            AppAction.LogMessageAndPopUpRequest(MessageHeader + "" + ResetOrigin.Desc() + "");

            //Then lock the ADSL busy state via AppState
            AppState.ADSL.State = AppState.ADSL.StateEnum.BeingReset;
            // The state is set before the worker starts, so other code sees BeingReset for the
            // whole time the modem is being reset.
            Bworker.RunWorkerAsync();
        }

        #region "---------------------  Background Worker Methods  ---------------"
        //***********************  Background Worker Methods  ***********************

        private void Bworker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Exceptions are caught here, so the worker never ends faulted. The telnet session is
            // closed and the error is reported, and RunWorkerCompleted still runs afterwards.
            try
            {
                this.Telnet.ResetADSL();
            }
            catch (Exception E)
            {
                Telnet.Disconnect();
                Telnet_ErrorRaised(E.Message);
            }
        }

        /// <summary>
        /// Runs after DoWork whether or not the reset succeeded. After a failure, MessageResetDone
        /// has already been cleared by Telnet_ErrorRaised.
        /// </summary>
        private void Bworker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                //Post reset message to the main form and reset busy state via AppState
                AppAction.LogMessageAndPopUpRequest(MessageResetDone);
                Telnet.Disconnect();
                // The flag decides the next step. An interrupted recording gets a delayed restart,
                // and otherwise monitoring is marked as stopped.
                if (AppState.Flags.WasRecordingWhenDisconnectIssued)
                {
                    AppAction.LogMessageAndPopUpRequest(NowWaitingForRecToRestart);
                    AppState.ADSL.State = AppState.ADSL.StateEnum.BeenResetAndPausingFor5MinBeforeRestartingRec;
                    // 5 × 60000 ms = 300000 ms, which is five minutes.
                    timer_Restart.Interval = 5 * 60000; // 5 Mins
                    timer_Restart.Enabled = true;
                }
                else
                    AppState.ADSL.State = AppState.ADSL.StateEnum.NotMonitored;
            }
            catch (Exception E)
            {
                Telnet_ErrorRaised(E.Message);
            }
        }

        /// <summary>
        /// A recording started before the timer fires disables the timer, so StartRecording is not
        /// requested twice.
        /// </summary>
        void Recording_Started()
        {
            //When recording starts, reset the timer because if that fails to start, a new reset will occur later.
            timer_Restart.Enabled = false;
        }

        void timer_Restart_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer repeats by default. Disabling it first makes it fire only once
            // per reset, instead of every five minutes.
            timer_Restart.Enabled = false;
            // Start running tele and transmit
            AppAction.LogMessageAndPopUpRequest(MessageRecRestarting);
            AppAction.StartRecording();
        }

        private void Telnet_ErrorRaised(string EventMessage)
        {
            // Clearing the completion message means the later RunWorkerCompleted call posts no
            // "reset done" text after an error.
            MessageResetDone = "";
            string Message = "" + EventMessage + "";
            AppAction.LogErrorAndPopUpRequest(Message);
        }
        
        #endregion
        
    }
}
