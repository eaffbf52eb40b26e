/*
 * Shows a read-only table of this month's figures for staff whose state is 0 or 3. The Load
 * handler fills the table once. It builds the staff table through Dataoper.TransTable, writes a
 * header row, then writes one row of labels for each staff member. After that it sizes the inner
 * table and the outer panel to fit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
    /// <summary>
    /// 数据统计: this month's figures for every working staff member, ranked by performance.
    /// </summary>
    public class tongji : Form
    {
        private AddControl MyAdd = new AddControl();
        private FormUi fu = new FormUi();
        private TableLayoutPanel tableLayoutPanel1;

        public tongji()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // TransTable 2-5 add their count columns to the staff table; 1 then ranks it by
            // performance and copies those columns along.
            DataTable dt = Xmldata.XmlTable("admins", "[myadm_state]=0 or [myadm_state]=3");
            for (int i = 2; i <= 5; i++)
                Dataoper.TransTable(dt, i, dt.Rows.Count);
            // Only this call's return value is kept and replaces dt, so the ranking and its row
            // order come from type 1.
            dt = Dataoper.TransTable(dt, 1, dt.Rows.Count);
            string[] titles = { "姓名", "业绩(元)", "签单", "跟进", "委托", "客户" };
            // columns lines up with titles by index, so both arrays must stay the same length.
            string[] columns = { "myadm_myname", "abc", "gongxian", "gongxian2", "gongxian3", "gongxian4" };
            tableLayoutPanel1.Controls.Add(MyAdd.Addlabels("本月数据统计"), 0, 0);
            TableLayoutPanel table = fu.AddTable();
            table.ColumnCount = titles.Length;
            for (int c = 0; c < titles.Length; c++)
                table.Controls.Add(fu.Addlabels(titles[c], 130, 25), c, 0);
            int row = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // The row counter starts at 1, because row 0 holds the header labels.
                row++;
                for (int c = 0; c < columns.Length; c++)
                    table.Controls.Add(fu.Addlabel(dr[columns[c]].ToString(), 130, 22), c, row);
            }
            // Each data row takes 23 units and the header 27; for example, 10 staff give a height
            // of 257.
            table.Height = row * 23 + 27;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, table.Height));
            tableLayoutPanel1.Controls.Add(table, 0, 1);
            tableLayoutPanel1.RowCount = 2;
            // The outer panel grows to fit the title row and the table, and the form's AutoScroll
            // lets a long list scroll.
            tableLayoutPanel1.Size = new Size(791, 36 + table.Height);
        }

        /// <summary>
        /// Sets up the single-column outer panel with a 35-high title row, and hooks Form_Load,
        /// which adds the second row.
        /// </summary>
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
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(25, 104);
            this.Name = "tongji";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "tongji";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
    }
}
