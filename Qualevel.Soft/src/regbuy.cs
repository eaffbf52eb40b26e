namespace Qualevel.Soft
{
    using Qualevel.Data;
    using System;
    using System.Drawing;

    /// <summary>
    /// 网站客源 (WebSite module 37): a customer registered on the website, without owner, store
    /// or city. It is modicustom's body on the record WebSite.Curid; 认领 (convercustom) makes it
    /// the signed-in user's, and every way out returns to the website window.
    /// </summary>
    public class regbuy : modicustom
    {
        public regbuy()
        {
            base.ClientSize = new Size(0x31a, 0x1db);
            base.Location = new Point(3, 0x5f);
            base.Name = "regbuy";
            this.Text = "regbuy";
        }

        protected override int RecordModule
        {
            get { return 37; }
        }

        protected override int RecordId
        {
            get { return WebSite.Curid; }
        }

        /// <summary>
        /// Website windows also require an active account (state 3).
        /// </summary>
        protected override bool Allowed()
        {
            return base.Allowed() && (Struser.userinfo.state == 3);
        }

        protected override void retClick(object sender, EventArgs e)
        {
            WebSite.MyPar.tableLayoutPanel2.Visible = true;
            WebSite.MyPar.tableLayoutPanel3.Visible = true;
            WebSite.MyPar.tableLayoutPanel4.Visible = true;
            WebSite.MyPar.execution(WebSite.Curpage);
            base.Controls.Clear();
            base.Dispose();
            base.Close();
        }
    }
}
