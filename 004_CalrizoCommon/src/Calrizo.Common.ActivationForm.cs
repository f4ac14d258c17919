/*
 * Takes an activation key through a dialog. The caller sets the licensee's name with SetOwner,
 * shows the form, then reads ChosenKey. OK copies the typed text and closes the form; Cancel or
 * Escape closes it without copying, so ChosenKey keeps its starting text.
 */
using System;
using System.Windows.Forms;

namespace Calrizo.Common
{
	/// <summary>
	/// A dialog that shows the current licensee and takes an activation key.
	/// </summary>
	public class ActivationForm : Form
	{
		private System.Windows.Forms.Label label_Licensee;
		private System.Windows.Forms.Label label_Owner;
		private System.Windows.Forms.Label label_Key;
		private System.Windows.Forms.TextBox textBox_Key;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private string chosenKey = "THE ACTIVATION KEY HAS NOT BEEN SET";

		/// <summary>
		/// The key entered when OK was pressed; "THE ACTIVATION KEY HAS NOT BEEN SET" until then.
		/// </summary>
		public string ChosenKey { get { return chosenKey; } }

		/// <summary>
		/// Default Init
		/// </summary>
		public ActivationForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the current licensee.
		/// </summary>
		public void SetOwner(string owner)
		{
			// Only the label changes; the name is not kept anywhere else in the form.
			label_Owner.Text = owner;
		}

		private void InitializeComponent()
		{
			this.label_Licensee = new System.Windows.Forms.Label();
			this.label_Owner = new System.Windows.Forms.Label();
			this.label_Key = new System.Windows.Forms.Label();
			this.textBox_Key = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Licensee
			// 
			this.label_Licensee.Location = new System.Drawing.Point(8, 8);
			this.label_Licensee.Name = "label_Licensee";
			this.label_Licensee.Size = new System.Drawing.Size(96, 23);
			this.label_Licensee.Text = "Licensee";
			// 
			// label_Owner
			// 
			this.label_Owner.Location = new System.Drawing.Point(112, 8);
			this.label_Owner.Name = "label_Owner";
			this.label_Owner.Size = new System.Drawing.Size(264, 23);
			// 
			// label_Key
			// 
			this.label_Key.Location = new System.Drawing.Point(8, 40);
			this.label_Key.Name = "label_Key";
			this.label_Key.Size = new System.Drawing.Size(96, 23);
			this.label_Key.Text = "Activation Key";
			// 
			// textBox_Key
			// 
			this.textBox_Key.Location = new System.Drawing.Point(112, 40);
			this.textBox_Key.Name = "textBox_Key";
			this.textBox_Key.Size = new System.Drawing.Size(264, 20);
			this.textBox_Key.TabIndex = 0;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(216, 72);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(301, 72);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Cancel";
			// 
			// ActivationForm
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(384, 104);
			this.Controls.Add(this.label_Licensee);
			this.Controls.Add(this.label_Owner);
			this.Controls.Add(this.label_Key);
			this.Controls.Add(this.textBox_Key);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Activation";
			this.ResumeLayout(false);
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// The text is stored as typed, with no trimming; an empty box still replaces the
			// starting text.
			chosenKey = textBox_Key.Text;
			this.Close();
		}
	}
}
