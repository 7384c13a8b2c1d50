/*
 * Drives ImageBatchClient over loopback UDP by binding the test's own socket at the SystemInfo
 * ComServer endpoint, then reading and answering the client's lines. Each line holds
 * comma-separated fields: the command, six version and id fields, a value at index 7, and a last
 * field carrying the CRC of all text before the last comma. Lines end in CRLF. Each test builds a
 * new client and stops it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Common;
using Xunit;

namespace ImageBatch.Tests
{
    /// <summary>
    /// ImageBatchClient against the test's own UDP socket at the ComServer address of the program's
    /// setting (127.0.0.1).
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// The client keeps its heartbeat minutes in this file; the $MDY test reads it back.
        /// </summary>
        private string configFile = AppDomain.CurrentDomain.BaseDirectory + "client.config";
        private UdpClient server;
        private ImageBatchClient client;

        public ClientTests()
        {
            // Bound before the client starts so $START is not lost; the 10 second timeout makes
            // Receive throw instead of waiting forever.
            server = new UdpClient(new IPEndPoint(IPAddress.Parse(SystemInfo.ComServerIP), SystemInfo.ComServerPort));
            server.Client.ReceiveTimeout = 10000;
            // Without client.config the client starts at its default of 60 heartbeat minutes.
            File.Delete(configFile);
            client = new ImageBatchClient();
        }

        public void Dispose()
        {
            // Closing the socket frees the port for the next test's binding.
            client.StopClient();
            server.Close();
        }

        private static string Crc(string text)
        {
            // With 2 the result is the 16-bit CRC, written as four upper-case hex digits, for
            // example 29B1 for 123456789.
            return CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(text)).ToString("X4");
        }

        /// <summary>
        /// Receives lines until one starts with the command; gives its fields and its sender.
        /// </summary>
        private string[] Receive(string command, out IPEndPoint from)
        {
            // Skips other commands, such as heartbeats that arrive meanwhile, while still checking
            // each datagram's CRLF ending.
            while (true)
            {
                from = null;
                string line = Encoding.ASCII.GetString(server.Receive(ref from));
                Assert.EndsWith("\r\n", line);
                line = line.Trim();
                if (line.StartsWith(command + ","))
                {
                    int lastComma = line.LastIndexOf(',');
                    Assert.Equal(Crc(line.Substring(0, lastComma)), line.Substring(lastComma + 1));
                    return line.Split(',');
                }
            }
        }

        /// <summary>
        /// Sends the line, with its line end, to the client's socket.
        /// </summary>
        private void SendToClient(string line, IPEndPoint client)
        {
            byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
            server.Send(data, data.Length, client);
        }

        /// <summary>
        /// Starts the client and gives the socket that sent $START, after checking that the first
        /// $HBT comes from that same socket.
        /// </summary>
        private IPEndPoint StartClient()
        {
            client.Start();
            IPEndPoint start, heartbeat;
            Receive("$START", out start);
            Receive("$HBT", out heartbeat);
            // Replies go to the endpoint that sent $START, so heartbeats must come from that same
            // socket.
            Assert.Equal(start, heartbeat);
            return start;
        }

        /// <summary>
        /// Fields 1 to 6 of a server line. The hard-coded 1, 1 and 1.0.0 must equal SystemInfo's
        /// protocol version, client version and version name, which the $START test compares.
        /// </summary>
        private const string Ids = ",1,1,1.0.0," + SystemInfo.AppID + "," + SystemInfo.ClientID + "," + SystemInfo.ClientType;

        [Fact]
        public void Crc16_IsCcittOverTheBytes()
        {
            // 0x29B1 is the well-known CRC-CCITT check value for 123456789; with 1 the result is
            // its low byte, 0xB1.
            Assert.Equal(0x29B1, CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0xB1, CRC16.CRC_CCITT(1, Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void Start_SendsStartAndHeartbeatAndStopSendsExit()
        {
            client.Start();
            IPEndPoint from;
            string[] start = Receive("$START", out from);
            // Index 7 of $START is the heartbeat minutes, 60 by default.
            Assert.Equal(new[] { "$START", SystemInfo.ProtocolVersion.ToString(), SystemInfo.ClientVersion.ToString(), SystemInfo.ClientVersionName, SystemInfo.AppID, SystemInfo.ClientID, SystemInfo.ClientType, "60" }, start.Take(8));
            Receive("$HBT", out from);

            client.Stop();
            Assert.Equal("60", Receive("$EXIT", out from)[7]);
        }

        [Fact]
        public void Mdy_RewritesClientConfigAndAnswersOk()
        {
            IPEndPoint start = StartClient();
            // Beyond the client's 5 s receive timeout it still listens.
            Thread.Sleep(6000);

            // Sets the minutes to 7; the client answers $MDY with OK at index 7 and stores 7 in
            // client.config.
            string mdy = "$MDY" + Ids + ",7";
            SendToClient(mdy + "," + Crc(mdy), start);

            IPEndPoint from;
            Assert.Equal("OK", Receive("$MDY", out from)[7]);
            Assert.Equal("7", File.ReadAllText(configFile).Trim());
        }

        [Fact]
        public void Upgrade_RaisesUpgradeEventAndAWrongCrcOrAnotherAppIsIgnored()
        {
            UpgradeEventArgs first = null;
            ManualResetEvent raised = new ManualResetEvent(false);
            // Only the first event is kept, so an earlier line accepted by mistake would show up
            // as type 3 or 4.
            client.UpgradeEvent += (s, e) =>
            {
                if (first == null)
                {
                    first = e;
                }
                raised.Set();
            };
            IPEndPoint start = StartClient();

            string wrong = "$UPGRADE" + Ids + ",3,http://127.0.0.1/wrong.zip";
            // This line's CRC field does not match, and the next line names another app. Both go
            // before the valid line, so the first event must be type 2.
            SendToClient(wrong + ",0000", start);
            string other = "$UPGRADE" + Ids.Replace(SystemInfo.AppID, "OtherApp") + ",4,http://127.0.0.1/other.zip";
            SendToClient(other + "," + Crc(other), start);
            string right = "$UPGRADE" + Ids + ",2,http://127.0.0.1/ImageBatch-2.zip";
            SendToClient(right + "," + Crc(right), start);

            Assert.True(raised.WaitOne(10000), "UpgradeEvent was not raised");
            Assert.Equal(2, first.UpgradeType);
            Assert.Equal("http://127.0.0.1/ImageBatch-2.zip", first.Url);
        }
    }
}
