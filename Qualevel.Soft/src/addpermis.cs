namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless window for creating one permission role. It lays out one row per module and
    /// gathers the chosen rights into int fields as controls report changes. On save it inserts the
    /// role unless one with the same name and level is already stored.
    /// </summary>
    public class addpermis : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each right is an int that starts at 0 and keeps that value until RadClick or MyComboBox
        /// sees its control, or subClick reads it from the panel. All of them are passed to
        /// Insertpermis as they stand. A right whose handler never fires is saved as 0.
        /// </summary>
        private int level;
        private int hsmodi;
        private int hsdel;
        private int hsresprice;
        private int hsckadd;
        private int hsckcon;
        private int hscktel;
        private int hsviews;
        private int hrmodi;
        private int hrdel;
        private int hrresprice;
        private int hrckadd;
        private int hrckcon;
        private int hrcktel;
        private int hrviews;
        private int rsmodi;
        private int rsdel;
        private int rsresprice;
        private int rsckadd;
        private int rsckcon;
        private int rscktel;
        private int rsviews;
        private int rrmodi;
        private int rrdel;
        private int rrresprice;
        private int rrckadd;
        private int rrckcon;
        private int rrcktel;
        private int rrviews;
        private int houtrans;
        private int houhas;
        private int hasmodi;
        private int housus;
        private int susmodi;
        private int susdel;
        private int commen;
        private int modirecord;
        private int delimg;
        private int cusmodi;
        private int cusdel;
        private int custrans;
        private int custom;
        private int config;
        private int admins;
        private int adminsmodi;
        private int adminsdel;
        private int announ;
        private int announmodi;
        private int announdel;
        private int estate;
        private int estateadd;
        private int estatemodi;
        private int estatedel;
        private int linker;
        private int linkermodi;
        private int linkerdel;
        private int guests;
        private int guestsmodi;
        private int guestsdel;
        private int stores;
        private int storesmodi;
        private int storesdel;
        private int newsli;
        private int newslimodi;
        private int newslidel;
        private int newart;
        private int newartmodi;
        private int newartdel;
        private int turnov;
        private int turnovmodi;
        private int turnovdel;
        private int upfile;
        private int databackup;
        private int password;
        private int print;
        private int perm;
        private int permadd;
        private int permmodi;
        private int permdel;
        private int taskem;
        private int taskemadd;
        private int taskemmodi;
        private int taskemdel;
        private int task;
        private int summar;
        private int houlic;
        private int talent;
        private int talentmodi;
        private int talentdel;
        private int taskre;
        private int taskredel;
        private int trends;
        private int trendsdel;
        private int disummar;
        private int summarsdel;
        private int templa;
        private int templamodi;
        private int templadel;
        private int city;
        private int citymodi;
        private int citydel;
        private int organi;
        private int organimodi;
        private int organidel;
        private int blackl;
        private int blacklmodi;
        private int blackldel;
        private int sqlot;
        private int cushas;
        private int cusus;
        private int cusin;
        private int filmer;
        private int filmermodi;
        private int filmerdel;
        private int positi;
        private int positimodi;
        private int positidel;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// MyAdd builds the header, labels and button. subClick reads the entered values back
        /// through its Request by passing a key and the panel holding the inputs.
        /// </summary>
        private Qualevel.MyForm.AddControl MyAdd = new Qualevel.MyForm.AddControl();
        private Qualevel.MyForm.FormUi fu = new Qualevel.MyForm.FormUi();
        private string name = "";

        public addpermis()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the layout in code: a header, a two-column table (label, block of inputs) with
        /// one row per module, and a button strip under it. row is the index of the row being
        /// filled. k is the table height in pixels accumulated so far, and it sets the table size
        /// and the strip position at the end.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            base.Controls.Add(this.MyAdd.Addtable("权限设置录入", 0x305, 0x23));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("权限名称:", 30), 0, 0);
            // Every block gets the same four handlers. RadClick and MyComboBox tell controls apart
            // only by Name, so control names inside any block must match the field names tested
            // there. The number passed in does not follow the on-screen order; for example, 0x18
            // comes before 10.
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, 0);
            int row = 1;
            // k starts at 30 for the name row, row 0, whose style comes from InitializeComponent.
            // Each later block adds its row's height to k before adding that row.
            int k = 30;
            // Row heights use SizeType.Percent, which works as a relative weight between rows.
            // Because the panel is later sized to the total k, each row comes out at about its
            // weight in pixels. Change a row's style and its k increment together, or the rows
            // stretch or shrink.
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("权限等级:", 30), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(1, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 0xd1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("住房出售:", 210), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(2, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 210;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("住房出租:", 210), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(3, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 210;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("商业出售:", 210), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(4, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 210;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("商业出租:", 210), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(5, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 300;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 300f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("房源综合:", 300), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(6, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 210;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("客源管理:", 210), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(7, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("城市设置:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x18, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("片区管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x1c, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 120;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("楼盘字典:", 120), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(10, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("组织部门:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x19, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("部门职务:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x1d, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 120;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("权限管理:", 120), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x11, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("门店管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(13, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("员工管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(8, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 120;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("全局任务:", 120), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x12, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("合同管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x10, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("每日任务:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x15, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 60;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("人员考勤:", 60), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x16, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("工作总结:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x13, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("公告管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(9, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("友链管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(11, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("留言管理:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(12, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("新闻类别:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(14, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("新闻内容:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(15, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("招聘:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(20, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("网站模板:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x17, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 90;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("中介名单:", 90), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x1a, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            row++;
            k += 180;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 170f));
            this.tableLayoutPanel1.Controls.Add(this.MyAdd.Addtable("其他管理:", 180), 0, row);
            this.tableLayoutPanel1.Controls.Add(this.fu.AddTable(0x1b, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 1, row);
            // Adding up the increments gives k = 3509: 30 for the name row, 209, four rows of 210,
            // one of 300, three of 120, one of 60, one of 180 and seventeen of 90. The table
            // becomes 770 x 3509. With AutoScroll on, the form scrolls it inside its 794 x 515
            // client area.
            this.tableLayoutPanel1.RowCount = row;
            this.tableLayoutPanel1.Size = new Size(770, k);
            // The button strip is placed 34 px below the table's height. The table itself starts
            // at y = 35, so with k = 3509 the strip lands at y = 3543.
            this.tableLayoutPanel2.Location = new Point(3, k + 0x22);
            this.tableLayoutPanel2.Controls.Add(this.fu.AddTable(0x23, new EventHandler(this.RadClick), new EventHandler(this.MyComboBox), new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick)), 0, 0);
            // The strip's 保存 (the first of its two "sub" buttons) is the form's accept button, so
            // the Enter key activates it.
            base.AcceptButton = (IButtonControl)this.tableLayoutPanel2.Controls.Find("sub", true)[0];
        }

        private void RadClick(object sender, EventArgs e)
        {
            // Only a checked button writes its value. A radio in the same group that is being
            // cleared may raise the same event, and without this test it would overwrite the
            // choice with its own caption.
            if (((RadioButton) sender).Checked)
            {
                // The stored value comes from the button's caption through Strtext.BooltoInt, so
                // changing a caption changes what is saved. Names are compared exactly and
                // case-sensitively, and each must equal the field it sets. A button whose name
                // appears nowhere here changes nothing. The checks are independent, so one name
                // could set several fields if listed twice.
                if (((RadioButton) sender).Name == "hsmodi")
                {
                    this.hsmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hsdel")
                {
                    this.hsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hsresprice")
                {
                    this.hsresprice = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hrmodi")
                {
                    this.hrmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hrdel")
                {
                    this.hrdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hrresprice")
                {
                    this.hrresprice = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rsmodi")
                {
                    this.rsmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rsdel")
                {
                    this.rsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rsresprice")
                {
                    this.rsresprice = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rrmodi")
                {
                    this.rrmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rrdel")
                {
                    this.rrdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "rrresprice")
                {
                    this.rrresprice = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "houtrans")
                {
                    this.houtrans = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "houhas")
                {
                    this.houhas = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "hasmodi")
                {
                    this.hasmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "housus")
                {
                    this.housus = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "susmodi")
                {
                    this.susmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "susdel")
                {
                    this.susdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "commen")
                {
                    this.commen = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "modirecord")
                {
                    this.modirecord = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "delimg")
                {
                    this.delimg = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "cusmodi")
                {
                    this.cusmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "cusdel")
                {
                    this.cusdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "custrans")
                {
                    this.custrans = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "config")
                {
                    this.config = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "adminsmodi")
                {
                    this.adminsmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "adminsdel")
                {
                    this.adminsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "announ")
                {
                    this.announ = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "announmodi")
                {
                    this.announmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "announdel")
                {
                    this.announdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "estate")
                {
                    this.estate = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "estateadd")
                {
                    this.estateadd = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "estatemodi")
                {
                    this.estatemodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "estatedel")
                {
                    this.estatedel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "linker")
                {
                    this.linker = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "linkermodi")
                {
                    this.linkermodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "linkerdel")
                {
                    this.linkerdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "guests")
                {
                    this.guests = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "guestsmodi")
                {
                    this.guestsmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "guestsdel")
                {
                    this.guestsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "stores")
                {
                    this.stores = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "storesmodi")
                {
                    this.storesmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "storesdel")
                {
                    this.storesdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newsli")
                {
                    this.newsli = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newslimodi")
                {
                    this.newslimodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newslidel")
                {
                    this.newslidel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newart")
                {
                    this.newart = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newartmodi")
                {
                    this.newartmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "newartdel")
                {
                    this.newartdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "turnovdel")
                {
                    this.turnovdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "upfile")
                {
                    this.upfile = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "databackup")
                {
                    this.databackup = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "password")
                {
                    this.password = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "print")
                {
                    this.print = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "perm")
                {
                    this.perm = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "permadd")
                {
                    this.permadd = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "permmodi")
                {
                    this.permmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "permdel")
                {
                    this.permdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "taskem")
                {
                    this.taskem = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "taskemadd")
                {
                    this.taskemadd = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "taskemmodi")
                {
                    this.taskemmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "taskemdel")
                {
                    this.taskemdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "houlic")
                {
                    this.houlic = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "talent")
                {
                    this.talent = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "talentmodi")
                {
                    this.talentmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "talentdel")
                {
                    this.talentdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "taskredel")
                {
                    this.taskredel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "trendsdel")
                {
                    this.trendsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "summarsdel")
                {
                    this.summarsdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "templa")
                {
                    this.templa = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "templamodi")
                {
                    this.templamodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "templadel")
                {
                    this.templadel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "city")
                {
                    this.city = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "citymodi")
                {
                    this.citymodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "citydel")
                {
                    this.citydel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "organi")
                {
                    this.organi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "organimodi")
                {
                    this.organimodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "organidel")
                {
                    this.organidel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "blackl")
                {
                    this.blackl = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "blacklmodi")
                {
                    this.blacklmodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "blackldel")
                {
                    this.blackldel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "sqlot")
                {
                    this.sqlot = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "cushas")
                {
                    this.cushas = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "cusus")
                {
                    this.cusus = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "cusin")
                {
                    this.cusin = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "filmer")
                {
                    this.filmer = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "filmermodi")
                {
                    this.filmermodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "filmerdel")
                {
                    this.filmerdel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "positi")
                {
                    this.positi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "positimodi")
                {
                    this.positimodi = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
                if (((RadioButton) sender).Name == "positidel")
                {
                    this.positidel = Strtext.BooltoInt(((RadioButton) sender).Text);
                }
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            // Each combo box must hold ComValue items and have one selected when this fires, since
            // the casts rely on both. The selectValue string is turned into an int by Utils.Maths.
            // Only the names tested here are tracked, and any other combo box is ignored.
            if (((ComboBox) sender).Name == "admins")
            {
                this.admins = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hsckadd")
            {
                this.hsckadd = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hsckcon")
            {
                this.hsckcon = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hscktel")
            {
                this.hscktel = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hrckadd")
            {
                this.hrckadd = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hrckcon")
            {
                this.hrckcon = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "hrcktel")
            {
                this.hrcktel = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rsckadd")
            {
                this.rsckadd = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rsckcon")
            {
                this.rsckcon = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rscktel")
            {
                this.rscktel = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rrckadd")
            {
                this.rrckadd = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rrckcon")
            {
                this.rrckcon = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "rrcktel")
            {
                this.rrcktel = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "custom")
            {
                this.custom = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "task")
            {
                this.task = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "summar")
            {
                this.summar = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "taskre")
            {
                this.taskre = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "trends")
            {
                this.trends = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "disummar")
            {
                this.disummar = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "turnov")
            {
                this.turnov = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
            if (((ComboBox) sender).Name == "turnovmodi")
            {
                this.turnovmodi = Utils.Maths(((ComValue) ((ComboBox) sender).SelectedItem).selectValue);
            }
        }

        /// <summary>
        /// Returns to the role list. It re-shows three panels of main.MyPar, reloads that list
        /// through permis with Utils.MyTypes, Utils.Twosel and Utils.Mypage, then clears and
        /// disposes this form. subClick also calls it after a successful save, so a change here
        /// also changes what happens after saving.
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.permis(Utils.MyTypes, Utils.Twosel, Utils.Mypage);
            this.Controls.Clear();
            base.Dispose();
            base.Close();
        }

        private void subClick(object sender, EventArgs e)
        {
            // The name, the level, and hsviews, hrviews, rsviews and rrviews are read from the
            // panel at save time instead of being tracked by RadClick or MyComboBox. These six
            // therefore reflect what is on screen at the moment of saving.
            this.name = this.MyAdd.Request("name", this.tableLayoutPanel1);
            this.level = Utils.Maths(this.MyAdd.Request("level", this.tableLayoutPanel1));
            this.hsviews = Utils.Maths(this.MyAdd.Request("hsviews", this.tableLayoutPanel1));
            this.hrviews = Utils.Maths(this.MyAdd.Request("hrviews", this.tableLayoutPanel1));
            this.rsviews = Utils.Maths(this.MyAdd.Request("rsviews", this.tableLayoutPanel1));
            this.rrviews = Utils.Maths(this.MyAdd.Request("rrviews", this.tableLayoutPanel1));
            // Three gates must all hold: a non-blank name, non-blank level text, and the perm
            // right of the signed-in user. The level test runs on the raw text from Request, not
            // on the number parsed a few lines above.
            if ((!Utils.isNull(this.name) && !Utils.isNull(this.MyAdd.Request("level", this.tableLayoutPanel1))) && Struser.strperm.perm)
            {
                // Saves only when no stored role has this exact name and level. The name goes
                // inside a quoted literal, so each single quote is doubled: O'Neil becomes
                // 'O''Neil'. The level is an int and goes in unquoted, giving a filter like
                // [permis_name]='Sales' and [permis_level]=3.
                if (Xmldata.XmlNumber("permis", string.Concat(new object[] { "[permis_name]='", (this.name ?? "").Replace("'", "''"), "' and [permis_level]=", this.level })) <= 0)
                {
                    // Arguments reach Insertpermis by position, and every one after the name is an
                    // int. A swapped or dropped entry still compiles and hands a right to the
                    // wrong parameter. The order here is not the field declaration order: task
                    // comes right after turnovdel and summar after taskemdel. When editing, follow
                    // the parameter list of Insertpermis, not the fields of this class.
                    if (!DbInsert.Insertpermis(this.name, this.level, this.hsmodi, this.hsdel, this.hsresprice, this.hsckadd, this.hsckcon, this.hscktel, this.hsviews, this.hrmodi, this.hrdel, this.hrresprice, this.hrckadd, this.hrckcon, this.hrcktel, this.hrviews, this.rsmodi, this.rsdel, this.rsresprice, this.rsckadd, this.rsckcon, this.rscktel, this.rsviews, this.rrmodi, this.rrdel, this.rrresprice, this.rrckadd, this.rrckcon, this.rrcktel, this.rrviews, this.houtrans, this.houhas, this.hasmodi, this.housus, this.susmodi, this.susdel, this.commen, this.modirecord, this.delimg, this.cusmodi, this.cusdel, this.custrans, this.custom, this.config, this.admins, this.adminsmodi, this.adminsdel, this.announ, this.announmodi, this.announdel, this.estate, this.estateadd, this.estatemodi, this.estatedel, this.linker, this.linkermodi, this.linkerdel, this.guests, this.guestsmodi, this.guestsdel, this.stores, this.storesmodi, this.storesdel, this.newsli, this.newslimodi, this.newslidel, this.newart, this.newartmodi, this.newartdel, this.turnov, this.turnovmodi, this.turnovdel, this.task, this.upfile, this.databackup, this.password, this.print, this.perm, this.permadd, this.permmodi, this.permdel, this.taskem, this.taskemadd, this.taskemmodi, this.taskemdel, this.summar, this.houlic, this.talent, this.talentmodi, this.talentdel, this.taskre, this.taskredel, this.trends, this.trendsdel, this.disummar, this.summarsdel, this.templa, this.templamodi, this.templadel, this.city, this.citymodi, this.citydel, this.organi, this.organimodi, this.organidel, this.blackl, this.blacklmodi, this.blackldel, this.sqlot, this.cushas, this.cusus, this.cusin, this.filmer, this.filmermodi, this.filmerdel, this.positi, this.positimodi, this.positidel))
                    {
                        // On failure the form stays open with everything entered, so the operator
                        // can retry without re-entering the rights.
                        MessageBox.Show("保存权限失败！请检查服务器状态！");
                    }
                    else
                    {
                        MessageBox.Show("恭喜！保存权限成功！");
                        // After a successful save the form goes back to the list and disposes
                        // itself, so the same role cannot be submitted twice from this window.
                        this.retClick(sender, e);
                    }
                    // Returning after either outcome keeps the fallback messages below from
                    // appearing on top of the result.
                    return;
                }
            }
            // Reached when a gate failed or when a role with this name and level already exists.
            // The same count is run again only to choose the message. Every case that is not a
            // duplicate gets the combined message about blank input or missing rights.
            if (Xmldata.XmlNumber("permis", string.Concat(new object[] { "[permis_name]='", (this.name ?? "").Replace("'", "''"), "' and [permis_level]=", this.level })) > 0)
            {
                MessageBox.Show("权限有重复！");
            }
            else
            {
                MessageBox.Show("权限名称、等级不能为空,或者你的权限不够！");
            }
        }

        /// <summary>
        /// Designer-generated components are disposed only on the disposing path. The finalizer
        /// path leaves other managed objects alone, as the standard pattern requires.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel1.Size and tableLayoutPanel2.Location set here hold only until Form_Load
        /// replaces them after all rows exist. The second column is fixed at 702 px in a 770 px
        /// table, which leaves 68 px for the label column. Its Percent weight has no effect because
        /// it is the only percent column. Manual start position and no border let the form sit at a
        /// fixed spot.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 702f));
            this.tableLayoutPanel1.Location = new Point(3, 35);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            this.tableLayoutPanel1.Size = new Size(770, 30);
            this.tableLayoutPanel1.TabIndex = 1;
            this.tableLayoutPanel2.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 190f));
            this.tableLayoutPanel2.Location = new Point(3, 174);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 32f));
            this.tableLayoutPanel2.Size = new Size(770, 32);
            this.tableLayoutPanel2.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            base.ClientSize = new Size(794, 515);
            base.Controls.Add(this.tableLayoutPanel2);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(25, 104);
            base.Name = "addpermis";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "addpermis";
            base.Load += new EventHandler(this.Form_Load);
            base.ResumeLayout(false);
        }
    }
}
