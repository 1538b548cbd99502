/*
 * Pings the address typed into the box once, with a one-second timeout, when Ping is clicked or
 * Enter is pressed (Ping is the AcceptButton). It appends one line per attempt to the list: the
 * round-trip time, the failure status, or the exception message.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace IxdaFen
{
	// The ping dialog of toolbar Ping: pings the typed address and lists each reply
	public partial class frmPing : Form
	{
		private TextBox txtIP;
		private Button btnPing;
		private ListBox lstResult;

		public frmPing()
		{
			InitializeComponent();
			btnPing.Click += btnPing_Click;
		}

		private void InitializeComponent()
		{
			txtIP = new TextBox();
			btnPing = new Button();
			lstResult = new ListBox();
			SuspendLayout();
			txtIP.Location = new System.Drawing.Point(12, 12);
			txtIP.Name = "txtIP";
			txtIP.Size = new System.Drawing.Size(200, 21);
			btnPing.Location = new System.Drawing.Point(220, 10);
			btnPing.Name = "btnPing";
			btnPing.Size = new System.Drawing.Size(75, 25);
			btnPing.Text = "&Ping";
			lstResult.Location = new System.Drawing.Point(12, 42);
			lstResult.Name = "lstResult";
			lstResult.Size = new System.Drawing.Size(283, 160);
			AcceptButton = btnPing;
			ClientSize = new System.Drawing.Size(307, 214);
			Controls.Add(txtIP);
			Controls.Add(btnPing);
			Controls.Add(lstResult);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmPing";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Ping";
			ResumeLayout(false);
			PerformLayout();
		}

		private void btnPing_Click(object sender, EventArgs e)
		{
			string sIp = txtIP.Text.Trim();
			// The text is trimmed first, so an entry of only spaces counts as empty and no ping is
			// sent.
			if (sIp.Length == 0)
			{
				lstResult.Items.Add("Please enter an IP address to ping.");
				return;
			}
			try
			{
				// Send blocks the UI thread for up to 1000 ms; failures that throw, such as a name
				// that cannot be resolved, go to the catch instead of giving a status.
				PingReply reply = new Ping().Send(sIp, 1000);
				if (reply.Status == IPStatus.Success)
				{
					lstResult.Items.Add("Reply from " + sIp + ": time=" + reply.RoundtripTime.ToString() + "ms");
				}
				else
				{
					lstResult.Items.Add("No reply from " + sIp + " (" + reply.Status.ToString() + ")");
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				lstResult.Items.Add("No reply from " + sIp + ": " + ex.Message);
				ProjectData.ClearProjectError();
			}
		}
	}
}
