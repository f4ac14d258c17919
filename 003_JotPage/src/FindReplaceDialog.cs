/*
 * Provides find, replace and go-to-line for a TextBox held in target, and writes each result to
 * the messageTarget label; the owner must set both fields before any button is clicked, since
 * every handler uses them. Find searches forward from the caret, selects the match and records the
 * outcome in lastSearchSuccessful. Replace reads that flag after calling Find to decide whether to
 * overwrite the selection. Replace All restarts at offset 0 and repeats that pair until Find
 * fails. Closing only hides the window, so one instance can be shown again, and the slider sets
 * its opacity.
 */
namespace JotPage
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Drawing.Imaging;
  using System.Drawing.Drawing2D;
  using Calrizo.Common.UnicodeIcons;

  public class FindReplaceDialog : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox_FindText;
    private System.Windows.Forms.Button button_Find;
    private System.Windows.Forms.Button button_Replace;
    private System.Windows.Forms.TextBox textBox_ReplaceText;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown numericUpDown_LineNumber;
    private System.Windows.Forms.Button button_FindLine;
    private System.Windows.Forms.CheckBox checkBox_CaseSpecific;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TrackBar trackBar_Transparency;
    private System.Windows.Forms.CheckBox checkBox_ReplaceAll;
    internal System.Windows.Forms.TextBox target = null;
    internal System.Windows.Forms.Label messageTarget = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Set on every path of button_Find_Click and read by button_Replace_Click right after each
    /// call.
    /// </summary>
    private bool lastSearchSuccessful = false;

    public FindReplaceDialog()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();


    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }


    #region Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindReplaceDialog));
      this.label1 = new System.Windows.Forms.Label();
      this.textBox_FindText = new System.Windows.Forms.TextBox();
      this.button_Find = new System.Windows.Forms.Button();
      this.button_Replace = new System.Windows.Forms.Button();
      this.textBox_ReplaceText = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.numericUpDown_LineNumber = new System.Windows.Forms.NumericUpDown();
      this.button_FindLine = new System.Windows.Forms.Button();
      this.checkBox_CaseSpecific = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.trackBar_Transparency = new System.Windows.Forms.TrackBar();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBox_ReplaceAll = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumber)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar_Transparency)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.TabIndex = 0;
      this.label1.Text = "Find this text";
      // 
      // textBox_FindText
      // 
      this.textBox_FindText.Location = new System.Drawing.Point(120, 8);
      this.textBox_FindText.Name = "textBox_FindText";
      this.textBox_FindText.TabIndex = 1;
      this.textBox_FindText.Text = "";
      // 
      // button_Find
      // 
      this.button_Find.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Find.BackgroundImage")));
      this.button_Find.ForeColor = System.Drawing.Color.Black;
      this.button_Find.Image = ((System.Drawing.Image)(resources.GetObject("button_Find.Image")));
      this.button_Find.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.button_Find.Location = new System.Drawing.Point(224, 8);
      this.button_Find.Name = "button_Find";
      this.button_Find.Size = new System.Drawing.Size(104, 23);
      this.button_Find.TabIndex = 2;
      this.button_Find.Text = "Find Text";
      this.button_Find.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_Find.Click += new System.EventHandler(this.button_Find_Click);
      // 
      // button_Replace
      // 
      this.button_Replace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Replace.BackgroundImage")));
      this.button_Replace.ForeColor = System.Drawing.Color.Black;
      this.button_Replace.Image = ((System.Drawing.Image)(resources.GetObject("button_Replace.Image")));
      this.button_Replace.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.button_Replace.Location = new System.Drawing.Point(224, 48);
      this.button_Replace.Name = "button_Replace";
      this.button_Replace.Size = new System.Drawing.Size(104, 23);
      this.button_Replace.TabIndex = 5;
      this.button_Replace.Text = "Replace Text";
      this.button_Replace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
      // 
      // textBox_ReplaceText
      // 
      this.textBox_ReplaceText.Location = new System.Drawing.Point(120, 48);
      this.textBox_ReplaceText.Name = "textBox_ReplaceText";
      this.textBox_ReplaceText.TabIndex = 4;
      this.textBox_ReplaceText.Text = "";
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.Location = new System.Drawing.Point(8, 48);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(112, 23);
      this.label2.TabIndex = 3;
      this.label2.Text = "Replace with this text";
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.ForeColor = System.Drawing.Color.Black;
      this.label3.Location = new System.Drawing.Point(8, 112);
      this.label3.Name = "label3";
      this.label3.TabIndex = 6;
      this.label3.Text = "Find this line";
      // 
      // numericUpDown_LineNumber
      // 
      this.numericUpDown_LineNumber.Location = new System.Drawing.Point(120, 112);
      this.numericUpDown_LineNumber.Maximum = new System.Decimal(new int[] {
                                                                             2147483647,
                                                                             0,
                                                                             0,
                                                                             0});
      this.numericUpDown_LineNumber.Minimum = new System.Decimal(new int[] {
                                                                             1,
                                                                             0,
                                                                             0,
                                                                             0});
      this.numericUpDown_LineNumber.Name = "numericUpDown_LineNumber";
      this.numericUpDown_LineNumber.Size = new System.Drawing.Size(96, 20);
      this.numericUpDown_LineNumber.TabIndex = 7;
      this.numericUpDown_LineNumber.Value = new System.Decimal(new int[] {
                                                                           1,
                                                                           0,
                                                                           0,
                                                                           0});
      // 
      // button_FindLine
      // 
      this.button_FindLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_FindLine.BackgroundImage")));
      this.button_FindLine.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.button_FindLine.ForeColor = System.Drawing.Color.Black;
      this.button_FindLine.Image = ((System.Drawing.Image)(resources.GetObject("button_FindLine.Image")));
      this.button_FindLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.button_FindLine.Location = new System.Drawing.Point(224, 112);
      this.button_FindLine.Name = "button_FindLine";
      this.button_FindLine.Size = new System.Drawing.Size(104, 23);
      this.button_FindLine.TabIndex = 8;
      this.button_FindLine.Text = "Find Line Number";
      this.button_FindLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_FindLine.Click += new System.EventHandler(this.button_FindLine_Click);
      // 
      // checkBox_CaseSpecific
      // 
      this.checkBox_CaseSpecific.BackColor = System.Drawing.Color.Transparent;
      this.checkBox_CaseSpecific.Checked = true;
      this.checkBox_CaseSpecific.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox_CaseSpecific.ForeColor = System.Drawing.Color.Black;
      this.checkBox_CaseSpecific.Location = new System.Drawing.Point(224, 136);
      this.checkBox_CaseSpecific.Name = "checkBox_CaseSpecific";
      this.checkBox_CaseSpecific.TabIndex = 10;
      this.checkBox_CaseSpecific.Text = "Case Specific";
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.Transparent;
      this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label4.ForeColor = System.Drawing.Color.Black;
      this.label4.Location = new System.Drawing.Point(8, 144);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(160, 32);
      this.label4.TabIndex = 11;
      this.label4.Text = "All searches begin at the cursor\'s current location.";
      this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // trackBar_Transparency
      // 
      this.trackBar_Transparency.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(173)), ((System.Byte)(187)));
      this.trackBar_Transparency.Location = new System.Drawing.Point(8, 16);
      this.trackBar_Transparency.Maximum = 55;
      this.trackBar_Transparency.Name = "trackBar_Transparency";
      this.trackBar_Transparency.Size = new System.Drawing.Size(304, 45);
      this.trackBar_Transparency.TabIndex = 13;
      this.trackBar_Transparency.Value = 15;
      this.trackBar_Transparency.Scroll += new System.EventHandler(this.trackBar_Transparency_Scroll);
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.Transparent;
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.trackBar_Transparency});
      this.groupBox1.ForeColor = System.Drawing.Color.Black;
      this.groupBox1.Location = new System.Drawing.Point(8, 184);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(320, 72);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Transparency";
      // 
      // checkBox_ReplaceAll
      // 
      this.checkBox_ReplaceAll.BackColor = System.Drawing.Color.Transparent;
      this.checkBox_ReplaceAll.ForeColor = System.Drawing.Color.Black;
      this.checkBox_ReplaceAll.Location = new System.Drawing.Point(240, 72);
      this.checkBox_ReplaceAll.Name = "checkBox_ReplaceAll";
      this.checkBox_ReplaceAll.Size = new System.Drawing.Size(88, 16);
      this.checkBox_ReplaceAll.TabIndex = 15;
      this.checkBox_ReplaceAll.Text = "Replace All";
      // 
      // FindReplaceDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = new System.Drawing.Size(336, 264);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.checkBox_ReplaceAll,
                                                                  this.groupBox1,
                                                                  this.label4,
                                                                  this.checkBox_CaseSpecific,
                                                                  this.textBox_ReplaceText,
                                                                  this.textBox_FindText,
                                                                  this.button_FindLine,
                                                                  this.numericUpDown_LineNumber,
                                                                  this.label3,
                                                                  this.button_Replace,
                                                                  this.label2,
                                                                  this.button_Find,
                                                                  this.label1});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FindReplaceDialog";
      this.Opacity = 0.85;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Find & Replace";
      this.TopMost = true;
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FindReplaceDialog_Closing);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumber)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar_Transparency)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion


    private void button_Find_Click(object sender, System.EventArgs e)
    {
      // An empty document reports nothing to search and clears the success flag.
      if (this.target.Text.Length > 0)
      {
        int locationOffset = this.target.SelectionStart;
        int foundOffset = -1;
        // If the match is already selected (in either case unless Case Specific is checked),
        // search from one character past it so repeated Find moves on instead of finding the
        // same match again.
        if (this.target.SelectionLength > 0 && String.Compare(this.target.SelectedText, this.textBox_FindText.Text, !this.checkBox_CaseSpecific.Checked) == 0)
        {
          locationOffset++;
        }


        if (this.checkBox_CaseSpecific.Checked)
        {
          foundOffset = this.target.Text.IndexOf(this.textBox_FindText.Text, locationOffset);
        }
        else
        {
          // Case-insensitive search compares uppercased copies of the document and the search
          // text.
          foundOffset = this.target.Text.ToUpper().IndexOf(this.textBox_FindText.Text.ToUpper(), locationOffset);
        }


        // An empty search text is never found, so Replace All cannot loop on it.
        if (foundOffset >= 0 && this.textBox_FindText.Text.Length > 0)
        {
          lastSearchSuccessful = true;
          this.target.Select(foundOffset, this.textBox_FindText.Text.Length);
          this.messageTarget.Text = UnicodeIcons.InfoIcon("Found \"" + this.textBox_FindText.Text + "\" at character #" + foundOffset);
          this.target.ScrollToCaret();
          this.target.Focus();
        }
        else
        {
          lastSearchSuccessful = false;
          this.messageTarget.Text = UnicodeIcons.StopSign("Search String Not Found", "Go to line number 1 and try again");
        }
      }
      else
      {
        lastSearchSuccessful = false;
        this.messageTarget.Text = UnicodeIcons.StopSign("NOTHING TO SEARCH", "The document is empty");
      }
    }

    private void button_Replace_Click(object sender, System.EventArgs e)
    {
      // Collapsing the selection to its start turns off the skip in Find, so a match already
      // selected at the caret is replaced rather than passed over.
      this.target.Select(this.target.SelectionStart, 0);
      if (this.checkBox_ReplaceAll.Checked)
      {
        int howmany = 0;
        lastSearchSuccessful = true;
        // Replace All starts at offset 0, so the whole document is covered whatever the caret
        // position.
        this.target.SelectionStart = 0;
        while (lastSearchSuccessful == true)
        {

          this.button_Find_Click(sender, e);
          if (lastSearchSuccessful)
          {
            // Setting SelectedText leaves the caret after the inserted text, so the next Find
            // starts past it; replacing "a" with "aa" therefore does not match the new text again.
            this.target.SelectedText = this.textBox_ReplaceText.Text;
            howmany += 1;
          }
        }
        this.messageTarget.Text = UnicodeIcons.InfoIcon("Replaced \"" + this.textBox_FindText.Text + "\" with \"" + this.textBox_ReplaceText.Text + "\" " + howmany + " times.");

      }
      else
      {
        this.button_Find_Click(sender, e);
        if (this.lastSearchSuccessful)
        {
          this.target.SelectedText = this.textBox_ReplaceText.Text;
          // With the caret after the inserted text, subtracting the replacement length gives where
          // that text began: a match at 10 replaced by "xy" leaves the caret at 12, and 12 - 2
          // reports 10.
          this.messageTarget.Text = UnicodeIcons.InfoIcon("Replaced \"" + this.textBox_FindText.Text + "\" with \"" + this.textBox_ReplaceText.Text + "\" at character #" + (this.target.SelectionStart - this.textBox_ReplaceText.Text.Length));
        }

      }

    }

    private void button_FindLine_Click(object sender, System.EventArgs e)
    {
      int linestart = 0;
      int targetline = 1;
      while ((linestart >= 0) && (targetline != this.numericUpDown_LineNumber.Value))
      {
        linestart = this.target.Text.IndexOf("\n", targetline == 1 ? 0 : linestart + 1);
        targetline += 1;
      }
      if (linestart >= 0)
      {
        if (targetline > 1)
        {
          linestart += 1;
        }
        int lineend = this.target.Text.IndexOf("\n", linestart);
        // The last line has no trailing newline, so it runs to the end of the text, giving
        // Select(6, 2) for "ef".
        if (lineend < 0)
        {
          lineend = this.target.Text.Length;
        }
        this.target.Select(linestart, lineend - linestart);
        this.messageTarget.Text = UnicodeIcons.InfoIcon("Line #" + targetline + " begins at character #" + linestart);
        this.target.Focus();
      }
      else
      {
        this.messageTarget.Text = UnicodeIcons.StopSign("That line number does not yet exist");
      }
    }

    private void FindReplaceDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancelling the close and hiding the form keeps this instance and its field values for the
      // next time it is shown.
      e.Cancel = true;
      this.WindowState = FormWindowState.Minimized;
      this.Visible = false;
    }

    private void trackBar_Transparency_Scroll(object sender, System.EventArgs e)
    {
      // The slider runs from 0 to 55, giving opacity from 1.0 down to 0.45; its starting value 15
      // yields 0.85, the same as the form's initial Opacity.
      this.Opacity = ((100 - this.trackBar_Transparency.Value) * .01);
    }

  }
}
