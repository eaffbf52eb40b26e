/*
 * Builds a borderless form for entering a new store and saves it through DbInsert.Insertstores.
 * Form_Load first calls the overridable LoadRecord hook. It then builds a header row and five
 * field rows with AddTable, reading the protected fields so a subclass can fill them before the
 * rows are drawn. The district comes from a combo box that appears when its text box is clicked
 * and sets filmer. subClick reads the text boxes back by name, checks the required values and the
 * Allowed hook, then calls Save and, on success, returns control to main.MyPar through retClick.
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
    /// Store entry screen: name, district, phone, address and description. modistores uses the
    /// same rows for an existing store.
    /// </summary>
    public class addstores : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        AddControl MyAdd = new AddControl();
        protected string caption = "门店录入";
        protected string name = "";
        protected string address = "";
        protected string tel = "";
        protected string images = "";
        protected string detail = "";
        /// <summary>
        /// Holds the chosen district id. A value of 0 means no district is chosen, which subClick
        /// rejects and AddTable shows as placeholder text.
        /// </summary>
        protected int filmer;
        /// <summary>
        /// The district list is taken from this city: the user's own for a new store.
        /// </summary>
        protected int city = Struser.userinfo.city;
        public addstores()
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
            this.Name = "addstores";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addstores";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Nothing to load for a new store; modistores reads the record here and returns false when
        /// it is gone.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        /// <summary>
        /// Permission check used by subClick; a subclass can override it to test a different flag.
        /// </summary>
        protected virtual bool Allowed()
        {
            return Struser.strperm.stores;
        }

        /// <summary>
        /// Runs only after validation passes, and its result decides between the failure message
        /// and the success path.
        /// </summary>
        protected virtual bool Save()
        {
            return DbInsert.Insertstores(name, address, tel, detail, filmer, city);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // When the record cannot be loaded, the form stays empty with no rows or buttons.
            if (!LoadRecord())
            {
                return;
            }
            // The save button must exist before AddTable(5) runs, because that row places
            // this.AcceptButton in its second cell.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            int page = 1;
            int h = 35;
            // Rows 1-3 are 35 high, the description 120 and the buttons 30: 290 in all.
            foreach (int height in new int[] { 35, 35, 35, 120, 30 })
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, height));
                tableLayoutPanel1.Controls.Add(AddTable(page), 0, page);
                page++;
                h = h + height;
            }
            // The header plus five field rows gives a RowCount of 6.
            tableLayoutPanel1.RowCount = page;
            tableLayoutPanel1.Size = new Size(791, h);
        }

        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel temp = new TableLayoutPanel();
            temp.Width = 791;
            temp.Margin = new Padding(0, 0, 0, 0);
            temp.Padding = new Padding(0, 0, 0, 0);
            temp.Dock = DockStyle.Fill;
            temp.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0)
            {
                temp.ColumnCount = 1;
                temp.Height = 35;
                temp.BackColor = Color.FromArgb(247, 247, 240);
                temp.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (types == 1)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("门店名称:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("name", name, 120, 24, HorizontalAlignment.Left), 1, 0);
                // Shows the current district's name when filmer is set and the placeholder
                // otherwise; clicking it runs TextBoxClick.
                temp.Controls.Add(MyAdd.AddTextBox("filmers", filmer > 0 ? Strtext.filmname(filmer) : "所在片区", 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 2)
            {
                temp.ColumnCount = 2;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("门店电话:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("tel", tel, 120, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 3)
            {
                temp.ColumnCount = 2;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("门店地址:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("address", address, 246, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 4)
            {
                temp.ColumnCount = 2;
                temp.Height = 120;
                temp.Controls.Add(MyAdd.newlabel("门店介绍:", 270, 120), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("detail", detail, 316, 111), 1, 0);
            }
            else
            {
                // Type 5, and any other value, builds the button row, where empty 275 and 75 px
                // labels space out save and cancel.
                temp.ColumnCount = 4;
                temp.Height = 30;
                temp.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                temp.Controls.Add((Control)this.AcceptButton, 1, 0);
                temp.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                temp.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return temp;
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            // Only the district box reacts. It gets a combo box listing the districts whose
            // film_city equals city, and MyComboBox handles the selection.
            if (((TextBox)sender).Name == "filmers")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("filmer", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + city), new EventHandler(MyComboBox)));
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "filmer")
            {
                // SelectedValue is the district's id column, converted by Utils.Maths into filmer.
                filmer = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }

        private void subClick(object sender, EventArgs e)
        {
            // Each lookup uses a text box name given in AddTable, so those names must stay
            // matched.
            name = MyAdd.Request("name", tableLayoutPanel1);
            tel = MyAdd.Request("tel", tableLayoutPanel1);
            address = MyAdd.Request("address", tableLayoutPanel1);
            detail = MyAdd.Request("detail", tableLayoutPanel1);
            // Phone and description may be empty, but the name, the address and a chosen district
            // are required.
            if (filmer > 0 && !Utils.isNull(name) && !Utils.isNull(address) && Allowed())
            {
                // On failure the form stays open with the entries kept.
                if (!Save())
                {
                    MessageBox.Show("保存门店失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！保存门店成功！");
                retClick(sender, e);
            }
            else
            {
                MessageBox.Show("门店名称、地址和片区不能为空，或者你没有权限操作此模块内容！");
            }
        }

        /// <summary>
        /// Shared by cancel and a successful save, and protected so a subclass can reuse it.
        /// </summary>
        protected void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            // The list page is rerun first, then this form clears its controls, disposes itself
            // and closes.
            this.Controls.Clear();
            this.Dispose();
            this.Close();
        }
    }
}
