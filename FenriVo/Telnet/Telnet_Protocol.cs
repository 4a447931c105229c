namespace FenriVo.Telnet
{
    /// <summary>
    /// Telnet command bytes (RFC 854).
    /// </summary>
    public enum Verbs
    {
        WILL = 251,
        WONT = 252,
        DO = 253,
        DONT = 254,
        IAC = 255
    }

    /// <summary>
    /// Telnet options; only Suppress Go Ahead is agreed to.
    /// </summary>
    public enum Options
    {
        SGA = 3
    }

    /// <summary>
    /// What the modem prints when it waits for input.
    /// </summary>
    public static class Prompts
    {
        public const string Login = "login:";
        public const string Password = "Password:";
        public const string Normal = ">";
        public const string Admin = "#";
        /// <summary>
        /// The input prompt that is not a command prompt: the password request, so a read of the
        /// login banner ends when it arrives.
        /// </summary>
        public const string IPPrompt = Password;
    }

    public static class Delimiters
    {
        public const string Sep = "...";
        public const string Unit = "kbps";
        public const string dB = "db";
    }

    public static class MyCommands
    {
        public const string PingIP = "ping ";
    }

    /// <summary>
    /// The downstream noise margin and attenuation, in whole dB.
    /// </summary>
    public class DownStreamLineData
    {
        public int Noise;
        public int Attenuation;
    }
}
