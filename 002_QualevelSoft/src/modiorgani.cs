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
    /// Edit form for one department: addorgani's rows filled from the record.
    /// </summary>
    public class modiorgani : Form
    {
        private AddControl MyAdd = new AddControl();
        private IContainer components;
        private string duties = "";
        private int level;
        private string position = "";
        private TableLayoutPanel tableLayoutPanel1;

        public modiorgani()
        {
            this.InitializeComponent();
        }

        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Width = 791;
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Fill;
            panel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            switch (types)
            {
                case 0:
                    panel.ColumnCount = 1;
                    panel.Height = 35;
                    panel.BackColor = Color.FromArgb(247, 247, 240);
                    panel.Controls.Add(this.MyAdd.Addlabels("组织部门修改"), 0, 0);
                    return panel;

                case 1:
                    panel.ColumnCount = 3;
                    panel.Height = 35;
                    panel.Controls.Add(this.MyAdd.newlabel("部门名称:", 230, 35), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("position", this.position, 190, 24, HorizontalAlignment.Left), 1, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("levels", this.level > 0 ? Strtext.organiname(this.level) : "上级部门", 120, 24, 3, new MouseEventHandler(this.TextBoxClick)), 2, 0);
                    return panel;

                case 2:
                    panel.ColumnCount = 3;
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("职权范围:", 230, 120), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("duties", this.duties, 316, 111), 1, 0);
                    return panel;
            }
            panel.ColumnCount = 4;
            panel.Height = 30;
            panel.Controls.Add(this.MyAdd.Addlabel("", 300, 30), 0, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(this.subClick)), 1, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 75, 30), 2, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("ret", "返回", 50, 25, 3, new MouseEventHandler(this.retClick)), 3, 0);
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

        private void Form_Load(object sender, EventArgs e)
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            this.position = dt.DefaultView[0]["organi_position"].ToString();
            this.duties = dt.DefaultView[0]["organi_duties"].ToString();
            this.level = Utils.Maths(dt.DefaultView[0]["organi_level"].ToString());
            base.AcceptButton = this.MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(this.retClick));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, 1);
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, 2);
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(3), 0, 3);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.Size = new Size(791, 220);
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
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(794, 515);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(25, 104);
            base.Name = "modiorgani";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "modiorgani";
            base.Load += new EventHandler(this.Form_Load);
            base.ResumeLayout(false);
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox) sender).Name == "level")
            {
                this.level = Utils.Maths(((ComboBox) sender).SelectedValue.ToString());
            }
        }

        private void retClick(object sender, EventArgs e)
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
            this.position = this.MyAdd.Request("position", this.tableLayoutPanel1);
            this.duties = this.MyAdd.Request("duties", this.tableLayoutPanel1);
            if (!Utils.isNull(this.position) && Struser.strperm.organimodi)
            {
                if (!DbUpdate.updateorgani(this.position, this.duties, this.level, Utils.artid))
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
                MessageBox.Show("部门名称不能为空，或者你没有权限修改此模块内容！");
            }
        }

        /// <summary>
        /// The parent list leaves out this department itself.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            if (((TextBox) sender).Name == "levels")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("level", "id", "organi_position", Xmldata.XmlTable("organi", "[id]<>" + Utils.artid), new EventHandler(this.MyComboBox)));
            }
        }
    }
}
