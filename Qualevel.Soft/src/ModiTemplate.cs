/*
 * Shows a form for adding or editing one site template. Form_Load reads the stored name, folder
 * and default flag into fields when editing, then stacks one child panel per row inside
 * tableLayoutPanel1. The default picker writes its choice back into isdefa. subClick reads the two
 * text boxes by name, checks input and rights, and writes through DbInsert or DbUpdate. Both a
 * successful save and cancel go through retClick, which shows the WebSite list panels again,
 * reloads the list and closes this form.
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
	/// Edits the site template whose id is WebSite.Curid (reached from both 修改 and 设为默认);
	/// AddTemplate is the same form with isadd set, which loads nothing, has no default picker
	/// and inserts instead.
	/// </summary>
	public class ModiTemplate : Form
	{
		/// <summary>
		/// Outer panel holding one child panel per row, with the title in row 0; subClick finds the
		/// name and folder boxes by searching it.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		protected bool isadd;
		/// <summary>
		/// Filled from the record to prefill the boxes, then replaced by the box text when saving.
		/// </summary>
		private string names = "";
		private string paths = "";
		/// <summary>
		/// 1 marks the default template and any other value shows as 待用模版; after loading, only
		/// MyComboBox changes it.
		/// </summary>
		private int isdefa;

		public ModiTemplate()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			if (!isadd)
			{
				DataTable dt = Dataoper.IdTable(18, WebSite.Curid);
				// A missing record is reported and the form is left at once; the return stops the
				// rows from being built on a form that retClick has already closed.
				if (dt.Rows.Count <= 0)
				{
					MessageBox.Show("您需要查看的信息不存在!");
					retClick(sender, e);
					return;
				}
				DataRowView dv = dt.DefaultView[0];
				names = dv["templa_name"].ToString();
				paths = dv["templa_paths"].ToString();
				isdefa = Utils.Maths(dv["templa_isdefa"].ToString());
			}
			// The button is made before the rows because the bar row added by AddTable(4) places
			// this same button; as AcceptButton it also saves on Enter.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			int row = 1;
			// Worked height when editing: 35 title + 35 name + 35 folder + 35 picker + 30 bar =
			// 170; when adding, the picker row is left out, giving 135.
			int height = 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, row); row++; height += 35;
			if (!isadd)
			{
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
				tableLayoutPanel1.Controls.Add(AddTable(3), 0, row); row++; height += 35;
			}
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0, row); row++; height += 30;
			// Row 0 already has its style from InitializeComponent, so only the rows after the
			// title add a style here.
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// 0 title, 1 name, 2 folder, 3 default picker, anything else the save/cancel bar.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 791;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			if (types == 0)
			{
				tb.ColumnCount = 1;
				tb.Height = 35;
				tb.BackColor = Color.FromArgb(247, 247, 240);
				tb.Controls.Add(MyAdd.Addlabels(isadd ? "网站模板录入" : "网站模板修改"), 0, 0);
			}
			else if (types == 1)
			{
				tb.ColumnCount = 2;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("模板名称:", 250, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("names", names, 266, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == 2)
			{
				tb.ColumnCount = 3;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("模板路径:", 250, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("paths", paths, 266, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("网站template目录下的文件夹名", 250, 35), 2, 0);
			}
			else if (types == 3)
			{
				tb.ColumnCount = 2;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("模板状态:", 250, 35), 0, 0);
				// The status box shows a label, not the number; clicking it opens the picker
				// through TextBoxClick.
				tb.Controls.Add(MyAdd.AddTextBox("isdefas", isdefa == 1 ? "默认模版" : "待用模版", 120, 24, 3, TextBoxClick), 1, 0);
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

		private void TextBoxClick(object sender, EventArgs e)
		{
			if (((TextBox)sender).Name == "isdefas")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("isdefa", new string[] { "0", "1" }, new string[] { "待用模版", "默认模版" }, MyComboBox));
			}
		}

		private void MyComboBox(object sender, EventArgs e)
		{
			if (((ComboBox)sender).Name == "isdefa")
			{
				isdefa = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
			}
		}

		private void subClick(object sender, EventArgs e)
		{
			names = MyAdd.Request("names", tableLayoutPanel1);
			paths = MyAdd.Request("paths", tableLayoutPanel1);
			// Saving needs both boxes filled, the add right (templa) or the edit right
			// (templamodi) depending on mode, and a signed-in user whose state is 3.
			if (!Utils.isNull(names) && !Utils.isNull(paths) && (isadd ? Struser.strperm.templa : Struser.strperm.templamodi) && Struser.userinfo.state == 3)
			{
				bool isok;
				if (isadd)
				{
					isok = DbInsert.Insertempla(names, paths);
				}
				else
				{
					// Only one template is the default: the others lose the flag first.
					if (isdefa == 1)
					{
						foreach (DataRow dr in Xmldata.XmlTable("templa", "[templa_isdefa]=1 and [id]<>" + WebSite.Curid).Rows)
						{
							DbUpdate.updatetempla(dr["templa_name"].ToString(), dr["templa_paths"].ToString(), 0, Utils.Maths(dr["id"].ToString()));
						}
					}
					// The current record is written last, so it is the one that keeps the default
					// flag.
					isok = DbUpdate.updatetempla(names, paths, isdefa, WebSite.Curid);
				}
				// On failure the form stays open, so what was typed is kept for another try.
				if (!isok)
				{
					MessageBox.Show("保存网站模板失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！保存网站模板成功！");
				retClick(sender, e);
			}
			else
			{
				MessageBox.Show("模板名称、模板路径不能为空，或者你没有权限编辑此模块内容！");
			}
		}

		private void retClick(object sender, EventArgs e)
		{
			WebSite.MyPar.tableLayoutPanel2.Visible = true;
			WebSite.MyPar.tableLayoutPanel3.Visible = true;
			WebSite.MyPar.tableLayoutPanel4.Visible = true;
			// Reloads the list at the page it was showing, so an edit shows up when the user
			// returns.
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
			this.Name = "ModiTemplate";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "ModiTemplate";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
