/*
 * Builds a borderless entry form for one building record and saves it through
 * DbInsert.Insertbuilds. Form_Load first works out scid and film from a preset esid, then stacks
 * row panels from AddTable into the single-column tableLayoutPanel1, so the location boxes open
 * already showing names. Clicking a location or type text box puts a combo box inside it.
 * MyComboBox copies each choice into a field, and a new choice in the film, scid, esid chain
 * resets the levels below it. subClick reads the typed boxes, checks the three ids, the name and
 * the estate permission, saves, and on success hands control back to main.MyPar through retClick.
 */
namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class addbuilds : Form
    {
        /// <summary>
        /// MyAdd creates every label, text box, combo box and button on the form, and subClick and
        /// MyComboBox read controls back from tableLayoutPanel1 through its Request and ReqCon
        /// calls by control name.
        /// </summary>
        private AddControl MyAdd = new AddControl();
        private IContainer components;
        /// <summary>
        /// commd, commx, houd and houx hold the two floor ranges typed in row 4. subClick converts
        /// them with Utils.Maths just before saving.
        /// </summary>
        private int commd;
        private int commx;
        /// <summary>
        /// commer, differ, proicetype, protype, propertype and toward are set only by MyComboBox
        /// from a combo selection, never from typed text. Each one stays empty unless the user
        /// picks a value.
        /// </summary>
        private string commer = "";
        private string differ = "";
        /// <summary>
        /// esid starts at Utils.Twosel. When that is above zero, Form_Load derives scid and film
        /// from it. MyComboBox sets it back to 0 whenever film or scid changes.
        /// </summary>
        private int esid = Utils.Twosel;
        /// <summary>
        /// film, scid and esid are ids from the location combo boxes, and subClick saves only when
        /// all three are above zero.
        /// </summary>
        private int film;
        private int houd;
        private int houx;
        /// <summary>
        /// name, proice and remar are read as text in subClick. name must not be empty by
        /// Utils.isNull, while proice is stored as typed, without conversion.
        /// </summary>
        private string name = "";
        private string proice = "";
        private string proicetype = "";
        private string protype = "";
        private string propertype = "";
        private string remar = "";
        private int scid;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// units and allfloor are read from their boxes and converted with Utils.Maths in subClick.
        /// </summary>
        private int units;
        private int allfloor;
        private string toward = "";

        public addbuilds()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns one full-width row panel for the outer table. types 0 to 5 give the heading,
        /// four field rows and the remarks row; any other value gives the button row. Form_Load
        /// adds these same heights to size the outer table, so a changed height here must also
        /// change there.
        /// </summary>
        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            // 0x317 is 791 pixels, the same width Form_Load gives the outer table.
            panel.Width = 0x317;
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Fill;
            panel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            switch (types)
            {
                case 0:
                    panel.ColumnCount = 1;
                    panel.Height = 0x23;
                    panel.BackColor = Color.FromArgb(0xf7, 0xf7, 240);
                    panel.Controls.Add(this.MyAdd.Addlabels("栋号录入"), 0, 0);
                    return panel;

                case 1:
                    panel.ColumnCount = 10;
                    panel.Height = 30;
                    panel.Controls.Add(this.MyAdd.newlabel("栋号名称:", 70, 30), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("name", "", 120, 0x18, HorizontalAlignment.Left), 1, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("物业类型:", 70, 30), 2, 0);
                    // Boxes made with textClick.Astype send mouse clicks to TextBoxClick. Their
                    // typed text is never read by subClick, which takes these values from the
                    // combo fields instead.
                    panel.Controls.Add(this.MyAdd.AddTextBox("protypes", "", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 3, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("总单元数:", 70, 30), 4, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("units", "", 80, 0x18, HorizontalAlignment.Right), 5, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("单元", 0x2b, 30), 6, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("总楼层:", 70, 30), 7, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("allfloor", "", 0x61, 0x18, HorizontalAlignment.Right), 8, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("层", 0x17, 30), 9, 0);
                    return panel;

                case 2:
                    panel.ColumnCount = 8;
                    panel.Height = 30;
                    panel.Controls.Add(this.MyAdd.newlabel("商业形态:", 70, 30), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("commers", "", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 1, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("朝向:", 70, 30), 2, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("towards", "", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 3, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("区位:", 70, 30), 4, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("differs", "", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 5, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("产权状态:", 70, 30), 6, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("propertypes", "", 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 7, 0);
                    return panel;

                case 3:
                    panel.ColumnCount = 9;
                    panel.Height = 30;
                    panel.Controls.Add(this.MyAdd.newlabel("物管价格:", 70, 30), 0, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("proice", "", 60, 0x18, HorizontalAlignment.Right), 1, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("proicetypes", "", 0x39, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 2, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("所在片区:", 70, 30), 3, 0);
                    // The three location boxes are prefilled with Strtext names for the current
                    // film, scid and esid. That is why Form_Load must set these ids before this
                    // row is built.
                    panel.Controls.Add(this.MyAdd.AddTextBox("films", Strtext.filmname(this.film), 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 4, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("所在路段:", 70, 30), 5, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("scids", Strtext.secname(this.scid.ToString()), 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 6, 0);
                    panel.Controls.Add(this.MyAdd.newlabel("所在小区:", 70, 30), 7, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("esids", Strtext.estatestr(this.esid), 120, 0x18, AddControl.textClick.Astype, new MouseEventHandler(this.TextBoxClick)), 8, 0);
                    return panel;

                case 4:
                    panel.ColumnCount = 9;
                    panel.Height = 30;
                    panel.Controls.Add(this.MyAdd.newlabel("详细形态:", 70, 30), 0, 0);
                    // Four numeric boxes give two floor ranges, each pair split by a label, and
                    // subClick reads all four.
                    panel.Controls.Add(this.MyAdd.AddTextBox("commd", "", 0x37, 0x18, HorizontalAlignment.Right), 1, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("楼~", 0x19, 30), 2, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("commx", "", 0x37, 0x18, HorizontalAlignment.Right), 3, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("楼为商业", 90, 30), 4, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("houd", "", 0x37, 0x18, HorizontalAlignment.Right), 5, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("楼~", 0x19, 30), 6, 0);
                    panel.Controls.Add(this.MyAdd.AddTextBox("houx", "", 0x37, 0x18, HorizontalAlignment.Right), 7, 0);
                    panel.Controls.Add(this.MyAdd.Addlabel("楼为住宅", 320, 30), 8, 0);
                    return panel;

                case 5:
                    panel.ColumnCount = 2;
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("备注说明:", 70, 120), 0, 0);
                    // 0x2c4 by 0x6f is 708 by 111 pixels, which fits inside the 120-pixel remarks
                    // row.
                    panel.Controls.Add(this.MyAdd.AddTextBox("remar", "", 0x2c4, 0x6f), 1, 0);
                    return panel;
            }
            // The fallback button row places this.AcceptButton in column 1, so AcceptButton must
            // already be set when AddTable is called with a value outside 0 to 5.
            panel.ColumnCount = 4;
            panel.Height = 30;
            panel.Controls.Add(this.MyAdd.Addlabel("", 0x113, 30), 0, 0);
            panel.Controls.Add((Control)this.AcceptButton, 1, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 0x4b, 30), 2, 0);
            // Cancelling goes straight to retClick and saves nothing.
            panel.Controls.Add(this.MyAdd.Addbutton("ret", "取消", 50, 0x19, 3, new MouseEventHandler(this.retClick)), 3, 0);
            return panel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // scid is looked up from esid before film is looked up from scid, because Sctofi needs
            // the scid that was just found.
            if (this.esid > 0)
            {
                this.scid = Strtext.Estosc(this.esid);
                this.film = Strtext.Sctofi(this.scid);
            }
            // This must run before AddTable(6), which adds this.AcceptButton to the button row.
            base.AcceptButton = this.MyAdd.Addbutton("sub", "保存", 50, 0x19, 3, new MouseEventHandler(this.subClick));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(0), 0, 0);
            // height starts with the 35-pixel heading and adds each row: 35+30+30+30+30+120+30 =
            // 305. The outer table therefore ends 791 by 305 with RowCount 7.
            int row = 1;
            int height = 0x23;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(1), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(2), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(3), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(4), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(5), 0, row);
            row++;
            height += 120;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.AddTable(6), 0, row);
            row++;
            height += 30;
            this.tableLayoutPanel1.RowCount = row;
            this.tableLayoutPanel1.Size = new Size(0x317, height);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35f));
            this.tableLayoutPanel1.Size = new Size(790, 0x23);
            this.tableLayoutPanel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x31a, 0x203);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(0x19, 0x68);
            base.Name = "addbuilds";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "addbuilds";
            base.Load += new EventHandler(this.Form_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Dispatches on the Name of the combo box that changed. For film, scid and esid it stores
        /// the selected id; for the fixed lists it stores the selectValue of the selected ComValue.
        /// </summary>
        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox) sender).Name == "film")
            {
                this.film = Utils.Maths(((ComboBox) sender).SelectedValue.ToString());
                // A new film makes the scid and esid chosen under it invalid. The controls held in
                // the scids and esids boxes are cleared and both ids go back to 0, so subClick
                // refuses to save until they are chosen again.
                this.MyAdd.ReqCon("scids", this.tableLayoutPanel1).Controls.Clear();
                this.MyAdd.ReqCon("esids", this.tableLayoutPanel1).Controls.Clear();
                this.scid = 0;
                this.esid = 0;
            }
            else if (((ComboBox) sender).Name == "scid")
            {
                // One level down works the same way: a new scid clears the esids box and resets
                // esid only, and film is kept.
                this.scid = Utils.Maths(((ComboBox) sender).SelectedValue.ToString());
                this.MyAdd.ReqCon("esids", this.tableLayoutPanel1).Controls.Clear();
                this.esid = 0;
            }
            else if (((ComboBox) sender).Name == "esid")
            {
                this.esid = Utils.Maths(((ComboBox) sender).SelectedValue.ToString());
            }
            else if (((ComboBox) sender).Name == "protype")
            {
                this.protype = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
            else if (((ComboBox) sender).Name == "commer")
            {
                this.commer = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
            else if (((ComboBox) sender).Name == "proicetype")
            {
                this.proicetype = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
            else if (((ComboBox) sender).Name == "toward")
            {
                this.toward = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
            else if (((ComboBox) sender).Name == "differ")
            {
                this.differ = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
            else if (((ComboBox) sender).Name == "propertype")
            {
                this.propertype = ((ComValue) ((ComboBox) sender).SelectedItem).selectValue;
            }
        }

        /// <summary>
        /// Shows the three panels of main.MyPar again, reruns its execution with Utils.Mypage, then
        /// clears and disposes this form. subClick also calls it after a successful save.
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            base.Controls.Clear();
            base.Dispose();
            base.Close();
        }

        /// <summary>
        /// Typed values are collected first, because the location ids and the combo-based strings
        /// are already in fields.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            this.name = this.MyAdd.Request("name", this.tableLayoutPanel1);
            this.proice = this.MyAdd.Request("proice", this.tableLayoutPanel1);
            this.remar = this.MyAdd.Request("remar", this.tableLayoutPanel1);
            this.units = Utils.Maths(this.MyAdd.Request("units", this.tableLayoutPanel1));
            this.allfloor =Utils.Maths(this.MyAdd.Request("allfloor", this.tableLayoutPanel1));
            this.commd = Utils.Maths(this.MyAdd.Request("commd", this.tableLayoutPanel1));
            this.commx = Utils.Maths(this.MyAdd.Request("commx", this.tableLayoutPanel1));
            this.houd = Utils.Maths(this.MyAdd.Request("houd", this.tableLayoutPanel1));
            this.houx = Utils.Maths(this.MyAdd.Request("houx", this.tableLayoutPanel1));
            // A missing film, scid or esid, an empty name, or a false estate permission each lead
            // to the same refusal message. No database call is made in those cases.
            if ((((this.esid > 0) && (this.film > 0)) && ((this.scid > 0) && !Utils.isNull(this.name))) && Struser.strperm.estate)
            {
                if (!DbInsert.Insertbuilds(this.name, this.protype, this.proice, this.proicetype, this.propertype, this.commer, this.toward, this.differ, this.remar, this.units,this.allfloor, this.commd, this.commx, this.houd, this.houx, this.esid, this.scid, this.film))
                {
                    // When the save fails, the form stays open and keeps what was entered, so the
                    // user can try again.
                    MessageBox.Show("保存栋号失败！请检查服务器状态！");
                }
                else
                {
                    MessageBox.Show("恭喜！保存栋号成功！");
                    this.retClick(sender, e);
                }
            }
            else
            {
                MessageBox.Show("片区、路段、小区、栋号名称不能为空！或者您的权限不足！");
            }
        }

        /// <summary>
        /// Adds a combo box inside the clicked text box, wired to MyComboBox. In the fixed lists
        /// the value array equals the display array, so the stored value is the text shown.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            // The film list comes from the filmer table for the user's city, the scid list from
            // sectio for the chosen film, and the esid list from estate for the chosen scid.
            if (((TextBox) sender).Name == "films")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("film", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + Struser.userinfo.city), new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "scids")
            {
                // The chain is enforced in order: a scid list is offered only after a film is
                // chosen.
                if (this.film <= 0)
                {
                    MessageBox.Show("请先选择片区！");
                    return;
                }
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("scid", "id", "section_name", Xmldata.XmlTable("sectio", "[section_filmid]=" + this.film), new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "esids")
            {
                // Likewise, an esid list is offered only after a scid is chosen.
                if (this.scid <= 0)
                {
                    MessageBox.Show("请先选择路段！");
                    return;
                }
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("esid", "id", "estate_name", Xmldata.XmlTable("estate", "[estate_secid]=" + this.scid), new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "protypes")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("protype", new string[] { "纯多层", "小高层", "电梯", "别墅", "其他" }, new string[] { "纯多层", "小高层", "电梯", "别墅", "其他" }, new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "commers")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("commer", new string[] { "商住混合", "纯住宅", "纯商业" }, new string[] { "商住混合", "纯住宅", "纯商业" }, new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "proicetypes")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("proicetype", new string[] { "元/㎡", "元/月" }, new string[] { "元/㎡", "元/月" }, new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "towards")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("toward", new string[] { "向东", "向西", "向北", "向南" }, new string[] { "向东", "向西", "向北", "向南" }, new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "differs")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("differ", new string[] { "正对中庭", "临街", "临江", "临广场" }, new string[] { "正对中庭", "临街", "临江", "临广场" }, new EventHandler(this.MyComboBox)));
            }
            else if (((TextBox) sender).Name == "propertypes")
            {
                ((TextBox) sender).Controls.Add(this.MyAdd.AddComboBoxs("propertype", new string[] { "双证齐全", "有房产证", "未办证", "未交房" }, new string[] { "双证齐全", "有房产证", "未办证", "未交房" }, new EventHandler(this.MyComboBox)));
            }
        }
    }
}
