/*
 * Lays out, reads and saves one contract form, and lets a subclass reuse it for a stored contract
 * through its virtual members. Form_Load first calls LoadRecord, then gives AddTable and Rows to
 * addcustom.Lay; typed boxes show the fields, and picker boxes open a combo when clicked.
 * TextBoxClick builds each combo, and MyComboBox sends share-staff picks into users and every
 * other pick to Picked, so status, houtype, pressuser and the share staff are never read from
 * boxes. subClick reads the typed boxes, works out the owed amounts and the listing and customer
 * ids, and checks Allowed. Save then inserts when RecordId is 0 or less and updates otherwise.
 */
namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 合同录入 (module 17): one contract with the columns the turnov table holds — the signing
    /// salesman and up to five staff with their share, the house and its owner, the customer, and
    /// for both sides the amount due, paid and owed (owed = due - paid). The listing and the
    /// customer are found by their numbers. moditurnov reuses this body for a stored contract.
    /// </summary>
    public class addturnov : Form
    {
        /// <summary>
        /// MyAdd.Request in subClick finds each box again by the name AddTable gave it.
        /// </summary>
        protected AddControl MyAdd = new AddControl();
        protected TableLayoutPanel tableLayoutPanel1;
        protected string thisno = "";
        protected string types = "";
        protected string trading = "";
        protected string update = DateTime.Today.ToString("yyyy-MM-dd");
        protected string way = "";
        protected string price = "";
        protected string allprice = "";
        protected string houseno = "";
        protected string haddress = "";
        protected string harea = "";
        protected string hprono = "";
        protected string ownname = "";
        protected string ownagent = "";
        protected string ownidno = "";
        protected string ownagentidno = "";
        protected string ownadd = "";
        protected string owntel = "";
        protected string ownagentel = "";
        protected string customno = "";
        protected string cusname = "";
        protected string cusagent = "";
        protected string cusidno = "";
        protected string cusagentidno = "";
        protected string cusbirth = "";
        protected string custel = "";
        protected string cusagentel = "";
        /// <summary>
        /// Staff, district, store and city are taken from the signed-in user when the form is
        /// built, and nothing in this class assigns them again.
        /// </summary>
        protected int staff = Utils.myid;
        protected int film = Struser.userinfo.filmer;
        protected int stores = Struser.userinfo.stores;
        protected int city = Struser.userinfo.city;
        /// <summary>
        /// The signing salesman defaults to the signed-in user until the pressusers picker is used.
        /// </summary>
        protected int pressuser = Utils.myid;
        protected int status;
        protected int houtype;
        /// <summary>
        /// The listing and customer ids are found from houseno and customno in subClick; each is 0
        /// when its number is empty or matches no row.
        /// </summary>
        protected int house;
        protected int custom;
        protected decimal ownshouldint;
        protected decimal owninterm;
        /// <summary>
        /// The owed amounts are not typed: AddTable shows them as labels, and subClick recomputes
        /// them as due minus paid.
        /// </summary>
        protected decimal ownarrears;
        protected decimal cusshouldint;
        protected decimal cusinterm;
        protected decimal cusarrears;
        /// <summary>
        /// The five share slots a to e: staff id, what he helped with, share in percent.
        /// </summary>
        protected int[] users = new int[5];
        /// <summary>
        /// helps[i] and ratios[i] pair with users[i]; slot i is row 10+i, with boxes named help0 to
        /// help4 and ratio0 to ratio4.
        /// </summary>
        protected string[] helps = new string[] { "", "", "", "", "" };
        protected decimal[] ratios = new decimal[5];

        /// <summary>
        /// Captions of the progress kinds (progre_around 0-3) moditurnov records.
        /// </summary>
        protected static readonly string[] Arounds = new string[] { "办理进度", "业主付款", "客户付款", "业绩分成" };

        public addturnov()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The stored contract's id, 0 for a new one.
        /// </summary>
        protected virtual int RecordId
        {
            // Any value above 0 makes AddTable lock the number boxes and makes Save update instead
            // of insert.
            get { return 0; }
        }

        /// <summary>
        /// Form_Load calls this before layout; false shows a not-found message and goes back
        /// without building any rows. A new contract has nothing to load.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        protected virtual int[] Rows
        {
            // Row 99 matches no case in AddTable and becomes the button row.
            get { return new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 99 }; }
        }

        protected virtual string Title
        {
            // The caption shown in AddTable's title row.
            get { return "合同录入"; }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Loading runs first so that AddTable builds its boxes from the loaded fields.
            if (!this.LoadRecord())
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            addcustom.Lay(this, this.tableLayoutPanel1, this.AddTable, this.Rows);
        }

        /// <summary>
        /// A typed box; numbers of a stored contract cannot change (updateturnov does not write
        /// them), so those boxes are read-only there.
        /// </summary>
        protected TextBox Box(string boxname, string text, bool fixd)
        {
            TextBox box = this.MyAdd.AddTextBox(boxname, text, 120, 0x18, HorizontalAlignment.Left);
            // ReadOnly only blocks typing; subClick still reads the box back.
            box.ReadOnly = fixd;
            return box;
        }

        protected TextBox Box(string boxname, string text)
        {
            return this.Box(boxname, text, false);
        }

        private TextBox Pick(string boxname, string text)
        {
            return this.MyAdd.AddTextBox(boxname, text, 120, 0x18, 3, new MouseEventHandler(this.TextBoxClick));
        }

        private void Cell(TableLayoutPanel panel, string caption, Control box)
        {
            // Every caption here gets the same width of 70, which keeps the four-column rows
            // aligned.
            addcustom.Cell(panel, caption, 70, box);
        }

        protected virtual TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = addcustom.NewRow(30);
            // For a stored contract this locks the houseno, hprono and customno boxes.
            bool stored = this.RecordId > 0;
            switch (types)
            {
                case 0:
                    return addcustom.TitleRow(this.Title);

                case 1:
                    this.Cell(panel, "合同编号:", this.Box("thisno", this.thisno));
                    this.Cell(panel, "合同类型:", this.Box("types", this.types));
                    this.Cell(panel, "签约时间:", this.Box("update", this.update));
                    // A picker box shows the current value as text; the value itself changes only
                    // through MyComboBox.
                    this.Cell(panel, "合同状态:", this.Pick("statuss", Strtext.statustr(this.status)));
                    break;

                case 2:
                    this.Cell(panel, "业务员:", this.Pick("pressusers", Struser.username(this.pressuser)));
                    this.Cell(panel, "交易方式:", this.Box("trading", this.trading));
                    this.Cell(panel, "付款方式:", this.Box("way", this.way));
                    this.Cell(panel, "房源类型:", this.Pick("houtypes", (this.houtype == 1) ? "商业" : "住房"));
                    break;

                case 3:
                    this.Cell(panel, "房源编号:", this.Box("houseno", this.houseno, stored));
                    this.Cell(panel, "产权证号:", this.Box("hprono", this.hprono, stored));
                    this.Cell(panel, "成交单价:", this.Box("price", this.price));
                    this.Cell(panel, "成交总价:", this.Box("allprice", this.allprice));
                    break;

                case 4:
                    this.Cell(panel, "房源地址:", this.Box("haddress", this.haddress));
                    this.Cell(panel, "房源面积:", this.Box("harea", this.harea));
                    this.Cell(panel, "业主姓名:", this.Box("ownname", this.ownname));
                    this.Cell(panel, "业主电话:", this.Box("owntel", this.owntel));
                    break;

                case 5:
                    this.Cell(panel, "业主证件:", this.Box("ownidno", this.ownidno));
                    this.Cell(panel, "业主住址:", this.Box("ownadd", this.ownadd));
                    this.Cell(panel, "业主代理:", this.Box("ownagent", this.ownagent));
                    this.Cell(panel, "代理证件:", this.Box("ownagentidno", this.ownagentidno));
                    break;

                case 6:
                    this.Cell(panel, "代理电话:", this.Box("ownagentel", this.ownagentel));
                    this.Cell(panel, "业主应付:", this.Box("ownshouldint", this.ownshouldint.ToString()));
                    this.Cell(panel, "业主已付:", this.Box("owninterm", this.owninterm.ToString()));
                    // A label rather than a box, so Request cannot read it back; the owed amount
                    // is recalculated on save.
                    this.Cell(panel, "业主欠款:", this.MyAdd.Addlabel(this.ownarrears.ToString(), 120, 30));
                    break;

                case 7:
                    this.Cell(panel, "客户编号:", this.Box("customno", this.customno, stored));
                    this.Cell(panel, "客户姓名:", this.Box("cusname", this.cusname));
                    this.Cell(panel, "客户电话:", this.Box("custel", this.custel));
                    this.Cell(panel, "客户证件:", this.Box("cusidno", this.cusidno));
                    break;

                case 8:
                    this.Cell(panel, "客户生日:", this.Box("cusbirth", this.cusbirth));
                    this.Cell(panel, "客户代理:", this.Box("cusagent", this.cusagent));
                    this.Cell(panel, "代理证件:", this.Box("cusagentidno", this.cusagentidno));
                    this.Cell(panel, "代理电话:", this.Box("cusagentel", this.cusagentel));
                    break;

                case 9:
                    this.Cell(panel, "客户应付:", this.Box("cusshouldint", this.cusshouldint.ToString()));
                    this.Cell(panel, "客户已付:", this.Box("cusinterm", this.cusinterm.ToString()));
                    this.Cell(panel, "客户欠款:", this.MyAdd.Addlabel(this.cusarrears.ToString(), 120, 30));
                    break;

                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    // Rows 10 to 14 map to share slots 0 to 4: row 12 gives i=2 and the boxes
                    // user2s, help2 and ratio2.
                    int i = types - 10;
                    this.Cell(panel, "分成人员:", this.Pick("user" + i + "s", Struser.username(this.users[i])));
                    this.Cell(panel, "协助内容:", this.Box("help" + i, this.helps[i]));
                    this.Cell(panel, "分成比例:", this.Box("ratio" + i, this.ratios[i].ToString()));
                    panel.Controls.Add(this.MyAdd.Addlabel("%", 30, 30));
                    break;

                default:
                    return addcustom.ButtonRow(0x113, new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick));
            }
            return panel;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = addcustom.Frame(this, "addturnov", new EventHandler(this.Form_Load));
        }

        /// <summary>
        /// Staff pickers (the salesman and the five share slots, also moditurnov's progress row)
        /// list staff at work or on leave; the combo is named after the box without its last
        /// letter.
        /// </summary>
        protected void TextBoxClick(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // The combo's name is the box's name minus its last letter: statuss becomes status,
            // houtypes becomes houtype, pressusers becomes pressuser, and user3s becomes user3.
            string field = box.Name.Substring(0, box.Name.Length - 1);
            if (box.Name == "statuss")
            {
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, new string[] { "0", "1" }, new string[] { Strtext.statustr(0), Strtext.statustr(1) }, new EventHandler(this.MyComboBox)));
            }
            else if (box.Name == "houtypes")
            {
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, new string[] { "0", "1" }, new string[] { "住房", "商业" }, new EventHandler(this.MyComboBox)));
            }
            else if (box.Name == "arounds")
            {
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, new string[] { "0", "1", "2", "3" }, Arounds, new EventHandler(this.MyComboBox)));
            }
            else
            {
                // Any box not named above, the salesman and share pickers included, gets the staff
                // list with no scope filter.
                box.Controls.Add(this.MyAdd.AddComboBoxs(field, "id", "myadm_myname", Xmldata.XmlTable("admins", "[myadm_state]=3 or [myadm_state]=0"), new EventHandler(this.MyComboBox)));
            }
        }

        /// <summary>
        /// Every combo holds a number: a staff id (SelectedValue of the admins list) or the value
        /// of a fixed list.
        /// </summary>
        private void MyComboBox(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // The fixed lists hold ComValue items whose selectValue is used; the staff list gives
            // the id through SelectedValue.
            int value = Utils.Maths((combo.SelectedItem is ComValue) ? ((ComValue)combo.SelectedItem).selectValue : combo.SelectedValue.ToString());
            // pressuser does not start with user, so only the share combos user0 to user4 take
            // this branch.
            if (combo.Name.StartsWith("user"))
            {
                // The slot index is whatever Utils.Maths returns for the whole combo name, such as
                // user3.
                this.users[Utils.Maths(combo.Name)] = value;
                return;
            }
            // Every other combo, around included, goes to Picked, which a subclass can override.
            this.Picked(combo.Name, value);
        }

        protected virtual void Picked(string field, int value)
        {
            // The base handles only status, houtype and pressuser; any other name, such as around,
            // is ignored here.
            if (field == "status")
            {
                this.status = value;
            }
            else if (field == "houtype")
            {
                this.houtype = value;
            }
            else if (field == "pressuser")
            {
                this.pressuser = value;
            }
        }

        protected void retClick(object sender, EventArgs e)
        {
            addcustom.Back(this);
        }

        /// <summary>
        /// Whether the signed-in user may save; a new contract needs the contract scope.
        /// </summary>
        protected virtual bool Allowed()
        {
            // A contract scope (strperm.turnov) of 0 or less refuses the save.
            return Struser.strperm.turnov > 0;
        }

        /// <summary>
        /// The id of the listing or customer whose number column holds the typed number, 0 when
        /// none is typed or found.
        /// </summary>
        private static int Numid(string table, string column, string no)
        {
            // An empty number gives 0 without running a query.
            if (Utils.isNull(no))
            {
                return 0;
            }
            // Single quotes in the number are doubled so it stays inside the quoted filter: A'1
            // becomes [retail_thisno]='A''1'.
            DataTable dt = Xmldata.XmlTable(table, "[" + column + "]='" + no.Replace("'", "''") + "'");
            // If several rows share the number, only the first row's id is used.
            return (dt.Rows.Count > 0) ? Utils.Maths(dt.Rows[0]["id"].ToString()) : 0;
        }

        private bool Save()
        {
            // The insert writes the city, hprono, houseno and customno. The update call passes
            // none of these four and names the row by RecordId instead.
            if (this.RecordId <= 0)
            {
                return DbInsert.Inserturnov(thisno, staff, film, stores, users[0], helps[0], ratios[0], users[1], helps[1], ratios[1], users[2], helps[2], ratios[2], users[3], helps[3], ratios[3], users[4], helps[4], ratios[4], pressuser, types, trading, update, status, houtype, way, price, allprice, house, haddress, harea, hprono, ownname, ownagent, ownidno, ownagentidno, ownadd, owntel, ownagentel, ownshouldint, owninterm, ownarrears, custom, cusname, cusagent, cusidno, cusagentidno, cusbirth, custel, cusagentel, cusshouldint, cusinterm, cusarrears, city, houseno, customno);
            }
            return DbUpdate.updateturnov(thisno, staff, film, stores, users[0], helps[0], ratios[0], users[1], helps[1], ratios[1], users[2], helps[2], ratios[2], users[3], helps[3], ratios[3], users[4], helps[4], ratios[4], pressuser, types, trading, update, status, houtype, way, price, allprice, house, haddress, harea, ownname, ownagent, ownidno, ownagentidno, ownadd, owntel, ownagentel, ownshouldint, owninterm, ownarrears, custom, cusname, cusagent, cusidno, cusagentidno, cusbirth, custel, cusagentel, cusshouldint, cusinterm, cusarrears, this.RecordId);
        }

        /// <summary>
        /// Reads the typed boxes, works out what each side still owes, finds the listing and the
        /// customer by number and saves. A signing time that is not a date makes the save fail.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // Every typed box is read back first; the picked values are already in their fields.
            this.thisno = this.MyAdd.Request("thisno", this.tableLayoutPanel1);
            this.types = this.MyAdd.Request("types", this.tableLayoutPanel1);
            this.update = this.MyAdd.Request("update", this.tableLayoutPanel1);
            this.trading = this.MyAdd.Request("trading", this.tableLayoutPanel1);
            this.way = this.MyAdd.Request("way", this.tableLayoutPanel1);
            this.houseno = this.MyAdd.Request("houseno", this.tableLayoutPanel1);
            this.hprono = this.MyAdd.Request("hprono", this.tableLayoutPanel1);
            this.price = this.MyAdd.Request("price", this.tableLayoutPanel1);
            this.allprice = this.MyAdd.Request("allprice", this.tableLayoutPanel1);
            this.haddress = this.MyAdd.Request("haddress", this.tableLayoutPanel1);
            this.harea = this.MyAdd.Request("harea", this.tableLayoutPanel1);
            this.ownname = this.MyAdd.Request("ownname", this.tableLayoutPanel1);
            this.owntel = this.MyAdd.Request("owntel", this.tableLayoutPanel1);
            this.ownidno = this.MyAdd.Request("ownidno", this.tableLayoutPanel1);
            this.ownadd = this.MyAdd.Request("ownadd", this.tableLayoutPanel1);
            this.ownagent = this.MyAdd.Request("ownagent", this.tableLayoutPanel1);
            this.ownagentidno = this.MyAdd.Request("ownagentidno", this.tableLayoutPanel1);
            this.ownagentel = this.MyAdd.Request("ownagentel", this.tableLayoutPanel1);
            // Amounts go through Utils.strtoble to become decimals.
            this.ownshouldint = Utils.strtoble(this.MyAdd.Request("ownshouldint", this.tableLayoutPanel1));
            this.owninterm = Utils.strtoble(this.MyAdd.Request("owninterm", this.tableLayoutPanel1));
            this.customno = this.MyAdd.Request("customno", this.tableLayoutPanel1);
            this.cusname = this.MyAdd.Request("cusname", this.tableLayoutPanel1);
            this.custel = this.MyAdd.Request("custel", this.tableLayoutPanel1);
            this.cusidno = this.MyAdd.Request("cusidno", this.tableLayoutPanel1);
            this.cusbirth = this.MyAdd.Request("cusbirth", this.tableLayoutPanel1);
            this.cusagent = this.MyAdd.Request("cusagent", this.tableLayoutPanel1);
            this.cusagentidno = this.MyAdd.Request("cusagentidno", this.tableLayoutPanel1);
            this.cusagentel = this.MyAdd.Request("cusagentel", this.tableLayoutPanel1);
            this.cusshouldint = Utils.strtoble(this.MyAdd.Request("cusshouldint", this.tableLayoutPanel1));
            this.cusinterm = Utils.strtoble(this.MyAdd.Request("cusinterm", this.tableLayoutPanel1));
            // All five share slots are read, empty ones included.
            for (int i = 0; i < 5; i++)
            {
                this.helps[i] = this.MyAdd.Request("help" + i, this.tableLayoutPanel1);
                this.ratios[i] = Utils.strtoble(this.MyAdd.Request("ratio" + i, this.tableLayoutPanel1));
            }
            // Owed is due minus paid: due 100000 and paid 30000 gives 70000, and an overpayment
            // gives a negative amount.
            this.ownarrears = this.ownshouldint - this.owninterm;
            this.cusarrears = this.cusshouldint - this.cusinterm;
            // When houtype is 1 the number is looked up among retail listings by retail_thisno;
            // any other value looks it up in houser by house_thisno.
            this.house = (this.houtype == 1) ? Numid("retail", "retail_thisno", this.houseno) : Numid("houser", "house_thisno", this.houseno);
            this.custom = Numid("custom", "custom_thisno", this.customno);
            // The check comes after the lookups, so those queries run even when the save is then
            // refused.
            if (Utils.isNull(this.thisno) || !this.Allowed())
            {
                MessageBox.Show("合同编号不能为空！或者您的权限不足！");
                return;
            }
            if (!this.Save())
            {
                MessageBox.Show("保存合同失败！请检查服务器状态和签约时间！");
                return;
            }
            MessageBox.Show("恭喜！保存合同成功！");
            // After a successful save the form leaves through addcustom.Back.
            this.retClick(sender, e);
        }
    }
}
