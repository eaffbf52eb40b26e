/*
 * Two borderless entry screens, one for a road section and one for a city, each built at load time
 * as a vertical stack of row panels. Form_Load creates the save button, then calls AddTable once
 * per row; clicking certain text boxes attaches a combo box filled from an Xmldata table, and
 * picking an entry stores its id in a field. subClick reads the text boxes back by control name,
 * checks required values and the user's permission, and calls DbInsert. retClick then restores the
 * main window and disposes the form. addsectio routes loading, permission and saving through
 * virtual methods, while addcity can show a map page and copy the coordinates it picked into the
 * form.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using mshtml;
using System.ComponentModel;
using System.Drawing;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Road-section entry screen. A section is saved only with a district, a store, a name, an
    /// address and the estate permission, and only if no section with the same name exists in the
    /// user's city. modisectio uses the same rows for an existing section.
    /// </summary>
    public class addsectio : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Creates every input control and later finds them again by name through Request and
        /// ReqCon, so the names given in AddTable are what subClick reads.
        /// </summary>
        AddControl MyAdd = new AddControl();
        /// <summary>
        /// Text of the shaded header row; protected so a derived form can show its own title.
        /// </summary>
        protected string caption = "路段录入";
        /// <summary>
        /// Shown when a save is refused and the duplicate count is zero.
        /// </summary>
        protected string refused = "所以字段都不能为空、路段排序必须唯一，或者你没有权限添加此模块内容！";
        /// <summary>
        /// The section being edited, 0 for a new one. The duplicate test leaves it out.
        /// </summary>
        protected int recid;
        /// <summary>
        /// Filled from the text boxes only when Save is pressed; before that they seed the text
        /// boxes for an existing record.
        /// </summary>
        protected string name = "";
        protected string address = "";
        protected int sort;
        /// <summary>
        /// Ids chosen in the combo boxes, 0 while nothing is chosen; both must be above 0 for a
        /// save.
        /// </summary>
        protected int stores;
        protected int filmid;
        /// <summary>
        /// The district list and the duplicate test use this city: the user's own for a new section.
        /// </summary>
        protected int city;
        public addsectio()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table starts with a single 35-high row; Form_Load adds the other rows and sets
        /// the final height.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(25, 104);
            this.Name = "addsectio";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addsectio";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new section takes the user's city; modisectio reads the record here and returns false
        /// when it is gone.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            city = Struser.userinfo.city;
            return true;
        }

        /// <summary>
        /// Checked on every save attempt, after the field checks, because of the &amp;&amp; order
        /// in subClick.
        /// </summary>
        protected virtual bool Allowed()
        {
            return Struser.strperm.estate;
        }

        /// <summary>
        /// Passes the section's city and Utils.myid along with the entered values; a false result
        /// keeps the form open with a server error message.
        /// </summary>
        protected virtual bool Save()
        {
            return DbInsert.Insertsectio(name, address, sort, stores, filmid, city, Utils.myid);
        }

        /// <summary>
        /// If LoadRecord returns false the method stops before any row or button exists, leaving a
        /// blank form.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            if (!LoadRecord())
            {
                return;
            }
            // The save button must exist before AddTable(4), because that row places AcceptButton
            // into its second cell.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            // page is the next row index and h the running height: 35 for the header plus 35 for
            // each of three input rows plus 30 for the button row gives 170, and page ends at 5,
            // which becomes RowCount.
            int page = 1;
            int h = 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(1), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(2), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(3), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.Controls.Add(AddTable(4), 0, page);
            page++;
            h = h + 30;
            tableLayoutPanel1.RowCount = page;
            tableLayoutPanel1.Size = new Size(791, h);
        }

        /// <summary>
        /// types 0 is the header, 1 to 3 are input rows, and any other value gives the save and
        /// cancel row. The names "name", "sort", "address", "filmids" and "storess" are the keys
        /// later used to find these boxes.
        /// </summary>
        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel temp = new TableLayoutPanel();
            temp.Width = 791;
            temp.Margin = new Padding(0, 0, 0, 0);
            temp.Padding = new Padding(0, 0, 0, 0);
            temp.Dock = DockStyle.Fill;
            temp.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0)
            {
                temp.ColumnCount = 1;
                temp.Height = 35;
                temp.BackColor = Color.FromArgb(247, 247, 240);
                temp.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (types == 1)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段名称:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("name", name, 120, 24, HorizontalAlignment.Left), 1, 0);
                // Shows the district's name when one is already set, otherwise a placeholder; the
                // click handler attaches the district list.
                temp.Controls.Add(MyAdd.AddTextBox("filmids", filmid > 0 ? Strtext.filmname(filmid) : "所在片区", 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 2)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段排序:", 270, 35), 0, 0);
                // The sort box is blank for a new section (recid 0), so a default 0 is not shown
                // as a value.
                temp.Controls.Add(MyAdd.AddTextBox("sort", recid > 0 ? sort.ToString() : "", 120, 24, HorizontalAlignment.Left), 1, 0);
                temp.Controls.Add(MyAdd.AddTextBox("storess", stores > 0 ? Strtext.storesname(stores.ToString()) : "管辖门店", 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 3)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("路段地址:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("address", address, 246, 24, HorizontalAlignment.Left), 1, 0);
            }
            else
            {
                temp.ColumnCount = 4;
                temp.Height = 30;
                temp.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                // Reuses the button created in Form_Load; calling this branch before AcceptButton
                // is set would add a null control.
                temp.Controls.Add((Control)this.AcceptButton, 1, 0);
                temp.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                temp.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return temp;
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            // The district list is limited to districts of the section's city.
            if (((TextBox)sender).Name == "filmids")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("filmer", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + city), new EventHandler(MyComboBox)));
            }
            // The store list is filtered by district, so with filmid at 0 there is nothing to
            // filter on and only a message is shown.
            if (((TextBox)sender).Name == "storess")
            {
                if (filmid <= 0)
                {
                    MessageBox.Show("请先选择片区！");
                    return;
                }
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("stores", "id", "stores_name", Xmldata.XmlTable("stores", "[stores_filmer]=" + filmid), new EventHandler(MyComboBox)));
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "filmer")
            {
                // Utils.Maths turns the selected id string into an int.
                filmid = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
                // A store of the old district does not carry over to the new one.
                stores = 0;
                // Find searches all descendants, so the store box is found inside its row panel;
                // clearing its controls removes the attached store combo and restores the
                // placeholder.
                foreach (Control box in this.Controls.Find("storess", true))
                {
                    box.Controls.Clear();
                    box.Text = "管辖门店";
                }
            }
            if (((ComboBox)sender).Name == "stores")
            {
                stores = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }

        private void subClick(object sender, EventArgs e)
        {
            // Read from the outer table by name; Request searches the row panels below it.
            name = MyAdd.Request("name", tableLayoutPanel1);
            address = MyAdd.Request("address", tableLayoutPanel1);
            sort = Utils.Maths(MyAdd.Request("sort", tableLayoutPanel1));
            // Doubling single quotes keeps a name such as O'Neil a literal inside the condition
            // string. The duplicate test matches only on name within the section's city.
            string con = "[section_name]='" + (name ?? "").Replace("'", "''") + "' and [section_city]=" + city + " and [id]<>" + recid;
            // The && chain stops at the first failed check, so the duplicate count is queried here
            // only when every other check passes.
            if (filmid > 0 && stores > 0 && !Utils.isNull(name) && !Utils.isNull(address) && Allowed() && Xmldata.XmlNumber("sectio", con) <= 0)
            {
                // On a failed insert the form stays open so the user can retry.
                if (!Save())
                {
                    MessageBox.Show("保存路段失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！保存路段成功！");
                retClick(sender, e);
            }
            else if (Xmldata.XmlNumber("sectio",con) > 0)
            {
                MessageBox.Show("路段有重复！");
            }
            else
            {
                MessageBox.Show(refused);
            }
        }

        /// <summary>
        /// Makes the main window's three panels visible again and reruns its execution for
        /// Utils.Mypage before this form clears and disposes itself.
        /// </summary>
        protected void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            this.Dispose();
            this.Close();
        }
    }








    /// <summary>
    /// City entry screen: province, optional parent city, map coordinates and town name, saved when
    /// name and province are filled and the user has the city permission.
    /// </summary>
    public class addcity : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// panel1 holds the map button near the bottom right corner; tableLayoutPanel2 is a hidden
        /// overlay with a browser row and a confirm row.
        /// </summary>
        private Panel panel1;
        private Button button1;
        private TableLayoutPanel tableLayoutPanel2;
        AddControl MyAdd = new AddControl();
        string name = "";
        string provinces = "";
        /// <summary>
        /// Id of the parent city picked in the combo; it stays 0 when none is picked.
        /// </summary>
        int list;
        /// <summary>
        /// Parsed from the text boxes only at save time; the map confirm fills those boxes.
        /// </summary>
        int lng;
        int lat;
        public addcity()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new Point(688, 485);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(103, 30);
            this.panel1.TabIndex = 2;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(25, 3);
            this.button1.Margin = new Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "标注地图";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.bzClick);
            this.tableLayoutPanel2.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Location = new Point(137, 36);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 91.77378F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 8.226221F));
            this.tableLayoutPanel2.Size = new Size(507, 390);
            this.tableLayoutPanel2.TabIndex = 4;
            this.tableLayoutPanel2.Visible = false;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(25, 104);
            this.Name = "addcity";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addcity";
            this.Load += new EventHandler(this.Form_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Same row stacking as the section form, except the last row is AddTable(5), which falls
        /// into the button branch because type 4 is the map confirm row. The final height is again
        /// 170.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            int page = 1;
            int h = 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(1), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(2), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Controls.Add(AddTable(3), 0, page);
            page++;
            h = h + 35;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.Controls.Add(AddTable(5), 0, page);
            page++;
            h = h + 30;
            tableLayoutPanel1.RowCount = page;
            tableLayoutPanel1.Size = new Size(791, h);
        }

        /// <summary>
        /// Type 4 is only used inside the 507-wide map overlay, and its confirm button calls bzdt
        /// instead of returning.
        /// </summary>
        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel temp = new TableLayoutPanel();
            temp.Width = 791;
            temp.Margin = new Padding(0, 0, 0, 0);
            temp.Padding = new Padding(0, 0, 0, 0);
            temp.Dock = DockStyle.Fill;
            temp.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0)
            {
                temp.ColumnCount = 1;
                temp.Height = 35;
                temp.BackColor = Color.FromArgb(247, 247, 240);
                temp.Controls.Add(MyAdd.Addlabels("城市录入"), 0, 0);
            }
            else if (types == 1)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("所在省名:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("provinces", "", 120, 24, HorizontalAlignment.Left), 1, 0);
                temp.Controls.Add(MyAdd.AddTextBox("lists", "此处不选则为地级市", 120, 24, 3, TextBoxClick), 2, 0);
            }
            else if (types == 2)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("地图位置:", 270, 35), 0, 0);
                // Latitude sits in the left box and longitude in the right, matching the order
                // bzdt fills them.
                temp.Controls.Add(MyAdd.AddTextBox("lat", "", 120, 24, HorizontalAlignment.Left), 1, 0);
                temp.Controls.Add(MyAdd.AddTextBox("lng", "", 120, 24, HorizontalAlignment.Left), 2, 0);
            }
            else if (types == 3)
            {
                temp.ColumnCount = 3;
                temp.Height = 35;
                temp.Controls.Add(MyAdd.newlabel("城镇名称:", 270, 35), 0, 0);
                temp.Controls.Add(MyAdd.AddTextBox("name", "", 246, 24, HorizontalAlignment.Left), 1, 0);
            }
            else if (types == 4)
            {
                temp.Width = 507;
                temp.Height = 30;
                temp.ColumnCount = 2;
                temp.Controls.Add(MyAdd.Addlabel("", 225, 30), 0, 0);
                temp.Controls.Add(MyAdd.Addbutton("ret", "确定", 50, 25, 3, bzdt), 1, 0);
            }
            else
            {
                temp.ColumnCount = 4;
                temp.Height = 30;
                temp.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                temp.Controls.Add((Control)this.AcceptButton, 1, 0);
                temp.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                temp.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return temp;
        }

        /// <summary>
        /// Offers as parents only cities whose [city_list] is 0.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            if (((TextBox)sender).Name == "lists")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("list", "id", "city_name", Xmldata.XmlTable("cityes", "[city_list]=0"), new EventHandler(MyComboBox)));
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "list")
            {
                list = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }

        /// <summary>
        /// lng, lat and list are not checked; only name, province and the permission decide whether
        /// the insert runs.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            lng = Utils.Maths(MyAdd.Request("lng", tableLayoutPanel1));
            lat = Utils.Maths(MyAdd.Request("lat", tableLayoutPanel1));
            name = MyAdd.Request("name", tableLayoutPanel1);
            provinces = MyAdd.Request("provinces", tableLayoutPanel1);
            if (!Utils.isNull(name) && !Utils.isNull(provinces)&& Struser.strperm.city)
            {
                if (!DbInsert.Insertcityes(name, provinces, list, lng, lat))
                {
                    MessageBox.Show("信息保存失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！信息保存成功！");
                retClick(sender, e);
            }
            else
            {
                MessageBox.Show("省名和城镇名称不能为空，或者你没有权限添加此模块内容！");
            }
        }

        private void retClick(object sender, EventArgs e)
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
        /// Clearing first keeps repeated clicks from stacking browsers. The page URL is built from
        /// Utils.TechSupport and the current user's city latitude, longitude and namepy value as
        /// query parameters.
        /// </summary>
        private void bzClick(object sender, EventArgs e)
        {
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel2.Controls.Clear();
            tableLayoutPanel2.Controls.Add(MyAdd.AddWeb("webb", Utils.TechSupport + "/map/bzditu.aspx?conlat=" + Struser.City.lat + "&conlng=" + Struser.City.lng + "&city=" + Struser.City.namepy + "", 507, 360, false, true), 0, 0);
            tableLayoutPanel2.Controls.Add(AddTable(4), 0, 1);
        }

        /// <summary>
        /// Runs only when the page title matches the expected title. Otherwise nothing is copied,
        /// for example while the page is still loading, but the overlay is hidden either way.
        /// </summary>
        private void bzdt(object sender, EventArgs e)
        {
            if (((WebBrowser)MyAdd.ReqCon("webb", tableLayoutPanel2)).Document.Title == "地图标注")
            {
                // The DOM document's parentWindow is the page's script window. InvokeMember with
                // GetProperty reads its global lat and lng values through late binding, and
                // ToString puts them into the text boxes that subClick parses.
                IHTMLDocument2 hdoc = (IHTMLDocument2)((WebBrowser)MyAdd.ReqCon("webb", tableLayoutPanel2)).Document.DomDocument;
                IHTMLWindow2 win = (IHTMLWindow2)hdoc.parentWindow;
                Type type = win.GetType();
                object lat = type.InvokeMember("lat", BindingFlags.GetProperty, null, win, null);
                object lng = type.InvokeMember("lng", BindingFlags.GetProperty, null, win, null);
                MyAdd.ReqCon("lat", tableLayoutPanel1).Text = lat.ToString();
                MyAdd.ReqCon("lng", tableLayoutPanel1).Text = lng.ToString();
            }
            tableLayoutPanel2.Visible = false;
        }
    }
}
