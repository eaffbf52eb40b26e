/*
 * Shows one work summary and lets two kinds of user change it: its author edits title and content,
 * and a reviewer with a matching store or district fills one of two review slots. Form_Load reads
 * the record, rejects users outside the disummar scope, and fixes slot before the rows are built,
 * so the read-only state of each box is decided once. AddTable builds each row from Author and
 * slot. subClick reads back only the boxes those allow before calling DbUpdate.updatesummar.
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
    /// 工作总结查看/点评 (module 21): shows the summary Utils.artid when it lies within the
    /// user's Struser.strperm.disummar scope. Its author may change title and content; a reviewer
    /// allowed by Struser.strperm.summar (1 own store, 2 own district, 3 both) writes the first
    /// free review slot, or the one he already holds.
    /// </summary>
    public class modisummar : Form
    {
        private AddControl MyAdd = new AddControl();
        private TableLayoutPanel tableLayoutPanel1;
        private string title = "";
        private string content = "";
        private string commenta = "";
        private string commentb = "";
        private int userid;
        private int comusera;
        private int comuserb;
        private int stores;
        private int filmer;
        private int city;
        /// <summary>
        /// The review slot the signed-in user may write: 0 none, 1 commenta, 2 commentb.
        /// </summary>
        private int slot;

        public modisummar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// True when the signed-in user wrote the summary; it unlocks the title and content boxes.
        /// </summary>
        private bool Author
        {
            get { return this.userid == Utils.myid; }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            DataRowView row = dt.DefaultView[0];
            this.title = row["summar_title"].ToString();
            this.content = row["summar_content"].ToString();
            this.commenta = row["summar_commenta"].ToString();
            this.commentb = row["summar_commentb"].ToString();
            this.userid = Utils.Maths(row["summar_userid"].ToString());
            this.comusera = Utils.Maths(row["summar_comusera"].ToString());
            this.comuserb = Utils.Maths(row["summar_comuserb"].ToString());
            this.stores = Utils.Maths(row["summar_stores"].ToString());
            this.filmer = Utils.Maths(row["summar_filmer"].ToString());
            this.city = Utils.Maths(row["summar_city"].ToString());
            if (!modicustom.Inscope(Struser.strperm.disummar, this.userid, this.stores, this.filmer, this.city))
            {
                MessageBox.Show("您没有权限查看此工作总结！");
                this.retClick(sender, e);
                return;
            }
            int review = Struser.strperm.summar;
            // A level of 3 passes on either a store or a district match, so a reviewer needs only
            // one of them.
            if ((((review == 1) || (review == 3)) && (this.stores == Struser.userinfo.stores)) || (((review == 2) || (review == 3)) && (this.filmer == Struser.userinfo.filmer)))
            {
                // A slot is free when its user id is 0 or already the current user. Example:
                // comusera = 7 for another user and comuserb = 0 gives slot 2; both held by others
                // leaves slot 0 and every review box read-only.
                if ((this.comusera == 0) || (this.comusera == Utils.myid))
                {
                    this.slot = 1;
                }
                else if ((this.comuserb == 0) || (this.comuserb == Utils.myid))
                {
                    this.slot = 2;
                }
            }
            // Types 1 to 5 give the title, the content, the two reviews and the button row.
            addcustom.Lay(this, this.tableLayoutPanel1, this.AddTable, new int[] { 1, 2, 3, 4, 5 });
        }

        private TextBox Box(string boxname, string text, int height, bool editable)
        {
            // Boxes taller than 30 use the other AddTextBox overload with 9 less height, so 120
            // gives 111 and 60 gives 51; the rest are single 24-high boxes.
            TextBox box = (height > 30) ? this.MyAdd.AddTextBox(boxname, text, 316, height - 9) : this.MyAdd.AddTextBox(boxname, text, 316, 24, HorizontalAlignment.Left);
            box.ReadOnly = !editable;
            return box;
        }

        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = addcustom.NewRow(35);
            switch (types)
            {
                case 0:
                    return addcustom.TitleRow("工作总结查看");

                case 1:
                    addcustom.Cell(panel, "总结名称:", 260, this.Box("title", this.title, 35, this.Author));
                    break;

                case 2:
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("总结内容:", 260, 120));
                    panel.Controls.Add(this.Box("content", this.content, 120, this.Author));
                    break;

                case 3:
                case 4:
                    bool first = types == 3;
                    panel.Height = 60;
                    // The label ends with the reviewer's user name, looked up from the slot's id.
                    panel.Controls.Add(this.MyAdd.newlabel((first ? "点评一:" : "点评二:") + Strtext.username((first ? this.comusera : this.comuserb).ToString()), 260, 60));
                    // types - 2 maps row 3 to slot 1 and row 4 to slot 2, so only the user's own
                    // slot is editable.
                    panel.Controls.Add(this.Box(first ? "commenta" : "commentb", first ? this.commenta : this.commentb, 60, this.slot == types - 2));
                    break;

                default:
                    return addcustom.ButtonRow(325, new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick));
            }
            return panel;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = addcustom.Frame(this, "modisummar", new EventHandler(this.Form_Load));
        }

        private void retClick(object sender, EventArgs e)
        {
            addcustom.Back(this);
        }

        /// <summary>
        /// Keeps what the user may not change as loaded; a written review stamps its slot with
        /// the reviewer's id.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // A user who is neither the author nor the holder of a slot has nothing to save.
            if (!this.Author && (this.slot == 0))
            {
                MessageBox.Show("您没有权限修改或点评此工作总结！");
                return;
            }
            if (this.Author)
            {
                this.title = this.MyAdd.Request("title", this.tableLayoutPanel1);
                this.content = this.MyAdd.Request("content", this.tableLayoutPanel1);
            }
            if (this.slot == 1)
            {
                this.commenta = this.MyAdd.Request("commenta", this.tableLayoutPanel1);
                // Clearing a review sets its user to 0, which frees the slot for the next reviewer
                // in Form_Load.
                this.comusera = Utils.isNull(this.commenta) ? 0 : Utils.myid;
            }
            else if (this.slot == 2)
            {
                this.commentb = this.MyAdd.Request("commentb", this.tableLayoutPanel1);
                this.comuserb = Utils.isNull(this.commentb) ? 0 : Utils.myid;
            }
            // For a reviewer who is not the author, title and content are still the loaded values,
            // so this check rests on the stored record.
            if (Utils.isNull(this.title) || Utils.isNull(this.content))
            {
                MessageBox.Show("标题和内容都不能为空！");
                return;
            }
            // userid, stores and filmer are passed back as loaded, so the owner and placement of
            // the summary do not change.
            if (!DbUpdate.updatesummar(this.title, this.content, this.commenta, this.commentb, this.userid, this.comusera, this.comuserb, this.stores, this.filmer, Utils.artid))
            {
                MessageBox.Show("保存工作总结失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存工作总结成功！");
            this.retClick(sender, e);
        }
    }
}
