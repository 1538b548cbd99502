/*
 * Calls the form's private text parsers through App.Call, both on real replies taken from
 * Modules.Ask and on edited copies of those replies. parseNstat and parseProfile fill the
 * BRIBERO_MODULE at the given index and return true or false. parseAPs returns an AP_INFO array.
 * StrToBytes and GetMidStr are the helpers that commands and replies pass through. Malformed cases
 * are parsed into index 1, so they never touch the module checked at index 0.
 */
using System.Linq;
using Xunit;

namespace IxdaFen.Tests
{
	// The rules the search, select and console jobs rest on, on the stand-in's replies and on malformed ones
	public class ParserTests
	{
		[Fact]
		public void NstatReadsTheModulesStateAndRefusesMalformedReplies()
		{
			Modules.Reset();
			using (App app = new App())
			{
				string nstat = Modules.Ask("at+nstat=?");
				Assert.True((bool)app.Call("parseNstat", nstat, 0));
				frmMain.BRIBERO_MODULE m = app.Module(0);
				Assert.Equal(new[] { "00:1d:c9:00:00:01", "CONNECTED", "HomeAP", "00:1d:73:a0:00:01", "6", "-43", "127.0.0.1", "255.0.0.0", "" },
					new[] { m.network.mac, m.wifi.state, m.wifi.apInfo.ssid, m.wifi.apInfo.bssid, m.wifi.apInfo.channel, m.wifi.apInfo.rssi, m.network.lIp, m.network.subnet, m.network.dns2 });

				// Each of these must be refused: a reply without [OK], one whose MAC is cut short,
				// and one missing its first two lines.
				Assert.False((bool)app.Call("parseNstat", nstat.Replace("[OK]", "ERROR"), 1));
				Assert.False((bool)app.Call("parseNstat", nstat.Replace("00:1d:c9:00:00:01", "00:1d:c9"), 1));
				Assert.False((bool)app.Call("parseNstat", string.Join("\r", nstat.Split('\r').Skip(2)), 1));
				Assert.False((bool)app.Call("parseNstat", "", 1));
			}
		}

		[Fact]
		public void ProfileReadsEverySettingOfTheActiveProfile()
		{
			Modules.Reset();
			using (App app = new App())
			{
				// The profile is the text between "ACTIVE PROFILE" and the first blank line of the
				// at&v reply, trimmed before parsing.
				string profile = ((string)app.Call("GetMidStr", Modules.Ask("at&v", 1), "ACTIVE PROFILE", "\r\n\r\n")).Trim();
				Assert.True((bool)app.Call("parseProfile", profile, 0));
				frmMain.BRIBERO_MODULE m = app.Module(0);
				Assert.Equal(new object[] { true, "9600", "8", "n", "1", false, true, false, "0", "0", "OfficeAP", "", true, 8000, true, 0, "", "43", "26", "500", "20", false, 5 },
					new object[] { m.wifi.isAuto, m.uart.baudrate, m.uart.databit, m.uart.parity, m.uart.stopbit, m.uart.softwareFlowControl, m.uart.hardwareFlowControl,
						m.network.isDhcp, m.wifi.mode, m.wifi.autoMode, m.wifi.autoSsid, m.wifi.autoChnl, m.network.isServer, m.network.lPort, m.network.isTCP,
						m.security.auth, m.security.wpa, m.security.eap.outerAuth, m.security.eap.InnerAuth, m.uart.s0, m.uart.s5, m.flgDebug, m.wifi.txRetry });

				Assert.False((bool)app.Call("parseProfile", "", 1));
				// A profile cut off at an empty +DNSSET= must be refused, and so must one that
				// keeps only its first six lines.
				Assert.False((bool)app.Call("parseProfile", "C1 E0\r\n+NDHCP=1\r\n+DNSSET=", 1));
				Assert.False((bool)app.Call("parseProfile", string.Join("\r", profile.Split('\r').Take(6)), 1));
			}
		}

		[Fact]
		public void ApScanListsEveryApTheModuleReports()
		{
			using (App app = new App())
			{
				frmMain.AP_INFO[] aps = (frmMain.AP_INFO[])app.Call("parseAPs", Modules.Ask("at+ws=,,,10", 1));
				Assert.Equal(3, aps.Length);
				Assert.Equal(new[] { "02:1d:73:a0:00:03", "PeerNet", "1", "ADHOC", "-77", "NONE" }, new[] { aps[2].bssid, aps[2].ssid, aps[2].channel, aps[2].type, aps[2].rssi, aps[2].security });

				// A row with only BSSID and SSID still yields an entry, but its fields stay unset,
				// so bssid is null.
				frmMain.AP_INFO[] partial = (frmMain.AP_INFO[])app.Call("parseAPs", "BSSID SSID\r\n00:1d:73:a0:00:01, HomeAP\r\nNo.Of AP Found:1\r\n[OK]");
				Assert.Null(partial[0].bssid);
				// A count of zero gives an empty array, not null.
				Assert.Empty((frmMain.AP_INFO[])app.Call("parseAPs", "BSSID\r\nNo.Of AP Found:0\r\n[OK]"));
			}
		}

		[Fact]
		public void StrToBytesTurnsEscapesIntoBytes()
		{
			using (App app = new App())
			{
				// #nnn takes three decimal digits and $hh takes two hex digits in either case, so
				// "at#013#010" gives 97, 116, 13, 10.
				Assert.Equal(new byte[] { 97, 116, 13, 10 }, (byte[])app.Call("StrToBytes", "at#013#010"));
				Assert.Equal(new byte[] { 0x0d, 0x0A, 0xff }, (byte[])app.Call("StrToBytes", "$0d$0A$FF"));
				// A doubled # or $ stands for the sign itself, so "##$$A" gives 35, 36, 65.
				Assert.Equal(new byte[] { 35, 36, 65 }, (byte[])app.Call("StrToBytes", "##$$A"));
			}
		}

		[Fact]
		public void GetMidStrTakesWhatStandsBetweenTheFlags()
		{
			using (App app = new App())
			{
				Assert.Equal("6", app.Call("GetMidStr", "CHANNEL=6 RSSI=-43", "CHANNEL=", " "));
				Assert.Equal("-43", app.Call("GetMidStr", "CHANNEL=6 RSSI=-43", "RSSI=", ""));
				// An empty start flag reads from the start of the text, and an empty end flag
				// reads to its end.
				Assert.Equal("CHANNEL=6", app.Call("GetMidStr", "CHANNEL=6 RSSI=-43", "", " "));
				// A start flag that is missing gives an empty string, and so does an end flag that
				// does not follow it, as with "CHANNEL=6" and a space.
				Assert.Equal("", app.Call("GetMidStr", "CHANNEL=6 RSSI=-43", "SSID=X", " "));
				Assert.Equal("", app.Call("GetMidStr", "CHANNEL=6", "CHANNEL=", " "));
				Assert.Equal("", app.Call("GetMidStr", "", "", ""));
			}
		}
	}
}
