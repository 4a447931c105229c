/*
 * Holds application-wide state as static nested classes, each with a state enum and a property.
 * The Recording and ADSL setters store the new value first and then raise the matching event
 * synchronously, so handlers read the new state. Setting Recording to Stopped also forces ADSL to
 * NotMonitored, which raises ADSL's NotMonitored event after Recording's Stopped handlers have
 * run. App and RecordingThread store their value without raising anything. Until a setter is
 * called, each state holds its enum's first member and no event has fired for it.
 */
using System;
using FenriVo.Telnet;

namespace ModemWatcher.CommonClasses
{
    public static class AppState
    {
        /// <summary>
        /// Signature shared by every Recording and ADSL state event: no arguments and no result, so
        /// handlers read the new value from the State property.
        /// </summary>
        public delegate void dAppState_VoidVoid();

        /// <summary>
        /// Application is running or exiting
        /// </summary>
        public static class App
        {
            public enum StateEnum { Running, TryingToClose }
            private static StateEnum _State;
            public static StateEnum State { get { return _State; } set { _State = value; } }
        }

        /// <summary>
        /// Recording state; raises events when recording starts, is stopping and stops.
        /// </summary>
        public static class Recording
        {
            public enum StateEnum { Stopped, Started, Stopping }

            private static StateEnum _State;
            public static StateEnum State
            {
                get { return _State; }
                set
                {
                    // Stored before the switch so any handler that reads State sees the value that
                    // raised it; assigning the same value again raises the event again.
                    _State = value;
                    switch (value)
                    {
                        case StateEnum.Stopped:
                            if (Stopped != null) { Stopped(); }
                            // Runs after the Stopped handlers, so ADSL monitoring is marked off on
                            // each stop and ADSL's NotMonitored event follows.
                            ADSL.State = ADSL.StateEnum.NotMonitored;
                            break;
                        case StateEnum.Started:
                            if (Started != null) { Started(); }
                            break;
                        case StateEnum.Stopping:
                            if (Stopping != null) { Stopping(); }
                            break;
                        default:
                            break;
                    }
                }
            }

            public static event dAppState_VoidVoid Stopped;
            public static event dAppState_VoidVoid Started;
            public static event dAppState_VoidVoid Stopping;

        }

        public static class ADSL
        {
            public enum StateEnum { NotMonitored, Up, Down, BeingReset, BeenResetAndPausingFor5MinBeforeRestartingRec}

            public static event dAppState_VoidVoid NotMonitored;
            public static event dAppState_VoidVoid Up;
            public static event dAppState_VoidVoid Down;
            public static event dAppState_VoidVoid BeingReset;
            public static event dAppState_VoidVoid BeenResetAndPausingFor5MinBeforeRestartingRec;

            private static StateEnum _State;
            public static StateEnum State
            {
                get { return _State; }
                set {
                    // There is no change check: every assignment, including one equal to the
                    // current state, raises the matching event below.
                    _State = value;
                    switch (value)
                    {
                        case StateEnum.BeenResetAndPausingFor5MinBeforeRestartingRec:
                            if (BeenResetAndPausingFor5MinBeforeRestartingRec != null) { BeenResetAndPausingFor5MinBeforeRestartingRec(); }
                            break;

                        case StateEnum.BeingReset:
                            if (BeingReset != null) { BeingReset(); }
                            break;
                        case StateEnum.Down:
                            if (Down != null) { Down(); }
                            break;
                        case StateEnum.NotMonitored:
                            if (NotMonitored != null) { NotMonitored(); }
                            break;
                        case StateEnum.Up:
                            if (Up != null) { Up(); }
                            break;

                        default:
                            break;
                    }
                }
            }
        }


        public static class RecordingThread
        {
            public enum StateEnum { NotBusy, Busy }
            private static StateEnum _State;
            /// <summary>
            /// Unlike Recording and ADSL, changing this raises no event, so code that depends on it
            /// must read State itself.
            /// </summary>
            public static StateEnum State { get { return _State; } set { _State = value; } }
        }

        public static class Flags
        {
            public static bool WasRecordingWhenDisconnectIssued;
        }
    }
}
