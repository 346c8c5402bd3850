using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using BrinoFen;

namespace NetConnect
{
    /// <summary>
    /// The link to a unit: a TCP socket (iLink, com = 0) or the modem's serial line (com = 1).
    /// Every command is SOH + three-letter mnemonic + arguments + CR; the unit's reply echoes the
    /// mnemonic (SOH + mnemonic + payload + CR) or refuses with SOH + "NAK" + reason + CR. Data
    /// blocks (config files, library, streams, play log, firmware) follow a header whose payload
    /// or last argument is the block's size in bytes.
    /// </summary>
    public partial class DirectConnect
    {
        public const int BUILD_LIBRARY = 1;
        public const int BUILD_PLAYLIST_INFO = 2;
        public const int BUILD_PLAYLIST_CONTENT = 3;
        public const int BUILD_SCHEDULE = 4;

        /// <summary>Value of the program's registry key (TALVONIAStudioRegistry.Key) holding the units' TCP port.</summary>
        public const string UnitPortValue = "UnitPort";
        public const int DefaultUnitPort = 10001;

        private const char SOH = (char)0x01;
        private const char CR = (char)0x0D;
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public Socket Client;
        public SerialPort ModemClient;
        public string TxBuffer = "";
        public string RxBuffer = "";
        public byte[] RxByteBuffer = new byte[32767];
        public int RxBytes;
        public string StatusMessage = "";
        public int TxPacketSize = 512;
        public int TxBufferSize = 8192;
        public int TxThrottle = 100;
        public int TxIdle = 1;
        public int DynamicWindow = 0;

        private BindingNavigator VirtualBindingNavigator;
        private ToolStripLabel VirtualToolStripLabel;
        private ToolStripLabel VirtualToolStripLabel2;
        private StatusStrip VirtualStatusStrip;
        private ToolStripStatusLabel VirtualToolStripStatusLabel;
        private RegistryKey Key;

        // Config file parser state (DirectConnect.ConfigFile.cs)
        private FileInfo FileI;
        private FileStream FileS;
        private short DataId, DataSize, EntrySize, PlayScheduleSize, PlayListSize;
        private byte DataType, Index;
        private TALVONIAStudioGlobal.TALVONIAStudioPlayList[] PlayList;

        // Bytes received but not yet taken by a reply or block
        private readonly List<byte> pending = new List<byte>();

