/*
 * Edits one job posting. Record loads row WebSite.Curid of table 23 into protected fields,
 * Form_Load builds one row panel per field with AddTable, and subClick reads the boxes back and
 * saves them. Record, Allowed and Save are virtual, so a subclass can change the data source, the
 * permission check or the storage while keeping this layout and flow. Gender and education come
 * from dropdowns that write straight into their fields. Every exit goes through retClick, which
 * restores the WebSite.MyPar screen and closes this form.
 */
namespace Qualevel.Soft
{
	using Qualevel.MyForm;
	using Qualevel.Common;
	using Qualevel.Data;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;

	public class moditalent : Form
	{
		private AddControl MyAdd = new AddControl();
		/// <summary>
		/// Protected so that overrides of Record and Save can fill and read the same values that
		/// AddTable shows and subClick collects.
		/// </summary>
		protected string name = "";
		protected string treat = "";
		protected string gender = "";
		protected string educat = "";
		protected string requests = "";
		protected string number = "";
		private IContainer components;

		private TableLayoutPanel tableLayoutPanel1;

		public moditalent()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}



		#region 窗口加载 创建系统界面Form_Load
		/// <summary>
		/// When no row matches, it shows a message, closes the form and returns false, which makes
		/// Form_Load stop before it builds any controls.
		/// </summary>
		protected virtual bool Record(object sender, EventArgs e)
		{
			DataTable dt = Dataoper.IdTable(23, WebSite.Curid);
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender, e);
				return false;
			}
			//创建控件窗口
			DataRowView rowView = dt.DefaultView[0];
			name = rowView["talent_name"].ToString();
			treat = rowView["talent_treat"].ToString();
			gender = rowView["talent_gender"].ToString();
			educat = rowView["talent_educat"].ToString();
			requests = rowView["talent_request"].ToString();
			number = rowView["talent_number"].ToString();
			return true;
		}
		private void Form_Load(object sender, EventArgs e)
		{
			if (!Record(sender, e)) return;

			//回车默认动作按钮

			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			///创建窗口标题
			this.tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			// c is the next row index and h the running height: 35 title + 35 + 35 + 35 + 120 for
			// requirements + 30 for buttons = 290.
			int c = 1;
			int h = 35;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			this.tableLayoutPanel1.Controls.Add(AddTable(1), 0, c);
			c++;
			h += 35;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			this.tableLayoutPanel1.Controls.Add(AddTable(2), 0, c);
			c++;
			h += 35;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			this.tableLayoutPanel1.Controls.Add(AddTable(3), 0, c);
			c++;
			h += 35;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120F));
			this.tableLayoutPanel1.Controls.Add(AddTable(4), 0, c);
			c++;
			h += 120;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			this.tableLayoutPanel1.Controls.Add(AddTable(5), 0, c);
			c++;
			h += 30;
			this.tableLayoutPanel1.RowCount = c;
			this.tableLayoutPanel1.Size = new Size(791, h);
		}
		#endregion

		#region 窗体布局
		/// <summary>
		/// Any type not matched below gets the save/cancel bar, which reuses the AcceptButton set
		/// in Form_Load, so that button must be assigned before row 5 is built.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{

			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
			tableLayoutPanel.Width = 791;
			tableLayoutPanel.Margin = new Padding(0);
			tableLayoutPanel.Padding = new Padding(0);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			if (types == 0)
			{
				//窗口标题栏
				tableLayoutPanel.ColumnCount = 1;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.BackColor = Color.FromArgb(247, 247, 240);
				tableLayoutPanel.Controls.Add(MyAdd.Addlabels("公告录入"), 0, 0);
			}
			else if (types == 1)
			{
				tableLayoutPanel.ColumnCount = 2;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("职位名称:", 220, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("name", name, 316, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == 2)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("待遇:", 220, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("treat", treat, 190, 24, HorizontalAlignment.Left), 1, 0);
				// A click calls TextBoxClick, which attaches the education dropdown; subClick
				// never reads this box's text.
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("educats", educat, 120, 24, 3, TextBoxClick), 2, 0);
			}
			else if (types == 3)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("招聘人数:", 220, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("number", number, 190, 24, HorizontalAlignment.Left), 1, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("genders", gender, 120, 24, 3, TextBoxClick), 2, 0);
			}
			else if (types == 4)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 120;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("其他要求:", 220, 120), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("requests", requests, 316, 111), 1, 0);
			}
			else
			{
				tableLayoutPanel.ColumnCount = 4;
				tableLayoutPanel.Height = 30;
				tableLayoutPanel.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
				tableLayoutPanel.Controls.Add((Control)this.AcceptButton, 1, 0);
				tableLayoutPanel.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
				tableLayoutPanel.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
			}
			return tableLayoutPanel;
		}
		#endregion

		#region 按键动作 TextBoxClick
		private void TextBoxClick(object sender, EventArgs e)
		{
			// Each click adds a new ComboBox inside the box; the display and value arrays are
			// identical, so the stored value is the text shown.
			if (((TextBox)sender).Name == "genders")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("gender", new string[] { "不限", "男", "女" }, new string[] { "不限", "男", "女" }, MyComboBox));
			}
			if (((TextBox)sender).Name == "educats")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("educat", new string[] { "不限", "高中", "大专", "本科", "本科以上" }, new string[] { "不限", "高中", "大专", "本科", "本科以上" }, MyComboBox));
			}
		}
		#endregion

		#region 下拉选项修改结果 MyComboBox
		private void MyComboBox(object sender, EventArgs e)
		{
			if (((ComboBox)sender).Name == "gender")
			{
				// selectValue goes straight into the field that Save passes to updatetalent.
				gender = ((ComValue)((ComboBox)sender).SelectedItem).selectValue;
			}
			if (((ComboBox)sender).Name == "educat")
			{
				educat = ((ComValue)((ComboBox)sender).SelectedItem).selectValue;
			}
		}
		#endregion

		#region 按钮事件 subClick
		private void subClick(object sender, EventArgs e)
		{

			// gender and educat are not read here; they keep the loaded value unless a dropdown
			// changed them.
			name = MyAdd.Request("name", this.tableLayoutPanel1);
			requests = MyAdd.Request("requests", this.tableLayoutPanel1);
			treat = MyAdd.Request("treat", this.tableLayoutPanel1);
			number = MyAdd.Request("number", this.tableLayoutPanel1);

			// Name and headcount must be non-empty, and the user needs Allowed() (talentmodi here) and state 3. Pay
			// and requirements may be empty.
			if (!Utils.isNull(name) && !Utils.isNull(number) && Allowed() && Struser.userinfo.state == 3)
			{
				bool isMe = Save();
				// A failed save leaves the form open with its edits; success returns through
				// retClick.
				if (!isMe)
				{
					MessageBox.Show("数据保存失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！数据保存成功！");
				retClick(sender, e);
			}
			else
			{
				MessageBox.Show("所以字段都不能为空，或者你没有权限添加此模块内容！");
			}
		}
		protected virtual bool Allowed() { return Struser.strperm.talentmodi; }
		/// <summary>
		/// Writes the current fields to row WebSite.Curid and reports success.
		/// </summary>
		protected virtual bool Save() { return DbUpdate.updatetalent(name, treat, gender, educat, requests, number, WebSite.Curid); }
		#endregion

		#region 按钮事件 retClick
		/// <summary>
		/// Shows panels 2 to 4 of WebSite.MyPar again, reloads WebSite.Curpage, then empties and
		/// disposes this form.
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
		#endregion

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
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
			// 
			// moditalent
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new Size(794, 475);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Location = new Point(3, 95);
			this.Name = "moditalent";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "moditalent";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
