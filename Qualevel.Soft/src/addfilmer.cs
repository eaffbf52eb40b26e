using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Borderless form for registering a sales district within a city chosen from a drop-down.
    /// modifilmer uses the same rows for an existing district.
    /// </summary>
    public class addfilmer : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        AddControl MyAdd = new AddControl();
        protected string caption = "片区录入";
        protected string refused = "所有字段都不能为空，或者你没有权限添加此模块内容！";
        protected string name = "";
        /// <summary>
        /// Stays 0 until a city is picked, and subClick treats 0 as no city chosen.
        /// </summary>
        protected int city;
        public addfilmer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing to load for a new district; modifilmer reads the record here and returns false
        /// when it is gone.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        protected virtual bool Allowed()
        {
            return Struser.strperm.filmer;
        }

        protected virtual bool Save()
        {
            return DbInsert.Insertfilmer(name, city);
        }

        /// <summary>
        /// The filter for districts that clash with the name in the chosen city.
        /// </summary>
        protected virtual string Duplicate()
        {
            return "[film_name] like '%" + EscapeLike(name) + "%' and [film_city]=" + city;
        }

        /// <summary>
        /// Same row layout as the summary form: 35+35+30 = 100 pixels high with three rows.
        /// </summary>
        void Form_Load(object sender, System.EventArgs e)
        {
            if (!LoadRecord())
            {
                return;
            }
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            int i = 1;
            int y = 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35));
            tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, i);
            i++;
            y += 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, i);
            i++;
            y += 30;
            tableLayoutPanel1.RowCount = i;
            tableLayoutPanel1.Size = new System.Drawing.Size(791, y);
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
                tb.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (types == 1)
            {
                tb.ColumnCount = 3;
                tb.Height = 35;
                tb.Controls.Add(MyAdd.newlabel("片区名称:", 270, 35), 0, 0);
                tb.Controls.Add(MyAdd.AddTextBox("name", name, 120, 24,HorizontalAlignment.Left), 1, 0);
                tb.Controls.Add(MyAdd.AddTextBox("citys", city > 0 ? Strtext.cityname(city) : "所在城市", 120, 24, 3, TextBoxClick), 2, 0);
            }
            else
            {
                tb.ColumnCount = 4;
                tb.Height = 30;
                tb.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                tb.Controls.Add((Control)this.AcceptButton, 1, 0);
                tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }

            return tb;
        }
        //文本框点击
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
                // Keeps the chosen city's id, which is the value used in the duplicate filter and
                // the insert.
                city = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }
        //转义筛选表达式中 LIKE 的文本
        static string EscapeLike(string value)
        {
            if (value == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\'') sb.Append("''");
                else if (c == '[' || c == ']' || c == '*' || c == '%') sb.Append('[').Append(c).Append(']');
                else sb.Append(c);
            }
            return sb.ToString();
        }
        //点击确定事件
        void subClick(object sender, System.EventArgs e)
        {

            name = MyAdd.Request("name", tableLayoutPanel1);
            if (city > 0 && !Utils.isNull(name))
            {

                if (Xmldata.XmlNumber("filmer", Duplicate()) <= 0 && Allowed())
                {
                    if (!Save())
                    {
                        MessageBox.Show("保存片区失败！请检查服务器状态！");
                        return;
                    }
                    MessageBox.Show("恭喜！保存片区成功！");
                    retClick(sender, e);
                    return;
                }
            }
            // Reached when a field is empty, a match exists, or permission is missing. The count
            // is run again only to choose which message to show.
            if (Xmldata.XmlNumber("filmer", Duplicate()) > 0)
            {
                MessageBox.Show("片区有重复！");
                return;
            }
            MessageBox.Show(refused);
            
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
            this.Name = "addfilmer";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addfilmer";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
    }
}
