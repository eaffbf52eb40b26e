/*
 * A borderless, topmost, centred 240×60 window holding only a background image and a please-wait
 * caption, with no logic of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Qualevel.Soft
{
    /// <summary>
    /// Shown by login while main's data thread finishes; login closes it by its Name "loading".
    /// </summary>
    public class loading : Form
    {
        private Label label1;

        public loading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.BackgroundImage = Qualevel.Soft.Properties.Resources.gundong;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "正在读取数据，请稍候...";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 60);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "loading";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "loading";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
