/*
 * Declares delegate signatures shared as event types across the application, plus an enum tagging
 * line readings as real or start data.
 */
using ModemWatcher.Data;
using FenriVo.Telnet;

namespace ModemWatcher.CommonClasses
{
    public delegate void dStdVoid();
    public delegate void dDataReadings(int SyncSpeed, DownStreamLineData LineData);
    public delegate void dAppAction();

    public delegate void dUpdateSettings_LoginDetailsChanged(string Hostname, int Port, string Password);
    public delegate void dUpdateSettings_AppSettingsChanged(bool MinimiseToTray, bool MinimiseOnClose, bool MinimiseOnRun, bool RunAtStartup);
    public delegate void dUpdateSettings_ADSLAutoRestartChanged(bool UseAutoReset, int ADSLAutoRestartPeriod_Min);

    public delegate void dTimerIntervalChanged(int Interval);

    public delegate void dMessageLoggedEvent(string EventMessage, DatabaseDataSet.MessageLogRow MessageLogRow);
    public delegate void dStdOneMessReturnedEvent(string EventMessage);

    /// <summary>
    /// Numbered from 1, so a default or zero value matches no named member.
    /// </summary>
    public enum LineData_DataTypeEnum { RealData = 1, StartData = 2 };
}
