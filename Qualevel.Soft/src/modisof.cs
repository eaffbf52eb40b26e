/*
 * Loads one sofang row by sofang.domid into four fields, builds a five-row edit table, and on save
 * writes name, module, domain and the 常用 flag back through DbUpdate.updatesofang. The text boxes
 * are named name, module and domain, and subClick reads them back by those names. When the site
 * has a SoSite node, that node is rebuilt from the saved values after the row update succeeds.
 * retClick is the one exit, used on a missing row, on cancel and after a save.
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
	/// Edits the search site sofang.domid (sofang row). When the site is ticked in SoSite, its
	/// node there is rewritten as sofang.Selin writes it, keeping its artid.
	/// </summary>
	public class modisof : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		private string name = "";
		private string module = "";
		private string domain = "";
		/// <summary>
		/// Stored as 1 for a ticked 常用 box; any other value loads unticked and is saved as 0.
		/// </summary>
		private int iscomm;

		public modisof()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			DataTable dt = Dataoper.MyTable("sofang", sofang.domid);
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender, e);
				return;
			}
			DataRowView dv = dt.DefaultView[0];
			name = dv["sofang_name"].ToString();
			module = dv["sofang_module"].ToString();
			domain = dv["sofang_domain"].ToString();
			iscomm = Utils.Maths(dv["sofang_iscomm"].ToString());

			// Set before the rows are built, since the button row adds this.AcceptButton itself.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			int row = 1;
			int height = 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(3), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0, row); row++; height += 30;
			// Five rows, indexes 0 to 4; height is 35 + 3 × 35 + 30 = 170.
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// 0 title, 1 name and 常用, 2 scraper module, 3 address, anything else the buttons.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 791;
			tb.Height = 35;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			// Three columns serve rows 1 to 3; the title and button rows change the count.
			tb.ColumnCount = 3;
			if (types == 0)
			{
				tb.ColumnCount = 1;
				tb.BackColor = Color.FromArgb(247, 247, 240);
				tb.Controls.Add(MyAdd.Addlabels("搜房网站设置"), 0, 0);
			}
			else if (types == 1)
			{
				tb.Controls.Add(MyAdd.newlabel("网站名称:", 200, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("name", name, 200, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.AddCheckBox("iscomm", "常用网站", 120, 24, iscomm == 1), 2, 0);
			}
			else if (types == 2)
			{
				tb.Controls.Add(MyAdd.newlabel("程序模块:", 200, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("module", module, 200, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("搜房程序的模块名，如无必要请勿更改！", 300, 35), 2, 0);
			}
			else if (types == 3)
			{
				tb.Controls.Add(MyAdd.newlabel("网站地址:", 200, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("domain", domain, 500, 24, HorizontalAlignment.Left), 1, 0);
			}
			else
			{
				tb.ColumnCount = 4;
				tb.Height = 30;
				tb.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
				tb.Controls.Add((Control)this.AcceptButton, 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
				tb.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
			}
			return tb;
		}

		private void subClick(object sender, EventArgs e)
		{
			name = MyAdd.Request("name", tableLayoutPanel1);
			module = MyAdd.Request("module", tableLayoutPanel1);
			domain = MyAdd.Request("domain", tableLayoutPanel1);
			iscomm = ((CheckBox)MyAdd.ReqCon("iscomm", tableLayoutPanel1)).Checked ? 1 : 0;
			// All three fields are required, unlike the posting site form, where only name and
			// module are.
			if (Utils.isNull(name) || Utils.isNull(module) || Utils.isNull(domain))
			{
				MessageBox.Show("网站名称、程序模块、网站地址不能为空！");
				return;
			}
			// A failed row update leaves the SoSite node untouched.
			if (!DbUpdate.updatesofang(name, module, domain, iscomm, sofang.domid))
			{
				MessageBox.Show("保存网站设置失败！请检查服务器状态！");
				return;
			}
			string id = sofang.domid.ToString();
			if (Sqlser.InXml("SoSite", "tableid", id))
			{
				// artid is read from the existing node before ModiXml replaces it, so the node
				// keeps its id.
				string xml = "<String name=\"artid\">" + Sqlser.IdXmlTable("SoSite", "tableid", id).DefaultView[0]["artid"] + "</String>";
				xml += "<String name=\"tableid\">" + id + "</String>";
				xml += "<String name=\"domname\">" + Utils.FilterXml(name) + "</String>";
				// module is written as typed; name goes through FilterXml and domain is stored
				// encrypted under url.
				xml += "<String name=\"module\">" + module + "</String>";
				xml += "<String name=\"url\">" + Utils.Encrypt(domain) + "</String>";
				// iscomm is kept only in the sofang row; the node has no element for it.
				Sqlser.ModiXml("SoSite", "tableid", id, xml);
			}
			MessageBox.Show("恭喜！保存网站设置成功！");
			retClick(sender, e);
		}

		/// <summary>
		/// sofhou shows the sofang panels again with the site list at its current page.
		/// </summary>
		private void retClick(object sender, EventArgs e)
		{
			// Called from Form_Load with the Load event's arguments, from the cancel button and
			// after a save.
			sofang.MyFrm.sofhou(sofang.curpage);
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
			this.Name = "modisof";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "modisof";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
