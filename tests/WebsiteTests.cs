/*
 * Drives the website window (WebSite) in the shared app the way a user would, then checks each
 * outcome both in the database and in the Xmldata cache. Tests open the window through
 * WebSteps.Open and move between its pages with WebSteps.Menu. They call its handlers through
 * Forms helpers and collect the message texts shown with Dialogs.Capture or WorkUi.Confirm.
 * WebSteps.Scalar reads and writes the database directly over Utils.conn. Each test tags its rows
 * with a tick-based stamp so that runs do not collide, and closes the window in a finally block so
 * the shared app is left without it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>The website window (网站套装) opened from the main window's menu.</summary>
    [Collection("app")]
    public class WebsiteTests
    {
        readonly App app;

        public WebsiteTests(App app)
        {
            this.app = app;
            // Only logs in when no user is set yet, so the first test class to run logs in and
            // later ones reuse that session.
            if (Utils.myid == 0)
                app.Login("admin", "admin");
        }

        [Fact]
        public void NewsCategoryAndNewsSavedInTheWebsiteWindowShowInItsListAndTheDatabase()
        {
            // Ticks is an 18-digit number today, so Substring(10) keeps its last 8 digits, which
            // change on every tick and make names unique between runs.
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            string category = "类别" + stamp, title = "新闻" + stamp;
            using (Office.Grant(("newsli", 1), ("newart", 1)))
            {
                WebSite web = WebSteps.Open(app);
                try
                {
                    WebSteps.Menu(web, "新闻类别");
                    // The add handler is called with a null sender, and the form it opens is
                    // expected as the window's only MDI child named addnewsli.
                    Forms.Call(web, "add", null, EventArgs.Empty);
                    Form add = web.MdiChildren.Single(f => f.Name == "addnewsli");
                    Forms.Set(add, "name", category);
                    Forms.Set(add, "Keyword", "关键字");
                    // Capture returns every message shown during the click, so the result must be
                    // exactly this one success text and nothing else.
                    Assert.Equal(new[] { "恭喜！保存新闻类别成功！" }, Dialogs.Capture(() => Forms.Click(add, "subClick")));
                    Assert.Contains(category, WebSteps.Rows(web));
                    // The new category's id is read back by its unique name, because the news
                    // picker below selects by id rather than by caption.
                    int catid = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_newsli] where [newsli_name]=@p0", category));

                    WebSteps.Menu(web, "新闻列表");
                    Forms.Call(web, "add", null, EventArgs.Empty);
                    Form news = web.MdiChildren.Single(f => f.Name == "addnews");
                    Forms.Set(news, "title", title);
                    Forms.Set(news, "view", "正文");
                    WebSteps.Pick(news, "types", catid.ToString());
                    Assert.Equal(new[] { "恭喜！保存新闻成功！" }, Dialogs.Capture(() => Forms.Click(news, "subClick")));
                    List<string> list = WebSteps.Rows(web);
                    Assert.Contains(title, list);
                    Assert.Contains(category, list);
                    // Checks title, category and owner together, so a row saved under another
                    // category or user would not count.
                    Assert.Equal(1L, Convert.ToInt64(WebSteps.Scalar("select count(*) from [q_newart] where [news_title]=@p0 and [news_type]=@p1 and [news_userid]=@p2", title, catid, Utils.myid)));
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the MDI window open
                    // for later tests in the shared app.
                    web.Close();
                }
            }
        }

        [Fact]
        public void HouseRegisteredOnTheWebsiteIsClaimedThroughReghouse()
        {
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            // A road and an estate in a district of the user's city, for the location pickers.
            int fiid = Convert.ToInt32(Xmldata.XmlTable("filmer", "[film_city]=" + Struser.userinfo.city).Rows[0]["id"]);
            Assert.True(DbInsert.Insertsectio("路" + stamp, "", 0, 0, fiid, Struser.userinfo.city, Utils.myid));
            int scid = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_sectio] where [section_name]=@p0", "路" + stamp));
            Assert.True(DbInsert.Insertestate("小区" + stamp, "", "", "", "", "", 0, 0, scid, 0, fiid, Struser.userinfo.city, 0, 0));
            int esid = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_estate] where [estate_name]=@p0", "小区" + stamp));
            // The website's registration: a row with no owner and no city, logged in history, which
            // the 3-minute sync brings into the cache.
            string address = "网登" + stamp;
            // Written straight to the table with house_userid 0 and house_city 0, as a website
            // registration would be, bypassing the program's own insert.
            WebSteps.Scalar("insert into [q_houser] ([house_title],[house_address],[house_property],[house_tel],[house_price],[house_pricetype],[house_area],[house_type],[house_userid],[house_city]) values (@p0,@p1,'张三','13800000000',80,'万',90,1,0,0)", "网站登记" + stamp, address);
            int id = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_houser] where [house_address]=@p0", address));
            DbInsert.Inserthistory("", 0, 35, id, 0);
            // The array holds one null argument, so ThreadTick runs the sync now instead of on its
            // timer.
            Forms.Call(app.Main, "ThreadTick", new object[] { null });

            WebSite web = WebSteps.Open(app);
            try
            {
                WebSteps.Menu(web, "登记住房");
                Assert.Contains(address, WebSteps.Rows(web));
                // Find with true searches nested controls for those named with the row id; the 修改
                // label among them is the row's edit link.
                Label modi = web.tableLayoutPanel3.Controls.Find(id.ToString(), true).OfType<Label>().First(l => l.Text == "修改");
                Forms.Call(web, "modi", modi, EventArgs.Empty);
                Form reg = web.MdiChildren.Single(f => f.Name == "reghouse");
                WebSteps.Pick(reg, "fiids", fiid.ToString());
                WebSteps.Pick(reg, "scids", scid.ToString());
                WebSteps.Pick(reg, "esids", esid.ToString());
                Assert.Equal(new[] { "恭喜！保存房源成功！" }, Dialogs.Capture(() => Forms.Click(reg, "subClick")));
                // Now the user's house for sale (在售) in the district's city, gone from the
                // website's registrations.
                Assert.DoesNotContain(address, WebSteps.Rows(web));
                // The claim must set owner, type 0, estate and city on the same row id, not create
                // a new row.
                Assert.Equal(1L, Convert.ToInt64(WebSteps.Scalar("select count(*) from [q_houser] where [id]=@p0 and [house_userid]=@p1 and [house_type]=0 and [house_esid]=@p2 and [house_city]=@p3", id, Utils.myid, esid, Struser.userinfo.city)));
                // The cache has to agree with the database after the save.
                Assert.Equal(1, Xmldata.XmlNumber("houser", "[id]=" + id + " and [house_userid]=" + Utils.myid + " and [house_type]=0"));
            }
            finally
            {
                web.Close();
            }
        }

        [Fact]
        public void SiteSettingsSaveOnlyWithTheConfigPermission()
        {
            string keyword = "关键" + DateTime.Now.Ticks.ToString().Substring(10);
            WebSite web = WebSteps.Open(app);
            try
            {
                // Runs first without and then with the right. The keyword is fresh, so the
                // expected row count equals allowed: 0 after the refused save and 1 after the
                // permitted one.
                foreach (int allowed in new[] { 0, 1 })
                    using (Office.Grant(("config", allowed)))
                    {
                        WebSteps.Menu(web, "网站设置");
                        Form set = web.MdiChildren.Single(f => f.Name == "siteset");
                        Forms.Set(set, "keyword", keyword);
                        List<string> shown = Dialogs.Capture(() => Forms.Click(set, "subClick"));
                        Assert.Equal(new[] { allowed == 1 ? "恭喜！保存网站设置成功！" : "你的权限不够！" }, shown);
                        Assert.Equal(allowed, Convert.ToInt32(WebSteps.Scalar("select count(*) from [q_config] where [site_keyword]=@p0", keyword)));
                        // The keyword is quoted directly into the cache filter; the stamp contains
                        // only digits and Chinese characters.
                        Assert.Equal(allowed, Xmldata.XmlNumber("config", "[site_keyword]='" + keyword + "'"));
                    }
            }
            finally
            {
                web.Close();
            }
        }

        [Fact]
        public void NewsListViewedByCategoryShowsOnlyThatCategory()
        {
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            Assert.True(DbInsert.Insertnewsli("甲" + stamp, "", "", Utils.myid));
            Assert.True(DbInsert.Insertnewsli("乙" + stamp, "", "", Utils.myid));
            int a = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_newsli] where [newsli_name]=@p0", "甲" + stamp));
            int b = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_newsli] where [newsli_name]=@p0", "乙" + stamp));
            Assert.True(DbInsert.Insertnewart("甲闻" + stamp, "", "", "", Utils.myid, a));
            Assert.True(DbInsert.Insertnewart("乙闻" + stamp, "", "", "", Utils.myid, b));
            WebSite web = WebSteps.Open(app);
            try
            {
                WebSteps.Menu(web, "新闻列表");
                // The 以新闻类别查看 dropdown is looked up among the tool strip items under
                // tableLayoutPanel5. Its entries are named by category id.
                ToolStripDropDownItem byCategory = WebSteps.Items(web.Controls.Find("tableLayoutPanel5", true)[0]).OfType<ToolStripDropDownItem>().Single(i => i.Text == "以新闻类别查看");
                byCategory.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == a.ToString()).PerformClick();
                List<string> list = WebSteps.Rows(web);
                Assert.Contains("甲闻" + stamp, list);
                Assert.DoesNotContain("乙闻" + stamp, list);
                // The menu starts the list over, unfiltered.
                WebSteps.Menu(web, "新闻列表");
                Assert.Contains("乙闻" + stamp, WebSteps.Rows(web));
            }
            finally
            {
                web.Close();
            }
        }
        /// <summary>
        /// The website pager counts the website list's own pages, 下页 stepping 1 → 2 → 3, and
        /// leaves the main window's page alone.
        /// </summary>
        [Fact]
        public void WebsitePagerStepsThroughTheWebsiteListsOwnPages()
        {
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            // Adds 37 extra categories, enough rows for the list to reach pages 2 and 3.
            for (int i = 0; i < 37; i++)
                Assert.True(DbInsert.Insertnewsli("页" + i + stamp, "", "", Utils.myid));
            // The main window's page is saved here so the test can confirm that paging the website
            // list did not move it.
            int mainpage = Utils.Mypage;
            WebSite web = WebSteps.Open(app);
            try
            {
                WebSteps.Menu(web, "新闻类别");
                foreach (int page in new[] { 2, 3 })
                {
                    // The 下页 button is passed as the sender, and Single requires exactly one such
                    // button in the pager panel.
                    Forms.Click(web, "link", WebSteps.All<Button>(web.tableLayoutPanel4).Single(b => b.Text == "下页"));
                    // After each click the pager label must read 第N页/…, first 2 and then 3.
                    Assert.Contains(WebSteps.Texts(web.tableLayoutPanel4), t => t.StartsWith("第" + page + "页/"));
                }
                Assert.Equal(mainpage, Utils.Mypage);
            }
            finally
            {
                web.Close();
            }
        }

        /// <summary>
        /// 删除 in the website window (WebSite.del) works on the window's own module, whatever
        /// list the main window shows (here 权限设置): a news item, a category, a link and a
        /// template are refused without their delete right, and with it leave the database and
        /// the list, the roles untouched.
        /// </summary>
        [Fact]
        public void WebsiteDeletesActOnTheWindowsOwnRowsOnly()
        {
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            Assert.True(DbInsert.Insertnewsli("删类" + stamp, "", "", Utils.myid));
            int cat = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_newsli] where [newsli_name]=@p0", "删类" + stamp));
            Assert.True(DbInsert.Insertnewart("删闻" + stamp, "", "", "", Utils.myid, cat));
            Assert.True(DbInsert.Insertlinker("删链" + stamp, "http://link.test/", "", 0));
            Assert.True(DbInsert.Insertempla("删模" + stamp, "del" + stamp));
            // The main window is switched to 权限设置, so a delete aimed at the main window's list
            // would hit roles; their count is kept for the final check.
            Office.Menu(app, "权限设置");
            object roles = WebSteps.Scalar("select count(*) from [q_permis]");
            WebSite web = WebSteps.Open(app);
            try
            {
                // Each row lists the menu caption, the delete right, the table suffix, the name
                // column and the name prefix for one module.
                foreach (string[] t in new[] { new[] { "新闻列表", "newartdel", "newart", "news_title", "删闻" }, new[] { "新闻类别", "newslidel", "newsli", "newsli_name", "删类" },
                                               new[] { "友情链接", "linkerdel", "linker", "link_title", "删链" }, new[] { "网站模板", "templadel", "templa", "templa_name", "删模" } })
                {
                    // Only the fixed table and column from the array are concatenated into the
                    // SQL, and the name is bound as @p0. Replacing count(*) with [id] turns the
                    // same query into the id lookup.
                    string sql = "select count(*) from [q_" + t[2] + "] where [" + t[3] + "]=@p0";
                    int id = Convert.ToInt32(WebSteps.Scalar(sql.Replace("count(*)", "[id]"), t[4] + stamp));
                    foreach (int allowed in new[] { 0, 1 })
                        using (Office.Grant((t[1], allowed)))
                        {
                            WebSteps.Menu(web, t[0]);
                            Assert.Contains(t[4] + stamp, WebSteps.Rows(web));
                            // A Label whose Name is the row id is passed as the sender. The
                            // outcome is checked in the second confirmed text.
                            List<string> shown = WorkUi.Confirm(() => Forms.Call(web, "del", new Label { Name = id.ToString() }, EventArgs.Empty));
                            Assert.StartsWith(allowed == 1 ? "删除成功" : "删除失败", shown[1]);
                            // Refused leaves the row (1 − 0 = 1) and permitted removes it (1 − 1 =
                            // 0).
                            Assert.Equal(1 - allowed, Convert.ToInt32(WebSteps.Scalar(sql, t[4] + stamp)));
                            // The list must show the row exactly when it still exists in the
                            // database.
                            Assert.Equal(allowed == 0, WebSteps.Rows(web).Contains(t[4] + stamp));
                        }
                }
                // The role count must be unchanged after all eight deletes, proving none of them
                // acted on the main window's list.
                Assert.Equal(roles, WebSteps.Scalar("select count(*) from [q_permis]"));
            }
            finally
            {
                web.Close();
            }
        }

        /// <summary>
        /// Deleting a news category takes its news with it, recorded as news: the next sync keeps
        /// every other category, the one bearing a deleted news item's number among them.
        /// </summary>
        [Fact]
        public void CategoryDeleteTakesItsNewsAndTheSyncKeepsEveryOtherCategory()
        {
            string stamp = DateTime.Now.Ticks.ToString().Substring(10);
            // With cat 0 the helper adds a category, otherwise a news item in category cat. It
            // returns the table's highest id as the new row's id.
            Func<string, int, int> add = (name, cat) =>
            {
                Assert.True(cat == 0 ? DbInsert.Insertnewsli(name + stamp, "", "", Utils.myid) : DbInsert.Insertnewart(name + stamp, "", "", "", Utils.myid, cat));
                return Convert.ToInt32(WebSteps.Scalar(cat == 0 ? "select max([id]) from [q_newsli]" : "select max([id]) from [q_newart]"));
            };
            int deleted = add("含闻类", 0);
            add("类中闻", deleted);
            // Categories and news are numbered apart: add to either until a category bears a news item's number.
            int twin = add("同号类", 0), news = add("类中闻", deleted);
            // Advances whichever id is lower. For example, category 40 and news 37 lead to three
            // more news inserts (38, 39, 40) before the loop stops.
            while (twin != news)
                if (twin < news)
                    twin = add("同号类", 0);
                else
                    news = add("类中闻", deleted);
            WebSite web = WebSteps.Open(app);
            try
            {
                using (Office.Grant(("newslidel", 1)))
                {
                    WebSteps.Menu(web, "新闻类别");
                    // Index 1 is the message shown after the confirmation, and it must report
                    // success.
                    Assert.StartsWith("删除成功", WorkUi.Confirm(() => Forms.Call(web, "del", new Label { Name = deleted.ToString() }, EventArgs.Empty))[1]);
                }
                // The cast makes null a single element of the params array rather than the array
                // itself, matching the explicit new object[] { null } call above.
                Forms.Call(app.Main, "ThreadTick", (object)null);
                WebSteps.Menu(web, "新闻类别");
                Assert.Contains("同号类" + stamp, WebSteps.Rows(web));
                Assert.DoesNotContain("含闻类" + stamp, WebSteps.Rows(web));
                // The category that shares the deleted news item's number must still be in the
                // cache.
                Assert.Equal(1, Xmldata.XmlNumber("newsli", "[id]=" + twin));
                // With no filter, the cache count must equal the table's count, so the sync
                // dropped no other category.
                Assert.Equal(Convert.ToInt32(WebSteps.Scalar("select count(*) from [q_newsli]")), Xmldata.XmlNumber("newsli", ""));
                // The category's news must be gone from the database and from the cache alike.
                Assert.Equal(0, Convert.ToInt32(WebSteps.Scalar("select count(*) from [q_newart] where [news_type]=@p0", deleted)));
                Assert.Equal(0, Xmldata.XmlNumber("newart", "[news_type]=" + deleted));
            }
            finally
            {
                web.Close();
            }
        }
    }

    /// <summary>Reaches the website window and the database the way the program does.</summary>
    static class WebSteps
    {
        /// <summary>Opens 网站套装 through the main window's own menu handler.</summary>
        public static WebSite Open(App app)
        {
            // A new menu item captioned 网站套装 is the sender. The newest WebSite among the open
            // forms is taken, and DoEvents lets its pending load messages run first.
            Forms.Call(app.Main, "OpenSoft", new ToolStripMenuItem("网站套装"), EventArgs.Empty);
            WebSite web = Application.OpenForms.OfType<WebSite>().Last();
            Application.DoEvents();
            return web;
        }

        /// <summary>Clicks a leaf of the website window's menu (they all go to ExeClick).</summary>
        public static void Menu(Form web, string caption)
        {
            Forms.Call(web, "ExeClick", new ToolStripMenuItem(caption), EventArgs.Empty);
        }

        /// <summary>Clicks a picker box and chooses the list entry whose value is value.</summary>
        public static void Pick(Form form, string box, string value)
        {
            // Clicking the box adds a ComboBox inside it, and Last takes the most recent one.
            Control b = Forms.Find(form, box);
            Forms.Click(form, "TextBoxClick", b);
            ComboBox c = b.Controls.OfType<ComboBox>().Last();
            // Matches the ValueMember column of each row as a string, and First throws if no entry
            // has that value.
            c.SelectedIndex = Enumerable.Range(0, c.Items.Count).First(i => Convert.ToString(((DataRowView)c.Items[i])[c.ValueMember]) == value);
            // Calling MyComboBox applies the choice as the form's own selection handler would.
            Forms.Call(form, "MyComboBox", c, EventArgs.Empty);
        }

        /// <summary>The texts of the one list the website window shows.</summary>
        public static List<string> Rows(WebSite web)
        {
            // Assert.Single fails if the panel holds anything but one list, then gathers every
            // text inside that list.
            return Texts(Assert.Single(web.tableLayoutPanel3.Controls.Cast<Control>()));
        }

        /// <summary>Every text shown inside a control.</summary>
        public static List<string> Texts(Control c)
        {
            // Depth-first, the control's own text comes first, including empty ones, so ordering
            // and blanks reflect the control tree.
            List<string> all = new List<string> { c.Text };
            foreach (Control child in c.Controls)
                all.AddRange(Texts(child));
            return all;
        }

        /// <summary>Every control of a type inside a control.</summary>
        public static List<T> All<T>(Control c) where T : Control
        {
            // Collects matching direct children, then recurses into every child, matching or not,
            // so controls of type T at any depth are found.
            List<T> all = c.Controls.OfType<T>().ToList();
            foreach (Control child in c.Controls)
                all.AddRange(All<T>(child));
            return all;
        }

        /// <summary>Every item of the tool strips inside a control.</summary>
        public static List<ToolStripItem> Items(Control c)
        {
            // Only the top-level items of each ToolStrip are collected; entries inside their
            // dropdowns are reached through DropDownItems.
            List<ToolStripItem> all = c is ToolStrip ? ((ToolStrip)c).Items.Cast<ToolStripItem>().ToList() : new List<ToolStripItem>();
            foreach (Control child in c.Controls)
                all.AddRange(Items(child));
            return all;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (SqlConnection conn = new SqlConnection(Utils.conn))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
