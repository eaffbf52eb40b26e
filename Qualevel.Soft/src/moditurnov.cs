/*
 * Builds the contract edit form on top of addturnov. LoadRecord copies every turnov_ column of
 * contract Utils.artid into the base fields. Rows adds two rows that this class builds itself in
 * AddTable: a scrolling list of the contract's progress entries, and an entry row. Picked stores
 * the progress kind and person the user chooses, and proClick inserts a progress row, then calls
 * Progress again to rebuild the list in the same panel. Allowed is checked when the form builds
 * and again on each click, so a contract that stops being updatable after the form opens refuses
 * new progress.
 */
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
    /// 合同修改 (module 17): addturnov's body seeded from the contract Utils.artid, followed by
    /// its progress rows (progre) and a row to add one. Saving and adding progress need
    /// Strtext.isupdate: the contract is still unapproved and within the turnovmodi scope. The
    /// form scrolls, being taller than the child area.
    /// </summary>
    public class moditurnov : addturnov
    {
        /// <summary>
        /// Kind of the progress row to add (progre_around; 3 业绩分成 is what the home page's
        /// performance ranking sums) and the staff it is credited to (progre_myid).
        /// </summary>
        private int around;
        /// <summary>
        /// This starts as the signed-in user, taken when the form is constructed, and the 人员 box
        /// shows that user's name until another person is picked.
        /// </summary>
        private int progreuser = Utils.myid;
        /// <summary>
        /// This panel is created once and reused: Progress empties and refills it, so adding an
        /// entry refreshes the list in place.
        /// </summary>
        private Panel progpanel = new Panel();

        public moditurnov()
        {
            base.AutoScroll = true;
            base.Name = "moditurnov";
            this.Text = "moditurnov";
        }

        /// <summary>
        /// The record id is read from Utils.artid each time, so the base form and LoadRecord work
        /// on the same contract.
        /// </summary>
        protected override int RecordId
        {
            get { return Utils.artid; }
        }

        protected override string Title
        {
            get { return "合同修改"; }
        }

        /// <summary>
        /// Row numbers 30 and 31 come last, so the progress list and the entry row sit below the
        /// contract rows; AddTable builds those two and passes every other number to addturnov.
        /// </summary>
        protected override int[] Rows
        {
            get { return new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 99, 30, 31 }; }
        }

        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                // A missing record only returns false here; no message is shown and retClick is
                // not called.
                return false;
            }
            DataRowView row = dt.DefaultView[0];
            this.thisno = row["turnov_thisno"].ToString();
            this.staff = Utils.Maths(row["turnov_staff"].ToString());
            this.city = Utils.Maths(row["turnov_city"].ToString());
            this.film = Utils.Maths(row["turnov_film"].ToString());
            this.stores = Utils.Maths(row["turnov_stores"].ToString());
            // The five assignees sit in column groups suffixed a to e. For example, i = 2 reads
            // turnov_userc, turnov_userchelp and turnov_usercratio into index 2 of users, helps
            // and ratios, so those arrays need at least five slots.
            for (int i = 0; i < 5; i++)
            {
                string slot = "turnov_user" + "abcde"[i];
                this.users[i] = Utils.Maths(row[slot].ToString());
                this.helps[i] = row[slot + "help"].ToString();
                this.ratios[i] = Utils.strtoble(row[slot + "ratio"].ToString());
            }
            this.pressuser = Utils.Maths(row["turnov_pressuser"].ToString());
            this.types = row["turnov_types"].ToString();
            this.trading = row["turnov_trading"].ToString();
            this.update = row["turnov_update"].ToString();
            this.status = Utils.Maths(row["turnov_status"].ToString());
            this.houtype = Utils.Maths(row["turnov_houtype"].ToString());
            this.way = row["turnov_way"].ToString();
            this.price = row["turnov_price"].ToString();
            this.allprice = row["turnov_allprice"].ToString();
            this.house = Utils.Maths(row["turnov_house"].ToString());
            this.houseno = row["turnov_houseno"].ToString();
            this.haddress = row["turnov_haddress"].ToString();
            this.harea = row["turnov_harea"].ToString();
            this.hprono = row["turnov_hprono"].ToString();
            this.ownname = row["turnov_ownname"].ToString();
            this.ownagent = row["turnov_ownagent"].ToString();
            this.ownidno = row["turnov_ownidno"].ToString();
            this.ownagentidno = row["turnov_ownagentidno"].ToString();
            this.ownadd = row["turnov_ownadd"].ToString();
            this.owntel = row["turnov_owntel"].ToString();
            this.ownagentel = row["turnov_ownagentel"].ToString();
            // The amount fields go through Utils.strtoble; the text fields are copied as strings.
            this.ownshouldint = Utils.strtoble(row["turnov_ownshouldint"].ToString());
            this.owninterm = Utils.strtoble(row["turnov_owninterm"].ToString());
            this.ownarrears = Utils.strtoble(row["turnov_ownarrears"].ToString());
            this.custom = Utils.Maths(row["turnov_custom"].ToString());
            this.cusname = row["turnov_cusname"].ToString();
            this.customno = row["turnov_customno"].ToString();
            this.cusagent = row["turnov_cusagent"].ToString();
            this.cusidno = row["turnov_cusidno"].ToString();
            this.cusagentidno = row["turnov_cusagentidno"].ToString();
            this.cusbirth = row["turnov_cusbirth"].ToString();
            this.custel = row["turnov_custel"].ToString();
            this.cusagentel = row["turnov_cusagentel"].ToString();
            this.cusshouldint = Utils.strtoble(row["turnov_cusshouldint"].ToString());
            this.cusinterm = Utils.strtoble(row["turnov_cusinterm"].ToString());
            this.cusarrears = Utils.strtoble(row["turnov_cusarrears"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Strtext.isupdate(Utils.artid);
        }

        protected override TableLayoutPanel AddTable(int types)
        {
            if (types == 30)
            {
                // The list row is 120 high and its inner panel scrolls by itself. Progress fills
                // the panel before the panel is added to the row.
                TableLayoutPanel panel = addcustom.NewRow(120);
                this.progpanel.Size = new Size(0x317, 120);
                this.progpanel.Margin = new Padding(0);
                this.progpanel.AutoScroll = true;
                this.Progress();
                panel.Controls.Add(this.progpanel);
                return panel;
            }
            if (types == 31)
            {
                TableLayoutPanel panel = addcustom.NewRow(30);
                // The kind box starts at Arounds[0], which matches around's default of 0. Both
                // text boxes use TextBoxClick for picking.
                addcustom.Cell(panel, "进度类型:", 70, this.MyAdd.AddTextBox("arounds", Arounds[0], 80, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                addcustom.Cell(panel, "人员:", 40, this.MyAdd.AddTextBox("progreusers", Struser.username(this.progreuser), 80, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                // The amount starts as "0", so an untouched box still gives strtoble a number.
                addcustom.Cell(panel, "金额:", 40, this.MyAdd.AddTextBox("interm", "0", 60, 0x18, HorizontalAlignment.Right));
                addcustom.Cell(panel, "内容:", 40, this.MyAdd.AddTextBox("progre", "", 270, 0x18, HorizontalAlignment.Left));
                panel.Controls.Add(this.MyAdd.Addbutton("addpro", "添加", 50, 0x19, 3, new MouseEventHandler(this.proClick)));
                return panel;
            }
            return base.AddTable(types);
        }

        /// <summary>
        /// Lists the contract's progress rows, newest first, from the database.
        /// </summary>
        private void Progress()
        {
            // With ColumnCount 6, the control table wraps to a new line after every six labels.
            // The header writes six labels, and so does each progress row, which keeps the cells
            // aligned.
            TableLayoutPanel list = new TableLayoutPanel();
            list.ColumnCount = 6;
            list.AutoSize = true;
            list.Margin = new Padding(0);
            list.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            list.Controls.Add(this.MyAdd.newlabel("时间", 130, 22));
            list.Controls.Add(this.MyAdd.newlabel("类型", 70, 22));
            list.Controls.Add(this.MyAdd.newlabel("金额", 70, 22));
            list.Controls.Add(this.MyAdd.newlabel("人员", 60, 22));
            list.Controls.Add(this.MyAdd.newlabel("录入", 60, 22));
            list.Controls.Add(this.MyAdd.newlabel("内容", 360, 22));
            foreach (DataRow row in DbSelect.turprogre(Utils.artid).Rows)
            {
                int kind = Utils.Maths(row["progre_around"].ToString());
                list.Controls.Add(this.MyAdd.Addlabel(row["progre_times"].ToString(), 130, 22));
                // A kind that has no name in Arounds is shown as its number; for example, 9 is
                // shown as "9" when Arounds has fewer than ten entries.
                list.Controls.Add(this.MyAdd.Addlabel((kind < Arounds.Length) ? Arounds[kind] : kind.ToString(), 70, 22));
                list.Controls.Add(this.MyAdd.Addlabel(row["progre_interm"].ToString(), 70, 22));
                // The 人员 column shows progre_myid and the 录入 column shows progre_userid;
                // Strtext.username turns each into a name.
                list.Controls.Add(this.MyAdd.Addlabel(Strtext.username(row["progre_myid"].ToString()), 60, 22));
                list.Controls.Add(this.MyAdd.Addlabel(Strtext.username(row["progre_userid"].ToString()), 60, 22));
                list.Controls.Add(this.MyAdd.Addlabel(row["progre_content"].ToString(), 360, 22));
            }
            // Clearing first lets repeated calls replace the list instead of stacking a second
            // table under the first.
            this.progpanel.Controls.Clear();
            this.progpanel.Controls.Add(list);
        }

        /// <summary>
        /// This receives picker results. The two progress fields are kept in this class, and every
        /// other field goes to addturnov.
        /// </summary>
        protected override void Picked(string field, int value)
        {
            if (field == "around")
            {
                this.around = value;
            }
            else if (field == "progreuser")
            {
                this.progreuser = value;
            }
            else
            {
                base.Picked(field, value);
            }
        }

        /// <summary>
        /// Adds one progress row written by the signed-in user; a kind already recorded for this
        /// contract today (DbSelect.aroprogre) is not added twice.
        /// </summary>
        private void proClick(object sender, EventArgs e)
        {
            string content = this.MyAdd.Request("progre", this.tableLayoutPanel1);
            decimal interm = Utils.strtoble(this.MyAdd.Request("interm", this.tableLayoutPanel1));
            // The checks run in order: empty content or a contract that can no longer be updated,
            // then a duplicate kind for today, then the insert. Each failure shows its own message
            // and stops.
            if (Utils.isNull(content) || !this.Allowed())
            {
                MessageBox.Show("进度内容不能为空！或者该合同已不能修改！");
                return;
            }
            if (DbSelect.aroprogre(Utils.artid, this.around) > 0)
            {
                MessageBox.Show("该类型的进度今天已经添加过！");
                return;
            }
            if (!DbInsert.Insertprogre(content, Utils.artid, this.around, interm, Utils.myid, this.progreuser))
            {
                MessageBox.Show("添加进度失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！添加进度成功！");
            // Only the content box is cleared. The kind, the person and the amount keep their
            // values for the next entry.
            this.MyAdd.ReqCon("progre", this.tableLayoutPanel1).Text = "";
            this.Progress();
        }
    }
}
