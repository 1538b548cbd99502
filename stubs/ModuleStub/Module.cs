// Stand-in for the serial-to-WiFi module, a device these machines lack. One process plays several
// modules, each on its own loopback address at UDP port 5001 with its own MAC and settings. Every
// datagram is XOR-ed with 0xFF. A module answers the AT commands of IxdaFen from its own state, which
// the set commands change, and takes a firmware update (at+fwup) over UDP as the program sends it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ModuleStub
{
	public class Program
	{
		public static void Main(string[] args)
		{
			foreach (Module m in Module.Start(args.Length > 0 ? args : new[] { "127.0.0.1", "127.0.0.2" }))
			{
				Console.WriteLine("module " + m.Mac + " on " + m.Address + ":" + Module.Port);
			}
			Thread.Sleep(Timeout.Infinite);
		}
	}

	public class AccessPoint
	{
		public string Bssid, Ssid, Channel, Type, Rssi, Security;

		public AccessPoint(string bssid, string ssid, string channel, string type, string rssi, string security)
		{
			Bssid = bssid; Ssid = ssid; Channel = channel; Type = type; Rssi = rssi; Security = security;
		}
	}

	public class Module
	{
		public const int Port = 5001;
		private const uint BaseRam = 0x04000000;
		private const string OK = "\r\n[OK]\r\n";
		private const string ERROR = "ERROR: INVALID INPUT\r\n";
		private static readonly string[] RegDomains = { "FCC", "ETSI", "TELEC" };

		public readonly IPAddress Address;
		public readonly string Mac;
		public readonly int Number;
		private Module[] group;
		private UdpClient sck;

		// The module's settings and what it sees
		public string Mode, IpAddr, SubNet, Gateway, Dns1, Dns2, RemoteIp, Baud, DataBit, Parity, StopBit;
		public string Wpa, RegDomain, AutoMode, AutoSsid, AutoBssid, AutoChnl;
		public bool Dhcp, Server, Tcp, SoftFlow, HardFlow, AutoConn, Debug;
		public int NetPort, Auth, RxCount, TxCount;
		public string[] Wep, Eap, S;
		public AccessPoint[] APs;
		public AccessPoint Connected;
		// Firmware images by flash address, as the update copied them
		public readonly Dictionary<uint, byte[]> Flash = new Dictionary<uint, byte[]>();
		// How the link behaves, for the tests (Defaults puts it back): profile and scan each in two datagrams,
		// the next command that begins with Miss lost, and the firmware transfer silent after FwAcks blocks
		public bool Chunked;
		public string Miss;
		public int FwAcks;

		public Module(IPAddress address, int number)
		{
			Address = address;
			Number = number;
			Mac = "00:1d:c9:00:00:" + number.ToString("x2");
			Defaults();
		}

		public static Module[] Start(params string[] addresses)
		{
			Module[] ms = new Module[addresses.Length];
			for (int i = 0; i < ms.Length; i++)
			{
				ms[i] = new Module(IPAddress.Parse(addresses[i]), i + 1);
			}
			foreach (Module m in ms)
			{
				m.group = ms;
				m.sck = new UdpClient(new IPEndPoint(m.Address, Port));
				Thread t = new Thread(m.Receive);
				t.IsBackground = true;
				t.Start();
			}
			return ms;
		}

		// Factory settings: the two modules of a start differ in DHCP, connection, UART and domain
		public void Defaults()
		{
			lock (this)
			{
				bool first = Number == 1;
				APs = new[]
				{
					new AccessPoint("00:1d:73:a0:00:01", "HomeAP", "6", "INFRA", (-40 - Number * 3).ToString(), "WPA2-PERSONAL"),
					new AccessPoint("00:1d:73:a0:00:02", "OfficeAP", "11", "INFRA", (-60 - Number * 3).ToString(), "WPA-PERSONAL"),
					new AccessPoint("02:1d:73:a0:00:03", "PeerNet", "1", "ADHOC", (-75 - Number).ToString(), "NONE")
				};
				Connected = APs[first ? 0 : 1];
				Mode = "0";
				Dhcp = first;
				IpAddr = Address.ToString();
				SubNet = "255.0.0.0";
				Gateway = "127.0.0.1";
				Dns1 = "127.0.0.1";
				Dns2 = "";
				Server = !first;
				Tcp = true;
				RemoteIp = first ? "127.0.0.1" : "";
				NetPort = first ? 8010 : 8000;
				Baud = first ? "115200" : "9600";
				DataBit = "8";
				Parity = "n";
				StopBit = "1";
				SoftFlow = false;
				HardFlow = !first;
				Auth = 0;
				Wpa = "";
				Wep = new[] { "", "", "", "" };
				Eap = new[] { "43", "26", "", "" };
				S = new[] { "500", "1000", "200", "0", "10", "20" };
				Debug = false;
				RegDomain = first ? "FCC" : "ETSI";
				AutoConn = true;
				AutoMode = "0";
				AutoSsid = Connected.Ssid;
				AutoBssid = "";
				AutoChnl = "";
				Chunked = false;
				Miss = null;
				FwAcks = int.MaxValue;
			}
		}

		private void Receive()
		{
			while (true)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				byte[] dat;
				try
				{
					dat = sck.Receive(ref from);
				}
				catch (SocketException)
				{
					continue;
				}
				string cmd = Encoding.ASCII.GetString(Xor(dat)).TrimEnd('\r', '\n', '\0');
				lock (this)
				{
					RxCount++;
				}
				if (cmd.ToLowerInvariant() == "at+nmac=?")
				{
					// The search reaching the first module is answered by every module from its own address
					foreach (Module m in (this == group[0] ? group : new[] { this }))
					{
						m.Send(m.Mac + OK, from);
					}
				}
				else
				{
					string reply;
					lock (this)
					{
						if (Miss != null && cmd.StartsWith(Miss))
						{
							Miss = null;
							continue;
						}
						reply = Answer(cmd, from);
					}
					if (Chunked && (cmd.StartsWith("at&v") || cmd.StartsWith("at+ws")))
					{
						// cut inside a word, as the program trims each datagram
						int cut = reply.Length / 2;
						while (char.IsWhiteSpace(reply[cut - 1]) || char.IsWhiteSpace(reply[cut]))
						{
							cut++;
						}
						Send(reply.Substring(0, cut), from);
						Thread.Sleep(200);
						reply = reply.Substring(cut);
					}
					Send(reply, from);
				}
			}
		}

		private void Send(string text, IPEndPoint to)
		{
			byte[] dat = Xor(Encoding.ASCII.GetBytes(text));
			sck.Send(dat, dat.Length, to);
			lock (this)
			{
				TxCount++;
			}
		}

		private static byte[] Xor(byte[] dat)
		{
			byte[] r = new byte[dat.Length];
			for (int i = 0; i < dat.Length; i++)
			{
				r[i] = (byte)(dat[i] ^ 0xFF);
			}
			return r;
		}

		private string Answer(string cmd, IPEndPoint from)
		{
			string lc = cmd.ToLowerInvariant();
			int eq = cmd.IndexOf('=');
			string name = eq < 0 ? lc : lc.Substring(0, eq);
			string arg = eq < 0 ? "" : cmd.Substring(eq + 1);
			string[] a = arg.Split(',');
			switch (name)
			{
				case "at+nstat":
					return "MAC=" + Mac + "\r\n"
						+ "WSTATE=CONNECTED MODE=" + (Mode == "0" ? "INFRA" : "ADHOC") + "\r\n"
						+ "SSID=" + Connected.Ssid + " BSSID=" + Connected.Bssid + " CHANNEL=" + Connected.Channel
						+ " SECURITY=" + Connected.Security + " RSSI=" + Connected.Rssi + "\r\n"
						+ "addr=" + IpAddr + " SubNet=" + SubNet + " Gateway=" + Gateway + " DNS1=" + Dns1 + " DNS2=" + Dns2 + "\r\n"
						+ "RxCount=" + RxCount + " TxCount=" + TxCount + OK;
				case "at&v":
					return Profile();
				case "at+ws":
					StringBuilder scan = new StringBuilder("BSSID              SSID                     Channel  Type  RSSI Security\r\n");
					foreach (AccessPoint ap in APs)
					{
						scan.Append(ap.Bssid + ", " + ap.Ssid + ", " + ap.Channel + ", " + ap.Type + ", " + ap.Rssi + ", " + ap.Security + "\r\n");
					}
					return scan + "No.Of AP Found:" + APs.Length + OK;
				case "at+wregdomain":
					if (arg == "?")
					{
						return "REG_DOMAIN=" + RegDomain + OK;
					}
					int domain;
					if (!int.TryParse(arg, out domain) || domain < 0 || domain >= RegDomains.Length)
					{
						return ERROR;
					}
					RegDomain = RegDomains[domain];
					return OK;
				case "ati2":
					return "Stand-in WiFi module\r\n2.1." + Number + OK;
				case "at+wm":
					return Set(IsBit(arg), () => Mode = arg);
				case "at+ndhcp":
					if (!IsBit(arg))
					{
						return ERROR;
					}
					Dhcp = arg == "1";
					if (Dhcp)
					{
						IpAddr = Address.ToString();
					}
					return AddressReply();
				case "at+nset":
					if (a.Length != 3 || !IsIp(a[0]) || !IsIp(a[1]) || !IsIp(a[2]))
					{
						return ERROR;
					}
					IpAddr = a[0]; SubNet = a[1]; Gateway = a[2];
					return AddressReply();
				case "at+dnsset":
					return Set(a.Length == 2 && IsIp(a[0]) && (a[1].Length == 0 || IsIp(a[1])), () => { Dns1 = a[0]; Dns2 = a[1]; });
				case "atb":
					return Set(a.Length == 4 && IsNumber(a[0], 300, 921600) && IsNumber(a[1], 5, 8) && "neo".Contains(a[2].ToLowerInvariant()) && a[2].Length == 1 && IsNumber(a[3], 1, 2),
						() => { Baud = a[0]; DataBit = a[1]; Parity = a[2].ToLowerInvariant(); StopBit = a[3]; });
				case "at+nauto":
					return Set(a.Length == 4 && IsBit(a[0]) && IsBit(a[1]) && (a[0] == "1" || IsIp(a[2])) && IsNumber(a[3], 0, 65535),
						() => { Server = a[0] == "1"; Tcp = a[1] == "1"; RemoteIp = a[2]; NetPort = int.Parse(a[3]); });
				case "at+wauth":
					return Set(IsNumber(arg, 0, 2), () => Auth = int.Parse(arg));
				case "at+wwpa":
					return Set(arg.Length == 0 || (arg.Length >= 8 && arg.Length <= 63), () => Wpa = arg);
				case "at+wwep1":
				case "at+wwep2":
				case "at+wwep3":
				case "at+wwep4":
					return Set((arg.Length == 10 || arg.Length == 26) && IsHex(arg), () => Wep[name[7] - '1'] = arg);
				case "at+weapconf":
					return Set(a.Length == 4 && IsNumber(a[0], 0, 255) && IsNumber(a[1], 0, 255), () => Eap = a);
				case "at+xdum":
					return Set(IsBit(arg), () => Debug = arg == "1");
				case "at+wauto":
					return Set(a.Length == 4 && IsBit(a[0]) && (a[3].Length == 0 || IsNumber(a[3], 0, 14)),
						() => { AutoMode = a[0]; AutoSsid = a[1]; AutoBssid = a[2]; AutoChnl = a[3]; });
				case "ats0":
				case "ats1":
				case "ats2":
				case "ats3":
				case "ats4":
				case "ats5":
					return Set(IsNumber(arg, 0, 65535), () => S[name[3] - '0'] = arg);
				case "atc0":
				case "atc1":
					AutoConn = name == "atc1";
					return OK;
				case "at&k0":
				case "at&k1":
					SoftFlow = name == "at&k1";
					return OK;
				case "at&r0":
				case "at&r1":
					HardFlow = name == "at&r1";
					return OK;
				case "at&w0":
				case "at&y0":
					return OK;
				case "at&f":
					Defaults();
					return OK + "WORKING\r\n";
				case "at+fwup":
					int sPort;
					if (a.Length != 3 || !int.TryParse(a[1], out sPort) || (a[0].Length > 0 && !IsIp(a[0])))
					{
						return ERROR;
					}
					// The transfer goes to the address given, or to the command's sender when none is
					IPEndPoint server = new IPEndPoint(a[0].Length > 0 ? IPAddress.Parse(a[0]) : from.Address, sPort);
					Thread t = new Thread(() => FwTransfer(server));
					t.IsBackground = true;
					t.Start();
					return "FW UPDATE " + server + OK;
				default:
					return ERROR;
			}
		}

		private string Set(bool valid, Action apply)
		{
			if (!valid)
			{
				return ERROR;
			}
			apply();
			return OK;
		}

		private string AddressReply()
		{
			return "IP              SubNet         Gateway\r\n " + Address + ": " + SubNet + ": " + Gateway + OK;
		}

		private string Profile()
		{
			return "ACTIVE PROFILE\r\n"
				+ (AutoConn ? "C1" : "C0") + " E0 V1 Q0 B=" + Baud + "," + DataBit + "," + Parity + "," + StopBit
				+ " &K" + Bit(SoftFlow) + " &R" + Bit(HardFlow) + "\r\n"
				+ "+NDHCP=" + Bit(Dhcp) + " +NSET=" + IpAddr + "," + SubNet + "," + Gateway + "\r\n"
				+ "+DNSSET=" + Dns1 + "," + Dns2 + "\r\n"
				+ "+WM=" + Mode + " +WAUTO=" + AutoMode + ",\"" + AutoSsid + "\"," + AutoBssid + "," + AutoChnl + "\r\n"
				+ "+WRETRY=5 +WRXPS=1\r\n"
				+ "+NAUTO=" + Bit(Server) + "," + Bit(Tcp) + "," + RemoteIp + "," + NetPort + "\r\n"
				+ "+WAUTH=" + Auth + " +WWPA=\"" + Wpa + "\" +SSID=" + Connected.Ssid + "\r\n"
				+ "+WWEP1=" + Wep[0] + " +WWEP2=" + Wep[1] + " +WWEP3=" + Wep[2] + " +WWEP4=" + Wep[3] + "\r\n"
				+ "+WEAPCONF=" + string.Join(",", Eap) + "\r\n"
				+ "S0=" + S[0] + " S1=" + S[1] + " S2=" + S[2] + " S3=" + S[3] + " S4=" + S[4] + " S5=" + S[5] + "\r\n"
				+ "+XDUM=" + Bit(Debug) + " +WREGDOMAIN=" + RegDomain + "\r\n\r\n"
				+ "[OK]\r\n";
		}

		private static string Bit(bool b)
		{
			return b ? "1" : "0";
		}

		private static bool IsBit(string s)
		{
			return s == "0" || s == "1";
		}

		private static bool IsNumber(string s, int min, int max)
		{
			int n;
			return int.TryParse(s, out n) && n >= min && n <= max;
		}

		private static bool IsHex(string s)
		{
			foreach (char c in s)
			{
				if (!Uri.IsHexDigit(c))
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsIp(string s)
		{
			string[] parts = s.Split('.');
			if (parts.Length != 4)
			{
				return false;
			}
			foreach (string p in parts)
			{
				if (!IsNumber(p, 0, 255))
				{
					return false;
				}
			}
			return true;
		}

		// The module's side of the firmware update: each download request puts its block at its RAM
		// address and is acknowledged; each copy request is checked against what arrived, then copied to flash.
		private void FwTransfer(IPEndPoint server)
		{
			using (UdpClient u = new UdpClient(new IPEndPoint(Address, 0)))
			{
				u.Client.ReceiveTimeout = 30000;
				// the module answers at+fwup before it opens the transfer
				Thread.Sleep(100);
				u.Send(Hdr(0), 7, server);
				byte[] ram = new byte[0];
				long arrived = 0;
				while (true)
				{
					IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
					byte[] d;
					try
					{
						d = u.Receive(ref from);
					}
					catch (SocketException)
					{
						return;
					}
					if (d.Length < 9)
					{
						continue;
					}
					int op = d[7] & 0x7F;
					byte seq = d[8];
					if (op == 1 && d.Length >= 19)
					{
						if (FwAcks-- <= 0)
						{
							continue;
						}
						long off = U32(d, 15) - BaseRam;
						int n = d.Length - 19;
						if (ram.Length < off + n)
						{
							Array.Resize(ref ram, (int)(off + n));
						}
						Buffer.BlockCopy(d, 19, ram, (int)off, n);
						arrived += n;
						Para(u, from, 5, seq);
					}
					else if (op == 2 && d.Length >= 29)
					{
						uint len = U32(d, 13);
						long off = U32(d, 17) - BaseRam;
						if (len != arrived || off < 0 || off + len > ram.Length || CheckSum(ram, (int)off, (int)len) != U32(d, 21))
						{
							Para(u, from, 6, seq, 0x12, 0);
							return;
						}
						byte[] img = new byte[len];
						Buffer.BlockCopy(ram, (int)off, img, 0, (int)len);
						lock (this)
						{
							Flash[U32(d, 9)] = img;
						}
						Para(u, from, 5, seq);
						if ((d[7] & 0x80) == 0)
						{
							return;
						}
						ram = new byte[0];
						arrived = 0;
					}
				}
			}
		}

		private static byte[] Hdr(int paraLen)
		{
			return new byte[] { 5, 2, 0, 0, 0, (byte)(paraLen & 0xFF), (byte)(paraLen >> 8) };
		}

		// Header with len = the parameters' length, then the parameters (acknowledge: 5, error indication: 6)
		private static void Para(UdpClient u, IPEndPoint to, params byte[] para)
		{
			byte[] dat = new byte[7 + para.Length];
			Buffer.BlockCopy(Hdr(para.Length), 0, dat, 0, 7);
			Buffer.BlockCopy(para, 0, dat, 7, para.Length);
			u.Send(dat, dat.Length, to);
		}

		private static uint U32(byte[] d, int i)
		{
			return (uint)(d[i] | d[i + 1] << 8 | d[i + 2] << 16 | d[i + 3] << 24);
		}

		// Sum of the bytes, wrapping at 32 bits, then inverted
		private static uint CheckSum(byte[] b, int off, int len)
		{
			uint sum = 0;
			for (int i = off; i < off + len; i++)
			{
				sum += b[i];
			}
			return ~sum;
		}
	}
}
