using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Edit form for one sales district (片区): its name and its city.
    /// </summary>
    public class modifilmer : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        AddControl MyAdd = new AddControl();
        string name = "";
        int city;
        public modifilmer()
        {
            InitializeComponent();
        }

        void Form_Load(object sender, System.EventArgs e)
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(sender, e);
                return;
            }
            name = dt.DefaultView[0]["film_name"].ToString();
            city = Utils.Maths(dt.DefaultView[0]["film_city"].ToString());
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, retClick);
            tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35));
            tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, 1);
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, 2);
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.Size = new System.Drawing.Size(791, 100);
        }
        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel tb = new TableLayoutPanel();
            tb.Width = 791;
            tb.Margin = new Padding(0, 0, 0, 0);
            tb.Padding = new Padding(0, 0, 0, 0);
            tb.Dock = DockStyle.Fill;
            tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0)
            {
                tb.ColumnCount = 1;
                tb.Height = 35;
                tb.BackColor = System.Drawing.Color.FromArgb(255, 247, 247, 240);
                tb.Controls.Add(MyAdd.Addlabels("片区修改"), 0, 0);
            }
            else if (types == 1)
            {
                tb.ColumnCount = 3;
                tb.Height = 35;
                tb.Controls.Add(MyAdd.newlabel("片区名称:", 270, 35), 0, 0);
                tb.Controls.Add(MyAdd.AddTextBox("name", name, 120, 24, HorizontalAlignment.Left), 1, 0);
                tb.Controls.Add(MyAdd.AddTextBox("citys", Strtext.cityname(city), 120, 24, 3, TextBoxClick), 2, 0);
            }
            else
            {
                tb.ColumnCount = 4;
                tb.Height = 30;
                tb.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                tb.Controls.Add(MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick), 1, 0);
                tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return tb;
        }
        void TextBoxClick(object sender, System.EventArgs e)
        {
            if (((TextBox)sender).Name == "citys")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("city", "id", "city_name", Xmldata.XmlTable("cityes", "[city_list]>0"), new System.EventHandler(MyComboBox)));
            }
        }
        void MyComboBox(object sender, System.EventArgs e)
        {
            if (((ComboBox)sender).Name == "city")
            {
                city = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }
        /// <summary>
        /// The duplicate test is addfilmer's (same name in the same city), without this record.
        /// </summary>
        void subClick(object sender, System.EventArgs e)
        {
            name = MyAdd.Request("name", tableLayoutPanel1);
            if (city <= 0 || Utils.isNull(name) || !Struser.strperm.filmermodi)
            {
                MessageBox.Show("所有字段都不能为空，或者你没有权限修改此模块内容！");
                return;
            }
            if (Xmldata.XmlNumber("filmer", "[film_name]='" + name.Replace("'", "''") + "' and [film_city]=" + city + " and [id]<>" + Utils.artid) > 0)
            {
                MessageBox.Show("片区有重复！");
                return;
            }
            if (!DbUpdate.updatefilmer(name, city, Utils.artid))
            {
                MessageBox.Show("保存片区失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存片区成功！");
            retClick(sender, e);
        }
        void retClick(object sender, System.EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            this.Dispose();
            this.Close();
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
            this.Name = "modifilmer";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "modifilmer";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
    }
}
