/*
 * Exercises the telnet clients against the shared modem from Modem.Shared and against small
 * scripted loopback servers. LoggedIn builds a Zyxel client on the shared modem's port and
 * connects it. If login does not complete, it fails and shows the raised error texts. Scripted
 * starts a one-connection server on a background thread and returns its port, so a test controls
 * exactly what the client sees. The line-query test changes the shared modem's line and sets it
 * back at the end, because every test in the class uses the same static modem.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FenriVo.Telnet;
using Xunit;

namespace ModemWatcher.Tests
{
    public class TelnetTests
    {
        /// <summary>
        /// One static instance serves the whole class, so state set by one test, such as the line
        /// figures, carries into the others.
        /// </summary>
        static readonly Modem modem = Modem.Shared;

        Telnet_Zyxel_P_660HW_T LoggedIn()
        {
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", modem.Port, Modem.Password);
            List<string> errors = new List<string>();
            // Errors are collected so that a failed Connect shows their text in the assertion
            // message.
            telnet.ErrorRaised += errors.Add;
            Assert.True(telnet.Connect(), string.Join(" ", errors));
            Assert.Equal(LoginStatusEnum.LoggedIn, telnet.LoginStatus);
            return telnet;
        }

        [Fact]
        public void ConnectsNegotiatesAndLogsIn()
        {
            Telnet_Zyxel_P_660HW_T telnet = LoggedIn();
            Assert.Equal(TelnetStateEnum.Connected, telnet.TelnetState);
            telnet.Disconnect();
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);
        }

        [Fact]
        public void WrongPasswordRaisesBadPasswordAndDisconnects()
        {
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", modem.Port, "wrong");
            List<string> badPassword = new List<string>();
            telnet.LoginFailed_BadPW += badPassword.Add;
            telnet.Connect();
            // Exactly one bad-password event is expected, and the client must both drop the
            // connection and stay logged out.
            Assert.Single(badPassword);
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);
            Assert.Equal(LoginStatusEnum.LoggedOut, telnet.LoginStatus);
        }

        /// <summary>
        /// A server on a free port that sends each reply of the script, the first at once and each
        /// later one after a line from the client, then closes after the pause; the client's lines
        /// go into the list.
        /// </summary>
        static int Scripted(List<string> received, int pause, params string[] replies)
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            // The server runs on a background thread so the test thread can connect while it waits
            // in AcceptTcpClient, and so a stuck server does not keep the test process alive.
            new Thread(() =>
            {
                using (TcpClient client = server.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    for (int i = 0; i < replies.Length; i++)
                    {
                        // The first reply goes out unprompted. Each later one waits for a client
                        // line ending in '\n' or end of stream, which is trimmed of its '\r'
                        // before it is recorded.
                        if (i > 0)
                        {
                            StringBuilder line = new StringBuilder();
                            for (int b = stream.ReadByte(); b != '\n' && b != -1; b = stream.ReadByte())
                                line.Append((char)b);
                            received.Add(line.ToString().Trim());
                        }
                        byte[] reply = Encoding.ASCII.GetBytes(replies[i]);
                        stream.Write(reply, 0, reply.Length);
                    }
                    // The pause keeps the connection open after the last reply; with zero the
                    // socket closes at once.
                    Thread.Sleep(pause);
                }
                server.Stop();
            }) { IsBackground = true }.Start();
            // Port 0 lets the system pick a free port, which is read back here after Start.
            return ((IPEndPoint)server.LocalEndpoint).Port;
        }

        [Fact]
        public void ServerThatAsksNoPasswordRaisesNotRequested()
        {
            // The 8000 ms pause keeps the socket open, so the not-requested event must come from
            // seeing the ras> prompt without any password request, not from the connection
            // closing.
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", Scripted(new List<string>(), 8000, "Welcome\r\nras> "), Modem.Password);
            List<string> notRequested = new List<string>();
            telnet.LoginFailed_NotRequested += notRequested.Add;
            Assert.True(telnet.Connect());
            Assert.Single(notRequested);
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);

            // A server that closes the connection without a prompt ends the wait for one.
            telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", Scripted(new List<string>(), 0, "Welcome\r\n"), Modem.Password);
            telnet.LoginFailed_NotRequested += notRequested.Add;
            Thread connecting = new Thread(() => telnet.Connect()) { IsBackground = true };
            connecting.Start();
            // Connect runs on its own thread so a hang fails the test after 20 seconds instead of
            // blocking it. The count reaches 2 because the list from the first client is reused.
            Assert.True(connecting.Join(20000));
            Assert.Equal(2, notRequested.Count);
        }

        [Fact]
        public void AbsentModemRaisesErrorAndStaysDisconnected()
        {
            // A free port with no listener, so the connection is refused.
            int closedPort = Servers.FreePort();
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", closedPort, Modem.Password);
            List<string> errors = new List<string>();
            telnet.ErrorRaised += errors.Add;
            Assert.False(telnet.Connect());
            Assert.NotEmpty(errors);
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);
        }

        [Fact]
        public void RawCommandReturnsTheModemsReply()
        {
            Telnet_Zyxel_P_660HW_T telnet = LoggedIn();
            string last = null;
            telnet.MessageReturned += m => last = m;
            Assert.True(telnet.ExecuteRawCommand("adsl defaultinit"));
            Assert.Contains("ADSL line is up", last);
            telnet.Disconnect();
        }

        [Fact]
        public void GenericLoginAnswersBothPrompts()
        {
            List<string> received = new List<string>();
            // The script sends "login: " first, "Password: " after the client's first line and the
            // host prompt after its second, so received should hold the user name and then the
            // password.
            Telnet_Generic telnet = new Telnet_Generic("127.0.0.1", Scripted(received, 2000, "Welcome\r\nlogin: ", "Password: ", "\r\nhost> "));
            Assert.True(telnet.Connect());
            string result = telnet.Login("admin", Modem.Password);
            Assert.EndsWith(">", result.TrimEnd());
            Assert.Equal(new[] { "admin", Modem.Password }, received);
            telnet.Disconnect();
        }

        [Fact]
        public void ZyxelQueriesReadTheLineFile()
        {
            // The assertions below check these arguments as sync speed 7616, noise 9, attenuation
            // 41 and a line that is up. With the line down, IPExists is expected to fail until
            // ResetADSL brings the line back.
            modem.SetLine(7616, 9, 41, true);
            Telnet_Zyxel_P_660HW_T telnet = LoggedIn();
            Assert.Equal(7616, telnet.GetSyncSpeed());
            DownStreamLineData line = telnet.GetDownStreamLineData();
            Assert.Equal(9, line.Noise);
            Assert.Equal(41, line.Attenuation);
            Assert.True(telnet.IPExists("1.1.1.1"));
            modem.SetLine(0, 0, 0, false);
            Assert.False(telnet.IPExists("1.1.1.1"));
            telnet.ResetADSL();
            Assert.True(modem.LineIsUp());
            Assert.True(telnet.IPExists("1.1.1.1"));
            telnet.Disconnect();
            // Leaves the shared line up again, with other figures, for later tests.
            modem.SetLine(8128, 12, 30, true);
        }

        [Fact]
        public void QueriesWhileDisconnectedGiveTheirFailureValues()
        {
            // Port 1 is never connected here; each query must return its failure value rather than
            // throw.
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", 1, Modem.Password);
            Assert.Equal(0, telnet.GetSyncSpeed());
            Assert.Equal(0, telnet.GetDownStreamLineData().Noise);
            Assert.False(telnet.IPExists("1.1.1.1"));
        }
    }
}
