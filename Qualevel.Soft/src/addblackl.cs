/*
 * Builds a borderless child form that collects an agency's name, two phone numbers and place and
 * saves them through the virtual Save. Form_Load asks LoadRecord whether to build, creates the 保存
 * button, then adds the caption strip and five more rows from AddTable. subClick reads all four
 * boxes back. It requires a name, a first phone and the blackl permission, and it rejects a first
 * phone already stored on another entry before saving. On success, retClick shows the main
 * window's list panels again, reloads its page and disposes this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Entry form for the agency list (中介名单): name, two phone numbers and place. modiblackl
    /// uses the same rows for an existing entry.
    /// </summary>
    public class addblackl : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        AddControl MyAdd = new AddControl();
        protected string caption = "中介名单录入";
        /// <summary>
        /// The entry being edited, 0 for a new one. The phone check leaves it out.
        /// </summary>
        protected int recid;
        protected string name = "";
        protected string tel = "";
        protected string tel2 = "";
        protected string place = "";
        public addblackl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(25, 104);
            this.Name = "addblackl";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addblackl";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Can fill the fields before the rows are built; returning false stops Form_Load with no
        /// rows. A new entry loads nothing.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        protected virtual bool Allowed()
        {
            return Struser.strperm.blackl;
        }

        protected virtual bool Save()
        {
            // Inserts the four values as a new entry; a false result keeps the form open with its
            // text.
            return DbInsert.Insertblackl(name, tel, tel2, place);
        }

        /// <summary>
        /// Four 35-pixel rows and the 30-pixel button row: 35 + 4 * 35 + 30 = 205.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            if (!LoadRecord())
            {
                return;
            }
            // Must exist before the loop, because row 5 places this.AcceptButton next to 返回.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            for (int page = 1; page <= 5; page++)
            {
                // Rows 1 to 4 weigh 35 and the button row weighs 30, matching each row panel's
                // Height.
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, page < 5 ? 35F : 30F));
                tableLayoutPanel1.Controls.Add(AddTable(page), 0, page);
            }
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.Size = new Size(791, 205);
        }

        /// <summary>
        /// Every row starts as a 35-pixel, two-column panel holding a caption and one box; 0 turns
        /// it into the one-column caption strip, and any value above 4 turns it into the
        /// four-column button row.
        /// </summary>
        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Width = 791;
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Fill;
            panel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            panel.ColumnCount = 2;
            panel.Height = 35;
            if (types == 0)
            {
                panel.ColumnCount = 1;
                // Three-argument FromArgb is opaque, so this is the same strip colour that
                // addannoun sets with an explicit 255 alpha.
                panel.BackColor = Color.FromArgb(247, 247, 240);
                panel.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (types == 1)
            {
                panel.Controls.Add(MyAdd.newlabel("中介名称:", 230, 35), 0, 0);
                panel.Controls.Add(MyAdd.AddTextBox("name", name, 190, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 2)
            {
                panel.Controls.Add(MyAdd.newlabel("联系电话:", 230, 35), 0, 0);
                panel.Controls.Add(MyAdd.AddTextBox("tel", tel, 190, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 3)
            {
                panel.Controls.Add(MyAdd.newlabel("其他电话:", 230, 35), 0, 0);
                panel.Controls.Add(MyAdd.AddTextBox("tel2", tel2, 190, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 4)
            {
                panel.Controls.Add(MyAdd.newlabel("所在地点:", 230, 35), 0, 0);
                panel.Controls.Add(MyAdd.AddTextBox("place", place, 316, 24, HorizontalAlignment.Left), 1, 0);
            }
            else
            {
                panel.ColumnCount = 4;
                panel.Height = 30;
                panel.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
                panel.Controls.Add((Control)this.AcceptButton, 1, 0);
                panel.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                panel.Controls.Add(MyAdd.Addbutton("ret", "返回", 50, 25, 3, retClick), 3, 0);
            }
            return panel;
        }

        private void subClick(object sender, EventArgs e)
        {
            name = MyAdd.Request("name", tableLayoutPanel1);
            tel = MyAdd.Request("tel", tableLayoutPanel1);
            tel2 = MyAdd.Request("tel2", tableLayoutPanel1);
            place = MyAdd.Request("place", tableLayoutPanel1);
            // The second phone and the place may stay empty.
            if (Utils.isNull(name) || Utils.isNull(tel) || !Allowed())
            {
                MessageBox.Show("中介名称和联系电话不能为空，或者你没有权限操作此模块内容！");
                return;
            }
            // Counts stored entries with this exact first phone other than recid. Quotes are
            // doubled so that a quote typed in the number stays inside the literal. For tel 555
            // and recid 7, the filter reads [blackl_tel]='555' and [id]<>7. The second phone is
            // not checked.
            if (Xmldata.XmlNumber("blackl", "[blackl_tel]='" + tel.Replace("'", "''") + "' and [id]<>" + recid) > 0)
            {
                MessageBox.Show("该电话已在中介名单中！");
                return;
            }
            if (!Save())
            {
                MessageBox.Show("信息保存失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！信息保存成功！");
            // Reached only after a successful save.
            retClick(sender, e);
        }

        /// <summary>
        /// Protected, so a subclass can return the same way.
        /// </summary>
        protected void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            this.Dispose();
            this.Close();
        }
    }
}
