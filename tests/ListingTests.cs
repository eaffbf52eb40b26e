using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// Listings (houses and shops for sale and rent, modules 1-4) entered and changed through
    /// main's 录入 and 修改, the duplicate rule, the calculator of the listing's action bar; and the
    /// sign-off panel's refusal of a return time that is not a date.
    /// </summary>
    [Collection("app")]
    public class ListingTests
    {
        readonly App app;

        public ListingTests(App app)
        {
            this.app = app;
            Office.SignIn(app);
        }

        [Fact]
        public void HouseSavedShowsInTheListAndItsChangeIsSavedAndLogged()
        {
            var place = Office.NewEstate(6000, 8000);
            string no = Office.Unique("HS");
            int id = Office.AddHouse(app, "住房出售", place, no, "南向两居", "3", "1", "1201", "100", "80", "2");
            Assert.Equal(1, Office.Scalar("select count(*) from [q_houser] where [id]=" + id + " and [house_type]=0 and [house_esid]=" + place.Esid + " and [house_userid]=" + Utils.myid));

            // Without the modify flag and scopes the change is refused and nothing is written.
            addhouse form = Office.Modify<modihouse>(app, id);
            Forms.Set(form, "title", "北向两居");
            Assert.Equal(new[] { "片区、路段、小区不能为空！或者您的权限不足！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
            Assert.Equal("南向两居", Office.Text("select [house_title] from [q_houser] where [id]=" + id));
            Forms.Click(form, "retClick");

            using (Office.Grant(("hsmodi", 1), ("hsckadd", 5), ("hsckcon", 5), ("hscktel", 5), ("modirecord", 1)))
            {
                form = Office.Modify<modihouse>(app, id);
                Forms.Set(form, "title", "北向两居");
                Assert.Equal(new[] { "恭喜！保存房源成功！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
                Assert.Equal("北向两居", Office.Text("select [house_title] from [q_houser] where [id]=" + id));
                Assert.Equal("标题:南向两居→北向两居；", Office.Text("select [modire_content] from [q_modire] where [modire_module]=1 and [modire_artid]=" + id));

                // 看修改记录 on the listing's bar shows the entry.
                form = Office.Modify<modihouse>(app, id);
                TableLayoutPanel overlay = Office.Bar(form, "chkmodi");
                Assert.Contains(Office.Texts(overlay), t => t == "标题:南向两居→北向两居；");
                Forms.Click(form, "retClick");
            }
        }

        /// <summary>
        /// The seeded settings tick 楼盘, 栋号, 单元号, 楼号 and 房号 (repeata-e) over all listings
        /// (reprange 0): the same keys again are refused, another room number is a new listing,
        /// and once 业主电话 (repeatf) is ticked too, another owner phone is a new listing.
        /// </summary>
        [Fact]
        public void DuplicateListingIsRefusedOnTheTickedKeys()
        {
            var place = Office.NewEstate(6000, 8000);
            string no = Office.Unique("DP");
            Office.AddHouse(app, "住房出售", place, no, "重复", "2", "3", "501", "90", "70", "3");

            addhouse form = Office.FillHouse(app, "住房出售", place, no + "b", "重复", "2", "3", "501", "90", "70", "3");
            Assert.Equal(new[] { "该房源已经存在，请勿重复录入！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
            Assert.Equal(1, Office.Scalar("select count(*) from [q_houser] where [house_esid]=" + place.Esid));

            Forms.Set(form, "roomno", "502");
            Assert.Equal(new[] { "恭喜！保存房源成功！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
            Assert.Equal(2, Office.Scalar("select count(*) from [q_houser] where [house_esid]=" + place.Esid));

            using (Office.Settings(("repeatf", 1)))
            {
                form = Office.FillHouse(app, "住房出售", place, no + "c", "重复", "2", "3", "501", "90", "70", "3");
                Forms.Set(form, "tel", "13900000001");
                Assert.Equal(new[] { "恭喜！保存房源成功！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
            }
            Assert.Equal(3, Office.Scalar("select count(*) from [q_houser] where [house_esid]=" + place.Esid));
        }

        /// <summary>
        /// addrr is addhouse's body on the retail table: the shop goes through Insertretail with the
        /// rent type 3 and shows in module 4's list.
        /// </summary>
        [Fact]
        public void ShopForRentLandsInTheRetailTableAsRent()
        {
            var place = Office.NewEstate(6000, 8000);
            string no = Office.Unique("RR");
            int id = Office.AddHouse(app, "商业出租", place, no, "临街门面", "1", "1", "101", "60", "5000", "1");
            Assert.Equal(1, Office.Scalar("select count(*) from [q_retail] where [id]=" + id + " and [retail_type]=3 and [retail_pricetype]='元/月' and [retail_esid]=" + place.Esid));
            Assert.Equal(0, Office.Scalar("select count(*) from [q_houser] where [house_thisno]='" + no + "'"));
        }

        /// <summary>
        /// 费用计算 on a house's bar (house.cs): 100㎡ in an estate valued 6000/㎡ by the bank gives
        /// 420000 to lend over 20 years at the configured 4.9%: 2748.67 a month in equal
        /// instalments, 3465 in the first month of equal principal; the fees follow the tax guide
        /// price 8000 and a holding time under 5 years. The loan calculator's equal-principal
        /// schedule over 30 years, worked out twice, shows all 360 periods once.
        /// </summary>
        [Fact]
        public void CalculatorShowsLoanAndFeesOfTheListing()
        {
            var place = Office.NewEstate(6000, 8000);
            int id = Office.AddHouse(app, "住房出售", place, Office.Unique("CA"), "算贷款", "1", "2", "302", "100", "90", "2");
            using (Office.Settings(("interests", 4.9m), ("gjjinters", 3.25m)))
            {
                addhouse form = Office.Modify<modihouse>(app, id);
                List<string> texts = Office.Texts(Office.Bar(form, "calcul"));
                house hs = Forms.Field<house>(form, "hs");
                hs.PenCalc(0);
                foreach (RadioButton r in house.zhutable.Controls.Find("Modes", true).Concat(house.zhutable.Controls.Find("CalcType", true)).OfType<RadioButton>())
                    r.Checked = r.Text == "等额本金" || r.Text == "以贷款总额计算";
                house.zhutable.Controls.Find("loanprice", true)[0].Text = "360000";
                house.zhutable.Controls.Find("loanlilv", true)[0].Text = "4.9";
                Control years = house.zhutable.Controls.Find("loanqishus", true)[0];
                Forms.Click(hs, "TextBoxClick", years);
                ComboBox list = years.Controls.OfType<ComboBox>().Last();
                list.SelectedIndex = list.Items.Count - 1;
                Forms.Call(hs, "MyComboBox", list, EventArgs.Empty);
                Forms.Click(hs, "jisuanLoan");
                Forms.Click(hs, "jisuanLoan");
                Label schedule = Assert.Single(house.zhutable.Controls.Find("debjcalc", true)[0].Controls.OfType<Label>());
                Forms.Click(form, "retClick");
                Assert.Contains("　第360期　　", schedule.Text);
                Assert.True(schedule.Height >= 360 * 12, schedule.Height.ToString());
                Assert.Contains("可贷房款:420000元", texts);
                Assert.Contains("商贷等额本息月均还款:2748.67元", texts);
                Assert.Contains(texts, t => t.StartsWith("　第001期　　3465元\r\n") && t.Contains("　第240期　　"));
                Assert.Contains("营业税:44000元", texts);
                Assert.Contains("契税:16000元", texts);
                Assert.Contains("个人所得税:8000元", texts);
                Assert.Contains("卖方总计:52680元", texts);
            }
        }

        /// <summary>
        /// The rows of a listing's edit form (addhouse.Lay) and of a customer's entry form
        /// (addcustom.Lay) are drawn at the heights they were built with, and the shared
        /// calculator panel stays hidden on an edit form until the calculator opens it.
        /// </summary>
        [Fact]
        public void EditFormsDrawEveryRowAtItsHeight()
        {
            var place = Office.NewEstate(6000, 8000);
            int id = Office.AddHouse(app, "住房出售", place, Office.Unique("LY"), "布局", "1", "1", "101", "80", "60", "2");
            addhouse form = Office.Modify<modihouse>(app, id);
            Assert.False(house.zhutable.Visible);
            Rows(form);
            Forms.Click(form, "retClick");
            Office.Menu(app, "购房客源");
            Forms.Call(app.Main, "add", null, EventArgs.Empty);
            addcustom custom = Office.Child<addcustom>(app);
            Rows(custom);
            Forms.Click(custom, "retClick");
        }

        static void Rows(Form form)
        {
            Assert.All(Forms.Field<TableLayoutPanel>(form, "tableLayoutPanel1").Controls.Cast<Control>(), row => Assert.InRange(row.Height, 25, 200));
        }

        /// <summary>
        /// A shop's follow-ups (house.cs saves them with type 1): 写跟进 on its bar saves the note,
        /// and 看跟进 lists that note and not a house's note under the same id.
        /// </summary>
        [Fact]
        public void ShopFollowUpsListOnlyTheShopsOwnNotes()
        {
            var place = Office.NewEstate(6000, 8000);
            int id = Office.AddHouse(app, "商业出售", place, Office.Unique("FU"), "临街铺", "1", "1", "102", "50", "80", "2");
            Assert.True(DbInsert.Insertcommen("自看", "住房的跟进", id, Utils.myid, 0));
            using (Office.Grant(("commen", 1)))
            {
                addhouse form = Office.Modify<modirs>(app, id);
                Office.Bar(form, "wricom").Controls.Find("notes", true).Single().Text = "商铺的跟进";
                Assert.Equal(new[] { "恭喜！跟进成功！" }, Dialogs.Capture(() => Forms.Click(Forms.Field<house>(form, "hs"), "subClick")));
                List<string> texts = Office.Texts(Office.Bar(form, "chkcom"));
                Forms.Click(form, "retClick");
                Assert.Contains("(自看)商铺的跟进", texts);
                Assert.DoesNotContain("(自看)住房的跟进", texts);
            }
        }

        /// <summary>
        /// main's sign-off panel (ThisClose builds it in table9 through TanChu.AddTable): a return
        /// time that is not a date makes Subok return 0 and no attendance row is written.
        /// </summary>
        [Fact]
        public void SignOffRefusesAReturnTimeThatIsNotADate()
        {
            Forms.Call(app.Main, "ThisClose", null, EventArgs.Empty);
            TableLayoutPanel panel = Forms.Field<TableLayoutPanel>(app.Main, "table9");
            Assert.True(panel.Visible);
            panel.Controls.Find("backtime", true).Single().Text = "明天下午";
            int before = Office.Scalar("select count(*) from [q_trends]");
            TanChu tanchu = Forms.Field<TanChu>(app.Main, "tanchu");
            Assert.Equal(0, tanchu.Subok());
            Assert.Equal(before, Office.Scalar("select count(*) from [q_trends]"));
            panel.Visible = false;
        }
    }

    /// <summary>
    /// What the listing and customer tests share: the signed-in admin, the rights and settings a
    /// test needs (written through the data layer's own update of the permis and config rows,
    /// which Struser re-reads on every use), the dictionary rows a listing stands on, and the
    /// steps a user takes through main's lists and forms.
    /// </summary>
    public static class Office
    {
        public struct Place
        {
            public int Fiid, Scid, Esid;
        }

        public static void SignIn(App app)
        {
            if (Utils.myid == 0)
                app.Login("admin", "admin");
            Assert.Equal(1, Utils.myid);
        }

        public static string Unique(string head)
        {
            return head + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Grants permission flags on the signed-in user's permis row until disposed.</summary>
        public static IDisposable Grant(params (string, object)[] changes)
        {
            return Rewrite("updatepermis", "permis", "permis_", Struser.userinfo.permis, changes);
        }

        /// <summary>Changes system settings (config row) until disposed.</summary>
        public static IDisposable Settings(params (string, object)[] changes)
        {
            return Rewrite("updateconfig", "config", "site_", Struser.Config.id, changes);
        }

        /// <summary>
        /// Calls the DbUpdate method with every argument taken from the cached row (column = prefix +
        /// parameter name; names → prefix + name) except the changed ones, and again with the
        /// original values on dispose.
        /// </summary>
        static IDisposable Rewrite(string method, string table, string prefix, int id, (string, object)[] changes)
        {
            MethodInfo m = typeof(DbUpdate).GetMethods().Where(x => x.Name == method).OrderByDescending(x => x.GetParameters().Length).First();
            DataRow row = Xmldata.XmlTable(table, "[id]=" + id).Rows[0];
            Func<Dictionary<string, object>, object[]> args = over => m.GetParameters().Select(p =>
            {
                if (p.Name == "artid")
                    return id;
                if (over.ContainsKey(p.Name))
                    return Convert.ChangeType(over[p.Name], p.ParameterType);
                string col = prefix + (p.Name == "names" ? "name" : p.Name);
                string text = row.Table.Columns.Contains(col) ? row[col].ToString() : "";
                if (p.ParameterType == typeof(int))
                    return text == "True" ? 1 : text == "False" ? 0 : Utils.Maths(text);
                if (p.ParameterType == typeof(decimal))
                {
                    decimal d;
                    return decimal.TryParse(text, out d) ? d : 0m;
                }
                return (object)text;
            }).ToArray();
            Assert.True((bool)m.Invoke(null, args(changes.ToDictionary(c => c.Item1, c => c.Item2))));
            return new Undo(() => Assert.True((bool)m.Invoke(null, args(new Dictionary<string, object>()))));
        }

        sealed class Undo : IDisposable
        {
            readonly Action action;
            public Undo(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }

        /// <summary>
        /// A road in the seeded district 1 and an estate on it with the bank valuation and tax
        /// guide price, made through the data layer as the dictionary forms save them.
        /// </summary>
        public static Place NewEstate(int bankass, int taxguide)
        {
            UserInfo u = Struser.userinfo;
            string road = Unique("路"), estate = Unique("苑");
            Assert.True(DbInsert.Insertsectio(road, "", 0, u.stores, u.filmer, u.city, Utils.myid));
            int scid = Utils.Maths(Xmldata.XmlTable("sectio", "[section_name]='" + road + "'").Rows[0]["id"].ToString());
            Assert.True(DbInsert.Insertestate(estate, "", "", "商品房", "", "", "", "", "", "", "", "2010", 0, 0, "有", "", "", "", "", "", "", "", 1, 1, 1, bankass, taxguide, scid, u.stores, u.filmer, u.city, 0, 0, 0, 0));
            int esid = Utils.Maths(Xmldata.XmlTable("estate", "[estate_name]='" + estate + "'").Rows[0]["id"].ToString());
            return new Place { Fiid = u.filmer, Scid = scid, Esid = esid };
        }

        /// <summary>Opens a module's list from its menu caption, as main's menus do.</summary>
        public static void Menu(App app, string caption)
        {
            Forms.Call(app.Main, "ExeClick", new ToolStripMenuItem(caption), EventArgs.Empty);
        }

        public static T Child<T>(App app) where T : Form
        {
            Pump.Until(() => app.Main.MdiChildren.OfType<T>().Any(f => f.Visible), 10);
            return app.Main.MdiChildren.OfType<T>().First(f => f.Visible);
        }

        /// <summary>The 修改 label of a record in the list main shows.</summary>
        public static Label Row(App app, int id)
        {
            return app.Main.tableLayoutPanel1.Controls.Find(id.ToString(), true).OfType<Label>().FirstOrDefault(l => l.Text == "修改");
        }

        /// <summary>Clicks 修改 on the record's row of the current list; returns the edit form.</summary>
        public static T Modify<T>(App app, int id) where T : Form
        {
            Label label = Row(app, id);
            Assert.NotNull(label);
            Forms.Call(app.Main, "modi", label, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return Child<T>(app);
        }

        /// <summary>
        /// Opens a picker box and chooses the entry with that value, as a click in the list does.
        /// </summary>
        public static void Pick(Form form, string box, string value)
        {
            Control tb = Forms.Find(form, box);
            Forms.Click(form, "TextBoxClick", tb);
            ComboBox c = tb.Controls.OfType<ComboBox>().Last();
            for (int i = 0; i < c.Items.Count; i++)
            {
                object item = c.Items[i];
                string v = item is DataRowView ? ((DataRowView)item)["id"].ToString() : item is ComValue ? ((ComValue)item).selectValue : c.GetItemText(item);
                if (v == value)
                {
                    c.SelectedIndex = i;
                    Forms.Call(form, "MyComboBox", c, EventArgs.Empty);
                    return;
                }
            }
            throw new ArgumentException("no " + value + " in " + box);
        }

        /// <summary>
        /// From the module's list, 录入 with district → road → estate picked and the fields typed.
        /// </summary>
        public static addhouse FillHouse(App app, string module, Place p, string no, string title, string unit, string lot, string room, string area, string price, string sztime)
        {
            Menu(app, module);
            Forms.Call(app.Main, "add", null, EventArgs.Empty);
            addhouse form = Child<addhouse>(app);
            Pick(form, "fiids", p.Fiid.ToString());
            Pick(form, "scids", p.Scid.ToString());
            Pick(form, "esids", p.Esid.ToString());
            foreach (var f in new[] { ("thisno", no), ("title", title), ("unit", unit), ("lot", lot), ("roomno", room), ("area", area), ("price", price), ("sztime", sztime), ("floor", "5"), ("allfloor", "18") })
                Forms.Set(form, f.Item1, f.Item2);
            return form;
        }

        /// <summary>Enters and saves a listing; returns its id once it shows in the list.</summary>
        public static int AddHouse(App app, string module, Place p, string no, string title, string unit, string lot, string room, string area, string price, string sztime)
        {
            addhouse form = FillHouse(app, module, p, no, title, unit, lot, room, area, price, sztime);
            Assert.Equal(new[] { "恭喜！保存房源成功！" }, Dialogs.Capture(() => Forms.Click(form, "subClick")));
            bool retail = module.StartsWith("商业");
            int id = Scalar("select [id] from [q_" + (retail ? "retail" : "houser") + "] where [" + (retail ? "retail" : "house") + "_thisno]='" + no + "'");
            Assert.True(id > 0);
            Assert.NotNull(Row(app, id));
            return id;
        }

        /// <summary>Clicks a button of the listing's action bar (house.AddTable); returns the overlay it fills.</summary>
        public static TableLayoutPanel Bar(Form form, string button)
        {
            Button b = form.Controls.Find(button, true).OfType<Button>().First();
            Forms.Call(Forms.Field<house>(form, "hs"), "retClick", b, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return Forms.Field<TableLayoutPanel>(form, "tableLayoutPanel2");
        }

        public static List<string> Texts(Control root)
        {
            List<string> all = new List<string>();
            foreach (Control c in root.Controls)
            {
                all.Add(c.Text);
                all.AddRange(Texts(c));
            }
            return all;
        }

        public static int Scalar(string sql)
        {
            object o = Query(sql);
            return o == null || o is DBNull ? 0 : Convert.ToInt32(o);
        }

        public static string Text(string sql)
        {
            object o = Query(sql);
            return o == null ? null : o.ToString();
        }

        static object Query(string sql)
        {
            using (SqlConnection c = new SqlConnection(Utils.conn))
            using (SqlCommand cmd = new SqlCommand(sql.Replace("[q_", "[" + Utils.prefix), c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
