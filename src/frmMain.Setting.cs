/*
 * Writes one module's settings to it over UDP as a chain of AT commands, one step at a time. Each
 * nonempty reply to the command in flight is checked for "OK". On success, the next command is
 * built from cMdl, sent through UdpUnicast on udpUni, and setState moves on. setState, the
 * stopwatch swSet and the resend counter stCnt are shared with tmrSet_Tick, which resends the
 * current state's command when swSet runs past its timeout, so each state's command text has to
 * match in both places. A reply without "OK" ends the chain and shows that reply, and the last
 * step stores cMdl in the selected tree node.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace IxdaFen
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Handles one datagram from udpUni; len, RemoteEP and index are not read, so a reply is
		/// tied to a command only through setState. The chain runs at+wm, at+ndhcp, at+nset and
		/// at+dnsset (static address only), atb, at&amp;k, at&amp;r, at+nauto, at+wauth, at+wwpa,
		/// any qualifying WEP keys, at+weapconf (when EAP credentials exist), at+xdum,
		/// at+wregdomain, ATC, at+wauto, ats0, ats1, ats2, ats4, ats5, at&amp;w0 and at&amp;y0.
		/// </summary>
		private void udpUni_DataArrival(int len, byte[] dat, IPEndPoint RemoteEP, int index)
		{
			// The raw bytes go through xorCipher with byte.MaxValue, the same call the search code
			// applies to outgoing queries, before being read as ASCII.
			byte[] byteData = this.xorCipher(dat, byte.MaxValue);
			// A trailing zero byte becomes a carriage return because String.Trim removes
			// whitespace such as '\r' but not '\0'; without this swap a terminating NUL would stay
			// at the end of text.
			if (byteData[byteData.Length - 1] == 0)
			{
				byteData[byteData.Length - 1] = 13;
			}
			string text = Encoding.ASCII.GetString(byteData).Trim();
			// Empty or whitespace-only replies are dropped entirely and do not reset stCnt.
			if (text.Length > 0)
			{
				// Any nonempty reply, success or failure, resets the resend count, so the step
				// sent next gets the full MAX_RESEND_CNT resends in tmrSet_Tick.
				this.stCnt = 0;
				switch (this.setState)
				{
				case S_AT_WM:
				{
					// Success means "OK" appears anywhere in the reply, not that the reply equals
					// "OK"; the same test is used by every state below.
					if (text.IndexOf("OK") >= 0)
					{
						// IIf yields "1" when DHCP is wanted, so the command reads at+ndhcp=1 or
						// at+ndhcp=0.
						string cmdAtNdhcp = Conversions.ToString(Operators.ConcatenateObject("at+ndhcp=", Interaction.IIf(this.cMdl.network.isDhcp, "1", "0")));
						this.UdpUnicast(cmdAtNdhcp, this.udpUni);
						// Reset followed by Start restarts the window that tmrSet_Tick measures
						// against RETRY_TIMEOUT for the command just sent; every success path
						// below does the same.
						this.swSet.Reset();
						this.swSet.Start();
						this.setState = S_AT_NDHCP;
						return;
					}
					// Reset followed by Stop pins swSet at zero elapsed time, so tmrSet_Tick never
					// passes RETRY_TIMEOUT again and nothing is resent after a failure; setState
					// keeps its value and tsbSet is enabled again.
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					// The failing reply is shown after the step name exactly as received, after
					// trimming.
					Interaction.MsgBox("Setting device operation mode failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_NDHCP:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string[] lines = text.Split(new char[]
						{
							'\r'
						});
						if (lines.Length > 1 && lines[1].Length > 0)
						{
							string ipAddr = lines[1].Split(new char[]
							{
								':'
							})[0].Trim();
							// IPAddress.Parse throws FormatException when that text is not an
							// address. Updating both cMdl.ipep and udpUni.RemoteEP sends every
							// later command to the address found in the reply.
							this.cMdl.ipep.Address = IPAddress.Parse(ipAddr);
							this.udpUni.RemoteEP = this.cMdl.ipep;
						}
						string cmdAtNset;
						// With a static address the chain continues with at+nset and then
						// at+dnsset; with DHCP both are skipped and it goes straight to the UART
						// command atb.
						if (!this.cMdl.network.isDhcp)
						{
							cmdAtNset = string.Concat(new string[]
							{
								"at+nset=",
								this.cMdl.network.lIp,
								",",
								this.cMdl.network.subnet,
								",",
								this.cMdl.network.gateway
							});
							this.UdpUnicast(cmdAtNset, this.udpUni);
							this.setState = S_AT_NSET;
						}
						else
						{
							// Same atb text as in the S_AT_DNSSET case: baud rate, data bits,
							// lowercased parity letter and stop bits, e.g. atb=115200,8,n,1.
							cmdAtNset = string.Concat(new string[]
							{
								"atb=",
								this.cMdl.uart.baudrate,
								",",
								this.cMdl.uart.databit,
								",",
								this.cMdl.uart.parity.ToLower(),
								",",
								this.cMdl.uart.stopbit
							});
							this.UdpUnicast(cmdAtNset, this.udpUni);
							this.setState = S_ATB;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting DHCP flag failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_NSET:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string[] lines = text.Split(new char[]
						{
							'\r'
						});
						// The same second-line address capture as after at+ndhcp, so commands
						// after at+nset go to the address given in this reply.
						if (lines.Length > 1 && lines[1].Length > 0)
						{
							string ipAddr = lines[1].Split(new char[]
							{
								':'
							})[0].Trim();
							this.cMdl.ipep.Address = IPAddress.Parse(ipAddr);
							this.udpUni.RemoteEP = this.cMdl.ipep;
						}
						string cmdAtDnsSet = "at+dnsset=" + this.cMdl.network.dns1 + "," + this.cMdl.network.dns2;
						this.UdpUnicast(cmdAtDnsSet, this.udpUni);
						this.setState = S_AT_DNSSET;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting network parameters failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_DNSSET:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtUart = string.Concat(new string[]
						{
							"atb=",
							this.cMdl.uart.baudrate,
							",",
							this.cMdl.uart.databit,
							",",
							this.cMdl.uart.parity.ToLower(),
							",",
							this.cMdl.uart.stopbit
						});
						this.UdpUnicast(cmdAtUart, this.udpUni);
						this.setState = S_ATB;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting DNS server IP address failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATB:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// at&k carries the software flow control flag as 1 or 0, chosen in
						// cboFlow_SelectedIndexChanged.
						string cmdAtK = Conversions.ToString(Operators.ConcatenateObject("at&k", Interaction.IIf(this.cMdl.uart.softwareFlowControl, "1", "0")));
						this.UdpUnicast(cmdAtK, this.udpUni);
						this.setState = S_AT_K;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting UART parameters failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_K:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// at&r carries the hardware flow control flag as 1 or 0; cboFlow never
						// sets both this and the software flag.
						string cmdAtR = Conversions.ToString(Operators.ConcatenateObject("at&r", Interaction.IIf(this.cMdl.uart.hardwareFlowControl, "1", "0")));
						this.UdpUnicast(cmdAtR, this.udpUni);
						this.setState = S_AT_R;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting UART software flow control failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_R:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtNauto = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("at+nauto=", Interaction.IIf(this.cMdl.network.isServer, "1", "0")), ","), Interaction.IIf(this.cMdl.network.isTCP, "1", "0")), ","), this.cMdl.network.rIp), ","), Interaction.IIf(this.cMdl.network.isServer, this.cMdl.network.lPort.ToString(), this.cMdl.network.rPort.ToString())));
						this.UdpUnicast(cmdAtNauto, this.udpUni);
						this.setState = S_AT_NAUTO;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting UART hardware flow control failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_NAUTO:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// security.auth is sent as its number, the cboAuth index, e.g. 2 gives
						// at+wauth=2.
						string cmdAtWauth = "at+wauth=" + Conversions.ToString(this.cMdl.security.auth);
						this.UdpUnicast(cmdAtWauth, this.udpUni);
						this.setState = S_AT_WAUTH;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting remote host paramters failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WAUTH:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtWwpa = "at+wwpa=" + this.cMdl.security.wpa;
						this.UdpUnicast(cmdAtWwpa, this.udpUni);
						this.setState = S_AT_WWPA;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WiFi athentication methord failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WWPA:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// Keys are tried in order 1 to 4, and only a key of exactly 10 or 26
						// characters is sent; '|' evaluates both length tests. If no key
						// qualifies, EAP settings go next when user name and password are both
						// nonempty, otherwise the chain skips to at+xdum.
						if (this.cMdl.security.wep1.Length == 10 | this.cMdl.security.wep1.Length == 26)
						{
							string cmdAtWwep = "at+wwep1=" + this.cMdl.security.wep1;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP1;
						}
						else if (this.cMdl.security.wep2.Length == 10 | this.cMdl.security.wep2.Length == 26)
						{
							string cmdAtWwep = "at+wwep2=" + this.cMdl.security.wep2;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP2;
						}
						else if (this.cMdl.security.wep3.Length == 10 | this.cMdl.security.wep3.Length == 26)
						{
							string cmdAtWwep = "at+wwep3=" + this.cMdl.security.wep3;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP3;
						}
						else if (this.cMdl.security.wep4.Length == 10 | this.cMdl.security.wep4.Length == 26)
						{
							string cmdAtWwep = "at+wwep4=" + this.cMdl.security.wep4;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP4;
						}
						else if (this.cMdl.security.eap.userName.Length > 0 & this.cMdl.security.eap.pwd.Length > 0)
						{
							string cmdAtWweap = string.Concat(new string[]
							{
								"at+weapconf=",
								this.cMdl.security.eap.outerAuth,
								",",
								this.cMdl.security.eap.InnerAuth,
								",",
								this.cMdl.security.eap.userName,
								",",
								this.cMdl.security.eap.pwd
							});
							this.UdpUnicast(cmdAtWweap, this.udpUni);
							this.setState = S_AT_WEAPCONF;
						}
						else
						{
							string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
							this.UdpUnicast(cmdAtXdum, this.udpUni);
							this.setState = S_AT_XDUM;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WPA pass phrase failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WWEP1:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// Each WEP state looks only at the keys after its own, so every qualifying
						// key is sent once and in order; with valid keys 1 and 3, at+wwep1 is
						// followed by at+wwep3, then EAP or at+xdum.
						if (this.cMdl.security.wep2.Length == 10 | this.cMdl.security.wep2.Length == 26)
						{
							string cmdAtWwep = "at+wwep2=" + this.cMdl.security.wep2;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP2;
						}
						else if (this.cMdl.security.wep3.Length == 10 | this.cMdl.security.wep3.Length == 26)
						{
							string cmdAtWwep = "at+wwep3=" + this.cMdl.security.wep3;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP3;
						}
						else if (this.cMdl.security.wep4.Length == 10 | this.cMdl.security.wep4.Length == 26)
						{
							string cmdAtWwep = "at+wwep4=" + this.cMdl.security.wep4;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP4;
						}
						else if (this.cMdl.security.eap.userName.Length > 0 & this.cMdl.security.eap.pwd.Length > 0)
						{
							string cmdAtWweap = string.Concat(new string[]
							{
								"at+weapconf=",
								this.cMdl.security.eap.outerAuth,
								",",
								this.cMdl.security.eap.InnerAuth,
								",",
								this.cMdl.security.eap.userName,
								",",
								this.cMdl.security.eap.pwd
							});
							this.UdpUnicast(cmdAtWweap, this.udpUni);
							this.setState = S_AT_WEAPCONF;
						}
						else
						{
							string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
							this.UdpUnicast(cmdAtXdum, this.udpUni);
							this.setState = S_AT_XDUM;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WEP key 1 failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WWEP2:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// After key 2 only keys 3 and 4 remain to check before EAP or at+xdum.
						if (this.cMdl.security.wep3.Length == 10 | this.cMdl.security.wep3.Length == 26)
						{
							string cmdAtWwep = "at+wwep3=" + this.cMdl.security.wep3;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP3;
						}
						else if (this.cMdl.security.wep4.Length == 10 | this.cMdl.security.wep4.Length == 26)
						{
							string cmdAtWwep = "at+wwep4=" + this.cMdl.security.wep4;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP4;
						}
						else if (this.cMdl.security.eap.userName.Length > 0 & this.cMdl.security.eap.pwd.Length > 0)
						{
							string cmdAtWweap = string.Concat(new string[]
							{
								"at+weapconf=",
								this.cMdl.security.eap.outerAuth,
								",",
								this.cMdl.security.eap.InnerAuth,
								",",
								this.cMdl.security.eap.userName,
								",",
								this.cMdl.security.eap.pwd
							});
							this.UdpUnicast(cmdAtWweap, this.udpUni);
							this.setState = S_AT_WEAPCONF;
						}
						else
						{
							string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
							this.UdpUnicast(cmdAtXdum, this.udpUni);
							this.setState = S_AT_XDUM;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WEP key 2 failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					break;
				}
				case S_AT_WWEP3:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// After key 3 only key 4 remains before EAP or at+xdum.
						if (this.cMdl.security.wep4.Length == 10 | this.cMdl.security.wep4.Length == 26)
						{
							string cmdAtWwep = "at+wwep4=" + this.cMdl.security.wep4;
							this.UdpUnicast(cmdAtWwep, this.udpUni);
							this.setState = S_AT_WWEP4;
						}
						else if (this.cMdl.security.eap.userName.Length > 0 & this.cMdl.security.eap.pwd.Length > 0)
						{
							string cmdAtWweap = string.Concat(new string[]
							{
								"at+weapconf=",
								this.cMdl.security.eap.outerAuth,
								",",
								this.cMdl.security.eap.InnerAuth,
								",",
								this.cMdl.security.eap.userName,
								",",
								this.cMdl.security.eap.pwd
							});
							this.UdpUnicast(cmdAtWweap, this.udpUni);
							this.setState = S_AT_WEAPCONF;
						}
						else
						{
							string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
							this.UdpUnicast(cmdAtXdum, this.udpUni);
							this.setState = S_AT_XDUM;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WEP key 3 failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WWEP4:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// The EAP command needs both a user name and a password; either one empty
						// skips straight to at+xdum.
						if (this.cMdl.security.eap.userName.Length > 0 & this.cMdl.security.eap.pwd.Length > 0)
						{
							string cmdAtWweap = string.Concat(new string[]
							{
								"at+weapconf=",
								this.cMdl.security.eap.outerAuth,
								",",
								this.cMdl.security.eap.InnerAuth,
								",",
								this.cMdl.security.eap.userName,
								",",
								this.cMdl.security.eap.pwd
							});
							this.UdpUnicast(cmdAtWweap, this.udpUni);
							this.setState = S_AT_WEAPCONF;
						}
						else
						{
							string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
							this.UdpUnicast(cmdAtXdum, this.udpUni);
							this.setState = S_AT_XDUM;
						}
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WEP key 4 failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WEAPCONF:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtXdum = Conversions.ToString(Operators.ConcatenateObject("at+xdum=", Interaction.IIf(this.cMdl.flgDebug, "1", "0")));
						this.UdpUnicast(cmdAtXdum, this.udpUni);
						this.setState = S_AT_XDUM;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting EAP configuration parameters failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_XDUM:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// regDomain is sent as its integer text, the same value tv_AfterSelect
						// uses as the cboRegDomain index.
						string cmdAtWrd = "at+wregdomain=" + this.cMdl.wifi.regDomain.ToString();
						this.UdpUnicast(cmdAtWrd, this.udpUni);
						this.setState = S_AT_WREGDOMAIN;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting debug message output flag failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WREGDOMAIN:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// ATC carries the auto-connect flag as 1 or 0.
						string cmdAtC = Conversions.ToString(Operators.ConcatenateObject("ATC", Interaction.IIf(this.cMdl.wifi.isAuto, "1", "0")));
						this.UdpUnicast(cmdAtC, this.udpUni);
						this.setState = S_ATC;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting regulatory domain failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATC:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// at+wauto carries mode, SSID, BSSID and channel in that order; empty
						// values still keep their comma slots, e.g. "at+wauto=0,net,,".
						string cmdAtWauto = string.Concat(new string[]
						{
							"at+wauto=",
							this.cMdl.wifi.autoMode,
							",",
							this.cMdl.wifi.autoSsid,
							",",
							this.cMdl.wifi.autoBssid,
							",",
							this.cMdl.wifi.autoChnl
						});
						this.UdpUnicast(cmdAtWauto, this.udpUni);
						this.setState = S_AT_WAUTO;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting auto connection flag failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_AT_WAUTO:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// The S-register values are sent as the strings stored in cMdl.uart; the
						// chain covers ats0, ats1, ats2, ats4 and ats5.
						string cmdAtS0 = "ats0=" + this.cMdl.uart.s0;
						this.UdpUnicast(cmdAtS0, this.udpUni);
						this.setState = S_ATS0;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WiFi auto association parameters failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATS0:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtS1 = "ats1=" + this.cMdl.uart.s1;
						this.UdpUnicast(cmdAtS1, this.udpUni);
						this.setState = S_ATS1;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting network connection timer out failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATS1:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtS2 = "ats2=" + this.cMdl.uart.s2;
						this.UdpUnicast(cmdAtS2, this.udpUni);
						this.setState = S_ATS2;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting WiFi auto association timer out failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATS2:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtS4 = "ats4=" + this.cMdl.uart.s4;
						this.UdpUnicast(cmdAtS4, this.udpUni);
						this.setState = S_ATS4;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting TCP connection timer out failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATS4:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtS5 = "ats5=" + this.cMdl.uart.s5;
						this.UdpUnicast(cmdAtS5, this.udpUni);
						this.setState = S_ATS5;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting Nagle algorithm wait time failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATS5:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// at&w0 and then at&y0 close the chain; by their failure texts they write
						// the active profile to profile 0 and make profile 0 the default.
						string cmdAtW = "at&w0";
						this.UdpUnicast(cmdAtW, this.udpUni);
						this.setState = S_ATW;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting scan time out failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATW:
				{
					if (text.IndexOf("OK") >= 0)
					{
						string cmdAtY = "at&y0";
						this.UdpUnicast(cmdAtY, this.udpUni);
						this.setState = S_ATY;
						this.swSet.Reset();
						this.swSet.Start();
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Write active profile to profile 0 failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				case S_ATY:
				{
					if (text.IndexOf("OK") >= 0)
					{
						// On the final OK the module is written into the selected node's Tag, so
						// selecting that device again loads these values; setState returns to
						// S_AT_NULL, which has no case here or in tmrSet_Tick.
						this.sNd.Tag = this.cMdl;
						Interaction.MsgBox("Setting all parameters over!", MsgBoxStyle.OkOnly, null);
						this.EnableToolStripButton(this.tsbSet, true);
						this.swSet.Reset();
						this.swSet.Stop();
						this.setState = S_AT_NULL;
						return;
					}
					this.swSet.Reset();
					this.swSet.Stop();
					this.EnableToolStripButton(this.tsbSet, true);
					Interaction.MsgBox("Setting profile 0 as default profile failed.\r\n" + text, MsgBoxStyle.OkOnly, null);
					return;
				}
				// States without a case, such as S_AT_NULL, drop the reply after stCnt has already
				// been reset.
				default:
					return;
				}
			}
		}
	}
}
