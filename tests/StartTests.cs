/*
 * Opens the main window and checks its title, its four tabs, the seven toolbar buttons with their
 * access keys, the empty Search results root and the five baud rates in cboBaud.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxdaFen.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensWithToolbarTreeAndTabs()
		{
			using (App app = new App())
			{
				Assert.Equal("BribeRo Configuration Tool Ver1.2", Ui.Get(() => app.Form.Text));
				Assert.True(Ui.Get(() => app.Form.Visible));
				TabControl tc = app.Ctl<TabControl>("tc");
				Assert.Equal(new[] { "Device Configuration", "WiFi Settings", "Options", "Console" },
					Ui.Get(() => tc.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
				// OfType keeps only ToolStripButton items, so separators and other strip items are
				// left out.
				Assert.Equal(new[] { "&Search", "Se&tting", "&FW Update", "Factory &Reset", "&Ping", "Fire&wall", "&Exit" },
					Ui.Get(() => app.Ctl<ToolStrip>("tsMain").Items.OfType<ToolStripButton>().Select(b => b.Text).ToArray()));
				Assert.Equal("Search results", Ui.Get(() => app.Ctl<TreeView>("tv").Nodes[0].Text));
				Assert.Equal(5, Ui.Get(() => app.Ctl<ComboBox>("cboBaud").Items.Count));
			}
		}
	}
}
