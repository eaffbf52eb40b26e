/*
 * Loads one visitor message by WebSite.Curid, builds a read-only six-row layout from it, and lets
 * a permitted user mark it handled. Form_Load fetches the row into dv and then calls AddTable once
 * per row. Every AddTable branch except 0 and the last reads dv, so dv must be set first. Both a
 * missing row and a successful subClick end in retClick, which hands control back to the parent
 * page and tears this form down.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Data;

namespace Qualevel.Soft
{
	/// <summary>
	/// Shows the visitor message whose id is WebSite.Curid. Messages come from the web site, so
	/// nothing here is editable; 已处理 records the current user as the one who handled it.
	/// </summary>
	public class modiguests : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		/// <summary>
		/// Row of the loaded message. It stays null if the lookup finds nothing, and in that case
		/// Form_Load returns before AddTable would read it.
		/// </summary>
		private DataRowView dv;

		public modiguests()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			DataTable dt = Dataoper.IdTable(25, WebSite.Curid);
			// An empty result goes straight back to the parent page instead of building the
			// layout.
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender, e);
				return;
			}
			dv = dt.DefaultView[0];
			// The return button is kept as AcceptButton, so Enter runs retClick. AddTable's last
			// branch places this same button, so it must exist before AddTable(5).
			this.AcceptButton = MyAdd.Addbutton("ret", "返回", 50, 25, 3, retClick);
			tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			// row counts the placed rows and height sums their pixel heights: 35+30+30+30+200+30 =
			// 355 over 6 rows. The Percent row styles use the same numbers, including the first 35
			// from InitializeComponent, so the rows share space in that ratio.
			int row = 1;
			int height = 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(3), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 200F));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0, row); row++; height += 200;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(5), 0, row); row++; height += 30;
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// 0 title, 1 sender and phone, 2 e-mail and kind, 3 subject and reply state, 4 message
		/// text, anything else the button bar.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 791;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			// Defaults for the label/value pair rows; branches 0 and 4 override ColumnCount and
			// Height.
			tb.ColumnCount = 4;
			tb.Height = 30;
			if (types == 0)
			{
				tb.ColumnCount = 1;
				tb.Height = 35;
				tb.BackColor = Color.FromArgb(247, 247, 240);
				tb.Controls.Add(MyAdd.Addlabels("网络留言查看"), 0, 0);
			}
			else if (types == 1)
			{
				tb.Controls.Add(MyAdd.newlabel("留言人:", 120, 30), 0, 0);
				tb.Controls.Add(MyAdd.Addlabel(dv["guest_username"].ToString(), 250, 30), 1, 0);
				tb.Controls.Add(MyAdd.newlabel("联系电话:", 120, 30), 2, 0);
				tb.Controls.Add(MyAdd.Addlabel(dv["guest_usertel"].ToString(), 250, 30), 3, 0);
			}
			else if (types == 2)
			{
				tb.Controls.Add(MyAdd.newlabel("电子邮箱:", 120, 30), 0, 0);
				tb.Controls.Add(MyAdd.Addlabel(dv["guest_useremail"].ToString(), 250, 30), 1, 0);
				tb.Controls.Add(MyAdd.newlabel("留言类型:", 120, 30), 2, 0);
				tb.Controls.Add(MyAdd.Addlabel(dv["guest_type"].ToString(), 250, 30), 3, 0);
			}
			else if (types == 3)
			{
				tb.Controls.Add(MyAdd.newlabel("留言主题:", 120, 30), 0, 0);
				tb.Controls.Add(MyAdd.Addlabel(dv["guest_title"].ToString(), 250, 30), 1, 0);
				tb.Controls.Add(MyAdd.newlabel("是否回复:", 120, 30), 2, 0);
				tb.Controls.Add(MyAdd.Addlabel(Strtext.guestty(dv["guest_hfname"].ToString()), 250, 30), 3, 0);
			}
			else if (types == 4)
			{
				tb.ColumnCount = 2;
				tb.Height = 200;
				tb.Controls.Add(MyAdd.newlabel("留言内容:", 120, 200), 0, 0);
				// The message text and guest_times are joined with a blank line between them.
				TextBox view = MyAdd.AddTextBox("view", dv["guest_view"].ToString() + "\r\n\r\n" + dv["guest_times"].ToString(), 620, 191);
				view.ReadOnly = true;
				tb.Controls.Add(view, 1, 0);
			}
			else
			{
				tb.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
				tb.Controls.Add(MyAdd.Addbutton("sub", "已处理", 60, 25, 3, subClick), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("", 65, 30), 2, 0);
				// The cast reuses the return button made in Form_Load rather than creating a
				// second one.
				tb.Controls.Add((Control)this.AcceptButton, 3, 0);
			}
			return tb;
		}

		private void subClick(object sender, EventArgs e)
		{
			// Both the guestsmodi permission and a userinfo state of 3 are needed; otherwise
			// nothing is written.
			if (Struser.strperm.guestsmodi && Struser.userinfo.state == 3)
			{
				// Records Utils.myid against message WebSite.Curid. On a false result the form
				// stays open so the user can try again.
				if (!DbUpdate.updateguests(Utils.myid, WebSite.Curid))
				{
					MessageBox.Show("保存留言失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！留言已处理！");
				retClick(sender, e);
			}
			else
			{
				MessageBox.Show("你没有权限修改此模块内容！");
			}
		}

		/// <summary>
		/// Makes the parent's panels 2 to 4 visible again and reruns WebSite.MyPar.execution with
		/// WebSite.Curpage. It then clears, disposes and closes this form.
		/// </summary>
		private void retClick(object sender, EventArgs e)
		{
			WebSite.MyPar.tableLayoutPanel2.Visible = true;
			WebSite.MyPar.tableLayoutPanel3.Visible = true;
			WebSite.MyPar.tableLayoutPanel4.Visible = true;
			WebSite.MyPar.execution(WebSite.Curpage);
			this.Controls.Clear();
			base.Dispose();
			this.Close();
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
			this.ClientSize = new Size(794, 475);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Location = new Point(3, 95);
			this.Name = "modiguests";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "modiguests";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
