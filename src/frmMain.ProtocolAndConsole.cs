/*
 * Speaks the modules' text AT protocol over UDP and runs the console, search and settings
 * controls. Outgoing bytes are XORed with 255 and replies are restored the same way. Console
 * commands go through StrToBytes escapes, while search, settings and upload commands are plain
 * ASCII ending in CRLF. parseProfile and parseNstat turn replies into records in lstMdl, and
 * parseAPs turns them into AP lists. The state of the toolbar buttons guards each run: disabling a
 * button starts its timer and stopwatch, enabling it stops them, and the F3 and F4 hotkeys act
 * only while the button is enabled.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace IxdaFen
{
	public partial class frmMain : Form
	{
		private bool parseProfile(string s, int idx)
		{
			bool result = true;
			if (s.Length > 0)
			{
				string[] lines = s.Split('\r');
				if (lines.Length > 10)
				{
					string[] fields = lines[0].Split(' ');
					if (fields.Length > 6)
					{
						if (fields[0].Length > 0)
						{
							// Only an exact "C1" in the first field sets isAuto, and any other
							// non-empty value clears it.
							lstMdl[idx].wifi.isAuto = Operators.CompareString(fields[0], "C1", false) == 0;
						}
						if (fields[4].Length > 0)
						{
							// Field 4 must have at least two characters. The first two are dropped
							// and the rest is split into baud, data bits, parity and stop bits.
							// Example: "115200,8,N,1" after the cut gives baudrate "115200" and
							// stopbit "1". Any count other than four parts leaves the UART and
							// flow-control fields untouched.
							fields[4] = fields[4].Substring(2, fields[4].Length - 2);
							string[] uartParams = fields[4].Split(',');
							if (uartParams.Length == 4)
							{
								lstMdl[idx].uart.baudrate = uartParams[0];
								lstMdl[idx].uart.databit = uartParams[1];
								lstMdl[idx].uart.parity = uartParams[2];
								lstMdl[idx].uart.stopbit = uartParams[3];
								// Flow-control values other than exactly &K0/&K1 and &R0/&R1 leave
								// the current setting as it was.
								if (Operators.CompareString(fields[5], "&K0", false) == 0)
								{
									lstMdl[idx].uart.softwareFlowControl = false;
								}
								else if (Operators.CompareString(fields[5], "&K1", false) == 0)
								{
									lstMdl[idx].uart.softwareFlowControl = true;
								}
								if (Operators.CompareString(fields[6], "&R0", false) == 0)
								{
									lstMdl[idx].uart.hardwareFlowControl = false;
								}
								else if (Operators.CompareString(fields[6], "&R1", false) == 0)
								{
									lstMdl[idx].uart.hardwareFlowControl = true;
								}
							}
						}
					}
					// isDhcp is true only for a trimmed value of exactly "1"; a missing DHCP= key
					// gives false.
					lstMdl[idx].network.isDhcp = Operators.CompareString(GetMidStr(lines[1], "DHCP=", " ").Trim(), "1", false) == 0;
					string mode = GetMidStr(lines[3].Trim(), "WM=", " ");
					if (mode.Length > 0)
					{
						lstMdl[idx].wifi.mode = mode;
					}
					else
					{
						lstMdl[idx].wifi.mode = "Unknown";
					}
					// The empty end marker takes everything after WAUTO= to the end of the line.
					// That text is split into mode, SSID (quotes removed), BSSID and channel, and
					// fewer than four parts leave the stored values alone.
					string autoStr = GetMidStr(lines[3], "WAUTO=", "").Trim();
					if (autoStr.Length > 0)
					{
						string[] autoParams = autoStr.Split(',');
						if (autoParams.Length > 3)
						{
							lstMdl[idx].wifi.autoMode = autoParams[0];
							lstMdl[idx].wifi.autoSsid = autoParams[1].Replace("\"", "");
							lstMdl[idx].wifi.autoBssid = autoParams[2];
							lstMdl[idx].wifi.autoChnl = autoParams[3];
						}
					}
					string retryStr = GetMidStr(lines[4], "WRETRY=", " ");
					if (retryStr.Length > 0)
					{
						lstMdl[idx].wifi.txRetry = Conversions.ToInteger(retryStr);
					}
					string[] connParams = GetMidStr(lines[5], "=", "").Split(',');
					if (connParams.Length > 3)
					{
						if (Operators.CompareString(connParams[0], "1", false) == 0)
						{
							lstMdl[idx].network.isServer = true;
							lstMdl[idx].network.lPort = Conversions.ToInteger(connParams[3]);
						}
						else
						{
							lstMdl[idx].network.isServer = false;
							lstMdl[idx].network.rIp = connParams[2];
							lstMdl[idx].network.rPort = Conversions.ToInteger(connParams[3]);
						}
						if (Operators.CompareString(connParams[1], "1", false) == 0)
						{
							lstMdl[idx].network.isTCP = true;
						}
						else
						{
							lstMdl[idx].network.isTCP = false;
						}
					}
					if (lines[6].Length > 0)
					{
						lstMdl[idx].security.auth = Conversions.ToInteger(GetMidStr(lines[6], "WAUTH=", " "));
						lstMdl[idx].security.wpa = GetMidStr(lines[6], "WWPA=\"", "\" ");
						lstMdl[idx].wifi.apInfo.ssid = GetMidStr(lines[6], "SSID=", "");
					}
					if (lines[7].Length > 0)
					{
						lstMdl[idx].security.wep1 = GetMidStr(lines[7], "WWEP1=", " ");
						lstMdl[idx].security.wep2 = GetMidStr(lines[7], "WWEP2=", " ");
						lstMdl[idx].security.wep3 = GetMidStr(lines[7], "WWEP3=", " ");
						lstMdl[idx].security.wep4 = GetMidStr(lines[7], "WWEP4=", "");
					}
					if (lines[8].Length > 0)
					{
						string[] eapParams = GetMidStr(lines[8], "=", "").Split(',');
						if (eapParams.Length > 3)
						{
							lstMdl[idx].security.eap.outerAuth = eapParams[0];
							lstMdl[idx].security.eap.InnerAuth = eapParams[1];
							lstMdl[idx].security.eap.userName = eapParams[2];
							lstMdl[idx].security.eap.pwd = eapParams[3];
						}
					}
					if (lines[9].Length > 0)
					{
						lstMdl[idx].uart.s0 = GetMidStr(lines[9], "S0=", " ");
						lstMdl[idx].uart.s1 = GetMidStr(lines[9], "S1=", " ");
						lstMdl[idx].uart.s2 = GetMidStr(lines[9], "S2=", " ");
						lstMdl[idx].uart.s3 = GetMidStr(lines[9], "S3=", " ");
						lstMdl[idx].uart.s4 = GetMidStr(lines[9], "S4=", " ");
						lstMdl[idx].uart.s5 = GetMidStr(lines[9], "S5=", "");
					}
					// The end marker is a space, so flgDebug is true only when +XDUM=1 is followed
					// by a space; a "1" at the very end of the line reads as "".
					string debugStr = GetMidStr(lines[10], "+XDUM=", " ");
					if (Operators.CompareString(debugStr, "1", false) == 0)
					{
						lstMdl[idx].flgDebug = true;
					}
					else
					{
						lstMdl[idx].flgDebug = false;
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		private bool parseNstat(string s, int idx)
		{
			bool result = true;
			if (s.Length > 0)
			{
				string[] lines = s.Split('\r');
				if (lines.Length > 5)
				{
					if (Operators.CompareString(lines[lines.Length - 1].Trim(), RET_OK, false) == 0)
					{
						string mac = GetMidStr(lines[0], "=", "");
						// A MAC written as six two-digit pairs with five separators is 6 × 2 + 5 =
						// 17 characters. Any other length leaves the stored MAC unchanged and
						// fails the parse.
						if (mac.Length == 17)
						{
							lstMdl[idx].network.mac = mac;
						}
						else
						{
							result = false;
						}
						string state = GetMidStr(lines[1], "=", " ");
						if (state.Length > 0)
						{
							lstMdl[idx].wifi.state = state;
						}
						else
						{
							// An empty state is stored as "Unknown" instead of failing the parse.
							lstMdl[idx].wifi.state = "Unknown";
						}
						if (lines[2].Length > 0)
						{
							lstMdl[idx].wifi.apInfo.bssid = GetMidStr(lines[2], "BSSID=", " ");
							lstMdl[idx].wifi.apInfo.ssid = GetMidStr(lines[2], "SSID=", " ");
							lstMdl[idx].wifi.apInfo.channel = GetMidStr(lines[2], "CHANNEL=", " ");
							lstMdl[idx].wifi.apInfo.security = GetMidStr(lines[2], "SECURITY=", " ");
							lstMdl[idx].wifi.apInfo.rssi = GetMidStr(lines[2], "RSSI=", "");
						}
						else
						{
							result = false;
						}
						if (lines[3].Length > 0)
						{
							lstMdl[idx].network.lIp = GetMidStr(lines[3], "addr=", " ");
							lstMdl[idx].network.subnet = GetMidStr(lines[3], "SubNet=", " ");
							lstMdl[idx].network.gateway = GetMidStr(lines[3], "Gateway=", " ");
							lstMdl[idx].network.dns1 = GetMidStr(lines[3], "DNS1=", " ");
							lstMdl[idx].network.dns2 = GetMidStr(lines[3], "DNS2=", "");
						}
						else
						{
							result = false;
						}
						if (lines[4].Length > 0)
						{
							lstMdl[idx].wifi.RxCnt = GetMidStr(lines[4], "RxCount=", " ");
							lstMdl[idx].wifi.txCnt = GetMidStr(lines[4], "TxCount=", "");
						}
						else
						{
							result = false;
						}
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		private bool parseVer(string s)
		{
			return default(bool);
		}

		private AP_INFO[] parseAPs(string s)
		{
			AP_INFO[] aps = new AP_INFO[0];
			if (s.Length > 0)
			{
				string[] lines = s.Split('\r');
				if (lines.Length > 3)
				{
					aps = new AP_INFO[lines.Length - 3];
					int last = lines.Length - 3;
					int i = 1;
					while (true)
					{
						if (i <= last)
						{
							string[] fields = lines[i].Trim().Split(',');
							if (fields.Length > 5)
							{
								aps[i - 1].bssid = fields[0].Trim();
								aps[i - 1].ssid = fields[1].Trim();
								aps[i - 1].channel = fields[2].Trim();
								aps[i - 1].type = fields[3].Trim();
								aps[i - 1].rssi = fields[4].Trim();
								aps[i - 1].security = fields[5].Trim();
							}
							if (i == last)
							{
								break;
							}
							checked
							{
								i++;
								continue;
							}
						}
						break;
					}
				}
			}
			return aps;
		}

		/// <summary>
		/// Adds every byte into a 32-bit sum and returns its bitwise complement. Example: {1, 2}
		/// sums to 3 and returns 0xFFFFFFFC; an empty array returns 0xFFFFFFFF.
		/// </summary>
		private uint CalcChkSum(byte[] b)
		{
			uint sum = 0u;
			int start = 0;
			int last = checked(b.Length - 1);
			int i = start;
			while (true)
			{
				if (i <= last)
				{
					checked
					{
						if ((long)unchecked((ulong)(sum + b[i])) > 4294967295L)
						{
							sum = (uint)((long)unchecked((ulong)(sum + b[i])) - 4294967296L);
						}
						else
						{
							sum += b[i];
						}
						if (i == last)
						{
							break;
						}
						i++;
						continue;
					}
				}
				break;
			}
			sum = ~sum;
			return sum;
		}

		/// <summary>
		/// Splits the value into a low byte (ii % 256) and a high byte (ii / 256, truncated), with
		/// little-endian putting the low byte first. Example: 0x1234 gives {0x34, 0x12}, or {0x12,
		/// 0x34} when isLittleEndian is false.
		/// </summary>
		private byte[] uint16tobytes(ushort ii, bool isLittleEndian = true)
		{
			byte[] bytes = new byte[2];
			if (isLittleEndian)
			{
				bytes[0] = checked((byte)(ii % 256));
				bytes[1] = (byte)Math.Round(Math.Truncate(ii / 256.0));
			}
			else
			{
				bytes[1] = checked((byte)(ii % 256));
				bytes[0] = (byte)Math.Round(Math.Truncate(ii / 256.0));
			}
			return bytes;
		}

		/// <summary>
		/// Masks and shifts out each byte, with little-endian storing the least significant byte at
		/// index 0. Example: 0x12345678 gives {0x78, 0x56, 0x34, 0x12}, and the reverse order when
		/// isLittleEndian is false.
		/// </summary>
		private byte[] uint32ToByteArray(uint ii, bool isLittleEndian = true)
		{
			byte[] bytes = new byte[4];
			if (isLittleEndian)
			{
				bytes[3] = checked((byte)((ii & 0xFF000000u) >> 24));
				bytes[2] = checked((byte)((ii & 0xFF0000) >> 16));
				bytes[1] = checked((byte)((ii & 0xFF00) >> 8));
				bytes[0] = checked((byte)(ii & 0xFF));
			}
			else
			{
				bytes[0] = checked((byte)((ii & 0xFF000000u) >> 24));
				bytes[1] = checked((byte)((ii & 0xFF0000) >> 16));
				bytes[2] = checked((byte)((ii & 0xFF00) >> 8));
				bytes[3] = checked((byte)(ii & 0xFF));
			}
			return bytes;
		}

		/// <summary>
		/// The inverse of uint32ToByteArray: reads b[index] to b[index + 3], all of which must
		/// exist. The result is returned as int, so values of 0x80000000 and above come back
		/// negative. Example: {0x78, 0x56, 0x34, 0x12} read little-endian gives 0x12345678.
		/// </summary>
		private int byteArrayToUint32(byte[] b, int index, bool isLittleEndian = true)
		{
			return unchecked(isLittleEndian ? ((int)(uint)Math.Round(b[index + 3] * 16777216.0 + b[index + 2] * 65536.0 + b[index + 1] * 256.0 + b[index])) : ((int)(uint)Math.Round(b[index] * 16777216.0 + b[index + 1] * 65536.0 + b[index + 2] * 256.0 + b[index + 3])));
		}

		/// <summary>
		/// Takes the first of slots 0 to total − 1 whose socket is missing or not bound and
		/// prepares it for a module. The slot gets a new clsSckUDP with its Index set and the
		/// worker handlers attached, and lstMdl, sw and rsCnt are reset at the same position. Sck,
		/// lstMdl, sw and rsCnt are parallel arrays that must each hold at least total entries.
		/// Returns -1 when every slot is bound or total is zero.
		/// </summary>
		private int GetFreeSckIndex(int total)
		{
			int start = 0;
			int last = checked(total - 1);
			int i = start;
			while (true)
			{
				if (i <= last)
				{
					if (Sck[i] == null)
					{
						Sck[i] = new clsSckUDP();
						Sck[i].Index = i;
						Sck[i].DataArrival += WorkerSockets_DataArrival;
						Sck[i].SocketError += WorkerSockets_SocketError;
						lstMdl[i] = default(BRIBERO_MODULE);
						sw[i] = new Stopwatch();
						rsCnt[i] = 0;
						return i;
					}
					if (!Sck[i].isBound)
					{
						Sck[i] = new clsSckUDP();
						Sck[i].Index = i;
						Sck[i].DataArrival += WorkerSockets_DataArrival;
						Sck[i].SocketError += WorkerSockets_SocketError;
						lstMdl[i] = default(BRIBERO_MODULE);
						sw[i] = new Stopwatch();
						rsCnt[i] = 0;
						return i;
					}
					if (i != last)
					{
						i++;
						continue;
					}
				}
				break;
			}
			return -1;
		}

		/// <summary>
		/// Accepts only text with exactly four dot-separated parts, each converting to an integer
		/// from 0 to 255. A part of 256 fails the range test, and a part that will not convert is
		/// caught and returns false.
		/// </summary>
		private bool ipVerify(string ipAddr)
		{
			string[] parts = ipAddr.Split('.');
			if (parts.Length == 4)
			{
				int i = 0;
				while (checked(i <= 3))
				{
					try
					{
						int value = Conversions.ToInteger(parts[i]);
						if (value >= 0 && value <= 255)
						{
							i = checked(i + 1);
							continue;
						}
						return false;
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ProjectData.ClearProjectError();
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// XORs every byte with iKey into a new array of the same length. Applying it twice with
		/// the same key gives back the input, which is why the one call both prepares commands and
		/// restores replies. With 255 every bit flips; for example 0x41 becomes 0xBE. An empty
		/// input gives an empty array.
		/// </summary>
		private byte[] xorCipher(byte[] bStr, byte iKey)
		{
			byte[] result = null;
			int len = bStr.Length;
			result = new byte[len];
			int i = 0;
			while (i <= checked(len - 1))
			{
				result[i] = (byte)(bStr[i] ^ iKey);
				if (i == checked(len - 1))
				{
					break;
				}
				i = checked(i + 1);
			}
			return result;
		}

		/// <summary>
		/// The console send path. It does nothing while the socket has no remote endpoint.
		/// Otherwise it echoes the command in blue, underlined Courier New, then sends it. The text
		/// goes through StrToBytes, so # and $ escapes become raw bytes, and no line ending is
		/// added here.
		/// </summary>
		private void sendCmd(string cmd, clsSckUDP udpSck)
		{
			checked
			{
				if (udpSck.RemoteEP != null)
				{
					rtbMsg.SelectionStart = rtbMsg.TextLength;
					rtbMsg.SelectionColor = Color.Blue;
					rtbMsg.SelectionFont = new Font("Courier New", 9f, FontStyle.Underline, GraphicsUnit.Point);
					rtbMsg.AppendText(cmd + "\n");
					udpSck.SendTo(xorCipher(StrToBytes(cmd), byte.MaxValue), udpSck.RemoteEP);
					rtbMsg.SelectionColor = Color.Black;
					rtbMsg.SelectionStart = rtbMsg.TextLength;
				}
			}
		}

		/// <summary>
		/// Unlike sendCmd, this sends plain ASCII with CRLF appended, with no escape parsing and no
		/// console echo.
		/// </summary>
		private void UdpUnicast(string cmd, clsSckUDP udpSck)
		{
			udpSck.SendTo(xorCipher(Encoding.ASCII.GetBytes(cmd + "\r\n"), byte.MaxValue), udpSck.RemoteEP);
		}

		/// <summary>
		/// isAppend true adds to the end of fileName, while false replaces the whole file. The text
		/// is encoded as ASCII, so characters outside ASCII are written as '?'.
		/// </summary>
		private void WriteLog(string fileName, string sLog, bool isAppend)
		{
			FileStream fileStream = null;
			byte[] bytes = Encoding.ASCII.GetBytes(sLog);
			if (isAppend)
			{
				fileStream = System.IO.File.Open(fileName, FileMode.Append);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			else
			{
				fileStream = System.IO.File.Open(fileName, FileMode.Create, FileAccess.Write);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			fileStream.Close();
		}

		/// <summary>
		/// Converts console text to bytes with two escapes. '#' followed by three decimal digits
		/// gives one byte, and so does '$' followed by two hex digits. A doubled "##" or "$$" gives
		/// the literal character, and any other character becomes its Asc code. Example: "A#065$41"
		/// gives 65 for 'A', then 0·100 + 6·10 + 5 = 65, then 4·16 + 1 = 65, so {65, 65, 65}.
		/// </summary>
		private byte[] StrToBytes(string str)
		{
			byte[] result = null;
			int length = str.Length;
			result = new byte[length];
			int pos = 0;
			int count = 0;
			int value = 0;
			while (pos < length)
			{
				string text = str.Substring(pos, 1);
				if (Operators.CompareString(text, "#", false) == 0)
				{
					pos = checked(pos + 1);
					int digit = 0;
					while (digit <= 2)
					{
						if (pos >= length)
						{
							// If the text ends partway through an escape, the value collected so
							// far is stored. Digits are weighted as if all three were present, so
							// "#65" at the end gives 6·100 + 5·10 = 650, and the checked cast
							// throws OverflowException.
							result[count] = checked((byte)value);
							value = 0;
							count = checked(count + 1);
							break;
						}
						int code = Strings.Asc(str.Substring(pos, 1));
						if (code >= 48 && code <= 57)
						{
							// The digit position sets the weight: 100, then 10, then 1. A
							// character that is neither a digit nor '#' adds nothing but still
							// uses up a position.
							value = (int)Math.Round(value + (code - 48) * Math.Pow(10.0, 2.0 - digit));
						}
						else if (code == 35)
						{
							result[count] = 35;
							count = checked(count + 1);
							value = 0;
							pos = checked(pos + 1);
							break;
						}
						if (digit == 2)
						{
							result[count] = checked((byte)value);
							value = 0;
							count = checked(count + 1);
						}
						pos = checked(pos + 1);
						digit = checked(digit + 1);
					}
				}
				else if (Operators.CompareString(text, "$", false) == 0)
				{
					pos = checked(pos + 1);
					int digit = 0;
					while (digit <= 1)
					{
						if (pos >= length)
						{
							result[count] = checked((byte)value);
							value = 0;
							count = checked(count + 1);
							break;
						}
						int code = Strings.Asc(str.Substring(pos, 1).ToLower());
						if (code >= 48 && code <= 57)
						{
							value = (int)Math.Round(value + (code - 48) * Math.Pow(16.0, 1.0 - digit));
						}
						else if (code >= 97 && code <= 102)
						{
							// After ToLower, the letters a to f map to 10 to 15, since 'a' is 97
							// and 97 − 87 = 10.
							value = (int)Math.Round(value + (code - 87) * Math.Pow(16.0, 1.0 - digit));
						}
						else if (code == 36)
						{
							result[count] = 36;
							count = checked(count + 1);
							value = 0;
							pos = checked(pos + 1);
							break;
						}
						if (digit == 1)
						{
							result[count] = checked((byte)value);
							value = 0;
							count = checked(count + 1);
						}
						pos = checked(pos + 1);
						digit = checked(digit + 1);
					}
				}
				else
				{
					int code = Strings.Asc(str.Substring(pos, 1));
					result[count] = checked((byte)code);
					count = checked(count + 1);
					pos = checked(pos + 1);
				}
			}
			// No escape yields more bytes than it consumes characters, so a buffer of the input
			// length is always large enough. It is then cut down to the count actually written.
			byte[] trimmed = new byte[count];
			result = (byte[])Utils.CopyArray(result, trimmed);
			return result;
		}

		/// <summary>
		/// Starts a discovery round. The broadcast socket is bound to any free port (0), the
		/// "at+nmac=?" query is sent to broadcastEndpoint, and the search timer and stopwatch
		/// start. Disabling tsbSrchAll blocks another click or F3 until the round ends, and it also
		/// fires tsbSrchAll_EnabledChanged.
		/// </summary>
		private void SearchAll()
		{
			udp.Bind(0);
			udp.SendTo(xorCipher(Encoding.ASCII.GetBytes("at+nmac=?\r\n"), byte.MaxValue), broadcastEndpoint);
			tmrSearch.Enabled = true;
			swSrch.Reset();
			swSrch.Start();
			EnableToolStripButton(tsbSrchAll, false);
			// The selection is cleared before the result nodes are removed and set back to the
			// root afterwards, so the tree never keeps a selected node that has been removed.
			if (chkClrNd.Checked)
			{
				tv.SelectedNode = null;
				rtNode.Nodes.Clear();
				tv.SelectedNode = rtNode;
			}
		}

		/// <summary>
		/// Starts the settings sequence for cMdl on a new unicast socket aimed at cMdl.ipep. It
		/// sends at+wm with the stored Wi-Fi mode and records S_AT_WM in setState. tsbSet stays
		/// disabled, with tmrSet and swSet running, until the button is enabled again;
		/// tsbSet_EnabledChanged then stops them.
		/// </summary>
		private void setSelectedNode()
		{
			udpUni = new clsSckUDP();
			udpUni.isBroadcast = false;
			udpUni.RemoteEP = cMdl.ipep;
			udpUni.Bind(0);
			string cmd = "at+wm=" + cMdl.wifi.mode;
			UdpUnicast(cmd, udpUni);
			setState = S_AT_WM;
			EnableToolStripButton(tsbSet, false);
			tmrSet.Enabled = true;
			swSet.Reset();
			swSet.Start();
		}

		/// <summary>
		/// Sends at+fwup=sIp,sPort,lPort to the selected module on a new unicast socket and
		/// disables the upload button.
		/// </summary>
		private void FwUpload(string sIp, int sPort, int lPort)
		{
			sckFwCmd = new clsSckUDP();
			sckFwCmd.isBroadcast = false;
			sckFwCmd.RemoteEP = cMdl.ipep;
			sckFwCmd.Bind(0);
			string cmd = "at+fwup=" + sIp + "," + sPort + "," + lPort;
			UdpUnicast(cmd, sckFwCmd);
			EnableToolStripButton(tsbUpload, false);
		}

		private string GetSameSubnetIP(string sIp)
		{
			string ip = "";
			NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface networkInterface in allNetworkInterfaces)
			{
				if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{
					continue;
				}
				UnicastIPAddressInformationCollection unicastAddresses = networkInterface.GetIPProperties().UnicastAddresses;
				using (IEnumerator<UnicastIPAddressInformation> enumerator = unicastAddresses.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						UnicastIPAddressInformation current = enumerator.Current;
						if (current.Address.AddressFamily != AddressFamily.InterNetwork)
						{
							continue;
						}
						byte[] localBytes = current.Address.GetAddressBytes();
						byte[] maskBytes = current.IPv4Mask.GetAddressBytes();
						byte[] remoteBytes = System.Net.IPAddress.Parse(sIp).GetAddressBytes();
						if ((localBytes[0] & maskBytes[0]) == (remoteBytes[0] & maskBytes[0]) && (localBytes[1] & maskBytes[1]) == (remoteBytes[1] & maskBytes[1]) && (localBytes[2] & maskBytes[2]) == (remoteBytes[2] & maskBytes[2]) && (localBytes[3] & maskBytes[3]) == (remoteBytes[3] & maskBytes[3]))
						{
							ip = current.Address.ToString();
							return ip;
						}
					}
				}
			}
			return ip;
		}

		/// <summary>
		/// Replaces the combo box's items with itms in the same order; an empty array leaves the
		/// box empty.
		/// </summary>
		private void addComboboxItem(ComboBox cbo, string[] itms)
		{
			cbo.Items.Clear();
			checked
			{
				int last = itms.Length - 1;
				int i = 0;
				while (i <= last)
				{
					cbo.Items.Add(itms[i]);
					if (i == last)
					{
						break;
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Handles the hotkeys registered in frmMain_Load. Id 100 (F3) runs a search and id 200
		/// (F4) sends settings, each only while its toolbar button is enabled, so a hotkey cannot
		/// start a second run over a running one. Every message still reaches the base procedure.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_HOTKEY)
			{
				string id = m.WParam.ToString();
				if (Operators.CompareString(id, "100", false) == 0)
				{
					if (tsbSrchAll.Enabled)
					{
						SearchAll();
					}
				}
				else if (Operators.CompareString(id, "200", false) == 0 && tsbSet.Enabled)
				{
					setSelectedNode();
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Closing needs confirmation. Yes releases both hotkeys, which are system-wide while
		/// registered, then ends the application; No cancels the close.
		/// </summary>
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show(this, "Are you sure to close this program?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			if (dialogResult == DialogResult.Yes)
			{
				UnregisterHotKey(Handle, 100);
				UnregisterHotKey(Handle, 200);
				ProjectData.EndApp();
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Registers F3 and F4 with no modifiers as hotkeys 100 and 200. It creates the unicast
		/// console socket and the broadcast search socket, and builds the broadcast endpoint on
		/// port 5001 from the SearchAddress app setting. That setting must hold a parseable
		/// address, or IPAddress.Parse throws during load. The root tree node made here is the one
		/// SearchAll clears.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			Text = "BribeRo Configuration Tool Ver1.2";
			RegisterHotKey(Handle, 100, 0, (int)Keys.F3);
			RegisterHotKey(Handle, 200, 0, (int)Keys.F4);
			udpCmd = new clsSckUDP();
			udpCmd.isBroadcast = false;
			broadcastEndpoint = new IPEndPoint(System.Net.IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["SearchAddress"]), 5001);
			udp = new clsSckUDP();
			udp.isBroadcast = true;
			rtNode = tv.Nodes.Add("Search results");
			addComboboxItem(cboBaud, baudrate);
			addComboboxItem(cboDataBit, databit);
			addComboboxItem(cboParity, parity);
			addComboboxItem(cboStopBit, stopbit);
			addComboboxItem(cboFlow, flowcontrol);
			addComboboxItem(cboAuth, authMode);
			addComboboxItem(cboEapOuterAuth, eapOuterAuth);
			addComboboxItem(cboEapInnerAuth, eapInnerAuth);
			addComboboxItem(cboRegDomain, regDomain);
			addComboboxItem(cboAutoMode, wifiMode);
			addComboboxItem(cboAutoChnl, wifiChannel);
			rbStatic.Checked = true;
		}

		/// <summary>
		/// Binds the console socket before each send and appends CRLF when chkCrlf is checked.
		/// Auto-clear runs even when the trimmed command was empty.
		/// </summary>
		private void btnSend_Click(object sender, EventArgs e)
		{
			string cmd = txtCmd.Text.Trim();
			if (cmd.Length > 0)
			{
				udpCmd.Bind(0);
				if (chkCrlf.Checked)
				{
					sendCmd(cmd + "\r\n", udpCmd);
				}
				else
				{
					sendCmd(cmd, udpCmd);
				}
			}
			if (chkAutoClear.Checked)
			{
				txtCmd.Clear();
			}
		}

		/// <summary>
		/// Replies are restored with the same XOR key and appended in red, through rtbAppendText so
		/// that the call is safe from a non-UI thread.
		/// </summary>
		private void udpCmd_DataArrival(int len, byte[] dat, IPEndPoint remoteEP, int index)
		{
			rtbAppendText(rtbMsg, Encoding.ASCII.GetString(xorCipher(dat, byte.MaxValue)));
		}

		private void udpCmd_SocketError(Exception err, int index)
		{
			Interaction.MsgBox(err.Message);
		}

		/// <summary>
		/// Enter sends the command the same way btnSend_Click does, but here auto-clear runs only
		/// after an actual send.
		/// </summary>
		private void txtCmd_KeyUp(object sender, KeyEventArgs e)
		{
			string cmd = txtCmd.Text.Trim();
			if (cmd.Length > 0 && e.KeyCode == Keys.Return)
			{
				udpCmd.Bind(0);
				if (chkCrlf.Checked)
				{
					sendCmd(cmd + "\r\n", udpCmd);
				}
				else
				{
					sendCmd(cmd, udpCmd);
				}
				if (chkAutoClear.Checked)
				{
					txtCmd.Clear();
				}
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			rtbMsg.Clear();
		}

		/// <summary>
		/// Checking the box asks for a file, and a chosen file is overwritten at once with the
		/// current console text. If FileName is empty, the box is unchecked again, which re-enters
		/// this handler and clears fLog.
		/// </summary>
		private void chkLog_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLog.Checked)
			{
				sfd.ShowDialog();
				fLog = sfd.FileName;
				if (fLog.Length > 0)
				{
					if (rtbMsg.TextLength > 0)
					{
						WriteLog(fLog, rtbMsg.Text, false);
					}
				}
				else
				{
					fLog = "";
					chkLog.Checked = false;
				}
			}
			else
			{
				fLog = "";
			}
		}

		/// <summary>
		/// While logging is on, each console change rewrites the whole log with the full console
		/// text instead of appending, so the file mirrors the box.
		/// </summary>
		private void rtbMsg_TextChanged(object sender, EventArgs e)
		{
			if (rtbMsg.TextLength > 0 && fLog.Length > 0)
			{
				WriteLog(fLog, rtbMsg.Text, false);
			}
		}

		private void tsbSrchAll_Click(object sender, EventArgs e)
		{
			SearchAll();
		}

		private void tsbSet_Click(object sender, EventArgs e)
		{
			setSelectedNode();
		}

		/// <summary>
		/// tsbSet being enabled again means a settings run has ended, so its timer and stopwatch
		/// stop. btnApScan follows tsbSet, so a scan cannot start during a settings run.
		/// </summary>
		private void tsbSet_EnabledChanged(object sender, EventArgs e)
		{
			if (tsbSet.Enabled)
			{
				tmrSet.Enabled = false;
				swSet.Reset();
				swSet.Stop();
			}
			btnApScan.Enabled = tsbSet.Enabled;
		}

		private void tsbSrchAll_EnabledChanged(object sender, EventArgs e)
		{
			// Mono turns the whole window off while a modal dialog is open: that is no search starting or ending
			if (!tsMain.Enabled)
			{
				return;
			}
			// Disabling the button marks a search in progress: the timer and stopwatch restart and
			// the root reads "Searching....". Enabling it ends the search, stops both, and resets
			// nResCnt, nLstCnt and srchCnt for the next round.
			checked
			{
				if (!tsbSrchAll.Enabled)
				{
					tmrSearch.Enabled = true;
					swSrch.Reset();
					swSrch.Start();
					rtNode.Text = "Searching....";
					return;
				}
				tmrSearch.Enabled = false;
				swSrch.Reset();
				swSrch.Stop();
				nResCnt = 0;
				nLstCnt = 0;
				srchCnt = 0;
				rtNode.Text = "Search results (" + rtNode.Nodes.Count + ")";
			}
		}
	}
}
