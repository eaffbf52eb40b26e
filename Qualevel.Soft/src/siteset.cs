/*
 * Shows and saves the site settings in a borderless WinForms form. Form_Load reads the first row
 * of the config table into private fields, then fills tableLayoutPanel1 with one nested row panel
 * per AddTable call, each putting a field's current value into a named text box. subClick reads
 * those boxes back by name and, if the user holds the config permission with state 3, passes every
 * field, edited or not, to DbUpdate.updateconfig so the whole record is rewritten. The load has to
 * run before a save, since the fields not on the form are sent back exactly as loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel;
using Qualevel.MyForm;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft;


namespace Qualevel.Soft
{
	/// <summary>
	/// siteset 的摘要说明。
	/// </summary>
	public class siteset : System.Windows.Forms.Form
	{
   	/// <summary>
   	/// Numeric settings from the config row; only filesize and imgwidth are editable on this form,
   	/// the rest are read in Form_Load and written back unchanged by subClick.
   	/// </summary>
   	private int filesize = 0;
   	private int norules = 0;
   	private int visit = 0;
   	private int order = 0;
   	private int repeata = 0;
   	private int repeatb = 0;
   	private int repeatc = 0;
   	private int repeatd = 0;
   	private int repeate = 0;
   	private int repeatf = 0;
   	private int reprange = 0;
   	private int priva = 0;
   	private int privanum = 0;
   	private int schangea = 0;
   	private int schangeb = 0;
   	private int rchangea = 0;
   	private int rchangeb = 0;
   	private int outime = 0;
   	private int imgwidth = 0;
   	private int myart = 0;
   	private int cusfol = 0;
   	private int iscus = 0;
   	private int cktel = 0;
  	private int hscored = 0;
  	private int hrcored = 0;
  	private int rscored = 0;
  	private int rrcored = 0;
    /// <summary>
    /// Decimal settings, read with Utils.strtoble and carried through to the save without being
    /// shown.
    /// </summary>
    private decimal interests = 0;
    private decimal interestw = 0;
    private decimal gjjinterw = 0;
    private decimal gjjinters = 0;
  	
		/// <summary>
		/// MyAdd both builds the row controls and reads their values back by control name in
		/// subClick.
		/// </summary>
		private AddControl MyAdd = new AddControl(); //生成表单对象
		private FormUi fu = new FormUi();
		/// <summary>
		/// Text settings; domain, keyword, descript, beian, Folder, upfile, allow and the three FTP
		/// values have text boxes, the others are only carried from load to save.
		/// </summary>
		private string name="";
		private string shorts="";
		private string forma="";
		private string tel="";
		private string fax="";
		private string domain="";
		private string email="";
		private string Folder="";
		private string keyword="";
		private string descript="";
		private string beian="";
		private string upfile="";
		private string allow="";
		private string sms="";
		private string about="";
		private string workhour="";
		private string workminu="";
		private string outhour="";
		private string outminu="";
		private string FTPServer="";
		private string FTPUser="";
		private string FTPPass="";
  	private System.ComponentModel.IContainer components;
  	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		
		
		/// <summary>
		/// Only the designer panel is built here; the rows are added when Load fires.
		/// </summary>
		public siteset()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		//控件初始化
		private void Form_Load(object sender, System.EventArgs e)
		{
			// Only the first row of the config table is used; with no row a message is shown and
			// no rows or save button are built, so nothing can be saved from this form.
			DataTable dt = Xmldata.XmlTable("config");//绑定数据集
			if(dt.Rows.Count<=0)
			{
								MessageBox.Show("您需要查看的信息不存在!");
								return;
			}
			DataRowView rsdr=dt.DefaultView[0];
			name = rsdr["site_name"].ToString();
			shorts = rsdr["site_shorts"].ToString();
			forma = rsdr["site_forma"].ToString();
			tel = rsdr["site_tel"].ToString();
			fax = rsdr["site_fax"].ToString();
			domain = rsdr["site_domain"].ToString();
			email = rsdr["site_email"].ToString();
			Folder = rsdr["site_Folder"].ToString();
			keyword = rsdr["site_keyword"].ToString();
			descript = rsdr["site_descript"].ToString();
			beian = rsdr["site_beian"].ToString();
			upfile = rsdr["site_upfile"].ToString();
			allow = rsdr["site_allow"].ToString();
			sms = rsdr["site_sms"].ToString();
			workhour = rsdr["site_workhour"].ToString();
			workminu = rsdr["site_workminu"].ToString();
			outhour = rsdr["site_outhour"].ToString();
			outminu = rsdr["site_outminu"].ToString();
			FTPServer = rsdr["site_FTPServer"].ToString();
			FTPUser = rsdr["site_FTPUser"].ToString();
			FTPPass = rsdr["site_FTPPass"].ToString();
			about = rsdr["site_about"].ToString();
			// Each numeric column must hold an integer string, as int.Parse throws otherwise and
			// the rest of the load, including building the controls, does not run.
			filesize = int.Parse( rsdr["site_filesize"].ToString());
			visit = int.Parse( rsdr["site_visit"].ToString());
			norules = int.Parse( rsdr["site_norules"].ToString());
			order = int.Parse( rsdr["site_order"].ToString());
			repeata = int.Parse( rsdr["site_repeata"].ToString());
			repeatb = int.Parse( rsdr["site_repeatb"].ToString());
			repeatc = int.Parse( rsdr["site_repeatc"].ToString());
			repeatd = int.Parse( rsdr["site_repeatd"].ToString());
			repeate = int.Parse( rsdr["site_repeate"].ToString());
			repeatf = int.Parse( rsdr["site_repeatf"].ToString());
			reprange = int.Parse( rsdr["site_reprange"].ToString());
			priva = int.Parse( rsdr["site_priva"].ToString());
			privanum = int.Parse( rsdr["site_privanum"].ToString());
			schangea = int.Parse( rsdr["site_schangea"].ToString());
			schangeb = int.Parse( rsdr["site_schangeb"].ToString());
			rchangea = int.Parse( rsdr["site_rchangea"].ToString());
			rchangeb = int.Parse( rsdr["site_rchangeb"].ToString());
			outime = int.Parse( rsdr["site_outime"].ToString());
			imgwidth = int.Parse( rsdr["site_imgwidth"].ToString());
			cusfol = int.Parse( rsdr["site_cusfol"].ToString());
			// myart takes the row's id column rather than a site_ column.
			myart =  int.Parse(rsdr["id"].ToString());
			iscus = int.Parse( rsdr["site_iscus"].ToString());
			cktel = int.Parse( rsdr["site_cktel"].ToString());
			hscored = int.Parse( rsdr["site_hscored"].ToString());
			hrcored = int.Parse( rsdr["site_hrcored"].ToString());
			rscored = int.Parse( rsdr["site_rscored"].ToString());
			rrcored = int.Parse( rsdr["site_rrcored"].ToString());
			// These four go through Utils.strtoble instead of int.Parse because the fields are
			// decimal.
			interestw = Utils.strtoble(rsdr["site_interestw"].ToString());
			interests = Utils.strtoble(rsdr["site_interests"].ToString());
			gjjinters = Utils.strtoble(rsdr["site_gjjinters"].ToString());
			gjjinterw = Utils.strtoble(rsdr["site_gjjinterw"].ToString());
			
			//控件初始化
			AcceptButton=MyAdd.Addbutton("sub","保存",70,25,3,new System.Windows.Forms.MouseEventHandler(subClick));


			// Row 0 is the title and uses the 35-percent row style the designer already added;
			// each later row adds its own 30-percent style before its panel.
			tableLayoutPanel1.Controls.Add(AddTable(1),0,0);//主區大標記
			// types is the next row index and hig the running height: the title counts 35 and each
			// of the 13 rows below adds 30, so at the end types is 14 and hig is 35 + 13 × 30 =
			// 425.
			int types=1;
			int hig=35;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(2),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(3),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(4),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(5),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(6),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(7),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(8),0,types);
			types=types+1;
			hig=hig+30;


			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(9),0,types);
			types=types+1;
			hig=hig+30;


			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(10),0,types);
			types=types+1;
			hig=hig+30;


			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(11),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(12),0,types);
			types=types+1;
			hig=hig+30;


			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(13),0,types);
			types=types+1;
			hig=hig+30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent,30F));
			// AddTable(0) falls into the final else branch and builds the button row, which is
			// placed last.
			tableLayoutPanel1.Controls.Add(AddTable(0),0,types);
			types=types+1;
			hig=hig+30;

			// RowCount and height come from the counters, so the outer panel holds exactly the 14
			// rows at 790 by 425.
			tableLayoutPanel1.RowCount=types;
			tableLayoutPanel1.Size = new System.Drawing.Size(790, hig);

		}

		//生成
		private TableLayoutPanel AddTable(int types)
		{
		   // Builds one row panel for a types value: 1 is the title, 2 to 13 each give a label, a
		   // named text box holding the current field and a hint, and any other value gives the
		   // button row. The text box names are the keys subClick reads back, so renaming one here
		   // means renaming it there too.
		   TableLayoutPanel tables = new TableLayoutPanel();
		   tables.Width = 790;
		   tables.Margin =new System.Windows.Forms.Padding(0);
		   tables.Padding=new System.Windows.Forms.Padding(0);
		   tables.Dock=System.Windows.Forms.DockStyle.Fill;
		   tables.BackColor = System.Drawing.Color.FromArgb(247,247,240);
		   tables.CellBorderStyle=System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
		   //1
		   if(types==1)
		   {
		   	tables.ColumnCount=1;
		   	tables.Height = 35;
		    tables.BackColor = System.Drawing.Color.FromArgb(247,247,240);
		    tables.Controls.Add(MyAdd.Addlabels("网站设置修改"),0,0);
		   }

		   //2
		   else if(types==2)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("网站域名:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("domain",domain,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("纯域名，格式如:mysite.example",550,30),2,0);
		   }

		    //3
		   else if(types==3)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("网站关键字:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("keyword",keyword,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("此项出现在搜索引擎中",550,30),2,0);
		   }

		   //4
		   else if(types==4)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("网站描述:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("descript",descript,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("此项出现在搜索引擎中",550,30),2,0);
		   }

		   
		   //5
		   else if(types==5)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("网站备案号:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("beian",beian,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("国内主机需备案",550,30),2,0);
		   }

		   //6
		   else if(types==6)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("FTP地址:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("FTPServer",FTPServer,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("仅限IP!如:127.0.0.1",550,30),2,0);
		   }


		   //7
		   else if(types==7)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("FTP帐户:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("FTPUser",FTPUser,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);

		   }


		   //8
		   else if(types==8)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("FTP密码:",100,30),0,0);
		    // The password box starts empty, so the stored password is never put on screen;
		    // subClick keeps the loaded value when the box is left empty.
		    tables.Controls.Add(MyAdd.AddTextBox("FTPPass","",180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);
		   }


		   //9
		   else if(types==9)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("FTP根目录:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("Folder",Folder,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("此项视各公司使用主机而定!",550,30),2,0);
		   }


		   //10
		   else if(types==10)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("文件保存目录:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("upfile",upfile,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("图片存放地址,FTP服务器中必须有此文件夹!",550,30),2,0);
		   }


		   //11
		   else if(types==11)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("允许文件类型:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("allow",allow,180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("如jpg、doc,多种类型请以逗号搁开",550,30),2,0);
		   }

		   //12
		   else if(types==12)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("允许文件大小:",100,30),0,0);
		    // Numeric fields are shown as text and parsed again with Utils.Maths on save.
		    tables.Controls.Add(MyAdd.AddTextBox("filesize",filesize.ToString(),180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("以KB为单位,1M等于1024KB",550,30),2,0);
		   }

		   //13
		   else if(types==13)
		   {
		   	tables.Height = 30;
		   	tables.ColumnCount=3;
		    tables.Controls.Add(MyAdd.newlabel("图片默认宽度:",100,30),0,0);
		    tables.Controls.Add(MyAdd.AddTextBox("imgwidth",imgwidth.ToString(),180,24,HorizontalAlignment.Left),1,0);
		    tables.Controls.Add(MyAdd.Addlabel("以像素为单位,如无必要请勿更改！",550,30),2,0);
		   }
		   //0
		   else
		   {
		    // The button row has four columns but fills two, a 300-wide blank label as a spacer
		    // and then the save button taken from AcceptButton; it is 770 wide, 20 less than the
		    // other rows.
		    tables.ColumnCount=4;
		   	tables.Height = 30;
		   	tables.Width=770;
		   	tables.CellBorderStyle=System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
		    tables.Controls.Add(MyAdd.Addlabel("",300,32),0,0);
		    tables.Controls.Add((Control)this.AcceptButton,1,0);
		   }
		  return tables;
		}

		//发送
		private void subClick(object sender, System.EventArgs e)
		{
			// Values are fetched by the text box names set in AddTable, with tableLayoutPanel1,
			// the panel holding the nested rows, passed as where to look.
			domain = MyAdd.Request("domain",tableLayoutPanel1);
			keyword = MyAdd.Request("keyword",tableLayoutPanel1);
			descript = MyAdd.Request("descript",tableLayoutPanel1);
			beian = MyAdd.Request("beian",tableLayoutPanel1);
			Folder = MyAdd.Request("Folder",tableLayoutPanel1);
			upfile = MyAdd.Request("upfile",tableLayoutPanel1);
			allow = MyAdd.Request("allow",tableLayoutPanel1);
			FTPServer = MyAdd.Request("FTPServer",tableLayoutPanel1);
			FTPUser = MyAdd.Request("FTPUser",tableLayoutPanel1);
			// filesize and imgwidth are turned back into numbers with Utils.Maths rather than
			// int.Parse.
			filesize = Utils.Maths(MyAdd.Request("filesize",tableLayoutPanel1));
			imgwidth = Utils.Maths(MyAdd.Request("imgwidth",tableLayoutPanel1));
			// A password is replaced only when one is typed: an empty box leaves FTPPass as
			// loaded, otherwise the typed text goes through Utils.Encrypt and that result is
			// saved.
			if(!Utils.isNull(MyAdd.Request("FTPPass",tableLayoutPanel1)))
			{
			FTPPass = Utils.Encrypt(MyAdd.Request("FTPPass",tableLayoutPanel1));
			}
			// Saving needs both the config permission and a user state of 3, otherwise only a
			// message is shown. The fields above are already overwritten in memory before this
			// check, so after a refusal they hold the typed values.
			if(Struser.strperm.config&&Struser.userinfo.state==3)
			{
			// Every field is passed, including those the form never shows, so the record keeps its
			// other settings; the row is picked by Struser.Config.id, and a false return shows a
			// failure message and stops.
			if(!DbUpdate.updateconfig(name,shorts,forma,tel,fax,sms,domain,email,Folder,keyword,descript,
													beian,upfile,allow,workhour,workminu,outhour,outminu,
													about,FTPServer,FTPUser,FTPPass,interests,interestw,gjjinters,gjjinterw,
													filesize,visit,norules,order,repeata,repeatb,
													repeatc,repeatd,repeate,repeatf,reprange,
													priva,privanum,schangea,schangeb,
													rchangea,rchangeb,outime,imgwidth,cusfol,iscus,cktel,
													hscored,hrcored,rscored,rrcored,Struser.Config.id))
			{MessageBox.Show("保存网站设置失败！请检查服务器状态！"); return;}
			// Reached only when updateconfig returned true.
			MessageBox.Show("恭喜！保存网站设置成功！");
			}
			else{MessageBox.Show("你的权限不够！");}
		}
		
		
		/// <summary>
		/// Disposes the designer container only on an explicit Dispose, not from the finalizer,
		/// then lets the base Form release the window and its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			//
			// siteset
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794,475);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location=new System.Drawing.Point(3,95);
			this.Name = "siteset";
			this.Text = "siteset";
			this.Load += new System.EventHandler(this.Form_Load);
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 1);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 35);
			this.tableLayoutPanel1.TabIndex = 0;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
