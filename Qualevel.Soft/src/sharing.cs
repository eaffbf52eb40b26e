/*
 * Opens a borderless, centred, rounded 800×600 window. When it loads, it builds an icon, a
 * caption, a close button and a white body, and the body holds one label. The label's text depends
 * only on Utils.issharin: one line when the sharing service is active, or two possible reasons
 * when it is not. Nothing is saved, and closing the window is its only action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Data;

namespace Qualevel.Soft
{
    /// <summary>
    /// 聚房软件: borderless window in the style of release and sofang. Sharing itself is
    /// ConMenu's 加入聚房库 (FrmPri.PubShar), so this window only tells the user whether the
    /// sharing service is purchased (Utils.issharin).
    /// </summary>
    public class sharing : Form
    {
        /// <summary>
        /// fu supplies the styled title and close labels and the rounded region. MyAdd supplies the
        /// plain icon label.
        /// </summary>
        FormUi fu = new FormUi();
        AddControl MyAdd = new AddControl();

        public sharing()
        {
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Qualevel.Soft.Properties.Resources.mdibg;
            this.ClientSize = new Size(800, 600);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "sharing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "聚房";
            // The controls are built in the Load handler, after the form's size is set, which the
            // region step depends on.
            this.Load += new EventHandler(this.sh_Load);
        }

        private void sh_Load(object sender, EventArgs e)
        {
            // Title bar as in release/sofang: icon, caption and close button, the first two
            // (and the form) dragging the window.
            Label icon = MyAdd.Addlabel("", 28, 28);
            icon.BackgroundImage = Qualevel.Soft.Properties.Resources.relys;
            icon.Location = new Point(3, 0);
            // The caption adds Struser.Config.name after the fixed prefix.
            Label title = fu.yslabel("聚房组件-" + Struser.Config.name, 719, 28, Qualevel.Soft.Properties.Resources.reltit);
            title.Location = new Point(31, 0);
            Label close = fu.closelabel(2, new MouseEventHandler(closeClick));
            close.Location = new Point(750, 0);
            Panel body = new Panel();
            body.BackColor = Color.White;
            body.Location = new Point(3, 28);
            body.Size = new Size(794, 569);
            body.Controls.Add(Addlabel());
            this.Controls.AddRange(new Control[] { icon, title, close, body });
            new FormMove(this, null);
            new FormMove(this, icon);
            new FormMove(this, title);
            // The radius must be set before Round is called, because Round shapes the region from
            // the current Width and Height (800 × 600).
            fu._setRoundRadius = 5;
            this.Region = fu.Round(this.Width, this.Height);
        }

        private Label Addlabel()
        {
            string msg = "尊敬的用户,您好！\r\n";
            // The flag is read once when the window loads, so the text does not change while the
            // window stays open.
            if (Utils.issharin)
            {
                msg += "您现在的权限是正式聚房用户！\r\n";
            }
            else
            {
                msg += "您现在还不是聚房用户！可能是以下原因造成的：\r\n";
                msg += "1.您还没有设置您的帐号信息（在发房软件或搜房软件的帐号设置中），企业帐户在注册后通过上传执照扫描件进行认证，企业帐户名下所有用户即可获得两个月免费试用期！\r\n";
                msg += "2.您设置的帐号已经过期，续费后可继续使用！\r\n";
            }
            Label MyLabel = new Label();
            MyLabel.Text = msg;
            MyLabel.Location = new Point(200, 100);
            // The label has a fixed 390×220 size, so the longer not-a-member text wraps inside it.
            MyLabel.Size = new Size(390, 220);
            return MyLabel;
        }

        private void closeClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }
    }
}
