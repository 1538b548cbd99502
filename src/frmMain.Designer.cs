using Microsoft.VisualBasic.CompilerServices;

namespace IxdaFen
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            tsMain = new System.Windows.Forms.ToolStrip();
            tsbSrchAll = new System.Windows.Forms.ToolStripButton();
            tsbSet = new System.Windows.Forms.ToolStripButton();
            tsbUpload = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsbFactory = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            tsbPing = new System.Windows.Forms.ToolStripButton();
            tsbFirewall = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsbExit = new System.Windows.Forms.ToolStripButton();
            sfd = new System.Windows.Forms.SaveFileDialog();
            tmrSearch = new System.Windows.Forms.Timer(components);
            tmrSet = new System.Windows.Forms.Timer(components);
            tp = new System.Windows.Forms.ToolTip(components);
            ofd = new System.Windows.Forms.OpenFileDialog();
            chkClrNd = new System.Windows.Forms.CheckBox();
            tc = new System.Windows.Forms.TabControl();
            tpNet = new System.Windows.Forms.TabPage();
            GroupBox5 = new System.Windows.Forms.GroupBox();
            cboFlow = new System.Windows.Forms.ComboBox();
            cboStopBit = new System.Windows.Forms.ComboBox();
            cboParity = new System.Windows.Forms.ComboBox();
            cboDataBit = new System.Windows.Forms.ComboBox();
            cboBaud = new System.Windows.Forms.ComboBox();
            Label18 = new System.Windows.Forms.Label();
            Label17 = new System.Windows.Forms.Label();
            Label16 = new System.Windows.Forms.Label();
            Label15 = new System.Windows.Forms.Label();
            Label14 = new System.Windows.Forms.Label();
            GroupBox13 = new System.Windows.Forms.GroupBox();
            rbAdHoc = new System.Windows.Forms.RadioButton();
            rbInfra = new System.Windows.Forms.RadioButton();
            GroupBox2 = new System.Windows.Forms.GroupBox();
            txtRp = new System.Windows.Forms.TextBox();
            Label8 = new System.Windows.Forms.Label();
            txtRIP = new System.Windows.Forms.TextBox();
            Label7 = new System.Windows.Forms.Label();
            rbUdp = new System.Windows.Forms.RadioButton();
            rbServer = new System.Windows.Forms.RadioButton();
            rbClient = new System.Windows.Forms.RadioButton();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            txtDNS2 = new System.Windows.Forms.TextBox();
            Label5 = new System.Windows.Forms.Label();
            Label28 = new System.Windows.Forms.Label();
            txtLP = new System.Windows.Forms.TextBox();
            Label13 = new System.Windows.Forms.Label();
            txtDNS1 = new System.Windows.Forms.TextBox();
            txtGw = new System.Windows.Forms.TextBox();
            txtSubnet = new System.Windows.Forms.TextBox();
            txtLIP = new System.Windows.Forms.TextBox();
            Label4 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            rbStatic = new System.Windows.Forms.RadioButton();
            rbDHCP = new System.Windows.Forms.RadioButton();
            tpWifi = new System.Windows.Forms.TabPage();
            GroupBox16 = new System.Windows.Forms.GroupBox();
            txtEapPwd = new System.Windows.Forms.TextBox();
            txtEapUsername = new System.Windows.Forms.TextBox();
            cboEapInnerAuth = new System.Windows.Forms.ComboBox();
            cboEapOuterAuth = new System.Windows.Forms.ComboBox();
            Label52 = new System.Windows.Forms.Label();
            Label51 = new System.Windows.Forms.Label();
            Label50 = new System.Windows.Forms.Label();
            Label49 = new System.Windows.Forms.Label();
            GroupBox15 = new System.Windows.Forms.GroupBox();
            txtWEP4 = new System.Windows.Forms.TextBox();
            txtWEP3 = new System.Windows.Forms.TextBox();
            txtWEP2 = new System.Windows.Forms.TextBox();
            txtWEP1 = new System.Windows.Forms.TextBox();
            Label48 = new System.Windows.Forms.Label();
            Label47 = new System.Windows.Forms.Label();
            Label46 = new System.Windows.Forms.Label();
            Label45 = new System.Windows.Forms.Label();
            txtWPA = new System.Windows.Forms.TextBox();
            Label44 = new System.Windows.Forms.Label();
            cboAuth = new System.Windows.Forms.ComboBox();
            Label43 = new System.Windows.Forms.Label();
            gbApScan = new System.Windows.Forms.GroupBox();
            btnSetAutoAP = new System.Windows.Forms.Button();
            btnApScan = new System.Windows.Forms.Button();
            lvAP = new System.Windows.Forms.ListView();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader6 = new System.Windows.Forms.ColumnHeader();
            tpOption = new System.Windows.Forms.TabPage();
            chkDebug = new System.Windows.Forms.CheckBox();
            GroupBox10 = new System.Windows.Forms.GroupBox();
            cboRegDomain = new System.Windows.Forms.ComboBox();
            Label6 = new System.Windows.Forms.Label();
            GroupBox4 = new System.Windows.Forms.GroupBox();
            numScan = new System.Windows.Forms.NumericUpDown();
            numNagle = new System.Windows.Forms.NumericUpDown();
            numTcpTimeout = new System.Windows.Forms.NumericUpDown();
            numAssTimeout = new System.Windows.Forms.NumericUpDown();
            numConnTimeout = new System.Windows.Forms.NumericUpDown();
            Label54 = new System.Windows.Forms.Label();
            Label53 = new System.Windows.Forms.Label();
            Label24 = new System.Windows.Forms.Label();
            Label23 = new System.Windows.Forms.Label();
            Label32 = new System.Windows.Forms.Label();
            Label31 = new System.Windows.Forms.Label();
            Label22 = new System.Windows.Forms.Label();
            Label21 = new System.Windows.Forms.Label();
            Label20 = new System.Windows.Forms.Label();
            Label19 = new System.Windows.Forms.Label();
            GroupBox14 = new System.Windows.Forms.GroupBox();
            txtAutoBSSID = new System.Windows.Forms.TextBox();
            txtAutoSSID = new System.Windows.Forms.TextBox();
            Label37 = new System.Windows.Forms.Label();
            Label36 = new System.Windows.Forms.Label();
            cboAutoChnl = new System.Windows.Forms.ComboBox();
            Label35 = new System.Windows.Forms.Label();
            cboAutoMode = new System.Windows.Forms.ComboBox();
            Label30 = new System.Windows.Forms.Label();
            Label29 = new System.Windows.Forms.Label();
            chkAutoConn = new System.Windows.Forms.CheckBox();
            tpConsole = new System.Windows.Forms.TabPage();
            chkCrlf = new System.Windows.Forms.CheckBox();
            chkLog = new System.Windows.Forms.CheckBox();
            btnClear = new System.Windows.Forms.Button();
            rtbMsg = new System.Windows.Forms.RichTextBox();
            btnSend = new System.Windows.Forms.Button();
            chkAutoClear = new System.Windows.Forms.CheckBox();
            txtCmd = new System.Windows.Forms.TextBox();
            tv = new System.Windows.Forms.TreeView();
            tmrFw = new System.Windows.Forms.Timer(components);
            tsMain.SuspendLayout();
            tc.SuspendLayout();
            tpNet.SuspendLayout();
            GroupBox5.SuspendLayout();
            GroupBox13.SuspendLayout();
            GroupBox2.SuspendLayout();
            GroupBox1.SuspendLayout();
            tpWifi.SuspendLayout();
            GroupBox16.SuspendLayout();
            GroupBox15.SuspendLayout();
            gbApScan.SuspendLayout();
            tpOption.SuspendLayout();
            GroupBox10.SuspendLayout();
            GroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numScan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numNagle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numTcpTimeout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numAssTimeout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numConnTimeout).BeginInit();
            GroupBox14.SuspendLayout();
            tpConsole.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            tsMain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbSrchAll, tsbSet, tsbUpload, ToolStripSeparator1, tsbFactory, ToolStripSeparator4, tsbPing, tsbFirewall, ToolStripSeparator2, tsbExit });
            tsMain.Location = new System.Drawing.Point(0, 0);
            tsMain.Name = "tsMain";
            tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            tsMain.Size = new System.Drawing.Size(636, 39);
            tsMain.TabIndex = 5;
            tsMain.Text = "ToolStrip1";
            // 
            // tsbSrchAll
            // 
            tsbSrchAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbSrchAll.Image = (System.Drawing.Image)resources.GetObject("tsbSrchAll.Image");
            tsbSrchAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbSrchAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSrchAll.Margin = new System.Windows.Forms.Padding(1);
            tsbSrchAll.Name = "tsbSrchAll";
            tsbSrchAll.Size = new System.Drawing.Size(82, 37);
            tsbSrchAll.Text = "&Search";
            tsbSrchAll.ToolTipText = "Search (F3)";
            // 
            // tsbSet
            // 
            tsbSet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbSet.Image = (System.Drawing.Image)resources.GetObject("tsbSet.Image");
            tsbSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSet.Name = "tsbSet";
            tsbSet.Size = new System.Drawing.Size(81, 36);
            tsbSet.Text = "Se&tting";
            tsbSet.ToolTipText = "Setting";
            // 
            // tsbUpload
            // 
            tsbUpload.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbUpload.Image = (System.Drawing.Image)resources.GetObject("tsbUpload.Image");
            tsbUpload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbUpload.Name = "tsbUpload";
            tsbUpload.Size = new System.Drawing.Size(104, 36);
            tsbUpload.Text = "&FW Update";
            tsbUpload.ToolTipText = "Firmware Update";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbFactory
            // 
            tsbFactory.Image = (System.Drawing.Image)resources.GetObject("tsbFactory.Image");
            tsbFactory.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbFactory.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbFactory.Name = "tsbFactory";
            tsbFactory.Size = new System.Drawing.Size(118, 36);
            tsbFactory.Text = "Factory &Reset";
            tsbFactory.ToolTipText = "Factory Reset";
            // 
            // ToolStripSeparator4
            // 
            ToolStripSeparator4.Name = "ToolStripSeparator4";
            ToolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbPing
            // 
            tsbPing.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbPing.Image = (System.Drawing.Image)resources.GetObject("tsbPing.Image");
            tsbPing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbPing.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbPing.Name = "tsbPing";
            tsbPing.Size = new System.Drawing.Size(68, 36);
            tsbPing.Text = "&Ping";
            // 
            // tsbFirewall
            // 
            tsbFirewall.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbFirewall.Image = (System.Drawing.Image)resources.GetObject("tsbFirewall.Image");
            tsbFirewall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbFirewall.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbFirewall.Name = "tsbFirewall";
            tsbFirewall.Size = new System.Drawing.Size(86, 36);
            tsbFirewall.Text = "Fire&wall";
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbExit
            // 
            tsbExit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tsbExit.Image = (System.Drawing.Image)resources.GetObject("tsbExit.Image");
            tsbExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbExit.Name = "tsbExit";
            tsbExit.Size = new System.Drawing.Size(62, 36);
            tsbExit.Text = "&Exit";
            // 
            // sfd
            // 
            sfd.Filter = "Log files|*.log|All files|*.*";
            // 
            // ofd
            // 
            ofd.Filter = "Binary files|*.bin|All files|*.*";
            // 
            // chkClrNd
            // 
            chkClrNd.AutoSize = true;
            chkClrNd.Checked = true;
            chkClrNd.CheckState = System.Windows.Forms.CheckState.Checked;
            chkClrNd.Location = new System.Drawing.Point(13, 43);
            chkClrNd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            chkClrNd.Name = "chkClrNd";
            chkClrNd.Size = new System.Drawing.Size(138, 19);
            chkClrNd.TabIndex = 34;
            chkClrNd.Text = "Clear search results";
            chkClrNd.UseVisualStyleBackColor = true;
            // 
            // tc
            // 
            tc.Controls.Add(tpNet);
            tc.Controls.Add(tpWifi);
            tc.Controls.Add(tpOption);
            tc.Controls.Add(tpConsole);
            tc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tc.Location = new System.Drawing.Point(228, 43);
            tc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tc.Name = "tc";
            tc.SelectedIndex = 0;
            tc.Size = new System.Drawing.Size(406, 465);
            tc.TabIndex = 33;
            // 
            // tpNet
            // 
            tpNet.Controls.Add(GroupBox5);
            tpNet.Controls.Add(GroupBox13);
            tpNet.Controls.Add(GroupBox2);
            tpNet.Controls.Add(GroupBox1);
            tpNet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tpNet.ImageIndex = 0;
            tpNet.Location = new System.Drawing.Point(4, 24);
            tpNet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpNet.Name = "tpNet";
            tpNet.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpNet.Size = new System.Drawing.Size(398, 437);
            tpNet.TabIndex = 0;
            tpNet.Text = "Device Configuration";
            tpNet.UseVisualStyleBackColor = true;
            // 
            // GroupBox5
            // 
            GroupBox5.Controls.Add(cboFlow);
            GroupBox5.Controls.Add(cboStopBit);
            GroupBox5.Controls.Add(cboParity);
            GroupBox5.Controls.Add(cboDataBit);
            GroupBox5.Controls.Add(cboBaud);
            GroupBox5.Controls.Add(Label18);
            GroupBox5.Controls.Add(Label17);
            GroupBox5.Controls.Add(Label16);
            GroupBox5.Controls.Add(Label15);
            GroupBox5.Controls.Add(Label14);
            GroupBox5.Location = new System.Drawing.Point(6, 249);
            GroupBox5.Name = "GroupBox5";
            GroupBox5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox5.Size = new System.Drawing.Size(386, 108);
            GroupBox5.TabIndex = 13;
            GroupBox5.TabStop = false;
            GroupBox5.Text = "COM port settings";
            // 
            // cboFlow
            // 
            cboFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFlow.FormattingEnabled = true;
            cboFlow.Location = new System.Drawing.Point(102, 77);
            cboFlow.Name = "cboFlow";
            cboFlow.Size = new System.Drawing.Size(83, 23);
            cboFlow.TabIndex = 15;
            // 
            // cboStopBit
            // 
            cboStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboStopBit.FormattingEnabled = true;
            cboStopBit.Location = new System.Drawing.Point(284, 48);
            cboStopBit.Name = "cboStopBit";
            cboStopBit.Size = new System.Drawing.Size(83, 23);
            cboStopBit.TabIndex = 14;
            // 
            // cboParity
            // 
            cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboParity.FormattingEnabled = true;
            cboParity.Location = new System.Drawing.Point(102, 48);
            cboParity.Name = "cboParity";
            cboParity.Size = new System.Drawing.Size(83, 23);
            cboParity.TabIndex = 13;
            // 
            // cboDataBit
            // 
            cboDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDataBit.FormattingEnabled = true;
            cboDataBit.Location = new System.Drawing.Point(284, 19);
            cboDataBit.Name = "cboDataBit";
            cboDataBit.Size = new System.Drawing.Size(83, 23);
            cboDataBit.TabIndex = 12;
            // 
            // cboBaud
            // 
            cboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBaud.FormattingEnabled = true;
            cboBaud.ItemHeight = 15;
            cboBaud.Location = new System.Drawing.Point(102, 19);
            cboBaud.Name = "cboBaud";
            cboBaud.Size = new System.Drawing.Size(83, 23);
            cboBaud.TabIndex = 11;
            // 
            // Label18
            // 
            Label18.AutoSize = true;
            Label18.Location = new System.Drawing.Point(17, 80);
            Label18.Name = "Label18";
            Label18.Size = new System.Drawing.Size(79, 15);
            Label18.TabIndex = 14;
            Label18.Text = "Flow Control:";
            // 
            // Label17
            // 
            Label17.AutoSize = true;
            Label17.Location = new System.Drawing.Point(226, 51);
            Label17.Name = "Label17";
            Label17.Size = new System.Drawing.Size(52, 15);
            Label17.TabIndex = 13;
            Label17.Text = "Stop Bit:";
            // 
            // Label16
            // 
            Label16.AutoSize = true;
            Label16.Location = new System.Drawing.Point(17, 51);
            Label16.Name = "Label16";
            Label16.Size = new System.Drawing.Size(40, 15);
            Label16.TabIndex = 12;
            Label16.Text = "Parity:";
            // 
            // Label15
            // 
            Label15.AutoSize = true;
            Label15.Location = new System.Drawing.Point(225, 22);
            Label15.Name = "Label15";
            Label15.Size = new System.Drawing.Size(53, 15);
            Label15.TabIndex = 11;
            Label15.Text = "Data Bit:";
            // 
            // Label14
            // 
            Label14.AutoSize = true;
            Label14.Location = new System.Drawing.Point(17, 22);
            Label14.Name = "Label14";
            Label14.Size = new System.Drawing.Size(68, 15);
            Label14.TabIndex = 10;
            Label14.Text = "Baud Rate:";
            // 
            // GroupBox13
            // 
            GroupBox13.Controls.Add(rbAdHoc);
            GroupBox13.Controls.Add(rbInfra);
            GroupBox13.Location = new System.Drawing.Point(6, 7);
            GroupBox13.Name = "GroupBox13";
            GroupBox13.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox13.Size = new System.Drawing.Size(386, 44);
            GroupBox13.TabIndex = 2;
            GroupBox13.TabStop = false;
            GroupBox13.Text = "Device operation mode";
            // 
            // rbAdHoc
            // 
            rbAdHoc.AutoSize = true;
            rbAdHoc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rbAdHoc.Location = new System.Drawing.Point(212, 17);
            rbAdHoc.Name = "rbAdHoc";
            rbAdHoc.Size = new System.Drawing.Size(141, 19);
            rbAdHoc.TabIndex = 1;
            rbAdHoc.TabStop = true;
            rbAdHoc.Text = "Ad Hoc (peer to peer)";
            rbAdHoc.UseVisualStyleBackColor = true;
            // 
            // rbInfra
            // 
            rbInfra.AutoSize = true;
            rbInfra.Location = new System.Drawing.Point(18, 17);
            rbInfra.Name = "rbInfra";
            rbInfra.Size = new System.Drawing.Size(172, 19);
            rbInfra.TabIndex = 0;
            rbInfra.TabStop = true;
            rbInfra.Text = "Infrastructure (AP required)";
            rbInfra.UseVisualStyleBackColor = true;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(txtRp);
            GroupBox2.Controls.Add(Label8);
            GroupBox2.Controls.Add(txtRIP);
            GroupBox2.Controls.Add(Label7);
            GroupBox2.Controls.Add(rbUdp);
            GroupBox2.Controls.Add(rbServer);
            GroupBox2.Controls.Add(rbClient);
            GroupBox2.Location = new System.Drawing.Point(6, 363);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox2.Size = new System.Drawing.Size(386, 71);
            GroupBox2.TabIndex = 1;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "Select operation mode for the device";
            // 
            // txtRp
            // 
            txtRp.Location = new System.Drawing.Point(288, 41);
            txtRp.Name = "txtRp";
            txtRp.Size = new System.Drawing.Size(79, 21);
            txtRp.TabIndex = 7;
            // 
            // Label8
            // 
            Label8.AutoSize = true;
            Label8.Location = new System.Drawing.Point(274, 44);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(10, 15);
            Label8.TabIndex = 6;
            Label8.Text = ":";
            // 
            // txtRIP
            // 
            txtRIP.Location = new System.Drawing.Point(150, 41);
            txtRIP.MaxLength = 32;
            txtRIP.Name = "txtRIP";
            txtRIP.Size = new System.Drawing.Size(119, 21);
            txtRIP.TabIndex = 5;
            // 
            // Label7
            // 
            Label7.AutoSize = true;
            Label7.Location = new System.Drawing.Point(17, 44);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(123, 15);
            Label7.TabIndex = 4;
            Label7.Text = "Remote host IP addr:";
            // 
            // rbUdp
            // 
            rbUdp.AutoSize = true;
            rbUdp.Location = new System.Drawing.Point(312, 19);
            rbUdp.Name = "rbUdp";
            rbUdp.Size = new System.Drawing.Size(51, 19);
            rbUdp.TabIndex = 3;
            rbUdp.TabStop = true;
            rbUdp.Text = "UDP";
            rbUdp.UseVisualStyleBackColor = true;
            // 
            // rbServer
            // 
            rbServer.AutoSize = true;
            rbServer.Location = new System.Drawing.Point(168, 19);
            rbServer.Name = "rbServer";
            rbServer.Size = new System.Drawing.Size(86, 19);
            rbServer.TabIndex = 1;
            rbServer.TabStop = true;
            rbServer.Text = "TCP server";
            rbServer.UseVisualStyleBackColor = true;
            // 
            // rbClient
            // 
            rbClient.AutoSize = true;
            rbClient.Location = new System.Drawing.Point(15, 19);
            rbClient.Name = "rbClient";
            rbClient.Size = new System.Drawing.Size(81, 19);
            rbClient.TabIndex = 0;
            rbClient.TabStop = true;
            rbClient.Text = "TCP client";
            rbClient.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(txtDNS2);
            GroupBox1.Controls.Add(Label5);
            GroupBox1.Controls.Add(Label28);
            GroupBox1.Controls.Add(txtLP);
            GroupBox1.Controls.Add(Label13);
            GroupBox1.Controls.Add(txtDNS1);
            GroupBox1.Controls.Add(txtGw);
            GroupBox1.Controls.Add(txtSubnet);
            GroupBox1.Controls.Add(txtLIP);
            GroupBox1.Controls.Add(Label4);
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Controls.Add(rbStatic);
            GroupBox1.Controls.Add(rbDHCP);
            GroupBox1.Location = new System.Drawing.Point(6, 57);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox1.Size = new System.Drawing.Size(386, 186);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Device network settings";
            // 
            // txtDNS2
            // 
            txtDNS2.Location = new System.Drawing.Point(150, 158);
            txtDNS2.Name = "txtDNS2";
            txtDNS2.Size = new System.Drawing.Size(131, 21);
            txtDNS2.TabIndex = 31;
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(17, 161);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(127, 15);
            Label5.TabIndex = 30;
            Label5.Text = "Seconary DNS server:";
            // 
            // Label28
            // 
            Label28.BackColor = System.Drawing.Color.Silver;
            Label28.Location = new System.Drawing.Point(17, 43);
            Label28.Name = "Label28";
            Label28.Size = new System.Drawing.Size(350, 1);
            Label28.TabIndex = 29;
            // 
            // txtLP
            // 
            txtLP.Location = new System.Drawing.Point(300, 50);
            txtLP.Name = "txtLP";
            txtLP.Size = new System.Drawing.Size(67, 21);
            txtLP.TabIndex = 27;
            // 
            // Label13
            // 
            Label13.AutoSize = true;
            Label13.Location = new System.Drawing.Point(285, 53);
            Label13.Name = "Label13";
            Label13.Size = new System.Drawing.Size(10, 15);
            Label13.TabIndex = 26;
            Label13.Text = ":";
            // 
            // txtDNS1
            // 
            txtDNS1.Location = new System.Drawing.Point(150, 131);
            txtDNS1.Name = "txtDNS1";
            txtDNS1.Size = new System.Drawing.Size(131, 21);
            txtDNS1.TabIndex = 21;
            // 
            // txtGw
            // 
            txtGw.Location = new System.Drawing.Point(150, 104);
            txtGw.Name = "txtGw";
            txtGw.Size = new System.Drawing.Size(131, 21);
            txtGw.TabIndex = 20;
            // 
            // txtSubnet
            // 
            txtSubnet.Location = new System.Drawing.Point(150, 77);
            txtSubnet.Name = "txtSubnet";
            txtSubnet.Size = new System.Drawing.Size(131, 21);
            txtSubnet.TabIndex = 19;
            // 
            // txtLIP
            // 
            txtLIP.Location = new System.Drawing.Point(150, 50);
            txtLIP.Name = "txtLIP";
            txtLIP.Size = new System.Drawing.Size(131, 21);
            txtLIP.TabIndex = 18;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(17, 134);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(118, 15);
            Label4.TabIndex = 17;
            Label4.Text = "Primary DNS server:";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(17, 107);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(97, 15);
            Label3.TabIndex = 16;
            Label3.Text = "Default gateway:";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(17, 80);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(83, 15);
            Label2.TabIndex = 15;
            Label2.Text = "Subnet mask:";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(17, 53);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(110, 15);
            Label1.TabIndex = 14;
            Label1.Text = "Device IP address:";
            // 
            // rbStatic
            // 
            rbStatic.AutoSize = true;
            rbStatic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rbStatic.Location = new System.Drawing.Point(18, 18);
            rbStatic.Name = "rbStatic";
            rbStatic.Size = new System.Drawing.Size(175, 19);
            rbStatic.TabIndex = 5;
            rbStatic.TabStop = true;
            rbStatic.Text = "Using the follow IP Address";
            rbStatic.UseVisualStyleBackColor = true;
            // 
            // rbDHCP
            // 
            rbDHCP.AutoSize = true;
            rbDHCP.Location = new System.Drawing.Point(212, 18);
            rbDHCP.Name = "rbDHCP";
            rbDHCP.Size = new System.Drawing.Size(161, 19);
            rbDHCP.TabIndex = 3;
            rbDHCP.TabStop = true;
            rbDHCP.Text = "Get IP from DHCP server";
            rbDHCP.UseVisualStyleBackColor = true;
            // 
            // tpWifi
            // 
            tpWifi.Controls.Add(GroupBox16);
            tpWifi.Controls.Add(GroupBox15);
            tpWifi.Controls.Add(gbApScan);
            tpWifi.Location = new System.Drawing.Point(4, 24);
            tpWifi.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpWifi.Name = "tpWifi";
            tpWifi.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpWifi.Size = new System.Drawing.Size(398, 437);
            tpWifi.TabIndex = 3;
            tpWifi.Text = "WiFi Settings";
            tpWifi.UseVisualStyleBackColor = true;
            // 
            // GroupBox16
            // 
            GroupBox16.Controls.Add(txtEapPwd);
            GroupBox16.Controls.Add(txtEapUsername);
            GroupBox16.Controls.Add(cboEapInnerAuth);
            GroupBox16.Controls.Add(cboEapOuterAuth);
            GroupBox16.Controls.Add(Label52);
            GroupBox16.Controls.Add(Label51);
            GroupBox16.Controls.Add(Label50);
            GroupBox16.Controls.Add(Label49);
            GroupBox16.Location = new System.Drawing.Point(6, 324);
            GroupBox16.Name = "GroupBox16";
            GroupBox16.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox16.Size = new System.Drawing.Size(386, 105);
            GroupBox16.TabIndex = 3;
            GroupBox16.TabStop = false;
            GroupBox16.Text = "EAP configuration";
            // 
            // txtEapPwd
            // 
            txtEapPwd.Location = new System.Drawing.Point(276, 77);
            txtEapPwd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            txtEapPwd.Name = "txtEapPwd";
            txtEapPwd.Size = new System.Drawing.Size(104, 21);
            txtEapPwd.TabIndex = 7;
            // 
            // txtEapUsername
            // 
            txtEapUsername.Location = new System.Drawing.Point(85, 77);
            txtEapUsername.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            txtEapUsername.Name = "txtEapUsername";
            txtEapUsername.Size = new System.Drawing.Size(104, 21);
            txtEapUsername.TabIndex = 6;
            // 
            // cboEapInnerAuth
            // 
            cboEapInnerAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboEapInnerAuth.FormattingEnabled = true;
            cboEapInnerAuth.Location = new System.Drawing.Point(137, 49);
            cboEapInnerAuth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            cboEapInnerAuth.Name = "cboEapInnerAuth";
            cboEapInnerAuth.Size = new System.Drawing.Size(243, 23);
            cboEapInnerAuth.TabIndex = 5;
            // 
            // cboEapOuterAuth
            // 
            cboEapOuterAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboEapOuterAuth.FormattingEnabled = true;
            cboEapOuterAuth.Location = new System.Drawing.Point(137, 19);
            cboEapOuterAuth.Name = "cboEapOuterAuth";
            cboEapOuterAuth.Size = new System.Drawing.Size(243, 23);
            cboEapOuterAuth.TabIndex = 4;
            // 
            // Label52
            // 
            Label52.AutoSize = true;
            Label52.Location = new System.Drawing.Point(206, 80);
            Label52.Name = "Label52";
            Label52.Size = new System.Drawing.Size(66, 15);
            Label52.TabIndex = 3;
            Label52.Text = "Password:";
            // 
            // Label51
            // 
            Label51.AutoSize = true;
            Label51.Location = new System.Drawing.Point(7, 80);
            Label51.Name = "Label51";
            Label51.Size = new System.Drawing.Size(72, 15);
            Label51.TabIndex = 2;
            Label51.Text = "User name:";
            // 
            // Label50
            // 
            Label50.AutoSize = true;
            Label50.Location = new System.Drawing.Point(8, 52);
            Label50.Name = "Label50";
            Label50.Size = new System.Drawing.Size(118, 15);
            Label50.TabIndex = 1;
            Label50.Text = "Inner authentication:";
            // 
            // Label49
            // 
            Label49.AutoSize = true;
            Label49.Location = new System.Drawing.Point(6, 21);
            Label49.Name = "Label49";
            Label49.Size = new System.Drawing.Size(120, 15);
            Label49.TabIndex = 0;
            Label49.Text = "Outer authentication:";
            // 
            // GroupBox15
            // 
            GroupBox15.Controls.Add(txtWEP4);
            GroupBox15.Controls.Add(txtWEP3);
            GroupBox15.Controls.Add(txtWEP2);
            GroupBox15.Controls.Add(txtWEP1);
            GroupBox15.Controls.Add(Label48);
            GroupBox15.Controls.Add(Label47);
            GroupBox15.Controls.Add(Label46);
            GroupBox15.Controls.Add(Label45);
            GroupBox15.Controls.Add(txtWPA);
            GroupBox15.Controls.Add(Label44);
            GroupBox15.Controls.Add(cboAuth);
            GroupBox15.Controls.Add(Label43);
            GroupBox15.Location = new System.Drawing.Point(6, 188);
            GroupBox15.Name = "GroupBox15";
            GroupBox15.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox15.Size = new System.Drawing.Size(386, 130);
            GroupBox15.TabIndex = 2;
            GroupBox15.TabStop = false;
            GroupBox15.Text = "WiFi Security";
            // 
            // txtWEP4
            // 
            txtWEP4.Location = new System.Drawing.Point(278, 102);
            txtWEP4.Name = "txtWEP4";
            txtWEP4.Size = new System.Drawing.Size(102, 21);
            txtWEP4.TabIndex = 11;
            // 
            // txtWEP3
            // 
            txtWEP3.Location = new System.Drawing.Point(80, 102);
            txtWEP3.Name = "txtWEP3";
            txtWEP3.Size = new System.Drawing.Size(102, 21);
            txtWEP3.TabIndex = 10;
            // 
            // txtWEP2
            // 
            txtWEP2.Location = new System.Drawing.Point(278, 75);
            txtWEP2.Name = "txtWEP2";
            txtWEP2.Size = new System.Drawing.Size(102, 21);
            txtWEP2.TabIndex = 9;
            // 
            // txtWEP1
            // 
            txtWEP1.Location = new System.Drawing.Point(80, 75);
            txtWEP1.Name = "txtWEP1";
            txtWEP1.Size = new System.Drawing.Size(102, 21);
            txtWEP1.TabIndex = 8;
            // 
            // Label48
            // 
            Label48.AutoSize = true;
            Label48.Location = new System.Drawing.Point(204, 78);
            Label48.Name = "Label48";
            Label48.Size = new System.Drawing.Size(68, 15);
            Label48.TabIndex = 7;
            Label48.Text = "WEP key 2:";
            // 
            // Label47
            // 
            Label47.AutoSize = true;
            Label47.Location = new System.Drawing.Point(204, 105);
            Label47.Name = "Label47";
            Label47.Size = new System.Drawing.Size(68, 15);
            Label47.TabIndex = 6;
            Label47.Text = "WEP key 4:";
            // 
            // Label46
            // 
            Label46.AutoSize = true;
            Label46.Location = new System.Drawing.Point(6, 105);
            Label46.Name = "Label46";
            Label46.Size = new System.Drawing.Size(68, 15);
            Label46.TabIndex = 5;
            Label46.Text = "WEP key 3:";
            // 
            // Label45
            // 
            Label45.AutoSize = true;
            Label45.Location = new System.Drawing.Point(6, 78);
            Label45.Name = "Label45";
            Label45.Size = new System.Drawing.Size(68, 15);
            Label45.TabIndex = 4;
            Label45.Text = "WEP key 1:";
            // 
            // txtWPA
            // 
            txtWPA.Location = new System.Drawing.Point(135, 48);
            txtWPA.Name = "txtWPA";
            txtWPA.Size = new System.Drawing.Size(245, 21);
            txtWPA.TabIndex = 3;
            // 
            // Label44
            // 
            Label44.AutoSize = true;
            Label44.Location = new System.Drawing.Point(6, 51);
            Label44.Name = "Label44";
            Label44.Size = new System.Drawing.Size(100, 15);
            Label44.TabIndex = 2;
            Label44.Text = "WPA passphase:";
            // 
            // cboAuth
            // 
            cboAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAuth.FormattingEnabled = true;
            cboAuth.Location = new System.Drawing.Point(135, 19);
            cboAuth.Name = "cboAuth";
            cboAuth.Size = new System.Drawing.Size(245, 23);
            cboAuth.TabIndex = 1;
            // 
            // Label43
            // 
            Label43.AutoSize = true;
            Label43.Location = new System.Drawing.Point(6, 21);
            Label43.Name = "Label43";
            Label43.Size = new System.Drawing.Size(122, 15);
            Label43.TabIndex = 0;
            Label43.Text = "Authentication mode:";
            // 
            // gbApScan
            // 
            gbApScan.Controls.Add(btnSetAutoAP);
            gbApScan.Controls.Add(btnApScan);
            gbApScan.Controls.Add(lvAP);
            gbApScan.Location = new System.Drawing.Point(6, 7);
            gbApScan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gbApScan.Name = "gbApScan";
            gbApScan.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gbApScan.Size = new System.Drawing.Size(386, 174);
            gbApScan.TabIndex = 1;
            gbApScan.TabStop = false;
            gbApScan.Text = "AP scan results";
            // 
            // btnSetAutoAP
            // 
            btnSetAutoAP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSetAutoAP.Location = new System.Drawing.Point(51, 140);
            btnSetAutoAP.Name = "btnSetAutoAP";
            btnSetAutoAP.Size = new System.Drawing.Size(94, 27);
            btnSetAutoAP.TabIndex = 2;
            btnSetAutoAP.Text = "Set auto AP";
            btnSetAutoAP.UseVisualStyleBackColor = true;
            // 
            // btnApScan
            // 
            btnApScan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnApScan.Location = new System.Drawing.Point(247, 140);
            btnApScan.Name = "btnApScan";
            btnApScan.Size = new System.Drawing.Size(85, 27);
            btnApScan.TabIndex = 1;
            btnApScan.Text = "Scan Again";
            btnApScan.UseVisualStyleBackColor = true;
            // 
            // lvAP
            // 
            lvAP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader1, ColumnHeader2, ColumnHeader3, ColumnHeader4, ColumnHeader5, ColumnHeader6 });
            lvAP.FullRowSelect = true;
            lvAP.HideSelection = false;
            lvAP.Location = new System.Drawing.Point(5, 19);
            lvAP.Name = "lvAP";
            lvAP.Size = new System.Drawing.Size(375, 115);
            lvAP.TabIndex = 0;
            lvAP.UseCompatibleStateImageBehavior = false;
            lvAP.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Text = "BSSID";
            ColumnHeader1.Width = 125;
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "SSID";
            ColumnHeader2.Width = 121;
            // 
            // ColumnHeader3
            // 
            ColumnHeader3.Text = "Channel";
            ColumnHeader3.Width = 69;
            // 
            // ColumnHeader4
            // 
            ColumnHeader4.Text = "Type";
            // 
            // ColumnHeader5
            // 
            ColumnHeader5.Text = "RSSI";
            // 
            // ColumnHeader6
            // 
            ColumnHeader6.Text = "Security";
            // 
            // tpOption
            // 
            tpOption.Controls.Add(chkDebug);
            tpOption.Controls.Add(GroupBox10);
            tpOption.Controls.Add(GroupBox4);
            tpOption.Controls.Add(GroupBox14);
            tpOption.ImageIndex = 2;
            tpOption.Location = new System.Drawing.Point(4, 24);
            tpOption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpOption.Name = "tpOption";
            tpOption.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpOption.Size = new System.Drawing.Size(398, 437);
            tpOption.TabIndex = 2;
            tpOption.Text = "Options";
            tpOption.UseVisualStyleBackColor = true;
            // 
            // chkDebug
            // 
            chkDebug.AutoSize = true;
            chkDebug.Location = new System.Drawing.Point(10, 7);
            chkDebug.Name = "chkDebug";
            chkDebug.Size = new System.Drawing.Size(196, 19);
            chkDebug.TabIndex = 16;
            chkDebug.Text = "Enable debug message output";
            chkDebug.UseVisualStyleBackColor = true;
            // 
            // GroupBox10
            // 
            GroupBox10.Controls.Add(cboRegDomain);
            GroupBox10.Controls.Add(Label6);
            GroupBox10.Location = new System.Drawing.Point(5, 28);
            GroupBox10.Name = "GroupBox10";
            GroupBox10.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox10.Size = new System.Drawing.Size(387, 51);
            GroupBox10.TabIndex = 15;
            GroupBox10.TabStop = false;
            GroupBox10.Text = "Device WiFi channel domain";
            // 
            // cboRegDomain
            // 
            cboRegDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboRegDomain.FormattingEnabled = true;
            cboRegDomain.Items.AddRange(new object[] { "FCC (Channel 1 to 11)", "ETSI (Channel 1 to 13)", "TELEC (Channel 1 to 14)" });
            cboRegDomain.Location = new System.Drawing.Point(141, 19);
            cboRegDomain.Name = "cboRegDomain";
            cboRegDomain.Size = new System.Drawing.Size(234, 23);
            cboRegDomain.TabIndex = 3;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Location = new System.Drawing.Point(19, 22);
            Label6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(116, 15);
            Label6.TabIndex = 2;
            Label6.Text = "Regulatory Domain:";
            // 
            // GroupBox4
            // 
            GroupBox4.Controls.Add(numScan);
            GroupBox4.Controls.Add(numNagle);
            GroupBox4.Controls.Add(numTcpTimeout);
            GroupBox4.Controls.Add(numAssTimeout);
            GroupBox4.Controls.Add(numConnTimeout);
            GroupBox4.Controls.Add(Label54);
            GroupBox4.Controls.Add(Label53);
            GroupBox4.Controls.Add(Label24);
            GroupBox4.Controls.Add(Label23);
            GroupBox4.Controls.Add(Label32);
            GroupBox4.Controls.Add(Label31);
            GroupBox4.Controls.Add(Label22);
            GroupBox4.Controls.Add(Label21);
            GroupBox4.Controls.Add(Label20);
            GroupBox4.Controls.Add(Label19);
            GroupBox4.Location = new System.Drawing.Point(5, 197);
            GroupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox4.Name = "GroupBox4";
            GroupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox4.Size = new System.Drawing.Size(387, 157);
            GroupBox4.TabIndex = 14;
            GroupBox4.TabStop = false;
            GroupBox4.Text = "Timeout value settings";
            // 
            // numScan
            // 
            numScan.Location = new System.Drawing.Point(171, 127);
            numScan.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numScan.Name = "numScan";
            numScan.ReadOnly = true;
            numScan.Size = new System.Drawing.Size(65, 21);
            numScan.TabIndex = 19;
            numScan.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // numNagle
            // 
            numNagle.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numNagle.Location = new System.Drawing.Point(172, 100);
            numNagle.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numNagle.Name = "numNagle";
            numNagle.ReadOnly = true;
            numNagle.Size = new System.Drawing.Size(65, 21);
            numNagle.TabIndex = 18;
            numNagle.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numTcpTimeout
            // 
            numTcpTimeout.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numTcpTimeout.Location = new System.Drawing.Point(171, 73);
            numTcpTimeout.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numTcpTimeout.Name = "numTcpTimeout";
            numTcpTimeout.ReadOnly = true;
            numTcpTimeout.Size = new System.Drawing.Size(65, 21);
            numTcpTimeout.TabIndex = 17;
            numTcpTimeout.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // numAssTimeout
            // 
            numAssTimeout.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numAssTimeout.Location = new System.Drawing.Point(172, 46);
            numAssTimeout.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numAssTimeout.Name = "numAssTimeout";
            numAssTimeout.ReadOnly = true;
            numAssTimeout.Size = new System.Drawing.Size(65, 21);
            numAssTimeout.TabIndex = 16;
            numAssTimeout.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // numConnTimeout
            // 
            numConnTimeout.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numConnTimeout.Location = new System.Drawing.Point(172, 19);
            numConnTimeout.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numConnTimeout.Name = "numConnTimeout";
            numConnTimeout.ReadOnly = true;
            numConnTimeout.Size = new System.Drawing.Size(64, 21);
            numConnTimeout.TabIndex = 15;
            numConnTimeout.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // Label54
            // 
            Label54.AutoSize = true;
            Label54.ForeColor = System.Drawing.Color.Red;
            Label54.Location = new System.Drawing.Point(235, 129);
            Label54.Name = "Label54";
            Label54.Size = new System.Drawing.Size(136, 15);
            Label54.TabIndex = 14;
            Label54.Text = "(0~65535ms, unit 1ms)";
            // 
            // Label53
            // 
            Label53.AutoSize = true;
            Label53.ForeColor = System.Drawing.Color.Red;
            Label53.Location = new System.Drawing.Point(235, 102);
            Label53.Name = "Label53";
            Label53.Size = new System.Drawing.Size(143, 15);
            Label53.TabIndex = 13;
            Label53.Text = "(0~65535ms, unit 10ms)";
            // 
            // Label24
            // 
            Label24.AutoSize = true;
            Label24.ForeColor = System.Drawing.Color.Red;
            Label24.Location = new System.Drawing.Point(235, 75);
            Label24.Name = "Label24";
            Label24.Size = new System.Drawing.Size(143, 15);
            Label24.TabIndex = 12;
            Label24.Text = "(0~65535ms, unit 10ms)";
            // 
            // Label23
            // 
            Label23.AutoSize = true;
            Label23.ForeColor = System.Drawing.Color.Red;
            Label23.Location = new System.Drawing.Point(235, 48);
            Label23.Name = "Label23";
            Label23.Size = new System.Drawing.Size(143, 15);
            Label23.TabIndex = 11;
            Label23.Text = "(0~65535ms, unit 10ms)";
            // 
            // Label32
            // 
            Label32.AutoSize = true;
            Label32.Location = new System.Drawing.Point(5, 129);
            Label32.Name = "Label32";
            Label32.Size = new System.Drawing.Size(65, 15);
            Label32.TabIndex = 10;
            Label32.Text = "Scan time:";
            // 
            // Label31
            // 
            Label31.AutoSize = true;
            Label31.Location = new System.Drawing.Point(4, 102);
            Label31.Name = "Label31";
            Label31.Size = new System.Drawing.Size(150, 15);
            Label31.TabIndex = 9;
            Label31.Text = "Nagle algorithm wait time:";
            // 
            // Label22
            // 
            Label22.AutoSize = true;
            Label22.ForeColor = System.Drawing.Color.Red;
            Label22.Location = new System.Drawing.Point(235, 21);
            Label22.Name = "Label22";
            Label22.Size = new System.Drawing.Size(143, 15);
            Label22.TabIndex = 6;
            Label22.Text = "(1~65535ms, unit 10ms)";
            // 
            // Label21
            // 
            Label21.AutoSize = true;
            Label21.Location = new System.Drawing.Point(5, 75);
            Label21.Name = "Label21";
            Label21.Size = new System.Drawing.Size(141, 15);
            Label21.TabIndex = 2;
            Label21.Text = "TCP connection timeout:";
            // 
            // Label20
            // 
            Label20.AutoSize = true;
            Label20.Location = new System.Drawing.Point(5, 48);
            Label20.Name = "Label20";
            Label20.Size = new System.Drawing.Size(135, 15);
            Label20.TabIndex = 1;
            Label20.Text = "Auto associate timeout:";
            // 
            // Label19
            // 
            Label19.AutoSize = true;
            Label19.Location = new System.Drawing.Point(4, 21);
            Label19.Name = "Label19";
            Label19.Size = new System.Drawing.Size(162, 15);
            Label19.TabIndex = 0;
            Label19.Text = "Network connection timeout:";
            // 
            // GroupBox14
            // 
            GroupBox14.Controls.Add(txtAutoBSSID);
            GroupBox14.Controls.Add(txtAutoSSID);
            GroupBox14.Controls.Add(Label37);
            GroupBox14.Controls.Add(Label36);
            GroupBox14.Controls.Add(cboAutoChnl);
            GroupBox14.Controls.Add(Label35);
            GroupBox14.Controls.Add(cboAutoMode);
            GroupBox14.Controls.Add(Label30);
            GroupBox14.Controls.Add(Label29);
            GroupBox14.Controls.Add(chkAutoConn);
            GroupBox14.Location = new System.Drawing.Point(5, 85);
            GroupBox14.Name = "GroupBox14";
            GroupBox14.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            GroupBox14.Size = new System.Drawing.Size(387, 105);
            GroupBox14.TabIndex = 3;
            GroupBox14.TabStop = false;
            GroupBox14.Text = "Auto association settings";
            // 
            // txtAutoBSSID
            // 
            txtAutoBSSID.Location = new System.Drawing.Point(238, 75);
            txtAutoBSSID.Name = "txtAutoBSSID";
            txtAutoBSSID.Size = new System.Drawing.Size(136, 21);
            txtAutoBSSID.TabIndex = 38;
            // 
            // txtAutoSSID
            // 
            txtAutoSSID.Location = new System.Drawing.Point(45, 75);
            txtAutoSSID.Name = "txtAutoSSID";
            txtAutoSSID.Size = new System.Drawing.Size(128, 21);
            txtAutoSSID.TabIndex = 37;
            // 
            // Label37
            // 
            Label37.AutoSize = true;
            Label37.Location = new System.Drawing.Point(179, 78);
            Label37.Name = "Label37";
            Label37.Size = new System.Drawing.Size(46, 15);
            Label37.TabIndex = 36;
            Label37.Text = "BSSID:";
            // 
            // Label36
            // 
            Label36.AutoSize = true;
            Label36.Location = new System.Drawing.Point(4, 78);
            Label36.Name = "Label36";
            Label36.Size = new System.Drawing.Size(38, 15);
            Label36.TabIndex = 35;
            Label36.Text = "SSID:";
            // 
            // cboAutoChnl
            // 
            cboAutoChnl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAutoChnl.FormattingEnabled = true;
            cboAutoChnl.Location = new System.Drawing.Point(239, 46);
            cboAutoChnl.Name = "cboAutoChnl";
            cboAutoChnl.Size = new System.Drawing.Size(136, 23);
            cboAutoChnl.TabIndex = 34;
            // 
            // Label35
            // 
            Label35.AutoSize = true;
            Label35.Location = new System.Drawing.Point(179, 49);
            Label35.Name = "Label35";
            Label35.Size = new System.Drawing.Size(57, 15);
            Label35.TabIndex = 33;
            Label35.Text = "Channel:";
            // 
            // cboAutoMode
            // 
            cboAutoMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAutoMode.FormattingEnabled = true;
            cboAutoMode.Items.AddRange(new object[] { "Infrastructure", "Ad Hoc" });
            cboAutoMode.Location = new System.Drawing.Point(45, 46);
            cboAutoMode.Name = "cboAutoMode";
            cboAutoMode.Size = new System.Drawing.Size(128, 23);
            cboAutoMode.TabIndex = 32;
            // 
            // Label30
            // 
            Label30.AutoSize = true;
            Label30.Location = new System.Drawing.Point(4, 48);
            Label30.Name = "Label30";
            Label30.Size = new System.Drawing.Size(40, 15);
            Label30.TabIndex = 31;
            Label30.Text = "Mode:";
            // 
            // Label29
            // 
            Label29.BackColor = System.Drawing.Color.Silver;
            Label29.Location = new System.Drawing.Point(4, 38);
            Label29.Name = "Label29";
            Label29.Size = new System.Drawing.Size(380, 1);
            Label29.TabIndex = 30;
            // 
            // chkAutoConn
            // 
            chkAutoConn.AutoSize = true;
            chkAutoConn.Location = new System.Drawing.Point(7, 19);
            chkAutoConn.Name = "chkAutoConn";
            chkAutoConn.Size = new System.Drawing.Size(235, 19);
            chkAutoConn.TabIndex = 0;
            chkAutoConn.Text = "Enable auto connection on next reboot";
            chkAutoConn.UseVisualStyleBackColor = true;
            // 
            // tpConsole
            // 
            tpConsole.Controls.Add(chkCrlf);
            tpConsole.Controls.Add(chkLog);
            tpConsole.Controls.Add(btnClear);
            tpConsole.Controls.Add(rtbMsg);
            tpConsole.Controls.Add(btnSend);
            tpConsole.Controls.Add(chkAutoClear);
            tpConsole.Controls.Add(txtCmd);
            tpConsole.Location = new System.Drawing.Point(4, 24);
            tpConsole.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tpConsole.Name = "tpConsole";
            tpConsole.Size = new System.Drawing.Size(398, 437);
            tpConsole.TabIndex = 4;
            tpConsole.Text = "Console";
            tpConsole.UseVisualStyleBackColor = true;
            // 
            // chkCrlf
            // 
            chkCrlf.AutoSize = true;
            chkCrlf.Checked = true;
            chkCrlf.CheckState = System.Windows.Forms.CheckState.Checked;
            chkCrlf.Location = new System.Drawing.Point(37, 29);
            chkCrlf.Name = "chkCrlf";
            chkCrlf.Size = new System.Drawing.Size(103, 19);
            chkCrlf.TabIndex = 7;
            chkCrlf.Text = "Append CRLF";
            chkCrlf.UseVisualStyleBackColor = true;
            // 
            // chkLog
            // 
            chkLog.AutoSize = true;
            chkLog.Location = new System.Drawing.Point(235, 410);
            chkLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            chkLog.Name = "chkLog";
            chkLog.Size = new System.Drawing.Size(79, 19);
            chkLog.TabIndex = 6;
            chkLog.Text = "Log to file";
            chkLog.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            btnClear.Location = new System.Drawing.Point(320, 406);
            btnClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(75, 27);
            btnClear.TabIndex = 5;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            // 
            // rtbMsg
            // 
            rtbMsg.BackColor = System.Drawing.Color.White;
            rtbMsg.DetectUrls = false;
            rtbMsg.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rtbMsg.HideSelection = false;
            rtbMsg.Location = new System.Drawing.Point(3, 54);
            rtbMsg.Name = "rtbMsg";
            rtbMsg.ReadOnly = true;
            rtbMsg.Size = new System.Drawing.Size(392, 348);
            rtbMsg.TabIndex = 4;
            rtbMsg.Text = "";
            rtbMsg.WordWrap = false;
            // 
            // btnSend
            // 
            btnSend.Location = new System.Drawing.Point(315, 7);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(71, 40);
            btnSend.TabIndex = 3;
            btnSend.Text = "Send";
            btnSend.UseVisualStyleBackColor = true;
            // 
            // chkAutoClear
            // 
            chkAutoClear.AutoSize = true;
            chkAutoClear.Location = new System.Drawing.Point(146, 29);
            chkAutoClear.Name = "chkAutoClear";
            chkAutoClear.Size = new System.Drawing.Size(158, 19);
            chkAutoClear.TabIndex = 1;
            chkAutoClear.Text = "Clear data after sending";
            chkAutoClear.UseVisualStyleBackColor = true;
            // 
            // txtCmd
            // 
            txtCmd.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtCmd.Location = new System.Drawing.Point(3, 7);
            txtCmd.Name = "txtCmd";
            txtCmd.Size = new System.Drawing.Size(309, 21);
            txtCmd.TabIndex = 0;
            // 
            // tv
            // 
            tv.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tv.HideSelection = false;
            tv.Location = new System.Drawing.Point(3, 62);
            tv.Name = "tv";
            tv.ShowNodeToolTips = true;
            tv.Size = new System.Drawing.Size(219, 443);
            tv.TabIndex = 32;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(636, 508);
            Controls.Add(chkClrNd);
            Controls.Add(tc);
            Controls.Add(tv);
            Controls.Add(tsMain);
            Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "BribeRo Configuration Tool";
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            tc.ResumeLayout(false);
            tpNet.ResumeLayout(false);
            GroupBox5.ResumeLayout(false);
            GroupBox5.PerformLayout();
            GroupBox13.ResumeLayout(false);
            GroupBox13.PerformLayout();
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            tpWifi.ResumeLayout(false);
            GroupBox16.ResumeLayout(false);
            GroupBox16.PerformLayout();
            GroupBox15.ResumeLayout(false);
            GroupBox15.PerformLayout();
            gbApScan.ResumeLayout(false);
            tpOption.ResumeLayout(false);
            tpOption.PerformLayout();
            GroupBox10.ResumeLayout(false);
            GroupBox10.PerformLayout();
            GroupBox4.ResumeLayout(false);
            GroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numScan).EndInit();
            ((System.ComponentModel.ISupportInitialize)numNagle).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTcpTimeout).EndInit();
            ((System.ComponentModel.ISupportInitialize)numAssTimeout).EndInit();
            ((System.ComponentModel.ISupportInitialize)numConnTimeout).EndInit();
            GroupBox14.ResumeLayout(false);
            GroupBox14.PerformLayout();
            tpConsole.ResumeLayout(false);
            tpConsole.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        System.Windows.Forms.ToolStrip tsMain;
        System.Windows.Forms.ToolStripButton tsbSrchAll;
        System.Windows.Forms.ToolStripButton tsbSet;
        System.Windows.Forms.ToolStripButton tsbUpload;
        System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        System.Windows.Forms.ToolStripButton tsbFactory;
        System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        System.Windows.Forms.ToolStripButton tsbPing;
        System.Windows.Forms.ToolStripButton tsbFirewall;
        System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Timer tmrSearch;
        private System.Windows.Forms.Timer tmrSet;
        private System.Windows.Forms.ToolTip tp;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.CheckBox chkClrNd;
        private System.Windows.Forms.TabControl tc;
        private System.Windows.Forms.TabPage tpNet;
        private System.Windows.Forms.GroupBox GroupBox5;
        private System.Windows.Forms.ComboBox cboFlow;
        private System.Windows.Forms.ComboBox cboStopBit;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboDataBit;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.Label Label18;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.Label Label16;
        private System.Windows.Forms.Label Label15;
        private System.Windows.Forms.Label Label14;
        private System.Windows.Forms.GroupBox GroupBox13;
        private System.Windows.Forms.RadioButton rbAdHoc;
        private System.Windows.Forms.RadioButton rbInfra;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.TextBox txtRp;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.TextBox txtRIP;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.RadioButton rbUdp;
        private System.Windows.Forms.RadioButton rbServer;
        private System.Windows.Forms.RadioButton rbClient;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.TextBox txtDNS2;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label28;
        private System.Windows.Forms.TextBox txtLP;
        private System.Windows.Forms.Label Label13;
        private System.Windows.Forms.TextBox txtDNS1;
        private System.Windows.Forms.TextBox txtGw;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.TextBox txtLIP;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.RadioButton rbStatic;
        private System.Windows.Forms.RadioButton rbDHCP;
        private System.Windows.Forms.TabPage tpWifi;
        private System.Windows.Forms.GroupBox GroupBox16;
    }
}