        /// <summary>The units' TCP port: registry value UnitPort, else 10001.</summary>
        public static int UnitPort()
        {
            try
            {
                object v = new TALVONIAStudioRegistry().Key.GetValue(UnitPortValue);
                if (v != null && Convert.ToString(v) != "") return Convert.ToInt32(v);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return DefaultUnitPort;
        }

        /// <summary>
        /// Opens the link and logs on. iLink: TCP to Global.Unit.IPAddress on Port (the UnitPort
        /// setting when Port is not positive). Analog units (com = 1): dials Global.Unit.TelephoneNo.
        /// </summary>
        public bool Connect(int Port)
        {
            if (com == 1)
            {
                return DialUnit();
            }
            if (Port <= 0) Port = UnitPort();
            UpdateStatusLabel("Connecting to " + Global.Unit.IPAddress + "...");
            try
            {
                Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IAsyncResult ar = Client.BeginConnect(Global.Unit.IPAddress, Port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(10000))
                {
                    ClientClose();
                    StatusMessage = "Unable to connect to unit at " + Global.Unit.IPAddress + ":" + Port;
                    return false;
                }
                Client.EndConnect(ar);
                Client.NoDelay = true;
            }
            catch (Exception ex)
            {
                ClientClose();
                StatusMessage = "Unable to connect to unit at " + Global.Unit.IPAddress + ":" + Port + " - " + ex.Message;
                return false;
            }
            pending.Clear();
            if (!LogOn())
            {
                string msg = StatusMessage;
                ClientClose();
                StatusMessage = msg;
                return false;
            }
            UpdateStatusLabel("Connected");
            return true;
        }

        /// <summary>
        /// Connect-back server test (selneTor): connects to Host:Port from LocalPort, as a unit
        /// calling back would, and reports whether the server accepted the connection.
        /// </summary>
        public bool Connect(string Host, int Port, int LocalPort)
        {
            Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            Client.Bind(new IPEndPoint(IPAddress.Any, LocalPort));
            IAsyncResult ar = Client.BeginConnect(Host, Port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(10000))
            {
                Client.Close();
                return false;
            }
            Client.EndConnect(ar);
            Client.Close();
            return true;
        }

        /// <summary>Logs off the unit and closes the link.</summary>
        public bool Disconnect()
        {
            UpdateStatusLabel("Disconnecting...");
            TxBuffer = SOH + "LOF" + CR;
            bool result = SendCommand(true, true, 0, 5, 1, TxBuffer, 0, 4);
            if (!result) StatusMessage = "Communication error-LOF";
            ClientClose();
            return result;
        }

        public void ClientClose()
        {
            try
            {
                if (Client != null) Client.Close();
                if (ModemClient != null && ModemClient.IsOpen) ModemClient.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            DIALED = false;
            pending.Clear();
        }

        public bool IsTCPConnected()
        {
            try
            {
                return Client != null && Client.Connected && !(Client.Poll(0, SelectMode.SelectRead) && Client.Available == 0);
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends Data (TxBuffer when null) from TxOffset and, when Receive, waits up to TimeOut
        /// seconds for the reply, which lands in RxBuffer (from RxOffset). A unit reply must be
        /// framed, at least MinLength long and echo the command's mnemonic; a time-out, a short or
        /// a garbled reply is retried, Retries attempts in all. A NAK is final. MinLength 0 takes
        /// any data as the reply (remote-user connections, which are not framed).
        /// </summary>
        public bool SendCommand(bool Transmit, bool Receive, int TxOffset, int TimeOut, int Retries, string Data, int RxOffset, int MinLength)
        {
            if (Data == null) Data = TxBuffer;
            if (TimeOut <= 0) TimeOut = 5;
            if (Retries < 1) Retries = 1;
            RxBuffer = "";
            for (int attempt = 0; attempt < Retries; attempt++)
            {
                try
                {
                    if (Transmit)
                    {
                        Discard();
                        Write(Latin1.GetBytes(Data.Substring(TxOffset)));
                    }
                    if (!Receive) return true;
                    string reply = MinLength == 0 ? ReadAny(TimeOut * 1000) : ReadFrame(TimeOut * 1000);
                    if (reply == null)
                    {
                        StatusMessage = "Communication time-out";
                        continue;
                    }
                    RxBuffer = reply.Substring(RxOffset);
                    if (MinLength == 0) return true;
                    if (reply.Length < MinLength)
                    {
                        StatusMessage = "Short reply";
                        continue;
                    }
                    if (reply.StartsWith(SOH + "NAK"))
                    {
                        StatusMessage = "Unit refused the command: " + reply.Substring(4).TrimEnd(CR);
                        return false;
                    }
                    if (Data.Length >= 4 && Data[0] == SOH && reply.Substring(1, 3) != Data.Substring(1, 3))
                    {
                        StatusMessage = "Unexpected reply";
                        continue;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    got_com_error = true;
                    StatusMessage = "Communication error: " + ex.Message;
                    return false;
                }
            }
            return false;
        }

        /// <summary>Reads what has arrived into RxByteBuffer at Offset; 0 when nothing came within a second.</summary>
        public int GetPacket(int Offset, int Size)
        {
            if (!Client.Poll(1000000, SelectMode.SelectRead)) return 0;
            return Client.Receive(RxByteBuffer, Offset, Math.Min(Size, RxByteBuffer.Length - Offset), SocketFlags.None);
        }

        public void UpdateStatusLabel(string Text)
        {
            theStatus = Text;
            if (VirtualBindingNavigator != null && VirtualToolStripLabel != null)
                OnControl(VirtualBindingNavigator, delegate { VirtualToolStripLabel.Text = Text; });
            if (VirtualStatusStrip != null && VirtualToolStripStatusLabel != null)
                OnControl(VirtualStatusStrip, delegate { VirtualToolStripStatusLabel.Text = Text; });
        }

        private static void OnControl(Control control, MethodInvoker set)
        {
            if (control.InvokeRequired) control.BeginInvoke(set); else set();
        }

        /// <summary>Asks for a data block: the reply's payload is its size, the bytes follow.</summary>
        private byte[] GetBlock(string Command, int TimeOut)
        {
            TxBuffer = SOH + Command + CR;
            if (SendCommand(true, true, 0, TimeOut, 5, TxBuffer, 0, 4) == false)
            {
                return null;
            }
            int size = Convert.ToInt32(RxBuffer.Substring(4, RxBuffer.Length - 5));
            try
            {
                return ReadBlock(size, TimeOut * 1000);
            }
            catch (Exception ex)
            {
                StatusMessage = "Communication error: " + ex.Message;
                return null;
            }
        }

        /// <summary>Sends a command whose last argument is the size of Data, then Data, and waits for the reply.</summary>
        private bool PutBlock(string Command, byte[] Data, int TimeOut)
        {
            TxBuffer = SOH + Command + CR;
            try
            {
                Discard();
                Write(Latin1.GetBytes(TxBuffer));
                Write(Data);
            }
            catch (Exception ex)
            {
                StatusMessage = "Communication error: " + ex.Message;
                return false;
            }
            return SendCommand(false, true, 0, TimeOut, 1, TxBuffer, 0, 4);
        }

        private void Write(byte[] data)
        {
            int step = TxPacketSize > 0 ? TxPacketSize : data.Length;
            for (int offset = 0; offset < data.Length; offset += step)
            {
                int n = Math.Min(step, data.Length - offset);
                if (com == 1) ModemClient.Write(data, offset, n);
                else Client.Send(data, offset, n, SocketFlags.None);
            }
        }

        // Drops stale input, e.g. a late reply to an attempt that timed out.
        private void Discard()
        {
            pending.Clear();
            if (com == 1)
            {
                ModemClient.DiscardInBuffer();
                return;
            }
            byte[] junk = new byte[4096];
            while (Client.Available > 0) Client.Receive(junk);
        }

        private bool Fill(DateTime until)
        {
            int left = (int)(until - DateTime.Now).TotalMilliseconds;
            if (left <= 0) return false;
            byte[] buf = new byte[8192];
            int n;
            if (com == 1)
            {
                ModemClient.ReadTimeout = left;
                try { n = ModemClient.Read(buf, 0, buf.Length); }
                catch (TimeoutException) { return false; }
            }
            else
            {
                if (!Client.Poll(left * 1000, SelectMode.SelectRead)) return false;
                n = Client.Receive(buf);
                if (n == 0) throw new IOException("Connection closed by the unit");
            }
            for (int i = 0; i < n; i++) pending.Add(buf[i]);
            return true;
        }

        // One reply: SOH up to and including CR.
        private string ReadFrame(int TimeOutMs)
        {
            DateTime until = DateTime.Now.AddMilliseconds(TimeOutMs);
            while (true)
            {
                int start = pending.IndexOf(0x01);
                if (start < 0) pending.Clear(); else pending.RemoveRange(0, start);
                int stop = start < 0 ? -1 : pending.IndexOf(0x0D);
                if (stop >= 0)
                {
                    string reply = Latin1.GetString(pending.ToArray(), 0, stop + 1);
                    pending.RemoveRange(0, stop + 1);
                    return reply;
                }
                if (!Fill(until)) return null;
            }
        }

        private string ReadAny(int TimeOutMs)
        {
            if (pending.Count == 0 && !Fill(DateTime.Now.AddMilliseconds(TimeOutMs))) return null;
            string data = Latin1.GetString(pending.ToArray());
            pending.Clear();
            return data;
        }

        private byte[] ReadBlock(int Size, int TimeOutMs)
        {
            DateTime until = DateTime.Now.AddMilliseconds(TimeOutMs);
            while (pending.Count < Size)
            {
                if (!Fill(until)) throw new IOException("Data block incomplete");
            }
            byte[] data = pending.GetRange(0, Size).ToArray();
            pending.RemoveRange(0, Size);
            return data;
        }
    }
}
