/*
 * Lets the user build a list of category and size entries, choose a bar style and a sort order,
 * and on OK turn them into a text bar graph with UnicodeIcons.BarGraph, read back through
 * RenderedBarGraph. The list box holds UnicodeIcons.GraphUnit objects directly, and the graph is
 * built from its current order. New, Alter, Remove, Move Up and Down edit that list, and the last
 * four first require a selection. Removing and reordering copy the items into an ArrayList, change
 * the copy, then clear and refill the list box. OK also writes the static
 * UnicodeIcons.NarrowGraphCharacter before rendering.
 */
using System;
using System.Resources;

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Calrizo.Common;
using Calrizo.Common.UnicodeIcons;

namespace JotPage
{
	public class BarGraphDialog : RockaBox
	{
		/// <summary>
		/// Set only in button_OK_Click, so if the dialog is closed any other way the caller reads
		/// the empty string.
		/// </summary>
		string renderedBarGraph = "";
		public string RenderedBarGraph
		{
			get{return renderedBarGraph;}
		}

		private System.Windows.Forms.GroupBox groupBox_Style;
		private System.Windows.Forms.RadioButton radioButton_VerticalWide;
		private System.Windows.Forms.RadioButton radioButton_HorzWide;
		private System.Windows.Forms.RadioButton radioButton_HorzNarrow;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button_Change;
		private System.Windows.Forms.Button button_New;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox_GraphUnits;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton_ValueDescending;
		private System.Windows.Forms.RadioButton radioButton_ValueAscending;
		private System.Windows.Forms.RadioButton radioButton_Category;
		private System.Windows.Forms.RadioButton radioButton_Unsorted;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Remove;
		private System.Windows.Forms.Button button_Down;
		private System.Windows.Forms.Button button_Up;
		private System.Windows.Forms.NumericUpDown numericUpDown_Size;
		private System.Windows.Forms.TextBox textBox_Category;
		private System.Windows.Forms.TextBox textBox_NarrowGraphCharacter;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_GraphTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BarGraphDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			MAX_OPACITY = .8;
			InitializeComponent();

