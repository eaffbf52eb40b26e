/*
 * Edits one estate record inside the main window. Form_Load fetches the row chosen by Utils.Module
 * and Utils.artid, copies its columns into fields, and AddTable lays them out in tableLayoutPanel1
 * as rows of labels, text boxes, check boxes and picker boxes. Picker text boxes open combo boxes
 * through TextBoxClick, and its MyComboBox handler writes each choice straight into a field; plain
 * text boxes are read back only when subClick saves through DbUpdate.updatestate.
 * tableLayoutPanel2 is a shared pop-up area that the map, nearby-estate, upload and image-list
 * views clear and refill, each with a button row from AddTable. Images are watermarked, shrunk and
 * sent by asynchronous FTP upload, with progress drawn into jdtable, and retClick hands control
 * back to main.MyPar and disposes the form.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.CodeDom.Compiler;


using Qualevel.Soft;

using Qualevel.Sofang;

using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.RelHou;

namespace Qualevel.Soft
{
	/// <summary>
	/// Borderless form placed at a fixed spot with a manual start position, so it overlays a region
	/// of the main window rather than opening as a separate dialog.
	/// </summary>
	public class modiestate : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Outer grid of the edit view; Form_Load appends one row per AddTable section, and
		/// subClick finds the inputs by name anywhere beneath it.
		/// </summary>
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Bottom-right strip that holds the three buttons: upload pictures, view pictures and view
        /// map.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        /// <summary>
        /// Progress strip for FTP uploads; UploadPro adds bar labels to it, and it is shown only
        /// while an upload runs.
        /// </summary>
        private System.Windows.Forms.Panel jdtable;
        /// <summary>
        /// Count of uploads that completed without error; UploadOk increments it, and openfile and
        /// Uploadfile reset it to zero.
        /// </summary>
        int ts = 0;
        /// <summary>
        /// Paths picked in openfile and consumed by Uploadfile; null means nothing has been chosen
        /// since the last reset.
        /// </summary>
        string[] filearray;
        private FormUi fu = new FormUi();
		private AddControl MyAdd = new AddControl();
		/// <summary>
		/// The string and int fields below hold one estate's column values: Form_Load fills them,
		/// AddTable shows them, and subClick writes them back.
		/// </summary>
		String name = "";
		String address = "";
		String devel = "";
		protected String pronat = "";
		protected String structu = "";
		String conarea = "";
		String landarea = "";
		String setsarea = "";
		String density = "";
		String green = "";
		String far = "";
		String sdate = "";
		int longi = 0;
		int lati = 0;
		String bus = "";
		String Parking = "";
		String surrou = "";
		protected String proadm = "";
		String proadmcom = "";
		String tel = "";

		String detail = "";
		int build = 0;
		int unit =0;
		int holds = 0;
		int bankass = 0;
		int Taxguide = 0;
		/// <summary>
		/// The picker-backed fields (secid, stores, filmer, city, being, rec, dis, nearby, plus
		/// pronat, structu and proadm) change only through MyComboBox, never by reading their text
		/// boxes.
		/// </summary>
		protected int secid = 0;
		/// <summary>
		/// The defaults come from the logged-in user, but Form_Load overwrites them with the
		/// record's values before anything reads them.
		/// </summary>
		protected int stores = Struser.userinfo.stores;
		protected int filmer = Struser.userinfo.filmer;
		int city = Struser.userinfo.city;
		protected int being = 0;
		int rec = 0;
		protected int dis = 0;
		/// <summary>
		/// Id of another estate chosen in the nearby picker; subClick will not save while both this
		/// and dis are zero.
		/// </summary>
		protected int nearby = 0;

		/// <summary>
		/// One flag per surrounding-facility check box, set from the record's surrou list. Only
		/// their initial checked state depends on these flags; subClick reads the check boxes
		/// themselves.
		/// </summary>
		bool yh = false;
		bool cs = false;
		bool xx = false;
		bool yy = false;
		bool yj = false;
		bool ct = false;
		bool sm = false;
		
		public modiestate()
		{
			InitializeComponent();
			
		}
		/// <summary>
		/// Releases the designer container; base.Dispose then releases the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. tableLayoutPanel2 starts hidden and, when shown, keeps content in its
		/// tall first row and a button row in its short second row. The form's Load event is wired
		/// to Form_Load here.
		/// </summary>
		void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.button1 = new System.Windows.Forms.Button();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.jdtable = new System.Windows.Forms.Panel();
			this.tableLayoutPanel3.SuspendLayout();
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
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(178, 5);
			this.button1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.button1.Name = "button1";
			this.button1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.button1.Size = new System.Drawing.Size(75, 26);
			this.button1.TabIndex = 0;
			this.button1.Text = "查看地图";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.bzClick);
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
			this.tableLayoutPanel2.TabIndex = 4;
			this.tableLayoutPanel2.Visible = false;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 3;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel3.Controls.Add(this.button2, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.button1, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.button3, 1, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(529, 480);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(262, 32);
			this.tableLayoutPanel3.TabIndex = 5;
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Location = new System.Drawing.Point(0, 5);
			this.button2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.button2.Name = "button2";
			this.button2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.button2.Size = new System.Drawing.Size(75, 26);
			this.button2.TabIndex = 1;
			this.button2.Text = "上传图片";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.PanClick);
			// 
			// button3
			// 
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Location = new System.Drawing.Point(89, 5);
			this.button3.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.button3.Name = "button3";
			this.button3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.button3.Size = new System.Drawing.Size(75, 26);
			this.button3.TabIndex = 2;
			this.button3.Text = "查看图片";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.chkClick);
			// 
			// jdtable
			// 
			this.jdtable.BackgroundImage = global::Qualevel.Soft.Properties.Resources.jdbg;
			this.jdtable.Location = new System.Drawing.Point(257, 171);
			this.jdtable.Margin = new System.Windows.Forms.Padding(0);
			this.jdtable.Name = "jdtable";
			this.jdtable.Size = new System.Drawing.Size(320, 21);
			this.jdtable.TabIndex = 10;
			// 
			// modiestate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794, 515);
			this.Controls.Add(this.jdtable);
			this.Controls.Add(this.tableLayoutPanel3);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(25, 104);
			this.Name = "modiestate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "modiestate";
			this.Load += new System.EventHandler(this.Form_Load);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Builds the whole edit view. The record must exist. All the numeric columns must hold
		/// integer text, because int.Parse throws otherwise and nothing here catches the exception.
		/// </summary>
		protected virtual void Form_Load(object sender, System.EventArgs e)
		{

			DataTable dt = Dataoper.IdTable(Utils.Module,Utils.artid);
			// With no matching row, retClick restores the main window and disposes this form, so
			// the method returns before any field is touched.
			if (dt.Rows.Count <= 0)
			{
				MessageBox.Show("您需要查看的信息不存在!");
				retClick(sender,e);
				jdtable.Visible = false;
				return;
			}
			DataRowView row = dt.DefaultView[0];
			name = row["estate_name"].ToString();
			address = row["estate_address"].ToString();
			devel = row["estate_devel"].ToString();
			pronat = row["estate_pronat"].ToString();
			structu= row["estate_structu"].ToString();
			
			conarea = row["estate_conarea"].ToString();
			landarea= row["estate_landarea"].ToString();
			setsarea= row["estate_setsarea"].ToString();
			density= row["estate_density"].ToString();
			green= row["estate_green"].ToString();
			far= row["estate_far"].ToString();
			sdate= row["estate_sdate"].ToString();
			bus= row["estate_bus"].ToString();
			Parking= row["estate_Parking"].ToString();
			surrou= row["estate_surrou"].ToString();
			longi = int.Parse(row["estate_longi"].ToString());
			lati = int.Parse(row["estate_lati"].ToString());
			proadm= row["estate_proadm"].ToString();
			proadmcom= row["estate_proadmcom"].ToString();
			tel= row["estate_tel"].ToString();
			detail= row["estate_detail"].ToString();
			build= int.Parse(row["estate_build"].ToString());
			unit= int.Parse(row["estate_unit"].ToString());
			holds= int.Parse(row["estate_holds"].ToString());
			bankass= int.Parse(row["estate_bankass"].ToString());
			Taxguide= int.Parse(row["estate_Taxguide"].ToString());
			secid= int.Parse(row["estate_secid"].ToString());
			stores= int.Parse(row["estate_stores"].ToString());
			filmer= int.Parse(row["estate_filmer"].ToString());
			city= int.Parse(row["estate_city"].ToString());
			being= int.Parse(row["estate_being"].ToString());
			rec= int.Parse(row["estate_rec"].ToString());
			dis= int.Parse(row["estate_dis"].ToString());
			nearby= int.Parse(row["estate_nearby"].ToString());

			// The surrou column is a list of short codes separated by the Chinese enumeration
			// comma. For example, "yh、xx" splits into {"yh","xx"}, which sets yh and xx and leaves
			// the other five flags false.
			string[] checkarray = row["estate_surrou"].ToString().Split('、');
			if (Utils.InArray("yh", checkarray))
			{
				yh = true;
			}
			if (Utils.InArray("cs", checkarray))
			{
				cs = true;
			}
			if (Utils.InArray("xx", checkarray))
			{
				xx = true;
			}
			if (Utils.InArray("yy", checkarray))
			{
				yy = true;
			}
			if (Utils.InArray("yj", checkarray))
			{
				yj = true;
			}
			if (Utils.InArray("ct", checkarray))
			{
				ct = true;
			}
			if (Utils.InArray("sm", checkarray))
			{
				sm = true;
			}
			// The save button is created here and kept as AcceptButton before any rows are built,
			// because AddTable's fallback branch (row 20) reuses this same control for its
			// save/cancel row.
			this.AcceptButton = MyAdd.Addbutton("sub","保存",50,25,3,new MouseEventHandler(this.subClick));
			
			// Row 0 is the title strip and uses the 35-pixel row from the designer; each later
			// section adds a RowStyle and advances counts and heights.
			tableLayoutPanel1.Controls.Add(AddTable(0), 0,0);
			int counts = 1;
			int heights = 35;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(1), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(2), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(3), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(4), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(5), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(6), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(7), 0,counts);
			counts++;heights+=30;

			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			tableLayoutPanel1.Controls.Add(AddTable(8), 0,counts);
			counts++;heights+=30;

			// The description row is the single tall section, so it gets a 120 weight and adds 120
			// pixels instead of 30.
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,120));
			tableLayoutPanel1.Controls.Add(AddTable(9), 0,counts);
			counts++;heights+=120;
			
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,30));
			// Type 20 matches no named branch in AddTable, so it falls to the else branch that
			// builds the save/cancel row.
			tableLayoutPanel1.Controls.Add(AddTable(20), 0,counts);
			counts++;heights+=30;
			
			// Totals: counts goes from 1 to 11 rows, and heights is 35 + 8×30 + 120 + 30 = 425
			// pixels, which becomes the grid's height.
			tableLayoutPanel1.RowCount = counts;
			tableLayoutPanel1.Size = new System.Drawing.Size(791, heights);
			jdtable.Visible = false;
		}
		/// <summary>
		/// Returns one freshly built row. Types 0–9 are the edit sections, 10–14 are pop-up
		/// contents for tableLayoutPanel2, and any other number gives the save/cancel row. Control
		/// names given here are the keys that subClick, bzdt and TextBoxClick later look up.
		/// </summary>
		protected TableLayoutPanel AddTable(int types)
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Width = 791;
			
			table.Margin = new System.Windows.Forms.Padding(0);
			table.Padding = new System.Windows.Forms.Padding(0);
			// Filling the parent cell lets each section stretch to its grid row; the pop-up types
			// override Width for the narrower 507-pixel area.
			table.Dock = System.Windows.Forms.DockStyle.Fill;
			table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			
			if (types == 0)
			{
				table.ColumnCount = 1;
				table.Height = 35;
				
				table.BackColor = System.Drawing.Color.FromArgb(247,247,240);
				
				table.Controls.Add(MyAdd.Addlabels("楼盘修改"), 0,0);
			}
			else if (types == 1)
			{
				table.ColumnCount = 8;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("楼盘名称:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("name", name,120,24,HorizontalAlignment.Left), 1,0);
				
				table.Controls.Add(MyAdd.newlabel("楼盘地址:",70,30), 2,0);
				table.Controls.Add(MyAdd.AddTextBox("address", address,120,24,HorizontalAlignment.Left), 3,0);
				
				table.Controls.Add(MyAdd.newlabel("开发商:",70,30), 4,0);
				table.Controls.Add(MyAdd.AddTextBox("devel", devel,120,24,HorizontalAlignment.Left), 5,0);
				
				table.Controls.Add(MyAdd.newlabel("物业性质:",70,30), 6,0);
				// A text box built with a MouseEventHandler acts as a picker: clicking it runs
				// TextBoxClick, which switches on this name ("pronats"), and the shown text only
				// mirrors the field.
				table.Controls.Add(MyAdd.AddTextBox("pronats", pronat,120,24,3,new MouseEventHandler(TextBoxClick)), 7,0);
			}
			else if (types == 2)
			{
				table.ColumnCount = 11;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("建筑结构:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("structus", structu,120,24,3,new MouseEventHandler(TextBoxClick)), 1,0);
				table.Controls.Add(MyAdd.newlabel("建筑面积:",70,30), 2,0);
				table.Controls.Add(MyAdd.AddTextBox("conarea", conarea,97,24,HorizontalAlignment.Left), 3,0);
				table.Controls.Add(MyAdd.Addlabel("㎡",23,30), 4,0);
				table.Controls.Add(MyAdd.newlabel("土地面积:",70,30), 5,0);
				table.Controls.Add(MyAdd.AddTextBox("landarea", landarea,97,24,HorizontalAlignment.Left), 6,0);
				table.Controls.Add(MyAdd.Addlabel("㎡",23,30), 7,0);
				table.Controls.Add(MyAdd.newlabel("单套面积:",70,30), 8,0);
				table.Controls.Add(MyAdd.AddTextBox("setsarea", setsarea,97,24,HorizontalAlignment.Left), 9,0);
				table.Controls.Add(MyAdd.Addlabel("㎡",23,30), 10,0);
				
			}
			else if (types == 3)
			{
				// Column 3 is skipped, so the density group and the green-ratio group are
				// separated by an empty cell.
				table.ColumnCount = 13;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("建筑密度:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("density", density,97,24,HorizontalAlignment.Left), 1,0);
				table.Controls.Add(MyAdd.Addlabel("%",23,30), 2,0);
				
				table.Controls.Add(MyAdd.newlabel("绿化率:",70,30), 4,0);
				table.Controls.Add(MyAdd.AddTextBox("green", green,97,24,HorizontalAlignment.Left), 5,0);
				table.Controls.Add(MyAdd.Addlabel("%",23,30), 6,0);
				
				table.Controls.Add(MyAdd.newlabel("容积率:",70,30), 7,0);
				table.Controls.Add(MyAdd.AddTextBox("far", far,97,24,HorizontalAlignment.Left), 8,0);
				table.Controls.Add(MyAdd.Addlabel("%",23,30), 9,0);
				
				table.Controls.Add(MyAdd.newlabel("修建年限:",70,30), 10,0);
				table.Controls.Add(MyAdd.AddTextBox("sdate", sdate,97,24,HorizontalAlignment.Left), 11,0);
				table.Controls.Add(MyAdd.Addlabel("年",23,30), 12,0);
				
				
				
			}
			else if (types == 4)
			{
				table.ColumnCount = 8;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("建筑程度:",70,30), 0,0);
				// The being and dis codes are shown as text through Strtext. Their numeric values
				// reach the fields only through the combo box choices in MyComboBox.
				table.Controls.Add(MyAdd.AddTextBox("beings", Strtext.estatebeing(being),120,24,3,new MouseEventHandler(TextBoxClick)), 1,0);
				
				table.Controls.Add(MyAdd.newlabel("公交线路:",70,30), 2,0);
				table.Controls.Add(MyAdd.AddTextBox("bus", bus,120,24,HorizontalAlignment.Left), 3,0);
				
				table.Controls.Add(MyAdd.newlabel("地图经度:",70,30), 4,0);
				// Coordinates are shown as integers because longi and lati are ints. bzdt writes
				// map values into these boxes, and subClick parses them back through Utils.Maths.
				table.Controls.Add(MyAdd.AddTextBox("longi", longi.ToString(),120,24,HorizontalAlignment.Left), 5,0);
				
				table.Controls.Add(MyAdd.newlabel("地图纬度:",70,30), 6,0);
				table.Controls.Add(MyAdd.AddTextBox("lati", lati.ToString(),120,24,HorizontalAlignment.Left), 7,0);
				
				
				
			}
			else if (types == 5)
			{
				table.ColumnCount = 11;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("小区周边:",70,30), 0,0);
				// Each check box is named by its surrou code, and subClick looks up these names to
				// rebuild the same separated list.
				table.Controls.Add(MyAdd.AddCheckBox("yh","银行",51,24,yh), 1,0);
				table.Controls.Add(MyAdd.AddCheckBox("cs","超市",51,24,cs), 2,0);
				table.Controls.Add(MyAdd.AddCheckBox("xx","学校",51,24,xx), 3,0);
				table.Controls.Add(MyAdd.AddCheckBox("yy","医院",51,24,yy), 4,0);
				table.Controls.Add(MyAdd.AddCheckBox("yj","邮局",51,24,yj), 5,0);
				table.Controls.Add(MyAdd.AddCheckBox("ct","餐厅",51,24,ct), 6,0);
				table.Controls.Add(MyAdd.AddCheckBox("sm","数码",51,24,sm), 7,0);
				table.Controls.Add(MyAdd.Addlabel("",140,30), 8,0);
				
				table.Controls.Add(MyAdd.newlabel("小区车位:",70,30), 9,0);
				table.Controls.Add(MyAdd.AddTextBox("Parking", Parking,120,24,HorizontalAlignment.Left), 10,0);
				
			}
			else if (types == 6)
			{
				table.ColumnCount = 9;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("物业管理:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("proadms", proadm,120,24,3,new MouseEventHandler(TextBoxClick)), 1,0);
				
				table.Controls.Add(MyAdd.newlabel("物管公司:",70,30), 2,0);
				table.Controls.Add(MyAdd.AddTextBox("proadmcom", proadmcom,120,24,HorizontalAlignment.Left), 3,0);
				
				table.Controls.Add(MyAdd.newlabel("物管电话:",70,30), 4,0);
				table.Controls.Add(MyAdd.AddTextBox("tel", tel,120,24,HorizontalAlignment.Left), 5,0);
				
				table.Controls.Add(MyAdd.newlabel("总栋数:",70,30), 6,0);
				table.Controls.Add(MyAdd.AddTextBox("build", build.ToString(),97,24,HorizontalAlignment.Left), 7,0);
				table.Controls.Add(MyAdd.Addlabel("栋",23,30), 8,0);
				
			}
			else if (types == 7)
			{
				table.ColumnCount = 12;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("总单元数:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("unit", unit.ToString(),80,24,HorizontalAlignment.Left), 1,0);
				table.Controls.Add(MyAdd.Addlabel("单元",40,30), 2,0);
				
				table.Controls.Add(MyAdd.newlabel("总户数:",70,30), 3,0);
				table.Controls.Add(MyAdd.AddTextBox("holds", holds.ToString(),97,24,HorizontalAlignment.Left), 4,0);
				table.Controls.Add(MyAdd.Addlabel("户",23,30), 5,0);
				
				table.Controls.Add(MyAdd.newlabel("评估价:",70,30), 6,0);
				table.Controls.Add(MyAdd.AddTextBox("bankass", bankass.ToString(),70,24,HorizontalAlignment.Left), 7,0);
				table.Controls.Add(MyAdd.Addlabel("元/㎡",50,30), 8,0);
				
				table.Controls.Add(MyAdd.newlabel("税务价:",70,30), 9,0);
				table.Controls.Add(MyAdd.AddTextBox("Taxguide", Taxguide.ToString(),70,24,HorizontalAlignment.Left), 10,0);
				table.Controls.Add(MyAdd.Addlabel("元/㎡",50,30), 11,0);
								
			}
			else if (types == 8)
			{
				table.ColumnCount = 8;
				table.Height = 30;
				
				table.Controls.Add(MyAdd.newlabel("是否显示:",70,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("diss", Strtext.estatedis(dis),120,24,3,new MouseEventHandler(TextBoxClick)), 1,0);
				
				table.Controls.Add(MyAdd.newlabel("所在片区:",70,30), 2,0);
				// The district, store and road pickers display names looked up from the current
				// ids. Store and road lists are filtered by filmer, so they depend on the district
				// being chosen first.
				table.Controls.Add(MyAdd.AddTextBox("filmers",Strtext.filmname(filmer),120,24,3,new MouseEventHandler(TextBoxClick)), 3,0);
				
				table.Controls.Add(MyAdd.newlabel("所在门店:",70,30), 4,0);
				table.Controls.Add(MyAdd.AddTextBox("storess",Strtext.storesname(stores.ToString()),120,24,3,new MouseEventHandler(TextBoxClick)), 5,0);
				
				table.Controls.Add(MyAdd.newlabel("所在路段:",70,30), 6,0);
				table.Controls.Add(MyAdd.AddTextBox("secids",Strtext.secname(secid.ToString()),120,24,3,new MouseEventHandler(TextBoxClick)), 7,0);
				
				
			}
			else if (types == 9)
			{
				table.ColumnCount = 2;
				table.Height = 120;
				
				table.Controls.Add(MyAdd.newlabel("楼盘描述:",70,120), 0,0);
				// The overload without an alignment argument is used only for the 708×111
				// description box.
				table.Controls.Add(MyAdd.AddTextBox("detail", detail,708,111), 1,0);
				
			}
			else if (types == 10)
			{
				table.Width = 507;
				table.Height = 30;
				table.ColumnCount = 4;
				
				table.Controls.Add(MyAdd.Addlabel("",120,30), 0,0);
				// Map pop-up buttons: bzdt copies the coordinates picked on the page into the text
				// boxes, and CloseClick empties and hides the pop-up area. Type 14 also uses this
				// row.
				table.Controls.Add(MyAdd.Addbutton("ret","保存坐标",80,25,3,new MouseEventHandler(bzdt)), 1,0);
				table.Controls.Add(MyAdd.Addlabel("",120,30), 2,0);
				table.Controls.Add(MyAdd.Addbutton("ret","关闭窗口",80,25,3,new MouseEventHandler(CloseClick)), 3,0);
				
			}
			else if (types == 11)
			{
				table.Width = 507;
				table.Height = 30;
				table.ColumnCount = 4;
				
				table.Controls.Add(MyAdd.Addlabel("",120,30), 0,0);
				table.Controls.Add(MyAdd.Addbutton("up","开始上传",80,25,3,new MouseEventHandler(Uploadfile)), 1,0);
				table.Controls.Add(MyAdd.Addlabel("",120,30), 2,0);
				table.Controls.Add(MyAdd.Addbutton("ret","关闭窗口",80,25,3,new MouseEventHandler(CloseClick)), 3,0);
			}
			else if(types == 12)
			{
				table.Height = 360;
				table.ColumnCount = 1;
				// Upload pop-up body. Clicking the panel runs openfile with the panel as sender,
				// so the picked thumbnails replace this notice inside the same panel.
				Panel notes = MyAdd.AddPanel("notes",507,360,0,0,false,MyAdd.Addlabel("该项需要有网站的用户才可使用!\r\n" +
				                                                  "点击框内空白处选择文件，可一次选择多张!" +
				                                                  "请先在本地把图片命名为想要的名称!",500,40),
				                             new MouseEventHandler(openfile));
				table.Controls.Add(notes, 0,0);
			}
			else if (types == 13)
			{
				table.Width = 507;
				table.Height = 30;
				table.ColumnCount = 2;
				
				table.Controls.Add(MyAdd.Addlabel("",225,30), 0,0);
				table.Controls.Add(MyAdd.Addbutton("ret","关闭窗口",80,25,3,new MouseEventHandler(CloseClick)), 1,0);
			}
			else if (types == 14)
			{
				table.Width = 507;
				table.Height = 60;
				// Nearby picker: a notice row above a picker text box named "nearbys". The combo
				// box it opens lists only the city's estates whose dis is 1.
				table.RowCount = 2;
				table.ColumnCount = 1;
				table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
				
				table.Controls.Add(MyAdd.Addlabel("请先选择一个可以在前台显示的小区，此小区的所有房源在网站上显示为您所选择的小区！",500,30), 0,0);
				table.Controls.Add(MyAdd.AddTextBox("nearbys","",200,24,3,new MouseEventHandler(TextBoxClick)), 0,1);
			}
			else 
			{
				table.ColumnCount = 4;
				table.Height = 30;
				table.Controls.Add(MyAdd.Addlabel("",275,30), 0,0);
				// Reuses the save button stored in AcceptButton, so Form_Load must have set
				// AcceptButton before requesting this row.
				table.Controls.Add((Control)this.AcceptButton, 1,0);
				table.Controls.Add(MyAdd.Addlabel("", 75,30), 2,0);
				
				table.Controls.Add(MyAdd.Addbutton("ret","取消",50,25,3,new MouseEventHandler(this.retClick)), 3,0);
			}
			return table;
		}
		/// <summary>
		/// Opens the matching combo box as a child control of the clicked text box, keyed by the
		/// box's name. Id-based lists come from Xmldata tables filtered by city or district. Fixed
		/// lists pair the stored values with their display text, and every combo box reports back
		/// to MyComboBox.
		/// </summary>
		void TextBoxClick(object sender,EventArgs e)
		{
			if (((TextBox)sender).Name == "filmers")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("filmer","id","film_name",
				                         Xmldata.XmlTable("filmer","[film_city]="+city+""),
				                         new EventHandler(MyComboBox))
				);
			}
			else if(((TextBox)sender).Name == "storess")
			{
				// The store list is filtered by [stores_filmer], so with no district chosen
				// (filmer of zero or less) there is nothing to filter on. The handler shows a
				// message and opens no picker.
				if (filmer <= 0)
				{
					MessageBox.Show("请先选择片区！");
					return;
				}
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("stores","id","stores_name",
				                         Xmldata.XmlTable("stores","[stores_filmer]="+filmer+""),
				                         new EventHandler(MyComboBox))
				);
			}
			else if(((TextBox)sender).Name == "secids")
			{
				if (filmer <= 0)
				{
					MessageBox.Show("请先选择片区！");
					return;
				}
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("secid","id","section_name",
				                         Xmldata.XmlTable("sectio","[section_filmid]="+filmer+""),
				                         new EventHandler(MyComboBox))
				);
			}
			else if(((TextBox)sender).Name == "nearbys")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("nearby","id","estate_name",
				                         Xmldata.XmlTable("estate","[estate_city]="+Struser.userinfo.city+" and [estate_dis]=1"),
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "pronats")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("pronat",new string[]{"商品房","单位房","还房","自建房","私房","公房"},new string[]{"商品房","单位房","还房","自建房","私房","公房"},
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "structus")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("structu",new string[]{"框架","砖混","其他"},new string[]{"框架","砖混","其他"},
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "proadms")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("proadm",new string[]{"有","无"},new string[]{"有","无"},
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "beings")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("being",new string[]{"0","1","2"},new string[]{"交房并下证","已交房未办证","修建中"},
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "diss")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("dis",new string[]{"0","1"},new string[]{"不在前台显示","前台显示"},
				                         new EventHandler(MyComboBox))
				);
			}
			else if (((TextBox)sender).Name == "recs")
			{
				((TextBox)sender).Controls.Add(
					MyAdd.AddComboBoxs("rec",new string[]{"0","1","2"},new string[]{"不推荐","推荐到分类页","推荐到首页"},
				                         new EventHandler(MyComboBox))
				);
			}
		}
		/// <summary>
		/// Copies the picked value into the field named after the combo box. Id pickers go through
		/// SelectedValue, and fixed lists go through the ComValue item's selectValue. Utils.Maths
		/// turns the text into an int.
		/// </summary>
		void MyComboBox(object sender,EventArgs e)
		{
			if (((ComboBox)sender).Name == "filmer")
			{
				// Choosing a district does not clear stores or secid, so ids picked earlier under
				// another district stay until they are picked again.
				filmer = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}
			else if(((ComboBox)sender).Name == "stores")
			{
				stores = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}
			else if(((ComboBox)sender).Name == "secid")
			{
				secid = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}
			else if(((ComboBox)sender).Name == "nearby")
			{
				nearby = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
			}
			else if (((ComboBox)sender).Name == "pronat")
			{
				pronat = ((ComValue)((ComboBox)sender).SelectedItem).selectValue;
			}
			else if (((ComboBox)sender).Name == "structu")
			{
				structu = ((ComValue)((ComboBox)sender).SelectedItem).selectValue;
			}
			else if (((ComboBox)sender).Name == "proadm")
			{
				proadm = ((ComValue)((ComboBox)sender).SelectedItem).selectValue;
			}
			else if (((ComboBox)sender).Name == "being")
			{
				being = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
			}
			else if (((ComboBox)sender).Name == "dis")
			{
				dis = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
				// Hiding the estate (dis 0) immediately opens the nearby-estate picker, the same
				// view that xqClick shows.
				if (dis == 0)
				{
					tableLayoutPanel2.Visible = true;
					tableLayoutPanel2.Controls.Clear();
					tableLayoutPanel2.Controls.Add(AddTable(14),0,0);
					tableLayoutPanel2.Controls.Add(AddTable(10),0,1);
				}
			}
			else if (((ComboBox)sender).Name == "rec")
			{
				rec = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
			}
		}
		/// <summary>
		/// Saves the form. The check box list and the plain text boxes are read back first. An
		/// estate that is hidden and has no nearby estate is sent to the nearby picker instead of
		/// being saved. Only then are the required ids, name, address, permission and user state
		/// checked before DbUpdate.updatestate runs.
		/// </summary>
		protected virtual void subClick(object sender,EventArgs e)
		{
			
			string ss = "";
			// ReqCon is cast to CheckBox without a null check, so the check boxes built by
			// AddTable(5) must exist under tableLayoutPanel1.
			if (((CheckBox)MyAdd.ReqCon("yh",tableLayoutPanel1)).Checked == true)
			{
				ss+="yh、";
			}
			if (((CheckBox)MyAdd.ReqCon("cs",tableLayoutPanel1)).Checked == true)
			{
				ss+="cs、";
			}
			if (((CheckBox)MyAdd.ReqCon("xx",tableLayoutPanel1)).Checked == true)
			{
				ss+="xx、";
			}
			if (((CheckBox)MyAdd.ReqCon("yy",tableLayoutPanel1)).Checked == true)
			{
				ss+="yy、";
			}
			if (((CheckBox)MyAdd.ReqCon("yj",tableLayoutPanel1)).Checked == true)
			{
				ss+="yj、";
			}
			if (((CheckBox)MyAdd.ReqCon("ct",tableLayoutPanel1)).Checked == true)
			{
				ss+="ct、";
			}
			if (((CheckBox)MyAdd.ReqCon("sm",tableLayoutPanel1)).Checked == true)
			{
				ss+="sm、";
			}
			// Drops the trailing separator. For example, yh and xx checked gives "yh、xx、", which
			// becomes "yh、xx"; with none checked the string stays empty.
			if (ss.EndsWith("、"))
			{
				ss = ss.Substring(0,ss.Length-1);
			}
			name = MyAdd.Request("name",tableLayoutPanel1);
			address = MyAdd.Request("address",tableLayoutPanel1);
			devel = MyAdd.Request("devel",tableLayoutPanel1);
			
			conarea = MyAdd.Request("conarea",tableLayoutPanel1);
			landarea = MyAdd.Request("landarea",tableLayoutPanel1);
			setsarea = MyAdd.Request("setsarea",tableLayoutPanel1);
			density = MyAdd.Request("density",tableLayoutPanel1);
			green = MyAdd.Request("green",tableLayoutPanel1);
			far = MyAdd.Request("far",tableLayoutPanel1);
			sdate = MyAdd.Request("sdate",tableLayoutPanel1);
			bus = MyAdd.Request("bus",tableLayoutPanel1);
			Parking = MyAdd.Request("Parking",tableLayoutPanel1);
			
			// Coordinates and counts pass through Utils.Maths rather than int.Parse, so the text
			// is converted by that helper instead of by int.Parse in Form_Load.
			longi = Utils.Maths(MyAdd.Request("longi",tableLayoutPanel1));
			lati = Utils.Maths(MyAdd.Request("lati",tableLayoutPanel1));
			proadmcom = MyAdd.Request("proadmcom",tableLayoutPanel1);
			tel = MyAdd.Request("tel",tableLayoutPanel1);

			detail = MyAdd.Request("detail",tableLayoutPanel1);
			build = Utils.Maths(MyAdd.Request("build",tableLayoutPanel1));
			unit =Utils.Maths(MyAdd.Request("unit",tableLayoutPanel1));
			holds = Utils.Maths(MyAdd.Request("holds",tableLayoutPanel1));
			bankass = Utils.Maths(MyAdd.Request("bankass",tableLayoutPanel1));
			Taxguide = Utils.Maths(MyAdd.Request("Taxguide",tableLayoutPanel1));
		
			
			
			// The save is refused while the estate is hidden (dis ≤ 0) and no nearby estate is
			// linked (nearby ≤ 0). The picker opens, and once nearby is set the next save goes
			// through.
			if (dis <= 0 && nearby <=0)
			{
				xqClick(sender,e);
				return;
			}
			// All four location ids must be positive, name and address must be non-empty, the user
			// must hold the estatemodi permission, and Struser.userinfo.state must equal 3. If any
			// condition fails, the generic message below is shown.
			if (city>0 && filmer>0 && stores>0 && secid>0 && !Utils.isNull(name) && !Utils.isNull(address) && Struser.strperm.estatemodi && Struser.userinfo.state == 3)
			{
				// Arguments are positional, so their order must match updatestate's parameter
				// list; Utils.artid identifies the row to update.
				if (! DbUpdate.updatestate(name,address,devel,pronat,structu,conarea,landarea,setsarea,far,density,green,sdate,
				                   longi,lati,proadm,proadmcom,tel,bus,Parking,ss,detail,build,unit,
				                   holds,bankass,Taxguide,secid,stores,filmer,city,
				                   being,rec,dis,nearby,Utils.artid))
				{
					MessageBox.Show("保存楼盘失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！保存楼盘成功！");
				// After a successful save, retClick returns to the list and disposes this form.
				retClick(sender,e);
				return;
			}
			MessageBox.Show("城市、片区、路段、门店不能为空！或者您的权限不足！");
		}
		/// <summary>
		/// Opens the nearby-estate picker (type 14) with the map-style button row (type 10) below
		/// it.
		/// </summary>
		protected void xqClick(object sender,EventArgs e)
		{
			tableLayoutPanel2.Visible = true;
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Controls.Add(AddTable(14),0,0);
			tableLayoutPanel2.Controls.Add(AddTable(10),0,1);
		}
		/// <summary>
		/// Restores the three panels of main.MyPar that this form covers and re-runs the list for
		/// Utils.Mypage, then clears, disposes and closes this form. Nothing on the form should be
		/// used after this call.
		/// </summary>
		protected void retClick(object sender,EventArgs e)
		{
			
			main.MyPar.tableLayoutPanel1.Visible = true;
			main.MyPar.tableLayoutPanel2.Visible = true;
			main.MyPar.tableLayoutPanel3.Visible = true;
			main.MyPar.execution(Utils.Mypage);
			this.Controls.Clear();
			this.Dispose();
			this.Close();
		}
		/// <summary>
		/// Shows the map page in a browser control named "webb", passing the current lat/lng and
		/// the city's centre and pinyin name as query parameters. The "save coordinates" button
		/// under it runs bzdt.
		/// </summary>
		void bzClick(object sender,EventArgs e)
		{
			tableLayoutPanel2.Visible = true;
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Controls.Add(MyAdd.AddWeb("webb",Utils.TechSupport+"/map/ckditu.aspx?curlat="+lati+"&curlng="+longi+"&conlat="+Struser.City.lat+"&conlng="+Struser.City.lng+"&city="+Struser.City.namepy+"",507,360,false,true)
			                               ,0,0);
			tableLayoutPanel2.Controls.Add(AddTable(10),0,1);
		}
		/// <summary>
		/// Reads the page's script globals lat and lng through late-bound property gets on the HTML
		/// window. This is done only when the page title matches the marking page. The values are
		/// written into the lati and longi text boxes, and subClick saves them.
		/// </summary>
		void bzdt(object sender,EventArgs e)
		{
			try
			{
				if (((WebBrowser)MyAdd.ReqCon("webb",tableLayoutPanel2)).Document.Title == "地图标注")
				{
					mshtml.IHTMLDocument2 TheDocument = (mshtml.IHTMLDocument2)(((WebBrowser)MyAdd.ReqCon("webb",tableLayoutPanel2)).Document.DomDocument);
					mshtml.IHTMLWindow2 TheWindow = TheDocument.parentWindow;
			
					System.Type TheInfo = TheWindow.GetType();
					// InvokeMember with GetProperty reads a global variable of the page's script
					// window, because the window object exposes no typed accessor.
					object TheFilter = TheInfo.InvokeMember("lat",System.Reflection.BindingFlags.GetProperty,null,TheWindow,new object[]{});
					object TheFilter2 = TheInfo.InvokeMember("lng",System.Reflection.BindingFlags.GetProperty,null,TheWindow,new object[]{});
					MyAdd.ReqCon("lati",tableLayoutPanel1).Text = TheFilter.ToString();
					MyAdd.ReqCon("longi",tableLayoutPanel1).Text = TheFilter2.ToString();
					CloseClick(sender,e);
				}
				else
				{
					CloseClick(sender,e);
				}
			}
			catch
			{
				// Any failure (no browser control, unloaded document, missing variable) only hides
				// the pop-up; its controls stay until the next view clears them.
				tableLayoutPanel2.Visible = false;
			}
		}
		/// <summary>
		/// Empties and hides the shared pop-up area; every pop-up view rebuilds its contents from
		/// scratch, so nothing is kept between views.
		/// </summary>
		void CloseClick(object sender,EventArgs e)
		{
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Visible = false;
		}
		/// <summary>
		/// Opens the upload view: the file-picking panel (type 12) above the start-upload row (type
		/// 11).
		/// </summary>
		void PanClick(object sender,EventArgs e)
		{
			tableLayoutPanel2.Visible = true;
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Controls.Add(AddTable(12),0,0);
			tableLayoutPanel2.Controls.Add(AddTable(11),0,1);
		}
		
		/// <summary>
		/// Lets the user pick several images and shows them as thumbnails three per row in the
		/// clicked panel. It resets ts and filearray first, so cancelling the dialog leaves no
		/// selection and Uploadfile asks for files.
		/// </summary>
		void openfile(object sender,EventArgs e)
		{
			ts=0;
			filearray = null;
			OpenFileDialog open = new OpenFileDialog();
			open.Multiselect = true;
			open.InitialDirectory = "E:\\";
			open.Filter = "仅限图像(*.jpg;*.gif;*.bmp;*.png)|*.jpg;*.gif;*.bmp;*.png";
			open.FilterIndex = 1;
			if (open.ShowDialog()==DialogResult.OK)
			{
				((Panel)sender).Controls.Clear();
				
				filearray =  open.FileNames;
				
				ImageList ilist = new ImageList();
				// ImageList rescales every added image to 157×128, so every thumbnail has the same
				// size no matter what the source size is.
				ilist.ImageSize = new System.Drawing.Size(157,128);

				int rowCounts = 0;
				int rowHeight = 0;
				int colWidth = 0;
				// Row count is the number of files divided by three, rounded up, with a minimum of
				// one. For example, 7 files gives 7/3 = 2 plus one for the remainder, so 3 rows,
				// and a height of 3×133 = 399.
				rowCounts = open.FileNames.Length/3;
				rowCounts = open.FileNames.Length%3 != 0 ? rowCounts+1:rowCounts;
				rowCounts = rowCounts == 0 ? 1:rowCounts;

				for (int ii = 0; ii<=open.FileNames.Length-1;ii++)
				{
					ilist.Images.Add(Image.FromFile(open.FileNames[ii],true));
				}
				TableLayoutPanel imgtable = new TableLayoutPanel();
				imgtable.Width = 490;
				imgtable.ColumnCount = 3;
				imgtable.AutoSize = true;
				imgtable.RowCount = rowCounts;
				imgtable.Height = rowCounts*133;
				imgtable.Margin = new System.Windows.Forms.Padding(0);
				imgtable.Padding = new System.Windows.Forms.Padding(0);
				
				for (int ii = 0;ii <= open.FileNames.Length-1;ii++)
				{
					// Fills left to right. After every third image (ii = 2, 5, 8 …) the column
					// resets to 0 and the row advances, so image 3 lands in row 1, column 0.
					imgtable.Controls.Add(PicBox(ilist.Images[ii]), colWidth, rowHeight);
					if ((ii+1)%3 == 0)
					{
						colWidth = 0;
						rowHeight++;
					}
					else
					{
						colWidth++;
					}
				}
				((Panel)sender).AllowDrop = true;
				((Panel)sender).Controls.Add(imgtable);
			}
		}
		/// <summary>
		/// Uploads every picked file. Each is watermarked into a local copy, shrunk to the
		/// configured width, sent asynchronously over FTP and recorded with DbInsert.Insertupfile.
		/// Uploads run only when Utils.isdomain is set, and the pop-up closes as soon as the loop
		/// has queued them all.
		/// </summary>
		void Uploadfile(object sender,EventArgs e)
		{
			if (Utils.isdomain)
			{
				try
				{
					jdtable.Visible = true;
					
					clsFTP ftp = new clsFTP(new Uri("ftp://" + Struser.Config.FTPServer + Struser.Config.Folder + Struser.Config.upfile),
					                         Struser.Config.FTPUser,Struser.Config.FTPPass);
					// The progress and completion events arrive after UploadFileAsync returns, so
					// UploadPro and UploadOk run after this loop and after CloseClick.
					ftp.UploadProgressChanged += new clsFTP.De_UploadProgressChanged(UploadPro);
					ftp.UploadFileCompleted += new clsFTP.De_UploadFileCompleted(UploadOk);
					if (filearray != null)
					{
						for (int chang=0;chang<=filearray.Length-1;chang++)
						{
							jdtable.Visible = true;
							
							if (! Utils.FileExists(filearray[chang]))
							{
								MessageBox.Show("文件不存在");
								continue;
							}
							System.IO.FileInfo File = new System.IO.FileInfo(filearray[chang]);
							int htgs = 0;
							decimal L_int_K = 1024 ;
							// Size in kilobytes to two decimals. For example, 2,560 bytes / 1024 =
							// 2.50.
							decimal sizegtghghg = System.Math.Round(File.Length / L_int_K, 2) ;
							
							// Extension is the text after the last dot. For "photo.jpg", exname is
							// "jpg", and removing exname's length plus one from "photo.jpg" leaves
							// "photo" as the title base.
							int doti = (filearray[chang].LastIndexOf(".")+1);
							String exname = filearray[chang].Substring(doti,filearray[chang].Length-doti);
							
							string filename = File.Name.Remove(File.Name.Length-exname.Length-1);
							string titles = Struser.userinfo.myname+"上传的"+filename+"";
							int suiji = new Random().Next(999);
							
							


							String sj = DateTime.Now.ToString("yyyyMMddHHmmss");
							
							// Remote name: a yyyyMMddHHmmss timestamp, then a random number from 0
							// to 998, then the loop index, then the extension. The index keeps
							// names in the same batch apart even when the timestamp and random
							// part repeat.
							string uppath = sj+suiji+chang+"."+exname;
		
							string path_water = Utils.SoftPath+"\\images\\Watermark.png";
							string Images_water = Utils.SoftPath+"\\Users\\All Users\\"+uppath;
							// The watermark is written to a copy under the software's Users\All
							// Users folder; the user's original file is not overwritten.
							WaterMark.AddWaterPic(filearray[chang],Images_water,path_water);
							
							if (Utils.FileExists(Images_water))
							{
								// The thumbnail step overwrites the watermarked copy in place, and
								// that copy is what gets uploaded and measured for height.
								WaterMark.ToThumbnailImages(Images_water,Images_water,Struser.Config.imgwidth);
								ftp.UploadFileAsync(Images_water,uppath,true);
								htgs = Image.FromFile(Images_water).Height;
							}
							// The database row is inserted whether or not the watermarked copy
							// exists; when it does not, no upload is queued and the stored height
							// stays 0.
							DbInsert.Insertupfile(filename,titles,uppath,sizegtghghg,htgs,Utils.myid,Utils.artid,Utils.Module);
						}
						CloseClick(sender,e);
					}
					else
					{
					MessageBox.Show("请先选择文件！");
                    }
					ts = 0;
				}
				catch
				{
					// Any exception in the loop ends the whole batch. Rows inserted before the
					// failure are kept, and the pop-up closes.
					MessageBox.Show("文件上传失败！");
					CloseClick(sender,e);
				}
			}
			else
			{
				MessageBox.Show("非网站用户，没有图片存储空间，无法上传图片！\r\n" +
				                "如果您已经是网站用户，请先在附加组件中的网站套装中设置好FTP！");
				CloseClick(sender,e);
			}
			
			
			
		}
		/// <summary>
		/// Completion handler for each asynchronous upload. It counts successes in ts, reports
		/// errors, and hides the progress strip each time any single file finishes.
		/// </summary>
		public void UploadOk(object sender,System.Net.UploadFileCompletedEventArgs e)
		{
			
			
			if (e.Error == null)
			{
				ts++;
			}
			else
			{
				MessageBox.Show("FTP服务器连接错误!请检查服务器状态!");
				
			}
			jdtable.Visible = false;
		}
		
		/// <summary>
		/// Draws progress as a label whose width is proportional to the bytes sent across the
		/// 320-pixel strip. For example, 32,000 of 64,000 bytes gives 32000/(64000/320) = 160
		/// pixels. Each event adds another label, and nothing here removes earlier ones.
		/// </summary>
		public void UploadPro(Object sender, System.Net.UploadProgressChangedEventArgs e)
		{
			Label a = new Label();
			a.Width = (int)e.BytesSent/((int)e.TotalBytesToSend/320);
			a.Height = 21;
			a.Margin = new System.Windows.Forms.Padding(0);
			a.Padding = new System.Windows.Forms.Padding(0);
			a.BackgroundImage = global::Qualevel.Soft.Properties.Resources.jd;
			a.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
			jdtable.Controls.Add(a);
		}
		/// <summary>
		/// Wraps one thumbnail at a fixed 157-pixel width. The height follows the image, which
		/// ImageList has already scaled to 128.
		/// </summary>
		PictureBox PicBox(Image buimg)
		{
			PictureBox imgBox = new PictureBox();
			imgBox.Width = 157;
			imgBox.Margin = new System.Windows.Forms.Padding(4,4,0,0);
			imgBox.Padding = new System.Windows.Forms.Padding(0);
			imgBox.Image = buimg;
			imgBox.Height = buimg.Height;
			return imgBox;
		}
		/// <summary>
		/// Opens the image-list view (uploaded pictures with delete links) above a close-only
		/// button row (type 13).
		/// </summary>
		void chkClick(object sender,EventArgs e)
		{
			tableLayoutPanel2.Visible = true;
			tableLayoutPanel2.Controls.Clear();
			tableLayoutPanel2.Controls.Add(TypePanel(),0,0);
			tableLayoutPanel2.Controls.Add(AddTable(13),0,1);
		}
		/// <summary>
		/// Lists every upload recorded for this module and article. Each record takes two rows: the
		/// picture, loaded from the configured domain and upload folder, and a title row with a
		/// delete link. For example, 3 records give 6 rows. The outer panel scrolls when the rows
		/// exceed 350 pixels.
		/// </summary>
		Panel TypePanel()
		{
			Panel imgbuild = new Panel();
			imgbuild.Controls.Clear();
			imgbuild.Width = 507;
			imgbuild.Height = 350;
			imgbuild.Margin = new Padding(0,0,0,0);
			imgbuild.Padding = new System.Windows.Forms.Padding(0);
			imgbuild.AutoScroll =true;
			
			TableLayoutPanel imgTable = new TableLayoutPanel();
			int imgheight = 0;
			imgTable.Width = 490;
			imgTable.AutoSize = true;
			imgTable.Margin = new System.Windows.Forms.Padding(0);
			imgTable.Padding = new System.Windows.Forms.Padding(0);
			imgTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			DataTable dt =
				Xmldata.XmlTable("upfile","[upfile_Module]="+Utils.Module+" and [upfile_artid]="+Utils.artid+"");
			foreach(DataRow dr in dt.Rows)
			{
				imgTable.Controls.Add(PicBoxs(Struser.Config.domain+"/"+Struser.Config.upfile+dr["upfile_dataname"].ToString()),0,imgheight);
				imgTable.Controls.Add(UpTable(dr["upfile_title"].ToString(),dr["id"].ToString()),0,imgheight+1);
				imgheight+=2;
			}
			imgTable.RowCount = imgheight;
			

			imgbuild.Controls.Add(imgTable);
			return imgbuild;
		}
		PictureBox PicBoxs(string buimg)
		{
			PictureBox imgBox = new PictureBox();
			imgBox.Width = 490;
			imgBox.AutoSize = true;
			// ImageLocation makes the picture box load the image from the URL itself instead of
			// from a local file.
			imgBox.ImageLocation = ""+buimg+"";
			
			return imgBox;
		}
		TableLayoutPanel UpTable(string filename,string fileid)
		{
			TableLayoutPanel tables = new TableLayoutPanel();
			tables.Height = 25;
			tables.Width = 490;
			
			tables.Margin = new System.Windows.Forms.Padding(0);
			tables.Padding = new System.Windows.Forms.Padding(0);
			tables.Dock = System.Windows.Forms.DockStyle.Fill;
			tables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			
			tables.RowCount = 1;
			tables.ColumnCount = 4;
			tables.Controls.Add(MyAdd.Addlabel("",120,25), 0,0);
			tables.Controls.Add(MyAdd.Addlabel(filename,140,25), 1,0);
			tables.Controls.Add(MyAdd.Addlabel("-->",50,25), 2,0);
			// delClick parses the clicked label's Name as the record id, so the fileid passed here
			// must end up as that label's Name.
			tables.Controls.Add(fu.redlabel("删除",fileid,50,25,new MouseEventHandler(delClick)), 3,0);
			

			return tables;
		}
		/// <summary>
		/// Deletes the upload record whose id is carried in the clicked label's Name. The list is
		/// not rebuilt here; it reflects the deletion only when chkClick builds it again.
		/// </summary>
		void delClick(object sender,EventArgs e)
		{
			DbDelete myupdate = new DbDelete();
			myupdate.Delfiles(Utils.Maths(((Label)sender).Name));
		}
		
	}
}
