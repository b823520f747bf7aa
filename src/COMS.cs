/*
 * Serial settings dialog that btnConnect_Click shows before it opens a serial port: baud rate,
 * parity, data bits and stop bits, preset to SerialPort's own defaults (9600, None, 8, One).
 * GetParity and GetStopBit return the chosen enum names, which Form1 turns back with Enum.Parse.
 */
using System;
using System.Windows.Forms;

namespace ZaldaTro
{
    public partial class COMS : Form
    {
        public COMS()
        {
            InitializeComponent();
            cmbBaudrate.SelectedItem = "9600";
            cmbParity.SelectedItem = "None";
            cmbDatabits.SelectedItem = "8";
            cmbStopBit.SelectedItem = "One";
        }

        public int GetBaudrate()
        {
            return Convert.ToInt32(cmbBaudrate.SelectedItem);
        }

        public string GetParity()
        {
            return cmbParity.SelectedItem.ToString();
        }

        public int GetDatabits()
        {
            return Convert.ToInt32(cmbDatabits.SelectedItem);
        }

        public string GetStopBit()
        {
            return cmbStopBit.SelectedItem.ToString();
        }
    }
}
