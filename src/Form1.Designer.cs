namespace ZaldaTro
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtRX = new System.Windows.Forms.TextBox();
            this.cmsRX = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyASCII = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyASCIIEscaped = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyHEX = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyHEXns = new System.Windows.Forms.ToolStripMenuItem();
            this.txtTX = new System.Windows.Forms.TextBox();
            this.cmbPrefix = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPostfix = new System.Windows.Forms.ComboBox();
            this.btnM1 = new System.Windows.Forms.Button();
            this.btnM2 = new System.Windows.Forms.Button();
            this.btnM3 = new System.Windows.Forms.Button();
            this.btnM4 = new System.Windows.Forms.Button();
            this.btnM5 = new System.Windows.Forms.Button();
            this.btnM6 = new System.Windows.Forms.Button();
            this.btnM7 = new System.Windows.Forms.Button();
            this.btnM8 = new System.Windows.Forms.Button();
            this.btnM9 = new System.Windows.Forms.Button();
            this.btnM19 = new System.Windows.Forms.Button();
            this.btnM18 = new System.Windows.Forms.Button();
            this.btnM17 = new System.Windows.Forms.Button();
            this.btnM16 = new System.Windows.Forms.Button();
            this.btnM15 = new System.Windows.Forms.Button();
            this.btnM14 = new System.Windows.Forms.Button();
            this.btnM13 = new System.Windows.Forms.Button();
            this.btnM12 = new System.Windows.Forms.Button();
            this.btnM11 = new System.Windows.Forms.Button();
            this.btnM10 = new System.Windows.Forms.Button();
            this.btnM20 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbConnection = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbNewline = new System.Windows.Forms.ComboBox();
            this.btnClearTX = new System.Windows.Forms.Button();
            this.btnClearRX = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.chkHex = new System.Windows.Forms.CheckBox();
            this.chkRXHexView = new System.Windows.Forms.CheckBox();
            this.SSLTmr = new System.Windows.Forms.Timer(this.components);
            this.lblRXCount = new System.Windows.Forms.Label();
            this.lblTXCount = new System.Windows.Forms.Label();
            this.btnELNEDEXFlash = new System.Windows.Forms.Button();
            this.cmsRX.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "RX-Data";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 206);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "TX-Data";
            // 
            // txtSend
            // 
            this.txtSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSend.Location = new System.Drawing.Point(16, 170);
            this.txtSend.Name = "txtSend";
            this.txtSend.Size = new System.Drawing.Size(625, 20);
            this.txtSend.TabIndex = 2;
            this.txtSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSend_KeyDown);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(647, 170);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtRX
            // 
            this.txtRX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRX.ContextMenuStrip = this.cmsRX;
            this.txtRX.Location = new System.Drawing.Point(15, 61);
            this.txtRX.Multiline = true;
            this.txtRX.Name = "txtRX";
            this.txtRX.ReadOnly = true;
            this.txtRX.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRX.Size = new System.Drawing.Size(626, 91);
            this.txtRX.TabIndex = 4;
            // 
            // cmsRX
            // 
            this.cmsRX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyASCII,
            this.CopyASCIIEscaped,
            this.CopyHEX,
            this.CopyHEXns});
            this.cmsRX.Name = "cmsRX";
            this.cmsRX.Size = new System.Drawing.Size(198, 92);
            this.cmsRX.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsRX_ItemClicked);
            // 
            // CopyASCII
            // 
            this.CopyASCII.Name = "CopyASCII";
            this.CopyASCII.Size = new System.Drawing.Size(197, 22);
            this.CopyASCII.Text = "Copy ASCII";
            // 
            // CopyASCIIEscaped
            // 
            this.CopyASCIIEscaped.Name = "CopyASCIIEscaped";
            this.CopyASCIIEscaped.Size = new System.Drawing.Size(197, 22);
            this.CopyASCIIEscaped.Text = "Copy ASCII Escaped";
            // 
            // CopyHEX
            // 
            this.CopyHEX.Name = "CopyHEX";
            this.CopyHEX.Size = new System.Drawing.Size(197, 22);
            this.CopyHEX.Text = "Copy HEX";
            // 
            // CopyHEXns
            // 
            this.CopyHEXns.Name = "CopyHEXns";
            this.CopyHEXns.Size = new System.Drawing.Size(197, 22);
            this.CopyHEXns.Text = "Copy HEX no Seperator";
            // 
            // txtTX
            // 
            this.txtTX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTX.Location = new System.Drawing.Point(17, 222);
            this.txtTX.Multiline = true;
            this.txtTX.Name = "txtTX";
            this.txtTX.ReadOnly = true;
            this.txtTX.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTX.Size = new System.Drawing.Size(626, 82);
            this.txtTX.TabIndex = 5;
            // 
            // cmbPrefix
            // 
            this.cmbPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrefix.FormattingEnabled = true;
            this.cmbPrefix.Location = new System.Drawing.Point(390, 24);
            this.cmbPrefix.Name = "cmbPrefix";
            this.cmbPrefix.Size = new System.Drawing.Size(121, 21);
            this.cmbPrefix.TabIndex = 6;
            this.cmbPrefix.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbPrefix_MouseUp);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(387, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "TX-Prefix";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(517, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "TX-Postfix";
            // 
            // cmbPostfix
            // 
            this.cmbPostfix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPostfix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPostfix.FormattingEnabled = true;
            this.cmbPostfix.Location = new System.Drawing.Point(520, 24);
            this.cmbPostfix.Name = "cmbPostfix";
            this.cmbPostfix.Size = new System.Drawing.Size(121, 21);
            this.cmbPostfix.TabIndex = 8;
            this.cmbPostfix.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbPostfix_MouseUp);
            // 
            // btnM1
            // 
            this.btnM1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM1.Location = new System.Drawing.Point(739, 22);
            this.btnM1.Name = "btnM1";
            this.btnM1.Size = new System.Drawing.Size(75, 23);
            this.btnM1.TabIndex = 10;
            this.btnM1.Text = "M1";
            this.btnM1.UseVisualStyleBackColor = true;
            this.btnM1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM1_MouseUp);
            // 
            // btnM2
            // 
            this.btnM2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM2.Location = new System.Drawing.Point(739, 51);
            this.btnM2.Name = "btnM2";
            this.btnM2.Size = new System.Drawing.Size(75, 23);
            this.btnM2.TabIndex = 11;
            this.btnM2.Text = "M2";
            this.btnM2.UseVisualStyleBackColor = true;
            this.btnM2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM2_MouseUp);
            // 
            // btnM3
            // 
            this.btnM3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM3.Location = new System.Drawing.Point(739, 80);
            this.btnM3.Name = "btnM3";
            this.btnM3.Size = new System.Drawing.Size(75, 23);
            this.btnM3.TabIndex = 12;
            this.btnM3.Text = "M3";
            this.btnM3.UseVisualStyleBackColor = true;
            this.btnM3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM3_MouseUp);
            // 
            // btnM4
            // 
            this.btnM4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM4.Location = new System.Drawing.Point(739, 109);
            this.btnM4.Name = "btnM4";
            this.btnM4.Size = new System.Drawing.Size(75, 23);
            this.btnM4.TabIndex = 13;
            this.btnM4.Text = "M4";
            this.btnM4.UseVisualStyleBackColor = true;
            this.btnM4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM4_MouseUp);
            // 
            // btnM5
            // 
            this.btnM5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM5.Location = new System.Drawing.Point(739, 138);
            this.btnM5.Name = "btnM5";
            this.btnM5.Size = new System.Drawing.Size(75, 23);
            this.btnM5.TabIndex = 14;
            this.btnM5.Text = "M5";
            this.btnM5.UseVisualStyleBackColor = true;
            this.btnM5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM5_MouseUp);
            // 
            // btnM6
            // 
            this.btnM6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM6.Location = new System.Drawing.Point(739, 167);
            this.btnM6.Name = "btnM6";
            this.btnM6.Size = new System.Drawing.Size(75, 23);
            this.btnM6.TabIndex = 15;
            this.btnM6.Text = "M6";
            this.btnM6.UseVisualStyleBackColor = true;
            this.btnM6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM6_MouseUp);
            // 
            // btnM7
            // 
            this.btnM7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM7.Location = new System.Drawing.Point(739, 196);
            this.btnM7.Name = "btnM7";
            this.btnM7.Size = new System.Drawing.Size(75, 23);
            this.btnM7.TabIndex = 16;
            this.btnM7.Text = "M7";
            this.btnM7.UseVisualStyleBackColor = true;
            this.btnM7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM7_MouseUp);
            // 
            // btnM8
            // 
            this.btnM8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM8.Location = new System.Drawing.Point(739, 225);
            this.btnM8.Name = "btnM8";
            this.btnM8.Size = new System.Drawing.Size(75, 23);
            this.btnM8.TabIndex = 17;
            this.btnM8.Text = "M8";
            this.btnM8.UseVisualStyleBackColor = true;
            this.btnM8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM8_MouseUp);
            // 
            // btnM9
            // 
            this.btnM9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM9.Location = new System.Drawing.Point(739, 254);
            this.btnM9.Name = "btnM9";
            this.btnM9.Size = new System.Drawing.Size(75, 23);
            this.btnM9.TabIndex = 18;
            this.btnM9.Text = "M9";
            this.btnM9.UseVisualStyleBackColor = true;
            this.btnM9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM9_MouseUp);
            // 
            // btnM19
            // 
            this.btnM19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM19.Location = new System.Drawing.Point(820, 254);
            this.btnM19.Name = "btnM19";
            this.btnM19.Size = new System.Drawing.Size(75, 23);
            this.btnM19.TabIndex = 27;
            this.btnM19.Text = "M19";
            this.btnM19.UseVisualStyleBackColor = true;
            this.btnM19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM19_MouseUp);
            // 
            // btnM18
            // 
            this.btnM18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM18.Location = new System.Drawing.Point(820, 225);
            this.btnM18.Name = "btnM18";
            this.btnM18.Size = new System.Drawing.Size(75, 23);
            this.btnM18.TabIndex = 26;
            this.btnM18.Text = "M18";
            this.btnM18.UseVisualStyleBackColor = true;
            this.btnM18.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM18_MouseUp);
            // 
            // btnM17
            // 
            this.btnM17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM17.Location = new System.Drawing.Point(820, 196);
            this.btnM17.Name = "btnM17";
            this.btnM17.Size = new System.Drawing.Size(75, 23);
            this.btnM17.TabIndex = 25;
            this.btnM17.Text = "M17";
            this.btnM17.UseVisualStyleBackColor = true;
            this.btnM17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM17_MouseUp);
            // 
            // btnM16
            // 
            this.btnM16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM16.Location = new System.Drawing.Point(820, 167);
            this.btnM16.Name = "btnM16";
            this.btnM16.Size = new System.Drawing.Size(75, 23);
            this.btnM16.TabIndex = 24;
            this.btnM16.Text = "M16";
            this.btnM16.UseVisualStyleBackColor = true;
            this.btnM16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM16_MouseUp);
            // 
            // btnM15
            // 
            this.btnM15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM15.Location = new System.Drawing.Point(820, 138);
            this.btnM15.Name = "btnM15";
            this.btnM15.Size = new System.Drawing.Size(75, 23);
            this.btnM15.TabIndex = 23;
            this.btnM15.Text = "M15";
            this.btnM15.UseVisualStyleBackColor = true;
            this.btnM15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM15_MouseUp);
            // 
            // btnM14
            // 
            this.btnM14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM14.Location = new System.Drawing.Point(820, 109);
            this.btnM14.Name = "btnM14";
            this.btnM14.Size = new System.Drawing.Size(75, 23);
            this.btnM14.TabIndex = 22;
            this.btnM14.Text = "M14";
            this.btnM14.UseVisualStyleBackColor = true;
            this.btnM14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM14_MouseUp);
            // 
            // btnM13
            // 
            this.btnM13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM13.Location = new System.Drawing.Point(820, 80);
            this.btnM13.Name = "btnM13";
            this.btnM13.Size = new System.Drawing.Size(75, 23);
            this.btnM13.TabIndex = 21;
            this.btnM13.Text = "M13";
            this.btnM13.UseVisualStyleBackColor = true;
            this.btnM13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM13_MouseUp);
            // 
            // btnM12
            // 
            this.btnM12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM12.Location = new System.Drawing.Point(820, 51);
            this.btnM12.Name = "btnM12";
            this.btnM12.Size = new System.Drawing.Size(75, 23);
            this.btnM12.TabIndex = 20;
            this.btnM12.Text = "M12";
            this.btnM12.UseVisualStyleBackColor = true;
            this.btnM12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM12_MouseUp);
            // 
            // btnM11
            // 
            this.btnM11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM11.Location = new System.Drawing.Point(820, 22);
            this.btnM11.Name = "btnM11";
            this.btnM11.Size = new System.Drawing.Size(75, 23);
            this.btnM11.TabIndex = 19;
            this.btnM11.Text = "M11";
            this.btnM11.UseVisualStyleBackColor = true;
            this.btnM11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM11_MouseUp);
            // 
            // btnM10
            // 
            this.btnM10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM10.Location = new System.Drawing.Point(739, 283);
            this.btnM10.Name = "btnM10";
            this.btnM10.Size = new System.Drawing.Size(75, 23);
            this.btnM10.TabIndex = 28;
            this.btnM10.Text = "M10";
            this.btnM10.UseVisualStyleBackColor = true;
            this.btnM10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM10_MouseUp);
            // 
            // btnM20
            // 
            this.btnM20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM20.Location = new System.Drawing.Point(820, 283);
            this.btnM20.Name = "btnM20";
            this.btnM20.Size = new System.Drawing.Size(75, 23);
            this.btnM20.TabIndex = 29;
            this.btnM20.Text = "M20";
            this.btnM20.UseVisualStyleBackColor = true;
            this.btnM20.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnM20_MouseUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Connection";
            // 
            // cmbConnection
            // 
            this.cmbConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnection.FormattingEnabled = true;
            this.cmbConnection.Location = new System.Drawing.Point(15, 24);
            this.cmbConnection.Name = "cmbConnection";
            this.cmbConnection.Size = new System.Drawing.Size(121, 21);
            this.cmbConnection.TabIndex = 30;
            this.cmbConnection.DropDown += new System.EventHandler(this.cmbConnection_DropDown);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(155, 24);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 32;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Newline";
            // 
            // cmbNewline
            // 
            this.cmbNewline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNewline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewline.FormattingEnabled = true;
            this.cmbNewline.Location = new System.Drawing.Point(263, 24);
            this.cmbNewline.Name = "cmbNewline";
            this.cmbNewline.Size = new System.Drawing.Size(121, 21);
            this.cmbNewline.TabIndex = 33;
            this.cmbNewline.SelectedIndexChanged += new System.EventHandler(this.cmbNewline_SelectedIndexChanged);
            this.cmbNewline.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbNewline_MouseUp);
            // 
            // btnClearTX
            // 
            this.btnClearTX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearTX.Location = new System.Drawing.Point(647, 222);
            this.btnClearTX.Name = "btnClearTX";
            this.btnClearTX.Size = new System.Drawing.Size(75, 23);
            this.btnClearTX.TabIndex = 35;
            this.btnClearTX.Text = "Clear TX";
            this.btnClearTX.UseVisualStyleBackColor = true;
            this.btnClearTX.Click += new System.EventHandler(this.btnClearTX_Click);
            // 
            // btnClearRX
            // 
            this.btnClearRX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearRX.Location = new System.Drawing.Point(647, 61);
            this.btnClearRX.Name = "btnClearRX";
            this.btnClearRX.Size = new System.Drawing.Size(75, 23);
            this.btnClearRX.TabIndex = 36;
            this.btnClearRX.Text = "Clear RX";
            this.btnClearRX.UseVisualStyleBackColor = true;
            this.btnClearRX.Click += new System.EventHandler(this.btnClearRX_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 316);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(903, 22);
            this.statusStrip1.TabIndex = 37;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // chkHex
            // 
            this.chkHex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkHex.AutoSize = true;
            this.chkHex.Location = new System.Drawing.Point(649, 251);
            this.chkHex.Name = "chkHex";
            this.chkHex.Size = new System.Drawing.Size(68, 17);
            this.chkHex.TabIndex = 38;
            this.chkHex.Text = "HexView";
            this.chkHex.UseVisualStyleBackColor = true;
            this.chkHex.CheckedChanged += new System.EventHandler(this.chkHex_CheckedChanged);
            // 
            // chkRXHexView
            // 
            this.chkRXHexView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRXHexView.AutoSize = true;
            this.chkRXHexView.Location = new System.Drawing.Point(649, 90);
            this.chkRXHexView.Name = "chkRXHexView";
            this.chkRXHexView.Size = new System.Drawing.Size(68, 17);
            this.chkRXHexView.TabIndex = 39;
            this.chkRXHexView.Text = "HexView";
            this.chkRXHexView.UseVisualStyleBackColor = true;
            this.chkRXHexView.CheckedChanged += new System.EventHandler(this.chkRXHexView_CheckedChanged);
            // 
            // SSLTmr
            // 
            this.SSLTmr.Interval = 2000;
            this.SSLTmr.Tick += new System.EventHandler(this.SSLTmr_Tick);
            // 
            // lblRXCount
            // 
            this.lblRXCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRXCount.AutoSize = true;
            this.lblRXCount.Location = new System.Drawing.Point(593, 46);
            this.lblRXCount.Name = "lblRXCount";
            this.lblRXCount.Size = new System.Drawing.Size(13, 13);
            this.lblRXCount.TabIndex = 41;
            this.lblRXCount.Text = "0";
            // 
            // lblTXCount
            // 
            this.lblTXCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTXCount.AutoSize = true;
            this.lblTXCount.Location = new System.Drawing.Point(596, 206);
            this.lblTXCount.Name = "lblTXCount";
            this.lblTXCount.Size = new System.Drawing.Size(13, 13);
            this.lblTXCount.TabIndex = 42;
            this.lblTXCount.Text = "0";
            // 
            // btnELNEDEXFlash
            // 
            this.btnELNEDEXFlash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnELNEDEXFlash.Location = new System.Drawing.Point(647, 22);
            this.btnELNEDEXFlash.Name = "btnELNEDEXFlash";
            this.btnELNEDEXFlash.Size = new System.Drawing.Size(75, 23);
            this.btnELNEDEXFlash.TabIndex = 43;
            this.btnELNEDEXFlash.Text = "UpdateFlash";
            this.btnELNEDEXFlash.UseVisualStyleBackColor = true;
            this.btnELNEDEXFlash.Click += new System.EventHandler(this.btnELNEDEXFlash_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 338);
            this.Controls.Add(this.btnELNEDEXFlash);
            this.Controls.Add(this.lblTXCount);
            this.Controls.Add(this.lblRXCount);
            this.Controls.Add(this.chkRXHexView);
            this.Controls.Add(this.chkHex);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnClearRX);
            this.Controls.Add(this.btnClearTX);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbNewline);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbConnection);
            this.Controls.Add(this.btnM20);
            this.Controls.Add(this.btnM10);
            this.Controls.Add(this.btnM19);
            this.Controls.Add(this.btnM18);
            this.Controls.Add(this.btnM17);
            this.Controls.Add(this.btnM16);
            this.Controls.Add(this.btnM15);
            this.Controls.Add(this.btnM14);
            this.Controls.Add(this.btnM13);
            this.Controls.Add(this.btnM12);
            this.Controls.Add(this.btnM11);
            this.Controls.Add(this.btnM9);
            this.Controls.Add(this.btnM8);
            this.Controls.Add(this.btnM7);
            this.Controls.Add(this.btnM6);
            this.Controls.Add(this.btnM5);
            this.Controls.Add(this.btnM4);
            this.Controls.Add(this.btnM3);
            this.Controls.Add(this.btnM2);
            this.Controls.Add(this.btnM1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPostfix);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbPrefix);
            this.Controls.Add(this.txtTX);
            this.Controls.Add(this.txtRX);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtSend);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZaldaTro           © BRIRORA 2V1          http://www.vendor.example";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.cmsRX.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtRX;
        private System.Windows.Forms.TextBox txtTX;
        private System.Windows.Forms.ComboBox cmbPrefix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPostfix;
        private System.Windows.Forms.Button btnM1;
        private System.Windows.Forms.Button btnM2;
        private System.Windows.Forms.Button btnM3;
        private System.Windows.Forms.Button btnM4;
        private System.Windows.Forms.Button btnM5;
        private System.Windows.Forms.Button btnM6;
        private System.Windows.Forms.Button btnM7;
        private System.Windows.Forms.Button btnM8;
        private System.Windows.Forms.Button btnM9;
        private System.Windows.Forms.Button btnM19;
        private System.Windows.Forms.Button btnM18;
        private System.Windows.Forms.Button btnM17;
        private System.Windows.Forms.Button btnM16;
        private System.Windows.Forms.Button btnM15;
        private System.Windows.Forms.Button btnM14;
        private System.Windows.Forms.Button btnM13;
        private System.Windows.Forms.Button btnM12;
        private System.Windows.Forms.Button btnM11;
        private System.Windows.Forms.Button btnM10;
        private System.Windows.Forms.Button btnM20;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbConnection;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbNewline;
        private System.Windows.Forms.Button btnClearTX;
        private System.Windows.Forms.Button btnClearRX;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.CheckBox chkHex;
        private System.Windows.Forms.CheckBox chkRXHexView;
        private System.Windows.Forms.Timer SSLTmr;
        private System.Windows.Forms.ContextMenuStrip cmsRX;
        private System.Windows.Forms.ToolStripMenuItem CopyASCII;
        private System.Windows.Forms.ToolStripMenuItem CopyASCIIEscaped;
        private System.Windows.Forms.ToolStripMenuItem CopyHEX;
        private System.Windows.Forms.ToolStripMenuItem CopyHEXns;
        private System.Windows.Forms.Label lblRXCount;
        private System.Windows.Forms.Label lblTXCount;
        private System.Windows.Forms.Button btnELNEDEXFlash;
    }
}
