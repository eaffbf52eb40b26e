/*
 * Builds a borderless form where the user enters a title and content, which are then saved as a
 * database record. When the form loads, it stacks four single-row tables inside one outer table: a
 * header, a prefilled title box, a content box and a button row. The submit handler reads both
 * text boxes by name from the outer table and passes them to DbInsert along with the current
 * user's ids. On success, it runs the same teardown as cancel. That teardown shows the three
 * panels of main.MyPar again, re-runs its execution for Utils.Mypage, and then clears and disposes
 * this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
   public class addsummar : Form
   {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// MyAdd builds every child control, including the save button that Form_Load stores as
        /// AcceptButton so AddTable(3) can place it.
        /// </summary>
        AddControl MyAdd = new AddControl();
        string title = "";
        string content = "";
        public addsummar()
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
            this.Name = "addsummar";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addsummar";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
        void Form_Load(object sender, System.EventArgs e)
        {
            // This must run before AddTable(3), which casts AcceptButton to Control to put it in
            // the last row. Pressing Enter in the form also fires subClick.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            // i tracks the next row index and y the running outer height: 35 header + 35 title +
            // 120 content + 30 buttons gives 220, with rows 0 to 3 and RowCount 4.
            int i = 1;
            int y = 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35));
            tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, i);
            i++;
            y += 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120));
            tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, i);
            i++;
            y += 120;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            tableLayoutPanel1.Controls.Add(this.AddTable(3), 0, i);
            i++;
            y += 30;
            tableLayoutPanel1.RowCount = i;
            tableLayoutPanel1.Size = new System.Drawing.Size(791, y);
        }
        /// <summary>
        /// types picks the row: 0 is the header, 1 the title, 2 the content, and any other value
        /// the button row.
        /// </summary>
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
                tb.Controls.Add(MyAdd.Addlabels("工作总结录入"), 0, 0);
            }
            else if (types == 1)
            {
                tb.ColumnCount = 3;
                tb.Height = 35;
                tb.Controls.Add(MyAdd.newlabel("总结名称:", 260, 35), 0, 0);
                // The default title joins the user's name, the date formatted by Utils.GetCnDate,
                // and a fixed suffix. The name "title" is the key subClick looks up.
                tb.Controls.Add(MyAdd.AddTextBox("title", Qualevel.Data.Struser.userinfo.myname + Utils.GetCnDate(Utils.GetDate()) + "工作总结", 316, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 2)
            {
                tb.ColumnCount = 2;
                tb.Height = 120;
                tb.Controls.Add(MyAdd.newlabel("总结内容:", 260, 120), 0, 0);
                tb.Controls.Add(MyAdd.AddTextBox("content", "", 316, 111), 1, 0);
            }
            else
            {
                tb.ColumnCount = 4;
                tb.Height = 30;
                // Blank labels of widths 325 and 75 act as spacers around the save button.
                tb.Controls.Add(MyAdd.Addlabel("", 325, 30), 0, 0);
                tb.Controls.Add((Control)this.AcceptButton, 1, 0);
                tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }

            return tb;
        }
        void subClick(object sender, System.EventArgs e)
        {

            // Request looks up controls in the outer table by name, so these keys must match the
            // names given in AddTable.
            title = MyAdd.Request("title", tableLayoutPanel1);
            content = MyAdd.Request("content", tableLayoutPanel1);
            if (!Utils.isNull(title) && !Utils.isNull(content))
            {

                // On failure the form stays open with the entered text, so the user can try again.
                if (!DbInsert.Insertsummar(title, content, Utils.myid, Struser.userinfo.stores, Struser.userinfo.filmer))
                {
                    MessageBox.Show("保存工作总结失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！保存总结成功！");
                retClick(sender, e);
            }
            else
            {
                MessageBox.Show("标题和内容都不能为空！");
            }
        }
        void retClick(object sender, System.EventArgs e)
        {
            // Restores the main form's panels and reloads its current page before this form is
            // cleared and disposed.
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
