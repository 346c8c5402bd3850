using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NetConnect;
using Xunit;

namespace Tests.NetConnect
{
    /// <summary>
    /// The framing rules of DirectConnect.SendCommand against a scripted peer that answers each
    /// request with the next scripted reply (null = stay silent).
    /// </summary>
    public class FramingTests
    {
        sealed class Peer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, and Client is connected before the
            /// constructor returns.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Requests = new List<string>();
            public readonly Socket Client;
            Socket server;

            public Peer(params string[] replies)
            {
                listener.Start();
                Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                server = listener.AcceptSocket();
                new Thread(() =>
                {
                    byte[] buf = new byte[256];
                    try
                    {
                        foreach (string reply in replies)
                        {
                            // Each Receive is counted as one request, which assumes a request
                            // arrives in a single chunk.
                            int n = server.Receive(buf);
                            if (n <= 0) return;
                            lock (Requests) Requests.Add(Encoding.ASCII.GetString(buf, 0, n));
                            if (reply != null) server.Send(Encoding.ASCII.GetBytes(reply));
                        }
                    }
                    catch (SocketException) { }
                }) { IsBackground = true }.Start();
            }

            public int Count { get { lock (Requests) return Requests.Count; } }

            public void Dispose()
            {
                server.Close();
                Client.Close();
                listener.Stop();
            }
        }

        const string MEM = "\x01MEM\r";

        [Fact]
        public void TimeOutIsRetried()
        {
            using (Peer peer = new Peer(null, "\x01MEM512\r"))
            {
                DirectConnect dc = new DirectConnect(peer.Client);
                // The first request gets no reply, so the command is sent a second time and the
                // second reply is kept.
                Assert.True(dc.SendCommand(true, true, 0, 1, 5, MEM, 0, 4));
                Assert.Equal("\x01MEM512\r", dc.RxBuffer);
                Assert.Equal(2, peer.Count);
            }
        }

        [Fact]
        public void SilentUnitFailsAfterTheRetries()
        {
            using (Peer peer = new Peer(null, null, null, null))
            {
                DirectConnect dc = new DirectConnect(peer.Client);
                // Three attempts mean three sends; the fourth scripted silence is never reached.
                Assert.False(dc.SendCommand(true, true, 0, 1, 3, MEM, 0, 4));
                Assert.Equal("Communication time-out", dc.StatusMessage);
                Assert.Equal(3, peer.Count);
            }
        }

        [Fact]
        public void ShortOrForeignReplyIsRetried()
        {
            // A reply that is too short and a reply to another command both cause a resend.
            using (Peer peer = new Peer("\x01M\r", "\x01FRE100\r", "\x01MEM256\r"))
            {
                DirectConnect dc = new DirectConnect(peer.Client);
                Assert.True(dc.SendCommand(true, true, 0, 1, 5, MEM, 0, 4));
                Assert.Equal("\x01MEM256\r", dc.RxBuffer);
                Assert.Equal(3, peer.Count);
            }
        }

        [Fact]
        public void RefusalIsFinal()
        {
            using (Peer peer = new Peer("\x01NAKACTIVE_CALLBACK\r", "\x01LON\r"))
            {
                DirectConnect dc = new DirectConnect(peer.Client);
                Assert.False(dc.SendCommand(true, true, 0, 1, 5, "\x01LONTLKDIG\r", 0, 4));
                Assert.Contains("ACTIVE_CALLBACK", dc.RxBuffer);
                // The pause gives any resend time to reach the peer, so a count of 1 shows the NAK
                // was not retried.
                Thread.Sleep(300);
                Assert.Equal(1, peer.Count);
            }
        }
    }
}
