/*
 * Edits one news category record: its name, keyword and description. Record loads the row for
 * WebSite.Curid, and Form_Load stacks a header, three field rows and a button row built by
 * AddTable. subClick reads the edited text back by control name, checks it and the user's
 * permission, and writes through Save before returning to the parent through retClick. userid is
 * read from the record and passed to Save unchanged. Record, Allowed and Save are virtual, so
 * subclasses can replace the lookup, the check or the write.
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
		public class modinewsli : System.Windows.Forms.Form
		{
			TableLayoutPanel tableLayoutPanel1;
			private System.ComponentModel.IContainer components;
			AddControl MyAdd = new AddControl();
			/// <summary>
			/// Record loads these fields, and subClick overwrites name, Keyword and Descript from
			/// the text boxes. userid keeps the loaded newsli_userid value.
			/// </summary>
			protected string name="";
			protected string Keyword="";
			protected string Descript="";
			private int userid;
			public modinewsli()
			{
				InitializeComponent();
			}
			#region 页面载入
			/// <summary>
			/// When no row matches WebSite.Curid, it shows a message and calls retClick, which
			/// restores the parent and closes this form. Form_Load then sees false and builds
			/// nothing.
			/// </summary>
			protected virtual bool Record(object sender, System.EventArgs e)
			{
				DataTable dt=Dataoper.IdTable(11,WebSite.Curid);
				if(dt.Rows.Count<=0)
				{
					MessageBox.Show("您需要查看的信息不存在!");
					retClick(sender,e);
					return false;
				}
				DataRowView dv=dt.DefaultView[0];
				name=dv["newsli_name"].ToString();
				Keyword=dv["newsli_Keyword"].ToString();
				Descript=dv["newsli_Descript"].ToString();
				// int.Parse throws if newsli_userid is not integer text.
				userid=int.Parse(dv["newsli_userid"].ToString());
				return true;
			}
			private void Form_Load(object sender, System.EventArgs e)
			{
				if(!Record(sender,e)) return;
				// Must run before AddTable(4), which inserts this same button into the button row.
				this.AcceptButton=MyAdd.Addbutton("sub","保存",50,25,3,new MouseEventHandler(this.subClick));
				tableLayoutPanel1.Controls.Add(AddTable(0),0,0);
				// Heights sum to 35+35+35+120+30 = 255 over five rows, and rowcount ends at 5.
				int rowcount=1;
				int tabheight=35;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,35));
				tableLayoutPanel1.Controls.Add(AddTable(1),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+35;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,35));
				tableLayoutPanel1.Controls.Add(AddTable(2),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+35;
				// The weight of 120 gives the description row the larger share, matching its
				// 120-pixel height.
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,120));
				tableLayoutPanel1.Controls.Add(AddTable(3),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+120;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
				tableLayoutPanel1.Controls.Add(AddTable(4),0,rowcount);
				rowcount=rowcount+1;
				tabheight=tabheight+30;
				tableLayoutPanel1.RowCount=rowcount;
				tableLayoutPanel1.Size=new Size(791,tabheight);
			}
			#endregion
			#region 自定义方法
			/// <summary>
			/// 0 is the header, 1 and 2 are single-line fields, 3 is the tall description field,
			/// and any other value gives the button row.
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
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabels("新闻类别录入"),0,0);
				}
				else if(types==1)
				{
					tableLayoutPanelx.ColumnCount=2;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("类别名称:",230,35),0,0);
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("name",name,280,24,HorizontalAlignment.Left),1,0);
				}
				else if(types==2)
				{
					tableLayoutPanelx.ColumnCount=2;
					tableLayoutPanelx.Height=35;
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("类别关键字:",230,35),0,0);
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("Keyword",Keyword,280,24,HorizontalAlignment.Left),1,0);				
				}
				else if(types==3)
				{
					tableLayoutPanelx.ColumnCount=2;
					tableLayoutPanelx.Height=120;					
					tableLayoutPanelx.Controls.Add(MyAdd.newlabel("类别描述:",230,120),0,0);
					// The text box is 111 high inside the 120-high row, beside a label of the full
					// row height.
					tableLayoutPanelx.Controls.Add(MyAdd.AddTextBox("Descript",Descript,280,111,HorizontalAlignment.Left),1,0);				
				}				
				else
				{
					tableLayoutPanelx.ColumnCount=4;
					tableLayoutPanelx.Height=30;
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabel("",275,30),0,0);
					// Reuses the button created in Form_Load as AcceptButton.
					tableLayoutPanelx.Controls.Add((Control)this.AcceptButton,1,0);
					tableLayoutPanelx.Controls.Add(MyAdd.Addlabel("",75,30),2,0);
					tableLayoutPanelx.Controls.Add(MyAdd.Addbutton("ret","取消",50,25,3,new MouseEventHandler(this.retClick)),3,0);
				}
				return tableLayoutPanelx;
			}			
			//提交按钮
			private void subClick(object sender, System.EventArgs e)
			{
				// Searches the whole outer grid by the names given in AddTable.
				name=MyAdd.Request("name",tableLayoutPanel1);		
				Keyword=MyAdd.Request("Keyword",tableLayoutPanel1);		
				Descript=MyAdd.Request("Descript",tableLayoutPanel1);		
				//判断用户是否有编辑权限
				if(!Utils.isNull(name) && Allowed() && Struser.userinfo.state==3)
				{
					// Reached only when name is non-empty, Allowed() holds and the user's state
					// equals 3. Keyword and description may be empty.
					bool booldel=Save();
					if(!booldel)
					{
						MessageBox.Show("保存新闻类别失败！请检查服务器状态！");
						return;
					}
					MessageBox.Show("恭喜！保存新闻类别成功！");
					retClick(sender,e);
				}
				else
				{
					// One message covers both an empty name and missing permission.
					MessageBox.Show("类别名称都不能为空，或者你没有权限修改此模块内容！");
				}
			}	
			/// <summary>
			/// Save sends the refreshed fields, the unchanged userid and WebSite.Curid.
			/// </summary>
			protected virtual bool Allowed(){ return Struser.strperm.newslimodi; }
			protected virtual bool Save(){ return DbUpdate.updatenewsli(name,Keyword,Descript,userid,WebSite.Curid); }
			/// <summary>
			/// Used by cancel, a successful save and a missing record. It re-shows the parent's
			/// panels and reruns its execution for WebSite.Curpage, then clears and closes this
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
			/// The outer grid starts with only the 35-high header row, and Form_Load adds the
			/// remaining four.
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
				this.tableLayoutPanel1.Size = new System.Drawing.Size(791, 35);
				this.tableLayoutPanel1.TabIndex = 0;
				// 
				// modinewsli
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.BackColor = System.Drawing.Color.White;
				this.ClientSize = new System.Drawing.Size(794, 475);
				this.Controls.Add(this.tableLayoutPanel1);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Location = new System.Drawing.Point(3, 95);
				this.Name = "modinewsli";
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "modinewsli";
				this.Load += new System.EventHandler(this.Form_Load);
				this.ResumeLayout(false);

			}
		}
}
