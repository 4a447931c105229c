/*
 * Runs Zyxel-specific queries over the modem telnet session. Each query writes a fixed command
 * through the inherited WriteLine, which connects and logs in first when disconnected. It then
 * collects the reply with the overridden Read and takes numbers from fixed token positions and
 * character offsets in the split reply. Read loops until a prompt appears or the peer has closed,
 * raising a message event on each pass. The parsing methods catch every exception and return
 * false, 0 or a zeroed result instead, so a failure reads the same as a zero value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace FenriVo.Telnet
{
    /// <summary>
    /// Telnet_Zyxel_P_660HW_T class
    /// Implements the extended telnet class for this model
    /// </summary>
    public class Telnet_Zyxel_P_660HW_T : Telnet_Modems
    {
        /// <summary>
        /// These command strings are sent to the modem verbatim. GetSyncSpeed and GetChannelData
        /// both send ConnectionInfo.
        /// </summary>
        private string ConnectionInfo = "adsl Opencmd";
        private string AccessLineAttenuation = "adsl xdsldata far";
        private string LineInformationADSLStatus = "adsl defaultinit";
        private string ResetADSLCommand = "wan adsl reset";

        public Telnet_Zyxel_P_660HW_T(string Hostname, int Port, string Password) : base(Hostname,Port,Password) { }

        /// <summary>
        /// Read this instance.
        /// </summary>
        /// <returns>string</returns>
       public override string Read()
        {                
            // Returns null when not connected, after raising an error; every caller in this class
            // checks for null before parsing.
            if(TelnetState != TelnetStateEnum.Connected)
            {
                CallErrorRaised(Connection_Not_Connected_Err);
                return null;
            }

            StringBuilder sb = new StringBuilder(); 

            do
            {
                ParseTelnet(sb);
                // Each pass waits ConnectionTimeout_ms, so a reply that needs three passes takes
                // at least three times that long.
                System.Threading.Thread.Sleep(ConnectionTimeout_ms);
                // Listeners receive the whole text accumulated so far on every pass, not just the
                // newly read part.
                CallMessageReturned(sb.ToString());
            }
            // Contains, not EndsWith, so a prompt character anywhere in the reply ends the wait; a
            // connection the modem has closed, with nothing left to read, ends it too.
            while(!sb.ToString().Contains(Prompts.IPPrompt) && 
                  !sb.ToString().Contains(Prompts.Normal) &&
                  !(tcpSocket.Client.Poll(0, System.Net.Sockets.SelectMode.SelectRead) && tcpSocket.Available == 0));
            return sb.ToString();
        }

        /// <summary>
        /// Pings the specified IP.
        /// </summary>
        /// <param name="IPAddr">The IP addr.</param>
        /// <returns>
        /// True if successful, False if not
        /// </returns>
        public bool IPExists(string IPAddr="www.google.com")
        {
            try
            {
                this.CallData_Requesting("Pinging " + IPAddr + Delimiters.Sep);
                this.WriteLine(MyCommands.PingIP + IPAddr);

                string RcvString = this.Read();

                if(RcvString != null)
                {
                    this.CallData_Received("Received 'PingIP'");

                    string[] rsp = RcvString.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    // Token 1 is taken as the ping result line. A reply with fewer than two tokens
                    // throws here and is caught below, giving false.
                    return !rsp[1].ToLower().Contains("timeout");
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }            
        }

        public int GetSyncSpeed()
        {
            try
            {
                this.CallData_Requesting("Getting Channel Line Info" + Delimiters.Sep);
                this.WriteLine(ConnectionInfo);

                string RcvString = this.Read();

                if(RcvString != null)
                {
                    string[] rsp = RcvString.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    // Drops the first 32 characters of the fourth token as its label, then removes
                    // the unit; a remainder such as " 8128 " converts to 8128.
                    string Result = rsp[3].Remove(0, 32);
                    Result = Result.Replace(Delimiters.Unit, string.Empty).Trim();
                    this.CallData_Received("Received 'GetChannel'");
                    // Text that is not a whole number makes the conversion throw, and the catch
                    // returns 0.
                    return Convert.ToInt32(Result);
                }
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
            
        }

        /// <summary>
        /// Sends the same command as GetSyncSpeed but leaves the reply to ExecuteRawCommand instead
        /// of parsing it.
        /// </summary>
        public void GetChannelData()
        {
            ExecuteRawCommand(ConnectionInfo);
        }

        public void ResetADSL()
        {
            ExecuteRawCommand(ResetADSLCommand);
        }

        /// <summary>
        /// Gets the ADSL sync status.
        /// </summary>
        public void GetADSLSyncStatus()
        {
            ExecuteRawCommand(LineInformationADSLStatus);
        }

        /// <summary>
        /// Gets the down stream line data.
        /// </summary>
        /// <returns>DownStreamLineData</returns>
        public DownStreamLineData GetDownStreamLineData()
        {
            DownStreamLineData dwl = new DownStreamLineData();

            try
            {
                this.CallData_Requesting("Getting Channel Line Info" + Delimiters.Sep);
                this.WriteLine(AccessLineAttenuation);

                string RcvString = this.Read();

                if(RcvString != null)
                {
                    string[] rsp = RcvString.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    // Noise comes from token 1 after a 25-character label, and attenuation from
                    // token 3 after a 24-character label. Convert.ToInt32 rejects decimals such as
                    // "12.5", which sends control to the catch.
                    string SubStr = rsp[1].Remove(0, 25);
                    dwl.Noise = Convert.ToInt32(SubStr.Replace(Delimiters.dB,string.Empty).Trim());


                    SubStr = rsp[3].Remove(0,24);
                    dwl.Attenuation = Convert.ToInt32(SubStr.Replace(Delimiters.dB, string.Empty).Trim());

 
                    this.CallData_Received("Received 'GetChannel'");
                    return dwl;
                }
                else
                {
                    dwl.Attenuation = 0;
                    dwl.Noise = 0;
                    return dwl;
                }
            }
            catch
            {
                // Noise may already be set when the attenuation parse throws, so both fields are
                // reset and the result is all or nothing.
                dwl.Attenuation = 0;
                dwl.Noise = 0;
                return dwl;
            }
        }
    }
}
