/*
 * Drives the Search toolbar job against the modules in Modules and reads the result tree. The tree
 * has one node per module, keyed by its MAC, with model, firmware, UART and WiFi children. The
 * tests cover the button being off while a search runs, replies split over several datagrams, and
 * the chkClrNd box that decides whether earlier nodes survive a new search.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ModuleStub;
using Xunit;

namespace IxdaFen.Tests
{
	public class SearchTests
	{
		/// <summary>
		/// Texts of a node's direct children, in tree order.
		/// </summary>
		private static string[] Texts(TreeNode n)
		{
			return n.Nodes.Cast<TreeNode>().Select(c => c.Text).ToArray();
		}

		[Fact]
		public void SearchListsEveryModuleWithItsDetails()
		{
			Module m = Modules.Reset();
			using (App app = new App())
			{
				ToolStripItem b = app.Tool("tsbSrchAll");
				// Read on the UI thread straight after the click, the button is already off; it
				// comes back on only when the search ends.
				Assert.False(Ui.Get(() => { b.PerformClick(); return b.Enabled; }));
				Ui.WaitUntil(() => b.Enabled);
				Assert.Equal("Search results (2)", app.Root.Text);
				TreeNode nd = app.Root.Nodes[m.Mac];
				Assert.Equal(new[] { "Model name: Stand-in WiFi module", "Firmware version: \n2.1.1", "UART settings: 115200,n,8,1", "WIFI information" }, Ui.Get(() => Texts(nd)));
				TreeNode wifi = nd.Nodes[3];
				// Trailing numbers are masked as # because the sent and received counters vary
				// between runs.
				Assert.Equal(new[] { "Mode: Infrastructure", "State: CONNECTED", "Current connected AP", "Sent: #", "Received: #" },
					Ui.Get(() => Texts(wifi)).Select(t => Regex.Replace(t, "[0-9]+$", "#")).ToArray());
				Assert.Equal(new[] { "SSID: HomeAP", "BSSID: 00:1d:73:a0:00:01", "Channel: 6", "Security: WPA2-PERSONAL", "RSSI: -43" }, Ui.Get(() => Texts(wifi.Nodes[2])));
			}
		}

		[Fact]
		public void ModulesAnsweringTogetherInSeveralDatagramsKeepTheirOwnSettings()
		{
			Modules.Reset();
			foreach (Module m in Modules.All)
			{
				// Every module answers in several datagrams, and both answer together, so their
				// pieces must not be mixed into one module's settings.
				m.Chunked = true;
			}
			using (App app = new App())
			{
				app.Search();
				Assert.Equal(new[] { "UART settings: 115200,n,8,1", "UART settings: 9600,n,8,1" },
					Ui.Get(() => Modules.All.Select(m => app.Root.Nodes[m.Mac].Nodes[2].Text).ToArray()));
				Assert.Equal(new[] { 3, 3 }, Ui.Get(() => Modules.All.Select(m => ((frmMain.BRIBERO_MODULE)app.Root.Nodes[m.Mac].Tag).APs.Length).ToArray()));
			}
		}

		[Fact]
		public void ClearSearchResultsDecidesWhetherOldNodesStay()
		{
			Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				CheckBox chkClrNd = app.Ctl<CheckBox>("chkClrNd");
				// This adds a node under a MAC that no module has; with chkClrNd as it starts, the
				// next search removes it.
				Ui.Run(() => app.Root.Nodes.Add("gone", "00:1d:c9:00:00:99"));
				app.Search();
				Assert.Equal(new[] { "00:1d:c9:00:00:01", "00:1d:c9:00:00:02" }, Ui.Get(() => Texts(app.Root).OrderBy(t => t).ToArray()));

				Ui.Run(() => { chkClrNd.Checked = false; app.Root.Nodes.Add("gone", "00:1d:c9:00:00:99"); });
				app.Search();
				Assert.Equal(new[] { "00:1d:c9:00:00:01", "00:1d:c9:00:00:02", "00:1d:c9:00:00:99" }, Ui.Get(() => Texts(app.Root).OrderBy(t => t).ToArray()));
				// The root's count includes the kept node, giving 3.
				Assert.Equal("Search results (3)", app.Root.Text);
			}
		}
	}
}
