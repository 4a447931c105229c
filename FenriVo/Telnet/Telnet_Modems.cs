using System;

namespace FenriVo.Telnet
{
    /// <summary>
    /// A Telnet_Modems class to provide Telnet functionality for modems.
    /// For Telnet functionality that is not Modem specific, use the Telnet_Generic class.
    /// </summary>
    public class Telnet_Modems : TelnetBase
    {
        /// <summary>
        /// Sent by Connect on every login, including automatic reconnects from WriteLine.
        /// </summary>
        public string Password;

        /// <summary>
        /// Initializes a new instance of the <see cref="Telnet_Modems"/> class.
        /// </summary>
        /// <param name="Hostname">The hostname.</param>
        /// <param name="Port">The port.</param>
        /// <param name="Password">The password.</param>
        public Telnet_Modems(string Hostname, int Port, string Password)
            : base(Hostname, Port)
        {
            this.Update_ConnectionProperties(Hostname, Port, Password);
        }

        public event dResponseMessage LoginFailed_NotRequested;
        public event dResponseMessage LoginFailed_BadPW;

        /// <summary>
        /// Updates the connection properties.
        /// </summary>
        /// <param name="Hostname">The hostname.</param>
        /// <param name="Port">The port.</param>
        /// <param name="Password">The password.</param>

        public void Update_ConnectionProperties(string Hostname, int Port, string Password)
        {
            // Only stores the values; they are used on the next Connect.
            this.Hostname = Hostname;
            this.Port = Port;
            this.Password = Password;
        }

        /// <summary>
        /// Writes the DSL CPE command.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        public override void WriteLine(string cmd)
        {
            try
            {
                // Commands issued while connecting or disconnecting are silently dropped, not
                // queued.
                if(TelnetState == TelnetStateEnum.Connecting || TelnetState == TelnetStateEnum.Disconnecting)
                    return;
                // When disconnected, a command is sent only after Connect succeeds, and that call
                // logs in first, so the password always goes ahead of the command.
                if(TelnetState == TelnetStateEnum.Connected || (TelnetState == TelnetStateEnum.Disconnected && this.Connect()))
                    this.Write(cmd + "\r");
            }
            catch(Exception ex)
            {
                // Errors are reported through CallErrorRaised instead of being thrown to the
                // caller.
                CallErrorRaised(ex.Message);
            }
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Connect()
        {
            if(base.Connect())
            {
                this.Login(this.Password);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Logins the specified password.
        /// </summary>
        /// <param name="Password">The password.</param>
        /// <returns></returns>
        public bool Login(string Password)
        {
            LoginStatus = LoginStatusEnum.LoggingIn;
            string Result = Read();

            // The banner must end with the password prompt; otherwise the session is dropped
            // before any password is sent.
            if(!Result.TrimEnd().EndsWith(Prompts.Password))
            {
                if(LoginFailed_NotRequested != null)
                    LoginFailed_NotRequested(LoginFailed_NotRequested_Err);

                CallErrorRaised(LoginFailed_NotRequested_Err);
                this.Disconnect();

                return false;
            }

            WriteLine(Password);
            Result = Read();

            // Because TrimEnd only strips the end, the trimmed text is a prefix of Result. Its
            // length minus one therefore indexes the last non-whitespace character in Result. With
            // "abc> \r\n", the index is 3, giving ">".
            string LastChar = Result.TrimEnd();
            LastChar = Result.Substring(LastChar.Length - 1, 1);

            // After a good password the reply ends with a normal or admin prompt character;
            // anything else is treated as a rejected password.
            if(LastChar != Prompts.Normal && LastChar != Prompts.Admin)
            {
                if(LoginFailed_BadPW != null)
                    LoginFailed_BadPW(LoginFailed_BadPW_Err);

                this.CallErrorRaised(LoginFailed_BadPW_Err);
                this.Disconnect();
                return false;
            }
            LoginStatus = LoginStatusEnum.LoggedIn;
            return true;
        }
    }
}
