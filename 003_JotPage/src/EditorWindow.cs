/*
 * Runs the editor window: a multiline document filling the form above a message label, with a menu
 * for three dialogs. The Find & Replace dialog is created once, bound to the document and label.
 * Calendar and Bar Graph dialogs are created per click and shown modally; their rendered text is
 * inserted at the cursor before they are disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JotPage
{
	/// <summary>
	/// The editor window: a document, a message area under it, and a menu that opens the Find &amp;
	/// Replace, Calendar and Bar Graph dialogs.
	/// </summary>
	public class EditorWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem_FindReplace;
		private System.Windows.Forms.MenuItem menuItem_Calendar;
		private System.Windows.Forms.MenuItem menuItem_BarGraph;
		private System.Windows.Forms.TextBox textBox_Document;
		private System.Windows.Forms.Label label_Message;

		/// <summary>
		/// One Find &amp; Replace dialog for the window's life; closing it only hides it.
		/// </summary>
		private FindReplaceDialog findReplaceDialog;

		/// <summary>
		/// Default Init
		/// </summary>
		public EditorWindow()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the text box and label handed to the
			// dialog.
			findReplaceDialog = new FindReplaceDialog();
			findReplaceDialog.target = textBox_Document;
			findReplaceDialog.messageTarget = label_Message;
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new EditorWindow());
		}

		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem_FindReplace = new System.Windows.Forms.MenuItem();
			this.menuItem_Calendar = new System.Windows.Forms.MenuItem();
			this.menuItem_BarGraph = new System.Windows.Forms.MenuItem();
			this.textBox_Document = new System.Windows.Forms.TextBox();
			this.label_Message = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem_FindReplace,
				this.menuItem_Calendar,
				this.menuItem_BarGraph});
			// 
			// menuItem_FindReplace
			// 
			this.menuItem_FindReplace.Index = 0;
			this.menuItem_FindReplace.Text = "&Find && Replace...";
			this.menuItem_FindReplace.Click += new System.EventHandler(this.menuItem_FindReplace_Click);
			// 
			// menuItem_Calendar
			// 
			this.menuItem_Calendar.Index = 1;
			this.menuItem_Calendar.Text = "&Calendar...";
			this.menuItem_Calendar.Click += new System.EventHandler(this.menuItem_Calendar_Click);
			// 
			// menuItem_BarGraph
			// 
			this.menuItem_BarGraph.Index = 2;
			this.menuItem_BarGraph.Text = "&Bar Graph...";
			this.menuItem_BarGraph.Click += new System.EventHandler(this.menuItem_BarGraph_Click);
			// 
			// textBox_Document
			// 
			this.textBox_Document.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_Document.Font = new System.Drawing.Font("DejaVu Sans Mono", 10F);
			this.textBox_Document.Multiline = true;
			this.textBox_Document.Name = "textBox_Document";
			this.textBox_Document.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox_Document.TabIndex = 0;
			this.textBox_Document.WordWrap = false;
			// 
			// label_Message
			// 
			this.label_Message.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label_Message.Font = new System.Drawing.Font("DejaVu Sans Mono", 10F);
			this.label_Message.Name = "label_Message";
			this.label_Message.Size = new System.Drawing.Size(640, 64);
			// 
			// EditorWindow
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.textBox_Document);
			this.Controls.Add(this.label_Message);
			this.Menu = this.mainMenu;
			this.Name = "EditorWindow";
			this.Text = "JotPage";
			this.ResumeLayout(false);
		}

		private void menuItem_FindReplace_Click(object sender, System.EventArgs e)
		{
			// Restores the dialog if it was minimized, then shows it modelessly.
			findReplaceDialog.WindowState = FormWindowState.Normal;
			findReplaceDialog.Show();
		}

		private void menuItem_Calendar_Click(object sender, System.EventArgs e)
		{
			CalendarDialog dialog = new CalendarDialog();
			dialog.ShowDialog(this);
			// Read after the modal dialog closes, however it was closed, and before Dispose.
			insert(dialog.RenderedCalendar);
			dialog.Dispose();
		}

		private void menuItem_BarGraph_Click(object sender, System.EventArgs e)
		{
			BarGraphDialog dialog = new BarGraphDialog();
			dialog.ShowDialog(this);
			insert(dialog.RenderedBarGraph);
			dialog.Dispose();
		}

		/// <summary>
		/// Puts a dialog's text into the document at the cursor; an empty text changes nothing.
		/// </summary>
		private void insert(string text)
		{
			// Setting SelectedText replaces any selection, or inserts at the caret when there is
			// none.
			if (text.Length > 0)
				textBox_Document.SelectedText = text;
		}
	}
}
