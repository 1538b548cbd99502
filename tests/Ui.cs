using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxdaFen;
using ModuleStub;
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
			string text = Get(() =>
			{
				Click(dlg, button);
				return (string)dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
			});
			WaitUntil(() => dlg.IsDisposed || !dlg.Visible);
			return text;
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
			WaitUntil(() => dlg.IsDisposed || !dlg.Visible);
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

		public TreeNode Root
		{
			get { return Ui.Get(() => Ctl<TreeView>("tv").Nodes[0]); }
		}

		// Toolbar Search, until every stand-in module is listed and the button is on again
		public void Search()
		{
			ToolStripItem b = Tool("tsbSrchAll");
			Ui.Run(() => b.PerformClick());
			Ui.WaitUntil(() => b.Enabled && Root.Nodes.Count >= Modules.All.Length);
		}

		// A click in the tree on a node of the module with that MAC (level 1 is the module's own node)
		public void Select(string mac, params int[] path)
		{
			Ui.Run(() =>
			{
				TreeNode n = Root.Nodes[mac];
				foreach (int i in path)
				{
					n = n.Nodes[i];
				}
				Ctl<TreeView>("tv").SelectedNode = n;
			});
		}

		public frmMain.BRIBERO_MODULE Module(int i)
		{
			return ((frmMain.BRIBERO_MODULE[])Field("lstMdl"))[i];
		}

		public static string TempFile(string name)
		{
			return Path.Combine(Path.GetTempPath(), "ixdafen-" + Process.GetCurrentProcess().Id + "-" + name);
		}
	}
}

namespace IxdaFen.Tests
{
	// The module stand-in, started once for the test run, at factory settings for each test that calls Reset
	internal static class Modules
	{
		public static readonly ModuleStub.Module[] All = ModuleStub.Module.Start("127.0.0.1", "127.0.0.2");

		public static ModuleStub.Module Reset(int i = 0)
		{
			foreach (ModuleStub.Module m in All)
			{
				m.Defaults();
			}
			return All[i];
		}

		// A stand-in module's reply to one command, as the form's handlers read it (XOR undone, trimmed)
		public static string Ask(string cmd, int i = 0)
		{
			using (UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				u.Client.ReceiveTimeout = 5000;
				byte[] dat = Encoding.ASCII.GetBytes(cmd + "\r\n").Select(b => (byte)(b ^ 0xFF)).ToArray();
				u.Send(dat, dat.Length, new IPEndPoint(All[i].Address, ModuleStub.Module.Port));
				IPEndPoint from = null;
				return Encoding.ASCII.GetString(u.Receive(ref from).Select(b => (byte)(b ^ 0xFF)).ToArray()).Trim();
			}
		}
	}
}
