/*
 * Clicks the toolbar jobs other than Search and Setting: Ping opens frmPing, Firewall launches
 * rundll32, and Exit asks before closing. A last test sends hot-key messages straight to WndProc
 * through reflection and checks that they start Search and Setting as the buttons do.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxdaFen.Tests
{
	public class ToolbarTests
	{
		[Fact]
		public void PingDialogShowsTheReplyOrTellsOfAnEmptyAddress()
		{
			using (App app = new App())
			{
				app.Click("tsbPing");
				Form ping = Ui.Dialog();
				Assert.Equal("frmPing", Ui.Get(() => ping.Name));
				ListBox lst = (ListBox)Ui.Get(() => ping.Controls.Find("lstResult", false)[0]);
				Ui.Run(() => ((Button)ping.Controls.Find("btnPing", false)[0]).PerformClick());
				// With no address, the dialog adds a message instead of pinging; the reply that
				// follows is appended as the second item.
				Assert.Equal("Please enter an IP address to ping.", Ui.Get(() => lst.Items[0]));
				Ui.Run(() => { ping.Controls.Find("txtIP", false)[0].Text = Modules.All[1].Address.ToString(); ((Button)ping.Controls.Find("btnPing", false)[0]).PerformClick(); });
				Assert.StartsWith("Reply from 127.0.0.2: time=", (string)Ui.Get(() => lst.Items[1]));
				Ui.Run(() => ping.Close());
			}
		}

		[Fact]
		public void FirewallStartsTheControlPanelLauncher()
		{
			string log = App.TempFile("rundll32.log");
			File.Delete(log);
			// The variable is set before App is created, and the test reads the launched command
			// line back from that file.
			Environment.SetEnvironmentVariable("RUNDLL32_LOG", log);
			using (App app = new App())
			{
				app.Click("tsbFirewall");
				Ui.WaitUntil(() => File.Exists(log));
				Assert.Equal("rundll32.exe shell32.dll, Control_RunDLL FireWall.cpl\n", File.ReadAllText(log));
			}
			File.Delete(log);
		}

		[Fact]
		public void ExitAsksAndNoKeepsTheWindowOpen()
		{
			using (App app = new App())
			{
				app.Click("tsbExit");
				Assert.Equal("Are you sure to close this program?", Ui.Answer("No"));
				Assert.True(Ui.Get(() => app.Form.Visible && !app.Form.IsDisposed));
			}
		}

		[Fact]
		public void HotKeysStartSearchAndSetting()
		{
			Modules.Reset();
			using (App app = new App())
			{
				MethodInfo wndProc = typeof(frmMain).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
				// The message's wParam carries the hot-key id: 100 starts Search and 200 starts
				// Setting.
				Func<int, object> hotKey = id => wndProc.Invoke(app.Form, new object[] { Message.Create(app.Form.Handle, 786, (IntPtr)id, IntPtr.Zero) });
				ToolStripItem search = app.Tool("tsbSrchAll");
				// Read on the UI thread right after the message, the Search button is already off.
				Assert.False(Ui.Get(() => { hotKey(100); return search.Enabled; }));
				Ui.WaitUntil(() => search.Enabled && app.Root.Nodes.Count == Modules.All.Length);

				app.Select(Modules.All[0].Mac);
				Ui.Post(() => hotKey(200));
				Assert.Equal("Setting all parameters over!", Ui.Answer());
			}
		}
	}
}
