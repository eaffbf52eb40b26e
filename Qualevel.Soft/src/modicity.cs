/*
 * Edits one city record in a borderless form. Form_Load loads the row picked by Utils.Module and
 * Utils.artid into fields, and AddTable builds one row panel per field. The dropdown and map
 * handlers change those fields or the text boxes, and subClick reads the boxes back and writes
 * them through DbUpdate.updatecityes. Saving, cancelling and a missing record all leave through
 * retClick.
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
	using System.Reflection;

	public class modicity : Form
	{
		/// <summary>
		/// Creates every dynamic control and later finds it again by name with Request and ReqCon,
		/// so the names given in AddTable must match the names read in subClick and bzdt.
		/// </summary>
		private AddControl MyAdd = new AddControl();
		private string name = "";
		private string provinces = "";
		/// <summary>
		/// Holds city_list; it is never read back from a text box, and only Form_Load and
		/// MyComboBox set it.
		/// </summary>
		private int list = 0;
		/// <summary>
		/// bzClick builds the map URL from these fields rather than the text boxes, so coordinates
		/// typed but not yet saved are not sent to the map.
		/// </summary>
		private int lng = 0;
		private int lat = 0;
		private IContainer components;

		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Panel panel1;
		private Button button1;

		public modicity()
		{
			this.InitializeComponent();
		}



		#region 窗口加载 创建系统界面Form_Load
		private void Form_Load(object sender, EventArgs e)
		{
			// On an empty result, retClick closes the form, and the return stops the code below
			// from indexing a row that does not exist.
			DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender, e);
				return;
			}
			//创建控件窗口
			DataRowView rowView = dt.DefaultView[0];
			name = rowView["city_name"].ToString();
			provinces = rowView["city_provinces"].ToString();
			// int.Parse throws on an empty or non-integer value, so these three columns must hold
			// whole numbers.
			list = int.Parse(rowView["city_list"].ToString());
			lng = int.Parse(rowView["city_lng"].ToString());
			lat = int.Parse(rowView["city_lat"].ToString());

			//回车默认动作按钮

			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			///创建窗口标题
			this.tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			// c is the next free row and h the running height; the designer row holds the title,
			// so for example 35 + 35 + 35 + 35 + 30 = 170 becomes the panel height.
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
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			// Row 5 reuses this.AcceptButton, so the button must be assigned above first; type 4
			// is used only by bzClick.
			this.tableLayoutPanel1.Controls.Add(AddTable(5), 0, c);
			c++;
			h += 30;
			this.tableLayoutPanel1.RowCount = c;
			this.tableLayoutPanel1.Size = new Size(791, h);
		}
		#endregion

		#region 窗体布局
		/// <summary>
		/// Any type not matched below gets the save/cancel bar.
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
				tableLayoutPanel.Controls.Add(MyAdd.Addlabels("城市信息修改"), 0, 0);
			}
			else if (types == 1)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("所在省名:", 270, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("provinces", provinces, 120, 24, HorizontalAlignment.Left), 1, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("lists", Strtext.cityname(list), 120, 24, 3, TextBoxClick), 2, 0);
			}
			else if (types == 2)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("地图位置:", 270, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("lat", lat.ToString(), 120, 24, HorizontalAlignment.Left), 1, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("lng", lng.ToString(), 120, 24, HorizontalAlignment.Left), 2, 0);
			}
			else if (types == 3)
			{
				tableLayoutPanel.ColumnCount = 3;
				tableLayoutPanel.Height = 35;
				tableLayoutPanel.Controls.Add(MyAdd.newlabel("城镇名称:", 270, 35), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.AddTextBox("name", name, 246, 24, HorizontalAlignment.Left), 1, 0);
			}
			else if (types == 4)
			{
				tableLayoutPanel.Width = 507;
				tableLayoutPanel.Height = 30;
				tableLayoutPanel.ColumnCount = 2;
				tableLayoutPanel.Controls.Add(MyAdd.Addlabel("", 225, 30), 0, 0);
				tableLayoutPanel.Controls.Add(MyAdd.Addbutton("ret", "确定", 50, 25, 3, bzdt), 1, 0);
			}
			else
			{
				tableLayoutPanel.ColumnCount = 4;
				tableLayoutPanel.Height = 30;
				tableLayoutPanel.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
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
			// Attaches a ComboBox named "list" inside the clicked box, filled from cityes rows
			// where city_list is 0; its change event goes to MyComboBox.
			if (((TextBox)sender).Name == "lists")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("list", "id", "city_name", Xmldata.XmlTable("cityes", "[city_list]=0"), MyComboBox));
			}
		}
		#endregion

		#region 下拉选项修改结果 MyComboBox
		private void MyComboBox(object sender, EventArgs e)
		{
			if (((ComboBox)sender).Name == "list")
			{
				// Only the field changes here, and subClick passes it to updatecityes.
				list = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}

		}
		#endregion

		#region 按钮事件 subClick
		private void subClick(object sender, EventArgs e)
		{
			lng = Utils.Maths(MyAdd.Request("lng", this.tableLayoutPanel1));
			lat = Utils.Maths(MyAdd.Request("lat", this.tableLayoutPanel1));
			name = MyAdd.Request("name", this.tableLayoutPanel1);
			provinces = MyAdd.Request("provinces", this.tableLayoutPanel1);

			// A failed check shows one message for all the conditions and keeps the edits on
			// screen.
			if (!Utils.isNull(name) && !Utils.isNull(provinces) && Struser.userinfo.state == 3 && Struser.strperm.citymodi)
			{
				bool isMe = DbUpdate.updatecityes(name, provinces, list, lng, lat, Utils.artid);
				if (!isMe)
				{
					MessageBox.Show("信息保存失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！信息保存成功！");
				retClick(sender, e);
			}
			else
			{
				MessageBox.Show("省名和城镇名称不能为空，或者你没有权限修改此模块内容！");
			}

		}
		#endregion

		#region 按钮事件 retClick
		/// <summary>
		/// Shows the three panels of main.MyPar again, reloads Utils.Mypage, then empties and
		/// disposes this form.
		/// </summary>
		private void retClick(object sender, EventArgs e)
		{
			main.MyPar.tableLayoutPanel1.Visible = true;
			main.MyPar.tableLayoutPanel2.Visible = true;
			main.MyPar.tableLayoutPanel3.Visible = true;
			main.MyPar.execution(Utils.Mypage);
			this.Controls.Clear();
			base.Dispose();
			this.Close();
		}
		#endregion

		/// <summary>
		/// Rebuilds the panel on each click, so only one "webb" control exists. The URL carries the
		/// stored lat and lng, plus the city centre from Struser.City.
		/// </summary>
		private void bzClick(object sender, EventArgs e)
		{
			tableLayoutPanel2.Visible = true;
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Controls.Add(MyAdd.AddWeb("webb", Utils.TechSupport + "/map/ckditu.aspx?curlat=" + lat + "&curlng=" + lng + "&conlat=" + Struser.City.lat + "&conlng=" + Struser.City.lng + "&city=" + Struser.City.namepy + "", 507, 360, false, true), 0, 0);
			tableLayoutPanel2.Controls.Add(AddTable(4), 0, 1);

		}

		private void bzdt(object sender, EventArgs e)
		{
			// Copies coordinates only when the page title matches; otherwise the panel is just
			// hidden.
			if ((MyAdd.ReqCon("webb", tableLayoutPanel2) as WebBrowser).Document.Title == "地图标注")
			{
				mshtml.IHTMLDocument2 doc = (MyAdd.ReqCon("webb", tableLayoutPanel2) as WebBrowser).Document.DomDocument as mshtml.IHTMLDocument2;
				mshtml.IHTMLWindow2 wind = doc.parentWindow;
				Type t = wind.GetType();
				// Reads lat and lng as script properties of the page window through late-bound
				// InvokeMember.
				object baseURL = t.InvokeMember("lat", BindingFlags.GetProperty, null, wind, new object[0]);
				object Referer = t.InvokeMember("lng", BindingFlags.GetProperty, null, wind, new object[0]);

				// Only the boxes change here; the fields update when subClick reads them.
				MyAdd.ReqCon("lat", tableLayoutPanel1).Text = baseURL.ToString();
				MyAdd.ReqCon("lng", tableLayoutPanel1).Text = Referer.ToString();
			}
			tableLayoutPanel2.Visible = false;
		}


		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 35);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Location = new System.Drawing.Point(137, 36);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 91.77378F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.226221F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(507, 390);
			this.tableLayoutPanel2.TabIndex = 5;
			this.tableLayoutPanel2.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Location = new System.Drawing.Point(688, 485);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(103, 30);
			this.panel1.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(25, 3);
			this.button1.Margin = new System.Windows.Forms.Padding(0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "标注地图";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.bzClick);
			// 
			// modicity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794, 515);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(25, 104);
			this.Name = "modicity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "modicity";
			this.Load += new System.EventHandler(this.Form_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion
	}
}