			// Runs after InitializeComponent because the designer code sets this box's Text to "",
			// which would otherwise overwrite the default bar character.
			textBox_NarrowGraphCharacter.Text = '\u25AC'.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BarGraphDialog));
			this.groupBox_Style = new System.Windows.Forms.GroupBox();
			this.radioButton_VerticalWide = new System.Windows.Forms.RadioButton();
			this.radioButton_HorzWide = new System.Windows.Forms.RadioButton();
			this.radioButton_HorzNarrow = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown_Size = new System.Windows.Forms.NumericUpDown();
			this.button_Change = new System.Windows.Forms.Button();
			this.button_New = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Category = new System.Windows.Forms.TextBox();
			this.listBox_GraphUnits = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton_Unsorted = new System.Windows.Forms.RadioButton();
			this.radioButton_ValueDescending = new System.Windows.Forms.RadioButton();
			this.radioButton_ValueAscending = new System.Windows.Forms.RadioButton();
			this.radioButton_Category = new System.Windows.Forms.RadioButton();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_Down = new System.Windows.Forms.Button();
			this.button_Up = new System.Windows.Forms.Button();
			this.textBox_NarrowGraphCharacter = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_GraphTitle = new System.Windows.Forms.TextBox();
			this.groupBox_Style.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Size)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Style
			// 
			this.groupBox_Style.BackColor = System.Drawing.Color.Transparent;
			this.groupBox_Style.Controls.Add(this.radioButton_VerticalWide);
			this.groupBox_Style.Controls.Add(this.radioButton_HorzWide);
			this.groupBox_Style.Controls.Add(this.radioButton_HorzNarrow);
			this.groupBox_Style.ForeColor = System.Drawing.Color.Black;
			this.groupBox_Style.Location = new System.Drawing.Point(32, 184);
			this.groupBox_Style.Name = "groupBox_Style";
			this.groupBox_Style.Size = new System.Drawing.Size(144, 104);
			this.groupBox_Style.TabIndex = 29;
			this.groupBox_Style.TabStop = false;
			this.groupBox_Style.Text = "Style";
			// 
			// radioButton_VerticalWide
			// 
			this.radioButton_VerticalWide.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_VerticalWide.ForeColor = System.Drawing.Color.Black;
			this.radioButton_VerticalWide.Location = new System.Drawing.Point(16, 72);
			this.radioButton_VerticalWide.Name = "radioButton_VerticalWide";
			this.radioButton_VerticalWide.Size = new System.Drawing.Size(96, 24);
			this.radioButton_VerticalWide.TabIndex = 2;
			this.radioButton_VerticalWide.Text = "Vertical Wide";
			this.radioButton_VerticalWide.CheckedChanged += new System.EventHandler(this.radioButton_VerticalWide_CheckedChanged);
			// 
			// radioButton_HorzWide
			// 
			this.radioButton_HorzWide.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_HorzWide.Checked = true;
			this.radioButton_HorzWide.ForeColor = System.Drawing.Color.Black;
			this.radioButton_HorzWide.Location = new System.Drawing.Point(16, 40);
			this.radioButton_HorzWide.Name = "radioButton_HorzWide";
			this.radioButton_HorzWide.TabIndex = 1;
			this.radioButton_HorzWide.TabStop = true;
			this.radioButton_HorzWide.Text = "Horizontal Wide";
			this.radioButton_HorzWide.CheckedChanged += new System.EventHandler(this.radioButton_HorzWide_CheckedChanged);
			// 
			// radioButton_HorzNarrow
			// 
			this.radioButton_HorzNarrow.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_HorzNarrow.ForeColor = System.Drawing.Color.Black;
			this.radioButton_HorzNarrow.Location = new System.Drawing.Point(16, 16);
			this.radioButton_HorzNarrow.Name = "radioButton_HorzNarrow";
			this.radioButton_HorzNarrow.Size = new System.Drawing.Size(120, 24);
			this.radioButton_HorzNarrow.TabIndex = 0;
			this.radioButton_HorzNarrow.Text = "Horizontal Narrow";
			this.radioButton_HorzNarrow.CheckedChanged += new System.EventHandler(this.radioButton_HorzNarrow_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(280, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 32);
			this.label2.TabIndex = 40;
			this.label2.Text = "Size in Characters";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown_Size
			// 
			this.numericUpDown_Size.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDown_Size.Location = new System.Drawing.Point(368, 96);
			this.numericUpDown_Size.Maximum = new System.Decimal(new int[] {
																			   100000,
																			   0,
																			   0,
																			   0});
			this.numericUpDown_Size.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numericUpDown_Size.Name = "numericUpDown_Size";
			this.numericUpDown_Size.Size = new System.Drawing.Size(56, 29);
			this.numericUpDown_Size.TabIndex = 39;
			this.numericUpDown_Size.Value = new System.Decimal(new int[] {
																			 75,
																			 0,
																			 0,
																			 0});
			// 
			// button_Change
			// 
			this.button_Change.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Change.BackgroundImage")));
			this.button_Change.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Change.ForeColor = System.Drawing.Color.Black;
			this.button_Change.Image = ((System.Drawing.Image)(resources.GetObject("button_Change.Image")));
			this.button_Change.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Change.Location = new System.Drawing.Point(200, 80);
			this.button_Change.Name = "button_Change";
			this.button_Change.Size = new System.Drawing.Size(80, 23);
			this.button_Change.TabIndex = 38;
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
			this.button_New.Location = new System.Drawing.Point(200, 48);
			this.button_New.Name = "button_New";
			this.button_New.Size = new System.Drawing.Size(80, 23);
			this.button_New.TabIndex = 37;
			this.button_New.Text = "New";
			this.button_New.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_New.Click += new System.EventHandler(this.button_New_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(288, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 32);
			this.label3.TabIndex = 36;
			this.label3.Text = "Category Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(40, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 35;
			this.label1.Text = "Category List";
			// 
			// textBox_Category
			// 
			this.textBox_Category.Location = new System.Drawing.Point(368, 64);
			this.textBox_Category.Name = "textBox_Category";
			this.textBox_Category.Size = new System.Drawing.Size(123, 20);
			this.textBox_Category.TabIndex = 34;
			this.textBox_Category.Text = "";
			// 
			// listBox_GraphUnits
			// 
			this.listBox_GraphUnits.DisplayMember = "GraphUnitProperty";
			this.listBox_GraphUnits.Location = new System.Drawing.Point(8, 40);
			this.listBox_GraphUnits.Name = "listBox_GraphUnits";
			this.listBox_GraphUnits.Size = new System.Drawing.Size(184, 82);
			this.listBox_GraphUnits.TabIndex = 33;
			this.listBox_GraphUnits.ValueMember = "GraphUnitProperty";
			this.listBox_GraphUnits.SelectedIndexChanged += new System.EventHandler(this.listBox_GraphUnits_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.radioButton_Unsorted);
			this.groupBox1.Controls.Add(this.radioButton_ValueDescending);
			this.groupBox1.Controls.Add(this.radioButton_ValueAscending);
			this.groupBox1.Controls.Add(this.radioButton_Category);
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(200, 144);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(219, 148);
			this.groupBox1.TabIndex = 41;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sorting";
			// 
			// radioButton_Unsorted
			// 
			this.radioButton_Unsorted.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_Unsorted.Checked = true;
			this.radioButton_Unsorted.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Unsorted.Location = new System.Drawing.Point(16, 112);
			this.radioButton_Unsorted.Name = "radioButton_Unsorted";
			this.radioButton_Unsorted.Size = new System.Drawing.Size(192, 24);
			this.radioButton_Unsorted.TabIndex = 3;
			this.radioButton_Unsorted.TabStop = true;
			this.radioButton_Unsorted.Text = "Do Not Sort";
			// 
			// radioButton_ValueDescending
			// 
			this.radioButton_ValueDescending.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_ValueDescending.ForeColor = System.Drawing.Color.Black;
			this.radioButton_ValueDescending.Location = new System.Drawing.Point(16, 80);
			this.radioButton_ValueDescending.Name = "radioButton_ValueDescending";
			this.radioButton_ValueDescending.Size = new System.Drawing.Size(192, 24);
			this.radioButton_ValueDescending.TabIndex = 2;
			this.radioButton_ValueDescending.Text = "By Value Descending";
			// 
			// radioButton_ValueAscending
			// 
			this.radioButton_ValueAscending.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_ValueAscending.ForeColor = System.Drawing.Color.Black;
			this.radioButton_ValueAscending.Location = new System.Drawing.Point(16, 48);
			this.radioButton_ValueAscending.Name = "radioButton_ValueAscending";
			this.radioButton_ValueAscending.Size = new System.Drawing.Size(192, 24);
			this.radioButton_ValueAscending.TabIndex = 1;
			this.radioButton_ValueAscending.Text = "By Value Ascending";
			// 
			// radioButton_Category
			// 
			this.radioButton_Category.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_Category.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Category.Location = new System.Drawing.Point(16, 16);
			this.radioButton_Category.Name = "radioButton_Category";
			this.radioButton_Category.Size = new System.Drawing.Size(192, 24);
			this.radioButton_Category.TabIndex = 0;
			this.radioButton_Category.Text = "Alphabetically by Category Name";
			// 
			// button_OK
			// 
			this.button_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_OK.BackgroundImage")));
			this.button_OK.Font = new System.Drawing.Font("Arial Black", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_OK.Image = ((System.Drawing.Image)(resources.GetObject("button_OK.Image")));
			this.button_OK.Location = new System.Drawing.Point(432, 240);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(56, 48);
			this.button_OK.TabIndex = 42;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Remove
			// 
			this.button_Remove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Remove.BackgroundImage")));
			this.button_Remove.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Remove.ForeColor = System.Drawing.Color.Black;
			this.button_Remove.Image = ((System.Drawing.Image)(resources.GetObject("button_Remove.Image")));
			this.button_Remove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Remove.Location = new System.Drawing.Point(200, 112);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(80, 23);
			this.button_Remove.TabIndex = 43;
			this.button_Remove.Text = "Remove";
			this.button_Remove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_Down
			// 
			this.button_Down.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Down.BackgroundImage")));
			this.button_Down.ForeColor = System.Drawing.Color.Black;
			this.button_Down.Image = ((System.Drawing.Image)(resources.GetObject("button_Down.Image")));
			this.button_Down.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Down.Location = new System.Drawing.Point(112, 144);
			this.button_Down.Name = "button_Down";
			this.button_Down.Size = new System.Drawing.Size(80, 23);
			this.button_Down.TabIndex = 45;
			this.button_Down.Text = "Down";
			this.button_Down.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
			// 
			// button_Up
			// 
			this.button_Up.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Up.BackgroundImage")));
			this.button_Up.ForeColor = System.Drawing.Color.Black;
			this.button_Up.Image = ((System.Drawing.Image)(resources.GetObject("button_Up.Image")));
			this.button_Up.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Up.Location = new System.Drawing.Point(8, 144);
			this.button_Up.Name = "button_Up";
			this.button_Up.Size = new System.Drawing.Size(80, 23);
			this.button_Up.TabIndex = 44;
			this.button_Up.Text = "Move Up";
			this.button_Up.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
			// 
			// textBox_NarrowGraphCharacter
			// 
			this.textBox_NarrowGraphCharacter.Enabled = false;
			this.textBox_NarrowGraphCharacter.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_NarrowGraphCharacter.Location = new System.Drawing.Point(440, 152);
			this.textBox_NarrowGraphCharacter.MaxLength = 1;
			this.textBox_NarrowGraphCharacter.Name = "textBox_NarrowGraphCharacter";
			this.textBox_NarrowGraphCharacter.Size = new System.Drawing.Size(28, 29);
			this.textBox_NarrowGraphCharacter.TabIndex = 46;
			this.textBox_NarrowGraphCharacter.Text = "";
			this.textBox_NarrowGraphCharacter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(424, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 40);
			this.label4.TabIndex = 47;
			this.label4.Text = "Character for Horizontal  Narrow Graphs";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(104, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 49;
			this.label5.Text = "Graph Title";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_GraphTitle
			// 
			this.textBox_GraphTitle.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_GraphTitle.Location = new System.Drawing.Point(200, 8);
			this.textBox_GraphTitle.Name = "textBox_GraphTitle";
			this.textBox_GraphTitle.Size = new System.Drawing.Size(280, 29);
			this.textBox_GraphTitle.TabIndex = 48;
			this.textBox_GraphTitle.Text = "";
			// 
			// BarGraphDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(498, 296);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_GraphTitle);
			this.Controls.Add(this.textBox_NarrowGraphCharacter);
			this.Controls.Add(this.textBox_Category);
			this.Controls.Add(this.button_Down);
			this.Controls.Add(this.button_Up);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown_Size);
			this.Controls.Add(this.button_Change);
			this.Controls.Add(this.button_New);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox_GraphUnits);
			this.Controls.Add(this.groupBox_Style);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BarGraphDialog";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Bar Graph";
			this.groupBox_Style.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Size)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void button_New_Click(object sender, System.EventArgs e)
		{
			
			// The category is trimmed but may be empty, and duplicates are accepted. The cast to
			// int cannot overflow because numericUpDown_Size is bounded to 1 through 100000.
			listBox_GraphUnits.Items.Add(
				new UnicodeIcons.GraphUnit(
				textBox_Category.Text.Trim(),
				(int)numericUpDown_Size.Value));
		}

		private void listBox_GraphUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Shows the explanation itself and returns false, so each calling button only has to test
		/// the result and do nothing when it is false.
		/// </summary>
		private bool anItemIsSelected()
		{
			if(this.listBox_GraphUnits.SelectedIndex < 0)
			{
				MessageBox.Show("To use this button, an item must be selected in the list to the left.",
					"Problem: Nothing Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}
	
		private void button_Change_Click(object sender, System.EventArgs e)
		{
			if(anItemIsSelected())
			{
				// Assigning a new GraphUnit to the slot makes the list box show the edited values
				// in place, at the same position.
				listBox_GraphUnits.Items[listBox_GraphUnits.SelectedIndex] = new UnicodeIcons.GraphUnit(
					textBox_Category.Text.Trim(),
					(int)numericUpDown_Size.Value);
			}
			return;
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if(anItemIsSelected())
			{
				ArrayList a = new ArrayList();

				foreach(UnicodeIcons.GraphUnit gu in listBox_GraphUnits.Items)
				{
					a.Add(gu);
				}
				// SelectedIndex is still valid here because it is read before Items.Clear, which
				// drops the selection. After the refill nothing is selected.
				a.RemoveAt(listBox_GraphUnits.SelectedIndex);
				listBox_GraphUnits.Items.Clear();
				listBox_GraphUnits.Items.AddRange(a.ToArray());
			}
			return;
		}

		private void button_Up_Click(object sender, System.EventArgs e)
		{
			// The && means the nothing-selected message appears first. If the top item is
			// selected, the click is silently ignored because there is no slot above it.
			if(anItemIsSelected() && listBox_GraphUnits.SelectedIndex > 0)
			{
				ArrayList a = new ArrayList();

				foreach(UnicodeIcons.GraphUnit gu in listBox_GraphUnits.Items)
				{
					a.Add(gu);
				}

				// Swaps the selected item with the one above it. For example, with [A, B, C] and
				// index 2 selected, guTemp is C, slot 2 becomes B and slot 1 becomes C, giving [A,
				// C, B].
				UnicodeIcons.GraphUnit guTemp = (UnicodeIcons.GraphUnit)a[this.listBox_GraphUnits.SelectedIndex];
				a[this.listBox_GraphUnits.SelectedIndex] = a[listBox_GraphUnits.SelectedIndex - 1];
				a[listBox_GraphUnits.SelectedIndex - 1] = guTemp;

				// Refilling the list clears the selection, so each further move needs the item to
				// be selected again.
				listBox_GraphUnits.Items.Clear();
				listBox_GraphUnits.Items.AddRange(a.ToArray());
			}
		}

		private void button_Down_Click(object sender, System.EventArgs e)
		{
			// If the last item is selected, the click does nothing, since index + 1 would fall
			// outside the list.
			if(anItemIsSelected() && listBox_GraphUnits.SelectedIndex < listBox_GraphUnits.Items.Count - 1)
			{
				ArrayList a = new ArrayList();

				foreach(UnicodeIcons.GraphUnit gu in listBox_GraphUnits.Items)
				{
					a.Add(gu);
				}

				UnicodeIcons.GraphUnit guTemp = (UnicodeIcons.GraphUnit)a[this.listBox_GraphUnits.SelectedIndex];
				a[this.listBox_GraphUnits.SelectedIndex] = a[listBox_GraphUnits.SelectedIndex + 1];
				a[listBox_GraphUnits.SelectedIndex + 1] = guTemp;

				listBox_GraphUnits.Items.Clear();
				listBox_GraphUnits.Items.AddRange(a.ToArray());
			}
		

		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// NoSort stays in place when "Do Not Sort" is checked, because only the other three
			// buttons are tested.
			UnicodeIcons.BarGraphSortingStyle gs = UnicodeIcons.BarGraphSortingStyle.NoSort;

			if(radioButton_Category.Checked)
			{
				gs = UnicodeIcons.BarGraphSortingStyle.Alphabetically;
			}
			else if(radioButton_ValueAscending.Checked)
			{
				gs = UnicodeIcons.BarGraphSortingStyle.AmountAscending;
			}
			else if(radioButton_ValueDescending.Checked)
			{
				gs = UnicodeIcons.BarGraphSortingStyle.AmountDescending;
			}

			UnicodeIcons.GraphType gt = UnicodeIcons.GraphType.HorizontalWide;

			if(radioButton_HorzNarrow.Checked)
			{
				gt = UnicodeIcons.GraphType.HorizontalNarrow;
			}
			else if(radioButton_VerticalWide.Checked)
			{
				gt = UnicodeIcons.GraphType.Vertical;
			}

			// An empty box leaves the shared static character unchanged, and only the first
			// character of the text is used.
			if(textBox_NarrowGraphCharacter.Text.Length > 0)
			{
				UnicodeIcons.NarrowGraphCharacter = textBox_NarrowGraphCharacter.Text[0];
			}

			ArrayList a = new ArrayList();
			foreach(UnicodeIcons.GraphUnit gu in listBox_GraphUnits.Items)
			{
				a.Add(gu);
			}
			// Converts to a typed GraphUnit[] because BarGraph takes an array, not the list box's
			// object collection.
			UnicodeIcons.GraphUnit[] guArray = (UnicodeIcons.GraphUnit[])a.ToArray(
				typeof(UnicodeIcons.GraphUnit));

			// The title is trimmed. The result is stored before Close so the caller can read it
			// once the dialog has shut.
			this.renderedBarGraph = UnicodeIcons.BarGraph(gt, gs, textBox_GraphTitle.Text.Trim(), guArray);
			Close();
		}

		private void radioButton_HorzNarrow_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox_NarrowGraphCharacter.Enabled = true;
		}

		private void radioButton_HorzWide_CheckedChanged(object sender, System.EventArgs e)
		{
			// The character box starts disabled because Horizontal Wide is the style checked by
			// default.
			textBox_NarrowGraphCharacter.Enabled = false;
		}

		private void radioButton_VerticalWide_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox_NarrowGraphCharacter.Enabled = false;
		}

	
	}
}
