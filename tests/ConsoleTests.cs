using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxdaFen.Tests
{
	public class ConsoleTests
	{
		/// <summary>
		/// Calls the protected Control.OnKeyUp through reflection with Return, so any KeyUp handler
		/// on the text box runs as if a user had pressed Enter.
		/// </summary>
		private static void PressEnter(TextBox txt)
		{
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt, new object[] { new KeyEventArgs(Keys.Return) });
		}

		[Fact]
		public void TypedCommandGoesToTheSelectedModuleAndItsReplyShows()
		{
			Modules.Reset();
			using (App app = new App())
			{
				app.Search();
				app.Select(Modules.All[1].Mac);
				TextBox txtCmd = app.Ctl<TextBox>("txtCmd");
				RichTextBox rtbMsg = app.Ctl<RichTextBox>("rtbMsg");
				Ui.Run(() => app.Ctl<TabControl>("tc").SelectedTab = app.Ctl<TabPage>("tpConsole"));

				// Send with "Append CRLF": the $hh escape makes "at+nmac=?", the module answers with its MAC
				Ui.Run(() => { txtCmd.Text = "$61t+nmac=?"; app.Ctl<Button>("btnSend").PerformClick(); });
				Ui.WaitUntil(() => rtbMsg.Text.Contains(Modules.All[1].Mac + "\r\n[OK]"));
				// The console's first line is expected to show the command as typed, before the
				// escape is expanded, followed by "\r\n\n".
				Assert.StartsWith("$61t+nmac=?\r\n\n", Ui.Get(() => rtbMsg.Text));

				// Enter, with "Clear data after sending" and the #ddd escape
				Ui.Run(() => { app.Ctl<CheckBox>("chkAutoClear").Checked = true; txtCmd.Text = "#097ti2"; PressEnter(txtCmd); });
				// #097 is decimal 97, which makes the command ati2; the stub answers it with its
				// version line.
				Ui.WaitUntil(() => rtbMsg.Text.Contains("Stand-in WiFi module"));
				Assert.Equal("", Ui.Get(() => txtCmd.Text));

				// Clear (and Log to file) stand where a user reaches them; Clear empties the console; an empty command sends nothing
				Assert.All(new[] { "btnClear", "chkLog", "rtbMsg" }, n => Assert.True(Ui.Get(() => app.Ctl<TabPage>("tpConsole").ClientRectangle.Contains(app.Ctl<Control>(n).Bounds))));
				Ui.Run(() => { app.Ctl<Button>("btnClear").PerformClick(); txtCmd.Text = "  "; app.Ctl<Button>("btnSend").PerformClick(); });
				// This is a fixed pause because an empty send gives no reply to wait for; the
				// pause leaves time for any stray output to appear before the console is checked.
				System.Threading.Thread.Sleep(300);
				Assert.Equal("", Ui.Get(() => rtbMsg.Text));
			}
		}

		[Fact]
		public void LogToFileWritesTheConsoleAndKeepsUpWithReplies()
		{
			Modules.Reset();
			string log = App.TempFile("console.log");
			File.Delete(log);
			using (App app = new App())
			{
				app.Search();
				app.Select(Modules.All[0].Mac);
				TextBox txtCmd = app.Ctl<TextBox>("txtCmd");
				RichTextBox rtbMsg = app.Ctl<RichTextBox>("rtbMsg");
				Ui.Run(() => app.Ctl<TabControl>("tc").SelectedTab = app.Ctl<TabPage>("tpConsole"));
				CheckBox chkLog = app.Ctl<CheckBox>("chkLog");
				Ui.Run(() => { txtCmd.Text = "ati2"; app.Ctl<Button>("btnSend").PerformClick(); });
				Ui.WaitUntil(() => rtbMsg.Text.Contains("[OK]"));

				Ui.Post(() => chkLog.Checked = true);
				// Checking Log to file is expected to ask for a file, which ChooseFile answers.
				// The log must then already hold the ati2 reply that came before logging started.
				Ui.ChooseFile(log);
				Ui.WaitUntil(() => File.Exists(log));
				Assert.Contains("Stand-in WiFi module", File.ReadAllText(log));

				Ui.Run(() => { txtCmd.Text = "at+wregdomain=?"; app.Ctl<Button>("btnSend").PerformClick(); });
				// Replies that arrive after logging starts must also be appended to the file.
				Ui.WaitUntil(() => File.ReadAllText(log).Contains("REG_DOMAIN=FCC"));

				Ui.Run(() => { chkLog.Checked = false; txtCmd.Text = "at+xyz"; app.Ctl<Button>("btnSend").PerformClick(); });
				Ui.WaitUntil(() => rtbMsg.Text.Contains("ERROR"));
				// Once the box is unchecked, the command is no longer written, although its ERROR
				// reply still shows in the console.
				Assert.DoesNotContain("at+xyz", File.ReadAllText(log));
			}
			File.Delete(log);
		}
	}
}
