namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edit form for the customer Utils.artid of module 5, 6 or 30 (公有客源). It is addcustom's
    /// body seeded from the record, plus custom.AddTable's bar (写跟进, 看跟进, 匹配房源,
    /// 看修改记录) with its two overlay panels, a status row and, for a customer without an
    /// owner, a 认领 button.
    /// </summary>
    public class modicustom : addcustom
    {
        private custom bar = new custom();
        /// <summary>
        /// Content area of the bar's buttons and the reminder calendar. Both stay hidden until a
        /// button of the bar shows them, and sit in front of the rows.
        /// </summary>
        private TableLayoutPanel moditable = new TableLayoutPanel();
        private TableLayoutPanel caltable = new TableLayoutPanel();

        public modicustom()
        {
            this.moditable.ColumnCount = 1;
            this.moditable.BackColor = Color.White;
            this.moditable.Visible = false;
            this.caltable.Visible = false;
            base.Controls.Add(this.moditable);
            base.Controls.Add(this.caltable);
            this.moditable.BringToFront();
            this.caltable.BringToFront();
            base.Name = "modicustom";
            this.Text = "modicustom";
        }

        /// <summary>
        /// The scope test of DbDelete.Delall's customer rule: 0 nothing, 1 own, 2 own store,
        /// 3 own district, 4 own city, 5 everything.
        /// </summary>
        internal static bool Inscope(int scope, int owner, int ownstores, int ownfilm, int owncity)
        {
            return !((scope == 0) || ((scope == 1) && (owner != Utils.myid)) || ((scope == 2) && (ownstores != Struser.userinfo.stores)) || ((scope == 3) && (ownfilm != Struser.userinfo.filmer)) || ((scope == 4) && (owncity != Struser.userinfo.city)));
        }

        /// <summary>
        /// The module whose table holds the record (5, 6, 30 and 37 all map to custom).
        /// </summary>
        protected virtual int RecordModule
        {
            get { return Utils.Module; }
        }

        protected override int RecordId
        {
            get { return Utils.artid; }
        }

        protected override string Title
        {
            get { return "客源修改"; }
        }

        protected override int[] Rows
        {
            get { return new int[] { 20, 1, 2, 3, 4, 5, 6, 7, 21, 8, 99 }; }
        }

        private bool Mine
        {
            get { return Inscope(Struser.strperm.custom, this.userid, this.stores, this.film, this.city); }
        }

        /// <summary>
        /// Loads the record. The phone of a customer outside the user's scope is not shown.
        /// Utils.artid is pointed at the record because custom.AddTable's follow-ups use it.
        /// </summary>
        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(this.RecordModule, this.RecordId);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            Utils.artid = this.RecordId;
            DataRowView row = dt.DefaultView[0];
            this.name = row["custom_name"].ToString();
            this.thisno = row["custom_thisno"].ToString();
            this.address = row["custom_address"].ToString();
            this.contact = row["custom_contact"].ToString();
            this.gender = row["custom_gender"].ToString();
            this.age = row["custom_age"].ToString();
            this.workplace = row["custom_workplace"].ToString();
            this.duty = row["custom_duty"].ToString();
            this.corner = row["custom_corner"].ToString();
            this.revenue = row["custom_revenue"].ToString();
            this.family = row["custom_family"].ToString();
            this.objective = row["custom_objective"].ToString();
            this.urgency = row["custom_urgency"].ToString();
            this.payment = row["custom_payment"].ToString();
            this.notes = row["custom_notes"].ToString();
            this.caddres = row["custom_caddres"].ToString();
            this.isestate = row["custom_isestate"].ToString();
            this.isdecor = row["custom_isdecor"].ToString();
            this.protype = row["custom_protype"].ToString();
            this.surrou = row["custom_surrou"].ToString();
            this.source = row["custom_source"].ToString();
            this.area = Utils.Maths(row["custom_area"].ToString());
            this.aread = Utils.Maths(row["custom_aread"].ToString());
            this.floor = Utils.Maths(row["custom_floor"].ToString());
            this.floord = Utils.Maths(row["custom_floord"].ToString());
            this.unit = Utils.Maths(row["custom_unit"].ToString());
            this.unitd = Utils.Maths(row["custom_unitd"].ToString());
            this.price = Utils.Maths(row["custom_price"].ToString());
            this.state = Utils.Maths(row["custom_state"].ToString());
            this.retypes = Utils.Maths(row["custom_retypes"].ToString());
            this.houtype = Utils.Maths(row["custom_houtype"].ToString());
            this.userid = Utils.Maths(row["custom_userid"].ToString());
            this.stores = Utils.Maths(row["custom_stores"].ToString());
            this.film = Utils.Maths(row["custom_film"].ToString());
            this.city = Utils.Maths(row["custom_city"].ToString());
            this.oldstate = this.state;
            if (!this.Mine)
            {
                this.contact = "******";
            }
            return true;
        }

        /// <summary>
        /// Saving needs cusmodi and the scope; changing the status also needs custrans.
        /// </summary>
        protected override bool Allowed()
        {
            return Struser.strperm.cusmodi && this.Mine && ((this.state == this.oldstate) || Struser.strperm.custrans);
        }

        protected override TableLayoutPanel AddTable(int types)
        {
            if (types == 20)
            {
                return this.bar.AddTable(this.moditable, this.caltable);
            }
            if (types != 21)
            {
                return base.AddTable(types);
            }
            TableLayoutPanel panel = NewRow(30);
            this.Cell(panel, "客源状态:", this.Pick("states", Strtext.stname(this.state.ToString(), this.retypes.ToString())));
            this.Cell(panel, "归属:", this.MyAdd.Addlabel(Strtext.username(this.userid.ToString()), 120, 30));
            if (this.userid == 0)
            {
                panel.Controls.Add(this.MyAdd.Addbutton("claim", "认领", 50, 0x19, 3, new MouseEventHandler(this.claimClick)));
            }
            return panel;
        }

        /// <summary>
        /// Makes a customer without an owner (公有客源, 网站客源) the signed-in user's, in his
        /// store, district and city.
        /// </summary>
        private void claimClick(object sender, EventArgs e)
        {
            if (!DbUpdate.convercustom(Utils.myid, this.RecordId))
            {
                MessageBox.Show("认领客源失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！认领客源成功！");
            this.retClick(sender, e);
        }
    }
}
