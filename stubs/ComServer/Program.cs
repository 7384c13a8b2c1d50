// Stand-in for the maker's ComServer, the server that commands ImageBatch's clients; it is not
// rebuilt here. It listens for UDP at the ComServer address and port of the program's own setting
// (ImageBatch/App.config), prints each line it receives and whether its CRC field is right
// (computed with the program's Common.CRC16), and, when started with an option, answers each $START
// and $HBT at once:
//   mono ComServer.exe                        only prints
//   mono ComServer.exe --mdy MINUTES          answers with $MDY (new heartbeat minutes)
//   mono ComServer.exe --upgrade TYPE URL     answers with $UPGRADE (upgrade type and URL)
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Common;

namespace ComServer
{
    class Program
    {
        static void Main(string[] args)
        {
            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Parse(SystemInfo.ComServerIP), SystemInfo.ComServerPort));
            Console.WriteLine("ComServer stand-in on {0}:{1}", SystemInfo.ComServerIP, SystemInfo.ComServerPort);
            while (true)
            {
                IPEndPoint client = null;
                string received = Encoding.ASCII.GetString(server.Receive(ref client));
                foreach (string line in received.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string text = line.Trim();
                    int lastComma = text.LastIndexOf(',');
                    bool crcOk = lastComma != -1 && Crc(text.Substring(0, lastComma)) == text.Substring(lastComma + 1);
                    Console.WriteLine("{0} {1}  CRC {2}", client, text, crcOk ? "right" : "WRONG");

                    string[] words = text.Split(',');
                    if (args.Length > 1 && words.Length > 7 && (words[0] == "$START" || words[0] == "$HBT"))
                    {
                        // The answer carries back the client's own versions and ids, which it checks.
                        string ids = "," + string.Join(",", words, 1, 6);
                        string reply = args[0] == "--mdy" ? "$MDY" + ids + "," + args[1] : "$UPGRADE" + ids + "," + args[1] + "," + args[2];
                        reply += "," + Crc(reply);
                        byte[] data = Encoding.ASCII.GetBytes(reply + "\r\n");
                        server.Send(data, data.Length, client);
                        Console.WriteLine("  answered {0}", reply);
                    }
                }
            }
        }

        private static string Crc(string text)
        {
            return CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(text)).ToString("X4");
        }
    }
}
