/*
 * Raises a topmost 200×80 tool window at the bottom-right of the primary screen, stating how many
 * new messages DbSelect.mychatre counts for the current user. Clicking the caption opens a Messlog
 * window and closes this popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
    /// <summary>
    /// New-message popup. main's timer opens it while no form named "chatnot" or "ChatForm" is
    /// open; a click opens the message window and closes the popup.
    /// </summary>
    public class chatnot : Form
    {
        private AddControl MyAdd = new AddControl();
        private Label label1;

        public chatnot()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // This location holds because StartPosition is Manual, and WorkingArea excludes the
            // taskbar, so the popup sits just above it.
            Location = new Point(area.Right - Width, area.Bottom - Height);
            label1.Text = "您有" + DbSelect.mychatre(Utils.myid) + "条新消息，点击查看";
        }

        private void openClick(object sender, EventArgs e)
        {
            Messlog mess = new Messlog();
            mess.Show();
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.Cursor = Cursors.Hand;
            this.label1.Dock = DockStyle.Fill;
            this.label1.ForeColor = Color.Red;
            this.label1.Name = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.openClick);
            this.BackColor = Color.White;
            this.ClientSize = new Size(200, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "chatnot";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "新消息";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
    }
}
