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
        static readonly Modem modem = Modem.Shared;

        Telnet_Zyxel_P_660HW_T LoggedIn()
        {
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", modem.Port, Modem.Password);
            Assert.True(telnet.Connect());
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
            Assert.Single(badPassword);
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);
            Assert.Equal(LoginStatusEnum.LoggedOut, telnet.LoginStatus);
        }

        [Fact]
        public void ServerThatAsksNoPasswordRaisesNotRequested()
        {
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            new Thread(() =>
            {
                using (TcpClient client = silent.AcceptTcpClient())
                {
                    byte[] banner = Encoding.ASCII.GetBytes("Welcome\r\nras> ");
                    client.GetStream().Write(banner, 0, banner.Length);
                    Thread.Sleep(8000);
                }
            }) { IsBackground = true }.Start();
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port, Modem.Password);
            List<string> notRequested = new List<string>();
            telnet.LoginFailed_NotRequested += notRequested.Add;
            Assert.True(telnet.Connect());
            Assert.Single(notRequested);
            Assert.Equal(TelnetStateEnum.Disconnected, telnet.TelnetState);
        }

        [Fact]
        public void AbsentModemRaisesErrorAndStaysDisconnected()
        {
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
            Telnet_Generic telnet = new Telnet_Generic("127.0.0.1", modem.Port);
            Assert.True(telnet.Connect());
            string result = telnet.Login("admin", Modem.Password);
            Assert.EndsWith(">", result.TrimEnd());
            telnet.Disconnect();
        }

        [Fact]
        public void ZyxelQueriesReadTheLineFile()
        {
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
            modem.SetLine(8128, 12, 30, true);
        }

        [Fact]
        public void QueriesWhileDisconnectedGiveTheirFailureValues()
        {
            Telnet_Zyxel_P_660HW_T telnet = new Telnet_Zyxel_P_660HW_T("127.0.0.1", 1, Modem.Password);
            Assert.Equal(0, telnet.GetSyncSpeed());
            Assert.Equal(0, telnet.GetDownStreamLineData().Noise);
            Assert.False(telnet.IPExists("1.1.1.1"));
        }
    }
}
