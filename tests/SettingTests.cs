/*
 * Edits the form's controls for a selected module, runs the Setting job and reads back what the
 * Module from Modules stored, so each assertion shows which commands reached it and with which
 * values. Set runs an edit on the UI thread. Setting clicks the toolbar button, answers the
 * closing message and waits until the button is on again, so a step never starts while a sequence
 * still runs. Further tests cover the AP scan and SetAutoAP, an empty AP list, and Factory Reset
 * with both answers.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ModuleStub;
using Xunit;

namespace IxdaFen.Tests
{
	public class SettingTests
	{
		/// <summary>
		/// The control is looked up first, then the edit is posted to the UI thread, where WinForms
		/// controls must be changed.
		/// </summary>
		private static void Set<T>(App app, string name, System.Action<T> edit) where T : Control
		{
			T c = app.Ctl<T>(name);
			Ui.Run(() => edit(c));
		}

		// Toolbar Setting: the message that ends it, once Setting is on again
		private static string Setting(App app)
		{
			app.Click("tsbSet");
			// Ui.Answer returns the text of the message box that closes the sequence.
			string msg = Ui.Answer();
			Ui.WaitUntil(() => app.Tool("tsbSet").Enabled);
			return msg;
		}

		[Fact]
		public void SettingWritesTheEditedValuesToTheModule()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				Set<RadioButton>(app, "rbAdHoc", c => c.Checked = true);
				Set<ComboBox>(app, "cboBaud", c => c.SelectedIndex = 2);
				Set<ComboBox>(app, "cboParity", c => c.SelectedIndex = 1);
				Set<ComboBox>(app, "cboAuth", c => c.SelectedIndex = 1);
				Set<TextBox>(app, "txtWPA", c => c.Text = "passphrase1");
				Set<ComboBox>(app, "cboRegDomain", c => c.SelectedIndex = 2);
				Set<CheckBox>(app, "chkAutoConn", c => c.Checked = false);
				Set<NumericUpDown>(app, "numScan", c => c.Value = 30);
				Set<TextBox>(app, "txtRp", c => c.Text = "9000");
				// The port is set twice, the second time with a trailing letter, and the module
				// must still end up with 9000.
				Set<TextBox>(app, "txtRp", c => c.Text = "9000x");

				Assert.Equal("Setting all parameters over!", Setting(app));
				// Index 2 of cboBaud gives 38400, index 1 of cboParity gives e, and index 2 of
				// cboRegDomain gives TELEC; numScan is stored as S[5].
				Assert.Equal(new object[] { "1", "38400", "e", 1, "passphrase1", "TELEC", false, "30", 9000 },
					new object[] { m.Mode, m.Baud, m.Parity, m.Auth, m.Wpa, m.RegDomain, m.AutoConn, m.S[5], m.NetPort });

				// A new search must show the written UART and mode values.
				app.Search();
				Assert.Equal("UART settings: 38400,e,8,1", Ui.Get(() => app.Root.Nodes[m.Mac].Nodes[2].Text));
				Assert.Equal("Mode: Ad Hoc", Ui.Get(() => app.Root.Nodes[m.Mac].Nodes[3].Nodes[0].Text));
			}
		}

		[Fact]
		public void SettingSequenceTakesTheBranchesTheValuesCallFor()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				// static address: at+nset and at+dnsset; WEP key 2 of a valid length, key 3 of an invalid one; EAP set
				Set<RadioButton>(app, "rbStatic", c => c.Checked = true);
				Set<TextBox>(app, "txtLIP", c => c.Text = "127.0.0.9");
				Set<TextBox>(app, "txtDNS1", c => c.Text = "127.0.0.53");
				Set<TextBox>(app, "txtWEP2", c => c.Text = "0123456789");
				// Ten characters make a WEP key the module stores in Wep[1]; the seven characters
				// of key 3 leave Wep[2] empty.
				Set<TextBox>(app, "txtWEP3", c => c.Text = "0123456");
				Set<ComboBox>(app, "cboEapOuterAuth", c => c.SelectedIndex = 2);
				Set<TextBox>(app, "txtEapUsername", c => c.Text = "alice");
				Set<TextBox>(app, "txtEapPwd", c => c.Text = "secret");
				Assert.Equal("Setting all parameters over!", Setting(app));
				Assert.Equal(new object[] { false, "127.0.0.9", "127.0.0.53", "", "0123456789", "", "21,26,alice,secret" },
					new object[] { m.Dhcp, m.IpAddr, m.Dns1, m.Wep[0], m.Wep[1], m.Wep[2], string.Join(",", m.Eap) });

				// DHCP: no at+nset, the module takes its address again; no EAP user: at+weapconf is not sent; TCP server on its local port
				Set<RadioButton>(app, "rbDHCP", c => c.Checked = true);
				// With DHCP on, the typed address is not sent, so IpAddr goes back to 127.0.0.1.
				Set<TextBox>(app, "txtLIP", c => c.Text = "127.0.0.77");
				Set<TextBox>(app, "txtEapUsername", c => c.Text = "");
				Set<RadioButton>(app, "rbServer", c => c.Checked = true);
				Set<TextBox>(app, "txtLP", c => c.Text = "8123");
				Set<TextBox>(app, "txtLP", c => c.Text = "8123p");
				Assert.Equal("Setting all parameters over!", Setting(app));
				// The EAP values are still those of the first run because at+weapconf was skipped;
				// the server port is 8123 even though the box last held 8123p.
				Assert.Equal(new object[] { true, "127.0.0.1", "21,26,alice,secret", true, 8123 }, new object[] { m.Dhcp, m.IpAddr, string.Join(",", m.Eap), m.Server, m.NetPort });

				// a value the module refuses stops the sequence at that step and turns Setting on again
				Set<TextBox>(app, "txtWPA", c => c.Text = "short");
				Assert.Equal("Setting WPA pass phrase failed.\r\nERROR: INVALID INPUT", Setting(app));
				// The refused passphrase is not stored, and the message carries the module's own
				// error line.
				Assert.Equal("", m.Wpa);
			}
		}

		[Fact]
		public void StepsTakeAPlainOkAndAreSentAgainAsTheyWereAfterALostReply()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				// the module's reply to at+wm is OK alone, with nothing before it
				m.Miss = "at+wm";
				app.Click("tsbSet");
				// Miss goes back to null once the module has dealt with the command it names.
				Ui.WaitUntil(() => m.Miss == null);
				// at+xdum=0 (debug output box not ticked) is lost: 8 s on, the same command goes again
				m.Miss = "at+xdum";
				byte[] ok = Encoding.ASCII.GetBytes("OK\r\n").Select(b => (byte)(b ^ 0xFF)).ToArray();
				// An unrequested OK from the module's address and port goes straight into
				// udpUni_DataArrival, with every byte XORed with 0xFF; the sequence must still end
				// with the success message.
				Ui.Post(() => app.Call("udpUni_DataArrival", ok.Length, ok, new IPEndPoint(m.Address, Module.Port), 0));
				Assert.Equal("Setting all parameters over!", Ui.Answer());
				// Miss being cleared shows that the resent at+xdum reached the module, and Debug
				// stays off.
				Assert.Null(m.Miss);
				Assert.False(m.Debug);
			}
		}

		[Fact]
		public void ApScanListsTheModulesApsAndSetAutoApCopiesOne()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				// A fourth AP is added after selection, so only a new scan can list it.
				m.APs = m.APs.Concat(new[] { new AccessPoint("00:1d:73:a0:00:04", "LabAP", "13", "INFRA", "-50", "WPA2-PERSONAL") }).ToArray();
				Ui.Run(() => app.Ctl<TabControl>("tc").SelectedTab = app.Ctl<TabPage>("tpWifi"));
				ListView lvAP = app.Ctl<ListView>("lvAP");
				Ui.Run(() => app.Ctl<Button>("btnApScan").PerformClick());
				Ui.WaitUntil(() => lvAP.Items.Count == 4);
				Assert.Equal("AP scan results (4)", Ui.Get(() => app.Ctl<GroupBox>("gbApScan").Text));

				Button btnSetAutoAP = app.Ctl<Button>("btnSetAutoAP");
				Assert.False(Ui.Get(() => btnSetAutoAP.Enabled));
				// Rows are keyed by BSSID, and btnSetAutoAP stays off until one is selected.
				Ui.Run(() => lvAP.Items["00:1d:73:a0:00:04"].Selected = true);
				Assert.True(Ui.Get(() => btnSetAutoAP.Enabled));
				Ui.Run(() => btnSetAutoAP.PerformClick());
				// The scan's INFRA type shows as Infrastructure, and after the copy the Options
				// tab is selected.
				Assert.Equal(new[] { "00:1d:73:a0:00:04", "LabAP", "13", "Infrastructure" },
					Ui.Get(() => new[] { "txtAutoBSSID", "txtAutoSSID", "cboAutoChnl", "cboAutoMode" }.Select(n => app.Ctl<Control>(n).Text).ToArray()));
				Assert.Equal("tpOption", Ui.Get(() => app.Ctl<TabControl>("tc").SelectedTab.Name));
			}
		}

		[Fact]
		public void AModuleThatSeesNoApShowsAnEmptyList()
		{
			Module m = Modules.Reset();
			m.APs = new AccessPoint[0];
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				GroupBox gbApScan = app.Ctl<GroupBox>("gbApScan");
				Assert.Equal("AP scan results (0)", Ui.Get(() => gbApScan.Text));
				// The header is blanked first so the wait can tell that the scan rewrote it.
				Ui.Run(() => { app.Ctl<TabControl>("tc").SelectedTab = app.Ctl<TabPage>("tpWifi"); gbApScan.Text = ""; app.Ctl<Button>("btnApScan").PerformClick(); });
				Ui.WaitUntil(() => gbApScan.Text == "AP scan results (0)");
			}
		}

		[Fact]
		public void FactoryResetRestoresTheDefaultsOnlyAfterYes()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				m.Baud = "38400";
				app.Search();
				app.Select(m.Mac);
				// RxCount is kept so the test can show that answering No sends nothing.
				int received = m.RxCount;
				app.Click("tsbFactory");
				Assert.StartsWith("Please note the selected module will restore factory settings.", Ui.Answer("No"));
				// The pause gives any late dialog time to appear before NoDialog is checked.
				System.Threading.Thread.Sleep(300);
				Assert.True(Ui.NoDialog());
				Assert.Equal(received, m.RxCount);
				Assert.Equal("38400", m.Baud);

				app.Click("tsbFactory");
				Ui.Answer("Yes");
				Assert.Equal("The selected module: " + m.Mac + " has been restored its factory default.", Ui.Answer());
				// Yes brings the module back to 115200, and a new search shows the default UART
				// line.
				Assert.Equal("115200", m.Baud);
				app.Search();
				Assert.Equal("UART settings: 115200,n,8,1", Ui.Get(() => app.Root.Nodes[m.Mac].Nodes[2].Text));
			}
		}
	}
}
