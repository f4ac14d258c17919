/*
 * Collects a month, a first weekday, a size style, a target-mark flag and a list of dated notices,
 * then builds the calendar text with UnicodeIcons.Calendar when OK is clicked. That text is stored
 * for callers in RenderedCalendar, which stays empty if the dialog closes another way. The style
 * radio buttons enable or disable the mark and notice controls. A date change caps the day picker
 * at the chosen month's length. The New, Alter and Remove handlers edit the list from the picker
 * and message box.
 */
using Calrizo.Common;
using Calrizo.Common.UnicodeIcons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace JotPage
{
	/// <summary>
	/// Dialog that lets the user choose a month, the first day of the week, a calendar size,
	/// an optional target date mark and a list of announcements, and renders the calendar as text.
	/// </summary>
	public class CalendarDialog :
		Calrizo.Common.RockaBox
	{
		private System.Windows.Forms.MonthCalendar monthCalendar_TargetDate;
		private System.Windows.Forms.Button button_Change;
		private System.Windows.Forms.Button button_New;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Message;
		private System.Windows.Forms.ListBox listBox_Announcements;
		private System.Windows.Forms.GroupBox groupBox_Style;
		private System.Windows.Forms.RadioButton radioButton_Large;
		private System.Windows.Forms.CheckBox checkBox_MarkTarget;
		private System.Windows.Forms.NumericUpDown numericUpDown_AnnouncementDate;
		private System.Windows.Forms.RadioButton radioButton_Small;
		private System.Windows.Forms.ComboBox comboBox_FirstDay;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButton_Tiny;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button_Remove;

		/// <summary>
		/// The output associated with Calendar, initialized with an empty value
		/// </summary>
		public string RenderedCalendar { get { return renderedCalendar; } }
		/// <summary>
		///  The value associated with Calendar, initialized with an empty value
		/// </summary>  
		private string renderedCalendar = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default Init
		/// </summary>
		public CalendarDialog()
		{
			///	
			/// Indicate the maximum visibility
			/// of the form to the user.
			/// Switch this value to 1.0 to consider
			/// the form opaque.  
			/// Change this value to suggest
			/// translucency.
			/// 
			MAX_OPACITY = 0.8;
			// 
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
			// The designer filled the list with strings; they are replaced by Day values because
			// the handlers cast SelectedItem to Day, and that cast would fail on a string.
			comboBox_FirstDay.Items.Clear();
			comboBox_FirstDay.Items.Add(Day.Sunday);
			comboBox_FirstDay.Items.Add(Day.Monday);
			comboBox_FirstDay.Items.Add(Day.Tuesday);
			comboBox_FirstDay.Items.Add(Day.Wednesday);
			comboBox_FirstDay.Items.Add(Day.Thursday);
			comboBox_FirstDay.Items.Add(Day.Friday);
			comboBox_FirstDay.Items.Add(Day.Saturday);
			comboBox_FirstDay.SelectedIndex = 0;
			// Keeps the month calendar's week layout in step with the first combo item, Sunday.
			monthCalendar_TargetDate.FirstDayOfWeek = (Day) comboBox_FirstDay.SelectedItem;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );	
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalendarDialog));
			this.monthCalendar_TargetDate = new System.Windows.Forms.MonthCalendar();
			this.button_Change = new System.Windows.Forms.Button();
			this.button_New = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Message = new System.Windows.Forms.TextBox();
			this.listBox_Announcements = new System.Windows.Forms.ListBox();
			this.groupBox_Style = new System.Windows.Forms.GroupBox();
			this.radioButton_Tiny = new System.Windows.Forms.RadioButton();
			this.radioButton_Small = new System.Windows.Forms.RadioButton();
			this.radioButton_Large = new System.Windows.Forms.RadioButton();
			this.checkBox_MarkTarget = new System.Windows.Forms.CheckBox();
			this.numericUpDown_AnnouncementDate = new System.Windows.Forms.NumericUpDown();
			this.comboBox_FirstDay = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.button_Remove = new System.Windows.Forms.Button();
			this.groupBox_Style.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AnnouncementDate)).BeginInit();
			this.SuspendLayout();
			// 
			// monthCalendar_TargetDate
			// 
			this.monthCalendar_TargetDate.FirstDayOfWeek = System.Windows.Forms.Day.Sunday;
			this.monthCalendar_TargetDate.Location = new System.Drawing.Point(16, 24);
			this.monthCalendar_TargetDate.MaxSelectionCount = 1;
			this.monthCalendar_TargetDate.Name = "monthCalendar_TargetDate";
			this.monthCalendar_TargetDate.TabIndex = 0;
			this.monthCalendar_TargetDate.TitleBackColor = System.Drawing.Color.MidnightBlue;
			this.monthCalendar_TargetDate.TitleForeColor = System.Drawing.Color.Gainsboro;
			this.monthCalendar_TargetDate.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_TargetDate_DateChanged);
			// 
			// button_Change
			// 
			this.button_Change.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Change.BackgroundImage")));
			this.button_Change.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Change.ForeColor = System.Drawing.Color.Black;
			this.button_Change.Image = ((System.Drawing.Image)(resources.GetObject("button_Change.Image")));
			this.button_Change.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Change.Location = new System.Drawing.Point(416, 64);
			this.button_Change.Name = "button_Change";
			this.button_Change.Size = new System.Drawing.Size(88, 23);
			this.button_Change.TabIndex = 24;
			this.button_Change.Text = "Alter";
			this.button_Change.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Change.Click += new System.EventHandler(this.button_Change_Click);
			// 
			// button_New
			// 
			this.button_New.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_New.BackgroundImage")));
			this.button_New.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_New.ForeColor = System.Drawing.Color.Black;
			this.button_New.Image = ((System.Drawing.Image)(resources.GetObject("button_New.Image")));
			this.button_New.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_New.Location = new System.Drawing.Point(416, 32);
			this.button_New.Name = "button_New";
			this.button_New.Size = new System.Drawing.Size(88, 23);
			this.button_New.TabIndex = 23;
			this.button_New.Text = "New";
			this.button_New.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_New.Click += new System.EventHandler(this.button_New_Click);
			// 
			// button_OK
			// 
			this.button_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_OK.BackgroundImage")));
			this.button_OK.Font = new System.Drawing.Font("Arial Black", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_OK.Image = ((System.Drawing.Image)(resources.GetObject("button_OK.Image")));
			this.button_OK.Location = new System.Drawing.Point(608, 312);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(56, 48);
			this.button_OK.TabIndex = 22;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Gainsboro;
			this.label3.Location = new System.Drawing.Point(512, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 21;
			this.label3.Text = "Message";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Gainsboro;
			this.label1.Location = new System.Drawing.Point(224, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 19;
			this.label1.Text = "Announcement List";
			// 
			// textBox_Message
			// 
			this.textBox_Message.Location = new System.Drawing.Point(408, 128);
			this.textBox_Message.Multiline = true;
			this.textBox_Message.Name = "textBox_Message";
			this.textBox_Message.Size = new System.Drawing.Size(272, 136);
			this.textBox_Message.TabIndex = 18;
			this.textBox_Message.Text = "";
			// 
			// listBox_Announcements
			// 
			this.listBox_Announcements.DisplayMember = "Notice";
			this.listBox_Announcements.Location = new System.Drawing.Point(216, 32);
			this.listBox_Announcements.Name = "listBox_Announcements";
			this.listBox_Announcements.Size = new System.Drawing.Size(184, 238);
			this.listBox_Announcements.TabIndex = 16;
			this.listBox_Announcements.SelectedIndexChanged += new System.EventHandler(this.listBox_Announcements_SelectedIndexChanged);
			// 
			// groupBox_Style
			// 
			this.groupBox_Style.BackColor = System.Drawing.Color.Transparent;
			this.groupBox_Style.Controls.Add(this.radioButton_Tiny);
			this.groupBox_Style.Controls.Add(this.radioButton_Small);
			this.groupBox_Style.Controls.Add(this.radioButton_Large);
			this.groupBox_Style.ForeColor = System.Drawing.Color.Gainsboro;
			this.groupBox_Style.Location = new System.Drawing.Point(8, 280);
			this.groupBox_Style.Name = "groupBox_Style";
			this.groupBox_Style.Size = new System.Drawing.Size(576, 104);
			this.groupBox_Style.TabIndex = 28;
			this.groupBox_Style.TabStop = false;
			this.groupBox_Style.Text = "Style";
			// 
			// radioButton_Tiny
			// 
			this.radioButton_Tiny.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_Tiny.ForeColor = System.Drawing.Color.Gainsboro;
			this.radioButton_Tiny.Location = new System.Drawing.Point(16, 80);
			this.radioButton_Tiny.Name = "radioButton_Tiny";
			this.radioButton_Tiny.Size = new System.Drawing.Size(552, 24);
			this.radioButton_Tiny.TabIndex = 2;
			this.radioButton_Tiny.Text = "Tiny: Only displays the month.  Can not mark the target date or show announcements." +
				"";
			this.radioButton_Tiny.CheckedChanged += new System.EventHandler(this.radioButton_Tiny_CheckedChanged);
			// 
			// radioButton_Small
			// 
			this.radioButton_Small.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_Small.ForeColor = System.Drawing.Color.Gainsboro;
			this.radioButton_Small.Location = new System.Drawing.Point(16, 48);
			this.radioButton_Small.Name = "radioButton_Small";
			this.radioButton_Small.Size = new System.Drawing.Size(552, 24);
			this.radioButton_Small.TabIndex = 1;
			this.radioButton_Small.Text = "Small: Supports Target Date Marking but not Announcements";
			this.radioButton_Small.CheckedChanged += new System.EventHandler(this.radioButton_Small_CheckedChanged);
			// 
			// radioButton_Large
			// 
			this.radioButton_Large.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_Large.Checked = true;
			this.radioButton_Large.ForeColor = System.Drawing.Color.Gainsboro;
			this.radioButton_Large.Location = new System.Drawing.Point(16, 16);
			this.radioButton_Large.Name = "radioButton_Large";
			this.radioButton_Large.Size = new System.Drawing.Size(552, 24);
			this.radioButton_Large.TabIndex = 0;
			this.radioButton_Large.TabStop = true;
			this.radioButton_Large.Text = "Large: Supports Target Date Marking and an Unlimited Number of Announcements";
			this.radioButton_Large.CheckedChanged += new System.EventHandler(this.radioButton_Large_CheckedChanged);
			// 
			// checkBox_MarkTarget
			// 
			this.checkBox_MarkTarget.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_MarkTarget.Checked = true;
			this.checkBox_MarkTarget.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_MarkTarget.ForeColor = System.Drawing.Color.Gainsboro;
			this.checkBox_MarkTarget.Location = new System.Drawing.Point(32, 200);
			this.checkBox_MarkTarget.Name = "checkBox_MarkTarget";
			this.checkBox_MarkTarget.Size = new System.Drawing.Size(136, 24);
			this.checkBox_MarkTarget.TabIndex = 29;
			this.checkBox_MarkTarget.Text = "Mark the Target Date";
			// 
			// numericUpDown_AnnouncementDate
			// 
			this.numericUpDown_AnnouncementDate.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDown_AnnouncementDate.Location = new System.Drawing.Point(552, 48);
			this.numericUpDown_AnnouncementDate.Maximum = new decimal(new int[] {
			31,
			0,
			0,
			0});
			this.numericUpDown_AnnouncementDate.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown_AnnouncementDate.Name = "numericUpDown_AnnouncementDate";
			this.numericUpDown_AnnouncementDate.Size = new System.Drawing.Size(56, 29);
			this.numericUpDown_AnnouncementDate.TabIndex = 30;
			this.numericUpDown_AnnouncementDate.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// comboBox_FirstDay
			// 
			this.comboBox_FirstDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_FirstDay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox_FirstDay.Items.AddRange(new object[] {
			"Sunday",
			"Monday",
			"Tuesday",
			"Wednesday",
			"Thursday",
			"Friday",
			"Saturday"});
			this.comboBox_FirstDay.Location = new System.Drawing.Point(8, 240);
			this.comboBox_FirstDay.Name = "comboBox_FirstDay";
			this.comboBox_FirstDay.Size = new System.Drawing.Size(88, 23);
			this.comboBox_FirstDay.TabIndex = 31;
			this.comboBox_FirstDay.Text = "Sunday";
			this.comboBox_FirstDay.SelectedIndexChanged += new System.EventHandler(this.comboBox_FirstDay_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Gainsboro;
			this.label2.Location = new System.Drawing.Point(528, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 32);
			this.label2.TabIndex = 32;
			this.label2.Text = "Day of Announcement";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Gainsboro;
			this.label4.Location = new System.Drawing.Point(96, 240);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 40);
			this.label4.TabIndex = 33;
			this.label4.Text = "is the 1\'st day of the week";
			// 
			// button_Remove
			// 
			this.button_Remove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Remove.BackgroundImage")));
			this.button_Remove.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Remove.ForeColor = System.Drawing.Color.Black;
			this.button_Remove.Image = ((System.Drawing.Image)(resources.GetObject("button_Remove.Image")));
			this.button_Remove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Remove.Location = new System.Drawing.Point(416, 96);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(88, 23);
			this.button_Remove.TabIndex = 34;
			this.button_Remove.Text = "Remove";
			this.button_Remove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// CalendarDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(690, 392);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_FirstDay);
			this.Controls.Add(this.numericUpDown_AnnouncementDate);
			this.Controls.Add(this.checkBox_MarkTarget);
			this.Controls.Add(this.textBox_Message);
			this.Controls.Add(this.groupBox_Style);
			this.Controls.Add(this.button_Change);
			this.Controls.Add(this.button_New);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox_Announcements);
			this.Controls.Add(this.monthCalendar_TargetDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CalendarDialog";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Calendar";
			this.groupBox_Style.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AnnouncementDate)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// None of the three style handlers tests Checked, and CheckedChanged is raised both when a
		/// button is checked and when it is unchecked. The enabled states therefore end up as set
		/// by whichever handler runs last.
		/// </summary>
		private void radioButton_Tiny_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBox_MarkTarget.Enabled = false;
			listBox_Announcements.Enabled = false;
			button_New.Enabled = false;
			button_Change.Enabled = false;
			button_Remove.Enabled = false;
			numericUpDown_AnnouncementDate.Enabled = false;
			textBox_Message.Enabled = false;
		}

		private void radioButton_Small_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBox_MarkTarget.Enabled = true;
			listBox_Announcements.Enabled = false;
			button_New.Enabled = false;
			button_Change.Enabled = false;
			button_Remove.Enabled = false;
			numericUpDown_AnnouncementDate.Enabled = false;
			textBox_Message.Enabled = false;
		}

		private void radioButton_Large_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBox_MarkTarget.Enabled = true;
			listBox_Announcements.Enabled = true;
			button_New.Enabled = true;
			button_Change.Enabled = true;
			button_Remove.Enabled = true;
			numericUpDown_AnnouncementDate.Enabled = true;
			textBox_Message.Enabled = true;
		}

		/// <summary>
		/// Bounds the announcement day to the selected month; for example, choosing a date in
		/// February 2024 gives DaysInMonth 29. Lowering Maximum below the current Value also pulls
		/// Value down to it.
		/// </summary>
		private void monthCalendar_TargetDate_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			numericUpDown_AnnouncementDate.Maximum = DateTime.DaysInMonth(monthCalendar_TargetDate.SelectionStart.Year, monthCalendar_TargetDate.SelectionStart.Month);
		}

		private void comboBox_FirstDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			monthCalendar_TargetDate.FirstDayOfWeek = (Day)comboBox_FirstDay.SelectedItem;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Day cannot be cast straight to DayOfWeek, because Day numbers Monday as 0 while
			// DayOfWeek numbers Sunday as 0. Day.Sunday and any unlisted value keep this Sunday
			// default.
			DayOfWeek firstDay = DayOfWeek.Sunday;
			switch((Day)comboBox_FirstDay.SelectedItem)
			{
				case Day.Monday:
					firstDay = DayOfWeek.Monday;
					break;
				case Day.Tuesday:
					firstDay = DayOfWeek.Tuesday;
					break;
				case Day.Wednesday:
					firstDay = DayOfWeek.Wednesday;
					break;
				case Day.Thursday:
					firstDay = DayOfWeek.Thursday;
					break;
				case Day.Friday:
					firstDay = DayOfWeek.Friday;
					break;
				case Day.Saturday:
					firstDay = DayOfWeek.Saturday;
					break;
			}
			// Maps each style to a size: Large gives ExtraLarge, Small gives Normal and Tiny gives
			// Small.
			UnicodeIcons.CalendarSize cs = UnicodeIcons.CalendarSize.ExtraLarge;
			if (radioButton_Small.Checked)
				cs = UnicodeIcons.CalendarSize.Normal;
			else if (radioButton_Tiny.Checked)
				cs = UnicodeIcons.CalendarSize.Small;
			// Copies the list into a typed array. The cast in the loop holds because New and Alter
			// only ever add CalendarNotice objects. The notices are passed whatever style is
			// chosen.
			ArrayList ac = new ArrayList();
			foreach (UnicodeIcons.CalendarNotice notice in listBox_Announcements.Items)
				ac.Add(notice);
			UnicodeIcons.CalendarNotice[] notices = (UnicodeIcons.CalendarNotice[])ac.ToArray(typeof(UnicodeIcons.CalendarNotice));
			// The selected date, the mark flag and the notices all go to the renderer. Closing
			// follows only after the text is stored, so callers can read it once the dialog has
			// closed.
			renderedCalendar = UnicodeIcons.Calendar(cs,firstDay,monthCalendar_TargetDate.SelectionStart,checkBox_MarkTarget.Checked,notices);
			this.Close();
		}

		private void listBox_Announcements_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBox_Announcements.SelectedItem == null)
				return;
			UnicodeIcons.CalendarNotice notice = (UnicodeIcons.CalendarNotice) listBox_Announcements.SelectedItem;
			// A notice for a later day than the selected month has (31 after February was chosen)
			// shows that month's last day.
			numericUpDown_AnnouncementDate.Value = Math.Min(notice.Target, numericUpDown_AnnouncementDate.Maximum);
			textBox_Message.Text = notice.Message;
		}

		private void button_New_Click(object sender, System.EventArgs e)
		{
			// Appends without checking for duplicates or an empty message. The day already lies
			// between 1 and the current month's length because of the picker's bounds.
			listBox_Announcements.Items.Add(new UnicodeIcons.CalendarNotice((int)numericUpDown_AnnouncementDate.Value,textBox_Message.Text));
		}

		/// <summary>
		/// Guards Alter and Remove: when nothing is selected it explains why with an information
		/// box and returns false.
		/// </summary>
		private bool anItemIsSelected()
		{
			if(listBox_Announcements.SelectedIndex < 0)
			{
				MessageBox.Show("To use this button, an item must be selected in the list to the left.","Problem: Nothing Selected",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		private void button_Change_Click(object sender, System.EventArgs e)
		{
			if(anItemIsSelected())
				listBox_Announcements.Items[listBox_Announcements.SelectedIndex] = new UnicodeIcons.CalendarNotice((int)numericUpDown_AnnouncementDate.Value,textBox_Message.Text);
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if(anItemIsSelected())
			{
				// Rebuilds the whole list without the selected entry, and Clear leaves nothing
				// selected. For example, with A, B, C and B selected, the list becomes A, C with
				// no selection.
				ArrayList ac = new ArrayList();
				foreach (UnicodeIcons.CalendarNotice notice in listBox_Announcements.Items)
					ac.Add(notice);
				ac.RemoveAt(listBox_Announcements.SelectedIndex);
				listBox_Announcements.Items.Clear();
				listBox_Announcements.Items.AddRange(ac.ToArray());
			}
		}
	}
}
