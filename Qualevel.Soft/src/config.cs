/*
 * Loads one settings record from a table, shows most of its values as labelled input rows stacked
 * in a scrolling layout, and writes the whole record back when Save is pressed. Form_Load copies
 * every column into private fields. It then builds one small TableLayoutPanel per setting through
 * AddTable, which reads those fields to pre-fill text boxes, check boxes and radio groups. While
 * the form is open, radio buttons and drop-down lists update their fields at once through RadClick
 * and MyComboBox, while text boxes and check boxes are read back only in subClick. subClick passes
 * every field, including ones with no input row, to DbUpdate.updateconfig, and only saves when the
 * current user has the config permission and state 3.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Xml.Xsl;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.RelHou;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
	/// <summary>
	/// config 的摘要说明。
	/// </summary>
	public class config : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer components for disposal; InitializeComponent here never assigns it, so
		/// Dispose finds it null unless other code fills it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Outer single-column grid that Form_Load fills with one row panel per setting; subClick
		/// searches it by control name to read values back.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Builds the labels, text boxes, check boxes, radio buttons and buttons, and later finds
		/// controls again by name, so the name given in AddTable is the key subClick uses and both
		/// places must use the same string.
		/// </summary>
		AddControl MyAdd=new AddControl();
		FormUi fu=new FormUi();
		
		/// <summary>
		/// String settings, one per column of the config row. Only those with a text box (name,
		/// shorts, forma, tel, fax, the work and off-work hour and minute, about) can change on
		/// this form; the rest, such as sms, domain, email and the FTP values, are passed to
		/// updateconfig exactly as loaded.
		/// </summary>
		private string name="";
		private string shorts="";
		private string forma="";
		private string tel="";
		private string fax="";    
		private string domain="";      
		private string email ="";      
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

		/// <summary>
		/// Integer settings. The repeat flags become 1 or 0 in subClick, reprange is 0, 1 or 2, and
		/// order and norules take the value strings of their drop-down lists. filesize, imgwidth
		/// and iscus have no input row and are saved as loaded.
		/// </summary>
		private int filesize=0;                                             //上传文件大小
		private int norules=0;
		private int visit=0;
		private int order=0; 
		private int repeata=0; 
		private int repeatb=0;
		private int repeatc=0;
		private int repeatd=0; 
		private int repeate=0;
		private int repeatf=0; 
		private int reprange=0;
		private int priva=0; 
		private int privanum=0;
		private int schangea=0; 
		private int schangeb=0; 
		private int rchangea=0; 
		private int rchangeb=0; 
		private int outime=0;
		private int imgwidth=0;
		private int myart=0;
		private int cusfol=0;                                                 //客源没联系天数
		private int iscus=0;                                                  //客源是否统计到个人
		private int cktel=0;												 //是否强制写跟进
		private int hscored=0;                                               //售房变红
		private int hrcored=0;											    //租房变红
		private int rscored=0;												//售铺变红
		private int rrcored=0;												//租铺变红
		/// <summary>
		/// Interest rates, parsed with Utils.strtoble both on load and on save and shown in their
		/// text boxes through ToString.
		/// </summary>
		private decimal interests=0;
		private decimal interestw=0;
		private decimal gjjinterw=0;
		private decimal gjjinters=0;
		/// <summary>
		/// InitializeComponent creates the outer panel and wires Load to Form_Load; the setting
		/// rows are only built there, not here.
		/// </summary>
		public config()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// 窗体加载
		/// </summary>
		private void Form_Load(object sender, System.EventArgs e)
		{
            // Only the first row of the table's default view is used; any further rows are
            // ignored.
            DataTable dt = null;
            dt = Xmldata.XmlTable("config");
			// With no rows the method returns before any setting row or Save button is created, so
			// only the empty designer panel is shown.
			if(dt.Rows.Count<=0){MessageBox.Show("您需要查看的信息不存在!");return;}
			
			DataRowView myrow=dt.DefaultView[0];
			name=myrow["site_name"].ToString();
			shorts=myrow["site_shorts"].ToString();
			forma=myrow["site_forma"].ToString();
			tel=myrow["site_tel"].ToString();
			fax=myrow["site_fax"].ToString();
			sms=myrow["site_sms"].ToString();
			domain=myrow["site_domain"].ToString();
			email=myrow["site_email"].ToString();
			Folder=myrow["site_Folder"].ToString();
			keyword=myrow["site_keyword"].ToString();
			descript=myrow["site_descript"].ToString();
			beian=myrow["site_beian"].ToString();
			upfile=myrow["site_upfile"].ToString();
			allow=myrow["site_allow"].ToString();
			about=myrow["site_about"].ToString();
			workhour=myrow["site_workhour"].ToString();
			workminu=myrow["site_workminu"].ToString();
			outhour=myrow["site_outhour"].ToString();
			outminu=myrow["site_outminu"].ToString();
			FTPServer=myrow["site_FTPServer"].ToString();
			FTPUser=myrow["site_FTPUser"].ToString();
			FTPPass=myrow["site_FTPPass"].ToString();
			about=myrow["site_about"].ToString();
			
			// int.Parse throws FormatException on blank or non-numeric text, so a bad integer
			// column stops loading here, after the string fields are filled but before any row is
			// built.
			filesize = int.Parse(myrow["site_filesize"].ToString());
			visit  = int.Parse(myrow["site_visit"].ToString()); 
			norules  = int.Parse(myrow["site_norules"].ToString()); 
			order  = int.Parse(myrow["site_order"].ToString()); 
			repeata  = int.Parse(myrow["site_repeata"].ToString()); 
			repeatb  = int.Parse(myrow["site_repeatb"].ToString()); 
			repeatc  = int.Parse(myrow["site_repeatc"].ToString()); 
			repeatd  = int.Parse(myrow["site_repeatd"].ToString()); 
			repeate  = int.Parse(myrow["site_repeate"].ToString()); 
			repeatf  = int.Parse(myrow["site_repeatf"].ToString()); 
			reprange  = int.Parse(myrow["site_reprange"].ToString()); 
			priva  = int.Parse(myrow["site_priva"].ToString()); 
			privanum  = int.Parse(myrow["site_privanum"].ToString()); 
			schangea  = int.Parse(myrow["site_schangea"].ToString()); 
			schangeb  = int.Parse(myrow["site_schangeb"].ToString()); 
			rchangea  = int.Parse(myrow["site_rchangea"].ToString()); 
			rchangeb  = int.Parse(myrow["site_rchangeb"].ToString()); 
			outime  = int.Parse(myrow["site_outime"].ToString()); 
			imgwidth  = int.Parse(myrow["site_imgwidth"].ToString()); 
			
			cusfol=int.Parse(myrow["site_cusfol"].ToString());                     
			// The record's id goes into myart; saving uses Struser.Config.id instead of this
			// value.
			myart=int.Parse(myrow["id"].ToString()); 
			iscus=int.Parse(myrow["site_iscus"].ToString()); 
			cktel=int.Parse(myrow["site_cktel"].ToString()); 
			
			 hscored=int.Parse(myrow["site_hscored"].ToString()); 
			 hrcored=int.Parse(myrow["site_hrcored"].ToString()); 
			 rscored=int.Parse(myrow["site_rscored"].ToString()); 
			 rrcored=int.Parse(myrow["site_rrcored"].ToString()); 
			
			 // Rates use Utils.strtoble rather than int.Parse because they are decimals.
			 interestw=Utils.strtoble(myrow["site_interestw"].ToString()); 
			 interests=Utils.strtoble(myrow["site_interests"].ToString()); 
			 gjjinters=Utils.strtoble(myrow["site_gjjinters"].ToString()); 
			 gjjinterw=Utils.strtoble(myrow["site_gjjinterw"].ToString()); 
            
			// Pressing Enter is routed to this button, the Save button placed in the last row.
			this.AcceptButton=MyAdd.Addbutton("sub","保存",70,25,3,new System.Windows.Forms.MouseEventHandler(subClick));
			// Tracks the outer panel's pixel height: 35 for the header, plus 30 for each normal
			// row and 120 for the about row. With 29 normal rows, the about row and the button
			// row, it ends at 35 + 29*30 + 120 + 30 = 1055.
			int height=35;

			#region 添加html模板框架
			// The header goes into row 0, which the designer already gave a 35 percent style, so
			// no RowStyle is added for it.
			tableLayoutPanel1.Controls.Add(AddTable(35),0,0);
			// row is the next free row index; each following step adds a RowStyle, places the
			// panel at that index, then advances row and height together.
			int row=1;
			// Percent row styles act as relative weights, so 30 for normal rows and 120 for the
			// about row keep the same proportions as the fixed heights added to height.
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(0),0,row);row++;height+=30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(1),0,row);row++;height+=30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(2),0,row);row++;height+=30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(3),0,row);row++;height+=30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(4),0,row);row++;height+=30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(5),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			// Display order comes from this sequence, not from the type numbers: type 39 (off-work
			// time) sits right after type 5 (work time), and the rate rows 6, 36, 37, 38 follow.
			tableLayoutPanel1.Controls.Add(AddTable(39),0,row);row++;height+=30;
		
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(6),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(36),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(37),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(38),0,row);row++;height+=30;
			
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(16),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(17),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(18),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(19),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(20),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(21),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(22),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(23),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(24),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(25),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(26),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(27),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(28),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(29),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(30),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(31),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(32),0,row);row++;height+=30;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			tableLayoutPanel1.Controls.Add(AddTable(33),0,row);row++;height+=30;
			
			// The about row is four times taller, matching the 120-pixel panel AddTable(34)
			// returns.
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,120F));
			tableLayoutPanel1.Controls.Add(AddTable(34),0,row);row++;height+=120;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30F));
			// 50 matches no branch in AddTable, so it falls into the final else, which places the
			// Save button; this only works because AcceptButton was assigned above, before any row
			// was built.
			tableLayoutPanel1.Controls.Add(AddTable(50),0,row);row++;height+=30;
			
			// 32 rows: the header at index 0 plus 31 setting and button rows.
			tableLayoutPanel1.RowCount =row;
			// The width matches the 770-pixel inner panels; the form has AutoScroll on, so a panel
			// taller than the 515-pixel client area can be scrolled.
			tableLayoutPanel1.Size= new Size(770, height);
			#endregion
		}
		/// <summary>
		/// 表格模板
		/// </summary>
		/// <param name="types"></param>
		/// <returns></returns>
		private TableLayoutPanel AddTable(int types)
		{
			// Each call returns a new one-row panel for the setting picked by types. Values come
			// from the fields at call time, so Form_Load must fill them first. Most rows use three
			// columns: caption, input and hint label.
			TableLayoutPanel tables=new TableLayoutPanel();
			tables.Width=770;
			tables.Margin=new Padding(0);
			tables.Padding=new Padding(0);
			tables.Dock=DockStyle.Fill;
			tables.BackColor=Color.FromArgb(247,247,240);
			tables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None; 

			// One branch per setting type; a type with no branch falls through to the Save-button
			// layout at the end.
			if(types==0){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司全称:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("name",name,180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",23,30),2,0);
			}
			else if(types==1){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司简称:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("shorts",shorts,180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("尽量简洁，出现在软件左上角和任务栏中！",550,30),2,0);
			}
			else if(types==2){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司地址:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("forma",forma,180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);
			}
			else if(types==3){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司电话:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("tel",tel,180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);
			}
			else if(types==4){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司传真:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("fax",fax,180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);
			}
			else if(types==5){
				// Time rows split hour and minute into two 77-pixel text boxes with the 点 and 分
				// unit labels between them, so they need five columns.
				tables.Height=30;
				tables.ColumnCount =5;
				tables.Controls.Add(MyAdd.newlabel("上班时间:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("workhour",workhour,77,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("点",20,30),2,0);
				tables.Controls.Add(MyAdd.AddTextBox("workminu",workminu,77,24,System.Windows.Forms.HorizontalAlignment.Left),3,0);
				tables.Controls.Add(MyAdd.Addlabel("分",510,30),4,0);
			}
			else if(types==6){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("银行基准利息A:",100,30),0,0);
				// The decimal is shown with ToString and read back through strtoble in subClick;
				// types 36, 37 and 38 follow the same pattern.
				tables.Controls.Add(MyAdd.AddTextBox("interestw",interestw.ToString(),180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("商业贷款5年以下利率",550,30),2,0);
			}
			else if(types==16){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("服务器访问间隔:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("visit",visit.ToString(),150,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("     主服务器与的分店数据库数据交换间隔,以分钟为单位!采用混合模式此项无效！",550,30),2,0);
			}
			else if(types==17){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("帐号活动限制:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("outime",outime.ToString(),150,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("     多长时间不活动，强制踢出系统,以分钟为单位!为0时永远在线！",550,30),2,0);
			}
			else if(types==18){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("客源转换规则:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("cusfol",cusfol.ToString(),150,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("     以天为单位!客源多长时间不跟进，强制转为无归属客源,为0时不限制！",550,30),2,0);
			}
			else if(types==19){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("编号生成规则:",100,30),0,0);
				// Shows the text Strtext.rulestr gives for norules, not the number, and opens a
				// drop-down on click through TextBoxClick. The box is named "noruless", unlike the
				// combo box "norules" that MyComboBox listens for, and subClick never reads it, so
				// norules changes only through the drop-down.
				tables.Controls.Add(MyAdd.AddTextBox("noruless",Strtext.rulestr(norules),150,24,3,new System.Windows.Forms.MouseEventHandler(TextBoxClick)),1,0);
				tables.Controls.Add(MyAdd.Addlabel("     请尽量采用公司统一编号，如遇同名城市和同名门店易出现编号重复！",550,30),2,0);
			}
				
			else if(types==20){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("房源排列顺序:",100,30),0,0);
				// Same scheme as the numbering rule: the text box "orders" shows
				// Strtext.orderstr(order), and its drop-down is named "order".
				tables.Controls.Add(MyAdd.AddTextBox("orders",Strtext.orderstr(order),150,24,3,new System.Windows.Forms.MouseEventHandler(TextBoxClick)),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",550,30),2,0);
			}
			else if(types==21){
				tables.Height=30;
				tables.ColumnCount =4;
				tables.Controls.Add(MyAdd.newlabel("房源查重范围:",100,30),0,0);
				// reprange 2 checks the third button (门店), 1 checks the second (片区), and any other
				// value, 0 included, checks the first (全部).
				if(reprange==2)
				{
					// All three buttons share the Name "reprange", which RadClick uses to pick the
					// field. Because they sit in this row's own panel, Windows Forms makes them
					// mutually exclusive only with each other, not with other radio rows.
					tables.Controls.Add(MyAdd.Addradio("reprange","全部",false,50,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","片区",false,50,21,new System.EventHandler(RadClick)),2,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","门店",true,50,21,new System.EventHandler(RadClick)),3,0);
				}
				else if(reprange==1)
				{
					tables.Controls.Add(MyAdd.Addradio("reprange","全部",false,50,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","片区",true,50,21,new System.EventHandler(RadClick)),2,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","门店",false,50,21,new System.EventHandler(RadClick)),3,0);
				}
				else
				{
					tables.Controls.Add(MyAdd.Addradio("reprange","全部",true,50,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","片区",false,50,21,new System.EventHandler(RadClick)),2,0);
					tables.Controls.Add(MyAdd.Addradio("reprange","门店",false,50,21,new System.EventHandler(RadClick)),3,0);
				}
			}
			else if(types==22){
				tables.Height=30;
				tables.ColumnCount =8;
				tables.Controls.Add(MyAdd.newlabel("房源查重条件:",100,30),0,0);
				// A 2-pixel spacer column between the caption and the first check box.
				tables.Controls.Add(MyAdd.Addlabel("",2,30),1,0);
				// Each check box starts from its flag passed as text to Strtext.isTrue; subClick
				// writes 1 or 0 back into the same field.
				tables.Controls.Add(MyAdd.AddCheckBox("repeata","楼盘",50,24,Strtext.isTrue(repeata.ToString())),2,0);
				tables.Controls.Add(MyAdd.AddCheckBox("repeatb","栋号",50,24,Strtext.isTrue(repeatb.ToString())),3,0);
				tables.Controls.Add(MyAdd.AddCheckBox("repeatc","单元号",67,24,Strtext.isTrue(repeatc.ToString())),4,0);
				tables.Controls.Add(MyAdd.AddCheckBox("repeatd","楼号",50,24,Strtext.isTrue(repeatd.ToString())),5,0);
				tables.Controls.Add(MyAdd.AddCheckBox("repeate","房号",50,24,Strtext.isTrue(repeate.ToString())),6,0);
				tables.Controls.Add(MyAdd.AddCheckBox("repeatf","业主电话",100,24,Strtext.isTrue(repeatf.ToString())),7,0);
			}
			else if(types==23){
				tables.Height=30;
				tables.ColumnCount =4;
				tables.Controls.Add(MyAdd.newlabel("是否需写跟进:",100,30),0,0);
				// Only the value 1 selects 是; any other stored value selects 否.
				if(cktel==1)
				{
					tables.Controls.Add(MyAdd.Addradio("cktel","是",true,35,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("cktel","否",false,38,21,new System.EventHandler(RadClick)),2,0);
				}
				else 
				{
					tables.Controls.Add(MyAdd.Addradio("cktel","是",false,35,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("cktel","否",true,38,21,new System.EventHandler(RadClick)),2,0);
				}
				tables.Controls.Add(MyAdd.Addlabel("                 看业主信息时，是否强制写跟进!",550,30),3,0);
			}
			else if(types==24){
				tables.Height=30;
				tables.ColumnCount =4;
				tables.Controls.Add(MyAdd.newlabel("是否启用私盘制:",100,30),0,0);
				// Same rule as cktel: priva 1 selects 是, and anything else selects 否.
				if(priva==1)
				{
					tables.Controls.Add(MyAdd.Addradio("priva","是",true,35,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("priva","否",false,38,21,new System.EventHandler(RadClick)),2,0);
				}
				else 
				{
					tables.Controls.Add(MyAdd.Addradio("priva","是",false,35,21,new System.EventHandler(RadClick)),1,0);
					tables.Controls.Add(MyAdd.Addradio("priva","否",true,38,21,new System.EventHandler(RadClick)),2,0);
				}
				tables.Controls.Add(MyAdd.Addlabel("                 ",550,30),3,0);
			}
			else if(types==25){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("允许私盘数量:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("privanum",privanum.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("条    统计个人所有房源,如不启用私盘制此项无效!",550,30),2,0);
			}	   
			else if(types==26){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("出售私转公1:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("schangea",schangea.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    多少天不跟进,自动转为公盘,如不启用私盘制此项无效!",550,30),2,0);
			}	   
			else if(types==27){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("出售私转公2:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("schangeb",schangeb.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    新增房源多少天强制转为公盘,如不启用私盘制此项无效!",550,30),2,0);
			}	   
			else if(types==28){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("出租私转公1:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("rchangea",rchangea.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    多少天不跟进,自动转为公盘,如不启用私盘制此项无效!",550,30),2,0);
			}	   
			else if(types==29){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("出租私转公2:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("rchangeb",rchangeb.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    新增房源多少天强制转为公盘,如不启用私盘制此项无效!",550,30),2,0);
			}	   
			else if(types==30){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("房源飘红时间A:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("hscored",hscored.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    出售住房多少天不跟进自动显示为红色!",550,30),2,0);
			}	   
			else if(types==31){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("房源飘红时间B:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("hrcored",hrcored.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    出租住房多少天不跟进自动显示为红色!",550,30),2,0);
			}	   
			else if(types==32){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("房源飘红时间C:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("rscored",rscored.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    出售商业多少天不跟进自动显示为红色!",550,30),2,0);
			}	   
			else if(types==33){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("房源飘红时间D:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("rrcored",rrcored.ToString(),143,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("天    出租商业多少天不跟进自动显示为红色!",550,30),2,0);
			}	  

			else if(types==34){
				// The about row is 120 high with a 111-pixel text box, matching the 120 style and
				// the 120 added to height in Form_Load.
				tables.Height=120;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("公司介绍:",100,120),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("about",about,485,111,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("",208,120),2,0);
			}

			else if(types==35){
				// The header is a single-column row holding the title label from Addlabels.
				tables.ColumnCount =1;
				tables.Height=35;
				tables.BackColor=Color.FromArgb(247,247,240);
				tables.Controls.Add(MyAdd.Addlabels("系统设置修改"),0,0);
			}

			else if(types==36){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("银行基准利率B:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("interests",interests.ToString(),180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("商业贷款5年以上利率",550,30),2,0);
			}
			else if(types==37){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("银行基准利息C:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("gjjinterw",gjjinterw.ToString(),180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("公积金贷款5年以下利率",550,30),2,0);
			}
			else if(types==38){
				tables.Height=30;
				tables.ColumnCount =3;
				tables.Controls.Add(MyAdd.newlabel("银行基准利息D:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("gjjinters",gjjinters.ToString(),180,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("公积金贷款5年以上利率",550,30),2,0);
			}
			else if(types==39){
				tables.Height=30;
				tables.ColumnCount =5;
				tables.Controls.Add(MyAdd.newlabel("下班时间:",100,30),0,0);
				tables.Controls.Add(MyAdd.AddTextBox("outhour",outhour,77,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				tables.Controls.Add(MyAdd.Addlabel("点",20,30),2,0);
				tables.Controls.Add(MyAdd.AddTextBox("outminu",outminu,77,24,System.Windows.Forms.HorizontalAlignment.Left),3,0);
				tables.Controls.Add(MyAdd.Addlabel("分",510,30),4,0);
			}
			else{
				// Fallback layout, used by type 50: a 300-pixel spacer, then the form's
				// AcceptButton cast back to Control. A control can have only one parent, so
				// building this row twice would move the button rather than copy it.
				tables.ColumnCount = 4;           
				tables.Height=30;
				tables.Width=770;
				tables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None; 
				tables.Controls.Add(MyAdd.Addlabel("",300,32),0,0);
				tables.Controls.Add((Control)this.AcceptButton,1,0);
			}

			return tables;
		}
		private void TextBoxClick(Object sender, System.EventArgs e)
		{
			// Clicking the order text box adds a combo box as its child, with value strings "0" to
			// "2" paired with their captions; picking one sets order through MyComboBox.
			if(((TextBox)sender).Name=="orders")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("order",new string[3]{"0","1","2"},new string[3]{"录入时间","跟进时间","价格"},new System.EventHandler(MyComboBox)));
			}
			// The numbering-rule list offers four value strings, "0" to "3", each with a caption
			// for the rule it stands for.
			if(((TextBox)sender).Name=="noruless")
			{
				((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("norules",new string[4]{"0","1","2","3"},new string[4]{"公司拼音缩写+序号","城市拼音缩写+序号","门店拼音缩写+序号","个人拼音缩写+序号"},new System.EventHandler(MyComboBox)));
			}
		}
		/// <summary>
		/// 单选按扭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RadClick(Object sender, System.EventArgs e)
		{
			// When the handler is raised for a button that is not checked, nothing changes, so
			// only the newly selected button writes its field.
			if(((RadioButton)sender).Checked)
			{
				// The group is picked by the shared button Name. The field is set from
				// Strtext.BooltoInt of the button's Text, and subClick saves these fields without
				// reading the radio controls again.
				if(((RadioButton)sender).Name=="priva")
				{
					priva = Strtext.BooltoInt(((RadioButton)sender).Text);
				}
				if(((RadioButton)sender).Name=="reprange")
				{
					reprange = Strtext.BooltoInt(((RadioButton)sender).Text);
				}
				if(((RadioButton)sender).Name=="cktel")
				{
					cktel = Strtext.BooltoInt(((RadioButton)sender).Text);
				}
			}
		}
		private void MyComboBox(Object sender, System.EventArgs e)
		{
			// The selected item is cast to ComValue and its selectValue is turned into an int with
			// Utils.Maths; only the field changes here, not the text shown in the owning text box.
			if(((System.Windows.Forms.ComboBox)sender).Name=="order"){order=Utils.Maths(((ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue);}
			if(((System.Windows.Forms.ComboBox)sender).Name=="norules"){norules=Utils.Maths(((ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue);}
		}
		/// <summary>
		/// 确定修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void subClick(Object sender, System.EventArgs e)
		{
			// Each check box is found by name in the outer panel through ReqCon and cast to
			// CheckBox; checked gives 1 and unchecked gives 0.
			if(((CheckBox)MyAdd.ReqCon("repeata",tableLayoutPanel1)).Checked){repeata=1;}else{repeata=0;}
			if(((CheckBox)MyAdd.ReqCon("repeatb",tableLayoutPanel1)).Checked){repeatb=1;}else{repeatb=0;}
			if(((CheckBox)MyAdd.ReqCon("repeatc",tableLayoutPanel1)).Checked){repeatc=1;}else{repeatc=0;}
			if(((CheckBox)MyAdd.ReqCon("repeatd",tableLayoutPanel1)).Checked){repeatd=1;}else{repeatd=0;}
			if(((CheckBox)MyAdd.ReqCon("repeate",tableLayoutPanel1)).Checked){repeate=1;}else{repeate=0;}
			if(((CheckBox)MyAdd.ReqCon("repeatf",tableLayoutPanel1)).Checked){repeatf=1;}else{repeatf=0;}
			
			// Text boxes are read back by the names given in AddTable; string settings are stored
			// exactly as typed.
			name=MyAdd.Request("name",tableLayoutPanel1);
			shorts=MyAdd.Request("shorts",tableLayoutPanel1);
			forma=MyAdd.Request("forma",tableLayoutPanel1);
			tel=MyAdd.Request("tel",tableLayoutPanel1);
			fax=MyAdd.Request("fax",tableLayoutPanel1);
			workhour=MyAdd.Request("workhour",tableLayoutPanel1);
			workminu=MyAdd.Request("workminu",tableLayoutPanel1);
			outhour=MyAdd.Request("outhour",tableLayoutPanel1);
			outminu=MyAdd.Request("outminu",tableLayoutPanel1);
			about=MyAdd.Request("about",tableLayoutPanel1);
			// Integer settings go through Utils.Maths instead of int.Parse, unlike on load.
			visit=Utils.Maths(MyAdd.Request("visit",tableLayoutPanel1));
			privanum=Utils.Maths(MyAdd.Request("privanum",tableLayoutPanel1));
			schangea=Utils.Maths(MyAdd.Request("schangea",tableLayoutPanel1));
			schangeb=Utils.Maths(MyAdd.Request("schangeb",tableLayoutPanel1));
			rchangea=Utils.Maths(MyAdd.Request("rchangea",tableLayoutPanel1));
			rchangeb=Utils.Maths(MyAdd.Request("rchangeb",tableLayoutPanel1));
			outime=Utils.Maths(MyAdd.Request("outime",tableLayoutPanel1));
            cusfol = Utils.Maths(MyAdd.Request("cusfol", tableLayoutPanel1));
            hscored = Utils.Maths(MyAdd.Request("hscored", tableLayoutPanel1));
            hrcored = Utils.Maths(MyAdd.Request("hrcored", tableLayoutPanel1));
            rscored = Utils.Maths(MyAdd.Request("rscored", tableLayoutPanel1));
            rrcored = Utils.Maths(MyAdd.Request("rrcored", tableLayoutPanel1));
            // Rates are converted with Utils.strtoble, the same call Form_Load uses.
            interests = Utils.strtoble(MyAdd.Request("interests", tableLayoutPanel1));
            interestw = Utils.strtoble(MyAdd.Request("interestw", tableLayoutPanel1));
            gjjinterw = Utils.strtoble(MyAdd.Request("gjjinterw", tableLayoutPanel1));
            gjjinters = Utils.strtoble(MyAdd.Request("gjjinters", tableLayoutPanel1));
            // The fields are already overwritten before this check, so a refused save still leaves
            // them holding the edited values. Saving needs both the config permission and user
            // state 3.
            if (Struser.strperm.config && Struser.userinfo.state == 3)
            {
                // Arguments are positional and must keep updateconfig's order: strings first, then
                // the four rates, then the integers, and last the record id from
                // Struser.Config.id.
                if (!DbUpdate.updateconfig(name, shorts, forma, tel, fax, sms, domain, email, Folder, keyword, descript, beian, upfile, allow, workhour, workminu, outhour, outminu, about, FTPServer, FTPUser, FTPPass, interests, interestw, gjjinters, gjjinterw, filesize, visit, norules, order, repeata, repeatb, repeatc, repeatd, repeate, repeatf, reprange, priva, privanum, schangea, schangeb, rchangea, rchangeb, outime, imgwidth, cusfol, iscus, cktel, hscored, hrcored, rscored, rrcored, Struser.Config.id))
                {
                    // A false result shows the failure message and returns, so the success message
                    // is skipped.
                    MessageBox.Show("保存系统设置失败！请检查服务器状态！"); return;
                }
                MessageBox.Show("恭喜！保存系统设置成功！");
            }
            else
            {
                MessageBox.Show("你的权限不够！");
            }
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; base.Dispose then runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 770F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 1);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(770, 35);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(25, 104);
            this.Name = "config";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "config";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
