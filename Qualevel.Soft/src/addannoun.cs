/*
 * Builds a borderless child form that collects a notice's title, type and content and saves it
 * through the virtual Save. Form_Load first asks LoadRecord whether to go on, creates the 保存
 * button, then stacks the rows AddTable builds inside tableLayoutPanel1. The type is chosen from a
 * drop-down that TextBoxClick opens inside its box, and MyComboBox writes the choice into types.
 * Title and content are read back from their boxes only when 保存 is clicked. LoadRecord, Allowed
 * and Save are the hooks a subclass replaces; after a successful save, retClick restores the main
 * window's list and disposes this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Notice entry form (网络公告): title, type and content. modiannoun uses the same rows for an
    /// existing notice.
    /// </summary>
    public class addannoun : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        AddControl MyAdd = new AddControl();
        protected string caption = "公告录入";
        protected string title = "";
        protected string view = "";
        /// <summary>
        /// Notice type, 0 until the drop-down picks another value; the type box shows
        /// Strtext.anntype of it.
        /// </summary>
        protected int types;
        /// <summary>
        /// The publisher: the signed-in user for a new notice, kept as stored on modification.
        /// </summary>
        protected int userid = Utils.myid;
        public addannoun()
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
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new System.Drawing.Point(25, 104);
            this.Name = "addannoun";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addannoun";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Runs before any row is built: returning false makes Form_Load stop and leaves only the
        /// empty outer panel. A new notice has nothing to load.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }
        protected virtual bool Allowed()
        {
            return Struser.strperm.announ;
        }
        /// <summary>
        /// Writes the current field values as a new notice; a false result keeps the form open with
        /// the typed text.
        /// </summary>
        protected virtual bool Save()
        {
            return DbInsert.Insertannoun(title, view, userid, types);
        }
        /// <summary>
        /// addsummar's layout: 35 + 35 + 120 + 30 = 220 pixels in four rows.
        /// </summary>
        void Form_Load(object sender, System.EventArgs e)
        {
            if (!LoadRecord())
            {
                return;
            }
            // Created before the rows because AddTable(3) places this.AcceptButton in the button
            // row.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            // Row styles are Percent weights equal to each row's pixel height, with the title row
            // keeping the designer's 35, so the rows split the panel 35:35:120:30.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35));
            tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, 1);
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120));
            tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, 2);
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            tableLayoutPanel1.Controls.Add(this.AddTable(3), 0, 3);
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.Size = new System.Drawing.Size(791, 220);
        }
        /// <summary>
        /// Builds one row as its own docked panel: 0 is the caption strip, 1 is title and type, 2
        /// is content, and any other value is the button row.
        /// </summary>
        TableLayoutPanel AddTable(int row)
        {
            TableLayoutPanel tb = new TableLayoutPanel();
            tb.Width = 791;
            tb.Margin = new Padding(0, 0, 0, 0);
            tb.Padding = new Padding(0, 0, 0, 0);
            tb.Dock = DockStyle.Fill;
            tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (row == 0)
            {
                tb.ColumnCount = 1;
                tb.Height = 35;
                tb.BackColor = System.Drawing.Color.FromArgb(255, 247, 247, 240);
                tb.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (row == 1)
            {
                tb.ColumnCount = 3;
                tb.Height = 35;
                tb.Controls.Add(MyAdd.newlabel("公告主题:", 260, 35), 0, 0);
                tb.Controls.Add(MyAdd.AddTextBox("title", title, 316, 24, HorizontalAlignment.Left), 1, 0);
                // Shows the type name; clicking it calls TextBoxClick, which drops a combo into
                // this box.
                tb.Controls.Add(MyAdd.AddTextBox("typess", Strtext.anntype(types.ToString()), 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (row == 2)
            {
                tb.ColumnCount = 2;
                tb.Height = 120;
                tb.Controls.Add(MyAdd.newlabel("公告内容:", 260, 120), 0, 0);
                tb.Controls.Add(MyAdd.AddTextBox("view", view, 316, 111), 1, 0);
            }
            else
            {
                tb.ColumnCount = 4;
                tb.Height = 30;
                tb.Controls.Add(MyAdd.Addlabel("", 325, 30), 0, 0);
                tb.Controls.Add((Control)this.AcceptButton, 1, 0);
                tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return tb;
        }
        void TextBoxClick(object sender, System.EventArgs e)
        {
            if (((TextBox)sender).Name == "typess")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("types", new string[] { "0", "1" }, new string[] { Strtext.anntype("0"), Strtext.anntype("1") }, new System.EventHandler(MyComboBox)));
            }
        }
        void MyComboBox(object sender, System.EventArgs e)
        {
            if (((ComboBox)sender).Name == "types")
            {
                // The chosen item's selectValue is "0" or "1" from the list in TextBoxClick, so
                // picking the second entry sets types to 1.
                types = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
        }
        void subClick(object sender, System.EventArgs e)
        {
            // The boxes are looked up by the names AddTable gave them, so those names must match;
            // a single message then covers both an empty field and missing permission.
            title = MyAdd.Request("title", tableLayoutPanel1);
            view = MyAdd.Request("view", tableLayoutPanel1);
            if (Utils.isNull(title) || Utils.isNull(view) || !Allowed())
            {
                MessageBox.Show("标题和内容都不能为空，或者你没有权限操作此模块内容！");
                return;
            }
            if (!Save())
            {
                MessageBox.Show("保存公告失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存公告成功！");
            // The form is left only after a successful save; on either failure it stays open.
            retClick(sender, e);
        }
        protected void retClick(object sender, System.EventArgs e)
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
