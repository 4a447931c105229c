/*
 * Declares the telnet connection and login states, plus a no-argument action delegate and a string
 * message handler used for the client's events.
 */
namespace FenriVo.Telnet
{
    public enum LoginStatusEnum
    {
        LoggedOut = 0,
        LoggingIn = 1,
        LoggedIn = 2,
        LoggingOut = 3
    }

    public enum TelnetStateEnum
    {
        Disconnected = 0,
        Connecting,
        Connected,
        Disconnecting,
        AssumeDisconnected
    }

    public delegate void dActions();
    public delegate void dResponseMessage(string ResponseMessage);    
}
