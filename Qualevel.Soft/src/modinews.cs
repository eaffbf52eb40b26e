/*
 * Edits or creates a news article in one form, switched by isadd. In edit mode Form_Load copies
 * the stored row into the title, Keyword, Descript, view, userid and type fields, and AddTable
 * uses them as the starting contents of its text boxes. In add mode those fields keep their empty
 * and zero defaults. A combo box attached on demand sets type. subClick then rereads the boxes by
 * name, validates, and inserts or updates. A missing row and a successful save both end in
 * retClick.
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
	/// Edits the news article whose id is WebSite.Curid; addnews is the same form with isadd set,
	/// which loads nothing and inserts instead.
	/// </summary>
	public class modinews : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		/// <summary>
		/// Read by Form_Load, AddTable and subClick. It must be set before Load fires, since
		/// nothing here changes it.
		/// </summary>
		protected bool isadd;
		private string title = "";
		private string Keyword = "";
		private string Descript = "";
		private string view = "";
		/// <summary>
		/// Author id from the stored row, which the update call passes back unchanged; add mode
		/// never reads it.
		/// </summary>
		private int userid;
		/// <summary>
		/// Category id. It is 0 until loaded or picked, and subClick refuses to save while it is
		/// not positive.
		/// </summary>
		private int type;

		public modinews()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			if (!isadd)
			{
				DataTable dt = Dataoper.IdTable(12, WebSite.Curid);
				if (dt.Rows.Count <= 0)
				{
					MessageBox.Show("您需要查看的信息不存在!");
					retClick(sender, e);
					return;
				}
				DataRowView dv = dt.DefaultView[0];
				title = dv["news_title"].ToString();
				Keyword = dv["news_Keyword"].ToString();
				Descript = dv["news_Descript"].ToString();
				view = dv["news_view"].ToString();
				// Numeric columns are converted through Utils.Maths before storing.
				userid = Utils.Maths(dv["news_userid"].ToString());
				type = Utils.Maths(dv["news_type"].ToString());
			}
			// The save button becomes AcceptButton, so Enter runs subClick. AddTable(5) places
			// this same button, so it must be created first.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			// Heights add up to 35+35+35+35+250+30 = 420 over 6 rows. The Percent row styles
			// repeat those numbers, including the 35 from InitializeComponent, so the rows share
			// space in the same ratio.
			int row = 1;
			int height = 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			tableLayoutPanel1.Controls.Add(AddTable(3), 0, row); row++; height += 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 250F));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0, row); row++; height += 250;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(5), 0, row); row++; height += 30;
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// 0 title, 1 headline and category picker, 2 keywords, 3 description, 4 article body,
		/// anything else the save/cancel bar.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 791;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			// No ColumnCount or Height is set before branching, so each branch sets both.
			if (types == 0)
			{
				tb.ColumnCount = 1;
				tb.Height = 35;
				tb.BackColor = Color.FromArgb(247, 247, 240);
				tb.Controls.Add(MyAdd.Addlabels(isadd ? "新闻录入" : "新闻修改"), 0, 0);
			}
			else if (types == 1)
			{
				tb.ColumnCount = 3;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("新闻标题:", 150, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("title", title, 360, 24, HorizontalAlignment.Left), 1, 0);
				// Shows the category name for type through Strtext.newstype, with TextBoxClick
				// passed as the handler. In add mode type is 0 here.
				tb.Controls.Add(MyAdd.AddTextBox("types", Strtext.newstype(type.ToString()), 120, 24, 3, TextBoxClick), 2, 0);
			}
			else if (types == 2)
			{
				tb.ColumnCount = 2;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("新闻关键字:", 150, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("Keyword", Keyword, 486, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == 3)
			{
				tb.ColumnCount = 2;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.newlabel("新闻描述:", 150, 35), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("Descript", Descript, 486, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == 4)
			{
				tb.ColumnCount = 2;
				tb.Height = 250;
				tb.Controls.Add(MyAdd.newlabel("新闻内容:", 150, 250), 0, 0);
				// The body box is named view, which is the key subClick reads it back by.
				tb.Controls.Add(MyAdd.AddTextBox("view", view, 486, 241), 1, 0);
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
			// Attaches a combo box inside the types box, filled from Xmldata's newsli table using
			// its id and newsli_name columns and wired to MyComboBox.
			if (((TextBox)sender).Name == "types")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("type", "id", "newsli_name", Xmldata.XmlTable("newsli"), MyComboBox));
			}
		}

		private void MyComboBox(object sender, EventArgs e)
		{
			if (((ComboBox)sender).Name == "type")
			{
				// Only the type field changes; the text shown in the types box is not rewritten
				// here.
				type = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}
		}

		private void subClick(object sender, EventArgs e)
		{
			// Values are reread from the controls by name, so the names given in AddTable must
			// match these keys.
			title = MyAdd.Request("title", tableLayoutPanel1);
			Keyword = MyAdd.Request("Keyword", tableLayoutPanel1);
			Descript = MyAdd.Request("Descript", tableLayoutPanel1);
			view = MyAdd.Request("view", tableLayoutPanel1);
			// The title must be non-empty and type positive. The permission needed is newart when
			// adding and newartmodi when editing, and state must be 3. Any failure shows the same
			// combined message.
			if (!Utils.isNull(title) && type > 0 && (isadd ? Struser.strperm.newart : Struser.strperm.newartmodi) && Struser.userinfo.state == 3)
			{
				// A new article is signed by the current user; an edited one keeps its author.
				bool isok = isadd ? DbInsert.Insertnewart(title, Keyword, Descript, view, Utils.myid, type)
					: DbUpdate.updatenewart(title, Keyword, Descript, view, userid, type, WebSite.Curid);
				// On failure the form stays open with the entered text intact.
				if (!isok)
				{
					MessageBox.Show("保存新闻失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！保存新闻成功！");
				retClick(sender, e);
			}
			else
			{
				MessageBox.Show("新闻标题、新闻类别不能为空，或者你没有权限编辑此模块内容！");
			}
		}

		/// <summary>
		/// Reshows the parent's panels 2 to 4 and reruns WebSite.MyPar.execution with
		/// WebSite.Curpage. It then clears, disposes and closes this form. Form_Load also ends here
		/// when the article is missing.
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
			this.Name = "modinews";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "modinews";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
