/*
 * Loads one position record by the current module and record id, shows its name, department, level
 * and duties in an editable borderless form, and saves the edits back. Form_Load reads the row
 * into four fields, then builds one nested panel per row through AddTable. Clicking the department
 * or level box drops a combo box into it, and MyComboBox writes the choice back into organi or
 * level. subClick re-reads the text boxes by name, saves, and then hands control back to the main
 * window through retClick, as the load path does when no row is found.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
    public class modipositi : Form
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Builds every control on the form; Request in subClick later finds the name and duties
        /// boxes again by the control names given here.
        /// </summary>
        private AddControl MyAdd = new AddControl();
        /// <summary>
        /// Start as the loaded record's values; organi and level then change only through combo box
        /// picks, and names and duties are re-read at save time.
        /// </summary>
        string names = "", duties = "";
        int organi = 0, level = 0;

        public modipositi()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.Name = "modipositi";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "modipositi";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DataTable myTable = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (myTable.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(sender, e);
                return;
            }
            DataRowView myRow = myTable.DefaultView[0];
            names = myRow["position_name"].ToString();
            duties = myRow["position_duties"].ToString();
            // int.Parse throws if either column is empty or not numeric.
            organi = int.Parse(myRow["position_organi"].ToString());
            level = int.Parse(myRow["position_level"].ToString());
            // The button must exist before AddTable(4), which places this.AcceptButton into the
            // bottom row.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            // y counts rows and i sums their heights: 35 for the header, plus 35, 35, 120 and 30,
            // giving 5 rows and a height of 255.
            int y = 1, i = 35; tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35)); tableLayoutPanel1.Controls.Add(AddTable(1), 0, y); y++; i += 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35)); tableLayoutPanel1.Controls.Add(AddTable(2), 0, y); y++; i += 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120)); tableLayoutPanel1.Controls.Add(AddTable(3), 0, y); y++; i += 120;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30)); tableLayoutPanel1.Controls.Add(AddTable(4), 0, y); y++; i += 30;
            tableLayoutPanel1.RowCount = y; tableLayoutPanel1.Size = new Size(791, i);
        }

        /// <summary>
        /// A types value of 0 gives the header, 1 the name row, 2 the department and level row, 3
        /// the duties row, and any other value the button row.
        /// </summary>
        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel MyTable = new TableLayoutPanel();
            MyTable.Width = 791; MyTable.Margin = new Padding(0); MyTable.Padding = new Padding(0);
            MyTable.Dock = DockStyle.Fill; MyTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0)
            {
                MyTable.ColumnCount = 1;
                MyTable.Height = 35; MyTable.BackColor = Color.FromArgb(247, 247, 240);
                MyTable.Controls.Add(MyAdd.Addlabels("部门职务录入"), 0, 0);
            }
            else if (types == 1)
            {
                MyTable.ColumnCount = 3;
                MyTable.Height = 35;
                MyTable.Controls.Add(MyAdd.newlabel("职务名称:", 230, 35), 0, 0);
                MyTable.Controls.Add(MyAdd.AddTextBox("names", names, 316, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 2)
            {
                MyTable.ColumnCount = 3;
                MyTable.Height = 35;
                MyTable.Controls.Add(MyAdd.newlabel("所属部门:", 230, 35), 0, 0);
                // Both boxes route clicks to TextBoxClick by their names, and MyComboBox finds the
                // level box again under the name "levels".
                MyTable.Controls.Add(MyAdd.AddTextBox("organis", Strtext.organiname(organi), 140, 24, 3, TextBoxClick), 1, 0);
                MyTable.Controls.Add(MyAdd.AddTextBox("levels", Strtext.positiname(level), 170, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 3)
            {
                MyTable.ColumnCount = 3;
                MyTable.Height = 120;
                MyTable.Controls.Add(MyAdd.newlabel("职责:", 230, 120), 0, 0);
                MyTable.Controls.Add(MyAdd.AddTextBox("duties", duties, 316, 111), 1, 0);
            }
            else
            {
                MyTable.ColumnCount = 4;
                MyTable.Height = 30;
                MyTable.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
                MyTable.Controls.Add((Control)this.AcceptButton, 1, 0);
                MyTable.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                MyTable.Controls.Add(MyAdd.Addbutton("ret", "返回", 50, 25, 3, retClick), 3, 0);
            }
            return MyTable;
        }
        /// <summary>
        /// Places a combo box inside the clicked text box. The level list is filtered to positions
        /// whose position_organi equals the chosen department, so it is refused while organi is
        /// still 0.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            if (((TextBox)sender).Name == "organis")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("organi", "id", "organi_position", Xmldata.XmlTable("organi"), MyComboBox));
                return;
            }
            if (((TextBox)sender).Name == "levels")
            {
                if (organi <= 0)
                {
                    MessageBox.Show("请先选择所属部门！"); return;
                }
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("level", "id", "position_name", Xmldata.XmlTable("positi", "[position_organi]=" + organi), MyComboBox));
                return;
            }
        }
        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "organi")
            {
                // Utils.Maths turns the selected value's string into the id.
                organi = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
                // A superior of the old department does not carry over to the new one.
                level = 0;
                // The combo box sits inside the department text box, which sits in the row panel,
                // so two Parent steps reach the row that holds the sibling level box. Clearing
                // that box also removes any level combo box already dropped into it.
                Control levels = ((ComboBox)sender).Parent.Parent.Controls["levels"];
                levels.Controls.Clear();
                levels.Text = "";
            }
            if (((ComboBox)sender).Name == "level")
            {
                level = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Only names, duties and the permission flag are checked; organi and level are saved as
        /// they are, keyed by Utils.artid.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            names = MyAdd.Request("names", tableLayoutPanel1);
            duties = MyAdd.Request("duties", tableLayoutPanel1);
            if (!Utils.isNull(names) && !Utils.isNull(duties) && Struser.strperm.positimodi)
            {
                if (!DbUpdate.updatepositi(names, duties, organi, level, Utils.artid))
                {
                    MessageBox.Show("信息保存失败！请检查服务器状态！"); return;
                }
                MessageBox.Show("恭喜！信息保存成功！");
                retClick(sender, e);
            }
            else
            {
                MessageBox.Show("职务名称不能为空，或者你没有权限添加此模块内容！");
            }
        }

        /// <summary>
        /// Makes the main window's three panels visible again and re-runs its page through
        /// execution with Utils.Mypage, then clears and disposes this form.
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true; main.MyPar.tableLayoutPanel2.Visible = true; main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            base.Dispose(); this.Close();
        }
    }
}
