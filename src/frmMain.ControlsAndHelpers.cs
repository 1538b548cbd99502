/*
 * Holds the form's control and socket properties, the helpers that update the window from other
 * threads, and the byte and string helpers that the protocol code calls. Each property setter
 * moves its event handlers from the old instance to the new one, so assigning a fresh socket or
 * control keeps exactly one subscription live. Socket callbacks reach controls only through the
 * Invoke-based helpers, which call themselves again on the UI thread. BytesToStructure and
 * StructureToBytes convert between raw packets and the HI_ structures through a short-lived
 * unmanaged buffer. GetMidStr is the key-value extractor that the reply parsers depend on.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Cryptography;

namespace IxdaFen
{
	public partial class frmMain : Form
	{

		/// <summary>
		/// Every property here that carries events follows this pattern. The setter unhooks the
		/// handler from the instance being replaced, stores the new one, then hooks it, so a
		/// swapped control or socket never keeps firing into this form and no handler is attached
		/// twice. Synchronized makes each set hold the instance lock.
		/// </summary>
		internal virtual CheckBox chkAutoConn {
			get {
				return _chkAutoConn;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_chkAutoConn != null) {
					_chkAutoConn.CheckedChanged -= chkAutoConn_CheckedChanged;
				}
				_chkAutoConn = value;
				if (_chkAutoConn != null) {
					_chkAutoConn.CheckedChanged += chkAutoConn_CheckedChanged;
				}
			}
		}
		internal virtual TabPage tpConsole {
			get {
				return _tpConsole;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_tpConsole = value;
			}
		}
		internal virtual CheckBox chkCrlf {
			get {
				return _chkCrlf;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_chkCrlf = value;
			}
		}
		internal virtual CheckBox chkLog {
			get {
				return _chkLog;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_chkLog != null) {
					_chkLog.CheckedChanged -= chkLog_CheckedChanged;
				}
				_chkLog = value;
				if (_chkLog != null) {
					_chkLog.CheckedChanged += chkLog_CheckedChanged;
				}
			}
		}
		internal virtual Button btnClear {
			get {
				return _btnClear;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_btnClear != null) {
					_btnClear.Click -= btnClear_Click;
				}
				_btnClear = value;
				if (_btnClear != null) {
					_btnClear.Click += btnClear_Click;
				}
			}
		}
		/// <summary>
		/// TextChanged drives the log rewrite in rtbMsg_TextChanged, so this wiring keeps the log
		/// file in step with the console.
		/// </summary>
		internal virtual RichTextBox rtbMsg {
			get {
				return _rtbMsg;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_rtbMsg != null) {
					_rtbMsg.TextChanged -= rtbMsg_TextChanged;
				}
				_rtbMsg = value;
				if (_rtbMsg != null) {
					_rtbMsg.TextChanged += rtbMsg_TextChanged;
				}
			}
		}
		internal virtual Button btnSend {
			get {
				return _btnSend;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_btnSend != null) {
					_btnSend.Click -= btnSend_Click;
				}
				_btnSend = value;
				if (_btnSend != null) {
					_btnSend.Click += btnSend_Click;
				}
			}
		}
		internal virtual CheckBox chkAutoClear {
			get {
				return _chkAutoClear;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_chkAutoClear = value;
			}
		}
		internal virtual TextBox txtCmd {
			get {
				return _txtCmd;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_txtCmd != null) {
					_txtCmd.KeyUp -= txtCmd_KeyUp;
				}
				_txtCmd = value;
				if (_txtCmd != null) {
					_txtCmd.KeyUp += txtCmd_KeyUp;
				}
			}
		}
		internal virtual TreeView tv {
			get {
				return _tv;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_tv != null) {
					_tv.AfterSelect -= tv_AfterSelect;
				}
				_tv = value;
				if (_tv != null) {
					_tv.AfterSelect += tv_AfterSelect;
				}
			}
		}
		internal virtual System.Windows.Forms.Timer tmrFw {
			get {
				return _tmrFw;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_tmrFw != null) {
					_tmrFw.Tick -= tmrFw_Tick;
				}
				_tmrFw = value;
				if (_tmrFw != null) {
					_tmrFw.Tick += tmrFw_Tick;
				}
			}
		}
		/// <summary>
		/// The error event and the data event both move with the socket, and udpCmd_DataArrival is
		/// what echoes command replies into the console.
		/// </summary>
		private clsSckUDP udpCmd {
			get {
				return _udpCmd;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_udpCmd != null) {
					_udpCmd.SocketError -= udpCmd_SocketError;
					_udpCmd.DataArrival -= udpCmd_DataArrival;
				}
				_udpCmd = value;
				if (_udpCmd != null) {
					_udpCmd.SocketError += udpCmd_SocketError;
					_udpCmd.DataArrival += udpCmd_DataArrival;
				}
			}
		}
		private clsSckUDP udp {
			get {
				return _udp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_udp != null) {
					_udp.SocketError -= udp_SocketError;
					_udp.DataArrival -= udp_DataArrival;
				}
				_udp = value;
				if (_udp != null) {
					_udp.SocketError += udp_SocketError;
					_udp.DataArrival += udp_DataArrival;
				}
			}
		}
		/// <summary>
		/// This socket, udpApScan, sckFwCmd and sckOTA forward only DataArrival, so a socket error
		/// on them reaches no handler here.
		/// </summary>
		private clsSckUDP udpUni {
			get {
				return _udpUni;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_udpUni != null) {
					_udpUni.DataArrival -= udpUni_DataArrival;
				}
				_udpUni = value;
				if (_udpUni != null) {
					_udpUni.DataArrival += udpUni_DataArrival;
				}
			}
		}
		private clsSckUDP udpApScan {
			get {
				return _udpApScan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_udpApScan != null) {
					_udpApScan.DataArrival -= udpApScan_DataArrival;
				}
				_udpApScan = value;
				if (_udpApScan != null) {
					_udpApScan.DataArrival += udpApScan_DataArrival;
				}
			}
		}
		/// <summary>
		/// udpFReset and tcp have no handlers attached, so their setters only store the reference.
		/// </summary>
		private clsSckUDP udpFReset {
			get {
				return _udpFReset;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_udpFReset = value;
			}
		}
		private clsSckTCP tcp {
			get {
				return _tcp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_tcp = value;
			}
		}



		/// <summary>
		/// FwUpload assigns this property anew for every upload, and the setter moves the
		/// DataArrival handler onto each fresh socket.
		/// </summary>
		private clsSckUDP sckFwCmd {
			get {
				return _sckFwCmd;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_sckFwCmd != null) {
					_sckFwCmd.DataArrival -= sckFwCmd_DataArrival;
				}
				_sckFwCmd = value;
				if (_sckFwCmd != null) {
					_sckFwCmd.DataArrival += sckFwCmd_DataArrival;
				}
			}
		}
		private clsSckUDP sckOTA {
			get {
				return _sckOTA;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_sckOTA != null) {
					_sckOTA.DataArrival -= sckOTA_DataArrival;
				}
				_sckOTA = value;
				if (_sckOTA != null) {
					_sckOTA.DataArrival += sckOTA_DataArrival;
				}
			}
		}



		//Ref: https://support.microsoft.com/ko-kr/help/318505/how-to-convert-a-byte-array-to-a-structure-in-visual-basic-net-or-in-visual-basic-2005

		private object BytesToStructure(byte[] dat, int index, int len, string sType)
		{
			// Copies len bytes from dat, starting at index, and marshals them into the structure
			// named by sType, returned boxed in an object for the caller to unbox. sType must be
			// HI_HDR, DOWN_REQ, CPY_REQ, ERR_IND or ACK_MSG. Any other name sizes the block at
			// zero and returns a plain object.
			HI_HDR _hdr = default(HI_HDR);
			HI_PARA_DOWN_REQ _down = default(HI_PARA_DOWN_REQ);
			HI_PARA_CPY_REQ _cpy = default(HI_PARA_CPY_REQ);
			HI_PARA_ERR_IND _err = default(HI_PARA_ERR_IND);
			HI_PARA_ACK_MSG _ack = default(HI_PARA_ACK_MSG);

			byte[] tmp;
			object returnStructure;

			object _temp = new object();

			int PtrSize = 0;

			// The buffer size comes from the marshalled layout, not from len. len must be at least
			// this size, because Marshal.Copy reads PtrSize bytes from tmp and throws if tmp is
			// shorter.
			switch (sType)
			{
				case "HI_HDR":
					PtrSize = Marshal.SizeOf(HiHdr);
					break;
				case "DOWN_REQ":
					PtrSize = Marshal.SizeOf(_down);
					break;
				case "CPY_REQ":
					PtrSize = Marshal.SizeOf(_cpy);
					break;
				case "ERR_IND":
					PtrSize = Marshal.SizeOf(_err);
					break;
				case "ACK_MSG":
					PtrSize = Marshal.SizeOf(_ack);
					break;
			}


			IntPtr unmanagedBytes = Marshal.AllocHGlobal(PtrSize);

			// ConstrainedCopy throws if index + len runs past the end of dat. Example: a 20-byte
			// dat with index 4 and len 16 copies bytes 4 to 19.
			tmp = new byte[len];
			Array.ConstrainedCopy(dat, index, tmp, 0, len);

			try
			{
				Marshal.Copy(tmp, 0, unmanagedBytes, PtrSize);
				switch (sType)
				{
					case "HI_HDR":
						returnStructure = Marshal.PtrToStructure(unmanagedBytes, HiHdr.GetType()) ?? _hdr;
						break;
					case "DOWN_REQ":
						returnStructure = Marshal.PtrToStructure(unmanagedBytes, _down.GetType()) ?? _down;
						break;
					case "CPY_REQ":
						returnStructure = Marshal.PtrToStructure(unmanagedBytes, _cpy.GetType()) ?? _cpy;
						break;
					case "ERR_IND":
						returnStructure = Marshal.PtrToStructure(unmanagedBytes, _err.GetType()) ?? _err;
						break;
					case "ACK_MSG":
						returnStructure = Marshal.PtrToStructure(unmanagedBytes, _ack.GetType()) ?? _ack;
						break;
					default:
						returnStructure = _temp;
						break;
				}
			}
			finally
			{
				// The unmanaged block is freed on every path out of the try, and a marshalling
				// exception then propagates to the caller.
				Marshal.FreeHGlobal(unmanagedBytes);
			}
			return returnStructure;
		}

		/// <summary>
		/// The reverse of BytesToStructure: writes obj into an unmanaged block of
		/// Marshal.SizeOf(obj) bytes and copies that block into a managed array of the same length.
		/// It returns null when writing or copying throws.
		/// </summary>
		private byte[] StructureToBytes(object obj)
		{
			IntPtr unmanagedBytes;
			int PtrSize = 0;

			try
			{
				// If SizeOf fails, for example because obj has no marshallable layout, the error
				// is swallowed and PtrSize stays at zero.
				PtrSize = Marshal.SizeOf(obj);
			}
			catch (Exception ex)
			{
				// The Visual Basic Err state is set and cleared immediately, so the failure is
				// recorded nowhere.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}

			unmanagedBytes = Marshal.AllocHGlobal(PtrSize);
			try
			{
				Marshal.StructureToPtr(obj, unmanagedBytes, true);
				byte[] managedBytes;

				managedBytes = new byte[PtrSize];
				Marshal.Copy(unmanagedBytes, managedBytes, 0, PtrSize);
				return managedBytes;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
				return null;
			}
			finally
			{
				Marshal.FreeHGlobal(unmanagedBytes);
			}
		}


		/// <summary>
		/// A ToolStripButton is not a Control, so the thread check goes through its owning
		/// ToolStrip. Off the UI thread the method calls itself through Invoke, which blocks until
		/// the UI thread has applied the change.
		/// </summary>
		private void EnableToolStripButton(ToolStripButton ctrl, bool enable)
		{
			if (ctrl.Owner.InvokeRequired)
			{
				EnableToolStripButtonCallback d = new EnableToolStripButtonCallback(EnableToolStripButton);
				Invoke(d, ctrl, enable);
			}
			else
			{
				ctrl.Enabled = enable;
			}
		}
		/// <summary>
		/// Appends reply text in red. The caret is moved to the end first so that SelectionColor
		/// applies to the new text, and the colour and caret are reset afterwards so that later
		/// text starts in black.
		/// </summary>
		private void rtbAppendText(RichTextBox rtb, string msg)
		{
			if (rtb.InvokeRequired)
			{
				rtbAppendTextCallback d = new rtbAppendTextCallback(rtbAppendText);
				Invoke(d, rtb, msg);
			}
			else
			{
				rtb.SelectionStart = rtb.TextLength;
				rtb.SelectionColor = Color.Red;
				rtb.AppendText(msg);
				rtb.ScrollToCaret();
				rtb.SelectionColor = Color.Black;
				rtb.SelectionStart = rtb.TextLength;
			}

		}
		/// <summary>
		/// Rebuilds one module's subtree under pNode, keyed by MAC address, so a module that
		/// answers twice replaces its old node instead of adding a second one.
		/// </summary>
		private void tvAddNode(TreeView tView, TreeNode pNode, BRIBERO_MODULE mdl)
		{
			if (tView.InvokeRequired)
			{
				tvAddNodeCallback d = new tvAddNodeCallback(tvAddNode);
				Invoke(d, tView, pNode, mdl);
			}
			else
			{
				foreach (TreeNode curTn in pNode.Nodes)
				{
					if (Operators.CompareString(curTn.Name, mdl.network.mac, false) == 0)
					{
						pNode.Nodes.Remove(curTn);
						break;
					}
				}

				TreeNode childNode = pNode.Nodes.Add(mdl.network.mac);
				childNode.Name = mdl.network.mac;
				childNode.Nodes.Add("Model name: " + mdl.mName);
				childNode.Nodes.Add("Firmware version: " + mdl.ver);
				childNode.Nodes.Add(string.Concat(new string[]
				{
					"UART settings: ",
					mdl.uart.baudrate,
					",",
					mdl.uart.parity,
					",",
					mdl.uart.databit,
					",",
					mdl.uart.stopbit
				}));
				TreeNode wifiNode = childNode.Nodes.Add("WIFI information");
				// Mode "0" is shown as Infrastructure and any other value as Ad Hoc. The same test
				// below decides whether the child node is labelled as the connected AP or as the
				// connected station.
				wifiNode.Nodes.Add(Conversions.ToString(Operators.ConcatenateObject("Mode: ", Interaction.IIf(Operators.CompareString(mdl.wifi.mode, "0", false) == 0, "Infrastructure", "Ad Hoc"))));
				wifiNode.Nodes.Add("State: " + mdl.wifi.state);
				TreeNode apInfoNode = null;
				if (Operators.CompareString(mdl.wifi.mode, "0", false) == 0)
				{
					apInfoNode = wifiNode.Nodes.Add("Current connected AP");
				}
				else
				{
					apInfoNode = wifiNode.Nodes.Add("Current connected station");
				}
				apInfoNode.Nodes.Add("SSID: " + mdl.wifi.apInfo.ssid);
				apInfoNode.Nodes.Add("BSSID: " + mdl.wifi.apInfo.bssid);
				apInfoNode.Nodes.Add("Channel: " + mdl.wifi.apInfo.channel);
				apInfoNode.Nodes.Add("Security: " + mdl.wifi.apInfo.security);
				apInfoNode.Nodes.Add("RSSI: " + mdl.wifi.apInfo.rssi);
				wifiNode.Nodes.Add("Sent: " + mdl.wifi.txCnt);
				wifiNode.Nodes.Add("Received: " + mdl.wifi.RxCnt);
				// The whole module record is kept in the node's Tag, so later handling of the node
				// can read it back without parsing the reply again.
				childNode.Tag = mdl;
				// The caption counts direct children, which, after the MAC de-duplication above,
				// is the number of distinct modules.
				pNode.Text = "Search results (" + pNode.Nodes.Count.ToString() + ")";
				if (pNode.Nodes.Count > 0)
				{
					pNode.Expand();
				}
			}
		}
		/// <summary>
		/// Adds scanned access points as rows keyed by BSSID. Rows whose BSSID is already listed
		/// are skipped, so when isClearAll is false a repeat scan only adds new APs. Off the UI
		/// thread the method calls itself through Invoke.
		/// </summary>
		private void lvAddAPs(ListView lv, AP_INFO[] APs, bool isClearAll)
		{
			if (lv.InvokeRequired)
			{
				lvAddItemCallback d = new lvAddItemCallback(lvAddAPs);
				Invoke(d, lv, APs, isClearAll);
			}
			else
			{
				if (isClearAll) lv.Items.Clear();
				
				for (int i = 0; i <= APs.Length - 1; i++)
				{
					ListViewItem newItem = new ListViewItem();
					newItem.Text = APs[i].bssid;
					newItem.Name = APs[i].bssid;
					newItem.SubItems.Add(APs[i].ssid);
					newItem.SubItems.Add(APs[i].channel);
					newItem.SubItems.Add(APs[i].type);
					newItem.SubItems.Add(APs[i].rssi);
					newItem.SubItems.Add(APs[i].security);
					if (!lv.Items.ContainsKey(APs[i].bssid)) lv.Items.Add(newItem);
				}
				// The group caption uses the length of cMdl.APs, not the APs argument or the
				// number of rows.
				gbApScan.Text = "AP scan results (" + Conversions.ToString(cMdl.APs.Length) + ")";
			}
		}
		/// <summary>
		/// Lets socket callbacks relabel a tree node, calling itself through Invoke when it runs
		/// off the UI thread.
		/// </summary>
		private void SetTvNodeText(TreeView trvw, TreeNode nd, string sText)
		{
			if (trvw.InvokeRequired)
			{
				SetTvNodeTextCallback d = new SetTvNodeTextCallback(SetTvNodeText);
				Invoke(d, trvw, nd, sText);
			}
			else
			{
				nd.Text = sText;
			}
		}
		/// <summary>
		/// Returns the text between the first sFlg and the next eFlg after it. An empty sFlg starts
		/// at the beginning and an empty eFlg runs to the end. An empty source, or a marker that is
		/// not found, gives "". Example: source "DHCP=1 X" with sFlg "DHCP=" and eFlg " " gives
		/// sIdx 0, afterStart "1 X", eIdx 1, and the result "1".
		/// </summary>
		private string GetMidStr(string source, string sFlg, string eFlg)
		{
			if (source.Length > 0)
			{
				int sIdx;
				if (sFlg.Length > 0)
				{
					sIdx = source.IndexOf(sFlg);
				}
				else
				{
					sIdx = 0;
				}
				if (sIdx < 0)
				{
					return "";
				} else {
					// The text is cut after the start marker so that the end search begins past
					// it, and an eFlg that also appears before or inside sFlg is not matched
					// early.
					var afterStart = source.Substring(sIdx + sFlg.Length, source.Length - sIdx - sFlg.Length);
					int eIdx = 0;
					if (eFlg.Length > 0)
					{
						eIdx = afterStart.IndexOf(eFlg);
					}
					else
					{
						eIdx = afterStart.Length;
					}
					if (eIdx < 0)
					{
						return "";
					} else {
						return afterStart.Substring(0, eIdx);
					}
				}
			} else {
				return "";
			}
		}

	}
}
