namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Entry form for one customer of module 5 (购房, retypes 0) or 6 (租房, retypes 1). The
    /// customer belongs to the signed-in user, his store, district and city. modicustom and regbuy
    /// reuse this body for editing a stored customer.
    /// </summary>
    public class addcustom : Form
    {
        protected AddControl MyAdd = new AddControl();
        protected TableLayoutPanel tableLayoutPanel1;
        protected string name = "";
        protected string thisno = "";
        protected string address = "";
        protected string contact = "";
        protected string gender = "";
        protected string age = "";
        protected string workplace = "";
        protected string duty = "";
        protected string corner = "";
        protected string revenue = "";
        protected string family = "";
        protected string objective = "";
        protected string urgency = "";
        protected string payment = "";
        protected string notes = "";
        protected string caddres = "";
        protected string isestate = "";
        protected string isdecor = "";
        protected string protype = "";
        protected string surrou = "";
        protected string source = "";
        protected int area;
        protected int aread;
        protected int floor;
        protected int floord;
        protected int unit;
        protected int unitd;
        protected int price;
        protected int state;
        protected int retypes;
        protected int houtype;
        protected int userid;
        protected int stores;
        protected int film;
        protected int city;

        public addcustom()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the fields before any row is built. A new customer takes its kind from the module
        /// and its owner from the signed-in user; false means there is no record to show.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            this.retypes = (Utils.Module == 6) ? 1 : 0;
            this.userid = Utils.myid;
            this.stores = Struser.userinfo.stores;
            this.film = Struser.userinfo.filmer;
            this.city = Struser.userinfo.city;
            return true;
        }

        /// <summary>
        /// The AddTable types in display order; 99 is the button row.
        /// </summary>
        protected virtual int[] Rows
        {
            get { return new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 99 }; }
        }

        protected virtual string Title
        {
            get { return ((this.retypes == 1) ? "租房" : "购房") + "客源录入"; }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (!this.LoadRecord())
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            Lay(this, this.tableLayoutPanel1, this.AddTable, this.Rows);
        }

        /// <summary>
        /// Designer part shared by the forms of this set (addturnov, addtaskre, modisummar too):
        /// a white borderless 794×515 child at (25,104) holding one bordered outer panel at
        /// (1,1); Name and Text are the class name. Returns the outer panel.
        /// </summary>
        internal static TableLayoutPanel Frame(Form form, string name, EventHandler load)
        {
            TableLayoutPanel outer = new TableLayoutPanel();
            form.SuspendLayout();
            outer.BackColor = Color.White;
            outer.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            outer.ColumnCount = 1;
            outer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            outer.Location = new Point(1, 1);
            outer.Margin = new Padding(0);
            outer.Name = "tableLayoutPanel1";
            outer.RowCount = 1;
            outer.RowStyles.Add(new RowStyle(SizeType.Percent, 35f));
            outer.Size = new Size(790, 0x23);
            outer.TabIndex = 0;
            form.AutoScaleDimensions = new SizeF(6f, 12f);
            form.AutoScaleMode = AutoScaleMode.Font;
            form.BackColor = Color.White;
            form.ClientSize = new Size(0x31a, 0x203);
            form.Controls.Add(outer);
            form.FormBorderStyle = FormBorderStyle.None;
            form.Location = new Point(0x19, 0x68);
            form.Name = name;
            form.StartPosition = FormStartPosition.Manual;
            form.Text = name;
            form.Load += load;
            form.ResumeLayout(false);
            return outer;
        }

        /// <summary>
        /// Puts the title row AddTable(0) and then the given rows into the outer panel, one row
        /// style per row with its own height as weight, and sizes the panel to their sum. The
        /// accept button is the 保存 of the button row.
        /// </summary>
        internal static void Lay(Form form, TableLayoutPanel outer, Func<int, TableLayoutPanel> build, int[] rows)
        {
            outer.Controls.Add(build(0), 0, 0);
            int row = 1;
            int height = 0x23;
            foreach (int types in rows)
            {
                TableLayoutPanel panel = build(types);
                // Read before the add: a docked row shrinks to the outer panel's size when added.
                int h = panel.Height;
                outer.RowStyles.Add(new RowStyle(SizeType.Percent, h));
                outer.Controls.Add(panel, 0, row);
                row++;
                height += h;
            }
            outer.RowCount = row;
            outer.Size = new Size(0x317, height);
            form.AcceptButton = (IButtonControl)outer.Controls.Find("sub", true)[0];
        }

        /// <summary>
        /// The 35px title strip.
        /// </summary>
        internal static TableLayoutPanel TitleRow(string title)
        {
            TableLayoutPanel panel = NewRow(0x23);
            panel.BackColor = Color.FromArgb(0xf7, 0xf7, 240);
            panel.Controls.Add(new AddControl().Addlabels(title));
            return panel;
        }

        /// <summary>
        /// The 30px row with 保存 and 取消, after a spacer of the given width.
        /// </summary>
        internal static TableLayoutPanel ButtonRow(int left, MouseEventHandler sub, MouseEventHandler ret)
        {
            AddControl add = new AddControl();
            TableLayoutPanel panel = NewRow(30);
            panel.Controls.Add(add.Addlabel("", left, 30));
            panel.Controls.Add(add.Addbutton("sub", "保存", 50, 0x19, 3, sub));
            panel.Controls.Add(add.Addlabel("", 0x4b, 30));
            panel.Controls.Add(add.Addbutton("ret", "取消", 50, 0x19, 3, ret));
            return panel;
        }

        /// <summary>
        /// Shows the main window's three list panels again, reloads the page it showed and closes
        /// the form.
        /// </summary>
        internal static void Back(Form form)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            form.Controls.Clear();
            form.Dispose();
            form.Close();
        }

        /// <summary>
        /// A caption label of the given width and its box, added to the next free cells of a row.
        /// </summary>
        internal static void Cell(TableLayoutPanel panel, string caption, int width, Control box)
        {
            panel.Controls.Add(new AddControl().newlabel(caption, width, 30));
            panel.Controls.Add(box);
        }

        protected void Cell(TableLayoutPanel panel, string caption, Control box)
        {
            Cell(panel, caption, 70, box);
        }

        protected TextBox Box(string boxname, string text, int width)
        {
            return this.MyAdd.AddTextBox(boxname, text, width, 0x18, HorizontalAlignment.Left);
        }

        protected TextBox Pick(string boxname, string text)
        {
            return this.MyAdd.AddTextBox(boxname, text, 120, 0x18, 3, new MouseEventHandler(this.TextBoxClick));
        }

        /// <summary>
        /// A min~max pair such as 面积 80~120㎡.
        /// </summary>
        private void Range(TableLayoutPanel panel, string caption, string boxname, int low, int high, string unitname)
        {
            panel.Controls.Add(this.MyAdd.newlabel(caption, 70, 30));
            panel.Controls.Add(this.Box(boxname, low.ToString(), 50));
            panel.Controls.Add(this.MyAdd.Addlabel("~", 14, 30));
            panel.Controls.Add(this.Box(boxname + "d", high.ToString(), 50));
            panel.Controls.Add(this.MyAdd.Addlabel(unitname, 60, 30));
        }

        /// <summary>
        /// An empty row of the given height; cells added without a position fill its columns left
        /// to right.
        /// </summary>
        internal static TableLayoutPanel NewRow(int height)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Width = 0x317;
            panel.Height = height;
            panel.ColumnCount = 16;
            panel.RowCount = 1;
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Fill;
            panel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            return panel;
        }

        protected virtual TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = NewRow(30);
            switch (types)
            {
                case 0:
                    return TitleRow(this.Title);

                case 1:
                    this.Cell(panel, "客户姓名:", this.Box("name", this.name, 120));
                    this.Cell(panel, "客户编号:", this.Box("thisno", this.thisno, 120));
                    this.Cell(panel, "联系电话:", this.Box("contact", this.contact, 120));
                    this.Cell(panel, "客户性别:", this.Pick("genders", this.gender));
                    break;

                case 2:
                    this.Cell(panel, "客户年龄:", this.Box("age", this.age, 120));
                    this.Cell(panel, "工作单位:", this.Box("workplace", this.workplace, 120));
                    this.Cell(panel, "职务:", this.Box("duty", this.duty, 120));
                    this.Cell(panel, "收入情况:", this.Box("revenue", this.revenue, 120));
                    break;

                case 3:
                    this.Cell(panel, "家庭情况:", this.Box("family", this.family, 120));
                    this.Cell(panel, "需求目的:", this.Box("objective", this.objective, 120));
                    this.Cell(panel, "紧迫程度:", this.Box("urgency", this.urgency, 120));
                    this.Cell(panel, "客户来源:", this.Pick("sources", this.source));
                    break;

                case 4:
                    this.Cell(panel, "联系地址:", this.Box("address", this.address, 120));
                    this.Cell(panel, "需求类型:", this.Pick("houtypes", (this.houtype == 1) ? "商业" : "住房"));
                    this.Cell(panel, "物业类型:", this.Pick("protypes", this.protype));
                    this.Cell(panel, "装修要求:", this.Pick("isdecors", this.isdecor));
                    break;

                case 5:
                    this.Cell(panel, "意向地段:", this.Pick("caddress", this.caddres));
                    this.Cell(panel, "小区要求:", this.Box("isestate", this.isestate, 120));
                    this.Cell(panel, "周边配套:", this.Box("surrou", this.surrou, 120));
                    this.Cell(panel, "付款方式:", this.Pick("payments", this.payment));
                    break;

                case 6:
                    this.Range(panel, "面积:", "area", this.area, this.aread, "㎡");
                    this.Range(panel, "楼层:", "floor", this.floor, this.floord, "层");
                    this.Range(panel, "户型:", "unit", this.unit, this.unitd, "室");
                    break;

                case 7:
                    this.Cell(panel, "价格:", this.Box("price", this.price.ToString(), 120));
                    panel.Controls.Add(this.MyAdd.Addlabel((this.retypes == 1) ? "元/月以内" : "万元以内", 70, 30));
                    this.Cell(panel, "房龄要求:", this.Box("corner", this.corner, 120));
                    break;

                case 8:
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("备注说明:", 70, 120));
                    panel.Controls.Add(this.MyAdd.AddTextBox("notes", this.notes, 0x2c4, 0x6f));
                    break;

                default:
                    return ButtonRow(0x113, new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick));
            }
            return panel;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = Frame(this, "addcustom", new EventHandler(this.Form_Load));
        }

        /// <summary>
        /// The lists are the ones the search panel, the toolbars and the statistics already use,
        /// so a saved value matches their filters.
        /// </summary>
        private string[] Choices(string boxname)
        {
            switch (boxname)
            {
                case "genders":
                    return new string[] { "男", "女" };
                case "sources":
                    return new string[] { "互联网", "门店", "广告", "回头客", "熟人介绍", "其他" };
                case "houtypes":
                    return new string[] { "住房", "商业" };
                case "protypes":
                    return (this.houtype == 1) ? new string[] { "临大街门市", "临小街门市", "商铺", "写字楼", "其他" } : new string[] { "纯多层", "小高层", "电梯", "别墅", "其他" };
                case "isdecors":
                    return new string[] { "不限", "装修就行", "毛坯房", "简装房", "中档房", "精装房", "豪装房" };
                case "payments":
                    return (this.retypes == 1) ? new string[] { "协商", "月付", "季付", "半年付", "年付", "不限" } : new string[] { "一次付清", "可按揭", "分期", "不限" };
                case "states":
                    return (this.retypes == 1) ? new string[] { "未租", "停租", "他租", "已租" } : new string[] { "未购", "停购", "他购", "已购" };
            }
            return new string[0];
        }

        /// <summary>
        /// Opens the drop-down inside the clicked box; the combo is named after the field, the box
        /// name without its trailing "s".
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            string field = box.Name.Substring(0, box.Name.Length - 1);
            if (box.Name == "caddress")
            {
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, "film_name", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + Struser.userinfo.city), new EventHandler(this.MyComboBox)));
            }
            else
            {
                string[] texts = this.Choices(box.Name);
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, texts, texts, new EventHandler(this.MyComboBox)));
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            string text = combo.GetItemText(combo.SelectedItem);
            switch (combo.Name)
            {
                case "gender": this.gender = text; break;
                case "source": this.source = text; break;
                case "houtype": this.houtype = combo.SelectedIndex; break;
                case "protype": this.protype = text; break;
                case "isdecor": this.isdecor = text; break;
                case "caddres": this.caddres = text; break;
                case "payment": this.payment = text; break;
                case "state": this.state = combo.SelectedIndex; break;
            }
        }

        /// <summary>
        /// Returns to the main list and reloads the page it showed.
        /// </summary>
        protected virtual void retClick(object sender, EventArgs e)
        {
            Back(this);
        }

        /// <summary>
        /// Whether the signed-in user may save; a new customer needs the customer scope.
        /// </summary>
        protected virtual bool Allowed()
        {
            return Struser.strperm.custom > 0;
        }

        protected virtual int RecordId
        {
            get { return 0; }
        }

        /// <summary>
        /// The state a stored customer was loaded with; a new one starts at 0 (未购/未租).
        /// </summary>
        protected int oldstate;

        /// <summary>
        /// Inserts a new customer, or rewrites a stored one (RecordId) with the state it was loaded
        /// with and then moves it to the picked state through the status overload.
        /// </summary>
        private bool Save()
        {
            if (this.RecordId <= 0)
            {
                return DbInsert.Insertcustom(name, thisno, address, contact, gender, age, workplace, duty, corner, revenue, family, objective, urgency, payment, notes, caddres, isestate, isdecor, protype, surrou, source, area, aread, floor, floord, unit, unitd, price, state, retypes, houtype, userid, stores, film, city);
            }
            return DbUpdate.updatecustom(name, thisno, address, contact, gender, age, workplace, duty, corner, revenue, family, objective, urgency, payment, notes, caddres, isestate, isdecor, protype, surrou, source, area, aread, floor, floord, unit, unitd, price, oldstate, retypes, houtype, userid, stores, film, city, this.RecordId)
                && ((this.state == this.oldstate) || DbUpdate.updatecustom(this.state, this.RecordId));
        }

        /// <summary>
        /// Reads the typed boxes (picked values are already in their fields), refuses an empty
        /// name or phone and a phone that an open customer (state 0) other than this one already
        /// holds, then saves.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            this.name = this.MyAdd.Request("name", this.tableLayoutPanel1);
            this.thisno = this.MyAdd.Request("thisno", this.tableLayoutPanel1);
            this.contact = this.MyAdd.Request("contact", this.tableLayoutPanel1);
            this.age = this.MyAdd.Request("age", this.tableLayoutPanel1);
            this.workplace = this.MyAdd.Request("workplace", this.tableLayoutPanel1);
            this.duty = this.MyAdd.Request("duty", this.tableLayoutPanel1);
            this.revenue = this.MyAdd.Request("revenue", this.tableLayoutPanel1);
            this.family = this.MyAdd.Request("family", this.tableLayoutPanel1);
            this.objective = this.MyAdd.Request("objective", this.tableLayoutPanel1);
            this.urgency = this.MyAdd.Request("urgency", this.tableLayoutPanel1);
            this.address = this.MyAdd.Request("address", this.tableLayoutPanel1);
            this.isestate = this.MyAdd.Request("isestate", this.tableLayoutPanel1);
            this.surrou = this.MyAdd.Request("surrou", this.tableLayoutPanel1);
            this.corner = this.MyAdd.Request("corner", this.tableLayoutPanel1);
            this.notes = this.MyAdd.Request("notes", this.tableLayoutPanel1);
            this.area = Utils.Maths(this.MyAdd.Request("area", this.tableLayoutPanel1));
            this.aread = Utils.Maths(this.MyAdd.Request("aread", this.tableLayoutPanel1));
            this.floor = Utils.Maths(this.MyAdd.Request("floor", this.tableLayoutPanel1));
            this.floord = Utils.Maths(this.MyAdd.Request("floord", this.tableLayoutPanel1));
            this.unit = Utils.Maths(this.MyAdd.Request("unit", this.tableLayoutPanel1));
            this.unitd = Utils.Maths(this.MyAdd.Request("unitd", this.tableLayoutPanel1));
            this.price = Utils.Maths(this.MyAdd.Request("price", this.tableLayoutPanel1));
            if (Utils.isNull(this.name) || Utils.isNull(this.contact) || !this.Allowed())
            {
                MessageBox.Show("客户姓名、联系电话不能为空！或者您的权限不足！");
                return;
            }
            if (Xmldata.XmlNumber("custom", "[custom_contact] like '%" + this.contact.Replace("'", "''") + "%' and [custom_state]=0 and [id]<>" + this.RecordId) > 0)
            {
                MessageBox.Show("该联系电话的客户已经存在！");
                return;
            }
            if (!this.Save())
            {
                MessageBox.Show("保存客源失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存客源成功！");
            this.retClick(sender, e);
        }
    }
}
