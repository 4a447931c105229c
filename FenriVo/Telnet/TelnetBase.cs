/*
 * Drives a Telnet session over one TCP socket. Connect opens it, WriteLine and Write send text
 * with CR LF line ends, Read and ParseTelnet collect incoming bytes while answering option
 * negotiation, and ExecuteRawCommand chains a send with a read. The TelnetState setter is the hub
 * of the state logic: it copies each change into a static state shared by all instances, and on
 * disconnect it forces the login status to logged out, which fires the login events. Connect,
 * Disconnect and ExecuteRawCommand catch exceptions, report them through ErrorRaised and return
 * false. Read refuses to run unless connected, while WriteLine connects on demand from the
 * Disconnected state.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using FenriVo.CommonClasses;

namespace FenriVo.Telnet
{
    public class TelnetBase
    {
        #region constructor


        /// <summary>
        /// Only stores host and port; no socket is opened until Connect, or until WriteLine runs
        /// while Disconnected.
        /// </summary>
        public TelnetBase(string Hostname, int Port)
        { Update_ConnectionProperties(Hostname, Port); }

        #endregion

        #region Properites
        // TCP client object for opening socket...          
        protected TcpClient tcpSocket;

        /// <summary>
        /// Milliseconds that Read sleeps after each pass over the socket. It is also how long the
        /// peer may stay silent before Read treats the reply as complete, so with the default 1000
        /// every successful Read takes at least one second.
        /// </summary>
        public int ConnectionTimeout_ms = 1000;

        public string Hostname;
        public int Port;

        /// <summary>
        /// Each assignment raises the matching login event with an empty message, even when the
        /// value does not change, so setting the same state twice fires the event twice.
        /// </summary>
        public LoginStatusEnum LoginStatus
        {
            get { return loginState; }
            set
            {
                loginState = value;
                switch (value)
                {
                    case LoginStatusEnum.LoggedOut:
                        if (LoggedOut != null)
                        {
                            LoggedOut("");
                        }
                        break;
                    case LoginStatusEnum.LoggingIn:
                        if (LoggingIn != null)
                        {
                            LoggingIn("");
                        }
                        break;
                    case LoginStatusEnum.LoggedIn:
                        if (LoggedIn != null)
                        {
                            LoggedIn("");
                        }
                        break;
                    case LoginStatusEnum.LoggingOut:
                        if (LoggingOut != null)
                        {
                            LoggingOut("");
                        }
                        break;
                    default:
                        //DoNothing
                        break;
                }
             }
        }
        LoginStatusEnum loginState;

        /// <summary>
        /// Assigning Disconnected also sets LoginStatus to LoggedOut, so the LoggedOut event fires
        /// too. AssumeDisconnected falls to the default branch, leaving the login status and
        /// GlobalTelnetState at their previous values.
        /// </summary>
        public TelnetStateEnum TelnetState
        {
            get { return telnetState; }
            set
            {

                telnetState = value;
                switch (value)
                {
                    case TelnetStateEnum.Disconnected:
                        LoginStatus = LoginStatusEnum.LoggedOut;
                        GlobalTelnetState = TelnetStateEnum.Disconnected;
                        break;
                    case TelnetStateEnum.Connecting:
                        GlobalTelnetState = TelnetStateEnum.Connecting;
                        break;
                    case TelnetStateEnum.Connected:
                        GlobalTelnetState = TelnetStateEnum.Connected;
                        break;
                    case TelnetStateEnum.Disconnecting:
                        GlobalTelnetState =  TelnetStateEnum.Disconnecting;
                        break;
                    default:
                        //DoNothing
                        break;
                }
            }
        }
        TelnetStateEnum telnetState;

        /// <summary>
        /// Static, so it holds the state of whichever instance changed last; with several
        /// TelnetBase objects it does not describe any single connection.
        /// </summary>
        public static TelnetStateEnum GlobalTelnetState
        {
            get { return globaltelnetState; }
            set
            {
                globaltelnetState = value;
            }
        }
        static TelnetStateEnum globaltelnetState;

        protected char[] delimiters = { '\r', '\n' };
        #endregion

        #region Error messages
        protected const string UserLoginReqd_Err = "Login Error: no user name was asked for";
        protected const string PasswordReqd_Err = "Login Error: no password was asked for";
        protected const string LoginFailed_NotRequested_Err = "Login Error: the modem did not ask for a password";
        protected const string LoginFailed_BadPW_Err = "Login Error: the modem refused the password";
        protected const string Connection_Not_Connected_Err = "Read Error: Telnet is disconnected";
        #endregion

        #region Events;

        /// <summary>
        /// Every event is raised only after a null check, so an instance with no subscribers runs
        /// silently. The connection events carry progress text and the login events an empty
        /// string.
        /// </summary>
        public event dResponseMessage MessageReturned;
        public event dResponseMessage Connected;
        public event dResponseMessage Connecting;
        public event dResponseMessage Disconnected;
        public event dResponseMessage Disconnecting;
        public event dResponseMessage LoggedOut;
        public event dResponseMessage LoggingIn;
        public event dResponseMessage LoggedIn;
        public event dResponseMessage LoggingOut;
        public event dResponseMessage Data_Requesting;
        public event dResponseMessage Data_Received;
        public event dResponseMessage ErrorRaised;

        #endregion  

        #region Event Driven Methods
        /// <summary>
        /// These helpers let derived classes raise the events, which C# only permits inside the
        /// declaring class.
        /// </summary>
        protected void CallData_Received(string EventMessage)
        {
            if (Data_Received != null)
            {
                Data_Received(EventMessage);
            }
        }

        protected void CallData_Requesting(string EventMessage)
        {
            if (Data_Requesting != null)
            {
                Data_Requesting(EventMessage);
            }
        }

        protected void CallErrorRaised(string EventMessage)
        {
            if (ErrorRaised != null)
            {
                ErrorRaised(EventMessage);
            }
        }

        protected void CallMessageReturned(string EventMessage)
        {
            if (MessageReturned != null)
            {
                MessageReturned(EventMessage);
            }
        }
        
        #endregion

        #region Public Methods
        //Updates the connection properties 
        public void Update_ConnectionProperties(string Hostname, int Port)
        {
            this.Hostname = Hostname;
            this.Port = Port;
        }

        /// <summary>
        /// The TcpClient constructor resolves the host and connects synchronously, so this call
        /// blocks until the connection succeeds or fails.
        /// </summary>
        public virtual bool Connect()
        {

            try
            {
                TelnetState = TelnetStateEnum.Connecting;
                if (Connecting != null)
                {
                    Connecting("Initializing Telnet socket...");
                }
                tcpSocket = new TcpClient(Hostname, Port);
                TelnetState = TelnetStateEnum.Connected;
                if (Connected != null)
                {
                    Connected("...Telnet socket connected!");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unresolvable host or a refused port, lands here: the
                // state becomes Disconnected (and therefore LoggedOut), then Disconnected and
                // ErrorRaised carry the text before false is returned.
                TelnetState = TelnetStateEnum.Disconnected;
                if (Disconnected != null)
                {
                    Disconnected("ERROR Connecting: Telnet socket disconnected!");
                }
                if (ErrorRaised != null)
                {
                    ErrorRaised(ex.Message);
                }

                return false;
            }
        }

        public bool Disconnect()
        {
            try
            {
                TelnetState = TelnetStateEnum.Disconnecting;
                if (Disconnecting != null)
                {
                    Disconnecting("Closing Telnet socket...");
                }
                // With no socket ever created, the close steps are skipped and the method still
                // ends in Disconnected and returns true.
                if (tcpSocket != null)
                {
                    tcpSocket.Close();
                    if (Disconnecting != null)
                    {
                        Disconnecting("Close() request initiated...");
                    }

                    DateMethods.Pause(4);

                    // Polls with no upper bound for as long as the client still reports Connected,
                    // raising Disconnecting on each pause.
                    while (tcpSocket.Connected)
                    {
                        DateMethods.Pause(1);
                        if (Disconnecting != null)
                        {
                            Disconnecting("Waiting for Close() request to initiateTimeout");
                        }
                    }
                }

                TelnetState = TelnetStateEnum.Disconnected;
                if (Disconnected != null)
                {
                    Disconnected("...Telnet socket closed!");
                }
                return true;
            }
            catch (Exception ex)
            {
                // AssumeDisconnected is not copied into GlobalTelnetState and leaves the login
                // status unchanged, unlike Disconnected.
                TelnetState = TelnetStateEnum.AssumeDisconnected;
                if (Disconnected != null)
                {
                    Disconnected("Telnet socket close failed!");
                }
                if (ErrorRaised != null)
                {
                    ErrorRaised(ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Commands sent while Connecting or Disconnecting are dropped without any error event.
        /// </summary>
        public virtual void WriteLine(string cmd)
        {
            if (TelnetState == TelnetStateEnum.Connecting || TelnetState == TelnetStateEnum.Disconnecting)
            {
                //DoNothing
            }
            else if (TelnetState==TelnetStateEnum.Connected || TelnetState == TelnetStateEnum.Disconnected && Connect())
            {
                Write(cmd + "\n");
            }
        }

        public virtual string Read()
        {
            // Returns null with an ErrorRaised event, not an exception, so callers must check for
            // null.
            if (TelnetState != TelnetStateEnum.Connected)
            {
                if (ErrorRaised != null)
                {
                    ErrorRaised("WriteLine Error: Telnet is disconnected");
                }

                return null;
            }
            StringBuilder sb = new StringBuilder();

            // Each pass drains what is already buffered, sleeps ConnectionTimeout_ms, then reports
            // all text gathered so far. The loop ends on the first pass where nothing arrived
            // during the sleep. A reply arriving in three bursts, each within the sleep window,
            // gives three passes and three MessageReturned events carrying growing text.
            do
            {
                ParseTelnet(sb);
                Thread.Sleep(ConnectionTimeout_ms);

                if (MessageReturned != null)
                {
                    MessageReturned(sb.ToString());
                }
            } while (tcpSocket.Available > 0);

            return sb.ToString();
        }

        protected void Write(string cmd)
        {
            if (TelnetState != TelnetStateEnum.Connected)
            {
                if (ErrorRaised != null)
                {
                    ErrorRaised("Write Error: Telnet is disconnected");
                }
                return;
            }

            // A bare LF becomes CR LF, while an existing CR LF is kept as it is: "ls\n" goes out
            // as the bytes l, s, 13, 10. Encoding.ASCII writes any non-ASCII character as '?'.
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(Regex.Replace(cmd, "(?<!\r)\n", "\r\n"));
            tcpSocket.GetStream().Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// Reads one byte at a time, and only while bytes are already buffered, so it never waits
        /// for a first byte. Each ordinary byte is appended as the char with the same code, from 0
        /// to 255.
        /// </summary>
        protected void ParseTelnet(StringBuilder sb)
        {
            while (tcpSocket.Available > 0)
            {
                int input = tcpSocket.GetStream().ReadByte();
                switch (input)
                {
                    case -1:
                        break;
                    case (int)Verbs.IAC:
                        // interpret as command
                        int inputverb = tcpSocket.GetStream().ReadByte();
                        if (inputverb == -1) break;
                        switch (inputverb)
                        {
                            case (int)Verbs.IAC:
                                //literal IAC = 255 escaped, so append char 255 to string
                                sb.Append((char)inputverb);
                                break;
                            case (int)Verbs.DO:
                            case (int)Verbs.DONT:
                            case (int)Verbs.WILL:
                            case (int)Verbs.WONT:
                                // reply to all options with "WONT", unless it is SGA (suppres go ahead)
                                int inputoption = tcpSocket.GetStream().ReadByte();
                                if (inputoption == -1) break;
                                // Once the option byte is read, the reply is always three bytes:
                                // IAC, a verb, then the same option byte. It is written straight
                                // to the stream and never enters the text buffer.
                                tcpSocket.GetStream().WriteByte((byte)Verbs.IAC);
                                // For SGA an offer or a request is agreed to: DO gets WILL and WILL
                                // gets DO. Anything else is refused or its refusal acknowledged:
                                // DO and DONT get WONT, WILL and WONT get DONT.
                                if (inputoption == (int)Options.SGA && (inputverb == (int)Verbs.DO || inputverb == (int)Verbs.WILL))
                                    tcpSocket.GetStream().WriteByte(inputverb == (int)Verbs.DO ? (byte)Verbs.WILL : (byte)Verbs.DO);
                                else
                                    tcpSocket.GetStream().WriteByte(inputverb == (int)Verbs.DO || inputverb == (int)Verbs.DONT ? (byte)Verbs.WONT : (byte)Verbs.DONT);
                                tcpSocket.GetStream().WriteByte((byte)inputoption);
                                break;
                            // Any other IAC command is consumed as its two bytes and dropped;
                            // nothing is appended or sent.
                            default: break;
                        }
                        break;
                    default:
                        sb.Append((char)input);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true whenever nothing throws, even if WriteLine dropped the command or Read
        /// returned null.
        /// </summary>
        public bool ExecuteRawCommand(string Command)
        {
            try
            {
                if (Data_Requesting != null)
                {
                    Data_Requesting("Command Request Sent");
                }
                WriteLine(Command);

                
                var response = Read();

                if (MessageReturned != null)
                {
                    // Fires once more with the whole response, after the per-pass events that Read
                    // already raised for the same text.
                    MessageReturned(response);
                }

                if (Data_Received != null)
                {
                    Data_Received("Command Response Returned");
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception's message goes to both ErrorRaised and MessageReturned, so a
                // subscriber to both sees it twice.
                if (ErrorRaised != null)
                {
                    ErrorRaised(ex.Message);
                }

                if (MessageReturned != null)
                {
                    MessageReturned(ex.Message);
                }
                return false;
            }
        }
        #endregion

    }
}
