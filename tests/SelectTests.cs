/*
 * Selects nodes in the search tree and checks that the chosen module's values reach the form's
 * controls. It also checks that Setting, FW Update, Factory Reset and the Console tab follow the
 * selection. app.Select takes a MAC and then child indices, so (3, 0) is the Mode node under WIFI
 * information and (3, 2, 0) is the SSID node of the connected AP.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxdaFen.Tests
{
	public class SelectTests
	{
		[Fact]
		public void SelectingAModuleAtAnyLevelShowsItsValuesAndEnablesItsJobs()
		{
			Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				string[] jobs = { "tsbSet", "tsbUpload", "tsbFactory" };
				// The root belongs to no module, so every job and the Console tab stay off.
				Ui.Run(() => app.Ctl<TreeView>("tv").SelectedNode = app.Root);
				Assert.All(jobs, j => Assert.False(Ui.Get(() => app.Tool(j).Enabled)));
				Assert.False(Ui.Get(() => app.Ctl<TabPage>("tpConsole").Enabled));

				// the second module (static address, TCP server, 9600 with CTS/RTS, ETSI) through its "Mode" node
				app.Select(Modules.All[1].Mac, 3, 0);
				Assert.All(jobs, j => Assert.True(Ui.Get(() => app.Tool(j).Enabled)));
				Assert.True(Ui.Get(() => app.Ctl<TabPage>("tpConsole").Enabled));
				Assert.True(Ui.Get(() => app.Ctl<RadioButton>("rbStatic").Checked));
				Assert.True(Ui.Get(() => app.Ctl<RadioButton>("rbServer").Checked));
				Assert.Equal(new[] { "127.0.0.2", "8000", "9600", "CTS/RTS", "ETSI(Channel 1~13)", "OfficeAP" },
					Ui.Get(() => new[] { "txtLIP", "txtLP", "cboBaud", "cboFlow", "cboRegDomain", "txtAutoSSID" }.Select(n => app.Ctl<Control>(n).Text).ToArray()));

				// the first (DHCP, TCP client to 127.0.0.1:8010, 115200, FCC) through its AP's SSID node
				app.Select(Modules.All[0].Mac, 3, 2, 0);
				Assert.True(Ui.Get(() => app.Ctl<RadioButton>("rbDHCP").Checked));
				Assert.True(Ui.Get(() => app.Ctl<RadioButton>("rbClient").Checked));
				Assert.Equal(new[] { "127.0.0.1", "8010", "115200", "None", "FCC(Channel 1~11)", "500", "20" },
					Ui.Get(() => new[] { "txtRIP", "txtRp", "cboBaud", "cboFlow", "cboRegDomain", "numConnTimeout", "numScan" }.Select(n => app.Ctl<Control>(n).Text).ToArray()));
				ListView lvAP = app.Ctl<ListView>("lvAP");
				// The AP list comes from the search's scan without btnApScan being clicked, with
				// one row per AP and the SSID in the second column.
				Assert.Equal(new[] { "HomeAP", "OfficeAP", "PeerNet" }, Ui.Get(() => lvAP.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray()));
				Assert.Equal("AP scan results (3)", Ui.Get(() => app.Ctl<GroupBox>("gbApScan").Text));
			}
		}
	}
}
