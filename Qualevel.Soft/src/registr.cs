/*
 * Runs a borderless activation window that collects a registration code, a data key and SQL Server
 * connection details, then prepares the database for the rest of the program. reg_Load builds a
 * one-column table of input rows; subClick reads them back by control name, checks the table-name
 * prefix and the required fields, and tests the connection with isConn. On success it shows a
 * progress view and opens a verification page in a WebBrowser, while a timer calls ListTick, which
 * uses WebNav to wait until the page stops changing and then reads its text. A page reading "true"
 * makes WebSet create any missing tables, seed them when the admins table is empty, and store the
 * entered values under the current user's registry key. The entered values pass between these
 * steps in shared fields, so subClick must read them before isConn and WebSet use them.
 */
#region +using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Microsoft.Win32;
using Qualevel.MyForm;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
#endregion

namespace Qualevel.Soft
{
	/// <summary>
	/// Activation form. All state shared by the button click, the timer ticks and the database step
	/// is kept in private fields, so one instance handles one activation attempt at a time.
	/// </summary>
	public class registr : System.Windows.Forms.Form
	{

		#region +ATTRIBUTE
		FormUi fu = new FormUi();
		/// <summary>
		/// Builds the text boxes, buttons, browser and timer, and later finds the text boxes again
		/// by the names given to them. Request looks those names up inside tableLayoutPanel1, so
		/// the lookup only works while the input rows are still in that panel.
		/// </summary>
		AddControl MyAdd = new AddControl();
		/// <summary>
		/// Filled by subClick on every click, then read by isConn and WebSet to build the
		/// connection string and the SQL text, and finally written to the registry by WebSet.
		/// </summary>
		string regcode = "", strkey = "", dataip = "", dataname = "", username = "", userpass = "", prefix = "";
		#endregion
		/// <summary>
		/// Designer container. Nothing is ever added to it here, so it stays null and Dispose skips
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		/// <summary>
		/// Holds the input rows at first, then the progress view, then the final message. Its
		/// controls are cleared and replaced twice during a successful activation.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Assigned only in subClick. The timer that leads to WebNav is started after this
		/// assignment, so WebNav never reads it before it is set.
		/// </summary>
		private WebBrowser Curweb;
		#region +FORM CONSTRUCT
		/// <summary>
		/// Only the designer layout is built here. The input rows are added later in reg_Load, when
		/// the form first loads.
		/// </summary>
		public registr()
		{
			InitializeComponent();
		}
		#endregion
		#region +REG PAGE LOAD
		/// <summary>
		/// Standard designer disposal. components is always null in this form, so only the base
		/// disposal does any work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. tableLayoutPanel1 starts at 200 by 20 at (30, 50), and reg_Load resizes
		/// it. label1 sits in the top-right corner of the 585 by 450 client area, because 540 plus
		/// its width of 45 is 585. It serves as the close button through its Click and hover
		/// handlers. FormBorderStyle None removes the system frame, so this label is the window's
		/// only built-in way to close.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(30, 50);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 20);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(540, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 27);
			this.label1.TabIndex = 1;
			this.label1.MouseLeave += new System.EventHandler(this.outclose);
			this.label1.Click += new System.EventHandler(this.ThisClose);
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mclose);
			// 
			// registr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::Qualevel.Soft.Properties.Resources.reg;
			this.ClientSize = new System.Drawing.Size(585, 450);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "registr";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "软件激活";
			this.Load += new System.EventHandler(this.reg_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Load handler that finishes the window and fills tableLayoutPanel1 with its rows. It runs
		/// once per form instance.
		/// </summary>
		private void reg_Load(object sender, EventArgs e)
        {
			// The FormMove object is built with this form and is not kept in a field.
			new FormMove(this);
			fu._setRoundRadius = 3;
			this.Region=fu.Round(this.Width, this.Height);
			// label1 starts with the same image that outclose restores, so hovering and leaving
			// switch between the two resources.
			label1.BackgroundImage = Properties.Resources.regmov;
			// Setting AcceptButton makes Enter anywhere in the form click this button. Its handler
			// is subClick, the same handler as the confirm button in the input rows.
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
			// Row 0 holds the header from AddTable(1). The rows after it are placed at the index
			// kept in htr.
			tableLayoutPanel1.Controls.Add(AddTable(1), 0, 0);
			// htr is the next free row index and ptr is the running height in pixels. ptr starts
			// at 35 to count the header row already added.
			int htr = 1;
			int ptr = 35;
			// Every row added here is 40 high except the footer, which is 35. ptr grows by the
			// height of each row just placed, so it stays equal to the total height.
			tableLayoutPanel1.Controls.Add(AddTable(2), 0, htr); htr++; ptr += 40;	
            tableLayoutPanel1.Controls.Add(AddTable(4), 0, htr); htr++; ptr += 40;	
            tableLayoutPanel1.Controls.Add(AddTable(5), 0, htr); htr++; ptr += 40;	
            tableLayoutPanel1.Controls.Add(AddTable(6), 0, htr); htr++; ptr += 40;	
            tableLayoutPanel1.Controls.Add(AddTable(7), 0, htr); htr++; ptr += 40;
            tableLayoutPanel1.Controls.Add(AddTable(8), 0, htr); htr++; ptr += 40;	
            tableLayoutPanel1.Controls.Add(AddTable(9), 0, htr); htr++; ptr += 40;	
            // AddTable(0) matches none of the numbered branches and takes the last one, which
            // builds the row with the confirm button.
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, htr); htr++; ptr += 40;
			// Footer row. After it, htr is 1 + 9 = 10 and ptr is 35 + 8 × 40 + 35 = 390.
			tableLayoutPanel1.Controls.Add(AddTable(10),0, htr); htr++; ptr += 35;
            // Sets RowCount to the 10 rows actually used, matching the row indexes 0 to 9 passed
            // above.
            tableLayoutPanel1.RowCount = htr;
			// The height of 390 equals the sum of the row heights, and the width of 525 matches
			// the header and footer labels, so every row fits.
			tableLayoutPanel1.Size = new Size(525, ptr);
        }
		#region +OTHER Function
		/// <summary>
		/// Ends the whole application, not just this form. This is label1's Click handler, so
		/// closing the activation window this way quits the program.
		/// </summary>
		private void ThisClose(object sender, EventArgs e)
		{
			Application.Exit(); //退出程序
		}
		/// <summary>
		/// Hover handler for label1 that swaps in the highlighted image. The cast assumes it is
		/// attached only to a Label.
		/// </summary>
		private void mclose(object sender, MouseEventArgs e)//鼠标移上
		{
			Label la = (Label)sender;
			la.BackgroundImage = Properties.Resources.regcol;
		}
		/// <summary>
		/// Restores label1's normal image when the pointer leaves it.
		/// </summary>
		private void outclose(object sender, EventArgs e)//鼠标移开
		{
			Label la = (Label)sender;
			la.BackgroundImage = Properties.Resources.regmov;
		}
		/// <summary>
		/// Builds one input row as its own TableLayoutPanel, chosen by types: 1 is the header, 2
		/// the registration code with a link, 3 to 9 a caption, a text box and a hint each, and 10
		/// the footer. Any other value gives the row with the confirm button. Dock Fill makes each
		/// row take the size of its cell once it is added to tableLayoutPanel1, so the fixed Width
		/// set here does not decide the final width.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
            TableLayoutPanel la = new TableLayoutPanel();
			la.Width =791;
			la.Margin = new Padding(0);
			la.Padding = new Padding(0);
			la.Dock = DockStyle.Fill;
			la.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			// Single-column header row. Its height of 35 matches the 35 that reg_Load starts its
			// height count with.
			if (types == 1)
			{
				la.ColumnCount = 1;
				la.Height	   = 35;
				la.Controls.Add(Addlabel("激活前请确认已有数据库(存储、管理数据的仓库)", 525, 30), 0,0);
			}
            else if (types == 2)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("注 册 码:", 90, 30), 0,0);
				// The name in the first argument is the key that subClick later passes to
				// MyAdd.Request. If a name changes here, it must change there as well.
				la.Controls.Add(MyAdd.AddTextBox("regcode", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				// Link-style label. Clicking it runs LinkClick, which opens the registration-code
				// page.
				la.Controls.Add(Addlabel("免费获取注册码", 89, 30, LinkClick), 2,0);
			}
            else if(types == 3)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("软件模式:", 90, 30), 0,0);
				la.Controls.Add(MyAdd.AddTextBox("pattern", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				la.Controls.Add(Addlabel("加密关键数据时使用,一个公司统一一个密钥\r\n请妥善保管!若密钥错误打开数据则会是乱码", 270, 30), 2,0);
			}
            else if (types == 4)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("数据密钥:", 90, 30), 0,0);
				// The data key entered here is one of the required fields, and WebSet writes it to
				// the registry with the other values. It takes no part in the database setup done
				// by this form.
				la.Controls.Add(MyAdd.AddTextBox("strkey", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				la.Controls.Add(Addlabel("加密关键数据时使用,一个公司统一一个密钥\r\n请妥善保管!若密钥错误打开数据则会是乱码", 270, 30), 2,0);
			}
            else if (types == 5)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("数据库IP:", 90, 30), 0,0);
				// The entered address becomes the DataSource of the connection string in isConn
				// and WebSet. It is also sent in the verification page address.
				la.Controls.Add(MyAdd.AddTextBox("dataip", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				la.Controls.Add(Addlabel("数据存储地址,请自行购买!软件采用B/S模式\r\n公司统一一个数据库,可在本机或局域网内架设", 270, 30), 2,0);
			}
            else if (types == 6)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("数据库名:", 90, 30), 0,0);
				la.Controls.Add(MyAdd.AddTextBox("dataname", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				la.Controls.Add(Addlabel("软件支持SQL2000/SQL2005", 270, 30), 2,0);
			}
			else if (types == 7)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("数据库用户名:", 90, 30), 0,0);
				la.Controls.Add(MyAdd.AddTextBox("username", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				// The empty 90-wide label fills the third column, so this row keeps the same
				// three-cell layout as the rows around it.
				la.Controls.Add(Addlabel("", 90, 30), 2,0);
			}
            else if (types == 8)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("数据库密码:", 90, 30), 0,0);
				// Passed on unchanged as the Password of the connection string.
				la.Controls.Add(MyAdd.AddTextBox("userpass", "", 163, 24, HorizontalAlignment.Left), 1,0);	
				la.Controls.Add(Addlabel("", 90, 30), 2,0);
			}
            else if (types == 9)
			{
				la.ColumnCount = 3;
				la.Height = 40;
				la.Controls.Add(newlabel("表名前缀:", 90, 30), 0,0);
				// The only text box with a starting value. Clearing it is still accepted, because
				// subClick's pattern allows an empty prefix and the prefix is not one of the
				// required fields.
				la.Controls.Add(MyAdd.AddTextBox("prefix", "lscxc_", 163, 24, HorizontalAlignment.Left), 1, 0);
				la.Controls.Add(Addlabel("如无必要，请勿更改", 260, 30), 2, 0);
			}
			else if (types == 10)
			{
				la.ColumnCount = 1;
				la.Height = 35;
				// Footer row, 35 high. It is the final 35 in reg_Load's height count.
				la.Controls.Add(Addlabel("若安装过程中遇到任何疑难，可致电012-3456789，或加QQ:12345678咨询！", 525, 30), 0, 0);
			}

			else
			{
				// Fallback row for any other types value; reg_Load reaches it with 0. The empty
				// 120-wide label in column 0 pushes the confirm button to the right. Clicking the
				// button runs subClick.
				la.ColumnCount = 4;
				la.Height = 40;
				la.Controls.Add(Addlabel("", 120, 30), 0,0);
				la.Controls.Add(MyAdd.Addbutton("sub", "确认",100,25,3, subClick), 1,0);
			}
			return la;
		}
		/// <summary>
		/// Caption label for the first column of a row. The text is right-aligned, so each caption
		/// ends next to its text box.
		/// </summary>
		private Label newlabel(string text,int width,int height)
		{
			Label la	=new Label();
			la.Text		=text;
			la.Width	=width;
			la.Height	=height;
			la.Margin	=new Padding (0) ;
			la.Padding	=new Padding (0) ;
			la.TextAlign=ContentAlignment.MiddleRight;
			return la;
		}
		/// <summary>
		/// Plain left-aligned label used for hints, spacers and messages. It has no event handlers.
		/// </summary>
		private Label Addlabel(string text,int width,int height)
		{
			Label la	=new Label();
			la.Text		=text;
			la.Width	=width;
			la.Height	=height;
			la.Margin	=new Padding (0) ;
			la.Padding	=new Padding (0) ;
			la.TextAlign=ContentAlignment.MiddleLeft;
			return la;
		}
		/// <summary>
		/// Link-style label with blue text and a hand cursor, underlined while the pointer is over
		/// it through mdk and outdk. Passing a null handler still gives the link look, just without
		/// a click action.
		/// </summary>
		private Label Addlabel(string text,int width,int height,MouseEventHandler myevent)
		{
			Label la = new Label();
			la.Text = text;
			la.Width = width;
			la.Height = height;
			la.Margin = new Padding(0);
			la.Padding = new Padding(0);
			la.TextAlign = ContentAlignment.MiddleLeft;
			// LinkClick takes EventArgs but still fits MouseEventHandler. Delegate parameter
			// variance allows a method with a less specific argument type.
			if (myevent != null){la.MouseClick += new MouseEventHandler(myevent);}  
			la.MouseLeave += new EventHandler(this.outdk);
			la.MouseMove += new MouseEventHandler(this.mdk);
			la.ForeColor=Color.DodgerBlue;
			la.Cursor = Cursors.Hand;
			return la;
		}
		private void mdk(object sender, MouseEventArgs e)//鼠标移上
		{
			Label la = (Label)sender;
			// Replaces the whole Font to turn the underline on. outdk sets back the same face,
			// size and charset without it, so only the style differs between the two states.
			la.Font = new Font("宋体", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
		}
		private void outdk(object sender, EventArgs e)//鼠标移开
		{
			Label la = (Label)sender;
			la.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
		}
		#endregion
		#region +Details
		/// <summary>
		/// Builds the registration page address from Utils.TechSupport and hands it to
		/// Process.Start, which opens it with the system's default handler.
		/// </summary>
		private void LinkClick(object sender,EventArgs e)
		{
			System.Diagnostics.Process.Start(Utils.TechSupport + "/manage/reg.aspx");
		}
		/// <summary>
		/// Handles both the confirm button and the Enter key. It reads all inputs, rejects a bad
		/// prefix, requires six fields, tests the database connection, and only then starts the
		/// online check. Each failed check shows a message and leaves the inputs on screen for
		/// another try.
		/// </summary>
		private void subClick(object sender, EventArgs e)
		{
			// Each value is looked up by the name given to its text box in AddTable. Every click
			// refreshes all seven fields.
			regcode		= MyAdd.Request("regcode", tableLayoutPanel1);
			strkey		= MyAdd.Request("strkey",tableLayoutPanel1);
            dataip      = MyAdd.Request("dataip", tableLayoutPanel1);
            dataname	= MyAdd.Request("dataname",tableLayoutPanel1);
            username	= MyAdd.Request("username", tableLayoutPanel1);
            userpass	= MyAdd.Request("userpass", tableLayoutPanel1);
            prefix		= MyAdd.Request("prefix",tableLayoutPanel1);
			// WebSet puts the prefix straight into table names and SQL text, so only letters,
			// digits and underscores are accepted: "lscxc_" passes, "a b" and "x;" do not. A null
			// value is tested as empty, and the * in the pattern also lets an empty prefix
			// through.
			if (!Regex.IsMatch(prefix ?? "", "^[A-Za-z0-9_]*$"))
			{
				MessageBox.Show("表名前缀只能包含字母、数字和下划线！");
				return;
			}
			// The prefix is not in this list. An empty prefix is therefore allowed, and the tables
			// are then created under their bare names.
			if (!Utils.isNull(regcode) && !Utils.isNull(strkey) && !Utils.isNull(dataip) && !Utils.isNull(dataname) && !Utils.isNull(username) && !Utils.isNull(userpass))
			{
				// The connection is tested before the form changes, so bad connection details are
				// reported while the input rows are still visible.
				if (isConn())
				{
					// Switches tableLayoutPanel1 to the progress view. The width of 452 matches
					// both the message label and the picture strip placed in its two rows.
					tableLayoutPanel1.Controls.Clear();
					tableLayoutPanel1.Width = 452;
					tableLayoutPanel1.Height = 40;
					tableLayoutPanel1.RowCount = 2;
					tableLayoutPanel1.ColumnCount = 1;
					tableLayoutPanel1.Location = new Point(65, 60);
					// The message goes in row 0 and the picture strip in row 1 of the two rows set
					// above.
					tableLayoutPanel1.Controls.Add(Addlabel("正在为你安装组件，整个过程可能需要几分钟，请耐心等待！！", 452, 20), 0, 0);
					tableLayoutPanel1.Controls.Add(PicBox(Properties.Resources.gundong), 0, 1);
					// The registration code and database address are added to the verification
					// address exactly as typed. The page text this loads is what ListTick later
					// reads to decide the result.
					Curweb  = MyAdd.AddWeb("webb", Utils.TechSupport + "/manage/verifi.aspx?regcode=" + regcode + "&dataip=" + dataip, 0, 0, true, true);
					System.Windows.Forms.Timer tim;
					// The timer exists only as a local variable here. ListTick gets it back
					// through its sender argument in order to stop it.
					tim = MyAdd.AddTimer(200, ListTick);
					tim.Start();
				}
				else
				{
					// isConn does not report the cause, so wrong credentials, a missing database
					// and an unreachable server all end in this one message.
					MessageBox.Show("数据库连接出错！请检查网络！");
				}
			}
			else
			{
				MessageBox.Show("注册码、密钥、数据库IP、数据库名、数据库用户名、数据库密码都不能为空！");
			}
		}
		/// <summary>
		/// Picture strip for the progress view, 452 by 15, the same width as the message above it.
		/// </summary>
		private PictureBox PicBox(Image buimg)
		{
			PictureBox la = new PictureBox();
			la.Width = 452;
			la.Height = 15;
			la.Margin = new Padding(2, 0, 0, 0);
			la.Padding = new Padding(0);
			la.Image = buimg;
            return la;
		}
		/// <summary>
		/// Returns true only when a connection with the entered values can be opened, and closes it
		/// again straight away. Any exception, whether from building the string or from Open, gives
		/// false.
		/// </summary>
		private bool isConn()
		{
			try
			{
				// The builder escapes each value, so a character such as a semicolon in the
				// password stays part of that field instead of ending it. Because UserID and
				// Password are set, SQL Server authentication is used.
				SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
				csb.DataSource = dataip;
				csb.InitialCatalog = dataname;
				csb.UserID = username;
				csb.Password = userpass;
				string constr = csb.ConnectionString;
				SqlConnection cn = new SqlConnection(constr);
				// Open is the real test: it fails for wrong credentials, an unknown database name
				// or an unreachable server alike.
				cn.Open();
				cn.Close();
				return true;
			}
			catch { return false; }
		}
		#endregion
		#region +Tick
		/// <summary>
		/// Counts the consecutive ticks in which WebNav found the page unchanged. ListTick acts
		/// once it passes 5 and then sets it back to 0.
		/// </summary>
		int times = 0;
		/// <summary>
		/// Timer handler. Each tick either takes a sample of the page through WebNav or, once the
		/// page has been stable long enough, stops the timer and acts on the page text. Worked
		/// case: when the first finished page differs from the stored snapshot, that tick leaves
		/// times at 0, the next six unchanged ticks raise it to 6, and the tick after that makes
		/// the decision. At least eight ticks therefore pass before a result.
		/// </summary>
		private void ListTick(object sender, EventArgs e)
		{
			if (times > 5)
			{
				// The timer is stopped first so no further ticks reach WebNav after the decision.
				// Resetting times means a later timer starts counting from zero.
				System.Windows.Forms.Timer tim = (System.Windows.Forms.Timer)sender;
				tim.Stop();
				tim.Enabled = false;
				times = 0;
				// The whole text of the verification page is compared. Exactly "true" goes on to
				// the database setup, and exactly "false" is reported as a registration code
				// already bound to another database address. Any other text, including an error
				// page, ends the program.
				if (CurDocument == "true")
				{
					WebSet();
				}
				else if (CurDocument == "false")
				{
					MessageBox.Show("数据库出错！一个注册码对应一个数据库IP！");
				}
				else
				{
					// Exiting after the message means a failed or unexpected verification page
					// does not leave the window stuck on the progress view.
					MessageBox.Show("软件官方网站出错！请稍后再进行激活！");
					Application.Exit();
				}
			}
			else
			{
				// The page is not stable yet, so take another sample.
				WebNav();
			}
		}
		#endregion

		/// <summary>
		/// WebSet sets this to 1 only when it seeds an empty admins table. The value decides which
		/// success screen WebSet shows.
		/// </summary>
		int isonce = 0;
        #region +WEB Control
        /// <summary>
        /// Snapshot of the browser's status text, title and page text from the previous sample.
        /// WebNav compares new readings against it, and ListTick reads CurDocument as the
        /// verification result.
        /// </summary>
        string CurTitle = "", CurStatus = "", CurDocument = "";
		/// <summary>
		/// Creates the program's tables in the entered database, seeds starting rows when there is
		/// no admin yet, stores the settings in the registry and shows the success screen. Every
		/// step sits in one try block, so the first failure anywhere jumps to the catch message.
		/// Work already done by earlier statements stays in place, because no transaction is used.
		/// </summary>
		private void WebSet()
		{
			try
			{
				// Same connection string as isConn, built again from the shared fields that
				// subClick filled.
				SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
				csb.DataSource = dataip;
				csb.InitialCatalog = dataname;
				csb.UserID = username;
				csb.Password = userpass;
				string constr = csb.ConnectionString;
				SqlConnection cn = new SqlConnection(constr);
				cn.Open();
				// S1 to S37 first hold the table definitions. Most of them are reused later for
				// the seed inserts.
				string sql, S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, S11, S12, S13, S14, S15, S16, S17, S18, S19, S20, S21, S22, S23, S24, S25, S26, S27, S28, S29, S30, S31, S32, S33, S34, S35, S36, S37;
                // Each statement first checks dbo.sysobjects for a user table (type 'U') with that
                // name. Existing tables are left untouched, columns included, so running
                // activation again only adds the missing ones. Every table gets an IDENTITY id as
                // its primary key, and the prefix is part of both the name checked and the name
                // created.
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"admins' and type='U')  CREATE TABLE dbo.["+prefix+"admins] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY, [myadm_username] [nvarchar] (50),[myadm_password] [nvarchar] (50),[myadm_myname] [nvarchar] (50),[myadm_tel] [nvarchar] (50),[myadm_trumpet] [nvarchar] (50),[myadm_pic] [nvarchar] (50),[myadm_mac] [nvarchar] (50),[myadm_email] [nvarchar] (100),[myadm_detail] [nvarchar] (3000),[myadm_post] [int] NULL default(0),[myadm_position] [int] NULL default(0),[myadm_state] [int] NULL default(0),[myadm_task] [int] NULL default(0),[myadm_permis] [int] NULL default(0),[myadm_stores] [int] NULL default(0),[myadm_filmer] [int] NULL default(0),[myadm_city] [int] NULL default(0),[myadm_userid] [int] NULL default(0),[myadm_isdis] [int] NULL default(0),[myadm_cktelhs] [int] NULL default(0),[myadm_cktelhr] [int] NULL default(0),[myadm_cktelrs] [int] NULL default(0),[myadm_cktelrr] [int] NULL default(0),[myadm_times] [datetime] NULL default(getdate()))"; S1 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"announ' and type='U')  CREATE TABLE [dbo].["+prefix+"announ] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[announ_title] [nvarchar] (50) ,[announ_view] [nvarchar] (50) ,[announ_type] [int] NULL default(0),[announ_user] [int] NULL default(0),[announ_times] [datetime] NULL default(getdate()))"; S2 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"blackl' and type='U')  CREATE TABLE [dbo].["+prefix+"blackl] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[blackl_name] [nvarchar] (50),[blackl_tel] [nvarchar] (50),[blackl_tel2] [nvarchar] (50),[blackl_place] [nvarchar] (50))"; S3 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"cityes' and type='U')  CREATE TABLE [dbo].["+prefix+"cityes] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY ,[city_name] [nvarchar] (50),[city_provinces] [nvarchar] (50),[city_list] [int] NULL default(0),[city_lat] [int] NULL default(0),[city_lng] [int] NULL default(0))"; S4 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"commen' and type='U')  CREATE TABLE [dbo].["+prefix+"commen] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[commen_what] [nvarchar] (50),[commen_notes] [nvarchar] (3000),[commen_house] [int] NULL default(0),[commen_useid] [int] NULL default(0),[commen_type] [int] NULL default(0),[commen_times] [datetime] NULL default(getdate()))"; S5 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"config' and type='U')  CREATE TABLE [dbo].["+prefix+"config] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[site_name] [nvarchar] (50),[site_shorts] [nvarchar] (50),[site_forma] [nvarchar] (50),[site_tel] [nvarchar] (50),[site_fax] [nvarchar] (50),[site_domain] [nvarchar] (50),[site_email] [nvarchar] (50),[site_keyword] [nvarchar] (50),[site_descript] [nvarchar] (50),[site_beian] [nvarchar] (50),[site_upfile] [nvarchar] (50),[site_Folder] [nvarchar] (50),[site_allow] [nvarchar] (50),[site_sms] [nvarchar] (50),[site_workhour] [nvarchar] (50),[site_workminu] [nvarchar] (50),[site_outhour] [nvarchar] (50),[site_outminu] [nvarchar] (50),[site_FTPServer] [nvarchar] (50),[site_FTPUser] [nvarchar] (50),[site_FTPPass] [nvarchar] (100),[site_about] [nvarchar] (3000),[site_userset] [ntext],[site_filesize] [int] NULL default(0),[site_visit] [int] NULL default(0),[site_cusfol] [int] NULL default(0),[site_norules] [int] NULL default(0),[site_order] [int] NULL default(0),[site_repeata] [int] NULL default(0),[site_repeatb] [int] NULL default(0),[site_repeatc] [int] NULL default(0),[site_repeatd] [int] NULL default(0),[site_repeate] [int] NULL default(0),[site_repeatf] [int] NULL default(0),[site_reprange] [int] NULL default(0),[site_priva] [int] NULL default(0),[site_privanum] [int] NULL default(0),[site_schangea] [int] NULL default(0),[site_schangeb] [int] NULL default(0),[site_rchangea] [int] NULL default(0),[site_rchangeb] [int] NULL default(0),[site_interestw] [decimal](18, 2) NULL default(0),[site_interests] [decimal](18, 2) NULL default(0),[site_gjjinterw] [decimal](18, 2) NULL default(0),[site_gjjinters] [decimal](18, 2) NULL default(0),[site_outime] [int] NULL default(0),[site_imgwidth] [int] NULL default(0),[site_cktel] [int] NULL default(0),[site_iscus] [int] NULL default(0),[site_hscored] [int] NULL default(0),[site_hrcored] [int] NULL default(0),[site_rscored] [int] NULL default(0),[site_rrcored] [int] NULL default(0))"; S6 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"custom' and type='U')  CREATE TABLE [dbo].["+prefix+"custom] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY, [custom_name] [nvarchar] (50),[custom_thisno] [nvarchar] (50),[custom_address] [nvarchar] (50),[custom_contact] [nvarchar] (50),[custom_gender] [nvarchar] (50),[custom_age] [nvarchar] (50),[custom_workplace] [nvarchar] (50),[custom_duty] [nvarchar] (50),[custom_corner] [nvarchar] (50),[custom_revenue] [nvarchar] (50),[custom_family] [nvarchar] (50),[custom_objective] [nvarchar] (50),[custom_urgency] [nvarchar] (50),[custom_notes] [nvarchar] (1000),[custom_payment] [nvarchar] (50),[custom_caddres] [nvarchar] (50),[custom_isestate] [nvarchar] (50),[custom_isdecor] [nvarchar] (50),[custom_protype] [nvarchar] (50),[custom_surrou] [nvarchar] (50),[custom_username] [nvarchar] (50),[custom_source] [nvarchar] (50),[custom_area] [int] NULL default(0),[custom_aread] [int] NULL default(0),[custom_floor] [int] NULL default(0),[custom_floord] [int] NULL default(0),[custom_unit] [int] NULL default(0),[custom_unitd] [int] NULL default(0),[custom_price] [int] NULL default(0),[custom_state] [int] NULL default(0),[custom_retypes] [int] NULL default(0),[custom_houtype] [int] NULL default(0),[custom_userid] [int] NULL default(0),[custom_stores] [int] NULL default(0),[custom_film] [int] NULL default(0),[custom_city] [int] NULL default(0),[custom_times] [datetime] NULL default(getdate()),[custom_folltimes] [datetime] NULL default(getdate()),[custom_clicktimes] [datetime] NULL default(getdate()))"; S7 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"estate' and type='U')  CREATE TABLE [dbo].["+prefix+"estate] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[estate_name] [nvarchar] (50),[estate_address] [nvarchar] (50),[estate_devel] [nvarchar] (50),[estate_pronat] [nvarchar] (50),[estate_structu] [nvarchar] (50),[estate_conarea] [nvarchar] (50),[estate_landarea] [nvarchar] (50),[estate_setsarea] [nvarchar] (50),[estate_density] [nvarchar] (50),[estate_green] [nvarchar] (50),[estate_far] [nvarchar] (50),[estate_sdate] [nvarchar] (50),[estate_bus] [nvarchar] (50),[estate_Parking] [nvarchar] (50),[estate_surrou] [nvarchar] (50),[estate_longi] [int] NULL default(0),[estate_lati] [int] NULL default(0),[estate_proadm] [nvarchar] (50),[estate_proadmcom] [nvarchar] (50),[estate_tel] [nvarchar] (50),[estate_pyabb] [nvarchar] (50),[estate_pingyin] [nvarchar] (100),[estate_detail] [nvarchar] (3000),[estate_build] [int] NULL default(0),[estate_unit] [int] NULL default(0),[estate_holds] [int] NULL default(0),[estate_bankass] [int] NULL default(0),[estate_Taxguide] [int] NULL default(0),[estate_secid] [int] NULL default(0),[estate_stores] [int] NULL default(0),[estate_filmer] [int] NULL default(0),[estate_city] [int] NULL default(0),[estate_being] [int] NULL default(0),[estate_rec] [int] NULL default(0),[estate_dis] [int] NULL default(0),[estate_nearby] [int] NULL default(0),[estate_userid] [int] NULL default(0),[estate_times] [datetime] NULL default(getdate()))"; S8 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"favori' and type='U')  CREATE TABLE [dbo].["+prefix+"favori] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[favori_name] [nvarchar] (100),[favori_module] [int] NULL default(0),[favori_artid] [int] NULL default(0),[favori_userid] [int] NULL default(0),[favori_times] [datetime] NULL default(getdate()))"; S9 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"filmer' and type='U')  CREATE TABLE [dbo].["+prefix+"filmer] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[film_name] [nvarchar] (50),[film_city] [int] NULL default(0))"; S10 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"follow' and type='U')  CREATE TABLE [dbo].["+prefix+"follow] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[follow_userid] [int] NULL default(0),[follow_viewid] [int] NULL default(0),[follow_view] [nvarchar] (400),[follow_type] [nvarchar] (50),[follow_remindtime] [datetime] NULL default(getdate()),[follow_times] [datetime] NULL default(getdate()))"; S11 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"guests' and type='U')  CREATE TABLE [dbo].["+prefix+"guests] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[guest_username] [nvarchar] (50),[guest_useremail] [nvarchar] (50),[guest_usertel] [nvarchar] (50),[guest_type] [nvarchar] (50),[guest_title] [nvarchar] (50),[guest_view] [nvarchar] (3000),[guest_hfname] [int] NULL default(0),[guest_times] [datetime] NULL default(getdate()))"; S12 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"houser' and type='U')  CREATE TABLE [dbo].["+prefix+"houser] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[house_thisno] [nvarchar] (50),[house_title] [nvarchar] (50),[house_lot] [nvarchar] (50),[house_address] [nvarchar] (500),[house_unit] [nvarchar] (500),[house_roomno] [nvarchar] (500),[house_decor] [nvarchar] (50),[house_contact] [nvarchar] (500),[house_property] [nvarchar] (500),[house_prono] [nvarchar] (500),[house_propertype] [nvarchar] (50),[house_tel] [nvarchar] (500),[house_pricetype] [nvarchar] (50),[house_wpricetype] [nvarchar] (50),[house_infra] [nvarchar] (50),[house_proadm] [nvarchar] (50),[house_proice] [nvarchar] (50),[house_proicetype] [nvarchar] (50),[house_pronat] [nvarchar] (50),[house_constru] [nvarchar] (50),[house_addate] [int] NULL default(0),[house_tranfees] [nvarchar] (50),[house_differ] [nvarchar] (50),[house_status] [nvarchar] (50),[house_seehou] [nvarchar] (50),[house_keyloca] [nvarchar] (50),[house_toward] [nvarchar] (50),[house_protype] [nvarchar] (50),[house_pinyin] [nvarchar] (200),[house_pinyinabb] [nvarchar] (50),[house_perip] [nvarchar] (50),[house_detail] [nvarchar] (3000),[house_wdetail] [nvarchar] (3000),[house_commiss] [int] NULL default(0),[house_area] [decimal](10, 2) NULL default(0),[house_spartroom] [int] NULL default(0),[house_sparthall] [int] NULL default(0),[house_bath] [int] NULL default(0),[house_balcony] [int] NULL default(0),[house_type] [int] NULL default(0),[house_payme] [int] NULL default(0),[house_userid] [int] NULL default(0),[house_floor] [int] NULL default(0),[house_allfloor] [int] NULL default(0),[house_price] [decimal](10, 2) NULL default(0) ,[house_wprice] [decimal](10, 2) NULL default(0) ,[house_click] [int] NULL default(0),[house_licit] [int] NULL default(0),[house_rec] [int] NULL default(0),[house_sztime] [int] NULL default(0),[house_buid] [int] NULL default(0),[house_esid] [int] NULL default(0),[house_nearby] [int] NULL default(0),[house_scid] [int] NULL default(0),[house_fiid] [int] NULL default(0),[house_stores] [int] NULL default(0),[house_city] [int] NULL default(0),[house_unitprice] [int] NULL default(0),[house_times] [datetime] NULL default(getdate()),[house_reftimes] [datetime] NULL default(getdate()),[house_soldtime] [datetime] NULL default(getdate()))"; S13 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"linker' and type='U')  CREATE TABLE [dbo].["+prefix+"linker] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[link_title] [nvarchar] (50),[link_address] [nvarchar] (50),[link_image] [nvarchar] (50),[link_type] [int] NULL default(0),[link_times] [datetime] NULL default(getdate()))"; S14 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"modire' and type='U')  CREATE TABLE [dbo].["+prefix+"modire] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[modire_content] [nvarchar] (3000),[modire_userid] [int] NULL default(0),[modire_artid] [int] NULL default(0),[modire_module] [int] NULL default(0),[modire_times] [datetime] NULL default(getdate()))"; S15 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"newart' and type='U')  CREATE TABLE [dbo].["+prefix+"newart] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[news_title] [nvarchar] (50),[news_view] [ntext],[news_Keyword] [nvarchar] (50),[news_Descript] [nvarchar] (50),[news_userid] [int] NULL default(0),[news_type] [int] NULL default(0),[news_click] [int] NULL default(0),[news_times] [datetime] NULL default(getdate()))"; S16 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"newsli' and type='U')  CREATE TABLE [dbo].["+prefix+"newsli] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[newsli_name] [nvarchar] (50),[newsli_Keyword] [nvarchar] (50),[newsli_Descript] [nvarchar] (50),[newsli_userid] [int] NULL default(0),[newsli_times] [datetime] NULL default(getdate()))"; S17 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"organi' and type='U')  CREATE TABLE [dbo].["+prefix+"organi] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[organi_position] [nvarchar] (50),[organi_duties] [nvarchar] (1000),[organi_level] [int] NULL default(0))"; S18 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"permis' and type='U')  CREATE TABLE [dbo].["+prefix+"permis] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[permis_name] [nvarchar] (50),[permis_level] [int] NULL default(0),[permis_hsmodi] [int] NULL default(0),[permis_hsdel] [int] NULL default(0),[permis_hsresprice] [int] NULL default(0),[permis_hsckadd] [int] NULL default(0),[permis_hsckcon] [int] NULL default(0),[permis_hscktel] [int] NULL default(0),[permis_hsviews] [int] NULL default(0),[permis_hrmodi] [int] NULL default(0),[permis_hrdel] [int] NULL default(0),[permis_hrresprice] [int] NULL default(0),[permis_hrckadd] [int] NULL default(0),[permis_hrckcon] [int] NULL default(0),[permis_hrcktel] [int] NULL default(0),[permis_hrviews] [int] NULL default(0),[permis_rsmodi] [int] NULL default(0),[permis_rsdel] [int] NULL default(0),[permis_rsresprice] [int] NULL default(0),[permis_rsckadd] [int] NULL default(0),[permis_rsckcon] [int] NULL default(0),[permis_rscktel] [int] NULL default(0),[permis_rsviews] [int] NULL default(0),[permis_rrmodi] [int] NULL default(0),[permis_rrdel] [int] NULL default(0),[permis_rrresprice] [int] NULL default(0),[permis_rrckadd] [int] NULL default(0),[permis_rrckcon] [int] NULL default(0),[permis_rrcktel] [int] NULL default(0),[permis_rrviews] [int] NULL default(0),[permis_houtrans] [int] NULL default(0),[permis_houlic] [int] NULL default(0),[permis_houhas] [int] NULL default(0),[permis_hasmodi] [int] NULL default(0),[permis_housus] [int] NULL default(0),[permis_susmodi] [int] NULL default(0),[permis_susdel] [int] NULL default(0),[permis_commen] [int] NULL default(0),[permis_modirecord] [int] NULL default(0),[permis_delimg] [int] NULL default(0),[permis_cusmodi] [int] NULL default(0),[permis_cusdel] [int] NULL default(0),[permis_custrans] [int] NULL default(0),[permis_custom] [int] NULL default(0),[permis_cushas] [int] NULL default(0),[permis_cusus] [int] NULL default(0),[permis_cusin] [int] NULL default(0),[permis_config] [int] NULL default(0),[permis_admins] [int] NULL default(0),[permis_adminsmodi] [int] NULL default(0),[permis_adminsdel] [int] NULL default(0),[permis_announ] [int] NULL default(0),[permis_announmodi] [int] NULL default(0),[permis_announdel] [int] NULL default(0),[permis_estate] [int] NULL default(0),[permis_estateadd] [int] NULL default(0),[permis_estatemodi] [int] NULL default(0),[permis_estatedel] [int] NULL default(0),[permis_linker] [int] NULL default(0),[permis_linkermodi] [int] NULL default(0),[permis_linkerdel] [int] NULL default(0),[permis_guests] [int] NULL default(0),[permis_guestsmodi] [int] NULL default(0),[permis_guestsdel] [int] NULL default(0),[permis_stores] [int] NULL default(0),[permis_storesmodi] [int] NULL default(0),[permis_storesdel] [int] NULL default(0),[permis_newsli] [int] NULL default(0),[permis_newslimodi] [int] NULL default(0),[permis_newslidel] [int] NULL default(0),[permis_newart] [int] NULL default(0),[permis_newartmodi] [int] NULL default(0),[permis_newartdel] [int] NULL default(0),[permis_turnov] [int] NULL default(0),[permis_turnovmodi] [int] NULL default(0),[permis_turnovdel] [int] NULL default(0),[permis_perm] [int] NULL default(0),[permis_permadd] [int] NULL default(0),[permis_permmodi] [int] NULL default(0),[permis_permdel] [int] NULL default(0),[permis_taskem] [int] NULL default(0),[permis_taskemadd] [int] NULL default(0),[permis_taskemmodi] [int] NULL default(0),[permis_taskemdel] [int] NULL default(0),[permis_upfile] [int] NULL default(0),[permis_databackup] [int] NULL default(0),[permis_password] [int] NULL default(0),[permis_print] [int] NULL default(0),[permis_sqlot] [int] NULL default(0),[permis_talent] [int] NULL default(0),[permis_talentmodi] [int] NULL default(0),[permis_talentdel] [int] NULL default(0),[permis_taskre] [int] NULL default(0),[permis_task] [int] NULL default(0),[permis_taskredel] [int] NULL default(0),[permis_trends] [int] NULL default(0),[permis_trendsdel] [int] NULL default(0),[permis_summar] [int] NULL default(0),[permis_disummar] [int] NULL default(0),[permis_summarsdel] [int] NULL default(0),[permis_templa] [int] NULL default(0),[permis_templamodi] [int] NULL default(0),[permis_templadel] [int] NULL default(0),[permis_city] [int] NULL default(0),[permis_citymodi] [int] NULL default(0),[permis_citydel] [int] NULL default(0),[permis_organi] [int] NULL default(0),[permis_organimodi] [int] NULL default(0),[permis_organidel] [int] NULL default(0),[permis_positi] [int] NULL default(0),[permis_positimodi] [int] NULL default(0),[permis_positidel] [int] NULL default(0),[permis_blackl] [int] NULL default(0),[permis_blacklmodi] [int] NULL default(0),[permis_blackldel] [int] NULL default(0),[permis_filmer] [int] NULL default(0),[permis_filmermodi] [int] NULL default(0),[permis_filmerdel] [int] NULL default(0))"; S19 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"progre' and type='U')  CREATE TABLE [dbo].["+prefix+"progre] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[progre_content] [nvarchar] (3000),[progre_turnov] [int] NULL default(0),[progre_around] [int] NULL default(0),[progre_interm] [decimal](10, 2) NULL default(0) ,[progre_myid] [int] NULL default(0),[progre_userid] [int] NULL default(0),[progre_date] [datetime] NULL default(getdate()),[progre_times] [datetime] NULL default(getdate()))"; S20 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '" + prefix + "relhou' and type='U')  CREATE TABLE [dbo].[" + prefix + "relhou] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[relhou_name] [nvarchar] (50),[relhou_module] [nvarchar] (50),[relhou_city] [nvarchar] (50),[relhou_quyu] [nvarchar] (50),[relhou_quyustr] [nvarchar] (50),[relhou_shangq] [nvarchar] (50),[relhou_shangqstr] [nvarchar] (50),[relhou_logadd] [nvarchar] (200),[relhou_regadd] [nvarchar] (200),[relhou_uphsadd] [nvarchar] (200),[relhou_uphradd] [nvarchar] (200),[relhou_uprsadd] [nvarchar] (200),[relhou_uprradd] [nvarchar] (200),[relhou_iscomm] [int] NULL default(0),[relhou_limit] [int] NULL default(0))"; S21 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"retail' and type='U')  CREATE TABLE [dbo].["+prefix+"retail] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[retail_thisno] [nvarchar] (50),[retail_title] [nvarchar] (50),[retail_lot] [nvarchar] (50),[retail_address] [nvarchar] (500),[retail_unit] [nvarchar] (500),[retail_roomno] [nvarchar] (500),[retail_decor] [nvarchar] (50),[retail_contact] [nvarchar] (500),[retail_property] [nvarchar] (500),[retail_prono] [nvarchar] (500),[retail_propertype] [nvarchar] (50),[retail_tel] [nvarchar] (500),[retail_pricetype] [nvarchar] (50),[retail_wpricetype] [nvarchar] (50),[retail_tranfees] [nvarchar] (50),[retail_infra] [nvarchar] (50),[retail_proadm] [nvarchar] (50),[retail_proice] [nvarchar] (50),[retail_proicetype] [nvarchar] (50),[retail_commer] [nvarchar] (50),[retail_status] [nvarchar] (50),[retail_mortgage] [nvarchar] (50),[retail_seehou] [nvarchar] (50),[retail_keyloca] [nvarchar] (50),[retail_toward] [nvarchar] (50),[retail_business] [nvarchar] (50),[retail_addate] [int] NULL default(0),[retail_rentmoney] [decimal](18, 2) NULL default(0),[retail_rentype] [nvarchar] (50),[retail_pinyin] [nvarchar] (200),[retail_pinyinabb] [nvarchar] (50),[retail_perip] [nvarchar] (50),[retail_detail] [nvarchar] (3000),[retail_wdetail] [nvarchar] (3000),[retail_bay] [decimal](18, 2) NULL default(0),[retail_intodeep] [decimal](18, 2) NULL default(0),[retail_area] [decimal](18, 2) NULL default(0),[retail_price] [decimal](10, 2) NULL default(0) ,[retail_wprice] [decimal](10, 2) NULL default(0) ,[retail_floor] [int] NULL default(0),[retail_allfloor] [int] NULL default(0),[retail_licit] [int] NULL default(0),[retail_commiss] [int] NULL default(0),[retail_userid] [int] NULL default(0),[retail_payme] [int] NULL default(0),[retail_type] [int] NULL default(0),[retail_rec] [int] NULL default(0),[retail_sztime] [int] NULL default(0),[retail_buid] [int] NULL default(0),[retail_esid] [int] NULL default(0),[retail_nearby] [int] NULL default(0),[retail_scid] [int] NULL default(0),[retail_fiid] [int] NULL default(0),[retail_stores] [int] NULL default(0),[retail_city] [int] NULL default(0),[retail_unitprice] [int] NULL default(0),[retail_times] [datetime] NULL default(getdate()),[retail_reftimes] [datetime] NULL default(getdate()),[retail_soldtime] [datetime] NULL default(getdate()))"; S22 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"sectio' and type='U')  CREATE TABLE [dbo].["+prefix+"sectio] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[section_name] [nvarchar] (50),[section_address] [nvarchar] (50),[section_sort] [int] NULL default(0),[section_stores] [int] NULL default(0),[section_filmid] [int] NULL default(0),[section_city] [int] NULL default(0),[section_userid] [int] NULL default(0),[section_times] [datetime] NULL default(getdate()))"; S23 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '" + prefix + "sofang' and type='U')  CREATE TABLE [dbo].[" + prefix + "sofang] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[sofang_name] [nvarchar] (50),[sofang_module] [nvarchar] (50),[sofang_domain] [nvarchar] (100),[sofang_iscomm] [int] NULL default(0))"; S24 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"stores' and type='U')  CREATE TABLE [dbo].["+prefix+"stores] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[stores_name] [nvarchar] (50),[stores_address] [nvarchar] (50),[stores_images] [nvarchar] (50),[stores_tel] [nvarchar] (50),[stores_detail] [nvarchar] (3000),[stores_filmer] [int] NULL default(0),[stores_city] [int] NULL default(0),[stores_times] [datetime] NULL default(getdate()))"; S25 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"summar' and type='U')  CREATE TABLE [dbo].["+prefix+"summar] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[summar_title] [nvarchar] (50),[summar_content] [nvarchar] (50),[summar_commenta] [nvarchar] (50),[summar_commentb] [nvarchar] (50),[summar_userid] [int] NULL default(0),[summar_comusera] [int] NULL default(0),[summar_comuserb] [int] NULL default(0),[summar_stores] [int] NULL default(0),[summar_filmer] [int] NULL default(0),[summar_city] [int] NULL default(0),[summar_times] [datetime] NULL default(getdate()))"; S26 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"talent' and type='U')  CREATE TABLE [dbo].["+prefix+"talent] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[talent_name] [nvarchar] (50),[talent_treat] [nvarchar] (50),[talent_gender] [nvarchar] (50),[talent_educat] [nvarchar] (50),[talent_request] [nvarchar] (1000),[talent_number] [int] NULL default(0),[talent_times] [datetime] NULL default(getdate()))"; S27 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"taskem' and type='U')  CREATE TABLE [dbo].["+prefix+"taskem] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[taskem_name] [nvarchar] (50),[taskem_addhousedate] [int] NULL default(0),[taskem_addhouse] [int] NULL default(0),[taskem_houserange] [int] NULL default(0),[taskem_housepun] [int] NULL default(0),[taskem_housenumber] [int] NULL default(0),[taskem_housepunum] [int] NULL default(0),[taskem_comhousedate] [int] NULL default(0),[taskem_comhouse] [int] NULL default(0),[taskem_comrange] [int] NULL default(0),[taskem_compun] [int] NULL default(0),[taskem_comnumber] [int] NULL default(0),[taskem_compunum] [int] NULL default(0),[taskem_addcustomdate] [int] NULL default(0),[taskem_addcustom] [int] NULL default(0),[taskem_customrange] [int] NULL default(0),[taskem_custompun] [int] NULL default(0),[taskem_customnumber] [int] NULL default(0),[taskem_custompunum] [int] NULL default(0),[taskem_folcustomdate] [int] NULL default(0),[taskem_folcustom] [int] NULL default(0),[taskem_filcustomrange] [int] NULL default(0),[taskem_folcustompun] [int] NULL default(0),[taskem_folnumber] [int] NULL default(0),[taskem_folcustompunum] [int] NULL default(0))"; S28 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"taskre' and type='U')  CREATE TABLE [dbo].["+prefix+"taskre] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[taskre_name] [nvarchar] (50),[taskre_content] [nvarchar] (3000),[taskre_house] [nvarchar] (1000),[taskre_custom] [nvarchar] (1000),[taskre_netask] [int] NULL default(0),[taskre_numbe] [int] NULL default(0),[taskre_userid] [int] NULL default(0),[taskre_adminuser] [int] NULL default(0),[taskre_stores] [int] NULL default(0),[taskre_film] [int] NULL default(0),[taskre_city] [int] NULL default(0),[taskre_complete] [int] NULL default(0),[taskre_exectime] [datetime] NULL default(getdate()),[taskre_stoptime] [datetime] NULL default(getdate()))"; S29 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"templa' and type='U')  CREATE TABLE [dbo].["+prefix+"templa] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[templa_name] [nvarchar] (50),[templa_paths] [nvarchar] (50),[templa_isdefa] [int] NULL default(0),[templa_times] [datetime] NULL default(getdate()))"; S30 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"trends' and type='U')  CREATE TABLE [dbo].["+prefix+"trends] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[trends_reason] [nvarchar] (3000),[trends_userid] [int] NULL default(0),[trends_stores] [int] NULL default(0),[trends_filmer] [int] NULL default(0),[trends_city] [int] NULL default(0),[trends_types] [int] NULL default(0),[trends_times] [datetime] NULL default(getdate()),[trends_expectime] [datetime] NULL default(getdate()),[trends_backtime] [datetime] NULL default(getdate()))"; S31 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"turnov' and type='U')  CREATE TABLE [dbo].["+prefix+"turnov] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[turnov_thisno] [nvarchar] (50),[turnov_staff] [int] NULL default(0),[turnov_city] [int] NULL default(0),[turnov_film] [int] NULL default(0),[turnov_stores] [int] NULL default(0),[turnov_usera] [int] NULL default(0),[turnov_userahelp] [nvarchar] (50),[turnov_useraratio] [decimal](10, 2) NULL default(0) ,[turnov_userb] [int] NULL default(0),[turnov_userbhelp] [nvarchar] (50),[turnov_userbratio] [decimal](10, 2) NULL default(0) ,[turnov_userc] [int] NULL default(0),[turnov_userchelp] [nvarchar] (50),[turnov_usercratio] [decimal](10, 2) NULL default(0) ,[turnov_userd] [int] NULL default(0),[turnov_userdhelp] [nvarchar] (50),[turnov_userdratio] [decimal](10, 2) NULL default(0),[turnov_usere] [int] NULL default(0),[turnov_userehelp] [nvarchar] (50),[turnov_usereratio] [decimal](10, 2) NULL default(0) ,[turnov_pressuser] [int] NULL default(0),[turnov_types] [nvarchar] (50),[turnov_trading] [nvarchar] (50),[turnov_update] [datetime] NULL default(getdate()),[turnov_status] [int] NULL default(0),[turnov_houtype] [int] NULL default(0),[turnov_way] [nvarchar] (50),[turnov_price] [nvarchar] (50),[turnov_allprice] [nvarchar] (50),[turnov_house] [int] NULL default(0),[turnov_houseno] [nvarchar] (50),[turnov_haddress] [nvarchar] (50),[turnov_harea] [nvarchar] (50),[turnov_hprono] [nvarchar] (50),[turnov_ownname] [nvarchar] (50),[turnov_ownagent] [nvarchar] (50),[turnov_ownidno] [nvarchar] (50),[turnov_ownagentidno] [nvarchar] (50),[turnov_ownadd] [nvarchar] (50),[turnov_owntel] [nvarchar] (50),[turnov_ownagentel] [nvarchar] (50),[turnov_ownshouldint] [decimal](10, 2) NULL default(0),[turnov_owninterm] [decimal](10, 2) NULL default(0) ,[turnov_ownarrears] [decimal](10, 2) NULL default(0) ,[turnov_custom] [int] NULL default(0),[turnov_cusname] [nvarchar] (50),[turnov_customno] [nvarchar] (50),[turnov_cusagent] [nvarchar] (50),[turnov_cusidno] [nvarchar] (50),[turnov_cusagentidno] [nvarchar] (50),[turnov_cusbirth] [nvarchar] (50),[turnov_custel] [nvarchar] (50),[turnov_cusagentel] [nvarchar] (50),[turnov_cusshouldint] [decimal](10, 2) NULL default(0) ,[turnov_cusinterm] [decimal](10, 2) NULL default(0) ,[turnov_cusarrears] [decimal](10, 2) NULL default(0) ,[turnov_addtimes] [datetime] NULL default(getdate()))"; S32 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"upfile' and type='U')  CREATE TABLE [dbo].["+prefix+"upfile] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[upfile_title] [nvarchar] (50),[upfile_explain] [nvarchar] (50),[upfile_dataname] [nvarchar] (50),[upfile_filesize] [int] NULL default(0),[upfile_imgh] [int] NULL default(0),[upfile_isdesk] [int] NULL default(0),[upfile_addid] [int] NULL default(0),[upfile_artid] [int] NULL default(0),[upfile_Module] [int] NULL default(0),[upfile_addtime] [datetime] NULL default(getdate()))"; S33 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"builds' and type='U')  CREATE TABLE [dbo].["+prefix+"builds] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[build_name] [nvarchar] (50),[build_protype] [nvarchar] (50),[build_proice] [nvarchar] (50),[build_proicetype] [nvarchar] (50),[build_propertype] [nvarchar] (50),[build_toward] [nvarchar] (50),[build_commer] [nvarchar] (50),[build_differ] [nvarchar] (50),[build_remar] [nvarchar] (3000),[build_units] [int] NULL default(0),[build_allfloor] [int] NULL default(0),[build_commd] [int] NULL default(0),[build_commx] [int] NULL default(0),[build_houd] [int] NULL default(0),[build_houx] [int] NULL default(0),[build_esid] [int] NULL default(0),[build_scid] [int] NULL default(0),[build_film] [int] NULL default(0),[build_userid] [int] NULL default(0),[build_times] [datetime] NULL default(getdate()))"; S34 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"positi' and type='U')  CREATE TABLE [dbo].["+prefix+"positi] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[position_name] [nvarchar] (50),[position_duties] [nvarchar] (500),[position_organi] [int] NULL default(0),[position_level] [int] NULL default(0))"; S35 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '"+prefix+"history' and type='U')  CREATE TABLE [dbo].["+prefix+"history] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[history_name] [nvarchar] (50),[history_type] [int] NULL default(0),[history_module] [int] NULL default(0),[history_artid] [int] NULL default(0),[history_userid] [int] NULL default(0),[history_times] [datetime] NULL default(getdate()))"; S36 = sql;
                sql = "if not exists(select * from dbo.sysobjects where name = '" + prefix + "chatre' and type='U')  CREATE TABLE [dbo].[" + prefix + "chatre] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[chatre_content] [ntext],[chatre_sendout] [nvarchar] (50),[chatre_receive] [nvarchar] (50),[chatre_massuser] [ntext],[chatre_ischk] [int] NULL default(0),[chatre_times] [datetime] NULL default(getdate()))"; S37 = sql;
				// All commands share the one open connection cn and run one after another.
				SqlCommand cmda1 = new SqlCommand(S1, cn);
				SqlCommand cmda2 = new SqlCommand(S2, cn);
				SqlCommand cmda3 = new SqlCommand(S3, cn);
				SqlCommand cmda4 = new SqlCommand(S4, cn);
				SqlCommand cmda5 = new SqlCommand(S5, cn);
				SqlCommand cmda6 = new SqlCommand(S6, cn);
				SqlCommand cmda7 = new SqlCommand(S7, cn);
				SqlCommand cmda8 = new SqlCommand(S8, cn);
				SqlCommand cmda9 = new SqlCommand(S9, cn);
				SqlCommand cmda10 = new SqlCommand(S10, cn);
				SqlCommand cmda11 = new SqlCommand(S11, cn);
				SqlCommand cmda12 = new SqlCommand(S12, cn);
				SqlCommand cmda13 = new SqlCommand(S13, cn);
				SqlCommand cmda14 = new SqlCommand(S14, cn);
				SqlCommand cmda15 = new SqlCommand(S15, cn);
				SqlCommand cmda16 = new SqlCommand(S16, cn);
				SqlCommand cmda17 = new SqlCommand(S17, cn);
				SqlCommand cmda18 = new SqlCommand(S18, cn);
				SqlCommand cmda19 = new SqlCommand(S19, cn);
				SqlCommand cmda20 = new SqlCommand(S20, cn);
				SqlCommand cmda21 = new SqlCommand(S21, cn);
				SqlCommand cmda22 = new SqlCommand(S22, cn);
				SqlCommand cmda23 = new SqlCommand(S23, cn);
				SqlCommand cmda24 = new SqlCommand(S24, cn);
				SqlCommand cmda25 = new SqlCommand(S25, cn);
				SqlCommand cmda26 = new SqlCommand(S26, cn);
				SqlCommand cmda27 = new SqlCommand(S27, cn);
				SqlCommand cmda28 = new SqlCommand(S28, cn);
				SqlCommand cmda29 = new SqlCommand(S29, cn);
				SqlCommand cmda30 = new SqlCommand(S30, cn);
				SqlCommand cmda31 = new SqlCommand(S31, cn);
				SqlCommand cmda32 = new SqlCommand(S32, cn);
                SqlCommand cmda33 = new SqlCommand(S33, cn);
				SqlCommand cmda34 = new SqlCommand(S34, cn);
				SqlCommand cmda35 = new SqlCommand(S35, cn);
				SqlCommand cmda36 = new SqlCommand(S36, cn);
				SqlCommand cmda37 = new SqlCommand(S37, cn);
                // Tables 34 to 37 run first, then 1 to 33. None of the definitions declares a
                // foreign key, so the order only decides which tables already exist if a later
                // statement fails.
                cmda34.ExecuteNonQuery();
				cmda35.ExecuteNonQuery();
				cmda36.ExecuteNonQuery();
				cmda37.ExecuteNonQuery();
				cmda1.ExecuteNonQuery();
				cmda2.ExecuteNonQuery();
				cmda3.ExecuteNonQuery();
				cmda4.ExecuteNonQuery();
				cmda5.ExecuteNonQuery();
				cmda6.ExecuteNonQuery();
				cmda7.ExecuteNonQuery();
				cmda8.ExecuteNonQuery();
				cmda9.ExecuteNonQuery();
				cmda10.ExecuteNonQuery();
				cmda11.ExecuteNonQuery();
				cmda12.ExecuteNonQuery();
				cmda13.ExecuteNonQuery();
				cmda14.ExecuteNonQuery();
				cmda15.ExecuteNonQuery();
				cmda16.ExecuteNonQuery();
				cmda17.ExecuteNonQuery();
				cmda18.ExecuteNonQuery();
				cmda19.ExecuteNonQuery();
				cmda20.ExecuteNonQuery();
				cmda21.ExecuteNonQuery();
				cmda22.ExecuteNonQuery();
				cmda23.ExecuteNonQuery();
				cmda24.ExecuteNonQuery();
				cmda25.ExecuteNonQuery();
				cmda26.ExecuteNonQuery();
				cmda27.ExecuteNonQuery();
				cmda28.ExecuteNonQuery();
				cmda29.ExecuteNonQuery();
				cmda30.ExecuteNonQuery();
				cmda31.ExecuteNonQuery();
                cmda32.ExecuteNonQuery();
				cmda33.ExecuteNonQuery();
				// The prefixed admins table was ensured just above, so this count has a table to
				// read. count(*) returns an int in SQL Server, which the cast on the next line
				// relies on.
				string sqltxt = "select count(*) from [" + prefix + "admins]";
				SqlCommand cmd = new SqlCommand(sqltxt, cn);
				int admincount = (int)cmd.ExecuteScalar();
				// Seeding runs only when admins is empty. A repeat activation on a database that
				// already has an admin account therefore adds no duplicate starting rows.
				if (admincount <= 0)
				{
					isonce = 1;
					// Starting admin account. The password column gets the result of Utils.MD5
					// rather than the text itself, and the final message tells the user which
					// credentials to log in with. The position, state, task, permission, store,
					// area and city columns receive fixed small numbers.
					S1 = "Insert Into [" + prefix + "admins] ([myadm_username],[myadm_password],[myadm_position],[myadm_state],[myadm_task],[myadm_permis],[myadm_stores],[myadm_filmer],[myadm_city])values('admin','" + Utils.MD5("admin") + "',1,3,1,1,1,1,2)"; 
					S2 = "Insert Into [" + prefix + "stores] ([stores_name],[stores_filmer],[stores_city])values('门店',1,2)"; 
					S3 = "Insert Into [" + prefix + "filmer] ([film_name],[film_city])values('片区',2)"; 
					S4 = "Insert Into [" + prefix + "taskem] ([taskem_name])values('任务')"; 
					S5 = "Insert Into [" + prefix + "permis] ([permis_name],[permis_level],[permis_perm],[permis_permadd],[permis_permmodi],[permis_permdel])values('权限',8,1,1,1,1)";
					S6 = "Insert Into [" + prefix + "organi] ([organi_position])values('部门')";
					S7 = "Insert Into [" + prefix + "positi] ([position_name],[position_level])values('职务',1)";
					// The two cityes rows share the same coordinate values and differ in
					// city_list, 0 and 1.
					S8 = "Insert Into [" + prefix + "cityes] ([city_name],[city_provinces],[city_list],[city_lng],[city_lat])values('某某市','某某省',0,10376229,2958480)";
					S9 = "Insert Into [" + prefix + "cityes] ([city_name],[city_provinces],[city_list],[city_lng],[city_lat])values('某某县','某某省',1,10376229,2958480)"; 
					S10 = "Insert Into [" + prefix + "config] ([site_shorts],[site_repeata],[site_repeatb],[site_repeatc],[site_repeatd],[site_repeate],[site_workhour],[site_workminu])values('某某公司',1,1,1,1,1,8,0)";
					// Seed rows for relhou. Each gives a site name, a module key, area fields, the
					// login, registration and posting addresses, and a relhou_limit value.
					S11 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('58同城网','Wbtc','1','市中区','http://passport.58.com/login','http://passport.58.com/reg','http://post.58.com/3237/12/s5',10)";
					S12 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('赶集网','Ganji','1','市中','http://leshan.ganji.com/user/login.php','http://leshan.ganji.com/user/register.php','http://leshan.ganji.com/common/pub.php?category=housing&type=5',20)"; 
					S13 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('百姓网','Baixing','1','市中区','http://www.baixing.com/auth/denglu/','http://www.baixing.com/auth/zhuce/','http://www.baixing.com/fabu/leshan/?&src=header&category=ershoufang',10)";
					S14 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('列表网','Liebiao','1','市中区','http://www.liebiao.com/my/login.php','http://www.liebiao.com/my/register.php','http://post.liebiao.com/?cid=2291&catid=10&subcatid=1002',20)";
					S15 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('中国分类信息网','Fenlei168','1','市中区','http://users.fenlei168.com/login/www/','http://users.fenlei168.com/register/','http://users.fenlei168.com/jjr/jjr_fabus.aspx?type=1&fabu=jjr&info=1&quid=1&quanid=0&xiaoquid=0&bigid=13&smallid=2',100)";
					S16 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('爱房客','Aifangke','1','市中区','http://cd.aifangke.com/user/login.html','http://cd.aifangke.com/user/reg.html','http://cd.aifangke.com/ershoufang/fabu.html',999)";
					S17 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('今题网','Jinti','1','市中区','http://www.jinti.com/members/loginandreg.asp','http://www.jinti.com/members/userregister.asp','http://housing.jinti.com/aspx/aspx/Person_post_sale_info_step_post_ad.aspx?areaid=458',20)";
					S18 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('房老大','Foloda','1','市中区','http://club.foloda.com/User/Login.aspx','http://www.foloda.com/Login/RegisterBroker.aspx?ht=0','http://user.foloda.com/Broker/House/PubUsedHouse.aspx',10)";
					S19 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('搜狐二手房','wyfang','1','市中区','http://vip.51f.com/login.php','http://vip.51f.com/broker_register.php','http://vip.51f.com/manager.php?do=sale&action=add',10)";
					S20 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('家和网','Homhow','1','市中区','http://my.homhow.com/User/Login/PageLogin.aspx?referurl=http%3a%2f%2fmy.homhow.com%2fMember%2fHouseEdit.aspx%3fet%3d1','http://www.homhow.com/user/register/register.aspx','http://my.homhow.com/Member/HouseEdit.aspx?et=1',10)";
					S21 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('淘房屋','Taofw','1','市中区','http://028.taofw.cn/login.aspx','http://028.taofw.cn/register_sel.aspx','http://028.taofw.cn/blogadmin_pubhouse.aspx?id=user0001&TopicType=MA==',50)";
					S22 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('超级经纪人','Mysupa','1','市中区','http://login.mysupa.com/login/','http://u.mysupa.com/user/toRegisterIagent.do?cityId=20','http://admin.mysupa.com/evoprop/createPropJournalInit.do?salesType=S',10)";
					S23 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('安居客','Anjuke','1','市中区','http://agent.anjuke.com/login/?history=','http://my.anjuke.com/reg?type=2','http://my.anjuke.com/v2/user/broker/property/sale/step1',10)";
					S24 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('搜房网(搜房帮)','Soufun','1','市中区','http://agent.soufun.com/default.aspx?errorMsg=%c3%dc%c2%eb%b4%ed%ce%f3','http://agent.soufun.com/AgentRegister.aspx','http://agents2.soufun.com/magent/house/sale/saleinput.aspx',10)";
					S25 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('嘉州房产网','Jzfc','1','市中区','http://house.lsfc.net.cn/index.asp','http://house.lsfc.net.cn/register.asp','http://house.lsfc.net.cn/house/cs.asp',0)";
					S26 = "Insert Into [" + prefix + "relhou] ([relhou_name],[relhou_module],[relhou_quyu],[relhou_quyustr],[relhou_logadd],[relhou_regadd],[relhou_uphsadd],[relhou_limit])values('乐山同城网','Ls114','1','市中区','http://www.63114.cn/user/userlogin.asp','http://www.63114.cn/?do=reg','http://www.63114.cn/User/User_MyArticle.asp?channelid=111&Action=Add',0)";
					// Seed rows for sofang. Each gives a name, a module key and an address in
					// sofang_domain.
					S27 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('58同城网','sfwb','http://ls.58.com/lsshizhong/ershoufang/0/')";
					S28 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('赶集网','sfgj','http://leshan.ganji.com/fang5/shizhong/a1/')";
					S29 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('搜房网','Sfsoufun','http://esf.leshan.soufun.com/esfhouse-h02/')";
					S30 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('新浪网','Sfsina','http://bj.esf.sina.com.cn/house/v0/')";
					S31 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('搜狐网','Sf51f','http://cd.51f.com/ershoufang/j0m0h0jz0zx0cx0bq3p1px0nd0jd0bx0pic0q0b0xl0zd0xq0st3s0tx1/')";
					S32 = "Insert Into [" + prefix + "sofang] ([sofang_name],[sofang_module],[sofang_domain])values('乐山同城网','sfls114','http://www.63f.cn/esf/?0-0-0-0-0-1-0-0-0-1')";
					SqlCommand cmd1 = new SqlCommand(S1, cn);
					SqlCommand cmd2 = new SqlCommand(S2, cn);
					SqlCommand cmd3 = new SqlCommand(S3, cn);
					SqlCommand cmd4 = new SqlCommand(S4, cn);
					SqlCommand cmd5 = new SqlCommand(S5, cn);
					SqlCommand cmd6 = new SqlCommand(S6, cn);
					SqlCommand cmd7 = new SqlCommand(S7, cn);
					SqlCommand cmd10 = new SqlCommand(S10, cn);
					SqlCommand cmd8 = new SqlCommand(S8, cn);
					SqlCommand cmd9 = new SqlCommand(S9, cn);
					SqlCommand cmd11 = new SqlCommand(S11, cn);
					SqlCommand cmd12 = new SqlCommand(S12, cn);
					SqlCommand cmd13 = new SqlCommand(S13, cn);
					SqlCommand cmd14 = new SqlCommand(S14, cn);
					SqlCommand cmd15 = new SqlCommand(S15, cn);
					SqlCommand cmd16 = new SqlCommand(S16, cn);
					SqlCommand cmd17 = new SqlCommand(S17, cn);
					SqlCommand cmd18 = new SqlCommand(S18, cn);
					SqlCommand cmd19 = new SqlCommand(S19, cn);
					SqlCommand cmd20 = new SqlCommand(S20, cn);
					SqlCommand cmd21 = new SqlCommand(S21, cn);
					SqlCommand cmd22 = new SqlCommand(S22, cn);
					SqlCommand cmd23 = new SqlCommand(S23, cn);
					SqlCommand cmd24 = new SqlCommand(S24, cn);
					SqlCommand cmd25 = new SqlCommand(S25, cn);
					SqlCommand cmd26 = new SqlCommand(S26, cn);
					SqlCommand cmd27 = new SqlCommand(S27, cn);
					SqlCommand cmd28 = new SqlCommand(S28, cn);
					SqlCommand cmd29 = new SqlCommand(S29, cn);
					SqlCommand cmd30 = new SqlCommand(S30, cn);
					SqlCommand cmd31 = new SqlCommand(S31, cn);
					SqlCommand cmd32 = new SqlCommand(S32, cn);
					// The inserts run one at a time on the same connection, inside the same try
					// block as the table creation.
					cmd1.ExecuteNonQuery();
					cmd2.ExecuteNonQuery();
					cmd3.ExecuteNonQuery();
					cmd4.ExecuteNonQuery();
					cmd5.ExecuteNonQuery();
					cmd6.ExecuteNonQuery();
					cmd7.ExecuteNonQuery();
					cmd10.ExecuteNonQuery();
					cmd8.ExecuteNonQuery();
					cmd9.ExecuteNonQuery();
					cmd11.ExecuteNonQuery();
					cmd12.ExecuteNonQuery();
					cmd13.ExecuteNonQuery();
					cmd14.ExecuteNonQuery();
					cmd15.ExecuteNonQuery();
					cmd16.ExecuteNonQuery();
					cmd17.ExecuteNonQuery();
					cmd18.ExecuteNonQuery();
					cmd19.ExecuteNonQuery();
					cmd20.ExecuteNonQuery();
					cmd21.ExecuteNonQuery();
					cmd22.ExecuteNonQuery();
					cmd23.ExecuteNonQuery();
					cmd24.ExecuteNonQuery();
					cmd25.ExecuteNonQuery();
					cmd26.ExecuteNonQuery();
					cmd27.ExecuteNonQuery();
					cmd28.ExecuteNonQuery();
					cmd29.ExecuteNonQuery();
					cmd30.ExecuteNonQuery();
					cmd31.ExecuteNonQuery();
					cmd32.ExecuteNonQuery();
				}  
				// Closed before the registry writes, which do not use the database.
				cn.Close();
				// Settings go under HKEY_CURRENT_USER\SOFTWARE\Qualevel. CreateSubKey opens the
				// key if it already exists, so a new activation overwrites the previous values.
				RegistryKey rk = Registry.CurrentUser;
				// Opened writable, because CreateSubKey on a key opened read-only throws.
				RegistryKey sk = rk.OpenSubKey("SOFTWARE", true);
				RegistryKey key = sk.CreateSubKey("Qualevel");
                // Every setting except edition is passed through Utils.Enlock before it is
                // written, so the registry holds what that method returns rather than the typed
                // text.
                key.SetValue("regcode", Utils.Enlock(regcode));
				key.SetValue("strkey", Utils.Enlock(strkey));
				key.SetValue("dataip", Utils.Enlock(dataip));
				key.SetValue("dataname", Utils.Enlock(dataname));
                key.SetValue("username", Utils.Enlock(username));
                key.SetValue("userpass", Utils.Enlock(userpass));
                key.SetValue("prefix", Utils.Enlock(prefix));
				// edition is written as a plain string without Utils.Enlock.
				key.SetValue("edition", "2.0.0.0");
				// On a first installation the form stays open showing the login details, and the
				// user leaves through the close label. On a database that already had an admin,
				// the user gets a short message and the program exits.
				if (isonce==1)
				{
					this.tableLayoutPanel1.Controls.Clear();
					this.tableLayoutPanel1.Width = 200;
					this.tableLayoutPanel1.Height = 80;
					this.tableLayoutPanel1.RowCount = 1;
					this.tableLayoutPanel1.ColumnCount = 1;
					// This position and the 200 by 80 size put the message block near the middle
					// of the 585 by 450 window.
					this.tableLayoutPanel1.Location = new Point(190, 150);
					// The label text contains a line break, so both sentences show in the narrow
					// 190-wide label.
					this.tableLayoutPanel1.Controls.Add(Addlabel("激活成功！系统初始帐号:admin 密码:admin\r\n请在登陆后修改自己的帐号密码以及权限,权限修改完成后退出再重新登陆一次可看到最新状态！", 190, 150), 0, 0);
				}
                else
				{	
					// Exits once the message box is closed. On this path nothing else remains to
					// be shown.
					MessageBox.Show("激活成功！");
					Application.Exit();
				}
			}
            catch
			{
                // Reached from any failing CREATE or INSERT, the admin count or the registry
                // writes. The form stays open on the progress view.
                MessageBox.Show("创建数据表失败，请联系软件官方解决！");
			}
		}
		/// <summary>
		/// Takes one sample of the browser for ListTick. While the page is loading or busy, or if
		/// reading it throws, the stability count goes back to 0. Otherwise the count rises when
		/// the status, title and page text all equal the previous sample, and resets when any of
		/// them changed. The new values are stored in both cases, so the next tick compares against
		/// this one.
		/// </summary>
		private void WebNav()
		{
			if (this.Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
			{
				try
				{
					// All three must match. A change in any one of them, such as a late title
					// update, starts the count again.
					if (CurStatus == this.Curweb.StatusText && CurTitle == this.Curweb.DocumentTitle && CurDocument == this.Curweb.DocumentText)
					{
						times++;
                        CurStatus = this.Curweb.StatusText;
                        CurTitle = this.Curweb.DocumentTitle;
                        CurDocument = this.Curweb.DocumentText;
					}
					else
					{
						times = 0;
                        CurStatus = this.Curweb.StatusText;
                        CurTitle = this.Curweb.DocumentTitle;
                        CurDocument = this.Curweb.DocumentText;
					}
                }
				catch
				{
					// Any exception while reading the page counts as a change, so the count starts
					// over.
					times = 0;
 				}
			}
			else
			{
				// A page that is still loading never adds to the count.
				times = 0;
			}
		}
		#endregion
	}
}
