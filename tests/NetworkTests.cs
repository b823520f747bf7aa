/*
 * Drives the terminal form through its network modes against loopback peers: UDP, where the test
 * expects the form's own datagrams back; plain TCP against a local listener on port 85; and TLS
 * against a local server on port 443 that uses a certificate file next to the test binaries. Each
 * test opens a Terminal and queues answers for the address, certificate and error dialogs before
 * the call that opens them. It then checks button captions, counters and the received text. Read,
 * Write and Closed act for the peer on its raw stream, and WithTlsDevice joins listener, handshake
 * task and form for the three TLS cases.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ZaldaTro.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Reads count bytes from the device's end as text.
        /// </summary>
        static string Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            // The five-second timeout makes a peer that never sends end in an IOException rather
            // than a hung test.
            stream.ReadTimeout = 5000;
            // Read may return fewer bytes than asked, so the loop keeps filling from offset done:
            // with count 4 and a first read of 3 bytes, the next call asks for 1 byte at offset 3.
            while (done < count)
                done += stream.Read(buffer, done, count - done);
            return Encoding.ASCII.GetString(buffer);
        }

        static void Write(Stream stream, string text)
        {
            // ASCII on both sides keeps the bytes equal to the characters compared against the
            // form's boxes.
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            // Flushing pushes the bytes out at once, which matters for a buffering stream such as
            // SslStream.
            stream.Flush();
        }

        /// <summary>
        /// True when the device's end finds the connection closed.
        /// </summary>
        static bool Closed(Stream stream)
        {
            try
            {
                // Zero bytes means the form closed its end in an orderly way; a reset or aborted
                // TLS session raises IOException, which also counts as closed, while any arriving
                // byte yields false.
                return stream.Read(new byte[1], 0, 1) == 0;
            }
            catch (IOException)
            {
                return true;
            }
        }

        [Fact]
        public void UdpLineComesBackToTheRXBox()
        {
            using (Terminal t = new Terminal())
            {
                // Fills the address prompt that Connect opens with the loopback address and
                // presses OK.
                Terminal.Answer("OK", "127.0.0.1");
                t.Connect("UDP");
                Assert.Equal("Disconnect", t.Text("btnConnect"));
                t.Send("ping");
                Assert.Equal("ping", t.Text("txtTX"));
                // The datagram sent to loopback is expected to come back to the form, and Pump
                // waits up to ten seconds for it to reach the RX box.
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "ping"));
                Assert.Equal("4", t.Text("lblTXCount"));
                Assert.Equal("4", t.Text("lblRXCount"));
                t.Click("btnConnect");
                Assert.Equal("Connect", t.Text("btnConnect"));
                // After disconnecting, a send must change neither box; the half-second pump gives
                // a stray datagram time to show up before the check.
                t.Send("gone");
                Terminal.Pump(() => false, 0.5);
                Assert.Equal("ping", t.Text("txtTX"));
                Assert.Equal("ping", t.Text("txtRX"));
                // A host name works as well as a numeric address.
                Terminal.Answer("OK", "localhost");
                t.Connect("UDP");
                t.Send("host");
                // Received text is appended rather than replaced, so the box now holds pinghost.
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "pinghost"));
            }
        }

        [Fact]
        public void CancelledAddressLeavesTheFormUnconnected()
        {
            using (Terminal t = new Terminal())
            {
                // Cancel on the address prompt leaves the caption and the form's private connected
                // field, read by reflection, unchanged.
                Terminal.Answer("Cancel");
                t.Connect("UDP");
                Assert.Equal("Connect", t.Text("btnConnect"));
                Assert.Equal(0, t.Get<int>("connected"));
            }
        }

        [Fact]
        public void TcpSendsToTheListenerAndShowsItsReply()
        {
            // The listener is bound on loopback before Connect so the form's dial to port 85 finds
            // it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 85);
            listener.Start();
            try
            {
                using (Terminal t = new Terminal())
                {
                    Terminal.Answer("OK", "127.0.0.1");
                    t.Connect("TCP");
                    // Pending is polled while the message loop pumps, so the form can make
                    // progress on its connect; AcceptTcpClient then returns at once.
                    Assert.True(Terminal.Pump(listener.Pending));
                    using (TcpClient device = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = device.GetStream();
                        t.Send("ping");
                        Assert.Equal("ping", Read(stream, 4));
                        Write(stream, "pong");
                        Assert.True(Terminal.Pump(() => t.Text("txtRX") == "pong"));
                        t.Click("btnConnect");
                        // Disconnect must close the socket, which the peer sees as end of stream
                        // or a reset.
                        Assert.True(Closed(stream));
                    }
                }
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void TcpWithoutListenerReportsTheFailure()
        {
            using (Terminal t = new Terminal())
            {
                // One answer for the address prompt and one for the error box the failed connect
                // raises; Said records that box's message.
                Terminal.Answer("OK", "127.0.0.1");
                Terminal.Answer("OK");
                t.Connect("TCP");
                Assert.Contains("ERROR: TCP-Connection failed!", Terminal.Said);
                // The form still offers Disconnect, which reports that there is nothing to close.
                Terminal.Answer("OK");
                t.Click("btnConnect");
            }
        }

        /// <summary>
        /// Starts a TLS listener on 127.0.0.1:443 with the test certificate; the task gives the
        /// authenticated stream, or null when the handshake fails.
        /// </summary>
        static Task<SslStream> TlsDevice(TcpListener listener)
        {
            // The listener starts before the accept task is queued, so it is already up when the
            // form dials in.
            X509Certificate2 certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.pfx"), "");
            listener.Start();
            return Task.Run(() =>
            {
                // AcceptTcpClient blocks a pool thread until the form connects, so callers wait on
                // the task with a timeout.
                SslStream ssl = new SslStream(listener.AcceptTcpClient().GetStream());
                try
                {
                    ssl.AuthenticateAsServer(certificate);
                    return ssl;
                }
                catch (Exception)
                {
                    // A failed handshake yields null instead of a faulted task, so device.Result
                    // does not throw.
                    return null;
                }
            });
        }

        /// <summary>
        /// Connects the form over TLS to a device on 127.0.0.1:443, answering the certificate prompt
        /// with the given button, and hands the form and the device's authenticated stream (null
        /// when the handshake failed) to the test.
        /// </summary>
        static void WithTlsDevice(string certificateAnswer, Action<Terminal, SslStream> test)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 443);
            Task<SslStream> device = TlsDevice(listener);
            try
            {
                using (Terminal t = new Terminal())
                {
                    // Answers go in the order the dialogs open: address first, then the
                    // certificate prompt, which the helper's timer answers on whatever thread
                    // shows it.
                    Terminal.Answer("OK", "127.0.0.1");
                    Terminal.Answer(certificateAnswer);
                    t.Connect("SSL");
                    // Waits up to ten seconds for accept and handshake together.
                    Assert.True(device.Wait(10000));
                    test(t, device.Result);
                }
            }
            finally
            {
                // Runs after the Terminal's disposal has disconnected the form, and frees port 443
                // even when the test body throws.
                listener.Stop();
            }
        }

        [Fact]
        public void TlsWithAcceptedCertificateSendsAndReceivesAcrossKeepAlives()
        {
            WithTlsDevice("Yes", (t, stream) =>
            {
                Assert.Equal("Disconnect", t.Text("btnConnect"));
                // After a good handshake the status label is expected to list cipher, protocol and
                // certificate subject.
                Assert.Contains("Cipher:", t.Text("lblStatus"));
                Assert.Contains("Protocol:", t.Text("lblStatus"));
                Assert.Contains("IssuedTo:CN=ZaldaTro Test", t.Text("lblStatus"));
                t.Send("ping");
                Assert.Equal("ping", Read(stream, 4));
                Write(stream, "pong");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "pong"));
                // Five idle seconds give the form's keep-alive time to fire; the next send checks
                // the stream survived it.
                Terminal.Pump(() => false, 5);
                t.Send("again");
                Assert.Equal("again", Read(stream, 5));
                t.Click("btnConnect");
                Assert.True(Closed(stream));
            });
        }

        [Fact]
        public void TlsWriteToADroppedDeviceIsReportedAndTheKeepAliveDisconnects()
        {
            WithTlsDevice("Yes", (t, stream) =>
            {
                // Drops the TLS session under the form.
                stream.Close();
                // Answer for the write-error box.
                Terminal.Answer("OK");
                // The first write after the drop may still leave this machine; a later one fails.
                for (int i = 0; i < 3 && !Terminal.Said.Contains("ERROR: SSL write error!"); i++)
                {
                    t.Send("lost");
                    Terminal.Pump(() => false, 0.3);
                }
                Assert.Contains("ERROR: SSL write error!", Terminal.Said);
                // A flag left set would make the next keep-alive tick spin for ever.
                Assert.False(t.Get<bool>("SSLStreamLock"));
                // After the error the form is expected to fall back to Connect on its own.
                Assert.True(Terminal.Pump(() => t.Text("btnConnect") == "Connect"));
            });
        }

        [Fact]
        public void TlsWithRefusedCertificateStaysUnconnected()
        {
            WithTlsDevice("No", (t, stream) =>
            {
                // A refused certificate leaves the form unconnected and fails the device's
                // handshake, so the callback gets null.
                Assert.Equal("Connect", t.Text("btnConnect"));
                Assert.Equal(0, t.Get<int>("connected"));
                Assert.Null(stream);
            });
        }
    }
}
