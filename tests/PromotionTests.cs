using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calrizo.Common;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	public class PromotionTests
	{
		[Fact]
		public void UninstallShowsThePromotionThenRunsTheBaseUninstall()
		{
			string dir = Path.Combine(Path.GetTempPath(), "calrizo-open-" + Guid.NewGuid().ToString("N"));
			string opened = Path.Combine(dir, "opened.txt");
			Directory.CreateDirectory(dir);
			// This shell script replaces the real opener and appends its first argument to the
			// capture file, one line per call.
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// The temporary folder is placed in front of PATH so that this xdg-open is found
			// first. The finally block restores the original PATH.
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);

			string seen = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms)
					if (box is PromotionBox)
					{
						timer.Stop();
						// Records the title, whether a logo image is set, the first 17 characters
						// of the message and the second button's text as one string, so they can
						// be compared once the box has closed.
						seen = box.Text + "|" + (Field<PictureBox>(box, "pictureBox_Logo").Image != null) + "|"
							+ Field<Label>(box, "label_Message").Text.Substring(0, 17) + "|" + Field<Button>(box, "button_Second").Text;
						Click(box, "open_Click", Field<Button>(box, "button_First"));
						Click(box, "link_LinkClicked", Field<LinkLabel>(box, "linkLabel_Feedback"));
						box.Close();
						return;
					}
			};
			timer.Start();
			try
			{
				// Mono's Installer.Uninstall is empty, so returning once the box is closed is all that
				// the base uninstall shows here.
				new InstallerPromotion().Uninstall(new Hashtable());
			}
			finally
			{
				timer.Stop();
				Environment.SetEnvironmentVariable("PATH", path);
			}

			Assert.Equal("Thank You|True|We hope you found|Download Collectioneer UltraName", seen);
			// The opener runs as a separate process, so the test polls for up to 50 × 100 ms until
			// both lines have been written.
			for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
				Thread.Sleep(100);
			string[] addresses = File.ReadAllLines(opened);
			// The two openings can finish in either order, so the lines are sorted before they are
			// compared.
			Array.Sort(addresses);
			Assert.Equal("http://vendorsoftware.example/downloads/cartography", addresses[0]);
			Assert.StartsWith("mailto:info@vendorsoftware.example?subject=Feedback on Unicode Icons&body=Software:", addresses[1]);
		}
	}
}
