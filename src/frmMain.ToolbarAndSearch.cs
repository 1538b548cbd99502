/*
 * Implements the main form's toolbar actions and the UDP search of modules on the network. Upload
 * checks a firmware file's header, splits it into three segments with checksums, then hands off to
 * FwUpload while tmrFw and swFW track progress. Factory reset sends one command and shares that
 * same timer and stopwatch. Search starts in udp_DataArrival: each discovery reply claims a worker
 * socket by index, and WorkerSockets_DataArrival steps that socket through a fixed chain of AT
 * queries. Once every replying module has finished the chain, the search button is re-enabled.
 */
namespace IxdaFen {
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public partial class frmMain : Form {

        private void tsbUpload_Click(object sender, EventArgs e) {
            // The module is pinged before the file dialog opens, so an unreachable module is
            // reported without reading any file.
            if (!My.MyProject.Computer.Network.Ping(this.cMdl.ipep.Address.ToString())) {
                MessageBox.Show((("The selected module (" + this.cMdl.ipep.Address.ToString()) + ") does NOT reply the Ping message.\r\nPlease check the module state or search your modules again."), "Ping Error", MessageBoxButtons.OK);
            } else {
                string FileName = "";
                this.ofd.FileName = "";
                this.ofd.ShowDialog();
                FileName = this.ofd.FileName;
                // An empty name means the dialog was cancelled, and nothing happens.
                if (FileName.Length > 0) {
                    this.fAllBuf = File.ReadAllBytes(FileName);
                    string verify = Encoding.ASCII.GetString(this.fAllBuf, 0, Math.Min(16, this.fAllBuf.Length));
                    // The header is accepted only if the marker text is in the first 16 bytes, the
                    // file is at least 32 bytes long and byte 16 equals 3. The three segment
                    // lengths are read from offsets 20, 24 and 28.
                    if (((verify.IndexOf("PRITEVO") >= 0) && (this.fAllBuf.Length >= 0x20) && (this.fAllBuf[16] == 3))) {
                        this.fWlanLen = this.byteArrayToUint32(this.fAllBuf, 20, true);
                        this.fApp0Len = this.byteArrayToUint32(this.fAllBuf, 24, true);
                        this.fApp1Len = this.byteArrayToUint32(this.fAllBuf, 28, true);
                        // Each length is widened to unsigned and summed as a long, so that large
                        // header values cannot overflow an int and slip past the size check. For
                        // example, lengths 1000, 2000 and 500 need a file of at least 32+3500 =
                        // 3532 bytes.
                        if (((0x20L + (uint)this.fWlanLen + (uint)this.fApp0Len + (uint)this.fApp1Len) > this.fAllBuf.Length)) {
                            MessageBox.Show("Please select a correct firmware binary file for your BribeRo module!", "File Verfication Error", MessageBoxButtons.OK);
                            return;
                        }
                        // With the example lengths this gives 1000+2000+500+87 = 3587.
                        this.fAllLen = (((this.fWlanLen + this.fApp0Len) + this.fApp1Len) + 87);
                        this.fWlanBuf = new byte[this.fWlanLen];
                        this.fApp0Buf = new byte[this.fApp0Len];
                        this.fApp1Buf = new byte[this.fApp1Len];
                        // The segments sit back to back after the 32-byte header. With the example
                        // lengths, WLAN starts at 32, APP0 at 1032 and APP1 at 3032.
                        Array.ConstrainedCopy(this.fAllBuf, 0x20, this.fWlanBuf, 0, this.fWlanLen);
                        Array.ConstrainedCopy(this.fAllBuf, (0x20 + this.fWlanLen), this.fApp0Buf, 0, this.fApp0Len);
                        Array.ConstrainedCopy(this.fAllBuf, ((0x20 + this.fWlanLen) + this.fApp0Len), this.fApp1Buf, 0, this.fApp1Len);
                        this.chkSumWlan = this.CalcChkSum(this.fWlanBuf);
                        this.chkSumApp0 = this.CalcChkSum(this.fApp0Buf);
                        this.chkSumApp1 = this.CalcChkSum(this.fApp1Buf);
                        // The local address chosen is the one on the module's subnet, so the
                        // module can reach this host.
                        string localIp = this.GetSameSubnetIP(this.cMdl.ipep.Address.ToString());
                        // The upload always begins at the APP0 stage with all progress counters at
                        // zero. These must be reset before FwUpload and the timer run.
                        this.fState = "APP0";
                        this.fCurLen = 0;
                        this.isCpySeqSent = false;
                        this.iUpLen = 0;
                        // The OTA socket is created once and bound to lPort, then reused by later
                        // uploads.
                        if ((this.sckOTA == null))
                        {
                            this.sckOTA = new clsSckUDP();
                            this.sckOTA.isBroadcast = false;
                            this.sckOTA.Bind(lPort);
                        }
                        this.isFirstData = true;
                        this.iOffset = 0;
                        // The command state tells the shared tmrFw tick which operation it is
                        // timing. swFW measures elapsed time from this point.
                        this.cmdState = S_FW_UPLOAD;
                        this.tmrFw.Enabled = true;
                        this.swFW.Reset();
                        this.swFW.Start();
                        this.stCnt = 0;
                        FwUpload(localIp, lPort, rPort);
                        SetTvNodeText(this.tv, this.sNd, (this.cMdl.network.mac + "(FW-UP-STARTED)"));
                        // The header and request structures are reset to fresh values only after
                        // FwUpload has been called.
                        this.HiHdr = default(HI_HDR);
                        this.HiHdr.unknown = 5;
                        this.HiHdr.cls = 0;
                        this.HiHdr.reserved = 2;
                        this.HiHdr.AddInfo = this.uint16tobytes(0, true);
                        this.HiDownReq = default(HI_PARA_DOWN_REQ);
                    } else {
                        MessageBox.Show("Please select a correct firmware binary file for your BribeRo module!", "File Verfication Error", MessageBoxButtons.OK);
                    }
                }
            }
        }

        private void tsbFactory_Click(object sender, EventArgs e) {
            // Nothing is sent unless the user confirms with Yes.
            DialogResult dr = MessageBox.Show("Please note the selected module will restore factory settings.\r\nClick \'Yes\' to run this function, and click \'No\' to cancel.", "Factory reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if ((dr == DialogResult.Yes)) {
                // A new socket bound to port 0 lets the system pick any free local port. It sends
                // only to the selected module's endpoint.
                this.udpApScan = new clsSckUDP();
                this.udpApScan.isBroadcast = false;
                this.udpApScan.Bind(0);
                this.udpApScan.RemoteEP = this.cMdl.ipep;
                // This reuses the firmware timer and stopwatch under the factory-reset command
                // state, so it shares timing with the upload path.
                this.cmdState = S_FACTORY_RESET;
                this.tmrFw.Enabled = true;
                this.swFW.Reset();
                this.swFW.Start();
                this.stCnt = 0;
                string send_data = "at&f";
                this.UdpUnicast(send_data, this.udpApScan);
                this.clickedBtn = "factoryreset";
                // The button stays disabled until other code re-enables it, which stops duplicate
                // reset commands.
                this.EnableToolStripButton(this.tsbFactory, false);
            }
        }

        private void tsbPing_Click(object sender, EventArgs e) {
            // The ping dialog is modal and owned by this form.
            My.MyProject.Forms.frmPing.ShowDialog(this);
        }

        private void tsbFirewall_Click(object sender, EventArgs e) {
            // Opens the Windows Firewall control panel applet without waiting for it to close.
            Interaction.Shell("rundll32.exe shell32.dll, Control_RunDLL FireWall.cpl", AppWinStyle.NormalFocus, false, -1);
        }

        private void tsbExit_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Handles replies to the discovery broadcast. A reply is taken as a module only if it
        /// matches the expected shape.
        /// </summary>
        private void udp_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index) {
            // Replies pass through xorCipher with key 255, the same transform applied to every
            // outgoing command.
            byte[] byteData = this.xorCipher(dat, byte.MaxValue);
            // A trailing zero byte becomes a carriage return so Trim strips it, since Trim does
            // not remove a null character.
            if ((byteData[(byteData.Length - 1)] == 0)) {
                byteData[(byteData.Length - 1)] = 13;
            }
            string strData = Encoding.ASCII.GetString(byteData).Trim();
            // Only replies of exactly 23 characters after trimming are considered. The MAC is the
            // text before the first CRLF and must be 17 characters long, as in
            // "00:11:22:33:44:55".
            if ((strData.Length == 23)) {
                string strMac = this.GetMidStr(strData, "", "\r\n");
                if ((strMac.Length == 17)) {
                    // Each module found gets its own worker socket, state slot, stopwatch and
                    // lstMdl entry, all at the same index.
                    int sckIndex = this.GetFreeSckIndex(MAX_SCK);
                    this.Sck[sckIndex].isBroadcast = false;
                    this.Sck[sckIndex].Bind(0);
                    this.Sck[sckIndex].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("at+nstat=?\r\n"), byte.MaxValue), RemoteEP);
                    this.curState[sckIndex] = STATE_NSTAT;
                    this.Sck[sckIndex].RemoteEP = RemoteEP;
                    this.lstMdl[sckIndex].ipep = RemoteEP;
                    this.sw[sckIndex].Reset();
                    this.sw[sckIndex].Start();
                    // nResCnt counts the modules found. Search is complete once the number listed
                    // (nLstCnt) reaches it.
                    this.nResCnt += 1; 
                    // The search counter and stopwatch are reset and stopped as soon as any module
                    // replies.
                    this.srchCnt = 0;
                    this.swSrch.Reset();
                    this.swSrch.Stop();
                }
            }
        }

        /// <summary>
        /// Runs one step of a per-module state machine: NSTAT, then PROFILE, then APSCAN, then
        /// REGDOMAIN, then VER, then NULL. After each step it sends the next AT command and
        /// restarts that index's stopwatch and retry counter.
        /// </summary>
        private void WorkerSockets_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index) {
            byte[] byteData = this.xorCipher(dat, byte.MaxValue);
            if ((byteData[(byteData.Length - 1)] == 0)) {
                byteData[(byteData.Length - 1)] = 13;
            }
            string strData = Encoding.ASCII.GetString(byteData).Trim();
            if ((strData.Length > 0)) {
                switch (this.curState[index]) {
                    case STATE_NSTAT:
                        this.parseNstat(strData, index);
                        this.curState[index] = STATE_PROFILE;
                        this.Sck[index].SendTo(xorCipher(Encoding.ASCII.GetBytes("at&v\r\n"), byte.MaxValue), RemoteEP);
                        this.sw[index].Reset();
                        this.sw[index].Start();
                        this.rsCnt[index] = 0;
                        this.sProfile[index] = "";
                        break;
                    case STATE_PROFILE:
                        // A profile reply can arrive in several packets. It is collected until the
                        // buffer ends with RET_OK, and only the block after "ACTIVE PROFILE" up to
                        // the first blank line is parsed.
                        this.sProfile[index] = (this.sProfile[index] + strData);
                        string checkText = this.sProfile[index].Substring((this.sProfile[index].Length - 4), 4);
                        if (string.Compare(checkText, RET_OK, false) == 0) {
                            string settingText = this.GetMidStr(this.sProfile[index], "ACTIVE PROFILE", "\r\n\r\n").Trim();
                            this.parseProfile(settingText, index);
                            curState[index] = STATE_APSCAN;
                            Sck[index].SendTo(xorCipher(Encoding.ASCII.GetBytes("at+ws=,,,10\r\n"), byte.MaxValue), RemoteEP);
                            sw[index].Reset();
                            sw[index].Start();
                            rsCnt[index] = 0;
                            sProfile[index] = "";
                        }
                        // sAP is cleared on every profile packet, so the AP scan always starts
                        // from an empty buffer.
                        this.sAP[index] = "";
                        break;
                    case STATE_APSCAN:
                        this.sAP[index] = (this.sAP[index] + strData);
                        string endText = this.sAP[index].Substring((this.sAP[index].Length - 4), 4);
                        string startText = this.sAP[index].Substring(0, 5);
                        // The scan is complete only when the collected text both starts with
                        // "BSSID" and ends with RET_OK. Otherwise more packets are appended.
                        if (((string.Compare(endText, RET_OK, false) == 0) & (string.Compare(startText, "BSSID", false) == 0))) {
                            this.lstMdl[index].APs = this.parseAPs(sAP[index]);
                            this.curState[index] = STATE_REGDOMAIN;
                            this.Sck[index].SendTo(xorCipher(Encoding.ASCII.GetBytes("at+wregdomain=?\r\n"), byte.MaxValue), RemoteEP);
                            this.sw[index].Reset();
                            this.sw[index].Start();
                            this.rsCnt[index] = 0;
                            this.sAP[index] = "";
                        }
                        break;
                    case STATE_REGDOMAIN:
                        string regDomainState;
                        if ((strData.Length > 0)) {
                            // The text between "=" and RET_OK maps FCC to 0, ETSI to 1 and TELEC
                            // to 2. Any other value falls back to 1.
                            regDomainState = this.GetMidStr(strData, "=", RET_OK).Trim();
                            if ((regDomainState == "FCC")) {
                                this.lstMdl[index].wifi.regDomain = 0;
                            } else if ((regDomainState == "ETSI")) {
                                this.lstMdl[index].wifi.regDomain = 1;
                            } else if ((regDomainState == "TELEC")) {
                                this.lstMdl[index].wifi.regDomain = 2;
                            } else {
                                this.lstMdl[index].wifi.regDomain = 1;
                            }
                            this.curState[index] = STATE_VER;
                            this.Sck[index].SendTo(xorCipher(Encoding.ASCII.GetBytes("ati2\r\n"), byte.MaxValue), RemoteEP);
                            this.sw[index].Reset();
                            this.sw[index].Start();
                            this.rsCnt[index] = 0;
                        }
                        break;
                    case STATE_VER:
                        if ((strData.Length > 0)) {
                            string[] strDevInfo;
                            // The reply is split on carriage returns. With more than two parts,
                            // the first is the module name and the second is the version;
                            // otherwise both are set to "Unknown".
                            strDevInfo = strData.Trim().Split('\r');
                            if (strDevInfo.Length > 2) {
                                this.lstMdl[index].mName = strDevInfo[0];
                                this.lstMdl[index].ver = strDevInfo[1];
                            } else {
                                this.lstMdl[index].mName = "Unknown";
                                this.lstMdl[index].ver = "Unknown";
                            }
                            // The worker socket is closed and its state set to NULL, which ends
                            // the chain for this module before it is added to the tree.
                            this.Sck[index].Close();
                            this.curState[index] = STATE_NULL;
                            this.tvAddNode(this.tv, this.rtNode, this.lstMdl[index]);
                            this.sw[index].Reset();
                            this.sw[index].Start();
                            this.rsCnt[index] = 0;                            
                            this.nLstCnt += 1;
                            // When every module that answered discovery has been listed, search
                            // can run again. The stopwatch is stopped only for the module that
                            // finishes last.
                            if ((this.nLstCnt == this.nResCnt)) {
                                this.EnableToolStripButton(this.tsbSrchAll, true);
                                this.sw[index].Stop();                                
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Socket errors are shown to the user, labelled by source, and are not otherwise handled.
        /// </summary>
        private void WorkerSockets_SocketError(Exception err, int index) {
            MessageBox.Show(err.Message, "worker sockets");
        }

        private void udp_SocketError(Exception err, int index) {
            MessageBox.Show(err.Message, "udp");
        }
    }
}
