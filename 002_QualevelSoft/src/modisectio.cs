using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Road-section edit screen, addsectio's rows filled from the record. City and creator stay
    /// as stored.
    /// </summary>
    public class modisectio : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        AddControl MyAdd = new AddControl();
        string name = "";
        string address = "";
        int sort;
        int stores;
        int filmid;
        int city;
        int userid;
        public modisectio()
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
            this.Name = "modisectio";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "modisectio";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(sender, e);
                return;
            }
            DataRowView row = dt.DefaultView[0];
            name = row["section_name"].ToString();
            address = row["section_address"].ToString();
            sort = Utils.Maths(row["section_sort"].ToString());
            stores = Utils.Maths(row["section_stores"].ToString());
            filmid = Utils.Maths(row["section_filmid"].ToString());
            city = Utils.Maths(row["section_city"].ToString());
            userid = Utils.Maths(row["section_userid"].ToString());
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, retClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            // Rows 1-3 are 35 high and the button row 30: 35 + 3 * 35 + 30 = 170.
            for (int page = 1; page <= 4; page++)
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, page < 4 ? 35F : 30F));
                tableLayoutPanel1.Controls.Add(AddTable(page), 0, page);
            }
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.Size = new Size(791, 170);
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
                temp.Controls.Add(MyAdd.Addlabels("路段修改"), 0, 0);
            }
            else if (types == 1)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段名称:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("name", name, 120, 24, HorizontalAlignment.Left), 1, 0);
                temp.Controls.Add(MyAdd.AddTextBox("filmids", Strtext.filmname(filmid), 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 2)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段排序:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("sort", sort.ToString(), 120, 24, HorizontalAlignment.Left), 1, 0);
                temp.Controls.Add(MyAdd.AddTextBox("storess", Strtext.storesname(stores.ToString()), 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 3)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段地址:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("address", address, 246, 24, HorizontalAlignment.Left), 1, 0);
            }
            else
            {
                temp.ColumnCount = 4;
                temp.Height = 30;
                temp.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                temp.Controls.Add(MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick), 1, 0);
                temp.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                temp.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return temp;
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            if (((TextBox)sender).Name == "filmids")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("filmer", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + city), new EventHandler(MyComboBox)));
            }
            if (((TextBox)sender).Name == "storess")
            {
                if (filmid <= 0)
                {
                    MessageBox.Show("请先选择片区！");
                    return;
                }
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("stores", "id", "stores_name", Xmldata.XmlTable("stores", "[stores_filmer]=" + filmid), new EventHandler(MyComboBox)));
            }
        }

        /// <summary>
        /// A new district drops the store, which belongs to the old one, until a store is picked
        /// again.
        /// </summary>
        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "filmer")
            {
                filmid = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
                stores = 0;
                foreach (Control box in tableLayoutPanel1.Controls.Find("storess", true))
                {
                    box.Controls.Clear();
                    box.Text = "";
                }
            }
            if (((ComboBox)sender).Name == "stores")
            {
                stores = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }

        private void subClick(object sender, EventArgs e)
        {
            name = MyAdd.Request("name", tableLayoutPanel1);
            address = MyAdd.Request("address", tableLayoutPanel1);
            sort = Utils.Maths(MyAdd.Request("sort", tableLayoutPanel1));
            string con = "[section_name]='" + name.Replace("'", "''") + "' and [section_city]=" + city + " and [id]<>" + Utils.artid;
            if (filmid <= 0 || stores <= 0 || Utils.isNull(name) || Utils.isNull(address) || !Struser.strperm.estatemodi)
            {
                MessageBox.Show("所有字段都不能为空，或者你没有权限修改此模块内容！");
                return;
            }
            if (Xmldata.XmlNumber("sectio", con) > 0)
            {
                MessageBox.Show("路段有重复！");
                return;
            }
            if (!DbUpdate.updatesectio(name, address, sort, stores, filmid, city, userid, Utils.artid))
            {
                MessageBox.Show("保存路段失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存路段成功！");
            retClick(sender, e);
        }

        private void retClick(object sender, EventArgs e)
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
