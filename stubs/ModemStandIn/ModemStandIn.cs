// Stand-in for the modem's Telnet service (a ZyXEL P-660HW-T is a device, so it is not rebuilt).
// Usage: mono ModemStandIn.exe <port> <password> <line file>
// Listens on 127.0.0.1 at the port, offers WILL ECHO and WILL SGA, asks for the password (a wrong
// one is asked for again), and answers the commands the FenriVo.Telnet classes send in the layout
// their parsers read. The line it reports comes from the line file, read afresh for each command:
//   speed=8128        sync speed, kbps
//   noise=12          noise margin, dB
//   attenuation=30    attenuation, dB
//   up=true           false: pings time out; "wan adsl reset" writes up=true
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ModemStandIn
{
    const byte IAC = 255, WILL = 251, ECHO = 1, SGA = 3;
    const string Prompt = "ras> ";

    static string password;
    static string lineFile;
    static readonly object fileLock = new object();

    public static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        password = args[1];
        lineFile = args[2];
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("Modem stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        try
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                stream.Write(new byte[] { IAC, WILL, ECHO, IAC, WILL, SGA }, 0, 6);
                Send(stream, "Password: ");
                bool loggedIn = false;
                string line;
                while ((line = ReadLine(stream)) != null)
                {
                    if (!loggedIn)
                    {
                        loggedIn = line == password;
                        Send(stream, loggedIn ? "\r\n\r\nCopyright (c) ZyXEL stand-in\r\n" + Prompt : "\r\nPassword: ");
                        continue;
                    }
                    Send(stream, line + "\r\n" + Answer(line) + Prompt);
                }
            }
        }
        catch (IOException)
        {
        }
    }

    /// <summary>The reply to a command, each line ending in CR LF.</summary>
    static string Answer(string command)
    {
        Dictionary<string, string> state = ReadLineFile();
        bool up = state["up"] == "true";
        switch (command.Trim())
        {
            case "adsl Opencmd":
                return "FWVersion: TI AR7 stand-in\r\n" +
                       "Channel Mode: Interleaved\r\n" +
                       "Channel Line Rate Downstream:   " + state["speed"] + " kbps\r\n" +
                       "Channel Line Rate Upstream:     448 kbps\r\n";
            case "adsl xdsldata far":
                return "noise margin downstream: " + state["noise"] + " db\r\n" +
                       "output power upstream: 12 db\r\n" +
                       "attenuation downstream: " + state["attenuation"] + " db\r\n";
            case "adsl defaultinit":
                return "ADSL line is " + (up ? "up" : "down") + "\r\n";
            case "wan adsl reset":
                lock (fileLock)
                {
                    File.WriteAllLines(lineFile, File.ReadAllLines(lineFile).Select(l => l.Trim().StartsWith("up=") ? "up=true" : l));
                }
                return "ADSL line reset\r\n";
        }
        if (command.StartsWith("ping "))
        {
            string target = command.Substring(5).Trim();
            return up ? "Resolving " + target + "... " + target + "\r\nsent rcvd rate rtt avg\r\n  1    1  100   10  10\r\n"
                      : "Resolving " + target + "... " + target + " timeout\r\n";
        }
        return "invalid command\r\n";
    }

    static Dictionary<string, string> ReadLineFile()
    {
        lock (fileLock)
        {
            return File.ReadAllLines(lineFile).Where(l => l.Contains("="))
                       .ToDictionary(l => l.Split('=')[0].Trim(), l => l.Split('=')[1].Trim().ToLowerInvariant());
        }
    }

    static void Send(NetworkStream stream, string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// One line of input (ended by CR or LF; empty lines skipped), with Telnet option
    /// negotiation dropped; null when the client has gone.
    /// </summary>
    static string ReadLine(NetworkStream stream)
    {
        StringBuilder sb = new StringBuilder();
        while (true)
        {
            int b = stream.ReadByte();
            if (b == -1)
                return null;
            if (b == IAC)
            {
                int verb = stream.ReadByte();
                if (verb >= WILL)
                    stream.ReadByte();
                continue;
            }
            if (b == '\r' || b == '\n')
            {
                if (sb.Length > 0)
                    return sb.ToString();
                continue;
            }
            sb.Append((char)b);
        }
    }
}
