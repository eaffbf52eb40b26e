/*
 * Edits one link record in a borderless form that sits inside a parent window. Record first loads
 * the row for WebSite.Curid into the protected fields. Form_Load then stacks AddTable sub-grids
 * for the header, name and type, address, image and buttons. On submit, subClick reads the edited
 * text back out of the grid by control name, checks it and the user's permission, writes through
 * Save, and hands control back to the parent through retClick. Record, Allowed and Save are
 * virtual, so a subclass can change the lookup, the check or the write and keep the layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.MyForm;
using System.Data;
using System.Web;
using System.Drawing.Imaging;
using Qualevel.Data;
using Qualevel.RelHou;

namespace Qualevel.Soft
{
		public class modilinker : System.Windows.Forms.Form
		{
			TableLayoutPanel tableLayoutPanel1;
			private System.ComponentModel.IContainer components;
			/// <summary>
			/// Builds every dynamic control, and subClick later finds the text boxes by the names
			/// given here.
			/// </summary>
			AddControl MyAdd = new AddControl();
			/// <summary>
			/// These fields hold the record loaded by Record. subClick overwrites title, address
			/// and image from the text boxes, while type changes only through the combo box
			/// handler.
			/// </summary>
			protected string title="";
			protected string address="";
			protected string image="";
			protected int type;
			public modilinker()
			{
				InitializeComponent();
			}
			#region 页面载入
			/// <summary>
			/// When no row matches WebSite.Curid, it shows a message and returns false, and
			/// Form_Load then builds nothing, so the form stays empty. int.Parse throws if
			/// link_type is not integer text.
			/// </summary>
			protected virtual bool Record(object sender, System.EventArgs e)
			{
				DataTable dt=Dataoper.IdTable(24,WebSite.Curid);
				if(dt.Rows.Count<=0)
				{
					MessageBox.Show("您需要查看的信息不存在!");
					return false;
				}
				DataRowView dv=dt.DefaultView[0];
				title=dv["link_title"].ToString();
				address=dv["link_address"].ToString();
				image=dv["link_image"].ToString();
				type=int.Parse(dv["link_type"].ToString());
				return true;
			}
			private void Form_Load(object sender, System.EventArgs e)
			{
				// The save button must be created and set as AcceptButton before AddTable(4) runs,
				// because that branch places this same control in the button row.
				if(!Record(sender,e)) return;
				this.AcceptButton=MyAdd.Addbutton("sub","保存",50,25,3,new MouseEventHandler(this.subClick));
				tableLayoutPanel1.Controls.Add(AddTable(0),0,0);
				// rowcount counts the rows already filled, with the header as row 0. tabheight
				// sums the fixed heights: 35+35+35+35+30 = 170, and rowcount ends at 5.
				int rowcount=1;
				int tabheight=35;
				// Percent row styles share the space in proportion to their values, here
				// 35:35:35:35:30, which match the child heights.
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,35));
				tableLayoutPanel1.Controls.Add(AddTable(1),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+35;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,35));
				tableLayoutPanel1.Controls.Add(AddTable(2),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+35;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,35));
				tableLayoutPanel1.Controls.Add(AddTable(3),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+35;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
				tableLayoutPanel1.Controls.Add(AddTable(4),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+30;
				tableLayoutPanel1.RowCount=rowcount;
				// The outer grid is sized to the summed row heights, 791 by 170.
				tableLayoutPanel1.Size=new Size(791,tabheight);
			}
			#endregion
			#region 自定义方法
			/// <summary>
			/// Returns one row. 0 is the shaded header, 1 to 3 are a label plus a text box (row 1
			/// also holds the type box), and any other value gives the button row. Each row is
			/// docked to fill its cell.
			/// </summary>
			private TableLayoutPanel AddTable(int types)
			{
				TableLayoutPanel tableLayoutPanelx=new TableLayoutPanel();
				tableLayoutPanelx.Width=791;
				tableLayoutPanelx.Margin=new Padding(0);
				tableLayoutPanelx.Padding=new Padding(0);
				tableLayoutPanelx.Dock=DockStyle.Fill;
				tableLayoutPanelx.CellBorderStyle=TableLayoutPanelCellBorderStyle.None;
				if(types==0)
				{
					tableLayoutPanelx.ColumnCount=1;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.BackColor=Color.FromArgb(247,247,240);
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabels("友情链接录入"),0,0);
				}
				else if(types==1)
				{
					tableLayoutPanelx.ColumnCount=3;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("网站名称:",270,35),0,0);
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("title",title,180,24,HorizontalAlignment.Left),1,0);	
					// Shows the text that Strtext.linktype gives for the stored number, and its
					// click handler is the only path that changes type.
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("typess",Strtext.linktype(type),80,24,3,new MouseEventHandler(this.TextBoxClick)),2,0);								
				}
				else if(types==2)
				{
					tableLayoutPanelx.ColumnCount=3;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("友链地址:",270,35),0,0);	
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("address",address,266,24,HorizontalAlignment.Left),1,0);				
				}
				else if(types==3)
				{
					tableLayoutPanelx.ColumnCount=3;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("链接图片:",270,35),0,0);
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("image",image,266,24,HorizontalAlignment.Left),1,0);				
				}				
				else
				{
					tableLayoutPanelx.ColumnCount=4;
					tableLayoutPanelx.Height=30;
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabel("",310,30),0,0);
					// Reuses the button created in Form_Load, so AcceptButton must already be set
					// when this branch runs.
					tableLayoutPanelx.Controls.Add((Control)this.AcceptButton,1,0);
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabel("",75,30),2,0);
					tableLayoutPanelx.Controls.Add(MyAdd.Addbutton("ret","取消",50,25,3,new MouseEventHandler(this.retClick)),3,0);
				}
				return tableLayoutPanelx;
			}	
			//页面控件的触发事件
			private void TextBoxClick(object sender, System.EventArgs e)
			{
				// A click on the type box places a combo box inside it offering the values 0 and
				// 1.
				if(((TextBox)sender).Name=="typess")
				{
					((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("type",new string[]{"0","1"},new string[]{"WEB网站","WAP网站"},new System.EventHandler(this.MyComboBox)));
				}
			}
			//触发
			private void MyComboBox(object sender, System.EventArgs e)
			{
				if(((ComboBox)sender).Name=="type")
				{
					// The chosen item's selectValue, converted by Utils.Maths, becomes type, which
					// Save writes. The type text box itself is never read back.
					type=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
				}
			}
			//提交按钮
			private void subClick(object sender, System.EventArgs e)
			{
				// Searches the whole outer grid by the names given in AddTable.
				title=MyAdd.Request("title",tableLayoutPanel1);		
				address=MyAdd.Request("address",tableLayoutPanel1);		
				image=MyAdd.Request("image",tableLayoutPanel1);		
				//判断用户是否有编辑权限
				if(!Utils.isNull(title) && !Utils.isNull(address) && Allowed() && Struser.userinfo.state==3)
				{
					// Reached only when title and address are non-empty, Allowed() is true and the
					// user's state equals 3. A false result keeps the form open with the entered
					// values.
					bool booldel=Save();
					if(!booldel)
					{
						MessageBox.Show("保存友链失败！请检查服务器状态！");
						return;
					}
					MessageBox.Show("恭喜！保存友链成功！");
					// On success, the form returns to the parent the same way the cancel button
					// does.
					retClick(sender,e);
				}
				else
				{
					// One message covers both empty fields and missing permission.
					MessageBox.Show("城市、片区、路段、门店不能为空！或者您的权限不足！");
				}
			}	
			/// <summary>
			/// Save writes the fields refreshed by subClick, keyed by WebSite.Curid.
			/// </summary>
			protected virtual bool Allowed(){ return Struser.strperm.linkermodi; }
			protected virtual bool Save(){ return DbUpdate.updatelinker(title,address,image,type,WebSite.Curid); }
			/// <summary>
			/// Shared by the cancel button and a successful save. It re-shows the parent's three
			/// panels and reruns its execution for WebSite.Curpage before clearing and closing this
			/// form.
			/// </summary>
			private void retClick(object sender, System.EventArgs e)
			{
				//提交成功后跳转
				WebSite.MyPar.tableLayoutPanel2.Visible=true;
				WebSite.MyPar.tableLayoutPanel3.Visible=true;
				WebSite.MyPar.tableLayoutPanel4.Visible=true;
				WebSite.MyPar.execution(WebSite.Curpage);
				this.Controls.Clear();
				base.Dispose( );
				this.Close();
			}
			# region Windows 窗体设计器生成的代码
			/// <summary>
			/// Releases the components container when disposing, then disposes the base form.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if(disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			#endregion

			#endregion

			/// <summary>
			/// The outer grid starts with one column and one 35-high header row, and Form_Load
			/// appends the rest. The form has no border and is placed manually at (3,95).
			/// </summary>
			private void InitializeComponent()
			{
				this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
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
				// modilinker
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.BackColor = System.Drawing.Color.White;
				this.ClientSize = new System.Drawing.Size(794, 475);
				this.Controls.Add(this.tableLayoutPanel1);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Location = new System.Drawing.Point(3, 95);
				this.Name = "modilinker";
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "modilinker";
				this.Load += new System.EventHandler(this.Form_Load);
				this.ResumeLayout(false);

			}
		}
}
