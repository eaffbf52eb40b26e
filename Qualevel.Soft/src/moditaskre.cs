/*
 * Shows one task record in a borderless form. On load it fetches the rows for Utils.Module and
 * Utils.artid through Dataoper.IdTable and copies the first row's columns into fields. It then
 * stacks one panel per AddTable call into tableLayoutPanel1, filling each with labels and text
 * boxes made by AddControl. The fields must be filled before AddTable runs, because the panels
 * read them. The button and the red notice both call retClick, which shows the host panels on
 * main.MyPar again, refreshes its page and closes this form.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
	/// <summary>
	///	表格
	/// </summary>
	public class moditaskre : Form
	{
		private System.ComponentModel.IContainer components;
		//创建表格布局
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		//下部表格
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		//定义窗体UI界面
		private FormUi fu = new FormUi();
		//添加控件
		private AddControl MyAdd = new AddControl();
		//任务名称
		private string name = "";
		/// <summary>
		/// These string fields hold the text columns of the loaded row, copied as-is by Form_Load
		/// and later used as the initial text of the text boxes.
		/// </summary>
		private string content = "";
		private string house = "";
		private string custom = "";
		private string exectime = "";
		private string stoptime = "";
		/// <summary>
		/// These integer fields are parsed with int.Parse in Form_Load, so an empty or non-numeric
		/// column value throws a FormatException there.
		/// </summary>
		private int netask;
		private int numbe;
		private int userid;
		private int adminuser;
		private int stores;
		private int film;
		private int complete;

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region InitializeComponent

		/// <summary>
		/// tableLayoutPanel1 starts with one 35-unit title row and is grown in Form_Load;
		/// tableLayoutPanel2 at y=484 stays hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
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
			this.tableLayoutPanel1.TabIndex=0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 484);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(791, 32);
			this.tableLayoutPanel2.TabIndex=0;
			this.tableLayoutPanel2.Visible=false;
			// 
			// moditaskre
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.Color.White;
			this.ClientSize=new System.Drawing.Size(794, 515);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
			this.Location=new System.Drawing.Point(25, 104);
			this.Name="moditaskre";
			this.StartPosition=System.Windows.Forms.FormStartPosition.Manual;
			this.Text="moditaskre";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}

		#endregion InitializeComponent

		//构造
		public moditaskre()
		{
			InitializeComponent();
		}
		//窗体相关事件****************************************
		private void Form_Load(object sender,System.EventArgs e)
		{
			// If no row matches, the user is told and retClick closes the form.
			DataTable dt=Dataoper.IdTable(Utils.Module,Utils.artid);
			if(dt.Rows.Count <= 0)	{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender,e);
				// The return stops the code below from reading row 0 of an empty table after the
				// form has been closed.
				return;
			}
			// Only the first row is used, even if several match.
			DataRowView Drow=dt.DefaultView[0];
			name=Drow["taskre_name"].ToString();
			content=Drow["taskre_content"].ToString();
			house=Drow["taskre_house"].ToString();
			custom=Drow["taskre_custom"].ToString();
			exectime=Drow["taskre_exectime"].ToString();
			stoptime=Drow["taskre_stoptime"].ToString();
			netask=int.Parse(Drow["taskre_netask"].ToString());
			numbe=int.Parse(Drow["taskre_numbe"].ToString());
			userid=int.Parse(Drow["taskre_userid"].ToString());
			adminuser=int.Parse(Drow["taskre_adminuser"].ToString());
			stores=int.Parse(Drow["taskre_stores"].ToString());
			film=int.Parse(Drow["taskre_film"].ToString());
			complete=int.Parse(Drow["taskre_complete"].ToString());
			//添加提交按纽,键盘Enter代替提交按钮
			AcceptButton=MyAdd.Addbutton("sub","保存",50,25,3,new MouseEventHandler(retClick));
			//*********************************依次添加表格信息***************************************
			tableLayoutPanel1.Controls.Add(AddTable(0),0,0);
			// i is the next free row index after the title row, and vheight is the running height,
			// starting at the title's 35.
			int i=1;
			int vheight=35;
			//行信息
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			// Each RowStyle is added before its panel. The Percent values 30 and 120 only set each
			// row's share relative to the others.
			tableLayoutPanel1.Controls.Add(AddTable(1),0,i);i++;vheight=vheight+30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(2),0,i);i++;vheight=vheight+30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(3),0,i);i++;vheight=vheight+30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(4),0,i);i++;vheight=vheight+30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(5),0,i);i++;vheight=vheight+30;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,120));
			tableLayoutPanel1.Controls.Add(AddTable(6),0,i);i++;vheight=vheight+120;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(7),0,i);i++;vheight=vheight+30;
			//***************************************************************************************
			tableLayoutPanel1.RowCount=i;
			// After all seven rows, vheight is 35 + 5×30 + 120 + 30 = 335 and i is 8, so the table
			// is sized to fit all the rows exactly.
			tableLayoutPanel1.Size=new Size(791,vheight);
		}
		//添加新的表格
		TableLayoutPanel AddTable(int types)
		{
			// Each call builds a fresh panel docked to fill its cell in tableLayoutPanel1. The
			// types value picks the content, and every value above 6 falls through to the notice
			// row.
			TableLayoutPanel NewTable=new TableLayoutPanel();
			NewTable.Width=791;
			NewTable.Margin=new Padding(0);
			NewTable.Padding=new Padding(0);
			NewTable.Dock=System.Windows.Forms.DockStyle.Fill;
			NewTable.CellBorderStyle=System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
			//添加标题表格
			if(types==0)
			{
				NewTable.ColumnCount=1;
				NewTable.Height=35;
				NewTable.BackColor=Color.FromArgb(247, 247, 240);
				// 标签
				NewTable.Controls.Add(MyAdd.Addlabels("每日任务分配录入"),0,0);
			}
			else if(types==1)
			{
				NewTable.ColumnCount=3;
				NewTable.Height=30;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("任务名称:",220,30),0,0);
				// The user id is shown as a name through Struser.username, not as the number.
				NewTable.Controls.Add(MyAdd.AddTextBox("userids",Struser.username(userid),80,24,3,new MouseEventHandler(TextBoxClick)),1,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("name",name,234,24,System.Windows.Forms.HorizontalAlignment.Left),2,0);
			}
			else if(types==2)
			{
				NewTable.ColumnCount=4;
				NewTable.Height=30;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("网络任务:",220,30),0,0);
				// The network task code is shown as text through Strtext.netstr.
				NewTable.Controls.Add(MyAdd.AddTextBox("netasks",Strtext.netstr(netask),80,24,3,new MouseEventHandler(TextBoxClick)),1,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("numbe",numbe.ToString(),234,24,System.Windows.Forms.HorizontalAlignment.Right),2,0);
				NewTable.Controls.Add(MyAdd.Addlabel("条",250,30),3,0);
			}
			else if(types==3)
			{
				NewTable.ColumnCount=2;
				NewTable.Height=30;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("房源任务:",220,30),0,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("house",house,320,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
			}
			else if(types==4)
			{
				NewTable.ColumnCount=2;
				NewTable.Height=30;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("客源任务:",220,30),0,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("custom",custom,320,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
			}
			else if(types==5)
			{
				NewTable.ColumnCount=3;
				NewTable.Height=30;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("时间限制:",220,30),0,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("exectime",exectime,157,24,3,new MouseEventHandler(TextBoxClick)),1,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("stoptime",stoptime,157,24,3,new MouseEventHandler(TextBoxClick)),2,0);
			}
			else if(types==6)
			{
				NewTable.ColumnCount=3;
				NewTable.Height=120;
				// 标签
				NewTable.Controls.Add(MyAdd.newlabel("任务说明:",220,120),0,0);
				NewTable.Controls.Add(MyAdd.AddTextBox("content",content,320,111),1,0);
			}
			else
			{
				NewTable.ColumnCount=4;
				NewTable.Height=30;
				// The notice sits in column 3 of a four-column panel, and clicking it also runs
				// retClick.
				NewTable.Controls.Add(fu.redlabel("任务一经布置，任何人禁止修改，任务结束时间由系统自动检查，任务布置者及管理权限为系统最高者可删除！",790,30,new MouseEventHandler(retClick)),3,0);
			}
			return NewTable;
		}
		//文本框事件
		void TextBoxClick(object sender, System.EventArgs e)
		{
		}
		void MyComboBox(object sender, System.EventArgs e)
		{
		}
		//退出
		void retClick(object sender, System.EventArgs e)
		{ 
			// Shows the host form's three panels again, since this form is displayed over them.
			main.MyPar.tableLayoutPanel1.Visible=true;
		    main.MyPar.tableLayoutPanel2.Visible=true;
		    main.MyPar.tableLayoutPanel3.Visible=true;
			// Refreshes the host's content for the page number held in Utils.Mypage.
			main.MyPar.execution(Utils.Mypage);
			this.Controls.Clear();
		    // The child controls are cleared and the form disposed before Close.
		    base.Dispose();Close();
		}
	}
}
