/*
 * Loads one relhou row by release.domid into parallel arrays, builds a fifteen-row edit table from
 * them, and on save writes the row back through DbUpdate.updaterelhou before mirroring it into the
 * ReSite node. The arrays cols, caps and vals share one index: cols gives the column suffix and
 * the text box name, caps the label and vals the value. AddTable and subClick therefore meet
 * through the same box names. Form_Load must set AcceptButton before the button row is built.
 * retClick is the single exit, used on a missing row, on cancel and after a save.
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
	/// Edits the posting site release.domid (relhou row). When the site is ticked in ReSite, its
	/// node there is rewritten as release.Selin writes it, keeping its artid and counters.
	/// </summary>
	public class modirel : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		// relhou_ column names in the order of the ReSite node (name is stored there as domname);
		// from logadd on the values are stored through Utils.Encrypt.
		private string[] cols = { "name", "module", "city", "quyu", "quyustr", "shangq", "shangqstr", "logadd", "regadd", "uphsadd", "uphradd", "uprsadd", "uprradd" };
		private string[] caps = { "网站名称:", "程序模块:", "所在城市:", "区域:", "区域名称:", "商圈:", "商圈名称:", "登录地址:", "注册地址:", "住房出售发布地址:", "住房出租发布地址:", "商业出售发布地址:", "商业出租发布地址:" };
		/// <summary>
		/// Holds one value per entry of cols, filled from the row in Form_Load and overwritten from
		/// the boxes in subClick.
		/// </summary>
		private string[] vals = new string[13];
		private int iscomm;
		private int limit;

		public modirel()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			DataTable dt = Dataoper.MyTable("relhou", release.domid);
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				// The return stops Form_Load from reading a row that is not there once retClick
				// has closed the form.
				retClick(sender, e);
				return;
			}
			DataRowView dv = dt.DefaultView[0];
			for (int i = 0; i < cols.Length; i++)
			{
				vals[i] = dv["relhou_" + cols[i]].ToString();
			}
			iscomm = Utils.Maths(dv["relhou_iscomm"].ToString());
			limit = Utils.Maths(dv["relhou_limit"].ToString());

			// Created before any row so that the button row in AddTable can place
			// this.AcceptButton itself.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			tableLayoutPanel1.Controls.Add(AddTable(-1), 0, 0);
			int height = 35;
			// Rows 1 to 13 are the text fields, 14 the limit and 常用 box, 15 the buttons.
			for (int row = 1; row <= cols.Length + 2; row++)
			{
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
				// AddTable gets row - 1, so row 1 builds field 0 and row 15 builds type 14, the
				// button row; height ends at 35 + 15 × 30 = 485.
				tableLayoutPanel1.Controls.Add(AddTable(row - 1), 0, row);
				height += 30;
			}
			// Sixteen rows: the title at 0 plus the fifteen added above.
			tableLayoutPanel1.RowCount = cols.Length + 3;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// -1 title, 0 to 12 the field cols[types], 13 limit and 常用, anything else the buttons.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 791;
			tb.Height = 30;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			if (types < 0)
			{
				tb.ColumnCount = 1;
				tb.Height = 35;
				tb.BackColor = Color.FromArgb(247, 247, 240);
				tb.Controls.Add(MyAdd.Addlabels("发房网站设置"), 0, 0);
			}
			else if (types < cols.Length)
			{
				tb.ColumnCount = 2;
				tb.Controls.Add(MyAdd.newlabel(caps[types], 180, 30), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox(cols[types], vals[types], 560, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == cols.Length)
			{
				tb.ColumnCount = 4;
				tb.Controls.Add(MyAdd.newlabel("限制条数:", 180, 30), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("limit", limit.ToString(), 80, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("0为不限制", 120, 30), 2, 0);
				// Only a stored 1 ticks the box; any other value shows unticked and is saved back
				// as 0.
				tb.Controls.Add(MyAdd.AddCheckBox("iscomm", "常用网站", 120, 24, iscomm == 1), 3, 0);
			}
			else
			{
				tb.ColumnCount = 4;
				tb.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
				tb.Controls.Add((Control)this.AcceptButton, 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
				tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
			}
			return tb;
		}

		private void subClick(object sender, EventArgs e)
		{
			for (int i = 0; i < cols.Length; i++)
			{
				vals[i] = MyAdd.Request(cols[i], tableLayoutPanel1);
			}
			limit = Utils.Maths(MyAdd.Request("limit", tableLayoutPanel1));
			iscomm = ((CheckBox)MyAdd.ReqCon("iscomm", tableLayoutPanel1)).Checked ? 1 : 0;
			// Only the name and module are required; the other eleven text fields may be empty.
			if (Utils.isNull(vals[0]) || Utils.isNull(vals[1]))
			{
				MessageBox.Show("网站名称、程序模块不能为空！");
				return;
			}
			// If the row update fails, the ReSite node is left as it was.
			if (!DbUpdate.updaterelhou(vals[0], vals[1], vals[2], vals[3], vals[4], vals[5], vals[6], vals[7], vals[8], vals[9], vals[10], vals[11], vals[12], iscomm, limit, release.domid))
			{
				MessageBox.Show("保存网站设置失败！请检查服务器状态！");
				return;
			}
			string id = release.domid.ToString();
			if (Sqlser.InXml("ReSite", "tableid", id))
			{
				// The old node is read before it is rewritten, because its artid and counters are
				// copied into the new one.
				DataRowView old = Sqlser.IdXmlTable("ReSite", "tableid", id).DefaultView[0];
				string xml = "<String name=\"artid\">" + old["artid"] + "</String>";
				xml = xml + "<String name=\"tableid\">" + id + "</String>";
				xml = xml + "<String name=\"domname\">" + Utils.FilterXml(vals[0]) + "</String>";
				for (int i = 1; i < cols.Length; i++)
				{
					xml = xml + "<String name=\"" + cols[i] + "\">" + (i < 7 ? Utils.FilterXml(vals[i]) : Utils.Encrypt(vals[i])) + "</String>";
				}
				// iscomm goes only to the relhou row; the node carries limit but no iscomm
				// element.
				xml = xml + "<String name=\"limit\">" + limit + "</String>";
				foreach (string count in new string[] { "allnum", "position", "curnum", "regnum" })
				{
					xml = xml + "<String name=\"" + count + "\">" + old[count] + "</String>";
				}
				Sqlser.ModiXml("ReSite", "tableid", id, xml);
			}
			MessageBox.Show("恭喜！保存网站设置成功！");
			retClick(sender, e);
		}

		/// <summary>
		/// Shows the release panels again with the site list at its current page.
		/// </summary>
		private void retClick(object sender, EventArgs e)
		{
			release.MyFrm.tableLayoutPanel2.Visible = true;
			release.MyFrm.tableLayoutPanel3.Visible = true;
			release.MyFrm.tableLayoutPanel4.Visible = true;
			release.MyFrm.relhou(release.curpage);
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
			this.ClientSize = new Size(794, 518);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Location = new Point(3, 53);
			this.Name = "modirel";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "modirel";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
