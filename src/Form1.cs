/*
 * Runs a single-window terminal that opens one transport at a time (serial port, NFCKit SPI or I2C
 * converter, UDP, TCP, or TLS over TCP), sends typed lines and macro buttons through SendData, and
 * shows incoming data through UpdateRX. The connected field records the open transport, and both
 * SendData and the disconnect branch of btnConnect_Click switch on it. Receive callbacks arrive on
 * background threads and reach the text boxes only through UpdateRX's BeginInvoke. Prefix,
 * postfix, newline markers and macros are kept in escaped form, such as a backslash followed by r.
 * ToUnEscapeString turns them into real characters only at send time, and received text is shown
 * re-escaped by ToEscapeString. Settings.term next to the executable is read once in Form1_Load
 * and rewritten in full by StoreFile after every edit, while a firmware update arms WndProc to
 * copy a chosen file onto the next matching removable drive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Text;
using Microsoft.Win32;
using System.Linq;

namespace ZaldaTro
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Transport currently open, stored as an int in connected; SendData and the disconnect
        /// branch use it to pick the right object, and NotConnected (0) makes SendData return at
        /// once.
        /// </summary>
        enum Connection
        {
            NotConnected = 0,
            COMPort = 1,
            UDP = 2,
            TCP = 3,
            SSL = 4,
            ConvSPI = 5,
            ConvI2C = 6
        };

        /// <summary>
        /// Fixed remote port for each network mode; btnConnect_Click copies the matching value into
        /// port, and the UDP mode also binds the same number locally.
        /// </summary>
        enum PORT
        {
            NoPort = 0,
            UDPPort = 4445,
            TCPPort = 85,
            SSLPort = 443
        };

        /// <summary>
        /// Mirrors the Windows volume device-broadcast record; Mask carries one bit per drive
        /// letter, the form that DriveMaskToLetter turns into a letter.
        /// </summary>
        public struct DevBroadcastVolume
        {
            public int Size;
            public int DeviceType;
            public int Reserved;
            public int Mask;
            public Int16 Flags;
        }

        /// <summary>
        /// Serial port for the COMPort mode, created anew on every connect with the settings from
        /// the COMS dialog.
        /// </summary>
        private System.IO.Ports.SerialPort sp;
        private UdpClient udp;
        private TcpClient tcp;
        /// <summary>
        /// TCP client used only for TLS mode; ssl wraps its network stream, and both are closed
        /// together on disconnect or when the keep-alive timer fails.
        /// </summary>
        private TcpClient tcp_ssl;
        private SslStream ssl;
        /// <summary>
        /// Receive buffer for the TLS read loop; only one read is outstanding at a time, so the
        /// callback can decode it before the next BeginRead reuses it. TCPbuffer plays the same
        /// role for plain TCP.
        /// </summary>
        private byte[] SSLbuffer = new byte[2048];
        private byte[] TCPbuffer = new byte[2048];
        /// <summary>
        /// Converter object for the NFCKit SPI and I2C modes; its DataRec event feeds
        /// NFCKit_DataReceivedHandler.
        /// </summary>
        private NFCKit nfck;
        /// <summary>
        /// Set when Form1_Load finds an existing settings file.
        /// </summary>
        private bool FileExists = false;
        /// <summary>
        /// Remote address typed in the IP dialog, a numeric address or a host name.
        /// </summary>
        string ip = "";
        /// <summary>
        /// Busy flag around TLS writes: SendData and SSLTmr_Tick both spin while it is true, set it
        /// before writing and clear it afterwards, so a keep-alive write and a user write are not
        /// issued together.
        /// </summary>
        private bool SSLStreamLock = false;
        /// <summary>
        /// Macro text per button, index 0 for M1 up to 19 for M20, kept in escaped form; null means
        /// the button sends nothing and the slot is not saved.
        /// </summary>
        string[] ButtonFunction = new string[20];
        /// <summary>
        /// Custom caption per macro button, at most 8 characters when set through the edit dialog;
        /// null means the button shows its default label.
        /// </summary>
        string[] ButtonName = new string[20];
        /// <summary>
        /// Send history, most recent first, capped at 20 entries by btnSend_Click and
        /// txtSend_KeyDown.
        /// </summary>
        List<String> LastCMDs = new List<String>();
        /// <summary>
        /// Next history entry the Up key will show; reset to 0 after each Enter send.
        /// </summary>
        int LastCMDIndex = 0;
        /// <summary>
        /// Stored newline markers; this and the two lists below mirror their combo boxes minus the
        /// blank first entry, and StoreFile writes these lists rather than the combo items.
        /// </summary>
        List<String> Newline = new List<String>();
        /// <summary>
        /// Prefix entries, placed in front of the typed text on Enter or Send.
        /// </summary>
        List<String> Prefix = new List<String>();
        /// <summary>
        /// Postfix entries, appended after the typed text on Enter or Send.
        /// </summary>
        List<String> Postfix = new List<String>();
        /// <summary>
        /// Armed by the flash button; while true, every device-arrival message makes WndProc look
        /// for the target drive, and a successful copy disarms it.
        /// </summary>
        private bool FlashOn = false;
        /// <summary>
        /// Firmware file chosen in the flash dialog; while it is empty WndProc copies nothing.
        /// </summary>
        private string FlashPath = "";
        const int WM_DEVICECHANGE = 0x0219;       // device change event
        const int DBT_DEVICEARRIVAL = 0x8000;     // system detected a new device
        /// <summary>
        /// Device-removal event value, declared alongside the arrival event.
        /// </summary>
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        /// <summary>
        /// Device type value for a volume in a device-broadcast record.
        /// </summary>
        const int DBT_DEVTYP_VOLUME = 0x00000002;
        /// <summary>
        /// Current transport as an int value of Connection; any value other than NotConnected lets
        /// SendData transmit.
        /// </summary>
        private int connected = (int)Connection.NotConnected;

        /// <summary>
        /// Remote port of the current network connection, taken from PORT.
        /// </summary>
        private int port = (int)PORT.NoPort;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the disclaimer, fixes the minimum window size, then fills the prefix, postfix and
        /// newline combos and the macro buttons from Settings.term, or writes default settings when
        /// the file does not exist.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Disclaimer frm = new Disclaimer();
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                // Cancelling the disclaimer closes the main form.
                this.Close();
            }

            // Locks the minimum size to the size at load, so the anchored layout is never squeezed
            // below its designed dimensions.
            this.MinimumSize = new System.Drawing.Size(this.Size.Width, this.Size.Height);
            string appPath = Application.StartupPath;
            // Settings.term lives next to the executable; each line is an 8-character tag followed
            // by its value, the same layout StoreFile writes.
            if (File.Exists(appPath + "/Settings.term"))
            {
                FileExists = true;
                // Index 0 of each combo is a blank entry meaning no prefix, postfix or newline
                // marker; the MouseUp handlers treat a right-click on it as add and on any other
                // entry as delete.
                cmbPrefix.Items.Add("");
                cmbPostfix.Items.Add("");
                cmbNewline.Items.Add("");
                cmbPrefix.SelectedIndex = 0;
                cmbPostfix.SelectedIndex = 0;
                cmbNewline.SelectedIndex = 0;
                foreach (string line in File.ReadAllLines(appPath + "/Settings.term"))
                {
                    // The first 8 characters pick the field, so every tag is padded with spaces to
                    // width 8; a line Prefix :\x02 yields the value \x02, still as four typed
                    // characters. Lines with an unknown tag are skipped.
                    string tag = line.Substring(0, 8);
                    if (tag.Equals("Newline:"))
                    {
                        // Values stay escaped in both the combo and the list; ToUnEscapeString
                        // converts them only when sending.
                        cmbNewline.Items.Add(line.Remove(0, 8));
                        Newline.Add(line.Remove(0, 8));
                    }
                    else if (tag.Equals("Postfix:"))
                    {
                        cmbPostfix.Items.Add(line.Remove(0, 8));
                        Postfix.Add(line.Remove(0, 8));
                    }
                    else if (tag.Equals("Prefix :"))
                    {
                        cmbPrefix.Items.Add(line.Remove(0, 8));
                        Prefix.Add(line.Remove(0, 8));
                    }
                    else if (tag.Equals("M1     :"))
                    {
                        // Macro tags hold M and the button number padded to 7 characters plus a
                        // colon, such as M1 followed by five spaces; the plain tag sets the macro
                        // text and the N tag sets the caption.
                        ButtonFunction[0] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M1N    :"))
                    {
                        // The caption goes to both the button and ButtonName, so that StoreFile
                        // writes it back later.
                        btnM1.Text = line.Remove(0, 8);
                        ButtonName[0] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M2     :"))
                    {
                        ButtonFunction[1] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M2N    :"))
                    {
                        btnM2.Text = line.Remove(0, 8);
                        ButtonName[1] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M3     :"))
                    {
                        ButtonFunction[2] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M3N    :"))
                    {
                        btnM3.Text = line.Remove(0, 8);
                        ButtonName[2] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M4     :"))
                    {
                        ButtonFunction[3] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M4N    :"))
                    {
                        btnM4.Text = line.Remove(0, 8);
                        ButtonName[3] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M5     :"))
                    {
                        ButtonFunction[4] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M5N    :"))
                    {
                        btnM5.Text = line.Remove(0, 8);
                        ButtonName[4] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M6     :"))
                    {
                        ButtonFunction[5] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M6N    :"))
                    {
                        btnM6.Text = line.Remove(0, 8);
                        ButtonName[5] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M7     :"))
                    {
                        ButtonFunction[6] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M7N    :"))
                    {
                        btnM7.Text = line.Remove(0, 8);
                        ButtonName[6] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M8     :"))
                    {
                        ButtonFunction[7] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M8N    :"))
                    {
                        btnM8.Text = line.Remove(0, 8);
                        ButtonName[7] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M9     :"))
                    {
                        ButtonFunction[8] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M9N    :"))
                    {
                        btnM9.Text = line.Remove(0, 8);
                        ButtonName[8] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M10    :"))
                    {
                        // From M10 on the two-digit number takes one padding space fewer, keeping
                        // the tag at 8 characters.
                        ButtonFunction[9] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M10N   :"))
                    {
                        btnM10.Text = line.Remove(0, 8);
                        ButtonName[9] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M11    :"))
                    {
                        ButtonFunction[10] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M11N   :"))
                    {
                        btnM11.Text = line.Remove(0, 8);
                        ButtonName[10] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M12    :"))
                    {
                        ButtonFunction[11] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M12N   :"))
                    {
                        btnM12.Text = line.Remove(0, 8);
                        ButtonName[11] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M13    :"))
                    {
                        ButtonFunction[12] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M13N   :"))
                    {
                        btnM13.Text = line.Remove(0, 8);
                        ButtonName[12] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M14    :"))
                    {
                        ButtonFunction[13] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M14N   :"))
                    {
                        btnM14.Text = line.Remove(0, 8);
                        ButtonName[13] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M15    :"))
                    {
                        ButtonFunction[14] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M15N   :"))
                    {
                        btnM15.Text = line.Remove(0, 8);
                        ButtonName[14] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M16    :"))
                    {
                        ButtonFunction[15] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M16N   :"))
                    {
                        btnM16.Text = line.Remove(0, 8);
                        ButtonName[15] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M17    :"))
                    {
                        ButtonFunction[16] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M17N   :"))
                    {
                        btnM17.Text = line.Remove(0, 8);
                        ButtonName[16] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M18    :"))
                    {
                        ButtonFunction[17] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M18N   :"))
                    {
                        btnM18.Text = line.Remove(0, 8);
                        ButtonName[17] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M19    :"))
                    {
                        ButtonFunction[18] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M19N   :"))
                    {
                        btnM19.Text = line.Remove(0, 8);
                        ButtonName[18] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M20    :"))
                    {
                        ButtonFunction[19] = line.Remove(0, 8);
                    }
                    else if (tag.Equals("M20N   :"))
                    {
                        btnM20.Text = line.Remove(0, 8);
                        ButtonName[19] = line.Remove(0, 8);
                    }
                }
            }
            else
            {
                //First use, write default Settings
                File.WriteAllText(appPath + "/Settings.term", "Newline:\\r\\n\r\n" +
                    "Newline:\\r\\n\\x03\r\n" +
                    "Postfix:\\r\\n\r\n" +
                    "Postfix:\\r\\n\\x03\r\n" +
                    "Prefix :\\x02\r\n");
                // The default file holds two newline markers, two postfixes and one prefix; the
                // lines below load the same values into the combos and lists, so the first run
                // matches what the next start reads from the file.
                cmbPrefix.Items.Add("");
                cmbPostfix.Items.Add("");
                cmbNewline.Items.Add("");
                cmbPrefix.SelectedIndex = 0;
                cmbPostfix.SelectedIndex = 0;
                cmbNewline.SelectedIndex = 0;
                // These strings are escaped text, a backslash followed by x02, exactly as they
                // appear in the file.
                cmbPrefix.Items.Add("\\x02");
                Prefix.Add("\\x02");
                cmbPostfix.Items.Add("\\r\\n");
                Postfix.Add("\\r\\n");
                cmbPostfix.Items.Add("\\r\\n\\x03");
                Postfix.Add("\\r\\n\\x03");
                cmbNewline.Items.Add("\\r\\n");
                Newline.Add("\\r\\n");
                cmbNewline.Items.Add("\\r\\n\\x03");
                Newline.Add("\\r\\n\\x03");
            }
        }

        /// <summary>
        /// Builds a modal one-field dialog on the fly and returns how it was closed; value supplies
        /// the initial text and always receives the box's final text, even on Cancel, so callers
        /// check the result before using it.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 250, 13);
            textBox.SetBounds(12, 36, 250, 20);
            buttonOk.SetBounds(108, 72, 75, 23);
            buttonCancel.SetBounds(188, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(300, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Widens the dialog when the auto-sized label reaches past 290 pixels, keeping a
            // 10-pixel margin: a label ending at 320 gives a width of 330, otherwise the width
            // stays 300.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Escape triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Two-field variant of InputBox: the first prompt and value sit in the top box, the second
        /// below, and both ref values are overwritten with the box contents when the dialog closes,
        /// whatever the result. The macro buttons pass the caption first and the macro text second.
        /// </summary>
        public static DialogResult MacroInputBox(string title, string promptText, ref string value, string promptText1, ref string value1)
        {
            Form form = new Form();
            Label label = new Label();
            Label label1 = new Label();
            TextBox textBox = new TextBox();
            TextBox textBox1 = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            label1.Text = promptText1;
            textBox.Text = value;
            textBox1.Text = value1;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 5, 250, 13);
            textBox.SetBounds(12, 21, 250, 20);
            label1.SetBounds(9, 45, 250, 13);
            textBox1.SetBounds(12, 61, 250, 20);
            buttonOk.SetBounds(108, 92, 75, 23);
            buttonCancel.SetBounds(188, 92, 75, 23);

            label.AutoSize = true;
            label1.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            textBox1.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(300, 125);
            form.Controls.AddRange(new Control[] { label, label1, textBox, textBox1, buttonOk, buttonCancel });
            // Unlike InputBox, no margin is added to the label width here.
            form.ClientSize = new Size(Math.Max(300, label.Right), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            value1 = textBox1.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Rebuilds the whole settings file from the lists and arrays and overwrites it, so the
        /// file always matches memory; the order is newline, prefix, postfix, macro texts,
        /// captions, and Form1_Load accepts the lines in any order.
        /// </summary>
        private void StoreFile()
        {
            string tempSettingsFile = "";
            foreach (String temp in Newline)
            {
                tempSettingsFile += "Newline:" + temp + "\r\n";
            }
            foreach (String temp in Prefix)
            {
                tempSettingsFile += "Prefix :" + temp + "\r\n";
            }
            foreach (String temp in Postfix)
            {
                tempSettingsFile += "Postfix:" + temp + "\r\n";
            }
            // Null macro slots are skipped, so a cleared button disappears from the file and loads
            // as null next time.
            for (int i = 0; i < 20; i++)
            {
                if (ButtonFunction[i] != null)
                {
                    // Indices 0 to 8 give one-digit numbers padded with five spaces and 9 to 19
                    // give two digits with four: i=0 writes M1, five spaces and a colon, i=9
                    // writes M10, four spaces and a colon, both 8 characters as Form1_Load
                    // expects.
                    if (i < 9)
                    {
                        tempSettingsFile += "M" + (i + 1) + "     :" + ButtonFunction[i] + "\r\n";
                    }
                    else
                    {
                        tempSettingsFile += "M" + (i + 1) + "    :" + ButtonFunction[i] + "\r\n";
                    }
                }
            }
            for (int i = 0; i < 20; i++)
            {
                if (ButtonName[i] != null)
                {
                    if (i < 9)
                    {
                        // Caption tags add N, so the padding drops by one more: M1N with four
                        // spaces, M10N with three.
                        tempSettingsFile += "M" + (i + 1) + "N    :" + ButtonName[i] + "\r\n";
                    }
                    else
                    {
                        tempSettingsFile += "M" + (i + 1) + "N   :" + ButtonName[i] + "\r\n";
                    }
                }
            }
            File.WriteAllText(Application.StartupPath + "/Settings.term", tempSettingsFile);
        }

        /// <summary>
        /// Replaces escape sequences in a given string with their actual values:
        /// </summary>
        private string ToUnEscapeString(string src)
        {

            // Works in one pass, so the backslash of an escape is never read again as the start
            // of another: \x with two hex digits and \u with four become the character with that
            // code, and \0 \a \b \f \t \r \n \v \\ \' \" become the character they name, which
            // undoes ToEscapeString. Typed text \x02AB\r\n becomes 0x02, A, B, CR, LF, and \x5cn
            // becomes a backslash and n. Other backslash pairs are left as they are.
            Regex escaped = new Regex(@"\\(x[0-9A-Fa-f][0-9A-Fa-f]|u[0-9A-Fa-f]{4}|[0abftrnv\\'""])");
            StringBuilder builder = new StringBuilder();
            int ndx = 0;
            foreach (Match match in escaped.Matches(src))
            {
                // Copies the plain text between the previous match and this one, then moves ndx
                // past the escape.
                builder.Append(src.Substring(ndx, match.Index - ndx));
                ndx = match.Index + match.Length;
                // Groups[1] holds x or u with the hex digits, whose base-16 value is used directly
                // as the character code, or the one character of a named escape.
                string code = match.Groups[1].ToString();
                if (code.Length > 1)
                    builder.Append((char)Convert.ToInt32(code.Substring(1), 16));
                else
                    builder.Append("\0\a\b\f\t\r\n\v\\'\""["0abftrnv\\'\"".IndexOf(code[0])]);
            }
            // Appends whatever follows the last match, or the whole string when nothing matched.
            builder.Append(src.Substring(ndx));

            return builder.ToString();
        }

        /// <summary>
        /// Replaces special and non-printable characters in a given string with escape sequences:
        /// </summary>
        private string ToEscapeString(string input)
        {
            // Turns text into a printable single-line form: quotes and the backslash get a
            // backslash prefix, control characters with a C-style escape get that escape, other
            // printable ASCII (0x20 to 0x7E) is kept, and everything else becomes \x plus two
            // lowercase hex digits, or \u plus four above 0xFF, the forms ToUnEscapeString reads
            // back. A, CR, LF, 0x7F gives A\r\n\x7f.
            var literal = new StringBuilder(input.Length + 2);

            foreach (var c in input)
            {
                switch (c)
                {
                    case '\'': literal.Append(@"\'"); break;
                    case '\"': literal.Append("\\\""); break;
                    case '\\': literal.Append(@"\\"); break;
                    case '\0': literal.Append(@"\0"); break;
                    case '\a': literal.Append(@"\a"); break;
                    case '\b': literal.Append(@"\b"); break;
                    case '\f': literal.Append(@"\f"); break;
                    case '\n': literal.Append(@"\n"); break;
                    case '\r': literal.Append(@"\r"); break;
                    case '\t': literal.Append(@"\t"); break;
                    case '\v': literal.Append(@"\v"); break;
                    default:
                        // ASCII printable character
                        if (c >= 0x20 && c <= 0x7e)
                        {
                            literal.Append(c);
                        }
                        else if (c <= 0xff)
                        {
                            literal.Append(@"\x");
                            // Format x2 pads to two lowercase digits, so 0x1B gives 1b.
                            literal.Append(((int)c).ToString("x2"));
                        }
                        else
                        {
                            literal.Append(@"\u");
                            literal.Append(((int)c).ToString("x4"));
                        }
                        break;
                }
            }
            return literal.ToString();
        }

        /// <summary>
        /// Certificate check for the TLS connection: a certificate with no policy errors is
        /// accepted silently, otherwise the user decides through a Yes/No box naming the errors. It
        /// runs inside AuthenticateAsClient, on the thread that called it.
        /// </summary>
        public static bool ValidateServerCertificate(
              object sender,
              X509Certificate certificate,
              X509Chain chain,
              SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            if (MessageBox.Show("Accept Certificate with Errors: " + sslPolicyErrors.ToString(),"Certificate-Error",MessageBoxButtons.YesNo) == DialogResult.Yes)
                return true;
            return false;
        }

        /// <summary>
        /// Finds the COM port names of USB devices with a given vendor and product id by walking
        /// HKLM\SYSTEM\CurrentControlSet\Enum: each bus key, then device keys matching the pattern
        /// case-insensitively, then each instance's Device Parameters\PortName value. With 10C4 and
        /// EA60 the pattern is ^VID_10C4.PID_EA60, where the dot matches the ampersand in a key
        /// named VID_10C4&amp;PID_EA60.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID)
        {
            List<string> temp = new List<string>();
            // Any exception, such as an unreadable key, ends the whole scan; the names found so far
            // are still returned, and the list is never null.
            try
            {
                var pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
                var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
                Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
                // The root key is released when the walk ends, like every key below it.
                using (key)
                foreach (string subkey_name in key.GetSubKeyNames())
                {
                    using (var subkey = key.OpenSubKey(subkey_name))
                    {
                        foreach (string subkey_name2 in subkey.GetSubKeyNames())
                        {
                            if (_rx.Match(subkey_name2).Success)
                            {
                                using (var subkey2 = subkey.OpenSubKey(subkey_name2))
                                {
                                    foreach (string sub2Key in subkey2.GetSubKeyNames())
                                    {
                                        using (var instance = subkey2.OpenSubKey(sub2Key))
                                        using (var subkey3 = instance.OpenSubKey("Device Parameters"))
                                        {
                                            // A missing Device Parameters key or PortName value
                                            // adds a null entry, which cmbConnection_DropDown
                                            // skips.
                                            temp.Add((string)subkey3?.GetValue("PortName"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                /*nothing found*/
            }
            return temp;
        }


        /// <summary>
        /// Completes one asynchronous UDP receive, decodes the datagram as UTF-8, hands it to
        /// UpdateRX and starts the next receive, so exactly one receive is pending while connected.
        /// The Client checks stop re-arming once the client no longer has a socket.
        /// </summary>
        private void UDP_DataReceivedHandler(IAsyncResult res)
        {
            if (udp.Client == null)
                return;
            // EndReceive overwrites this endpoint with the actual sender; it only needs a valid
            // starting value, which a typed host name would not give.
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
            try
            {
                Byte[] receiveBytes = udp.EndReceive(res, ref RemoteIpEndPoint);
                string strUTF8 = System.Text.Encoding.UTF8.GetString(receiveBytes);
                UpdateRX(strUTF8);
            }
            catch (SocketException)
            {
                // A port-unreachable answer to an earlier send ends this receive only; the next
                // one is still started.
            }
            if (udp.Client == null)
                return;
            // Re-arming here, after the data was passed on, chains the receives one after another.
            udp.BeginReceive(new AsyncCallback(UDP_DataReceivedHandler), null);
        }

        /// <summary>
        /// Runs on the serial port's event thread whenever bytes arrive; ReadExisting takes
        /// everything buffered, decoded with the port's encoding, and UpdateRX moves it to the UI
        /// thread.
        /// </summary>
        private void VCOM_DataReceivedHandler(
                        object sender,
                        SerialDataReceivedEventArgs e)
        {
            SerialPort temp = (SerialPort)sender;
            string strUTF8 = temp.ReadExisting();
            UpdateRX(strUTF8);
        }

        private void NFCKit_DataReceivedHandler(
                        object s,
                        EventArgs e)
        {
            // Forwards converter data to the RX view, skipping a payload that is a single NUL
            // character.
            if (nfck.data != "\0")
            {
                UpdateRX(nfck.data);
            }
        }

        /// <summary>
        /// One step of the TLS read loop: EndRead returns the byte count of the completed read, a
        /// positive count is decoded as UTF-8 and shown, and a new BeginRead is started. A count of
        /// 0 ends the loop and replaces the buffer; any exception also ends it without a message.
        /// </summary>
        private void SSL_DataReceivedHandler(IAsyncResult ar)
        {
            try
            {
                if (tcp_ssl.Client == null)
                    return;
                int bytesRead = ssl.EndRead(ar);
                if (bytesRead > 0)
                {

                    string strUTF8 = System.Text.Encoding.UTF8.GetString(SSLbuffer, 0, bytesRead);
                    UpdateRX(strUTF8);
                    if (tcp_ssl.Client == null)
                        return;
                    ssl.BeginRead(SSLbuffer, 0, 2048, new AsyncCallback(SSL_DataReceivedHandler), null);
                }
                else
                {
                    SSLbuffer = new byte[2048];
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same loop as SSL_DataReceivedHandler on the raw socket: each completed receive of up to
        /// 2048 bytes is shown and the next receive started, while 0 bytes or an exception ends the
        /// chain.
        /// </summary>
        private void TCP_DataReceivedHandler(IAsyncResult ar)
        {
            try
            {
                if (tcp.Client == null)
                    return;
                int bytesRead = tcp.Client.EndReceive(ar);
                if (bytesRead > 0)
                {
                    UpdateRX(System.Text.Encoding.UTF8.GetString(TCPbuffer, 0, bytesRead));
                    if (tcp.Client == null)
                        return;
                    tcp.Client.BeginReceive(TCPbuffer, 0, 2048, System.Net.Sockets.SocketFlags.None, new AsyncCallback(TCP_DataReceivedHandler), null);
                }
                else
                {
                    TCPbuffer = new byte[2048];
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Entry point for all received text; BeginInvoke queues the work on the UI thread because
        /// the receive handlers run on other threads, and it returns without waiting for that work.
        /// </summary>
        private void UpdateRX(string s)
        {
            this.BeginInvoke(new EventHandler(delegate (object o, EventArgs a)
            {
                // Counts characters of the decoded string, not bytes on the wire, so a two-byte
                // UTF-8 character adds 1.
                lblRXCount.Text = (Convert.ToInt32(lblRXCount.Text) + s.Length).ToString();
                if (chkRXHexView.Checked)
                {
                    // Hex view turns each received character, raw and not escaped, into one
                    // ASCII byte, with characters outside ASCII becoming 3F. Chunks are joined by
                    // a dash so the box stays one dash-separated list that the copy menu and the
                    // view toggle can split back into bytes: AB followed by CR shows as 41-42-0D.
                    byte[] responseBytes = ASCIIEncoding.ASCII.GetBytes(s);
                    if (txtRX.Text != "")
                    {
                        txtRX.AppendText("-" + BitConverter.ToString(responseBytes));
                    }
                    else
                        txtRX.AppendText(BitConverter.ToString(responseBytes));
                }
                else
                {
                    // Text view shows the escaped form, so control bytes appear as \r, \x02 and so
                    // on, and a newline marker in escaped form can match them.
                    txtRX.AppendText(ToEscapeString(s));
                }
                // With a marker chosen, the whole box is reflowed: display line breaks are
                // removed, then a CRLF is added after every occurrence of the marker. With marker
                // \r\n, the text OK\r\nOK\r\n shows as two lines, each still ending in the visible
                // \r\n.
                if (cmbNewline.SelectedItem.ToString() != "")
                {
                    string tempTXT = txtRX.Text;
                    tempTXT = tempTXT.Replace("\r\n", "");
                    tempTXT = tempTXT.Replace(cmbNewline.SelectedItem.ToString(), cmbNewline.SelectedItem.ToString() + "\r\n");
                    txtRX.Text = "";
                    txtRX.AppendText(tempTXT);
                }
            }));
        }

        /// <summary>
        /// Common send path for typed lines, macros and the flash command: the escaped input is
        /// resolved once with ToUnEscapeString, echoed into the TX box, counted and written to
        /// whichever transport connected names. Write errors show a message box and never
        /// propagate.
        /// </summary>
        private void SendData(string s)
        {
            if (connected == (int)Connection.NotConnected)
                return;
            string TXUnEscaped = ToUnEscapeString(s);
            // The TX count adds the length of the resolved text, so a typed \x02 counts as 1.
            lblTXCount.Text = (Convert.ToInt32(lblTXCount.Text) + TXUnEscaped.Length).ToString();
            // The echo follows the TX hex setting in the same dash-joined form UpdateRX uses; the
            // text echo shows resolved characters, not the escaped form.
            if (chkHex.Checked)
            {
                byte[] sendBytes = ASCIIEncoding.ASCII.GetBytes(TXUnEscaped);
                if (txtTX.Text != "")
                {
                    txtTX.AppendText("-" + BitConverter.ToString(sendBytes));
                }
                else
                    txtTX.AppendText(BitConverter.ToString(sendBytes));

            }
            else
            {
                txtTX.AppendText(TXUnEscaped);
            }
            switch (connected)
            {
                case (int)Connection.NotConnected:
                    break;
                case (int)Connection.ConvI2C:
                    try
                    {
                        nfck.WriteI2C(TXUnEscaped);
                    }
                    catch
                    {
                        MessageBox.Show("ERROR: I2C write error!");
                    }
                    break;
                case (int)Connection.ConvSPI:
                    try
                    {
                        nfck.WriteSPI(TXUnEscaped);
                    }
                    catch
                    {
                        MessageBox.Show("ERROR: SPI write error!");
                    }
                    break;
                // The serial write uses the port's own encoding and fails once WriteTimeout (2000
                // ms) passes without completing.
                case (int)Connection.COMPort:
                    try
                    {
                        sp.Write(TXUnEscaped);
                    }
                    catch
                    {
                        MessageBox.Show("ERROR: COM-PORT write error!");
                    }
                    break;
                case (int)Connection.UDP:
                    try
                    {
                        // Network modes send ASCII bytes, so characters above 0x7F go out as 3F.
                        Byte[] sendBytes = Encoding.ASCII.GetBytes(TXUnEscaped);
                        udp.Send(sendBytes, sendBytes.Length);
                    }
                    catch
                    {
                        MessageBox.Show("ERROR: UDP write error!");
                    }
                    break;
                case (int)Connection.TCP:
                    try
                    {
                        tcp.Client.Send(Encoding.ASCII.GetBytes(TXUnEscaped));
                    }
                    catch
                    {
                        MessageBox.Show("ERROR: TCP write error!");
                    }
                    break;
                case (int)Connection.SSL:
                    try
                    {
                        // Spins until SSLTmr_Tick has released the stream, then holds the flag for
                        // the write and flush.
                        do { } while (SSLStreamLock);
                        SSLStreamLock = true;
                        byte[] mybyte = Encoding.ASCII.GetBytes(TXUnEscaped);
                        ssl.Write(mybyte);
                        ssl.Flush();
                        SSLStreamLock = false;
                    }
                    catch
                    {
                        // A failed write releases the flag too, before the message box lets the
                        // keep-alive tick run.
                        SSLStreamLock = false;
                        MessageBox.Show("ERROR: SSL write error!");
                    }
                    break;
            }
        }
    

        /// <summary>
        /// Copies the RX box to the clipboard in four forms, reading it according to the current
        /// view: in hex view the text is split at dashes and parsed as bytes, in text view the line
        /// breaks added by the newline reflow are stripped first. Nothing is copied when the result
        /// is empty.
        /// </summary>
        private void cmsRX_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string ClipText = "";
            switch (e.ClickedItem.Text)
            {
                case "Copy ASCII":
                    if (chkRXHexView.Checked)
                    {
                        // 48-49 parses to the bytes 48 and 49, which ASCII-decode to HI.
                        byte[] HexBytes = Array.ConvertAll(txtRX.Text.Split('-'), s => Convert.ToByte(s, 16));
                        ClipText = Encoding.ASCII.GetString(HexBytes);
                    }
                    else
                    {
                        // Resolves the escaped display back to raw characters.
                        ClipText = ToUnEscapeString(txtRX.Text.Replace("\r\n",""));
                    }
                    break;
                case "Copy ASCII Escaped":
                    if (chkRXHexView.Checked)
                    {
                        byte[] HexBytes = Array.ConvertAll(txtRX.Text.Split('-'), s => Convert.ToByte(s, 16));
                        ClipText = ToEscapeString(Encoding.ASCII.GetString(HexBytes));
                    }
                    else
                    {
                        // The display is already escaped, so removing the display line breaks is
                        // enough.
                        ClipText = txtRX.Text.Replace("\r\n", "");
                    }
                    break;
                case "Copy HEX":
                    if (chkRXHexView.Checked)
                    {
                        ClipText = txtRX.Text;
                    }
                    else
                    {
                        // Text view: resolve the escapes, take ASCII bytes, then format them as
                        // dash-separated hex, the same form the hex view shows.
                        ClipText = BitConverter.ToString(ASCIIEncoding.ASCII.GetBytes(ToUnEscapeString(txtRX.Text.Replace("\r\n", ""))));
                    }
                    break;
                case "Copy HEX no Seperator":
                    if (chkRXHexView.Checked)
                    {
                        // Drops the dashes, so 41-42 becomes 4142.
                        ClipText = txtRX.Text.Replace("-", "");
                    }
                    else
                    {
                        ClipText = BitConverter.ToString(ASCIIEncoding.ASCII.GetBytes(ToUnEscapeString(txtRX.Text.Replace("\r\n", "")))).Replace("-", "");
                    }
                    break;
            }
            if (ClipText != "")
                Clipboard.SetText(ClipText);
        }

        /// <summary>
        /// Clears the receive box and resets its counter to 0, the value UpdateRX adds to.
        /// </summary>
        private void btnClearRX_Click(object sender, EventArgs e)
        {
            txtRX.Text = "";
            lblRXCount.Text = "0";
        }

        /// <summary>
        /// Clears the transmit echo and resets the counter SendData adds to.
        /// </summary>
        private void btnClearTX_Click(object sender, EventArgs e)
        {
            txtTX.Text = "";
            lblTXCount.Text = "0";
        }

        /// <summary>
        /// The button caption holds the connection state: Connect opens the transport selected in
        /// cmbConnection, and Disconnect closes the one recorded in connected. Opening locks the
        /// combo and switches the caption.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (cmbConnection.SelectedItem != null && btnConnect.Text.Equals("Connect"))
            {
                lblStatus.Text = "";
                // Network modes first ask for the remote address, prefilled with a default;
                // cancelling that dialog leaves the form unconnected.
                if (cmbConnection.SelectedItem.ToString().Equals("UDP") || cmbConnection.SelectedItem.ToString().Equals("TCP") || cmbConnection.SelectedItem.ToString().Equals("SSL"))
                {
                    string tempIP = "192.168.4.1";
                    if (InputBox("IP-Setting", "IP-Address:", ref tempIP) == DialogResult.OK)
                    {
                        lblStatus.Text = "IP:" + tempIP;
                        if (cmbConnection.SelectedItem.ToString().Equals("UDP"))
                        {
                            port = (int)PORT.UDPPort;
                            ip = tempIP;
                            try
                            {
                                // UdpClient(port) also binds local port 4445; Connect fixes the
                                // remote endpoint so Send needs no address, and BeginReceive
                                // starts the receive chain.
                                udp = new UdpClient(port);
                                udp.Connect(ip, port);
                                udp.BeginReceive(new AsyncCallback(UDP_DataReceivedHandler), null);
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: UDP-Connection failed!");
                            }
                            connected = (int)Connection.UDP;
                            cmbConnection.Enabled = false;
                            btnConnect.Text = "Disconnect";
                        }
                        else if (cmbConnection.SelectedItem.ToString().Equals("TCP"))
                        {
                            port = (int)PORT.TCPPort;
                            ip = tempIP;
                            try
                            {
                                // This constructor resolves and connects synchronously, so the UI
                                // waits until it completes or fails.
                                tcp = new TcpClient(ip, port);
                                tcp.Client.BeginReceive(TCPbuffer, 0, 2048, SocketFlags.None, new AsyncCallback(TCP_DataReceivedHandler), null);
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: TCP-Connection failed!");
                            }
                            connected = (int)Connection.TCP;
                            cmbConnection.Enabled = false;
                            btnConnect.Text = "Disconnect";
                        }
                        else if (cmbConnection.SelectedItem.ToString().Equals("SSL"))
                        {
                            port = (int)PORT.SSLPort;
                            ip = tempIP;
                            try
                            {
                                // TLS uses port 443: TCP connects first, then the stream is
                                // wrapped; passing false means closing ssl also closes the network
                                // stream.
                                tcp_ssl = new TcpClient();
                                tcp_ssl.Connect(ip, port);

                                ssl = new SslStream(tcp_ssl.GetStream(), false, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);

                               
                                    // The server name must match the name on the server certificate.
                                    try
                                    {
                                        
                                        // The host name passed is the typed address, which the
                                        // certificate name is checked against; a mismatch reaches
                                        // ValidateServerCertificate as a policy error.
                                        ssl.AuthenticateAsClient(ip);
                                        ssl.BeginRead(SSLbuffer, 0, 2048, new AsyncCallback(SSL_DataReceivedHandler), null);
                                    }
                                    catch
                                    {
                                        // A failed handshake closes both objects and leaves the
                                        // form unconnected, with only the IP shown in the status
                                        // bar.
                                        ssl.Close();
                                        tcp_ssl.Close();
                                        return;
                                    }
                                // The status bar gets the negotiated cipher and protocol, the
                                // authentication flags, and the server certificate's subject and
                                // validity range.
                                lblStatus.Text += " Cipher:" + ssl.CipherAlgorithm + " Protocol:" + ssl.SslProtocol;
                                lblStatus.Text += " IsAuth:" + ssl.IsAuthenticated.ToString() + " IsSigned:" + ssl.IsSigned.ToString() + " IsEncr:" + ssl.IsEncrypted.ToString();
                                X509Certificate remoteCert = ssl.RemoteCertificate;
                                if (ssl.RemoteCertificate != null)
                                    lblStatus.Text += " IssuedTo:" + remoteCert.Subject + " " + remoteCert.GetEffectiveDateString() + " - " + remoteCert.GetExpirationDateString();
                                // Starts the keep-alive timer, whose interval is 2000 ms and whose
                                // failed write detects a dropped connection.
                                SSLTmr.Enabled = true;
                                connected = (int)Connection.SSL;
                                cmbConnection.Enabled = false;
                                btnConnect.Text = "Disconnect";
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: SSL-Connection failed!");
                                lblStatus.Text = "";
                            }
                        }
                    }
                }
                else
                {
                    // Non-network entries come from cmbConnection_DropDown as a label prefix, a
                    // space and the port name, or as the bare port name.
                    string temp = cmbConnection.SelectedItem.ToString();
                    #region NFCKit
                    // NFCKit SPI and I2C entries go through the converter object; an NFCKit UART
                    // entry falls through to the plain serial path.
                    if (temp.Contains("NFCKit") && !temp.Contains("UART"))
                    {
                        {
                            try
                            {
                                // The whole combo text is passed to NFCKit; Init returning false
                                // is reported the same way as a missing port.
                                nfck = new NFCKit(cmbConnection.SelectedItem.ToString());
                                nfck.DataRec += NFCKit_DataReceivedHandler;
                                if (nfck.Init() == false)
                                {
                                    MessageBox.Show("ERROR: COM-PORT not available!");
                                }
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: COM-PORT not available!");
                            }
                            // The transport is chosen from the entry text, SPI being checked
                            // before I2C.
                            if (cmbConnection.SelectedItem.ToString().Contains("SPI"))
                                connected = (int)Connection.ConvSPI;
                            else if (cmbConnection.SelectedItem.ToString().Contains("I2C"))
                                connected = (int)Connection.ConvI2C;
                            cmbConnection.Enabled = false;
                            btnConnect.Text = "Disconnect";
                        }
                    }
                    else
                    #endregion
                    {
                        // Strips the label prefix: NFCKit_UART COM4 gives COM4, while a bare COM7
                        // stays as it is.
                        if (temp.Contains(" "))
                        {
                            temp = temp.Substring(temp.IndexOf(' ') + 1);
                        }
                        // Serial parameters come from the COMS dialog, and cancelling returns
                        // without opening anything. The parity and stop-bit strings must be names
                        // in the Parity and StopBits enums, or Enum.Parse throws.
                        using (COMS frm = new COMS())
                        {
                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            sp = new SerialPort(temp, frm.GetBaudrate(), (Parity)Enum.Parse(typeof(Parity), frm.GetParity()), frm.GetDatabits(), (StopBits)Enum.Parse(typeof(StopBits), frm.GetStopBit()));
                        }
                        // A write that cannot finish within 2000 ms throws, which SendData reports
                        // as a COM-PORT write error.
                        sp.WriteTimeout = 2000;
                        try
                        {
                            // Data events from this port go to VCOM_DataReceivedHandler from the
                            // moment it opens.
                            sp.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(VCOM_DataReceivedHandler);
                            sp.Open();
                        }
                        catch
                        {
                            MessageBox.Show("ERROR: COM-PORT not available!");
                        }
                        connected = (int)Connection.COMPort;
                        cmbConnection.Enabled = false;
                        btnConnect.Text = "Disconnect";
                    }
                }
            }
            else if (btnConnect.Text.Equals("Disconnect"))
            {
                // Converter entries are closed through DeInit; the combo still shows the connected
                // entry because it stayed disabled while connected.
                if (cmbConnection.SelectedItem.ToString().Contains("NFCKit") && !cmbConnection.SelectedItem.ToString().Contains("UART"))
                {
                    nfck.DeInit();
                }
                else
                {
                    // Each network or serial transport is closed through its own object, and the
                    // receive handlers check Client before re-arming.
                    switch (connected)
                    {
                        case (int)Connection.COMPort:
                            try
                            {
                                sp.Close();
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: COM-PORT cannot be closed!");
                            }
                            break;
                        case (int)Connection.UDP:
                            try
                            {
                                udp.Close();
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: UDP-Connection cannot be closed!");
                            }
                            break;
                        case (int)Connection.TCP:
                            try
                            {
                                tcp.Close();
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: TCP-Connection cannot be closed!");
                            }
                            break;
                        case (int)Connection.SSL:
                            try
                            {
                                // The timer stops first, so no keep-alive write is attempted on
                                // the closed stream.
                                SSLTmr.Enabled = false;
                                ssl.Close();
                                tcp_ssl.Close();
                            }
                            catch
                            {
                                MessageBox.Show("ERROR: SSL-Connection cannot be closed!");
                            }
                            break;
                    }
                }
                // The state returns to NotConnected even when closing reported an error.
                connected = (int)Connection.NotConnected;
                cmbConnection.Enabled = true;
                btnConnect.Text = "Connect";
            }
        }

        /// <summary>
        /// Moves the typed line to the front of the history, or inserts it and trims the oldest
        /// past 20, then sends prefix, line and postfix as one escaped string. Prefix \x02 and
        /// postfix \r\n around ABC send 0x02, A, B, C, CR, LF. The input box is cleared afterwards.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            int CMDExists = 0;
            foreach (string tempString in LastCMDs)
            {
                if (tempString.Equals(txtSend.Text))
                {
                    // The list changes inside the foreach, so the break right after is required;
                    // continuing the loop would throw on the next step.
                    LastCMDs.Remove(tempString);
                    LastCMDs.Insert(0, tempString);
                    CMDExists++;
                    break;
                }
            }
            if (CMDExists == 0)
            {
                LastCMDs.Insert(0, txtSend.Text);
                // A new line that pushes the history past 20 entries drops the oldest one at the
                // end.
                if (LastCMDs.Count > 20)
                {
                    LastCMDs.RemoveAt(LastCMDs.Count - 1);
                }
            }
            SendData(cmbPrefix.SelectedItem.ToString() + txtSend.Text + cmbPostfix.SelectedItem.ToString());
            txtSend.Text = "";
        }

        /// <summary>
        /// Enter sends the same way as the Send button and also resets history browsing; Up steps
        /// from the newest history entry towards the oldest.
        /// </summary>
        private void txtSend_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int CMDExists = 0;
                foreach (string tempString in LastCMDs)
                {
                    if (tempString.Equals(txtSend.Text))
                    {
                        LastCMDs.Remove(tempString);
                        LastCMDs.Insert(0, tempString);
                        CMDExists++;
                        break;
                    }
                }
                if (CMDExists == 0)
                {
                    LastCMDs.Insert(0, txtSend.Text);
                    if (LastCMDs.Count > 20)
                    {
                        LastCMDs.RemoveAt(LastCMDs.Count - 1);
                    }
                }
                SendData(cmbPrefix.SelectedItem.ToString() + txtSend.Text + cmbPostfix.SelectedItem.ToString());
                txtSend.Text = "";
                LastCMDIndex = 0;
            }
            else if (e.KeyCode == Keys.Up && LastCMDs.Count != 0)
            {
                // Shows the entry at the index, then advances and clamps at the last one: with 3
                // entries, successive presses show entries 0, 1, 2, then 2 again.
                txtSend.Text = LastCMDs[LastCMDIndex++];
                if (LastCMDIndex > LastCMDs.Count - 1)
                {
                    LastCMDIndex = LastCMDs.Count - 1;
                }
            }
        }

        /// <summary>
        /// Converts the existing TX echo between plain text and dash-separated hex when the view
        /// changes. With an empty box the check box cannot be turned on: unchecking re-fires this
        /// handler, which finds the box still empty and returns.
        /// </summary>
        private void chkHex_CheckedChanged(object sender, EventArgs e)
        {

            if (txtTX.Text == "")
            {
                chkHex.Checked = false;
                return;
            }

            if (chkHex.Checked)
            {
                // Text to hex gives one ASCII byte per character, so HI becomes 48-49.
                byte[] asciiBytes = Encoding.ASCII.GetBytes(txtTX.Text);
                txtTX.Text = "";
                txtTX.AppendText(BitConverter.ToString(asciiBytes));
            }
            else
            {
                // Hex to text parses every dash-separated pair as a byte and ASCII-decodes the
                // result.
                byte[] HexBytes = Array.ConvertAll(txtTX.Text.Split('-'), s => Convert.ToByte(s, 16));
                txtTX.Text = "";
                txtTX.AppendText(Encoding.ASCII.GetString(HexBytes));
            }
        }

        /// <summary>
        /// Same switch for the RX box, which also keeps escaping and the newline reflow consistent.
        /// The display A\r\n (five typed characters) resolves to A, CR, LF and shows as 41-0D-0A;
        /// switching back decodes and re-escapes it to A\r\n, then reapplies the marker.
        /// </summary>
        private void chkRXHexView_CheckedChanged(object sender, EventArgs e)
        {
            if (txtRX.Text == "")
            {
                chkRXHexView.Checked = false;
                return;
            }

            if (chkRXHexView.Checked)
            {
                txtRX.Text = txtRX.Text.Replace("\r\n", "");
                string temptxt = ToUnEscapeString(txtRX.Text);
                byte[] asciiBytes = Encoding.ASCII.GetBytes(temptxt);
                txtRX.Text = "";
                txtRX.AppendText(BitConverter.ToString(asciiBytes));
            }
            else
            {
                byte[] HexBytes = Array.ConvertAll(txtRX.Text.Split('-'), s => Convert.ToByte(s, 16));
                txtRX.Text = "";

                txtRX.AppendText(ToEscapeString(Encoding.ASCII.GetString(HexBytes)));

                if (cmbNewline.SelectedItem.ToString() != "")
                {
                    string temptxt = txtRX.Text;
                    temptxt = temptxt.Replace("\r\n", "");
                    temptxt = temptxt.Replace(cmbNewline.SelectedItem.ToString(), cmbNewline.SelectedItem.ToString() + "\r\n");
                    txtRX.Text = "";
                    txtRX.AppendText(temptxt);
                }
            }
        }

        /// <summary>
        /// Reflows the whole RX box whenever the marker changes: old display breaks are removed
        /// and, for a non-blank marker, a CRLF is added after each occurrence; the blank entry
        /// leaves the text on one line.
        /// </summary>
        private void cmbNewline_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbNewline.SelectedItem.ToString() != "")
            {

                string temptxt = txtRX.Text;
                temptxt = temptxt.Replace("\r\n", "");
                temptxt = temptxt.Replace(cmbNewline.SelectedItem.ToString(), cmbNewline.SelectedItem.ToString() + "\r\n");
                txtRX.Text = "";
                txtRX.AppendText(temptxt);
            }
            else
            {
                string temptxt = txtRX.Text;
                temptxt = temptxt.Replace("\r\n", "");
                txtRX.Text = "";
                txtRX.AppendText(temptxt);
            }
        }

        /// <summary>
        /// Rebuilds the connection list each time it opens: ports of four USB vendor and product id
        /// pairs get a label prefix, NFCKit converter ports get the converter type, the remaining
        /// system ports are added bare, and then UDP, TCP and SSL.
        /// </summary>
        private void cmbConnection_DropDown(object sender, EventArgs e)
        {
            cmbConnection.Items.Clear();
            // Only ids whose port also appears in GetPortNames are listed, so registry entries for
            // absent devices are left out.
            string[] systemPorts = System.IO.Ports.SerialPort.GetPortNames();
            List<string> tempLPC = ComPortNames("0402", "6001");
            if (tempLPC != null)
            {
                if (tempLPC.Count != 0)
                {
                    foreach (string s in tempLPC)
                    {
                        if (s != null)
                        {
                            foreach (string t in systemPorts)
                            {
                                // When the name has no space, IndexOf returns -1 and Substring(0)
                                // compares the whole name.
                                if (t.Equals(s.Substring(s.IndexOf(' ') + 1)))
                                {
                                    cmbConnection.Items.Add("LPC " + s);
                                }
                            }
                        }
                    }
                }
            }
            List<string> tempCP2102 = ComPortNames("10C4", "EA60");
            if (tempCP2102 != null)
            {
                if (tempCP2102.Count != 0)
                {
                    foreach (string s in tempCP2102)
                    {
                        if (s != null)
                        {
                            foreach (string t in systemPorts)
                            {
                                if (t.Equals(s.Substring(s.IndexOf(' ') + 1)))
                                {
                                    cmbConnection.Items.Add("CP2102 " + s);
                                }
                            }
                        }
                    }
                }
            }
            List<string> tempFT232 = ComPortNames("0403", "6001");
            if (tempFT232 != null)
            {
                if (tempFT232.Count != 0)
                {
                    foreach (string s in tempFT232)
                    {
                        if (s != null)
                        {
                            foreach (string t in systemPorts)
                            {
                                if (t.Equals(s.Substring(s.IndexOf(' ') + 1)))
                                {
                                    cmbConnection.Items.Add("FT232 " + s);
                                }
                            }
                        }
                    }
                }
            }
            List<string> tempNFCKit = ComPortNames("04B4", "0002");
            if (tempNFCKit != null)
            {
                if (tempNFCKit.Count != 0)
                {
                    foreach (string s in tempNFCKit)
                    {
                        if (s != null)
                        {
                            foreach (string t in systemPorts)
                            {
                                if (t.Equals(s.Substring(s.IndexOf(' ') + 1)))
                                {
                                    string converter = "";
                                    // The converter type comes from whichever named device is
                                    // attached, checked in the order SPI, I2C, UART, and the entry
                                    // reads NFCKit_ plus type plus port, such as NFCKit_SPI COM5.
                                    // When no type is found, no entry is added.
                                    if (Win32DeviceMgmt.CheckAttached("NFCKit-Converter-SPI"))
                                    {
                                        converter = "SPI ";
                                    }
                                    else if (Win32DeviceMgmt.CheckAttached("NFCKit-Converter-I2C"))
                                    {
                                        converter = "I2C ";
                                    }
                                    else if (Win32DeviceMgmt.CheckAttached("NFCKit-Converter-UART"))
                                    {
                                        converter = "UART ";
                                    }
                                    if (converter != "")
                                    {
                                        cmbConnection.Items.Add("NFCKit_" + converter + s);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A system port is added bare only if no entry already ends in it after its first
            // space; for NFCKit_SPI COM5 that text is COM5, so COM5 is not listed twice.
            foreach (string t in systemPorts)
            {
                int NotListed = 1;
                foreach (Object o in cmbConnection.Items)
                {
                    if (t.Equals(o.ToString().Substring(o.ToString().IndexOf(' ') + 1)))
                    {
                        NotListed = 0;
                        break;
                    }
                }
                if (NotListed == 1)
                    cmbConnection.Items.Add(t);
            }
            // Network entries always come last in the list.
            cmbConnection.Items.Add("UDP");
            cmbConnection.Items.Add("TCP");
            cmbConnection.Items.Add("SSL");
        }

        /// <summary>
        /// A right-click on the newline combo edits the stored list: on the blank entry it asks for
        /// a new marker, on any other entry it offers to delete it. Either change is saved at once
        /// by StoreFile.
        /// </summary>
        private void cmbNewline_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (cmbNewline.SelectedIndex != 0)
                {
                    if (MessageBox.Show("Do you really want to delete this Element?", "Delete Element", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The list entry is removed by value and the combo item by index;
                        // selecting index 0 first keeps the selection on an item that still
                        // exists, and that change also fires cmbNewline_SelectedIndexChanged,
                        // which removes the reflow.
                        Newline.Remove(cmbNewline.SelectedItem.ToString());
                        int temp = cmbNewline.SelectedIndex;
                        cmbNewline.SelectedIndex = 0;
                        cmbNewline.Items.RemoveAt(temp);
                        StoreFile();
                    }
                }
                else
                {
                    string value = "";
                    if (InputBox("Add Newline Element", "New Element:", ref value) == DialogResult.OK)
                    {
                        // A value already in the list is rejected; the comparison is ordinal and
                        // case-sensitive.
                        foreach (string temp in Newline)
                        {
                            if (String.Equals(temp, value))
                            {
                                MessageBox.Show("Element already exists!");
                                return;
                            }
                        }
                        cmbNewline.Items.Add(value);
                        Newline.Add(value);
                        StoreFile();
                    }
                }
            }
        }

        /// <summary>
        /// Same add and delete handling for the prefix combo and list.
        /// </summary>
        private void cmbPrefix_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (cmbPrefix.SelectedIndex != 0)
                {
                    if (MessageBox.Show("Do you really want to delete this Element?", "Delete Element", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Prefix.Remove(cmbPrefix.SelectedItem.ToString());
                        int temp = cmbPrefix.SelectedIndex;
                        cmbPrefix.SelectedIndex = 0;
                        cmbPrefix.Items.RemoveAt(temp);
                        StoreFile();
                    }
                }
                else
                {
                    string value = "";
                    if (InputBox("Add Prefix Element", "New Element:", ref value) == DialogResult.OK)
                    {
                        foreach (string temp in Prefix)
                        {
                            if (String.Equals(temp, value))
                            {
                                MessageBox.Show("Element already exists!");
                                return;
                            }
                        }
                        cmbPrefix.Items.Add(value);
                        Prefix.Add(value);
                        StoreFile();
                    }
                }
            }
        }

        /// <summary>
        /// Same add and delete handling for the postfix combo and list.
        /// </summary>
        private void cmbPostfix_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (cmbPostfix.SelectedIndex != 0)
                {
                    if (MessageBox.Show("Do you really want to delete this Element?", "Delete Element", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Postfix.Remove(cmbPostfix.SelectedItem.ToString());
                        int temp = cmbPostfix.SelectedIndex;
                        cmbPostfix.SelectedIndex = 0;
                        cmbPostfix.Items.RemoveAt(temp);
                        StoreFile();
                    }

                }
                else
                {
                    string value = "";
                    if (InputBox("Add Postfix Element", "New Element:", ref value) == DialogResult.OK)
                    {
                        foreach (string temp in Postfix)
                        {
                            if (String.Equals(temp, value))
                            {
                                MessageBox.Show("Element already exists!");
                                return;
                            }
                        }
                        cmbPostfix.Items.Add(value);
                        Postfix.Add(value);
                        StoreFile();
                    }
                }
            }
        }

        /// <summary>
        /// A left-click sends macro slot 0 through SendData exactly as stored, without the prefix
        /// and postfix, and an empty slot sends nothing. A right-click edits caption and macro in
        /// MacroInputBox and saves both with StoreFile.
        /// </summary>
        private void btnM1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[0] != null)
                {
                    SendData(ButtonFunction[0]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[0];
                string value1 = btnM1.Text;
                if (MacroInputBox("Button-1-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    // An empty macro clears the slot to null, which also drops it from the
                    // settings file.
                    if (value == "")
                        ButtonFunction[0] = null;
                    else
                        ButtonFunction[0] = value;
                    // An empty caption restores the default label; otherwise it is cut to 8
                    // characters, so Calibrate becomes Calibrat.
                    if (value1 == "")
                    {
                        ButtonName[0] = null;
                        btnM1.Text = "M1";
                    }
                    else
                    {
                        ButtonName[0] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM1.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M2, slot index 1, with the same send and edit handling as btnM1_MouseUp.
        /// </summary>
        private void btnM2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[1] != null)
                {
                    SendData(ButtonFunction[1]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[1];
                string value1 = btnM2.Text;
                if (MacroInputBox("Button-2-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[1] = null;
                    else
                        ButtonFunction[1] = value;
                    if (value1 == "")
                    {
                        ButtonName[1] = null;
                        btnM2.Text = "M2";
                    }
                    else
                    {
                        ButtonName[1] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM2.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M3, slot index 2, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM3_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[2] != null)
                {
                    SendData(ButtonFunction[2]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[2];
                string value1 = btnM3.Text;
                if (MacroInputBox("Button-3-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[2] = null;
                    else
                        ButtonFunction[2] = value;
                    if (value1 == "")
                    {
                        ButtonName[2] = null;
                        btnM3.Text = "M3";
                    }
                    else
                    {
                        ButtonName[2] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM3.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M4, slot index 3, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM4_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[3] != null)
                {
                    SendData(ButtonFunction[3]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[3];
                string value1 = btnM4.Text;
                if (MacroInputBox("Button-4-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[3] = null;
                    else
                        ButtonFunction[3] = value;
                    if (value1 == "")
                    {
                        ButtonName[3] = null;
                        btnM4.Text = "M4";
                    }
                    else
                    {
                        ButtonName[3] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM4.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M5, slot index 4, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM5_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[4] != null)
                {
                    SendData(ButtonFunction[4]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[4];
                string value1 = btnM5.Text;
                if (MacroInputBox("Button-5-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[4] = null;
                    else
                        ButtonFunction[4] = value;
                    if (value1 == "")
                    {
                        ButtonName[4] = null;
                        btnM5.Text = "M5";
                    }
                    else
                    {
                        ButtonName[4] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM5.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M6, slot index 5, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM6_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[5] != null)
                {
                    SendData(ButtonFunction[5]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[5];
                string value1 = btnM6.Text;
                if (MacroInputBox("Button-6-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[5] = null;
                    else
                        ButtonFunction[5] = value;
                    if (value1 == "")
                    {
                        ButtonName[5] = null;
                        btnM6.Text = "M6";
                    }
                    else
                    {
                        ButtonName[5] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM6.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M7, slot index 6, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM7_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[6] != null)
                {
                    SendData(ButtonFunction[6]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[6];
                string value1 = btnM7.Text;
                if (MacroInputBox("Button-7-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[6] = null;
                    else
                        ButtonFunction[6] = value;
                    if (value1 == "")
                    {
                        ButtonName[6] = null;
                        btnM7.Text = "M7";
                    }
                    else
                    {
                        ButtonName[6] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM7.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M8, slot index 7, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM8_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[7] != null)
                {
                    SendData(ButtonFunction[7]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[7];
                string value1 = btnM8.Text;
                if (MacroInputBox("Button-8-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[7] = null;
                    else
                        ButtonFunction[7] = value;
                    if (value1 == "")
                    {
                        ButtonName[7] = null;
                        btnM8.Text = "M8";
                    }
                    else
                    {
                        ButtonName[7] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM8.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M9, slot index 8, the last one stored under a one-digit tag.
        /// </summary>
        private void btnM9_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[8] != null)
                {
                    SendData(ButtonFunction[8]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[8];
                string value1 = btnM9.Text;
                if (MacroInputBox("Button-9-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[8] = null;
                    else
                        ButtonFunction[8] = value;
                    if (value1 == "")
                    {
                        ButtonName[8] = null;
                        btnM9.Text = "M9";
                    }
                    else
                    {
                        ButtonName[8] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM9.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M10, slot index 9, the first one whose tags carry a two-digit number; otherwise
        /// handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM10_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[9] != null)
                {
                    SendData(ButtonFunction[9]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[9];
                string value1 = btnM10.Text;
                if (MacroInputBox("Button-10-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[9] = null;
                    else
                        ButtonFunction[9] = value;
                    if (value1 == "")
                    {
                        ButtonName[9] = null;
                        btnM10.Text = "M10";
                    }
                    else
                    {
                        ButtonName[9] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM10.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M11, slot index 10, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM11_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[10] != null)
                {
                    SendData(ButtonFunction[10]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[10];
                string value1 = btnM11.Text;
                if (MacroInputBox("Button-11-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[10] = null;
                    else
                        ButtonFunction[10] = value;
                    if (value1 == "")
                    {
                        ButtonName[10] = null;
                        btnM11.Text = "M11";
                    }
                    else
                    {
                        ButtonName[10] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM11.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M12, slot index 11, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM12_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[11] != null)
                {
                    SendData(ButtonFunction[11]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[11];
                string value1 = btnM12.Text;
                if (MacroInputBox("Button-12-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[11] = null;
                    else
                        ButtonFunction[11] = value;
                    if (value1 == "")
                    {
                        ButtonName[11] = null;
                        btnM12.Text = "M12";
                    }
                    else
                    {
                        ButtonName[11] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM12.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M13, slot index 12, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM13_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[12] != null)
                {
                    SendData(ButtonFunction[12]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[12];
                string value1 = btnM13.Text;
                if (MacroInputBox("Button-13-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[12] = null;
                    else
                        ButtonFunction[12] = value;
                    if (value1 == "")
                    {
                        ButtonName[12] = null;
                        btnM13.Text = "M13";
                    }
                    else
                    {
                        ButtonName[12] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM13.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M14, slot index 13, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM14_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[13] != null)
                {
                    SendData(ButtonFunction[13]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[13];
                string value1 = btnM14.Text;
                if (MacroInputBox("Button-14-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[13] = null;
                    else
                        ButtonFunction[13] = value;
                    if (value1 == "")
                    {
                        ButtonName[13] = null;
                        btnM14.Text = "M14";
                    }
                    else
                    {
                        ButtonName[13] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM14.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M15, slot index 14, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM15_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[14] != null)
                {
                    SendData(ButtonFunction[14]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[14];
                string value1 = btnM15.Text;
                if (MacroInputBox("Button-15-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[14] = null;
                    else
                        ButtonFunction[14] = value;
                    if (value1 == "")
                    {
                        ButtonName[14] = null;
                        btnM15.Text = "M15";
                    }
                    else
                    {
                        ButtonName[14] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM15.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M16, slot index 15, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM16_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[15] != null)
                {
                    SendData(ButtonFunction[15]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[15];
                string value1 = btnM16.Text;
                if (MacroInputBox("Button-16-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[15] = null;
                    else
                        ButtonFunction[15] = value;
                    if (value1 == "")
                    {
                        ButtonName[15] = null;
                        btnM16.Text = "M16";
                    }
                    else
                    {
                        ButtonName[15] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM16.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M17, slot index 16, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM17_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[16] != null)
                {
                    SendData(ButtonFunction[16]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[16];
                string value1 = btnM17.Text;
                if (MacroInputBox("Button-17-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[16] = null;
                    else
                        ButtonFunction[16] = value;
                    if (value1 == "")
                    {
                        ButtonName[16] = null;
                        btnM17.Text = "M17";
                    }
                    else
                    {
                        ButtonName[16] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM17.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M18, slot index 17, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM18_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[17] != null)
                {
                    SendData(ButtonFunction[17]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[17];
                string value1 = btnM18.Text;
                if (MacroInputBox("Button-18-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[17] = null;
                    else
                        ButtonFunction[17] = value;
                    if (value1 == "")
                    {
                        ButtonName[17] = null;
                        btnM18.Text = "M18";
                    }
                    else
                    {
                        ButtonName[17] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM18.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M19, slot index 18, handled as in btnM1_MouseUp.
        /// </summary>
        private void btnM19_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[18] != null)
                {
                    SendData(ButtonFunction[18]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[18];
                string value1 = btnM19.Text;
                if (MacroInputBox("Button-19-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[18] = null;
                    else
                        ButtonFunction[18] = value;
                    if (value1 == "")
                    {
                        ButtonName[18] = null;
                        btnM19.Text = "M19";
                    }
                    else
                    {
                        ButtonName[18] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM19.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Button M20, slot index 19, the last entry of ButtonFunction and ButtonName.
        /// </summary>
        private void btnM20_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ButtonFunction[19] != null)
                {
                    SendData(ButtonFunction[19]);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                string value = ButtonFunction[19];
                string value1 = btnM20.Text;
                if (MacroInputBox("Button-20-Macro", "Current Name:", ref value1, "Current Macro:", ref value) == DialogResult.OK)
                {
                    if (value == "")
                        ButtonFunction[19] = null;
                    else
                        ButtonFunction[19] = value;
                    if (value1 == "")
                    {
                        ButtonName[19] = null;
                        btnM20.Text = "M20";
                    }
                    else
                    {
                        ButtonName[19] = value1.Substring(0, Math.Min(8, value1.Length));
                        btnM20.Text = value1.Substring(0, Math.Min(8, value1.Length));
                    }
                    StoreFile();
                }
            }
        }

        /// <summary>
        /// Keep-alive for the TLS mode, running every 2000 ms on the UI thread: a zero-length write
        /// and flush go through the stream. Any failure is taken as a lost connection and closes
        /// both objects, resetting the UI, the lock and the timer the way a disconnect does.
        /// </summary>
        private void SSLTmr_Tick(object sender, EventArgs e)
        {
            try
            {
                do { } while (SSLStreamLock);
                SSLStreamLock = true;
                // Encoding an empty string gives a zero-length array, so nothing reaches the
                // device.
                byte[] mybyte = Encoding.ASCII.GetBytes("");
                ssl.Write(mybyte);
                ssl.Flush();
                SSLStreamLock = false;
            }
            catch
            {
                ssl.Close();
                tcp_ssl.Close();
                connected = (int)Connection.NotConnected;
                cmbConnection.Enabled = true;
                btnConnect.Text = "Connect";
                SSLStreamLock = false;
                SSLTmr.Enabled = false;
            }
        }

        /// <summary>
        /// Starts a firmware update: once a .bin file is picked, FlashPath and FlashOn arm WndProc,
        /// and FM followed by CR LF is sent to the device. Cancelling clears FlashPath and sends
        /// nothing.
        /// </summary>
        private void btnELNEDEXFlash_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "bin files (*.bin)|*.bin";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // CheckFileExists is the dialog option, on by default, that makes it accept only
                // existing files.
                if (openFileDialog1.CheckFileExists)
                {
                    FlashPath = openFileDialog1.FileName;
                    FlashOn = true;
                }
                else
                {
                    FlashPath = "";
                    return;
                }
            }
            else
            {
                FlashPath = "";
                return;
            }

            // CR and LF here are real characters already, which ToUnEscapeString leaves unchanged;
            // nothing is sent when no transport is open.
            SendData("FM\r\n");
        }

        /// <summary>
        /// Watches device-change messages after normal processing; while armed, each device arrival
        /// scans all drives for a ready removable volume whose label contains both CRP and ENABLD,
        /// and copies the chosen file onto it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Base processing runs first, so the form handles every message as usual.
            base.WndProc(ref m);

            if (m.Msg == WM_DEVICECHANGE)
            {
                if ((int)m.WParam == DBT_DEVICEARRIVAL)
                {
                    if (FlashOn)
                    {
                        try
                        {
                            DriveInfo[] drives = DriveInfo.GetDrives();
                            foreach (DriveInfo drive in drives)
                            {
                                // All conditions must hold together, so drives that are not ready,
                                // not removable or differently labelled are passed over, and an
                                // empty FlashPath matches none.
                                if (drive.IsReady && drive.DriveType == DriveType.Removable && drive.VolumeLabel.Contains("CRP") && drive.VolumeLabel.Contains("ENABLD") && FlashPath != "")
                                {
                                    // Any existing firmware.bin is deleted first, since File.Copy
                                    // without overwrite fails when the target exists.
                                    File.Delete(drive.Name + "/firmware.bin");
                                    File.Copy(FlashPath, drive.Name + "/firmware.bin");
                                    // A drive name such as E:\ is cut to E: for
                                    // RemoveDriveTools.RemoveDrive.
                                    RemoveDriveTools.RemoveDrive(drive.Name.Substring(0, 2));
                                    FlashOn = false;
                                    MessageBox.Show("Flashing of: " + FlashPath + " Successful!");
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // An exception anywhere in the scan, delete, copy or removal ends it
                            // with a single failure message.
                            MessageBox.Show("Flashing of: " + FlashPath + "NOT Successful!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a drive mask to a letter by counting how often it can be halved: mask 8 gives pom
        /// 4, which reaches 0 through 2 and 1 in three steps, so cnt is 3 and the letter is D. With
        /// several bits set the highest one decides, mask 0 gives A, and a position past Z gives a
        /// question mark.
        /// </summary>
        private static char DriveMaskToLetter(int mask)
        {
            char letter;
            string drives = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            //1 = A
            //2 = B
            //4 = C...
            int cnt = 0;
            int pom = mask / 2;
            while (pom != 0)
            {    // while there is any bit set in mask
                 // shift bit right
                pom = pom / 2;
                cnt++;
            }

            if (cnt < drives.Length)
                letter = drives[cnt];
            else
                letter = '?';

            return letter;
        }
    }
}
