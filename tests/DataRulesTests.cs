using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Qualevel.Common;
using Qualevel.Data;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// The data rules: the module-to-table map, the search clause, the id-to-name lookups
    /// and the delete rules of cities, departments and the agency list.
    /// </summary>
    [Collection("app")]
    public class DataRulesTests
    {
        readonly App app;

        public DataRulesTests(App app)
        {
            this.app = app;
        }

        /// <summary>A table of the database's own columns, for rows to put in a small cache.</summary>
        static DataTable Schema(string table)
        {
            DataTable dt = new DataTable(table);
            using (SqlDataAdapter da = new SqlDataAdapter("select * from [" + Utils.prefix + table + "] where [id]<0", Utils.conn))
                da.Fill(dt);
            dt.TableName = table;
            return dt;
        }

        /// <summary>Adds a row with every column set (0, "" or now) and then the given values.</summary>
        static void Row(DataTable dt, params object[] nameValue)
        {
            DataRow row = dt.NewRow();
            foreach (DataColumn c in dt.Columns)
                row[c] = c.DataType == typeof(string) ? "" : c.DataType == typeof(DateTime) ? (object)DateTime.Now : Activator.CreateInstance(c.DataType);
            for (int i = 0; i < nameValue.Length; i += 2)
                row[(string)nameValue[i]] = nameValue[i + 1];
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Puts the cache in a state holding only the given rows (plus the settings, staff and
        /// roles the lists need), the way the program writes them (Xmloper.AddXmlStr); disposing
        /// puts the real cache back.
        /// </summary>
        sealed class SmallCache : IDisposable
        {
            readonly XmlDocument real;

            public SmallCache(params DataTable[] tables)
            {
                Pump.Until(() => !Utils.ismodi, 30);
                real = Xmldata.DocXml;
                string keep = string.Concat(real.DocumentElement.ChildNodes.Cast<XmlNode>()
                    .Where(n => n.Name == "config" || n.Name == "admins" || n.Name == "permis").Select(n => n.OuterXml));
                XmlDocument empty = new XmlDocument();
                empty.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode></rootnode>");
                Xmldata.DocXml = empty;
                string rows = string.Concat(tables.Select(t => Xmloper.AddXmlStr(t, t.TableName)));
                XmlDocument small = new XmlDocument();
                small.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>" + rows + keep + "</rootnode>");
                Xmldata.DocXml = small;
            }

            public void Dispose()
            {
                Xmldata.DocXml = real;
            }
        }

        /// <summary>The search panel's box beside the caption (offset 1), or further along its row.</summary>
        TextBox Box(string caption, int offset = 1)
        {
            Label label = WorkUi.All(Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel8")).OfType<Label>().First(l => l.Text == caption);
            TableLayoutPanel line = (TableLayoutPanel)label.Parent;
            return (TextBox)line.GetControlFromPosition(line.GetPositionFromControl(label).Column + offset, 0);
        }

        /// <summary>The first column of every row the main window's list shows.</summary>
        List<string> Listed(string column)
        {
            return WorkUi.ListTexts(app).Where(t => t.StartsWith(column)).ToList();
        }

        /// <summary>
        /// Strtext.tablename gives, for every module 0-44, the table that Dbdown.AllDataTable
        /// reads for that module (compared by the columns the query returns), and "" where
        /// Dbdown reads none.
        /// </summary>
        [Fact]
        public void TableNameAgreesWithDbdownForEveryModule()
        {
            if (Utils.myid == 0)
                app.Login("admin", "admin");
            for (int module = 0; module <= 44; module++)
            {
                string table = Strtext.tablename(module.ToString());
                string[] read = Dbdown.AllDataTable(module.ToString(), " where [id]<0").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                string[] named = table == "" ? new string[0] : Schema(table).Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                Assert.True(named.SequenceEqual(read), "module " + module + ": tablename " + table + ", Dbdown reads " + string.Join(",", read.Take(2)));
            }
        }

        /// <summary>
        /// 搜索出售住房: a house search typed into the main window's search panel (text with a
        /// quote, an area range) lists exactly the houses that match, on a small cache; the
        /// status picked in 状态 (停售 for sale, 已租 in 商业出租) and the owner's phone of
        /// 住房出租 narrow the list too.
        /// </summary>
        [Fact]
        public void HouseSearchListsTheMatchingHouses()
        {
            DataTable houses = Schema("houser");
            Row(houses, "id", 9001, "house_thisno", "HP-1", "house_address", "琥珀湾'A座", "house_area", 90m);
            Row(houses, "id", 9002, "house_thisno", "HP-2", "house_address", "琥珀湾'A座", "house_area", 130m);
            Row(houses, "id", 9003, "house_thisno", "HP-3", "house_address", "琥珀湾B座", "house_area", 95m);
            Row(houses, "id", 9004, "house_thisno", "HP-4", "house_address", "琥珀湾'A座", "house_area", 85m, "house_type", 1);
            Row(houses, "id", 9005, "house_thisno", "HP-5", "house_type", 3, "house_tel", "13955550005");
            Row(houses, "id", 9006, "house_thisno", "HP-6", "house_type", 3, "house_tel", "13955550006");
            DataTable shops = Schema("retail");
            Row(shops, "id", 9007, "retail_thisno", "HP-7", "retail_type", 3);
            Row(shops, "id", 9008, "retail_thisno", "HP-8", "retail_type", 5);
            using (WorkUi.Grant(app, "housus", 1, "houhas", 1))
            using (new SmallCache(houses, shops))
            {
                WorkUi.Module(app, "住房出售");
                Forms.Call(app.Main, "seachfrm", null, EventArgs.Empty);
                Box("楼盘:").Text = "湾'A";
                Box("面积:").Text = "80";
                Box("面积:", 3).Text = "100";
                Forms.Call(app.Main, "zhixing", null, EventArgs.Empty);
                Assert.Equal(new[] { "HP-1" }, Listed("HP-"));

                Forms.Call(app.Main, "seachfrm", null, EventArgs.Empty);
                Box("楼盘:").Text = "湾'A";
                State("1");
                Forms.Call(app.Main, "zhixing", null, EventArgs.Empty);
                Assert.Equal(new[] { "HP-4" }, Listed("HP-"));

                WorkUi.Module(app, "住房出租");
                Forms.Call(app.Main, "seachfrm", null, EventArgs.Empty);
                Box("电话:").Text = "13955550006";
                Forms.Call(app.Main, "zhixing", null, EventArgs.Empty);
                Assert.Equal(new[] { "HP-6" }, Listed("HP-"));

                WorkUi.Module(app, "商业出租");
                Forms.Call(app.Main, "seachfrm", null, EventArgs.Empty);
                State("5");
                Forms.Call(app.Main, "zhixing", null, EventArgs.Empty);
                Assert.Equal(new[] { "HP-8" }, Listed("HP-"));
            }
        }

        /// <summary>
        /// 栋号管理: on page 2 of the builds, a build's 在售房源 count opens that build's houses
        /// from page 1.
        /// </summary>
        [Fact]
        public void BuildHouseCountOpensItsHousesFromPageOne()
        {
            DataTable builds = Schema("builds");
            for (int id = 9301; id <= 9321; id++)
                Row(builds, "id", id, "build_name", "B" + id);
            DataTable houses = Schema("houser");
            Row(houses, "id", 9331, "house_thisno", "HB-1", "house_buid", 9301);
            using (new SmallCache(builds, houses))
            {
                WorkUi.Module(app, "栋号管理");
                Forms.Call(app.Main, "execution", 2);
                Label count = WorkUi.All(app.Main.tableLayoutPanel1).OfType<Label>().Single(l => l.Name == "9301" && l.Text == "1");
                Forms.Click(app.Main, "buinho", count);
                Assert.Equal(new[] { "HB-1" }, Listed("HB-"));
            }
        }

        /// <summary>A click on the search panel's 状态 box, then a pick from the list it opens.</summary>
        void State(string value)
        {
            TextBox box = Box("状态:");
            Forms.Call(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            ComboBox list = box.Controls.OfType<ComboBox>().Last();
            list.SelectedIndex = Enumerable.Range(0, list.Items.Count).First(i => ((Qualevel.MyForm.ComValue)list.Items[i]).selectValue == value);
            Forms.Call(list, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        /// <summary>
        /// 合同搜索: each box of the contract search (row 19: customer number, house number,
        /// house address, customer name; row 20: customer phone, owner name, owner phone) narrows
        /// the list to the contracts matching it. Module 17 joins the clause after its own scope.
        /// </summary>
        [Fact]
        public void ContractSearchListsTheMatchingContracts()
        {
            WorkUi.Module(app, "合同管理");
            DataTable contracts = Schema("turnov");
            foreach (int n in new[] { 1, 2 })
                Row(contracts, "id", 9100 + n, "turnov_thisno", "HT-" + n, "turnov_pressuser", Utils.myid, "turnov_cusname", "客户" + n,
                    "turnov_customno", "KH-" + n, "turnov_houseno", "FY-" + n, "turnov_haddress", "地址" + n, "turnov_custel", "1381111000" + n,
                    "turnov_ownname", "业主" + n, "turnov_owntel", "1392222000" + n);
            using (new SmallCache(contracts))
            {
                foreach (string[] box in new[] { new[] { "客户编号:", "KH-2" }, new[] { "房源编号:", "FY-2" }, new[] { "房源地址:", "地址2" }, new[] { "客户姓名:", "客户2" },
                                                 new[] { "客户电话:", "13811110002" }, new[] { "业主姓名:", "业主2" }, new[] { "业主电话:", "13922220002" } })
                {
                    Forms.Call(app.Main, "seachfrm", null, EventArgs.Empty);
                    Box(box[0]).Text = box[1];
                    Forms.Call(app.Main, "zhixing", null, EventArgs.Empty);
                    Assert.True(new[] { "客户2" }.SequenceEqual(Listed("客户")), box[0] + " listed " + string.Join(",", Listed("客户")));
                }
            }
        }

        /// <summary>
        /// The id-to-name lookups read the cache: the name for a known id, "" for an unknown one.
        /// </summary>
        [Fact]
        public void LookupsGiveTheNameOrEmpty()
        {
            if (Utils.myid == 0)
                app.Login("admin", "admin");
            var names = new[] { new[] { "stores", "stores_name", "北门店" }, new[] { "sectio", "section_name", "北大街" }, new[] { "filmer", "film_name", "北片区" },
                                new[] { "cityes", "city_name", "北城" }, new[] { "estate", "estate_name", "北苑" }, new[] { "organi", "organi_position", "销售部" },
                                new[] { "positi", "position_name", "店长" }, new[] { "taskem", "taskem_name", "日常任务" }, new[] { "newsli", "newsli_name", "楼市" } };
            List<DataTable> tables = new List<DataTable>();
            foreach (string[] n in names)
            {
                DataTable dt = Schema(n[0]);
                Row(dt, "id", 77, n[1], n[2]);
                tables.Add(dt);
            }
            using (new SmallCache(tables.ToArray()))
            {
                Func<int, string>[] lookups = { id => Strtext.storesname(id.ToString()), id => Strtext.secname(id.ToString()), Strtext.filmname,
                                                Strtext.cityname, Strtext.estatestr, Strtext.organiname, Strtext.positiname, Strtext.taskemname, id => Strtext.newstype(id.ToString()) };
                for (int i = 0; i < names.Length; i++)
                {
                    Assert.Equal(names[i][2], lookups[i](77));
                    Assert.Equal("", lookups[i](78));
                }
                Assert.Equal("", Strtext.username("999"));
                Assert.Equal(Struser.username(Utils.myid), Strtext.username(Utils.myid.ToString()));
                Assert.Equal(Strtext.permname(Struser.userinfo.permis), Xmldata.XmlTable("permis", "[id]=" + Struser.userinfo.permis).Rows[0]["permis_name"].ToString());
                Assert.Equal("", Strtext.permname(999));
            }
        }

        /// <summary>Clicks 删除 on a row of the current list, answers OK, and gives the outcome.</summary>
        string Delete(int id)
        {
            List<string> texts = WorkUi.Confirm(() => Forms.Call(app.Main, "del", new Label { Name = "id" + id }, EventArgs.Empty));
            Assert.Equal("删除将不可逆！所有下级栏目将同时删除！确定删除吗?", texts[0]);
            return texts[1].StartsWith("删除成功") ? "deleted" : "refused";
        }

        /// <summary>
        /// DbDelete.Delall applies each list's own rule (modules 13, 27, 28, 29): a store, a city
        /// or a department still in use is refused and an unused one deleted; an agency needs
        /// only the agency-delete switch, and is refused without it.
        /// </summary>
        [Fact]
        public void DeleteRulesOfStoresCitiesDepartmentsAndAgencies()
        {
            using (WorkUi.Grant(app, "storesdel", 1, "citydel", 1, "organidel", 1, "blackldel", 0))
            {
                WorkUi.Module(app, "门店管理");
                Assert.True(DbInsert.Insertstores("删测店", "", "", "", Struser.userinfo.filmer, Struser.userinfo.city));
                int store = WorkUi.Id("stores", "[stores_name]='删测店'");
                Assert.Equal("refused", Delete(Struser.userinfo.stores));
                Assert.Equal("deleted", Delete(store));
                Assert.Equal("0", WorkUi.Sql("select count(*) from [q_stores] where [id]=" + store));

                WorkUi.Module(app, "城市设置");
                Assert.True(DbInsert.Insertcityes("删测市", "某省", 1, 0, 0));
                int city = WorkUi.Id("cityes", "[city_name]='删测市'");
                Assert.Equal("refused", Delete(Struser.userinfo.city));
                Assert.Equal(1, Xmldata.XmlNumber("cityes", "[id]=" + Struser.userinfo.city));
                Assert.Equal("deleted", Delete(city));
                Assert.Equal("0", WorkUi.Sql("select count(*) from [q_cityes] where [id]=" + city));

                WorkUi.Module(app, "组织部门");
                Assert.True(DbInsert.Insertorgani("删测部", "", 0));
                int organi = WorkUi.Id("organi", "[organi_position]='删测部'");
                int used = Utils.Maths(Struser.userinfo.position);
                Assert.Equal("refused", Delete(used));
                Assert.Equal(1, Xmldata.XmlNumber("organi", "[id]=" + used));
                Assert.Equal("deleted", Delete(organi));
                Assert.Equal(0, Xmldata.XmlNumber("organi", "[id]=" + organi));

                WorkUi.Module(app, "中介名单");
                Assert.True(DbInsert.Insertblackl("删测中介", "13900000555", "", ""));
                int agency = WorkUi.Id("blackl", "[blackl_tel]='13900000555'");
                Assert.Equal("refused", Delete(agency));
                using (WorkUi.Grant(app, "blackldel", 1))
                {
                    WorkUi.Module(app, "中介名单");
                    Assert.Equal("deleted", Delete(agency));
                }
                Assert.Equal("0", WorkUi.Sql("select count(*) from [q_blackl] where [id]=" + agency));
            }
        }
    }
}
