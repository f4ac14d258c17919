/*
 * Builds a promotion window, shows it, and opens whatever address a clicked button or link
 * carries. Show fills a fresh instance, loads the logo only when a stream is given, and puts each
 * target address in a control's Tag. The two buttons share one handler and the two links share
 * another; both read the sender's Tag and pass it to open. open asks the system to open the
 * address, and if that throws Win32Exception it retries through xdg-open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Calrizo.Common
{
    /// <summary>
    /// A window that promotes other products: a logo, a message, two download buttons, and links to
    /// tell a friend and to send feedback by mail.
    /// </summary>
    public class PromotionBox : Form
    {
        private System.Windows.Forms.PictureBox pictureBox_Logo;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.Button button_First;
        private System.Windows.Forms.Button button_Second;
        private System.Windows.Forms.LinkLabel linkLabel_TellAFriend;
        private System.Windows.Forms.LinkLabel linkLabel_Feedback;
        private System.Windows.Forms.Button button_Close;

        /// <summary>
        /// Private, so the box is only made through Show, which fills every control before showing
        /// it.
        /// </summary>
        private PromotionBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the box titled title. The buttons open their addresses; the links open "mailto:"
        /// followed by tellAFriend or feedback. With waitUntilClosed, Show returns once the box is closed.
        /// </summary>
        public static void Show(string title, string message, Stream logo, bool waitUntilClosed,
            string firstButtonText, string firstButtonAddress, string secondButtonText, string secondButtonAddress,
            string tellAFriend, string feedback)
        {
            PromotionBox box = new PromotionBox();
            box.Text = title;
            box.label_Message.Text = message;
            // With no logo the picture box stays empty; Image.FromStream reads the image from the
            // caller's stream.
            if (logo != null)
                box.pictureBox_Logo.Image = Image.FromStream(logo);
            box.button_First.Text = firstButtonText;
            // The Tag is what open_Click later casts to string, so each clickable control's Tag
            // must hold a string.
            box.button_First.Tag = firstButtonAddress;
            box.button_Second.Text = secondButtonText;
            box.button_Second.Tag = secondButtonAddress;
            box.linkLabel_TellAFriend.Tag = "mailto:" + tellAFriend;
            box.linkLabel_Feedback.Tag = "mailto:" + feedback;
            // ShowDialog blocks the caller until the box closes; Show returns at once and leaves
            // the box open on its own.
            if (waitUntilClosed)
                box.ShowDialog();
            else
                box.Show();
        }

        private void InitializeComponent()
        {
            this.pictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.label_Message = new System.Windows.Forms.Label();
            this.button_First = new System.Windows.Forms.Button();
            this.button_Second = new System.Windows.Forms.Button();
            this.linkLabel_TellAFriend = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Feedback = new System.Windows.Forms.LinkLabel();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox_Logo
            // 
            this.pictureBox_Logo.Location = new System.Drawing.Point(8, 8);
            this.pictureBox_Logo.Name = "pictureBox_Logo";
            this.pictureBox_Logo.Size = new System.Drawing.Size(64, 64);
            this.pictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // label_Message
            // 
            this.label_Message.Location = new System.Drawing.Point(80, 8);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(336, 96);
            // 
            // button_First
            // 
            this.button_First.Location = new System.Drawing.Point(8, 112);
            this.button_First.Name = "button_First";
            this.button_First.Size = new System.Drawing.Size(200, 40);
            this.button_First.TabIndex = 0;
            this.button_First.Click += new System.EventHandler(this.open_Click);
            // 
            // button_Second
            // 
            this.button_Second.Location = new System.Drawing.Point(216, 112);
            this.button_Second.Name = "button_Second";
            this.button_Second.Size = new System.Drawing.Size(200, 40);
            this.button_Second.TabIndex = 1;
            this.button_Second.Click += new System.EventHandler(this.open_Click);
            // 
            // linkLabel_TellAFriend
            // 
            this.linkLabel_TellAFriend.Location = new System.Drawing.Point(8, 168);
            this.linkLabel_TellAFriend.Name = "linkLabel_TellAFriend";
            this.linkLabel_TellAFriend.Size = new System.Drawing.Size(96, 23);
            this.linkLabel_TellAFriend.TabIndex = 2;
            this.linkLabel_TellAFriend.Text = "Tell a Friend";
            this.linkLabel_TellAFriend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // linkLabel_Feedback
            // 
            this.linkLabel_Feedback.Location = new System.Drawing.Point(112, 168);
            this.linkLabel_Feedback.Name = "linkLabel_Feedback";
            this.linkLabel_Feedback.Size = new System.Drawing.Size(112, 23);
            this.linkLabel_Feedback.TabIndex = 3;
            this.linkLabel_Feedback.Text = "Send Feedback";
            this.linkLabel_Feedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(336, 164);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(80, 23);
            this.button_Close.TabIndex = 4;
            this.button_Close.Text = "Close";
            // 
            // PromotionBox
            // 
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(424, 200);
            this.Controls.Add(this.pictureBox_Logo);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.button_First);
            this.Controls.Add(this.button_Second);
            this.Controls.Add(this.linkLabel_TellAFriend);
            this.Controls.Add(this.linkLabel_Feedback);
            this.Controls.Add(this.button_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromotionBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void open_Click(object sender, System.EventArgs e)
        {
            // The handler is the same for both buttons, so the address comes only from the
            // sender's Tag.
            open((string) ((Control) sender).Tag);
        }

        private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            open((string) ((Control) sender).Tag);
        }

        private static void open(string address)
        {
            try
            {
                // A Win32Exception from this call is the one failure the catch below retries; any
                // other exception reaches the caller.
                Process.Start(address);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono's shell execute on Linux does not reach the desktop's opener for an address,
                // so the address goes to xdg-open, the freedesktop way of opening one.
                Process.Start("xdg-open", "\"" + address + "\"");
            }
        }
    }
}
