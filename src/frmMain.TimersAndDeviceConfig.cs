/*
 * Runs the retry loops for searching and configuring modules, and the form logic for editing one
 * module. tmrSearch_Tick reruns the broadcast search and, for each of 255 socket slots, resends
 * the query that matches the slot's curState until MAX_RESEND_CNT tries are used. tmrSet_Tick does
 * the same for the single setting command named by setState, sharing swSet and stCnt with
 * udpUni_DataArrival. tv_AfterSelect loads the module behind the selected tree node into cMdl and
 * fills the controls from it. The change handlers copy each edited control back into cMdl, which
 * the setting chain reads when it builds commands.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace IxdaFen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Sibling index of the device node whose module is loaded in the controls. It is -1 before
        /// any selection and -2 after a non-device node is picked, so the next device selection
        /// always reloads.
        /// </summary>
        private int nCur = -1;

        #region Private Methods

        /// <summary>
        /// Runs on each search timer tick. SearchAll is rerun every SEARCH_ALL_TIMEOUT ms until
        /// srchCnt reaches MAX_SEARCH_RETRY, then the search stops and tsbSrchAll is enabled again.
        /// Both parts act only once a stopwatch has passed its limit, so the timer interval sets
        /// how late a retry can be.
        /// </summary>
        private void tmrSearch_Tick(object sender, EventArgs e)
        {
            if (this.swSrch.ElapsedMilliseconds > SEARCH_ALL_TIMEOUT)
            {
                if (this.srchCnt < MAX_SEARCH_RETRY)
                {
                    this.SearchAll();
                    // checked makes the short counter throw OverflowException instead of wrapping
                    // past 32767.
                    this.srchCnt = (short)checked(this.srchCnt + 1);
                    this.swSrch.Reset();
                    this.swSrch.Start();
                }
                else
                {
                    // Reset followed by Stop pins swSrch at zero, so this branch stays idle until
                    // something starts swSrch again; srchCnt goes back to 0 for the next search.
                    this.swSrch.Reset();
                    this.swSrch.Stop();
                    this.srchCnt = 0;
                    this.EnableToolStripButton(this.tsbSrchAll, true);
                }
            }
            // The do-while runs the body for index 0 first and exits after 254, so sw, curState,
            // rsCnt, Sck, sProfile and sAP need at least 255 entries.
            int index = 0;
            do
            {
                // Slots that never got a stopwatch are skipped through the null test; a reset and
                // stopped stopwatch stays at zero and is skipped as well.
                if (this.sw[index] != null && this.sw[index].ElapsedMilliseconds > RETRY_TIMEOUT)
                {
                    // curState names the query the slot is waiting on. The same query is resent to
                    // the slot's RemoteEP through xorCipher with byte.MaxValue, its stopwatch is
                    // restarted, and rsCnt counts the try.
                    switch (this.curState[index])
                    {
                        case STATE_NSTAT:
                            if (this.rsCnt[index] < MAX_RESEND_CNT)
                            {
                                this.Sck[index].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("at+nstat=?\r\n"), byte.MaxValue), this.Sck[index].RemoteEP);
                                this.sw[index].Reset();
                                this.sw[index].Start();
                                this.rsCnt[index] = checked((short)(this.rsCnt[index] + 1));
                                break;
                            }
                            // When the tries run out the slot gives up: the search button comes
                            // back, the stopwatch is pinned at zero so the slot is never retried
                            // again, and the socket is closed.
                            this.EnableToolStripButton(this.tsbSrchAll, true);
                            this.sw[index].Reset();
                            this.sw[index].Stop();
                            this.Sck[index].Close();
                            break;
                        case STATE_VER:
                            if (this.rsCnt[index] < MAX_RESEND_CNT)
                            {
                                this.Sck[index].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("ati2\r\n"), byte.MaxValue), this.Sck[index].RemoteEP);
                                this.sw[index].Reset();
                                this.sw[index].Start();
                                this.rsCnt[index] = checked((short)(this.rsCnt[index] + 1));
                                break;
                            }
                            this.EnableToolStripButton(this.tsbSrchAll, true);
                            this.sw[index].Reset();
                            this.sw[index].Stop();
                            this.Sck[index].Close();
                            break;
                        case STATE_PROFILE:
                            if (this.rsCnt[index] < MAX_RESEND_CNT)
                            {
                                // sProfile for this slot is emptied before at&v is resent, so the
                                // retry starts from an empty buffer.
                                this.sProfile[index] = "";
                                this.Sck[index].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("at&v\r\n"), byte.MaxValue), this.Sck[index].RemoteEP);
                                this.sw[index].Reset();
                                this.sw[index].Start();
                                this.rsCnt[index] = checked((short)(this.rsCnt[index] + 1));
                                break;
                            }
                            this.EnableToolStripButton(this.tsbSrchAll, true);
                            this.sw[index].Reset();
                            this.sw[index].Stop();
                            this.Sck[index].Close();
                            break;
                        case STATE_APSCAN:
                            if (this.rsCnt[index] < MAX_RESEND_CNT)
                            {
                                // sAP for this slot is emptied before the AP scan query is resent,
                                // for the same reason as sProfile above.
                                this.sAP[index] = "";
                                this.Sck[index].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("at+ws=,,,10\r\n"), byte.MaxValue), this.Sck[index].RemoteEP);
                                this.sw[index].Reset();
                                this.sw[index].Start();
                                this.rsCnt[index] = checked((short)(this.rsCnt[index] + 1));
                                break;
                            }
                            this.EnableToolStripButton(this.tsbSrchAll, true);
                            this.sw[index].Reset();
                            this.sw[index].Stop();
                            this.Sck[index].Close();
                            break;
                        case STATE_REGDOMAIN:
                            if (this.rsCnt[index] < MAX_RESEND_CNT)
                            {
                                this.Sck[index].SendTo(this.xorCipher(Encoding.ASCII.GetBytes("at+wregdomain=?\r\n"), byte.MaxValue), this.Sck[index].RemoteEP);
                                this.sw[index].Reset();
                                this.sw[index].Start();
                                this.rsCnt[index] = checked((short)(this.rsCnt[index] + 1));
                                break;
                            }
                            this.EnableToolStripButton(this.tsbSrchAll, true);
                            this.sw[index].Reset();
                            this.sw[index].Stop();
                            this.Sck[index].Close();
                            break;
                        // Any other state, for example one whose queries are all answered, leaves
                        // the slot alone even though its stopwatch has run out.
                        default:
                            break;
                    }
                }
                index = checked(index + 1);
            }
            while (index <= 254);
        }

        /// <summary>
        /// Resends the command for the current setState when no reply came within RETRY_TIMEOUT ms.
        /// Each case rebuilds its text from cMdl the way udpUni_DataArrival does, so a change to
        /// one command's format has to be made in both. After MAX_RESEND_CNT resends a case only
        /// breaks: swSet keeps running, no message appears, and setState stays put until a reply
        /// arrives.
        /// </summary>
        private void tmrSet_Tick(object sender, EventArgs e)
        {
            if (this.swSet.ElapsedMilliseconds > RETRY_TIMEOUT)
            {
                switch (this.setState)
                {
                    case S_AT_WM:
                        // stCnt is reset to 0 by any nonempty reply in udpUni_DataArrival, so it
                        // counts the resends of the current step only.
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            // at+wm carries the WiFi mode string, "0" or "1" as written by
                            // rbInfra_CheckedChanged and rbAdHoc_CheckedChanged.
                            string cmd = "at+wm=" + this.cMdl.wifi.mode;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_NDHCP:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject("at+ndhcp=", Interaction.IIf(this.cMdl.network.isDhcp, "1", "0")));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_NSET:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            // Built with + here, but it gives the same text as the string.Concat
                            // form used when the step is first sent.
                            string cmd = "at+nset=" + this.cMdl.network.lIp + "," + this.cMdl.network.subnet + "," + this.cMdl.network.gateway;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_DNSSET:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+dnsset=" + this.cMdl.network.dns1 + "," + this.cMdl.network.dns2;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATB:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "atb=" + this.cMdl.uart.baudrate + "," + this.cMdl.uart.databit + "," + this.cMdl.uart.parity.ToLower() + "," + this.cMdl.uart.stopbit;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_K:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject("at&k", Interaction.IIf(this.cMdl.uart.softwareFlowControl, "1", "0")));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_R:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject("at&r", Interaction.IIf(this.cMdl.uart.hardwareFlowControl, "1", "0")));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_NAUTO:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("at+nauto=", Interaction.IIf(this.cMdl.network.isServer, "1", "0")), ","), Interaction.IIf(this.cMdl.network.isTCP, "1", "0")), ","), this.cMdl.network.rIp), ","), Interaction.IIf(this.cMdl.network.isServer, this.cMdl.network.lPort.ToString(), this.cMdl.network.rPort.ToString())));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WAUTH:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wauth=" + Conversions.ToString(this.cMdl.security.auth);
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WWPA:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wwpa=" + this.cMdl.security.wpa;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    // The WEP cases resend the key for the state they are in, without the length
                    // test that chose that key.
                    case S_AT_WWEP1:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wwep1=" + this.cMdl.security.wep1;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WWEP2:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wwep2=" + this.cMdl.security.wep2;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WWEP3:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wwep3=" + this.cMdl.security.wep3;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WWEP4:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wwep4=" + this.cMdl.security.wep4;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WEAPCONF:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+weapconf=" + this.cMdl.security.eap.outerAuth + "," + this.cMdl.security.eap.InnerAuth + "," + this.cMdl.security.eap.userName + "," + this.cMdl.security.eap.pwd;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_XDUM:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WREGDOMAIN:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wregdomain=" + this.cMdl.wifi.regDomain.ToString();
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATC:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = Conversions.ToString(Operators.ConcatenateObject("ATC", Interaction.IIf(this.cMdl.wifi.isAuto, "1", "0")));
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_AT_WAUTO:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at+wauto=" + this.cMdl.wifi.autoMode + "," + this.cMdl.wifi.autoSsid + "," + this.cMdl.wifi.autoBssid + "," + this.cMdl.wifi.autoChnl;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATS0:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "ats0=" + this.cMdl.uart.s0;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATS1:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "ats1=" + this.cMdl.uart.s1;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATS2:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "ats2=" + this.cMdl.uart.s2;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATS4:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "ats4=" + this.cMdl.uart.s4;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATS5:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "ats5=" + this.cMdl.uart.s5;
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATW:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            // at&w0 and at&y0 are fixed texts that take no values from cMdl.
                            string cmd = "at&w0";
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                    case S_ATY:
                        if (this.stCnt < MAX_RESEND_CNT)
                        {
                            string cmd = "at&y0";
                            this.UdpUnicast(cmd, this.udpUni);
                            this.swSet.Reset();
                            this.swSet.Start();
                            this.stCnt = checked((short)(this.stCnt + 1));
                            break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs when a tree node is selected. It finds the level-1 device node above the selection
        /// and enables the device tools. If that device differs from nCur, its module becomes
        /// current and every control is filled from it.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // default(BRIBERO_MODULE) is used when the device node has no Tag yet.
            BRIBERO_MODULE emptyModule = default(BRIBERO_MODULE);
            int level = this.tv.SelectedNode.Level;
            TreeNode treeNode = null;
            this.btnSetAutoAP.Enabled = false;
            // Nodes at levels 1 to 4 all map to their level-1 ancestor; a level-3 node, for
            // example, climbs Parent twice. Level 0 and levels deeper than 4 turn the tools off
            // instead.
            if (level == 1)
                treeNode = this.tv.SelectedNode;
            else if (level == 2)
                treeNode = this.tv.SelectedNode.Parent;
            else if (level == 3)
                treeNode = this.tv.SelectedNode.Parent.Parent;
            else if (level == 4)
            {
                treeNode = this.tv.SelectedNode.Parent.Parent.Parent;
            }
            else
            {
                this.tsbSet.Enabled = false;
                this.tsbUpload.Enabled = false;
                this.tsbFactory.Enabled = false;
                this.tpConsole.Enabled = false;
                // -2 can never equal a TreeNode.Index, so the next device selection reloads even
                // if it is the node loaded before.
                this.nCur = -2;
                return;
            }
            // sNd keeps the device node for the setting chain, which writes cMdl back into its Tag
            // after the last step succeeds.
            this.sNd = treeNode;
            this.tsbSet.Enabled = true;
            this.tsbUpload.Enabled = true;
            this.tsbFactory.Enabled = true;
            this.tpConsole.Enabled = true;
            // Only when the device's Index differs from nCur is the module reloaded; selecting
            // another node under the same device keeps the edits already made in cMdl.
            if (treeNode.Index != this.nCur)
            {
                this.nCur = treeNode.Index;
                object tag = treeNode.Tag;
                BRIBERO_MODULE mdl;
                if (tag == null)
                {
                    mdl = emptyModule;
                }
                else
                {
                    mdl = (BRIBERO_MODULE)tag;
                }
                // cMdl is set before any control changes. Setting Checked, Text and SelectedIndex
                // below can raise the change handlers further down, which read controls back into
                // cMdl, so they must write into the newly loaded module.
                this.cMdl = mdl;
                // udpCmd now sends to the endpoint of the module just loaded.
                this.udpCmd.RemoteEP = this.cMdl.ipep;
                // A wifi.mode of "0" selects infrastructure; any other value shows ad hoc.
                if (Operators.CompareString(this.cMdl.wifi.mode, "0", false) == 0)
                    this.rbInfra.Checked = true;
                else
                    this.rbAdHoc.Checked = true;
                // Both radios are set explicitly so the pair matches isDhcp whatever was checked
                // before.
                if (this.cMdl.network.isDhcp)
                {
                    this.rbDHCP.Checked = true;
                    this.rbStatic.Checked = false;
                }
                else
                {
                    this.rbStatic.Checked = true;
                    this.rbDHCP.Checked = false;
                }
                this.txtLIP.Text = this.cMdl.network.lIp;
                this.txtLP.Text = this.cMdl.network.lPort.ToString();
                this.txtSubnet.Text = this.cMdl.network.subnet;
                this.txtGw.Text = this.cMdl.network.gateway;
                this.txtDNS1.Text = this.cMdl.network.dns1;
                this.txtDNS2.Text = this.cMdl.network.dns2;
                string baudrate = this.cMdl.uart.baudrate;
                // Only the five listed rates map to indices 0 to 4; any other rate leaves the
                // previous cboBaud selection in place.
                if (Operators.CompareString(baudrate, "9600", false) == 0)
                    this.cboBaud.SelectedIndex = 0;
                else if (Operators.CompareString(baudrate, "19200", false) == 0)
                    this.cboBaud.SelectedIndex = 1;
                else if (Operators.CompareString(baudrate, "38400", false) == 0)
                    this.cboBaud.SelectedIndex = 2;
                else if (Operators.CompareString(baudrate, "115200", false) == 0)
                    this.cboBaud.SelectedIndex = 3;
                else if (Operators.CompareString(baudrate, "230400", false) == 0)
                    this.cboBaud.SelectedIndex = 4;
                // Parity, data bits and stop bits fall back to n, 8 and 1 (indices 0, 3 and 0) for
                // any value not listed.
                string parity = this.cMdl.uart.parity.ToLower();
                if (Operators.CompareString(parity, "n", false) == 0)
                    this.cboParity.SelectedIndex = 0;
                else if (Operators.CompareString(parity, "e", false) == 0)
                    this.cboParity.SelectedIndex = 1;
                else if (Operators.CompareString(parity, "o", false) == 0)
                    this.cboParity.SelectedIndex = 2;
                else
                    this.cboParity.SelectedIndex = 0;
                string databit = this.cMdl.uart.databit;
                if (Operators.CompareString(databit, "5", false) == 0)
                    this.cboDataBit.SelectedIndex = 0;
                else if (Operators.CompareString(databit, "6", false) == 0)
                    this.cboDataBit.SelectedIndex = 1;
                else if (Operators.CompareString(databit, "7", false) == 0)
                    this.cboDataBit.SelectedIndex = 2;
                else if (Operators.CompareString(databit, "8", false) == 0)
                    this.cboDataBit.SelectedIndex = 3;
                else
                    this.cboDataBit.SelectedIndex = 3;
                string stopbit = this.cMdl.uart.stopbit;
                if (Operators.CompareString(stopbit, "1", false) == 0)
                    this.cboStopBit.SelectedIndex = 0;
                else if (Operators.CompareString(stopbit, "2", false) == 0)
                    this.cboStopBit.SelectedIndex = 1;
                else
                    this.cboStopBit.SelectedIndex = 0;
                // Flow index 0 means none, 1 hardware and 2 software. Both flags set is shown as
                // none, a pair cboFlow_SelectedIndexChanged never produces.
                if (!this.cMdl.uart.softwareFlowControl & !this.cMdl.uart.hardwareFlowControl)
                    this.cboFlow.SelectedIndex = 0;
                else if (this.cMdl.uart.hardwareFlowControl & !this.cMdl.uart.softwareFlowControl)
                    this.cboFlow.SelectedIndex = 1;
                else if (!this.cMdl.uart.hardwareFlowControl & this.cMdl.uart.softwareFlowControl)
                    this.cboFlow.SelectedIndex = 2;
                else
                    this.cboFlow.SelectedIndex = 0;
                // A TCP server shows the local port and clears the remote fields, while a TCP
                // client and UDP show the remote address and port and blank the local port.
                // txtLP_TextChanged ignores a blank box, so lPort keeps its value.
                if (this.cMdl.network.isTCP)
                {
                    if (this.cMdl.network.isServer)
                    {
                        this.rbServer.Checked = true;
                        this.txtLP.Text = Conversions.ToString(this.cMdl.network.lPort);
                        this.txtLP.Enabled = true;
                        this.txtRIP.Enabled = false;
                        this.txtRIP.Text = "";
                        this.txtRp.Enabled = false;
                        this.txtRp.Text = "";
                    }
                    else
                    {
                        this.rbClient.Checked = true;
                        this.txtLP.Text = "";
                        this.txtLP.Enabled = false;
                        this.txtRIP.Enabled = true;
                        this.txtRIP.Text = this.cMdl.network.rIp;
                        this.txtRp.Enabled = true;
                        this.txtRp.Text = Conversions.ToString(this.cMdl.network.rPort);
                    }
                }
                else
                {
                    this.rbUdp.Checked = true;
                    this.txtLP.Text = "";
                    this.txtLP.Enabled = false;
                    this.txtRIP.Enabled = true;
                    this.txtRIP.Text = this.cMdl.network.rIp;
                    this.txtRp.Enabled = true;
                    this.txtRp.Text = Conversions.ToString(this.cMdl.network.rPort);
                }
                // The module's APs list is passed to lvAddAPs along with lvAP.
                this.lvAddAPs(this.lvAP, this.cMdl.APs, true);
                // Only auth values 0 to 2 select an item; larger values leave cboAuth as it was.
                if (this.cMdl.security.auth < 3)
                    this.cboAuth.SelectedIndex = this.cMdl.security.auth;
                this.txtWPA.Text = this.cMdl.security.wpa;
                this.txtWEP1.Text = this.cMdl.security.wep1;
                this.txtWEP2.Text = this.cMdl.security.wep2;
                this.txtWEP3.Text = this.cMdl.security.wep3;
                this.txtWEP4.Text = this.cMdl.security.wep4;
                // outerAuth and InnerAuth are matched as the exact strings listed; any other value
                // leaves its combo box as it was.
                string outerAuth = this.cMdl.security.eap.outerAuth;
                if (Operators.CompareString(outerAuth, "43", false) == 0)
                    this.cboEapOuterAuth.SelectedIndex = 0;
                else if (Operators.CompareString(outerAuth, "13", false) == 0)
                    this.cboEapOuterAuth.SelectedIndex = 1;
                else if (Operators.CompareString(outerAuth, "21", false) == 0)
                    this.cboEapOuterAuth.SelectedIndex = 2;
                else if (Operators.CompareString(outerAuth, "25", false) == 0)
                    this.cboEapOuterAuth.SelectedIndex = 3;
                string innerAuth = this.cMdl.security.eap.InnerAuth;
                if (Operators.CompareString(innerAuth, "26", false) == 0)
                    this.cboEapInnerAuth.SelectedIndex = 0;
                else if (Operators.CompareString(innerAuth, "6", false) == 0)
                    this.cboEapInnerAuth.SelectedIndex = 1;
                this.txtEapUsername.Text = this.cMdl.security.eap.userName;
                this.txtEapPwd.Text = this.cMdl.security.eap.pwd;
                // regDomain is used directly as the index, so a value outside cboRegDomain's items
                // makes SelectedIndex throw ArgumentOutOfRangeException.
                this.cboRegDomain.SelectedIndex = this.cMdl.wifi.regDomain;
                if (this.cMdl.wifi.isAuto)
                    this.chkAutoConn.Checked = true;
                else
                    this.chkAutoConn.Checked = false;
                // autoMode has to be numeric text, because Conversions.ToInteger throws
                // InvalidCastException otherwise.
                this.cboAutoMode.SelectedIndex = Conversions.ToInteger(this.cMdl.wifi.autoMode);
                // Channel n maps to index n - 1, so "6" gives index 5. An empty channel selects
                // index 14, and "0" leaves the selection unchanged.
                if (this.cMdl.wifi.autoChnl.Length > 0)
                {
                    if (Conversions.ToInteger(this.cMdl.wifi.autoChnl) > 0)
                        this.cboAutoChnl.SelectedIndex = checked(Conversions.ToInteger(this.cMdl.wifi.autoChnl) - 1);
                }
                else
                    this.cboAutoChnl.SelectedIndex = 14;
                this.txtAutoSSID.Text = this.cMdl.wifi.autoSsid;
                this.txtAutoBSSID.Text = this.cMdl.wifi.autoBssid;
                // The S-register strings have to parse as integers and lie within each
                // NumericUpDown's Minimum to Maximum, or Value throws ArgumentOutOfRangeException.
                this.numConnTimeout.Value = new Decimal(Conversions.ToInteger(this.cMdl.uart.s0));
                this.numAssTimeout.Value = new Decimal(Conversions.ToInteger(this.cMdl.uart.s1));
                this.numTcpTimeout.Value = new Decimal(Conversions.ToInteger(this.cMdl.uart.s2));
                this.numNagle.Value = new Decimal(Conversions.ToInteger(this.cMdl.uart.s4));
                this.numScan.Value = new Decimal(Conversions.ToInteger(this.cMdl.uart.s5));
                if (this.cMdl.flgDebug)
                    this.chkDebug.Checked = true;
                else
                    this.chkDebug.Checked = false;
            }
        }

        /// <summary>
        /// Checking the server radio forces TCP on as well as server mode; unchecking it clears
        /// only isServer and leaves isTCP to rbUdp_CheckedChanged.
        /// </summary>
        private void rbServer_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbServer.Checked)
            {
                this.txtLP.Enabled = true;
                this.txtRIP.Enabled = false;
                this.txtRp.Enabled = false;
                this.cMdl.network.isServer = true;
                this.cMdl.network.isTCP = true;
            }
            else
            {
                this.txtLP.Enabled = false;
                this.txtRIP.Enabled = true;
                this.txtRp.Enabled = true;
                this.cMdl.network.isServer = false;
            }
        }

        /// <summary>
        /// Static addressing enables the local IP, subnet, gateway and first DNS boxes and clears
        /// isDhcp. Choosing DHCP disables them and sets isDhcp, which makes the setting chain skip
        /// at+nset and at+dnsset.
        /// </summary>
        private void rbStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbStatic.Checked)
            {
                this.txtLIP.Enabled = true;
                this.txtSubnet.Enabled = true;
                this.txtGw.Enabled = true;
                this.txtDNS1.Enabled = true;
                this.cMdl.network.isDhcp = false;
            }
            else
            {
                this.txtLIP.Enabled = false;
                this.txtSubnet.Enabled = false;
                this.txtGw.Enabled = false;
                this.txtDNS1.Enabled = false;
                this.cMdl.network.isDhcp = true;
            }
        }

        /// <summary>
        /// Both radio handlers write mode on check and on uncheck, so whichever runs last the
        /// result is "0" for infrastructure and "1" for ad hoc.
        /// </summary>
        private void rbInfra_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbInfra.Checked)
                this.cMdl.wifi.mode = "0";
            else
                this.cMdl.wifi.mode = "1";
        }

        private void rbAdHoc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbAdHoc.Checked)
                this.cMdl.wifi.mode = "1";
            else
                this.cMdl.wifi.mode = "0";
        }

        /// <summary>
        /// Trimmed text is stored only when it differs from the current value; the subnet, gateway,
        /// DNS and remote IP handlers below work the same way.
        /// </summary>
        private void txtLIP_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtLIP.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.lIp, false) == 0)
                return;
            this.cMdl.network.lIp = str;
        }

        /// <summary>
        /// Ignored while the box is disabled or empty, or when the text is not an integer within 0
        /// to 65535; "70000", for example, leaves lPort unchanged.
        /// </summary>
        private void txtLP_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtLP.Enabled)
                return;
            string text = this.txtLP.Text;
            if (text.Length <= 0)
                return;
            int port;
            if (!int.TryParse(text, out port))
                return;
            // '|' evaluates both range tests; either one failing keeps the old port.
            if (port < 0 | port > ushort.MaxValue)
                return;
            this.cMdl.network.lPort = port;
        }

        private void txtSubnet_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtSubnet.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.subnet, false) == 0)
                return;
            this.cMdl.network.subnet = str;
        }

        private void txtGw_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtGw.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.gateway, false) == 0)
                return;
            this.cMdl.network.gateway = str;
        }

        private void txtDNS1_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtDNS1.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.dns1, false) == 0)
                return;
            this.cMdl.network.dns1 = str;
        }

        private void txtDNS2_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtDNS2.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.dns2, false) == 0)
                return;
            this.cMdl.network.dns2 = str;
        }

        /// <summary>
        /// The combo text itself is stored and later sent unchanged in atb, so the item texts are
        /// the values written to the module.
        /// </summary>
        private void cboBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cMdl.uart.baudrate = this.cboBaud.Text;
        }

        private void cboDataBit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cMdl.uart.databit = this.cboDataBit.Text;
        }

        private void cboParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first letter, lowercased, is kept, so an item "Even" gives "e", matching
            // the n, e and o letters tv_AfterSelect maps back. Empty text makes Substring throw
            // ArgumentOutOfRangeException.
            this.cMdl.uart.parity = this.cboParity.Text.Substring(0, 1).ToLower();
        }

        private void cboStopBit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cMdl.uart.stopbit = this.cboStopBit.Text;
        }

        private void cboFlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means none, 1 hardware and 2 software; any other index, such as -1, leaves
            // both flags unchanged.
            switch (this.cboFlow.SelectedIndex)
            {
                case 0:
                    this.cMdl.uart.softwareFlowControl = false;
                    this.cMdl.uart.hardwareFlowControl = false;
                    break;
                case 1:
                    this.cMdl.uart.softwareFlowControl = false;
                    this.cMdl.uart.hardwareFlowControl = true;
                    break;
                case 2:
                    this.cMdl.uart.softwareFlowControl = true;
                    this.cMdl.uart.hardwareFlowControl = false;
                    break;
            }
        }

        /// <summary>
        /// Unchecking UDP sets isTCP true, and the TCP radios choose between client and server.
        /// </summary>
        private void rbUdp_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbUdp.Checked)
                this.cMdl.network.isTCP = false;
            else
                this.cMdl.network.isTCP = true;
        }

        private void txtRIP_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtRIP.Text.Trim();
            if (Operators.CompareString(str, this.cMdl.network.rIp, false) == 0)
                return;
            this.cMdl.network.rIp = str;
        }

        /// <summary>
        /// An empty box sets rPort to 0; non-numeric text or text outside 0 to 65535 is ignored and
        /// the old port stays.
        /// </summary>
        private void txtRp_TextChanged(object sender, EventArgs e)
        {
            string text = this.txtRp.Text;
            if (text.Length > 0)
            {
                int port;
                if (!int.TryParse(text, out port))
                    return;
                if (port < 0 | port > ushort.MaxValue)
                    return;
                this.cMdl.network.rPort = port;
            }
            else
                this.cMdl.network.rPort = 0;
        }

        /// <summary>
        /// The index is stored as the auth number sent by at+wauth; with nothing selected it is -1.
        /// </summary>
        private void cboAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cMdl.security.auth = this.cboAuth.SelectedIndex;
        }

        /// <summary>
        /// The trimmed pass phrase is stored on every change, without comparing it to the old
        /// value.
        /// </summary>
        private void txtWPA_TextChanged(object sender, EventArgs e)
        {
            string str = this.txtWPA.Text.Trim();
            this.cMdl.security.wpa = str;
        }
        #endregion
    }
}
