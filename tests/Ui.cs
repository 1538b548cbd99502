using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxdaFen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxdaFen.Tests
{
	// One UI thread with its message loop for every test: the test thread acts on it and answers its dialogs
	internal static class Ui
	{
		private static readonly Control marshal = StartUiThread();

		private static Control StartUiThread()
		{
			ManualResetEvent ready = new ManualResetEvent(false);
			Control c = null;
			Thread t = new Thread(() =>
			{
				c = new Control();
				c.CreateControl();
				IntPtr h = c.Handle;
				ready.Set();
				Application.Run();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			ready.WaitOne();
			return c;
		}

		public static T Get<T>(Func<T> f)
		{
			return (T)marshal.Invoke(f);
		}

		public static void Run(Action a)
		{
			marshal.Invoke(a);
		}

		// For what opens a modal dialog: the test answers it afterwards
		public static void Post(Action a)
		{
			marshal.BeginInvoke(a);
		}

		public static void WaitUntil(Func<bool> cond, int ms = 20000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!Get(cond))
			{
				Assert.True(sw.ElapsedMilliseconds < ms, "timed out waiting");
				Thread.Sleep(50);
			}
		}

		// The open dialog (message box or file dialog) other than the main window
		public static Form Dialog(int ms = 20000)
		{
			Form dlg = null;
			WaitUntil(() =>
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (f.Modal && f.Visible)
					{
						dlg = f;
					}
				}
				return dlg != null;
			}, ms);
			return dlg;
		}

		public static bool NoDialog()
		{
			return Get(() =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Modal && f.Visible)
					{
						return false;
					}
				}
				return true;
			});
		}

		// Answers the next message box with the button named, and returns its text
		public static string Answer(string button = "OK")
		{
			Form dlg = Dialog();
			return Get(() =>
			{
				string text = (string)dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
				Click(dlg, button);
				return text;
			});
		}

		// Types a path into the next file dialog and confirms it
		public static void ChooseFile(string path)
		{
			Form dlg = Dialog();
			Run(() =>
			{
				foreach (Control c in dlg.Controls)
				{
					ComboBox cbo = c as ComboBox;
					if (cbo != null && cbo.DropDownStyle != ComboBoxStyle.DropDownList)
					{
						cbo.Text = path;
					}
				}
				if (!Click(dlg, "Open"))
				{
					Click(dlg, "Save");
				}
			});
		}

		private static bool Click(Form dlg, string text)
		{
			foreach (Control c in dlg.Controls)
			{
				if (c is Button && c.Text.Replace("&", "") == text)
				{
					((Button)c).PerformClick();
					return true;
				}
			}
			return false;
		}
	}

	// frmMain created and shown as the program's Main does, on the UI thread
	internal sealed class App : IDisposable
	{
		public readonly frmMain Form;

		public App()
		{
			Form = Ui.Get(() =>
			{
				frmMain f = new frmMain();
				f.Show();
				return f;
			});
		}

		public T Ctl<T>(string name) where T : Control
		{
			return (T)Ui.Get(() => Form.Controls.Find(name, true)[0]);
		}

		public ToolStripItem Tool(string name)
		{
			return Ctl<ToolStrip>("tsMain").Items[name];
		}

		public void Click(string tool)
		{
			ToolStripItem b = Tool(tool);
			Ui.Post(() => b.PerformClick());
		}

		public object Field(string name)
		{
			return Ui.Get(() => typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form));
		}

		public object Call(string method, params object[] args)
		{
			return Ui.Get(() => typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));
		}

		public void Dispose()
		{
			Ui.Run(() =>
			{
				foreach (FieldInfo fi in typeof(frmMain).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
				{
					object v = fi.GetValue(Form);
					foreach (object s in (v as clsSckUDP[]) ?? new[] { v as clsSckUDP })
					{
						if (s != null)
						{
							((clsSckUDP)s).Close();
						}
					}
				}
				Form.Dispose();
			});
		}

		public static string TempFile(string name)
		{
			return Path.Combine(Path.GetTempPath(), "ixdafen-" + Process.GetCurrentProcess().Id + "-" + name);
		}
	}
}
