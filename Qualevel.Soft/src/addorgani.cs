/*
 * Builds a borderless entry form for one department and saves it, with virtual hooks that a
 * subclass can replace. Form_Load calls LoadRecord and builds nothing when it returns false.
 * Otherwise it makes the save button the AcceptButton and stacks the heading, the name-and-parent
 * row, the duties row and the button row. Clicking the parent box adds a combo box filled from
 * Parents, and MyComboBox stores the chosen id in level. subClick reads position and duties,
 * checks Allowed, calls Save, and on success returns to main.MyPar through retClick.
 */
namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Entry form for one department: its name, an optional parent department and its duties.
    /// modiorgani uses the same rows for an existing department.
    /// </summary>
    public class addorgani : Form
    {
        private AddControl MyAdd = new AddControl();
        private IContainer components;
        /// <summary>
        /// caption and refused are protected, so a subclass can change the heading and the message
        /// subClick shows when it refuses to save.
        /// </summary>
        protected string caption = "组织部门录入";
        protected string refused = "部门名称不能为空，或者你没有权限添加此模块内容！";
        /// <summary>
        /// duties, level and position prefill the boxes in AddTable. Because Form_Load calls
        /// LoadRecord before any AddTable call, an override can set them there.
        /// </summary>
        protected string duties = "";
        /// <summary>
        /// A level of 0 means no parent is chosen, and the parent box then shows its placeholder
        /// text instead of a department name.
        /// </summary>
        protected int level;
        protected string position = "";
        private TableLayoutPanel tableLayoutPanel1;

        public addorgani()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// types 0 gives the heading, 1 the name-and-parent row and 2 the duties row; any other
        /// value gives the button row, which Form_Load requests with 4.
        /// </summary>
        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Width = 0x317;
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Fill;
            panel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            switch (types)
            {
                case 0:
                    panel.ColumnCount = 1;
                    panel.Height = 0x23;
                    panel.BackColor = Color.FromArgb(0xf7, 0xf7, 240);
                    panel.Controls.Add(this.MyAdd.Addlabels(this.caption), 0, 0);
                    return panel;

                case 1:
                    panel.ColumnCount = 3;
                    panel.Height = 0x23;
                    panel.Controls.Add(this.MyAdd.newlabel("部门名称:", 230, 0x23), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("position", this.position, 190, 0x18, HorizontalAlignment.Left), 1, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("levels", this.level > 0 ? Strtext.organiname(this.level) : "上级部门", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 2, 0);
                    return panel;

                case 2:
                    panel.ColumnCount = 3;
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("职权范围:", 230, 120), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("duties", this.duties, 0x13c, 0x6f), 1, 0);
                    return panel;
            }
            panel.ColumnCount = 4;
            panel.Height = 30;
            panel.Controls.Add(this.MyAdd.Addlabel("", 300, 30), 0, 0);
            // this.AcceptButton is placed here, so Form_Load sets it before this row is requested.
            panel.Controls.Add((Control)this.AcceptButton, 1, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 0x4b, 30), 2, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("ret", "返回", 50, 0x19, 3, new MouseEventHandler(this.retClick)), 3, 0);
            return panel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing to load for a new department; modiorgani reads the record here and returns
        /// false when it is gone.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        protected virtual bool Allowed()
        {
            // The default check is the organi permission flag of the current user.
            return Struser.strperm.organi;
        }

        protected virtual bool Save()
        {
            // The returned flag decides which message subClick shows and whether the form closes.
            return DbInsert.Insertorgani(this.position, this.duties, this.level);
        }

        /// <summary>
        /// The departments offered as the parent: the whole organi table with no filter.
        /// </summary>
        protected virtual DataTable Parents()
        {
            return Xmldata.XmlTable("organi");
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // When LoadRecord fails, no rows or buttons are added and the form stays empty.
            if (!this.LoadRecord())
            {
                return;
            }
            base.AcceptButton = this.MyAdd.Addbutton("sub", "保存", 50, 0x19, 3, new MouseEventHandler(this.subClick));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            // height adds 35 for the heading, 35, 120 and 30, giving 220, so the outer table ends
            // 791 by 220 with RowCount 4.
            int row = 1;
            int height = 0x23;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, row);
            row++;
            height += 0x23;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, row);
            row++;
            height += 120;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(4), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowCount = row;
            this.tableLayoutPanel1.Size = new Size(0x317, height);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35f));
            this.tableLayoutPanel1.Size = new Size(790, 0x23);
            this.tableLayoutPanel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x31a, 0x203);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(0x19, 0x68);
            base.Name = "addorgani";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "addorgani";
            base.Load += new EventHandler(this.Form_Load);
            base.ResumeLayout(false);
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            // Only the parent combo is handled, and its selected id becomes level.
            if (((ComboBox) sender).Name == "level")
            {
                this.level = Utils.Maths(((ComboBox) sender).SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Protected so a subclass can return to main.MyPar in the same way: restore its three
        /// panels, rerun execution with Utils.Mypage, then clear and dispose this form.
        /// </summary>
        protected void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            base.Controls.Clear();
            base.Dispose();
            base.Close();
        }

        private void subClick(object sender, EventArgs e)
        {
            // level is not read here because only MyComboBox sets it; if no parent is picked it
            // keeps its loaded or zero value.
            this.position = this.MyAdd.Request("position", this.tableLayoutPanel1);
            this.duties = this.MyAdd.Request("duties", this.tableLayoutPanel1);
            // An empty position or a false Allowed both show refused, and Save is not called.
            if (!Utils.isNull(this.position) && this.Allowed())
            {
                if (!this.Save())
                {
                    MessageBox.Show("信息保存失败！请检查服务器状态！");
                }
                else
                {
                    MessageBox.Show("恭喜！信息保存成功！");
                    this.retClick(sender, e);
                }
            }
            else
            {
                MessageBox.Show(this.refused);
            }
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            // The combo box is placed inside the clicked box and lists organi_position names keyed
            // by id from Parents.
            if (((TextBox) sender).Name == "levels")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("level", "id", "organi_position", this.Parents(), new EventHandler(this.MyComboBox)));
            }
        }
    }
}
