/*
 * Reads the signed-in user's CheckInfo node by Utils.myid, shows user name, password and phone in
 * a four-row form, and on save writes the node back before starting a new account check. An empty
 * artid marks a user with no node yet, so subClick adds one instead of modifying it. The password
 * is never shown: the field holds the stored value, and the box replaces it only when filled.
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
	/// 帐号设置 of the posting and search windows: the web site account that Checkset sends to the
	/// licence server, kept in the user's CheckInfo node. Like siteset it stays open after saving;
	/// the host's menu items close it.
	/// </summary>
	public class usereg : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private AddControl MyAdd = new AddControl();
		/// <summary>
		/// Empty until a CheckInfo node exists; subClick uses it to choose between adding and
		/// modifying.
		/// </summary>
		private string artid = "";
		private string username = "";
		private string password = "";
		private string tel = "";

		public usereg()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			// Sqlser decrypts the stored password on reading.
			DataTable dt = Sqlser.IdXmlTable("CheckInfo", "myid", Utils.myid.ToString());
			// With no node, every field stays empty, so the form opens blank.
			if (dt.Rows.Count > 0)
			{
				DataRowView dv = dt.DefaultView[0];
				artid = dv["artid"].ToString();
				username = dv["username"].ToString();
				password = dv["password"].ToString();
				tel = dv["tel"].ToString();
			}
			// Built before the rows because the last row places this.AcceptButton; there is no
			// cancel button.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 70, 25, 3, subClick);
			tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
			int row = 1;
			int height = 35;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(3), 0, row); row++; height += 30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0, row); row++; height += 30;
			// Five rows, 0 to 4, and a height of 35 + 4 × 30 = 155.
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(790, height);
		}

		/// <summary>
		/// 0 title, 1 user name, 2 password, 3 phone, anything else the save button.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel tb = new TableLayoutPanel();
			tb.Width = 790;
			tb.Height = 30;
			tb.Margin = new Padding(0);
			tb.Padding = new Padding(0);
			tb.Dock = DockStyle.Fill;
			tb.BackColor = Color.FromArgb(247, 247, 240);
			tb.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			tb.ColumnCount = 3;
			if (types == 0)
			{
				tb.ColumnCount = 1;
				tb.Height = 35;
				tb.Controls.Add(MyAdd.Addlabels("帐号设置"), 0, 0);
			}
			else if (types == 1)
			{
				tb.Controls.Add(MyAdd.newlabel("用户名:", 100, 30), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("username", username, 180, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("您在官方网站注册的企业帐户", 500, 30), 2, 0);
			}
			else if (types == 2)
			{
				tb.Controls.Add(MyAdd.newlabel("密码:", 100, 30), 0, 0);
				// Like siteset's FTP password, the box starts empty and an empty box keeps the
				// stored password.
				tb.Controls.Add(MyAdd.AddTextBox("password", "", 180, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("不修改请留空", 500, 30), 2, 0);
			}
			else if (types == 3)
			{
				tb.Controls.Add(MyAdd.newlabel("手机号码:", 100, 30), 0, 0);
				tb.Controls.Add(MyAdd.AddTextBox("tel", tel, 180, 24, HorizontalAlignment.Left), 1, 0);
				tb.Controls.Add(MyAdd.Addlabel("必须与您注册时的手机号码一致", 500, 30), 2, 0);
			}
			else
			{
				tb.ColumnCount = 2;
				tb.Controls.Add(MyAdd.Addlabel("", 300, 30), 0, 0);
				tb.Controls.Add((Control)this.AcceptButton, 1, 0);
			}
			return tb;
		}

		private void subClick(object sender, EventArgs e)
		{
			username = MyAdd.Request("username", tableLayoutPanel1);
			tel = MyAdd.Request("tel", tableLayoutPanel1);
			// The box is read twice; a blank box leaves password as loaded.
			if (!Utils.isNull(MyAdd.Request("password", tableLayoutPanel1)))
			{
				password = MyAdd.Request("password", tableLayoutPanel1);
			}
			// On a first save password is still empty, so a blank password box is rejected here.
			if (Utils.isNull(username) || Utils.isNull(password) || Utils.isNull(tel))
			{
				MessageBox.Show("用户名、密码、手机号码不能为空！");
				return;
			}
			// myid is written so the node can be found again by IdXmlTable and ModiXml.
			string xml = "<String name=\"myid\">" + Utils.myid + "</String>";
			xml += "<String name=\"username\">" + Utils.FilterXml(username) + "</String>";
			// The password is stored encrypted; user name and phone go through FilterXml.
			xml += "<String name=\"password\">" + Utils.Encrypt(password) + "</String>";
			xml += "<String name=\"tel\">" + Utils.FilterXml(tel) + "</String>";
			if (Utils.isNull(artid))
			{
				// After adding, the new node's artid is read back so that a second save in this
				// still-open form takes the modify path instead of adding another node.
				Sqlser.AddXml("CheckInfo", xml);
				artid = Sqlser.IdXmlTable("CheckInfo", "myid", Utils.myid.ToString()).DefaultView[0]["artid"].ToString();
			}
			else
			{
				// ModiXml replaces the whole node, so its artid is written back first.
				Sqlser.ModiXml("CheckInfo", "myid", Utils.myid.ToString(), "<String name=\"artid\">" + artid + "</String>" + xml);
			}
			// The account is verified again in the background; the posting and search flags
			// follow the licence server's answer.
			new Checkset().chkset();
			// The form stays open; the message only says the check has begun.
			MessageBox.Show("恭喜！保存帐号成功！系统正在重新验证您的帐号。");
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.SuspendLayout();
			this.tableLayoutPanel1.BackColor = Color.White;
			this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new Point(2, 1);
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
			this.Name = "usereg";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "usereg";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
	}
}
