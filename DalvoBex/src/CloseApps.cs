/*
 * Asks the user to close the running apps that keep a product's files open (and Dynamics GP when a
 * CNK update waits). Continue checks again and closes once none run; Cancel sets cancelled.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syvetix.DalvoBex
{
	public class CloseApps : Form
	{
		public bool cancelled = false;
		private string[] apps;
		private ListBox lbApps = new ListBox();

		public CloseApps(string[] apps, bool hasCNK)
		{
			this.apps = hasCNK ? apps.Concat(new[] { "Dynamics" }).ToArray() : apps;
			Text = "Syvetix Auto Update";
			ClientSize = new Size(361, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			Label lab = new Label { Text = "Please close these applications so the updates can be applied, then click Continue.", Location = new Point(7, 3), Size = new Size(351, 30) };
			lbApps.SetBounds(8, 36, 345, 95);
			Button bContinue = new Button { Text = "Continue", Location = new Point(167, 138), Size = new Size(88, 23) };
			Button bCancel = new Button { Text = "Cancel", Location = new Point(263, 138), Size = new Size(88, 23) };
			bContinue.Click += bContinue_Click;
			bCancel.Click += bCancel_Click;
			Controls.AddRange(new Control[] { lab, lbApps, bContinue, bCancel });
			Load += delegate { ListApps(); };
		}

		private Process[] Running()
		{
			return apps.SelectMany(a => Process.GetProcessesByName(a)).ToArray();
		}

		public bool HasApps
		{
			get { return Running().Length > 0; }
		}

		public void KillApps()
		{
			foreach (Process p in Running())
			{
				try
				{
					p.Kill();
				}
				catch (Exception e)
				{
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", e, "Could not kill " + p.ProcessName);
				}
			}
			// Waits up to 30 seconds for them to be gone (WaitForExit can't wait on another's child under Mono).
			for (int i = 0; i < 300 && HasApps; i++)
				System.Threading.Thread.Sleep(100);
		}

		private void ListApps()
		{
			lbApps.DataSource = Running().Select(p => p.ProcessName).Distinct().ToList();
		}

		private void bContinue_Click(object sender, EventArgs e)
		{
			if (HasApps)
				ListApps();
			else
				Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			cancelled = true;
			Close();
		}
	}
}
