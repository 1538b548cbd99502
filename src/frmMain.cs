/*
 * Declares the main window's controls and the working state behind them, and wires the control
 * events to their handlers. The state includes UDP and TCP socket wrappers, parallel per-slot
 * arrays sized by MAX_SCK, numeric step codes, timeouts and buffers for streaming a file in
 * blocks. The constructor hooks the form's own Load and FormClosing events first, then builds the
 * controls with InitializeComponent, and only then attaches control handlers, because the controls
 * do not exist before that call. Dispose releases the designer's component container before
 * handing off to the base Form.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Collections.ObjectModel;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.IO;
using global::System.Net;
using global::System.Net.NetworkInformation;
using global::System.Net.Sockets;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using global::System.Threading;
using global::System.Timers;
using global::System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace IxdaFen
{
	[DesignerGenerated()]
	public partial class frmMain : Form
	{
		/// <summary>
		/// Container for designer-created components such as the timers, tooltip and file dialogs;
		/// Dispose frees it only when it has been created.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Each AccessedThroughProperty attribute ties the underscored field to the property named
		/// in quotes, and the constructor reaches every control through that property, never
		/// through the field.
		/// </summary>
		[AccessedThroughProperty("tsMain")]
		private ToolStrip _tsMain;

		[AccessedThroughProperty("tsbSrchAll")]
		private ToolStripButton _tsbSrchAll;

		[AccessedThroughProperty("tsbSet")]
		private ToolStripButton _tsbSet;

		[AccessedThroughProperty("tsbUpload")]
		private ToolStripButton _tsbUpload;

		[AccessedThroughProperty("ToolStripSeparator4")]
		private ToolStripSeparator _ToolStripSeparator4;

		[AccessedThroughProperty("tsbPing")]
		private ToolStripButton _tsbPing;

		[AccessedThroughProperty("tsbFirewall")]
		private ToolStripButton _tsbFirewall;

		[AccessedThroughProperty("ToolStripSeparator2")]
		private ToolStripSeparator _ToolStripSeparator2;

		[AccessedThroughProperty("tsbExit")]
		private ToolStripButton _tsbExit;

		[AccessedThroughProperty("tsbFactory")]
		private ToolStripButton _tsbFactory;

		[AccessedThroughProperty("sfd")]
		private SaveFileDialog _sfd;

		[AccessedThroughProperty("ToolStripSeparator1")]
		private ToolStripSeparator _ToolStripSeparator1;

		[AccessedThroughProperty("tmrSearch")]
		private System.Windows.Forms.Timer _tmrSearch;

		[AccessedThroughProperty("tmrSet")]
		private System.Windows.Forms.Timer _tmrSet;

		[AccessedThroughProperty("tp")]
		private ToolTip _tp;

		[AccessedThroughProperty("ofd")]
		private OpenFileDialog _ofd;

		[AccessedThroughProperty("chkClrNd")]
		private CheckBox _chkClrNd;

		[AccessedThroughProperty("tc")]
		private TabControl _tc;

		[AccessedThroughProperty("tpNet")]
		private TabPage _tpNet;

		[AccessedThroughProperty("GroupBox5")]
		private GroupBox _GroupBox5;

		[AccessedThroughProperty("cboFlow")]
		private ComboBox _cboFlow;

		[AccessedThroughProperty("cboStopBit")]
		private ComboBox _cboStopBit;

		[AccessedThroughProperty("cboParity")]
		private ComboBox _cboParity;

		[AccessedThroughProperty("cboDataBit")]
		private ComboBox _cboDataBit;

		[AccessedThroughProperty("cboBaud")]
		private ComboBox _cboBaud;

		[AccessedThroughProperty("Label18")]
		private Label _Label18;

		[AccessedThroughProperty("Label17")]
		private Label _Label17;

		[AccessedThroughProperty("Label16")]
		private Label _Label16;

		[AccessedThroughProperty("Label15")]
		private Label _Label15;

		[AccessedThroughProperty("Label14")]
		private Label _Label14;

		[AccessedThroughProperty("GroupBox13")]
		private GroupBox _GroupBox13;

		[AccessedThroughProperty("rbAdHoc")]
		private RadioButton _rbAdHoc;

		[AccessedThroughProperty("rbInfra")]
		private RadioButton _rbInfra;

		[AccessedThroughProperty("GroupBox2")]
		private GroupBox _GroupBox2;

		[AccessedThroughProperty("txtRp")]
		private TextBox _txtRp;

		[AccessedThroughProperty("Label8")]
		private Label _Label8;

		[AccessedThroughProperty("txtRIP")]
		private TextBox _txtRIP;

		[AccessedThroughProperty("Label7")]
		private Label _Label7;

		[AccessedThroughProperty("rbUdp")]
		private RadioButton _rbUdp;

		[AccessedThroughProperty("rbServer")]
		private RadioButton _rbServer;

		[AccessedThroughProperty("rbClient")]
		private RadioButton _rbClient;

		[AccessedThroughProperty("GroupBox1")]
		private GroupBox _GroupBox1;

		[AccessedThroughProperty("txtDNS2")]
		private TextBox _txtDNS2;

		[AccessedThroughProperty("Label5")]
		private Label _Label5;

		[AccessedThroughProperty("Label28")]
		private Label _Label28;

		[AccessedThroughProperty("txtLP")]
		private TextBox _txtLP;

		[AccessedThroughProperty("Label13")]
		private Label _Label13;

		[AccessedThroughProperty("txtDNS1")]
		private TextBox _txtDNS1;

		[AccessedThroughProperty("txtGw")]
		private TextBox _txtGw;

		[AccessedThroughProperty("txtSubnet")]
		private TextBox _txtSubnet;

		[AccessedThroughProperty("txtLIP")]
		private TextBox _txtLIP;

		[AccessedThroughProperty("Label4")]
		private Label _Label4;

		[AccessedThroughProperty("Label3")]
		private Label _Label3;

		[AccessedThroughProperty("Label2")]
		private Label _Label2;

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		[AccessedThroughProperty("rbStatic")]
		private RadioButton _rbStatic;

		[AccessedThroughProperty("rbDHCP")]
		private RadioButton _rbDHCP;

		[AccessedThroughProperty("tpWifi")]
		private TabPage _tpWifi;

		[AccessedThroughProperty("GroupBox16")]
		private GroupBox _GroupBox16;

		[AccessedThroughProperty("txtEapPwd")]
		private TextBox _txtEapPwd;

		[AccessedThroughProperty("txtEapUsername")]
		private TextBox _txtEapUsername;

		[AccessedThroughProperty("cboEapInnerAuth")]
		private ComboBox _cboEapInnerAuth;

		[AccessedThroughProperty("cboEapOuterAuth")]
		private ComboBox _cboEapOuterAuth;

		[AccessedThroughProperty("Label52")]
		private Label _Label52;

		[AccessedThroughProperty("Label51")]
		private Label _Label51;

		[AccessedThroughProperty("Label50")]
		private Label _Label50;

		[AccessedThroughProperty("Label49")]
		private Label _Label49;

		[AccessedThroughProperty("GroupBox15")]
		private GroupBox _GroupBox15;

		[AccessedThroughProperty("txtWEP4")]
		private TextBox _txtWEP4;

		[AccessedThroughProperty("txtWEP3")]
		private TextBox _txtWEP3;

		[AccessedThroughProperty("txtWEP2")]
		private TextBox _txtWEP2;

		[AccessedThroughProperty("txtWEP1")]
		private TextBox _txtWEP1;

		[AccessedThroughProperty("Label48")]
		private Label _Label48;

		[AccessedThroughProperty("Label47")]
		private Label _Label47;

		[AccessedThroughProperty("Label46")]
		private Label _Label46;

		[AccessedThroughProperty("Label45")]
		private Label _Label45;

		[AccessedThroughProperty("txtWPA")]
		private TextBox _txtWPA;

		[AccessedThroughProperty("Label44")]
		private Label _Label44;

		[AccessedThroughProperty("cboAuth")]
		private ComboBox _cboAuth;

		[AccessedThroughProperty("Label43")]
		private Label _Label43;

		[AccessedThroughProperty("gbApScan")]
		private GroupBox _gbApScan;

		[AccessedThroughProperty("btnSetAutoAP")]
		private Button _btnSetAutoAP;

		[AccessedThroughProperty("btnApScan")]
		private Button _btnApScan;

		[AccessedThroughProperty("lvAP")]
		private ListView _lvAP;

		[AccessedThroughProperty("ColumnHeader1")]
		private ColumnHeader _ColumnHeader1;

		[AccessedThroughProperty("ColumnHeader2")]
		private ColumnHeader _ColumnHeader2;

		[AccessedThroughProperty("ColumnHeader3")]
		private ColumnHeader _ColumnHeader3;

		[AccessedThroughProperty("ColumnHeader4")]
		private ColumnHeader _ColumnHeader4;

		[AccessedThroughProperty("ColumnHeader5")]
		private ColumnHeader _ColumnHeader5;

		[AccessedThroughProperty("ColumnHeader6")]
		private ColumnHeader _ColumnHeader6;

		[AccessedThroughProperty("tpOption")]
		private TabPage _tpOption;

		[AccessedThroughProperty("chkDebug")]
		private CheckBox _chkDebug;

		[AccessedThroughProperty("GroupBox10")]
		private GroupBox _GroupBox10;

		[AccessedThroughProperty("cboRegDomain")]
		private ComboBox _cboRegDomain;

		[AccessedThroughProperty("Label6")]
		private Label _Label6;

		[AccessedThroughProperty("GroupBox4")]
		private GroupBox _GroupBox4;

		[AccessedThroughProperty("numScan")]
		private NumericUpDown _numScan;

		[AccessedThroughProperty("numNagle")]
		private NumericUpDown _numNagle;

		[AccessedThroughProperty("numTcpTimeout")]
		private NumericUpDown _numTcpTimeout;

		[AccessedThroughProperty("numAssTimeout")]
		private NumericUpDown _numAssTimeout;

		[AccessedThroughProperty("numConnTimeout")]
		private NumericUpDown _numConnTimeout;

		[AccessedThroughProperty("Label54")]
		private Label _Label54;

		[AccessedThroughProperty("Label53")]
		private Label _Label53;

		[AccessedThroughProperty("Label24")]
		private Label _Label24;

		[AccessedThroughProperty("Label23")]
		private Label _Label23;

		[AccessedThroughProperty("Label32")]
		private Label _Label32;

		[AccessedThroughProperty("Label31")]
		private Label _Label31;

		[AccessedThroughProperty("Label22")]
		private Label _Label22;

		[AccessedThroughProperty("Label21")]
		private Label _Label21;

		[AccessedThroughProperty("Label20")]
		private Label _Label20;

		[AccessedThroughProperty("Label19")]
		private Label _Label19;

		[AccessedThroughProperty("GroupBox14")]
		private GroupBox _GroupBox14;

		[AccessedThroughProperty("txtAutoBSSID")]
		private TextBox _txtAutoBSSID;

		[AccessedThroughProperty("txtAutoSSID")]
		private TextBox _txtAutoSSID;

		[AccessedThroughProperty("Label37")]
		private Label _Label37;

		[AccessedThroughProperty("Label36")]
		private Label _Label36;

		[AccessedThroughProperty("cboAutoChnl")]
		private ComboBox _cboAutoChnl;

		[AccessedThroughProperty("Label35")]
		private Label _Label35;

		[AccessedThroughProperty("cboAutoMode")]
		private ComboBox _cboAutoMode;

		[AccessedThroughProperty("Label30")]
		private Label _Label30;

		[AccessedThroughProperty("Label29")]
		private Label _Label29;

		[AccessedThroughProperty("chkAutoConn")]
		private CheckBox _chkAutoConn;

		[AccessedThroughProperty("tpConsole")]
		private TabPage _tpConsole;

		[AccessedThroughProperty("chkCrlf")]
		private CheckBox _chkCrlf;

		[AccessedThroughProperty("chkLog")]
		private CheckBox _chkLog;

		[AccessedThroughProperty("btnClear")]
		private Button _btnClear;

		[AccessedThroughProperty("rtbMsg")]
		private RichTextBox _rtbMsg;

		[AccessedThroughProperty("btnSend")]
		private Button _btnSend;

		[AccessedThroughProperty("chkAutoClear")]
		private CheckBox _chkAutoClear;

		[AccessedThroughProperty("txtCmd")]
		private TextBox _txtCmd;

		[AccessedThroughProperty("tv")]
		private TreeView _tv;

		[AccessedThroughProperty("tmrFw")]
		private System.Windows.Forms.Timer _tmrFw;

		/// <summary>
		/// WM_HOTKEY is the Windows hot-key message (0x0312); the MOD_ values are bit flags that
		/// can be OR-ed together, so Ctrl+Alt is MOD_CTRL | MOD_ALT = 3.
		/// </summary>
		private const int WM_HOTKEY = 786;
		private const int MOD_ALT = 1;
		private const int MOD_CTRL = 2;
		public const int MOD_SHIFT = 4;
		public const int MOD_WIN = 8;
		/// <summary>
		/// Upper bound shared by every per-slot array below, so valid indices run 0 to 254 and all
		/// those arrays stay the same length.
		/// </summary>
		private const int MAX_SCK = 255;

		[AccessedThroughProperty("udpCmd")]
		private clsSckUDP _udpCmd;

		[AccessedThroughProperty("udp")]
		private clsSckUDP _udp;

		[AccessedThroughProperty("udpUni")]
		private clsSckUDP _udpUni;

		[AccessedThroughProperty("udpApScan")]
		private clsSckUDP _udpApScan;

		[AccessedThroughProperty("udpFReset")]
		private clsSckUDP _udpFReset;

		/// <summary>
		/// Sck, lstMdl and sw are parallel arrays of MAX_SCK slots; their elements start null and
		/// need filling before use.
		/// </summary>
		private clsSckUDP[] Sck = new clsSckUDP[MAX_SCK];
		private BRIBERO_MODULE[] lstMdl = new BRIBERO_MODULE[MAX_SCK];

		private Stopwatch[] sw = new Stopwatch[MAX_SCK];

		/// <summary>
		/// Upper limit on resends; each slot keeps its own count in rsCnt.
		/// </summary>
		private const short MAX_RESEND_CNT = 5;

		// 8 sec retry timeout
		private const int RETRY_TIMEOUT = 8000;

		/// <summary>
		/// Search retry limit; if every attempt waits the full SEARCH_ALL_TIMEOUT, three attempts
		/// take 3 × 2000 = 6000 ms.
		/// </summary>
		private const short MAX_SEARCH_RETRY = 3;

		// 2 sec search retry timeout
		private const int SEARCH_ALL_TIMEOUT = 2000;

		/// <summary>
		/// Search counter; its values stay well inside short's range, since MAX_SEARCH_RETRY is 3.
		/// </summary>
		private short srchCnt = 0;
		/// <summary>
		/// Resend counts kept separately for each of the MAX_SCK slots, so one slot's retries do
		/// not use up another's allowance.
		/// </summary>
		private short[] rsCnt = new short[MAX_SCK];

		private short stCnt = 0;

		private int nResCnt = 0;

		private int nLstCnt = 0;

		/// <summary>
		/// swSrch, swSet and swFW are created stopped at field initialisation, so they can be
		/// started or reset without a null check.
		/// </summary>
		private Stopwatch swSrch = new Stopwatch();

		// 60 sec command timeout
		private const int COMMAND_TIMEOUT = 60000;

		/// <summary>
		/// TCP wrapper held alongside the UDP wrappers; like them it is reached through its
		/// property.
		/// </summary>
		[AccessedThroughProperty("tcp")]
		private clsSckTCP _tcp;

		/// <summary>
		/// Starts null and stays null until code assigns a broadcast address.
		/// </summary>
		private IPEndPoint broadcastEndpoint;

		private string fLog = "";

		private BRIBERO_MODULE cMdl;

		/// <summary>
		/// Both tree nodes are created empty up front, so code can read or attach to them before
		/// any real node exists.
		/// </summary>
		private TreeNode sNd = new TreeNode();
		private TreeNode rtNode = new TreeNode();

		// State definitions
		private const short STATE_NULL = 0;
		/// <summary>
		/// Query states run 0 to 3 as short; the two states that follow continue the numbering at 4
		/// and 5 but are declared as int.
		/// </summary>
		private const short STATE_NSTAT = 1;
		private const short STATE_VER = 2;
		private const short STATE_PROFILE = 3;

		private const int STATE_APSCAN = 4;
		private const int STATE_REGDOMAIN = 5;

		/// <summary>
		/// Current query state for each slot, every one starting at 0, which equals STATE_NULL.
		/// </summary>
		private short[] curState = new short[MAX_SCK];

		/// <summary>
		/// Setting-step codes; the null code is -1, so it can never match a real step, which are
		/// numbered 1 to 27 with 23 left unused.
		/// </summary>
		private const short S_AT_NULL = -1;
		private const short S_AT_WM = 1;
		private const short S_AT_NDHCP = 2;
		private const short S_AT_NSET = 3;
		private const short S_AT_DNSSET = 4;
		private const short S_ATB = 5;
		private const short S_AT_K = 6;
		private const short S_AT_R = 7;
		private const short S_AT_NAUTO = 8;
		private const short S_AT_WAUTH = 9;
		private const short S_AT_WWPA = 10;
		private const short S_AT_WWEP1 = 11;
		private const short S_AT_WWEP2 = 12;
		private const short S_AT_WWEP3 = 13;
		private const short S_AT_WWEP4 = 14;
		private const short S_AT_WEAPCONF = 15;
		private const short S_AT_XDUM = 16;
		private const short S_AT_WREGDOMAIN = 17;
		private const short S_ATC = 18;
		private const short S_AT_WAUTO = 19;
		private const short S_ATS0 = 20;
		private const short S_ATS1 = 21;
		private const short S_ATS2 = 22;
		private const short S_ATS4 = 24;
		private const short S_ATS5 = 25;
		private const short S_ATW = 26;
		private const short S_ATY = 27;

		/// <summary>
		/// Starts at S_AT_NULL, so no setting step is in progress until one is assigned.
		/// </summary>
		private short setState = S_AT_NULL;
		private Stopwatch swSet = new Stopwatch();

		/// <summary>
		/// These three codes continue after S_ATY (27) as 28, 29 and 30, so none of them equals a
		/// setting-step code, even when compared against the same short field.
		/// </summary>
		private const short S_FW_UPLOAD = 28;
		private const short S_FW_UPLOADING = 30;
		private const short S_FACTORY_RESET = 29;
		private Stopwatch swFW = new Stopwatch();

		private short cmdState = 0;

		/// <summary>
		/// Literal text, brackets included, so a reply must contain or equal "[OK]" exactly,
		/// depending on how it is compared.
		/// </summary>
		private const string RET_OK = "[OK]";

		/// <summary>
		/// Fixed option lists. An item's position in its array is its index, so for example
		/// "115200" sits at index 3 of baudrate.
		/// </summary>
		private string[] baudrate = { "9600", "19200", "38400", "115200", "230400" };
		private string[] parity = { "None", "Even", "Odd" };
		private string[] databit = { "5", "6", "7", "8" };
		private string[] stopbit = { "1", "2" };
		private string[] flowcontrol = { "None", "CTS/RTS", "Xon/Xoff" };
		private string[] authMode = { "None", "Open", "Shared with WEP" };
		private string[] eapOuterAuth = { "Eap-FAST", "Eap-TLS", "Eap-TTLS", "Eap-PEAP" };
		private string[] eapInnerAuth = { "Eap-MSCHAP", "Eap-GTC" };
		private string[] wifiMode = { "Infrastructure", "Ad Hoc" };
		/// <summary>
		/// Three regulatory-domain entries at indices 0 to 2; the channel range is written into
		/// each label.
		/// </summary>
		private string[] regDomain = { "FCC(Channel 1~11)", "ETSI(Channel 1~13)", "TELEC(Channel 1~13)" };
		/// <summary>
		/// Channels 1 to 14 sit at indices 0 to 13 and "Auto" comes last at index 14, so a
		/// channel's index is its number minus one.
		/// </summary>
		private string[] wifiChannel = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "Auto" };

		/// <summary>
		/// fLen, fStrm, fDat and sOffset describe a file read in chunks; fLen starts at 0 and fStrm
		/// stays null until a file is opened.
		/// </summary>
		private long fLen = 0;
		private FileStream fStrm;
		/// <summary>
		/// Chunk size for fDat; a 2500-byte file needs three chunks of 1024, 1024 and 452 bytes.
		/// </summary>
		private const int BUF_LEN = 1024;
		private byte[] fDat = new byte[BUF_LEN];
		private long sOffset = 0;

		[AccessedThroughProperty("sckFwCmd")]
		private clsSckUDP _sckFwCmd;

		[AccessedThroughProperty("sckOTA")]
		private clsSckUDP _sckOTA;

		/// <summary>
		/// Local and remote ports share the same value, 6001.
		/// </summary>
		private const int lPort = 6001;
		private const int rPort = 6001;

		// firmware update
		protected const int baseRam = 0x04000000;
		/// <summary>
		/// swapAddr and APP0FlashAddr hold the same value, but as separate constants, so changing
		/// one does not change the other.
		/// </summary>
		protected const int swapAddr = 0x06000000;
		protected const int WLANFlashAddr = 0x03000000;
		protected const int APP0FlashAddr = 0x06000000;
		protected const int APP1FlashAddr = 0x08000000;

		// for firmware update
		private byte[] fAllBuf;
		/// <summary>
		/// The WLAN, APP0 and APP1 images each get their own buffer, length and checksum field; all
		/// buffers start null until filled.
		/// </summary>
		private byte[] fHdrBuf;
		private byte[] fWlanBuf;
		private byte[] fApp0Buf;
		private byte[] fApp1Buf;
		private int fAllLen;
		private int fWlanLen;
		private int fApp0Len;
		private int fApp1Len;

		/// <summary>
		/// Block size for the download packet buffer; a 3000-byte image splits into blocks of 1400,
		/// 1400 and 200 bytes.
		/// </summary>
		private const int blkLen = 1400;
		private byte[] dwnPktBuf;

		private HI_HDR HiHdr;
		private HI_PARA_DOWN_REQ HiDownReq;
		private int iOffset = 0;
		private int iBlkNum = 0;
		private int iUpLen = 0;
		/// <summary>
		/// Running checksums start at 0; uint arithmetic in C# wraps around on overflow unless it
		/// runs in a checked context.
		/// </summary>
		private uint chkSumWlan = 0;
		private uint chkSumApp0 = 0;
		private uint chkSumApp1 = 0;
		private string fState = "";
		private int fCurLen = 0;
		private byte[] fCurbuf;
		/// <summary>
		/// Starts false, marking that the copy sequence has not been sent yet.
		/// </summary>
		private bool isCpySeqSent = false;
		/// <summary>
		/// sAP and sProfile hold one string per slot, indexed the same way as the other MAX_SCK
		/// arrays; their elements start null.
		/// </summary>
		private string[] sAP = new string[MAX_SCK];
		private string[] sProfile = new string[MAX_SCK];
		private string clickedBtn = "";
		private string sAllAp = "";
		/// <summary>
		/// Starts true and marks that the first piece of incoming data has not yet been handled.
		/// </summary>
		private bool isFirstData = true;

		/// <summary>
		/// Win32 RegisterHotKey returns nonzero on success; the registered key then arrives at the
		/// window as a WM_HOTKEY message carrying the same id.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "RegisterHotKey")]
		public static extern int RegisterHotKey(IntPtr hwnd, int id, int fsModifiers, int vk);
		/// <summary>
		/// Releases a hot key registered earlier for this window handle and id.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "UnregisterHotKey")]
		public static extern int UnregisterHotKey(IntPtr hwnd, int id);

		/// <summary>
		/// Order matters here: InitializeComponent creates the controls, so any handler attached to
		/// a control before it would find that control still missing.
		/// </summary>
		public frmMain()
		{
			// Form-level events belong to the form itself, so they can be hooked before the
			// controls exist.
			FormClosing += frmMain_FormClosing;
			Load += frmMain_Load;
			InitializeComponent();
			// From here on each control event is attached exactly once; attaching one again would
			// make its handler run twice per event.
			tsbSrchAll.Click += tsbSrchAll_Click;
			tsbSrchAll.EnabledChanged += tsbSrchAll_EnabledChanged;
			tsbSet.Click += tsbSet_Click;
			tsbSet.EnabledChanged += tsbSet_EnabledChanged;
			tsbUpload.Click += tsbUpload_Click;
			tsbFactory.Click += tsbFactory_Click;
			tsbPing.Click += tsbPing_Click;
			tsbFirewall.Click += tsbFirewall_Click;
			tsbExit.Click += tsbExit_Click;
			tmrSearch.Tick += tmrSearch_Tick;
			tmrSet.Tick += tmrSet_Tick;
			rbInfra.CheckedChanged += rbInfra_CheckedChanged;
			rbAdHoc.CheckedChanged += rbAdHoc_CheckedChanged;
			rbStatic.CheckedChanged += rbStatic_CheckedChanged;
			rbServer.CheckedChanged += rbServer_CheckedChanged;
			rbUdp.CheckedChanged += rbUdp_CheckedChanged;
			txtLIP.TextChanged += txtLIP_TextChanged;
			txtLP.TextChanged += txtLP_TextChanged;
			txtSubnet.TextChanged += txtSubnet_TextChanged;
			txtGw.TextChanged += txtGw_TextChanged;
			txtDNS1.TextChanged += txtDNS1_TextChanged;
			txtDNS2.TextChanged += txtDNS2_TextChanged;
			txtRIP.TextChanged += txtRIP_TextChanged;
			txtRp.TextChanged += txtRp_TextChanged;
			cboBaud.SelectedIndexChanged += cboBaud_SelectedIndexChanged;
			cboDataBit.SelectedIndexChanged += cboDataBit_SelectedIndexChanged;
			cboParity.SelectedIndexChanged += cboParity_SelectedIndexChanged;
			cboStopBit.SelectedIndexChanged += cboStopBit_SelectedIndexChanged;
			cboFlow.SelectedIndexChanged += cboFlow_SelectedIndexChanged;
			// txtWEP2, txtWEP3 and txtWEP4 all reuse the txtWEP1 handlers, so a change to those
			// handlers affects all of these key boxes.
			txtWEP2.TextChanged += txtWEP1_TextChanged;
			txtWEP2.GotFocus += txtWEP1_GotFocus;
			txtWEP3.TextChanged += txtWEP1_TextChanged;
			txtWEP3.GotFocus += txtWEP1_GotFocus;
			txtWEP4.TextChanged += txtWEP1_TextChanged;
			txtWEP4.GotFocus += txtWEP1_GotFocus;
			cboRegDomain.SelectedIndexChanged += cboRegDomain_SelectedIndexChanged;
		}

		/// <summary>
		/// Standard Dispose override: components are released only during explicit disposal, never
		/// from the finalizer path.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			// Checking for null keeps disposal working even when no components were ever created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Always runs, whatever disposing is, so the base Form can release its own window
			// resources.
			base.Dispose(disposing);
		}
	}
}
