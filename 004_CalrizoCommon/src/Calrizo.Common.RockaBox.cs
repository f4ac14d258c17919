using System;
using System.Windows.Forms;

namespace Calrizo.Common
{
	/// <summary>
	/// A form that fades in when it is shown. Subclasses set MAX_OPACITY in their constructor and
	/// Opacity 0 in InitializeComponent; showing the form brings Opacity up to MAX_OPACITY.
	/// </summary>
	public class RockaBox : Form
	{
		#region private members

		private Timer fadeTimer = new Timer();
		private double level = 0;

		#endregion

		/// <summary>
		/// The opacity that the form fades up to once it is shown.
		/// </summary>
		protected double MAX_OPACITY = 1.0;

		/// <summary>
		/// Prepares the fade, which starts when the form is shown.
		/// </summary>
		public RockaBox()
		{
			fadeTimer.Interval = 25;
			fadeTimer.Tick += new EventHandler(fadeTimer_Tick);
		}

		/// <summary>
		/// Starts the fade from the form's opacity up to MAX_OPACITY.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			level = Opacity;
			fadeTimer.Start();
		}

		private void fadeTimer_Tick(object sender, EventArgs e)
		{
			level = Math.Min(level + 0.1, MAX_OPACITY);
			Opacity = level;
			if (level >= MAX_OPACITY)
				fadeTimer.Stop();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				fadeTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
