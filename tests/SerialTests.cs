/*
 * Checks the serial side of the terminal form using Device objects built from a port number and,
 * for some, vendor and product codes and a description. One test fills the connection list and
 * checks its labels and the network modes at its end. The others pick an entry, send through the
 * form and check the bytes the Device reads, or feed bytes back and watch the RX box. The
 * converter theory runs once per converter kind with its label, and the last test calls the
 * attachment check on description names directly.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZaldaTro.Tests
{
    public class SerialTests
    {
        [Fact]
        public void ConnectionListLabelsRecordedPortsAndEndsWithTheNetworkModes()
        {
            // A registry entry written under HKLM with no Device object; the list must leave out
            // its ttyUSB49 port.
            const string phantom = @"SYSTEM\CurrentControlSet\Enum\USB\VID_0403&PID_6001";
            using (Device cp2102 = new Device(41, "10C4", "EA60", "CP2102-Bridge"))
            using (Device converter = new Device(42, "04B4", "0002", "NFCKit-Converter-SPI"))
            using (Device plain = new Device(43))
            using (Terminal t = new Terminal())
            {
                Registry.LocalMachine.CreateSubKey(phantom + @"\stub49\Device Parameters").SetValue("PortName", "/dev/ttyUSB49");
                try
                {
                    t.Raise("cmbConnection", "OnDropDown", EventArgs.Empty);
                }
                finally
                {
                    // Deleting in finally removes the key even when the dropdown handler throws.
                    Registry.LocalMachine.DeleteSubKeyTree(phantom);
                }
                string[] items = t.Items("cmbConnection");
                // A port with a recognised description appears only with a label in front of its
                // name, never bare.
                Assert.Contains("CP2102 /dev/ttyUSB41", items);
                Assert.Contains("NFCKit_SPI /dev/ttyUSB42", items);
                Assert.Contains("/dev/ttyUSB43", items);
                Assert.DoesNotContain("/dev/ttyUSB41", items);
                Assert.DoesNotContain("/dev/ttyUSB42", items);
                Assert.DoesNotContain(items, i => i.Contains("ttyUSB49"));
                // The three network modes come last, after every port.
                Assert.Equal(new[] { "UDP", "TCP", "SSL" }, items.Skip(items.Length - 3));
            }
        }

        [Fact]
        public void SerialModeSendsPrefixLineAndPostfixAsBytes()
        {
            using (Device device = new Device(44))
            using (Terminal t = new Terminal())
            {
                // Items are escaped text; the form is expected to send \x02 as byte 2 and \r\n as
                // bytes 13 and 10 around the line.
                t.Get<ComboBox>("cmbPrefix").SelectedItem = "\\x02";
                t.Get<ComboBox>("cmbPostfix").SelectedItem = "\\r\\n";
                // Accepts the serial settings dialog that Connect opens.
                Terminal.Answer("OK");
                t.Connect(device.Port);
                Assert.Equal("Disconnect", t.Text("btnConnect"));
                t.Send("hi");
                Assert.True(device.Reads(0x02, (byte)'h', (byte)'i', 0x0D, 0x0A));
                t.Click("btnConnect");
                Assert.Equal("Connect", t.Text("btnConnect"));
            }
        }

        [Fact]
        public void CancelledSerialSettingsLeaveTheFormUnconnected()
        {
            using (Device device = new Device(46))
            using (Terminal t = new Terminal())
            {
                Terminal.Answer("Cancel");
                t.Connect(device.Port);
                Assert.Equal("Connect", t.Text("btnConnect"));
                Assert.Equal(0, t.Get<int>("connected"));
            }
        }

        [Theory]
        [InlineData(47, "NFCKit-Converter-SPI", "NFCKit_SPI")]
        [InlineData(48, "NFCKit-Converter-I2C", "NFCKit_I2C")]
        public void ConverterModeSendsAndReceivesThroughNFCKit(int n, string name, string label)
        {
            using (Device device = new Device(n, "04B4", "0002", name))
            using (Terminal t = new Terminal())
            {
                // No answer is queued, as the converter entry connects without the settings
                // dialog.
                t.Connect(label + " " + device.Port);
                t.Send("ab");
                Assert.True(device.Reads((byte)'a', (byte)'b'));
                device.Write("pong");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "pong"));
                // A lone zero byte is expected to add nothing visible, and the next byte still
                // appends, giving pong!.
                device.Write("\0");
                Terminal.Pump(() => false, 0.5);
                device.Write("!");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "pong!"));
                t.Click("btnConnect");
                // Bytes sent after disconnect must not reach the RX box.
                device.Write("late");
                Terminal.Pump(() => false, 0.5);
                Assert.Equal("pong!", t.Text("txtRX"));
            }
        }

        [Fact]
        public void CheckAttachedFindsOnlyRecordedNames()
        {
            using (Device device = new Device(50, "04B4", "0002", "NFCKit-Converter-UART"))
            {
                // Only a full recorded description matches; a name sharing its prefix is not
                // found.
                Assert.True(Win32DeviceMgmt.CheckAttached("NFCKit-Converter-UART"));
                Assert.False(Win32DeviceMgmt.CheckAttached("NFCKit-Converter-Missing"));
            }
        }
    }
}
