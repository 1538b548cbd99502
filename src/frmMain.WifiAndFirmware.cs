/*
 * Keeps the Wi-Fi settings of one module record, cMdl, in step with the form, runs an access-point
 * scan, and uploads firmware images to the module over UDP. The control handlers copy trimmed
 * text, list indexes and numeric values into cMdl's nested structs, which the scan and upload code
 * then read. Scan replies arrive in pieces and build up in sAllAp until a complete list can be
 * parsed into lvAP. The firmware upload is driven by sckOTA_DataArrival. Each ACK sends the next
 * block of fCurbuf or a copy request, and each acknowledged copy starts the next image in the
 * order APP0, APP1, WLAN. tmrFw and the stopwatch swFW resend commands or give up when the module
 * goes quiet, and the fields iOffset, fCurLen, fCurbuf, fState and isCpySeqSent carry progress
 * from one callback to the next.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace IxdaFen
{
    public partial class frmMain
    {

        // Structures
        public struct BRIBERO_MODULE
        {
            public NET_INFO network;
            public UART_INFO uart;
            public WIFI_INFO wifi;
            public SECURITY_INFO security;
            /// <summary>
            /// Filled by btnApScan's reply handler, which replaces the whole array with the result
            /// of parseAPs once a full scan list has arrived.
            /// </summary>
            public AP_INFO[] APs;
            public string mName;
            public string ver;
            /// <summary>
            /// Mirrors the chkDebug check box; set in chkDebug_CheckedChanged.
            /// </summary>
            public bool flgDebug;
            /// <summary>
            /// Remote endpoint of the module: the AP scan socket sends to it, and the timer's
            /// upload retry uses its address to pick a local IP on the same subnet.
            /// </summary>
            public IPEndPoint ipep;
        }

        // Structures
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct HI_HDR
        {
            /// <summary>
            /// The sequential layout of single bytes and byte arrays gives a 7-byte header, which
            /// is why replies are read with BytesToStructure(dat, 0, 7, "HI_HDR") and parameters
            /// start at offset 7.
            /// </summary>
            public byte unknown;   //# 0
            public byte reserved;   //# 1
            public byte cls;    //# 2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] AddInfo; //[2]; //# 3-4
            /// <summary>
            /// sckOTA_DataArrival reads len[0] as the low byte and len[1] as the high byte; the
            /// value counts the parameter bytes after the header, so 2 means an ACK and 4 means an
            /// error indication.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] len; //[2]; //# 5-6
        }

        /// <summary>
        /// Parameter block of 1 + 1 + 4 + 2 + 4 = 12 bytes. That is why the header length of a
        /// download packet is the payload size plus 12, and the whole datagram is 7 + 12 + payload
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct HI_PARA_DOWN_REQ
        {
            public byte OpCode; //# DOWN_REQ
            public byte SeqNbr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] FileLen; //[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] BundleLen; //[2];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] RamAddr; //[4];
        }

        /// <summary>
        /// Two-byte parameter block; a header length of 2 selects this layout when parsing a reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct HI_PARA_ACK_MSG
        {
            public byte OpCode;  //# ACK_MSG
            public byte SeqNbr;
        }

        /// <summary>
        /// Parameter block of 1 + 1 + 5 × 4 = 22 bytes. The copy request therefore sets the header
        /// length to 22 and sends a datagram of 7 + 22 = 29 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct HI_PARA_CPY_REQ
        {
            public byte OpCode;  //# COPY_REQ
            public byte SeqNbr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] FlashAddr; //[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] len; //[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] RamAddr; //[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Checksum; //[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] SwapFlashAddr; //[4];
        }

        /// <summary>
        /// Four-byte parameter block; a header length of 4 selects the error branch, where the
        /// first ErrorCode byte sits at offset 9 of an 11-byte datagram.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct HI_PARA_ERR_IND
        {
            public byte OpCode;  //# ERR_IND
            public byte SeqNbr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] ErrorCode; //[2];
        }


        public struct NET_INFO
        {
            public string mac;
            public string lIp;
            public string subnet;
            public string gateway;
            public int lPort;
            public string rIp;
            public int rPort;
            public string dns1;
            public string dns2;
            public bool isDhcp;
            public bool isServer;
            public bool isTCP;
        }

        /// <summary>
        /// UART Information
        /// </summary>
        public struct UART_INFO
        {
            public string baudrate;
            public string databit;
            public string parity;
            public string stopbit;
            public bool softwareFlowControl;
            public bool hardwareFlowControl;
            /// <summary>
            /// Fields s0, s1, s2, s4 and s5 receive the numeric box values in this file as decimal
            /// strings.
            /// </summary>
            public string s0;
            public string s1;
            public string s2;
            public string s3;
            public string s4;
            public string s5;
        }

        /// <summary>
        /// AP Structure
        /// </summary>
        public struct AP_INFO
        {
            public string bssid;
            public string ssid;
            /// <summary>
            /// Kept as text; btnSetAutoAP_Click converts it to an integer to choose the
            /// auto-connect channel.
            /// </summary>
            public string channel;
            public string type;
            public string rssi;
            public string security;
        }

        /// <summary>
        /// EAP Information
        /// </summary>
        public struct EAP_INFO
        {
            public string outerAuth;
            public string InnerAuth;
            public string userName;
            public string pwd;
        }

        /// <summary>
        /// Wifi Information
        /// </summary>
        public struct WIFI_INFO
        {
            public string state;
            public string mode;
            public AP_INFO apInfo;
            public string rssi;
            public string txCnt;
            public string RxCnt;
            public bool isAuto;
            public string autoMode;
            public string autoSsid;
            public string autoBssid;
            public string autoChnl;
            public int txRetry;
            public int regDomain;
        }

        /// <summary>
        /// Security information
        /// </summary>
        public struct SECURITY_INFO
        {
            public int auth;
            public string wep1;
            public string wep2;
            public string wep3;
            public string wep4;
            public string wpa;
            public EAP_INFO eap;
        }

        // Control Events
        private void txtWEP1_GotFocus(object sender, EventArgs e)
        {
            // Shown whenever any of the WEP boxes that use this handler gets focus, anchored to
            // that box.
            tp.Show("The WEP key should be either 10 or 26 hexadecimal digits corresponding to a 40 or 104-bit key.", (Control)sender);
        }

        /// <summary>
        /// One handler for the four WEP boxes; the control's Name picks which of wep1 to wep4 is
        /// written. Only the trimmed length is checked. With 10 or 26 characters the key is stored,
        /// and any other length, including an empty box, clears the stored key. A box whose Name is
        /// not one of the four changes nothing.
        /// </summary>
        private void txtWEP1_TextChanged(object sender, EventArgs e)
        {
            string s;
            TextBox t = (TextBox)sender;

            //Trim the string entered
            s = t.Text.Trim();
            if (s.Length == 10 | s.Length == 26) //Set wep pwd
            {
                switch (t.Name)
                {
                    case "txtWEP1":
                        cMdl.security.wep1 = s;
                        break;
                    case "txtWEP2":
                        cMdl.security.wep2 = s;
                        break;
                    case "txtWEP3":
                        cMdl.security.wep3 = s;
                        break;
                    case "txtWEP4":
                        cMdl.security.wep4 = s;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (t.Name)
                {
                    case "txtWEP1":
                        cMdl.security.wep1 = "";
                        break;
                    case "txtWEP2":
                        cMdl.security.wep2 = "";
                        break;
                    case "txtWEP3":
                        cMdl.security.wep3 = "";
                        break;
                    case "txtWEP4":
                        cMdl.security.wep4 = "";
                        break;
                    default:
                        break;
                }
            }
        }

        private void cboEapOuterAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each list position maps to a fixed code string. A SelectedIndex outside 0 to 3, such
            // as -1 when nothing is selected, leaves outerAuth unchanged.
            switch (cboEapOuterAuth.SelectedIndex)
            {
                case 0:
                    cMdl.security.eap.outerAuth = "43";
                    break;
                case 1:
                    cMdl.security.eap.outerAuth = "13";
                    break;
                case 2:
                    cMdl.security.eap.outerAuth = "21";
                    break;
                case 3:
                    cMdl.security.eap.outerAuth = "25";
                    break;
            }
        }

        private void cboEapInnerAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping scheme as the outer method; any index other than 0 or 1 keeps the
            // previous InnerAuth.
            switch (cboEapInnerAuth.SelectedIndex)
            {
                case 0:
                    cMdl.security.eap.InnerAuth = "26";
                    break;
                //EAP_TYPE_GTC    = 6
                case 1:
                    cMdl.security.eap.InnerAuth = "6";
                    break;
            }
        }

        private void txtEapUsername_TextChanged(object sender, EventArgs e)
        {
            // Stored trimmed, so leading or trailing spaces never reach the module record.
            string s = txtEapUsername.Text.Trim();
            cMdl.security.eap.userName = s;
        }

        private void txtEapPwd_TextChanged(object sender, EventArgs e)
        {
            // The password is trimmed too, so spaces at either end cannot be part of a stored
            // password.
            cMdl.security.eap.pwd = txtEapPwd.Text.Trim();
        }

        //Options        
        private void chkDebug_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDebug.Checked)
            {
                cMdl.flgDebug = true;
            }
            else
            {
                cMdl.flgDebug = false;
            }
        }

        private void chkAutoConn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoConn.Checked)
            {
                cMdl.wifi.isAuto = true;
            }
            else
            {
                cMdl.wifi.isAuto = false;
            }
        }

        private void cboAutoMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index is stored as text, so the first item gives "0" and the second "1";
            // btnSetAutoAP_Click relies on infra being item 0 and adhoc item 1.
            cMdl.wifi.autoMode = cboAutoMode.SelectedIndex.ToString();
        }

        private void cboRegDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored as the raw list index, so the list order must match the values the module
            // expects.
            cMdl.wifi.regDomain = cboRegDomain.SelectedIndex;
        }

        private void cboAutoChnl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last list item stands for no fixed channel and stores an empty string; every
            // other item stores its own text. With N items, index N-1 clears the value.
            if (cboAutoChnl.SelectedIndex < cboAutoChnl.Items.Count - 1)
            {
                cMdl.wifi.autoChnl = cboAutoChnl.Text;
            }
            else
            {
                cMdl.wifi.autoChnl = "";
            }
        }

        private void txtAutoSSID_TextChanged(object sender, EventArgs e)
        {
            cMdl.wifi.autoSsid = txtAutoSSID.Text.Trim();
        }

        private void txtAutoBSSID_TextChanged(object sender, EventArgs e)
        {
            cMdl.wifi.autoBssid = txtAutoBSSID.Text.Trim();
        }

        private void numConnTimeout_ValueChanged(object sender, EventArgs e)
        {
            // The NumericUpDown Value is a decimal, stored as its string form in the matching uart
            // field.
            cMdl.uart.s0 = numConnTimeout.Value.ToString();
        }

        private void numAssTimeout_ValueChanged(object sender, EventArgs e)
        {
            cMdl.uart.s1 = numAssTimeout.Value.ToString();
        }

        private void numTcpTimeout_ValueChanged(object sender, EventArgs e)
        {
            cMdl.uart.s2 = numTcpTimeout.Value.ToString();
        }

        private void numNagle_ValueChanged(object sender, EventArgs e)
        {
            cMdl.uart.s4 = numNagle.Value.ToString();
        }

        private void numScan_ValueChanged(object sender, EventArgs e)
        {
            cMdl.uart.s5 = numScan.Value.ToString();
        }        

        //btn
        private void btnApScan_Click(object sender, EventArgs e)
        {
            // A new socket is made on each click and bound with port 0. Its RemoteEP is the
            // module's endpoint, so the reply comes back through udpApScan_DataArrival.
            udpApScan = new clsSckUDP();
            udpApScan.isBroadcast = false;
            udpApScan.Bind(0);
            udpApScan.RemoteEP = cMdl.ipep;
            string cmd = "at+ws=,,,100";
            UdpUnicast(cmd, udpApScan);
            // The reply handler uses clickedBtn to decide how to read the reply, so "apscan"
            // routes the incoming text to the scan list parser.
            clickedBtn = "apscan";
        }
        
        private void udpApScan_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index)
        {
            byte[] rcvBuf;
            string rcv;
            // Incoming bytes go through xorCipher with byte.MaxValue before they are read as
            // ASCII, the same as in sckFwCmd_DataArrival.
            rcvBuf = xorCipher(dat, byte.MaxValue);
            if (rcvBuf.Length > 0 && rcvBuf[rcvBuf.Length - 1] == 0)
            {
                // A trailing zero byte is turned into 13 (carriage return) because String.Trim
                // removes white space but not NUL, so the terminator would otherwise stay in rcv.
                rcvBuf[rcvBuf.Length - 1] = 13;
            }

            rcv = Encoding.ASCII.GetString(rcvBuf).Trim();
            if (rcv.Length > 0)
            {
                // Which commands was sent?
                switch (clickedBtn)
                {
                    case "apscan":
                        // A scan list can arrive across several datagrams, so pieces are added to
                        // sAllAp until it both starts with "BSSID" and its last four characters
                        // equal RET_OK. Only then is the text parsed, and the buffer and
                        // clickedBtn are reset.
                        sAllAp += rcv;
                        if (sAllAp.Length >= 5 && (sAllAp.Substring(0, 5).CompareTo("BSSID") ==0 &  (sAllAp.Substring(sAllAp.Length - 4, 4).CompareTo(RET_OK) == 0)))
                        {
                            cMdl.APs = parseAPs(sAllAp);
                            lvAddAPs(lvAP, cMdl.APs, true);

                            // update treeview
                            sNd.Tag = cMdl;

                            sAllAp = "";
                            clickedBtn = "";
                        }
                        break;
                    case "factoryreset":
                        // stop/reset timeout
                        tmrFw.Enabled = false;
                        swFW.Stop();
                        if (rcv.IndexOf("WORKING") >= 0)
                        {
                            Interaction.MsgBox("The selected module: " + cMdl.network.mac + " has been restored its factory default.");
                        }
                        break;
                }
            }
        }

        private void lvAP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button is enabled only when a row is selected and its first column (the BSSID)
            // is not empty; this guards the same checks repeated in btnSetAutoAP_Click.
            if (lvAP.SelectedItems.Count > 0)
            {
                if (lvAP.SelectedItems[0].Text.Length > 0)
                {
                    btnSetAutoAP.Enabled = true;
                }
                else
                {
                    btnSetAutoAP.Enabled = false;
                }
            }
            else
            {
                btnSetAutoAP.Enabled = false;
            }
        }

        private void btnSetAutoAP_Click(object sender, EventArgs e)
        {
            if (lvAP.SelectedItems.Count > 0)
            {
                if (lvAP.SelectedItems[0].Text.Length > 0)
                {
                    txtAutoBSSID.Text = lvAP.SelectedItems[0].Text;
                    txtAutoSSID.Text = lvAP.SelectedItems[0].SubItems[1].Text;
                    // The channel list is assumed to start at channel 1, so column text "6"
                    // selects index 5; non-numeric text in this column makes the conversion throw.
                    cboAutoChnl.SelectedIndex = Conversions.ToInteger(lvAP.SelectedItems[0].SubItems[2].Text) - 1;
                    // The type column is compared in lower case. Anything other than "adhoc" falls
                    // back to item 0, the same as "infra".
                    switch (lvAP.SelectedItems[0].SubItems[3].Text.ToLower())
                    {
                        case "infra":
                            cboAutoMode.SelectedIndex = 0;
                            break;
                        case "adhoc":
                            cboAutoMode.SelectedIndex = 1;
                            break;
                        default:
                            cboAutoMode.SelectedIndex = 0;
                            break;
                    }
                    // Switches to the options tab and puts focus on the auto-connect check box, so
                    // the user can turn the copied settings on.
                    tc.SelectedTab = tpOption;
                    chkAutoConn.Focus();
                }
            }
        }

        //Timer
        private void tmrFw_Tick(object sender, EventArgs e)
        {
            //Set timeout
            if (swFW.ElapsedMilliseconds > RETRY_TIMEOUT)
            {
                // the download request's timeout counts from the last packet, so its clock runs on
                if (cmdState != S_FW_UPLOADING)
                {
                    // For the retrying states the stopwatch restarts, so each resend happens about
                    // RETRY_TIMEOUT milliseconds after the one before it. Once stCnt reaches
                    // MAX_RESEND_CNT, later ticks do nothing for that state while the timer stays
                    // enabled.
                    swFW.Reset();
                    swFW.Start();
                }
                switch (cmdState)
                {
                    case S_FACTORY_RESET:
                        // Retry 5 times
                        if (stCnt < MAX_RESEND_CNT)
                        {
                            stCnt += 1;
                            string cmd = "at&f";
                            UdpUnicast(cmd, udpApScan);
                        }
                        break;
                    case S_FW_UPLOAD:
                        // Retry 5 times
                        if (stCnt < MAX_RESEND_CNT)
                        {
                            stCnt += 1;
                            // The upload is retried from a local address on the module's subnet,
                            // found from the module's IP, using the same lPort and rPort.
                            string localIp = GetSameSubnetIP(cMdl.ipep.Address.ToString());
                            FwUpload(localIp, lPort, rPort);
                        }
                        break;
                    case S_FW_UPLOADING:
                        // sckOTA_DataArrival restarts swFW on every packet it gets, so this fires
                        // only after 16 seconds with no packet from the module. The upload is then
                        // marked failed and the state goes back to 0.
                        if (swFW.ElapsedMilliseconds > 16000)
                        {
                            tmrFw.Enabled = false;
                            swFW.Stop();
                            cmdState = 0;
                            SetTvNodeText(tv, sNd, cMdl.network.mac + "(FW-UP-FAILURE)");
                            Interaction.MsgBox("fw upload timeout!", MsgBoxStyle.Critical, "Firmware upload error");
                        }
                        break;
                }
            }
        }

        //Sck
        private void sckFwCmd_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index)
        {
            byte[] rcvBuf = xorCipher(dat, byte.MaxValue);
            if (rcvBuf.Length > 0 && rcvBuf[rcvBuf.Length - 1] == 0)
            {
                rcvBuf[rcvBuf.Length - 1] = 13;
            }
            // Confirm ok is recieved
            string rcv = Encoding.ASCII.GetString(rcvBuf).Trim();
            // Any reply containing RET_OK stops both the stopwatch and the timer, which ends the
            // resend loop in tmrFw_Tick for the current command.
            if (rcv.IndexOf(RET_OK) >= 0)
            {
                swFW.Stop();

                tmrFw.Enabled = false;
            }
        }

        /// <summary>
        /// Starts the upload of one image. It chooses the buffer and length from sState, sends the
        /// first block with sequence number sqNbr, and moves iOffset past that block. An unknown
        /// sState leaves fCurLen and fCurbuf as they were. It expects iOffset to be 0; the copy-ACK
        /// path resets it before calling.
        /// </summary>
        private void SendFirstPacket(string sState, byte sqNbr, IPEndPoint remoteEp)
        {
            byte[] encodedHiHdr;
            byte[] encodedHiDownReq;
            int i;
            switch (sState)
            {
                case "WLAN":
                    fCurLen = fWlanLen;
                    fCurbuf = fWlanBuf;
                    break;
                case "APP0":
                    fCurLen = fApp0Len;
                    fCurbuf = fApp0Buf;
                    break;
                case ("APP1"):
                    fCurLen = fApp1Len;
                    fCurbuf = fApp1Buf;
                    break;
            }
            HiDownReq.OpCode = 0x01; // # DOWNLOAD)
            HiDownReq.SeqNbr = sqNbr;
            HiDownReq.FileLen = uint32ToByteArray((uint)fCurLen, true);
            i = 0;
            // The block size is the smaller of the image length and blkLen. For example, with
            // fCurLen 3000 and blkLen 1024, i is 1024, the header length is 1036 and the datagram
            // is 7 + 12 + 1024 = 1043 bytes.
            if (fCurLen < blkLen)
            {
                i = fCurLen;
            }
            else
            {
                i = blkLen;
            }

            HiDownReq.BundleLen = uint16tobytes((ushort)i, true);
            HiHdr.len = uint16tobytes((ushort)(i + 12), true);
            // The block's target RAM address is baseRam plus the number of bytes already sent, so
            // blocks land next to each other in module memory.
            HiDownReq.RamAddr = uint32ToByteArray((uint)(baseRam + iOffset), true);
            byte[] fPktBuf = new byte[i];

            Array.ConstrainedCopy(fCurbuf, iOffset, fPktBuf, 0, i);

            iOffset += i;
            encodedHiHdr = StructureToBytes(HiHdr);
            encodedHiDownReq = StructureToBytes(HiDownReq);
            dwnPktBuf = new byte[encodedHiHdr.Length + encodedHiDownReq.Length + fPktBuf.Length];
            Array.ConstrainedCopy(encodedHiHdr, 0, dwnPktBuf, 0, encodedHiHdr.Length);
            Array.ConstrainedCopy(encodedHiDownReq, 0, dwnPktBuf, encodedHiHdr.Length, encodedHiDownReq.Length);
            Array.ConstrainedCopy(fPktBuf, 0, dwnPktBuf, encodedHiHdr.Length + encodedHiDownReq.Length, fPktBuf.Length);

            sckOTA.SendTo(dwnPktBuf, remoteEp);
            // iUpLen counts every byte sent, across all images, and is used for the progress
            // percentage shown on the tree node.
            iUpLen += i;
        }

        /// <summary>
        /// Builds and sends the request that asks the module to copy the image it has received from
        /// RAM to flash. sState chooses the flash address, length and checksum of the image. hiHdr
        /// and CpyReq are passed by value and filled in here, so the caller's copies are not
        /// changed.
        /// </summary>
        private void SendCpyReq(string sState, HI_HDR hiHdr, HI_PARA_CPY_REQ CpyReq, HI_PARA_ACK_MSG ackMsg, bool isMoreFile, IPEndPoint RemoteEp)
        {
            byte[] encodedHiHdr;
            byte[] encodedHiReq;
            uint chkSum = 0, flashAddr = 0, len = 0;
            switch (sState)
            {
                case "WLAN":
                    flashAddr = WLANFlashAddr;
                    len = (uint)fWlanLen;
                    chkSum = chkSumWlan;
                    break;
                case "APP0":
                    flashAddr = APP0FlashAddr;
                    len = (uint)fApp0Len;
                    chkSum = chkSumApp0;
                    break;
                case "APP1":
                    flashAddr = APP1FlashAddr;
                    len = (uint)fApp1Len;
                    chkSum = chkSumApp1;
                    break;
            }
            if (isMoreFile)
            {
                CpyReq.OpCode = 0x82; // # COPY_REQ | MORE_FILE	MORE_FILE	 	0x80 	
            }
            else
            {
                CpyReq.OpCode = 0x02; // # COPY_REQ) // - More_file flag?
            }
            // The sequence number follows the ACK being answered and wraps after 255: an ACK
            // numbered 255 gives 0 and an ACK numbered 4 gives 5.
            CpyReq.SeqNbr = Conversions.ToByte(Interaction.IIf(ackMsg.SeqNbr + 1 > byte.MaxValue, 0, ackMsg.SeqNbr + 1));
            CpyReq.FlashAddr = uint32ToByteArray(flashAddr, true);
            CpyReq.len = uint32ToByteArray(len, true);
            CpyReq.RamAddr = uint32ToByteArray(baseRam, true);
            CpyReq.Checksum = uint32ToByteArray(chkSum, true);
            CpyReq.SwapFlashAddr = uint32ToByteArray(swapAddr, true);

            encodedHiHdr = StructureToBytes(hiHdr);
            encodedHiReq = StructureToBytes(CpyReq);
            // The fixed size is 7 header bytes plus 22 parameter bytes, matching the header length
            // of 22 set by the caller.
            byte[] CpyPktBuf = new byte[29];
            Array.ConstrainedCopy(encodedHiHdr, 0, CpyPktBuf, 0, encodedHiHdr.Length);
            Array.ConstrainedCopy(encodedHiReq, 0, CpyPktBuf, encodedHiHdr.Length, encodedHiReq.Length);

            sckOTA.SendTo(CpyPktBuf, RemoteEp);
            // Adds the request size to the progress count, so the percentage includes protocol
            // overhead as well as image bytes.
            iUpLen += 29;
        }

        private void sckOTA_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index)
        {
            HI_HDR hdr;
            int paraLen;
            HI_PARA_ACK_MSG ackMsg;
            byte[] encodedHiHdr;
            byte[] encodedHiDownReq;
            byte[] fPktBuf;
            int i;
            HI_PARA_CPY_REQ cpyReq;

            // The first datagram on this socket only signals that the module is ready; its content
            // is not read. It starts the 16-second watchdog, waits 200 ms, and then sends block
            // one of the current image with sequence number 0.
            if (isFirstData)
            {
                tmrFw.Enabled = true;
                swFW.Reset();
                swFW.Start();
                cmdState = S_FW_UPLOADING;
                Thread.Sleep(200);
                isFirstData = false;
                SendFirstPacket(fState, 0, RemoteEP);
                // Progress is truncated to a whole percent: for example, iUpLen 1536 of fAllLen
                // 6144 shows "25%-FW-UP".
                SetTvNodeText(tv, sNd, cMdl.network.mac + "(" + Math.Truncate((double)(iUpLen * 100) / fAllLen).ToString() + "%-FW-UP)");
            }
            else
            {
                SetTvNodeText(tv, sNd, cMdl.network.mac + "(" + Math.Truncate((double)(iUpLen * 100) / fAllLen).ToString() + "%-FW-UP)");
                // Restarting the stopwatch on every reply is what makes the uploading timeout
                // count from the last packet.
                swFW.Reset();
                swFW.Start();

                // A datagram shorter than 7 bytes gives a default header with a null len. paraLen
                // is then 0, no case matches, and the packet is ignored.
                object objHdr = dat.Length >= 7 ? BytesToStructure(dat, 0, 7, "HI_HDR") : null;
                hdr = objHdr == null ? new HI_HDR() : (HI_HDR)objHdr;
                paraLen = (hdr.len == null || hdr.len.Length < 2) ? 0 : hdr.len[0] + hdr.len[1] * 256;
                switch (paraLen)
                {
                    case 2: // ACK
                        object objAck = dat.Length >= 9 ? BytesToStructure(dat, 7, 2, "ACK_MSG") : null;
                        ackMsg = objAck == null ? new HI_PARA_ACK_MSG() : (HI_PARA_ACK_MSG)objAck;
                        // Only ACKs with opcode 5 move the transfer on; any other ACK opcode is
                        // ignored apart from the watchdog restart above.
                        if (ackMsg.OpCode == 5)
                        {
                            // isCpySeqSent tells a block ACK from a copy ACK. While it is false,
                            // each ACK either sends the next block or, once the image is fully
                            // sent, the copy request.
                            if (!isCpySeqSent)
                            {
                                if (fCurLen > iOffset)
                                {
                                    i = 0;
                                    // The last block takes whatever is left: with fCurLen 3000,
                                    // blkLen 1024 and iOffset 2048, i is 952 and the header length
                                    // is 964.
                                    if (fCurLen - iOffset >= blkLen)
                                    {
                                        i = blkLen;
                                    }
                                    else
                                    {
                                        i = fCurLen - iOffset;
                                    }
                                    HiDownReq.SeqNbr = Conversions.ToByte(Interaction.IIf(ackMsg.SeqNbr + 1 > byte.MaxValue, 0, ackMsg.SeqNbr + 1));
                                    HiDownReq.BundleLen = uint16tobytes((ushort)i, true);
                                    HiHdr.len = uint16tobytes((ushort)(i + 12), true);
                                    HiDownReq.RamAddr = uint32ToByteArray((uint)(baseRam + iOffset), true);
                                    fPktBuf = new byte[i];

                                    Array.ConstrainedCopy(fCurbuf, iOffset, fPktBuf, 0, i);

                                    iOffset += i;
                                    encodedHiHdr = StructureToBytes(HiHdr);
                                    encodedHiDownReq = StructureToBytes(HiDownReq);
                                    dwnPktBuf = new byte[encodedHiHdr.Length + encodedHiDownReq.Length + fPktBuf.Length];
                                    Array.ConstrainedCopy(encodedHiHdr, 0, dwnPktBuf, 0, encodedHiHdr.Length);
                                    Array.ConstrainedCopy(encodedHiDownReq, 0, dwnPktBuf, encodedHiHdr.Length, encodedHiDownReq.Length);
                                    Array.ConstrainedCopy(fPktBuf, 0, dwnPktBuf, encodedHiHdr.Length + encodedHiDownReq.Length, fPktBuf.Length);

                                    sckOTA.SendTo(dwnPktBuf, RemoteEP);
                                    iUpLen += i;
                                }
                                else
                                {
                                    // All data sent, request the copy to flash
                                    cpyReq = new HI_PARA_CPY_REQ();
                                    // 22 is the size of the copy request's parameter block.
                                    HiHdr.len = uint16tobytes(22, true);
                                    // Only WLAN, the last image in the chain, is sent without the
                                    // more-file flag; APP0 and APP1 both tell the module that
                                    // another image follows.
                                    switch (fState)
                                    {
                                        case "WLAN":
                                            SendCpyReq(fState, HiHdr, cpyReq, ackMsg, false, RemoteEP);
                                            break;
                                        case "APP0":
                                            SendCpyReq(fState, HiHdr, cpyReq, ackMsg, true, RemoteEP);
                                            break;
                                        case "APP1":
                                            SendCpyReq(fState, HiHdr, cpyReq, ackMsg, true, RemoteEP);
                                            break;
                                    }
                                    // Marks the copy as requested, so the next opcode-5 ACK is
                                    // treated as the copy being done rather than a block ACK.
                                    isCpySeqSent = true;
                                }
                            }
                            else
                            {
                                // Copy acknowledged, go on with the next image
                                switch (fState)
                                {
                                    case "WLAN":
                                        // Finishing WLAN ends the whole upload: the watchdog is
                                        // stopped, the state goes back to 0 and the node shows
                                        // success.
                                        iOffset = 0;
                                        isCpySeqSent = false;
                                        tmrFw.Enabled = false;
                                        swFW.Stop();
                                        cmdState = 0;
                                        SetTvNodeText(tv, sNd, cMdl.network.mac + "(FW-UP-SUCESS)");
                                        break;
                                    case "APP0":
                                        iOffset = 0;
                                        isCpySeqSent = false;
                                        fState = "APP1";
                                        // Waits two seconds after a copy before the first block of
                                        // the next image, with iOffset already back at 0 so
                                        // SendFirstPacket starts at the beginning of the new
                                        // buffer.
                                        Thread.Sleep(2000);
                                        // The next image continues the sequence from the copy ACK:
                                        // ACK 255 starts it with 0, and ACK 9 starts it with 10.
                                        SendFirstPacket(fState, Conversions.ToByte(Interaction.IIf(ackMsg.SeqNbr == byte.MaxValue, 0, ackMsg.SeqNbr + 1)), RemoteEP);
                                        break;
                                    case "APP1":
                                        iOffset = 0;
                                        isCpySeqSent = false;
                                        fState = "WLAN";
                                        Thread.Sleep(2000);
                                        SendFirstPacket(fState, Conversions.ToByte(Interaction.IIf(ackMsg.SeqNbr == byte.MaxValue, 0, ackMsg.SeqNbr + 1)), RemoteEP);
                                        break;
                                }
                            }
                        }
                        break;
                    case 4: // Error indication
                        // Any error indication ends the upload right away; the watchdog stops and
                        // the node is marked as failed before the message is shown.
                        tmrFw.Enabled = false;
                        swFW.Stop();
                        cmdState = 0;
                        SetTvNodeText(tv, sNd, cMdl.network.mac + "(FW-UP-FAILURE)");
                        // The code is read from the second-to-last byte of the len bytes received.
                        // For an 11-byte datagram (7 header plus 4 parameter bytes) that is
                        // dat[9], the first ErrorCode byte. If len is out of range, 0 is used and
                        // reported as unknown.
                        byte errCode = (len >= 2 && len <= dat.Length) ? dat[len - 2] : (byte)0;
                        switch (errCode)
                        {
                            case 0x01:
                                Interaction.MsgBox("Mudule busy error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            case 0x02:
                                Interaction.MsgBox("Parameter error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            case 0x11:
                                Interaction.MsgBox("Timeout error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            case 0x12:
                                Interaction.MsgBox("Checksum error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            case 0x13:
                                Interaction.MsgBox("Flash error!");
                                break;
                            case 0x14:
                                Interaction.MsgBox("Sequence number error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            case 0x15:
                                Interaction.MsgBox("RAM overlap error!", MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                            default:
                                // Codes without a message are shown as two lower-case hex digits,
                                // so 0x07 appears as "07".
                                Interaction.MsgBox("Unknown error: " + errCode.ToString("x2"), MsgBoxStyle.Critical, "Firmware upload error");
                                break;
                        }
                        break;
                }
            }
        }

        #region "Listview delegate"

        /// <summary>
        /// Its signature matches the call lvAddAPs(lvAP, cMdl.APs, true) made after a scan.
        /// </summary>
        private delegate void lvAddItemCallback(ListView lv, AP_INFO[] APs, bool isClearAll);

        #endregion

        #region "TreeView delegate"

        private delegate void tvAddNodeCallback(TreeView tView, TreeNode pNode, BRIBERO_MODULE mdl);

        /// <summary>
        /// Its signature matches the SetTvNodeText(tv, sNd, text) calls that report upload progress
        /// and results.
        /// </summary>
        private delegate void SetTvNodeTextCallback(TreeView trvw, TreeNode nd, string sText);
        
        #endregion

        #region "Port Signal"

        private delegate void EnableToolStripButtonCallback(ToolStripButton ctrl, bool enable);

        #endregion

        #region "RichTextBox"

        private delegate void rtbAppendTextCallback(RichTextBox rtb, string msg);
        #endregion

    }
}
