/*
 * Driver for the NFCKit USB converter (USB id 04B4:0002), which shows up as a serial port. Form1
 * passes the connection entry, such as NFCKit_SPI COM5, and the port name after the first space is
 * opened with SerialPort's defaults. Received text goes into data and raises DataRec; WriteSPI and
 * WriteI2C write the text to the port, and the converter's own mode, which its device name gives,
 * puts it on the SPI or I2C bus.
 */
using System;
using System.IO.Ports;

namespace ZaldaTro
{
    public class NFCKit
    {
        /// <summary>
        /// Raised on the reading thread after each read, with the received text in data.
        /// </summary>
        public event EventHandler DataRec;
        /// <summary>
        /// Text of the last read, decoded with the port's encoding.
        /// </summary>
        public string data = "";
        private SerialPort port;
        private byte[] buffer = new byte[2048];

        public NFCKit(string name)
        {
            // NFCKit_I2C COM5 gives COM5, as Form1 strips its labelled ports.
            port = new SerialPort(name.Substring(name.IndexOf(' ') + 1));
        }

        /// <summary>
        /// Opens the port and starts the read chain; false when the port cannot be opened.
        /// </summary>
        public bool Init()
        {
            try
            {
                port.Open();
                port.BaseStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(DataReceivedHandler), null);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the port, which ends the read chain.
        /// </summary>
        public void DeInit()
        {
            port.Close();
        }

        public void WriteSPI(string s)
        {
            port.Write(s);
        }

        public void WriteI2C(string s)
        {
            port.Write(s);
        }

        /// <summary>
        /// One step of the read chain, read through the base stream as Form1 reads TCP and TLS,
        /// since SerialPort.DataReceived is not raised everywhere: a positive count is passed on
        /// and the next read started, while 0 bytes or an exception, such as the closed port,
        /// ends the chain.
        /// </summary>
        private void DataReceivedHandler(IAsyncResult ar)
        {
            try
            {
                int bytesRead = port.BaseStream.EndRead(ar);
                if (bytesRead > 0)
                {
                    data = port.Encoding.GetString(buffer, 0, bytesRead);
                    if (DataRec != null)
                        DataRec(this, EventArgs.Empty);
                    port.BaseStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(DataReceivedHandler), null);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
