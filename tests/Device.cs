/*
 * Test helper: runs stubs/serial-device.sh as one attached device and reads and writes its peer
 * end, the device's side of the line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace ZaldaTro.Tests
{
    class Device : IDisposable
    {
        static readonly string Script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/serial-device.sh"));
        public readonly string Port;
        readonly Process process;
        readonly FileStream peer;
        readonly List<byte> received = new List<byte>();

        /// <summary>
        /// Starts the device as /dev/ttyUSB<n>, recorded in the registry when a USB id is given.
        /// </summary>
        public Device(int n, string vid = "", string pid = "", string name = "")
        {
            Port = "/dev/ttyUSB" + n;
            string peerPath = "/tmp/zaldatro-peer" + n;
            process = Process.Start(new ProcessStartInfo("sh", string.Format("{0} {1} {2} {3} {4} {5}", Script, n, peerPath, vid, pid, name)) { UseShellExecute = false });
            Terminal.Pump(() => File.Exists(Port) && File.Exists(peerPath));
            peer = new FileStream(peerPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(() =>
            {
                byte[] buffer = new byte[256];
                int count;
                try
                {
                    while ((count = peer.Read(buffer, 0, buffer.Length)) > 0)
                        lock (received)
                            received.AddRange(buffer.Take(count));
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Pumps the form's messages until the peer has read exactly these bytes.
        /// </summary>
        public bool Reads(params byte[] expected)
        {
            return Terminal.Pump(() => { lock (received) return received.SequenceEqual(expected); });
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            peer.Write(bytes, 0, bytes.Length);
            peer.Flush();
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
            peer.Dispose();
        }
    }
}
