/*
 * Keeps a UDP session with a configured server. Start opens a connected socket on a background
 * thread, sends a $START line, then runs a receive loop and a heartbeat loop; Stop sends $EXIT and
 * closes the socket. Every line sent or accepted has comma-separated fields, then a four-hex-digit
 * CRC_CCITT of everything before the last comma, then CRLF. Incoming datagrams are rebuilt into
 * lines, checked against that checksum and dispatched: $MDY changes, saves and acknowledges the
 * heartbeat interval, and $UPGRADE raises UpgradeEvent. The threads share the socket, the
 * clientClosed flag, the interval and two reset events that StopClient waits on.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using Common;

namespace ImageBatch
{
    public class ImageBatchClient
    {
        /// <summary>
        /// The heartbeat interval is stored as the text of this file's first line. The file is
        /// rewritten when the default is applied or when the server changes the value.
        /// </summary>
        private string clientSetFile = AppDomain.CurrentDomain.BaseDirectory + @"client.config";

        private UdpClient udpClient;
        private bool clientClosed;

        /// <summary>
        /// Heartbeat interval in minutes. SendHbt sleeps hbtTime * 60 * 1000 ms, so the default of
        /// 60 gives 3,600,000 ms, one heartbeat per hour. It is also sent as the last data field of
        /// $START, $HBT and $EXIT.
        /// </summary>
        private int hbtTime = 60;
        /// <summary>
        /// Receive timeout in milliseconds, set on every socket created here. RecvData treats a
        /// timeout as a chance to recheck clientClosed and keep listening.
        /// </summary>
        private int tsRecvTimeout = 5000;
        /// <summary>
        /// Pause in milliseconds after each handled datagram.
        /// </summary>
        private int tsRecvData = 20;

        /// <summary>
        /// Resolved server endpoint; each Receive overwrites it with the sender of the datagram.
        /// </summary>
        private IPEndPoint remoteEP;

        /// <summary>
        /// Holds a trailing fragment that has no newline yet; it is put in front of the next line
        /// found in a later datagram. Only AnalyzeData, on the receive thread, uses it.
        /// </summary>
        private string lastDataStr = "";

        private Thread tStart;
        private Thread tRecvData;
        private Thread tSendHbt;

        /// <summary>
        /// Reset while RecvData runs and set when it ends. It is created signalled, so StopClient
        /// does not wait if the loop never started; the heartbeat event below works the same way
        /// for SendHbt.
        /// </summary>
        private ManualResetEvent recvResetEvent = new ManualResetEvent(true);
        private ManualResetEvent chkHbtResetEvent = new ManualResetEvent(true);

        /// <summary>
        /// Longest time in milliseconds that StopClient waits on each of the two events before it
        /// closes the socket.
        /// </summary>
        private int tsWait = 300;
        public event EventHandler<UpgradeEventArgs> UpgradeEvent;
        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot leave a null to invoke. Handlers run synchronously on the
        /// receive thread.
        /// </summary>
        protected virtual void OnUpgradeEvent(UpgradeEventArgs e)
        {
            EventHandler<UpgradeEventArgs> handle = UpgradeEvent;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        public ImageBatchClient()
        {
            LoadClientSet();
        }

        /// <summary>
        /// Reads the interval from the first line of the config file. A missing file or an
        /// unreadable or non-integer line ends up in the catch, which closes the reader if it is
        /// open and then falls back to writing the default.
        /// </summary>
        private void LoadClientSet()
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(clientSetFile, Encoding.Default);
                hbtTime = Int32.Parse(sr.ReadLine());
                sr.Close();
                sr = null;
            }
            catch (Exception)
            {
                if (sr != null)
                {
                    sr.Close();
                }
                SetClientSetDefault();
            }
        }

        /// <summary>
        /// Sets the interval to 60 and tries to save it. A write failure is ignored, so the default
        /// still applies in memory.
        /// </summary>
        private void SetClientSetDefault()
        {
            try
            {
                hbtTime = 60;

                StreamWriter sw = new StreamWriter(clientSetFile, false, Encoding.Default);
                sw.WriteLine(hbtTime);
                sw.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts the session on a background thread and returns at once; a call made while that
        /// thread is still alive does nothing.
        /// </summary>
        public void Start()
        {
            try
            {
                if (tStart == null || !tStart.IsAlive)
                {
                    tStart = new Thread(StartClient);
                    tStart.IsBackground = true;
                    tStart.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void StartClient()
        {
            try
            {
                // Cleared first so the receive and heartbeat loops started below keep running.
                clientClosed = false;

                // Only the first address that the host name resolves to is used.
                remoteEP = new IPEndPoint(Dns.GetHostAddresses(SystemInfo.ComServerIP)[0], SystemInfo.ComServerPort);
                // The socket is connected to the server, so Send needs no endpoint, and the same
                // socket is later read by the receive loop.
                udpClient = new UdpClient(SystemInfo.ComServerIP, SystemInfo.ComServerPort);
                udpClient.Client.ReceiveTimeout = tsRecvTimeout;

                string sendStr = "$START,"
                                + SystemInfo.ProtocolVersion + "," + SystemInfo.ClientVersion + "," + SystemInfo.ClientVersionName + "," + SystemInfo.AppID + ","
                                + SystemInfo.ClientID + "," + SystemInfo.ClientType + "," + hbtTime;
                // Appends the checksum of the ASCII bytes built so far as a comma field of four
                // uppercase hex digits, then CRLF; ProcessRecvData checks incoming lines the same
                // way.
                sendStr += ("," + CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(sendStr)).ToString("X4") + "\r\n");

                byte[] data = Encoding.ASCII.GetBytes(sendStr);
                udpClient.Send(data, data.Length);

                // A thread is started only when no live one exists, so a repeated Start does not
                // run two copies of a loop.
                if (tRecvData == null || !tRecvData.IsAlive)
                {
                    tRecvData = new Thread(RecvData);
                    tRecvData.IsBackground = true;
                    tRecvData.Start();
                }

                if (tSendHbt == null || !tSendHbt.IsAlive)
                {
                    tSendHbt = new Thread(SendHbt);
                    tSendHbt.IsBackground = true;
                    tSendHbt.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs StopClient on a foreground thread, so the process stays alive until $EXIT is sent
        /// and the socket is closed, even if the caller exits at once.
        /// </summary>
        public void Stop()
        {
            try
            {
                Thread t = new Thread(StopClient);
                t.IsBackground = false;
                t.Start();
            }
            catch (Exception)
            {
            }
        }

        public void StopClient()
        {
            try
            {
                // If no socket exists, because Start never ran or the session is already closed, a
                // fresh one is opened just to send $EXIT.
                if (udpClient == null)
                {
                    udpClient = new UdpClient(SystemInfo.ComServerIP, SystemInfo.ComServerPort);
                    udpClient.Client.ReceiveTimeout = tsRecvTimeout;
                }

                string exitStr = "$EXIT,"
                                 + SystemInfo.ProtocolVersion + "," + SystemInfo.ClientVersion + "," + SystemInfo.ClientVersionName + "," + SystemInfo.AppID + ","
                                 + SystemInfo.ClientID + "," + SystemInfo.ClientType + "," + hbtTime;

                exitStr += ("," + CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(exitStr)).ToString("X4") + "\r\n");

                byte[] data = Encoding.ASCII.GetBytes(exitStr);
                udpClient.Send(data, data.Length);

                // The flag is set only after $EXIT is sent. Each wait then returns when its loop
                // signals its end or after tsWait ms, whichever comes first, and the socket is
                // closed either way. A heartbeat loop that is asleep sees the flag only when it
                // wakes.
                clientClosed = true;
                recvResetEvent.WaitOne(tsWait, false);
                chkHbtResetEvent.WaitOne(tsWait, false);
                udpClient.Close();
                udpClient = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleared even on failure, so a later Start creates new threads.
                tStart = null;
                tRecvData = null;
                tSendHbt = null;
            }
        }

        /// <summary>
        /// Sends a $HBT line each interval until clientClosed is set. hbtTime is read again on
        /// every pass, so a value changed by $MDY affects the next message and the next sleep, but
        /// not a sleep already in progress.
        /// </summary>
        private void SendHbt()
        {
            try
            {
                chkHbtResetEvent.Reset();
                string hbtStr = "";
                byte[] data = null;
                while (!clientClosed)
                {
                    // The socket that StartClient opened is kept, so the receive thread listens
                    // where the heartbeat is sent from.
                    if (udpClient == null)
                    {
                        udpClient = new UdpClient(SystemInfo.ComServerIP, SystemInfo.ComServerPort);
                        udpClient.Client.ReceiveTimeout = tsRecvTimeout;
                    }
                    hbtStr = "$HBT,"
                             + SystemInfo.ProtocolVersion + "," + SystemInfo.ClientVersion + "," + SystemInfo.ClientVersionName + "," + SystemInfo.AppID + ","
                             + SystemInfo.ClientID + "," + SystemInfo.ClientType + "," + hbtTime;
                    hbtStr += ("," + CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(hbtStr)).ToString("X4") + "\r\n");
                    data = Encoding.ASCII.GetBytes(hbtStr);
                    udpClient.Send(data, data.Length);
                    // Restarts the receive loop if it has ended, for example after a socket error
                    // other than a timeout.
                    if (tRecvData == null || !tRecvData.IsAlive)
                    {
                        tRecvData = new Thread(RecvData);
                        tRecvData.IsBackground = true;
                        tRecvData.Start();
                    }
                    Thread.Sleep(hbtTime * 60 * 1000);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Any exception, such as a send on a closed socket, ends the loop. The event is
                // set here so StopClient stops waiting.
                tSendHbt = null;
                chkHbtResetEvent.Set();
            }
        }

        /// <summary>
        /// Reads datagrams from the shared socket until clientClosed is set. Each Receive blocks
        /// for at most tsRecvTimeout, so a silent server still lets the flag be rechecked about
        /// every 5 seconds.
        /// </summary>
        private void RecvData()
        {
            try
            {
                recvResetEvent.Reset();
                while (!clientClosed)
                {
                    byte[] data = null;
                    try
                    {
                        data = udpClient.Receive(ref remoteEP);
                    }
                    catch (SocketException ex)
                    {
                        // A quiet server only trips the receive timeout; listening goes on.
                        if (ex.SocketErrorCode == SocketError.TimedOut)
                        {
                            continue;
                        }
                        // Any other socket error leaves the loop and ends this thread; SendHbt
                        // starts a new one on its next pass.
                        throw;
                    }
                    // An empty datagram ends the loop.
                    if (data == null || data.Length == 0)
                    {
                        break;
                    }
                    AnalyzeData(data);
                    Thread.Sleep(tsRecvData);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                tRecvData = null;
                recvResetEvent.Set();
            }
        }

        /// <summary>
        /// Cuts the text at each '\n' and passes each complete line to ProcessRecvData. lastPos is
        /// set to the index of the '\n' itself, so each later segment starts with that character,
        /// and Trim removes it along with '\r'. Example: "A,1\r\nB,2" passes "A,1" now and keeps
        /// "B,2" in lastDataStr; a following datagram ",X\r\n" then passes "B,2,X".
        /// </summary>
        private void AnalyzeData(byte[] data)
        {
            try
            {
                //业务数据，可能粘包
                string recvStr = Encoding.ASCII.GetString(data);
                string str = "";
                // Ends true only when the datagram's last character is '\n', meaning nothing is
                // left over.
                bool bServiceDataOK = false;
                int lastPos = 0;
                for (int i = 0; i < recvStr.Length; i++)
                {
                    if (recvStr[i] == '\n')
                    {
                        bServiceDataOK = true;
                        str = lastDataStr + recvStr.Substring(lastPos, i - lastPos);
                        str = str.Trim();
                        ProcessRecvData(str);
                        lastPos = i;
                        lastDataStr = "";
                    }
                    else
                    {
                        bServiceDataOK = false;
                    }
                }
                if (!bServiceDataOK)   //最后一段数据没有分割
                {
                    lastDataStr += recvStr.Substring(lastPos).Trim();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Splits a line at its last comma into payload and checksum, recomputes the checksum over
        /// the payload and requires an exact match with the uppercase hex text. A line without a
        /// comma or with a mismatch is dropped without a reply. The split fields still contain the
        /// checksum as their last element.
        /// </summary>
        private void ProcessRecvData(string data)
        {
            try
            {
                string[] words = null;

                string calculateStr = "";
                int lastCommaIndex = data.LastIndexOf(',');
                if (lastCommaIndex != -1)
                {
                    calculateStr = data.Substring(0, lastCommaIndex);
                    string CRC16Str = CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(calculateStr)).ToString("X4");
                    if (CRC16Str == data.Substring(lastCommaIndex + 1))
                    {
                        words = data.Split(new char[] { ',' });
                        switch (words[0])
                        {
                            case "$MDY":
                                ProcessMdy(words);
                                break;
                            case "$UPGRADE":
                                ProcessUpgrade(words);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles a request to change the heartbeat interval. Fields 1 to 7 hold protocol version,
        /// client version, version name, app id, client id, client type and the new interval. A
        /// non-numeric number field or too few fields throws, and the catch drops the message.
        /// Messages for another app, client or client type are ignored.
        /// </summary>
        private void ProcessMdy(string[] args)
        {
            try
            {
                int protocolVersion = Int32.Parse(args[1]);
                int clientVersion = Int32.Parse(args[2]);
                string clientVersionName = args[3];
                string appId = args[4];
                string clientId = args[5];
                string clientType = args[6];

                int time = Int32.Parse(args[7]);
                if (appId != SystemInfo.AppID || clientId != SystemInfo.ClientID || clientType != SystemInfo.ClientType)
                {
                    return;
                }
                // Nothing is written or sent when the interval is unchanged. A new value stays in
                // memory even if saving it fails; the reply then says Failed instead of OK.
                if (hbtTime != time)
                {
                    hbtTime = time;
                    bool bSucc = true;

                    try
                    {
                        StreamWriter sw = new StreamWriter(clientSetFile, false, Encoding.Default);
                        sw.WriteLine(hbtTime);
                        sw.Close();

                        bSucc = true;
                    }
                    catch (Exception)
                    {
                        bSucc = false;
                    }

                    if (bSucc)
                    {
                        string sResult = "$MDY,"
                                       + SystemInfo.ProtocolVersion + "," + SystemInfo.ClientVersion + "," + SystemInfo.ClientVersionName + "," + SystemInfo.AppID + ","
                                       + SystemInfo.ClientID + "," + SystemInfo.ClientType + "," + "OK";
                        sResult += ("," + CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(sResult)).ToString("X4") + "\r\n");
                        byte[] data2 = Encoding.ASCII.GetBytes(sResult);
                        udpClient.Send(data2, data2.Length);
                    }
                    else
                    {
                        string sResult = "$MDY,"
                                         + SystemInfo.ProtocolVersion + "," + SystemInfo.ClientVersion + "," + SystemInfo.ClientVersionName + "," + SystemInfo.AppID + ","
                                         + SystemInfo.ClientID + "," + SystemInfo.ClientType + "," + "Failed";
                        sResult += ("," + CRC16.CRC_CCITT(2, Encoding.ASCII.GetBytes(sResult)).ToString("X4") + "\r\n");
                        byte[] data2 = Encoding.ASCII.GetBytes(sResult);
                        udpClient.Send(data2, data2.Length);
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same layout as $MDY up to field 6, then an upgrade type in field 7 and a URL in
        /// field 8. Fewer than nine split fields, or a non-numeric number field, throws and the
        /// message is dropped.
        /// </summary>
        private void ProcessUpgrade(string[] args)
        {
            try
            {
                int protocolVersion = Int32.Parse(args[1]);
                int clientVersion = Int32.Parse(args[2]);
                string clientVersionName = args[3];
                string appId = args[4];
                string clientId = args[5];
                string clientType = args[6];

                int upgradeType = Int32.Parse(args[7]);
                string updateUrl = args[8];
                // As for $MDY, only an upgrade meant for this application and client is taken.
                if (appId != SystemInfo.AppID || clientId != SystemInfo.ClientID || clientType != SystemInfo.ClientType)
                {
                    return;
                }
                // Raised on the receive thread, so no further lines are handled until every
                // handler returns.
                OnUpgradeEvent(new UpgradeEventArgs(upgradeType, updateUrl));
            }
            catch (Exception)
            {
            }
        }

    }
}
