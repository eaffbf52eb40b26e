/*
 * Edits one building record. Form_Load fetches the row picked by Utils.Module and Utils.artid,
 * copies its columns into the private fields, and builds seven stacked strips whose text boxes
 * show those values. Text boxes with a click handler open a combo box, and MyComboBox writes the
 * choice straight into the matching field; plain text boxes are only read back when saving. The
 * film, scid and esid fields form a chain: each later choice needs the earlier one set, and
 * changing an earlier one zeroes the later ones. subClick validates and calls
 * DbUpdate.updatebuilds, and both a successful save and cancel leave through retClick.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using System.ComponentModel;
namespace Qualevel.Soft
{
	/// <summary>
	/// Borderless form at a fixed location. Its fields hold the record being edited from Form_Load
	/// until subClick sends them to the database.
	/// </summary>
	public class modibuilds : System.Windows.Forms.Form
	{
		/// <summary>
		/// Integer columns of the record. Form_Load fills them with int.Parse, and subClick
		/// overwrites them from their text boxes.
		/// </summary>
		private int units=0;
		private int allfloor=0;
		private int commd=0;
		private int commx=0;
		private int houd=0;
		private int houx=0;
		/// <summary>
		/// esid, scid and film are set only from the database row or from MyComboBox, never from
		/// typed text. Zero means nothing is chosen, and subClick rejects that.
		/// </summary>
		private int esid=0;
		private int scid=0;
		private int film=0;
		/// <summary>
		/// String columns. name, proice and remar are read back from text boxes on save. The other
		/// six change only through combo choices in MyComboBox, so text typed into their boxes is
		/// never saved.
		/// </summary>
		private string name="";
		private string protype="";
		private string proice="";
		private string proicetype="";
		private string propertype="";
		private string toward="";
		private string commer="";
		private string differ="";
		private string remar="";
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Control factory used by every builder call. It also creates the save and cancel buttons.
        /// </summary>
        Qualevel.MyForm.AddControl MyAdd = new Qualevel.MyForm.AddControl();
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public modibuilds()
		{
			InitializeComponent();
		}
		#region 窗口
		private void Form_Load(object sender, System.EventArgs e)
		{ 
			// Utils.artid identifies the record being edited, and subClick passes it again as the
			// key when saving.
			System.Data.DataTable dttab = Dataoper.IdTable(Utils.Module,Utils.artid);
			// No matching row: leave through retClick, which disposes the form, and return so no
			// column is read from an empty table.
			if(dttab.Rows.Count<=0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender,e);
				return;
			}
			// Only the first row of the view is used if more than one matches.
			DataRowView myrow= dttab.DefaultView[0];
            name = myrow["build_name"].ToString();
            protype = myrow["build_protype"].ToString();
            proice = myrow["build_proice"].ToString();
            proicetype = myrow["build_proicetype"].ToString();
            propertype = myrow["build_propertype"].ToString();
            toward = myrow["build_toward"].ToString();
            commer = myrow["build_commer"].ToString();
            differ = myrow["build_differ"].ToString();
            remar = myrow["build_remar"].ToString();
            // int.Parse throws FormatException on an empty or non-numeric value, so these columns
            // must hold integers for the form to load.
            units = int.Parse(myrow["build_units"].ToString());
            allfloor = int.Parse(myrow["build_allfloor"].ToString());
            commd = int.Parse(myrow["build_commd"].ToString());
            commx = int.Parse(myrow["build_commx"].ToString());
            houd = int.Parse(myrow["build_houd"].ToString());
            houx = int.Parse(myrow["build_houx"].ToString());
            esid = int.Parse(myrow["build_esid"].ToString());
            scid = int.Parse(myrow["build_scid"].ToString());
            film = int.Parse(myrow["build_film"].ToString());
            // The save button must exist before AddTable(6), which places this.AcceptButton into
            // the button strip.
            this.AcceptButton = MyAdd.Addbutton("sub","保存",50,25,3,new System.Windows.Forms.MouseEventHandler(this.subClick));
			// rownumber is the next free row of tableLayoutPanel1, since row 0 holds the header.
			// rowheight sums the pixel heights of the strips added so far.
			int rownumber=1;
			int rowheight=35;
			// The header goes into row 0, which already has the 35 percent style from
			// InitializeComponent, so no style is added for it here.
			tableLayoutPanel1.Controls.Add(this.AddTable(0),0,0);
			// Each RowStyle is added just before its strip, so the Nth added style belongs to row
			// N.
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(1),0,rownumber);
			rownumber++;
			rowheight=rowheight+30;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(2),0,rownumber);
			rownumber++;
			rowheight=rowheight+30;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(3),0,rownumber);
			rownumber++;
			rowheight=rowheight+30;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(4),0,rownumber);
			rownumber++;
			rowheight=rowheight+30;
			// The remarks row gets 120, matching the 120 pixel strip that AddTable(5) builds.
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,120));
			tableLayoutPanel1.Controls.Add(AddTable(5),0,rownumber);
			rownumber++;
			rowheight=rowheight+120;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(6),0,rownumber);
			rownumber++;
			rowheight=rowheight+30;
			// Worked total: 35 + 4×30 + 120 + 30 = 305 pixels over 7 rows, so the panel ends up
			// 791×305.
			tableLayoutPanel1.RowCount=rownumber;
			tableLayoutPanel1.Size= new System.Drawing.Size(791,rowheight);
		}
		/// <summary>
		/// Builds one horizontal strip of the form, with every control placed in row 0. Types 0–5
		/// pick a field row and any other value gives the button row. Each ColumnCount equals the
		/// number of controls added. The text box names are the keys later matched by TextBoxClick
		/// and passed to MyAdd.Request in subClick.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel AddTable(int types)
		{
			System.Windows.Forms.TableLayoutPanel mypanell=new System.Windows.Forms.TableLayoutPanel();
			mypanell.Width=791;
			mypanell.Margin=new System.Windows.Forms.Padding(0);
			mypanell.Padding=new System.Windows.Forms.Padding(0);
			mypanell.Dock=System.Windows.Forms.DockStyle.Fill;
			mypanell.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
			if(types==0)
			{
				mypanell.ColumnCount = 1;
				mypanell.Height=35;
				mypanell.BackColor=System.Drawing.Color.FromArgb(247,247,240);
				// Header strip with a tinted background and a single title label.
				mypanell.Controls.Add(MyAdd.Addlabels("栋号修改"),0,0);
			}
			else if(types==1)
			{
				mypanell.ColumnCount = 10;
				mypanell.Height=30;
				mypanell.Controls.Add(MyAdd.newlabel("栋号名称:",70,30),0,0);
				// Plain text boxes like this one carry typed values that subClick reads back by
				// the name given here.
				mypanell.Controls.Add(MyAdd.AddTextBox("name",name,120,24,System.Windows.Forms.HorizontalAlignment.Left),1,0);
				mypanell.Controls.Add(MyAdd.newlabel("物业类型:",70,30),2,0);
                // Boxes created with a click handler are the pick-list fields. A click opens a
                // combo box through TextBoxClick.
                mypanell.Controls.Add(MyAdd.AddTextBox("protypes", protype, 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 3, 0);
                mypanell.Controls.Add(MyAdd.newlabel("总单元数:", 70, 30), 4, 0);
                // Numeric fields are shown right-aligned and are converted back with Utils.Maths
                // on save.
                mypanell.Controls.Add(MyAdd.AddTextBox("units", units.ToString(), 80, 24, System.Windows.Forms.HorizontalAlignment.Right), 5, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("单元", 43, 30), 6, 0);
                mypanell.Controls.Add(MyAdd.newlabel("总楼层:", 70, 30), 7, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("allfloor", allfloor.ToString(), 97, 24, System.Windows.Forms.HorizontalAlignment.Right), 8, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("层", 23, 30), 9, 0);
			}
			else if(types==2)
			{
				mypanell.ColumnCount = 8;
				mypanell.Height=30;
                mypanell.Controls.Add(MyAdd.newlabel("商业形态:", 70, 30), 0, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("commers", commer, 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 1, 0);
                mypanell.Controls.Add(MyAdd.newlabel("朝向:", 70, 30), 2, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("towards", toward, 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 3, 0);
                mypanell.Controls.Add(MyAdd.newlabel("区位:", 70, 30), 4, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("differs", differ, 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 5, 0);
                mypanell.Controls.Add(MyAdd.newlabel("产权状态:", 70, 30), 6, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("propertypes", propertype, 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 7, 0);
			}
			else if(types==3)
			{
				mypanell.ColumnCount = 9;
				mypanell.Height=30;
                mypanell.Controls.Add(MyAdd.newlabel("物管价格:", 70, 30), 0, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("proice", proice, 60, 24, System.Windows.Forms.HorizontalAlignment.Right), 1, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("proicetypes", proicetype, 57, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 2, 0);
                mypanell.Controls.Add(MyAdd.newlabel("所在片区:", 70, 30), 3, 0);
                // film, scid and esid are shown as display names looked up through Strtext, not as
                // raw ids.
                mypanell.Controls.Add(MyAdd.AddTextBox("films", Qualevel.Data.Strtext.filmname(film), 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 4, 0);
                mypanell.Controls.Add(MyAdd.newlabel("所在路段:", 70, 30), 5, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("scids", Qualevel.Data.Strtext.secname(scid.ToString()), 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 6, 0);
                mypanell.Controls.Add(MyAdd.newlabel("所在小区:", 70, 30), 7, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("esids", Qualevel.Data.Strtext.estatestr(esid), 120, 24, 3, new System.Windows.Forms.MouseEventHandler(this.TextBoxClick)), 8, 0);
			}
			else if(types==4)
			{
				mypanell.ColumnCount = 9;
				mypanell.Height=30;
                mypanell.Controls.Add(MyAdd.newlabel("详细形态:", 70, 30), 0, 0);
                // The commd, commx, houd and houx boxes sit between fixed labels, forming two
                // from–to ranges.
                mypanell.Controls.Add(MyAdd.AddTextBox("commd", commd.ToString(), 55, 24, System.Windows.Forms.HorizontalAlignment.Right), 1, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("楼~", 25, 30), 2, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("commx", commx.ToString(), 55, 24, System.Windows.Forms.HorizontalAlignment.Right), 3, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("楼为商业", 90, 30), 4, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("houd", houd.ToString(), 55, 24, System.Windows.Forms.HorizontalAlignment.Right), 5, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("楼~", 25, 30), 6, 0);
                mypanell.Controls.Add(MyAdd.AddTextBox("houx", houx.ToString(), 55, 24, System.Windows.Forms.HorizontalAlignment.Right), 7, 0);
                mypanell.Controls.Add(MyAdd.Addlabel("楼为住宅", 320, 30), 8, 0);
			}
			else if(types==5)
			{
				mypanell.ColumnCount = 2;
				mypanell.Height=120;
                mypanell.Controls.Add(MyAdd.newlabel("备注说明:", 70, 120), 0, 0);
                // The remarks box uses the taller 120 pixel strip.
                mypanell.Controls.Add(MyAdd.AddTextBox("remar", remar, 708, 111), 1, 0);
			}
			else
			{
				mypanell.ColumnCount = 4;
				mypanell.Height=30;
                // Empty labels act as spacers that push the two buttons toward the centre.
                mypanell.Controls.Add(MyAdd.Addlabel("",275,30),0,0);
                // Reuses the save button created in Form_Load rather than building a new one.
                mypanell.Controls.Add((Control)this.AcceptButton,1,0);
                mypanell.Controls.Add(MyAdd.Addlabel("",75,30),2,0);
                mypanell.Controls.Add(MyAdd.Addbutton("ret","取消",50,25,3,new System.Windows.Forms.MouseEventHandler(this.retClick)),3,0);
			}
			return mypanell;
		}
		#endregion
		/// <summary>
		/// Dispatches on the clicked box's Name and adds a combo box as a child of that box. For
		/// films, scids and esids the list comes from Xmldata.XmlTable, filtered by the parent
		/// choice: the user's city, then the chosen film, then the chosen scid. The combo's own
		/// name (film, scid, esid, protype, …) is what MyComboBox matches on.
		/// </summary>
		private void TextBoxClick(object sender, System.EventArgs e)
		{
			if(((System.Windows.Forms.TextBox)sender).Name=="films")
			{
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("film", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + Struser.userinfo.city), new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="scids")
			{
                // Road choices are filtered by film, so a film must be chosen first. The message
                // returns before any combo is added.
                if (film <= 0)
                {
                    MessageBox.Show("请先选择片区！");
                    return;
                }
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("scid", "id", "section_name", Xmldata.XmlTable("sectio", "[section_filmid]=" + film), new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="esids")
			{
                // Estate choices are filtered by scid, so a scid must be chosen first.
                if (scid <= 0)
                {
                    MessageBox.Show("请先选择路段！");
                    return;
                }
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("esid", "id", "estate_name", Xmldata.XmlTable("estate", "[estate_secid]=" + scid), new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="protypes")
			{
                // Display texts and stored values are the same strings, so the saved column holds
                // exactly the text shown.
                string[] mydt = { "纯多层", "小高层", "电梯", "别墅", "其他" };
                string[] myvl = { "纯多层", "小高层", "电梯", "别墅", "其他" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("protype", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="commers")
			{
                string[] mydt = { "商住混合", "纯住宅", "纯商业" };
                string[] myvl = { "商住混合", "纯住宅", "纯商业" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("commer", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="proicetypes")
			{
                string[] mydt = { "元/㎡", "元/月" };
                string[] myvl = { "元/㎡", "元/月" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("proicetype", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="towards")
			{
                string[] mydt = { "向东", "向西", "向北", "向南" };
                string[] myvl = { "向东", "向西", "向北", "向南" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("toward", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="differs")
			{
                string[] mydt = { "正对中庭", "临街", "临江", "临广场" };
                string[] myvl = { "正对中庭", "临街", "临江", "临广场" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("differ", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
			else if(((System.Windows.Forms.TextBox)sender).Name=="propertypes")
			{
                string[] mydt = { "双证齐全", "有房产证", "未办证", "未交房" };
                string[] myvl = { "双证齐全", "有房产证", "未办证", "未交房" };
                ((System.Windows.Forms.TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("propertype", mydt, myvl, new System.EventHandler(MyComboBox)));
			}
		}
		/// <summary>
		/// 栏目单击
		/// </summary>
		private void MyComboBox(object sender, System.EventArgs e)
		{
			// Copies the chosen value into the field matching the combo's name. Ids go through
			// Utils.Maths, and text choices take selectValue from the ComValue item.
			if(((System.Windows.Forms.ComboBox)sender).Name=="film")
			{
				film=Utils.Maths(((System.Windows.Forms.ComboBox)(sender)).SelectedValue.ToString());
                // A new film clears scid and esid, since they were picked from lists filtered by
                // the old film. Example: choosing another film when scid is 5 and esid is 12
                // leaves both at 0, and subClick refuses to save until they are picked again.
                scid = 0;
                esid = 0;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="scid")
			{
                scid = Utils.Maths(((System.Windows.Forms.ComboBox)(sender)).SelectedValue.ToString());
                // A new scid likewise clears esid.
                esid = 0;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="esid")
			{
                esid = Utils.Maths(((System.Windows.Forms.ComboBox)(sender)).SelectedValue.ToString());
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="protype")
			{
                protype = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="commer")
			{
                commer = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="proicetype")
			{
                proicetype = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="toward")
			{
                toward = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="differ")
			{
                differ = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
			else if(((System.Windows.Forms.ComboBox)sender).Name=="propertype")
			{
                propertype = ((Qualevel.MyForm.ComValue)((System.Windows.Forms.ComboBox)sender).SelectedItem).selectValue;
			}
		}
		#region 单击事件
		/// <summary>
		/// 保存
		/// </summary>
		private void subClick(object sender, System.EventArgs e)
		{
            // Only these nine values come from text boxes at save time. Pick-list fields already
            // hold their values from MyComboBox.
            name = MyAdd.Request("name", tableLayoutPanel1);
            proice = MyAdd.Request("proice", tableLayoutPanel1);
            remar = MyAdd.Request("remar", tableLayoutPanel1);

            // Counts go through Utils.Maths here, while Form_Load used int.Parse.
            units = Utils.Maths(MyAdd.Request("units", tableLayoutPanel1));
            allfloor = Utils.Maths(MyAdd.Request("allfloor", tableLayoutPanel1));
            commd = Utils.Maths(MyAdd.Request("commd", tableLayoutPanel1));
            commx = Utils.Maths(MyAdd.Request("commx", tableLayoutPanel1));
            houd = Utils.Maths(MyAdd.Request("houd", tableLayoutPanel1));
            houx = Utils.Maths(MyAdd.Request("houx", tableLayoutPanel1));
			// Saving requires all three location ids above zero, a non-empty name, the estatemodi
			// permission and user state 3. Failing any one of these shows the same combined
			// message.
			if(esid>0 && film>0 && scid>0 && !Utils.isNull(name)  && Struser.strperm.estatemodi && Struser.userinfo.state==3)
			{
                // On failure the form stays open with its edits, so the user can try again.
                if (!DbUpdate.updatebuilds(name, protype, proice, proicetype, propertype, commer, toward, differ, remar, units, allfloor, commd, commx, houd, houx, esid, film, Utils.artid))
				{
					MessageBox.Show("保存栋号失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！保存栋号成功！");
				// Success closes the form the same way cancel does.
				retClick(sender,e);
			}
			else
			{
				MessageBox.Show("片区、路段、小区、栋号名称不能为空！或者您的权限不足！");
			}
		}

		/// <summary>
		/// 返回
		/// </summary>
		private void retClick(object sender, System.EventArgs e)
		{
			// Makes the main form's three panels visible again and passes Utils.Mypage to
			// main.MyPar.execution, then clears and disposes this form. Form_Load also comes here
			// when the record is missing.
			main.MyPar.tableLayoutPanel1.Visible=true;
			main.MyPar.tableLayoutPanel2.Visible=true;
			main.MyPar.tableLayoutPanel3.Visible=true;
            main.MyPar.execution(Utils.Mypage);
			this.Controls.Clear();
			this.Dispose();
			this.Close();
		}
		#endregion
        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are disposed only on an explicit Dispose call, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
			// modibuilds
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794, 515);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(25, 104);
			this.Name = "modibuilds";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "modibuilds";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
