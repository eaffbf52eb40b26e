using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// The posting (发房软件), search (搜房软件) and sharing (聚房软件) windows opened from the
    /// main window's menu, behind their purchase flags.
    /// </summary>
    [Collection("app")]
    public class AddonTests
    {
        readonly App app;

        public AddonTests(App app)
        {
            this.app = app;
            // The App fixture and the program's statics are shared across the collection, so login
            // happens only while Utils.myid is still 0.
            if (Utils.myid == 0)
                app.Login("admin", "admin");
        }

        static T Open<T>(App app, string caption) where T : Form
        {
            // OpenSoft picks the window by the menu item's caption. Last() takes the newest window
            // of that type in case an earlier one is still open.
            Forms.Call(app.Main, "OpenSoft", new ToolStripMenuItem(caption), EventArgs.Empty);
            T form = Application.OpenForms.OfType<T>().Last();
            // Lets the new window handle its pending messages before the test reads its controls.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void WithoutPurchaseEachWindowTellsSoAndPostingAndSearchRefuse()
        {
            // Precondition: Activated.Seed leaves every purchase flag off, and the other tests put
            // them back in finally.
            Assert.False(Utils.isrelhou || Utils.issofang || Utils.issharin);
            release rel = Open<release>(app, "发房软件");
            sofang so = Open<sofang>(app, "搜房软件");
            sharing sh = Open<sharing>(app, "聚房软件");
            try
            {
                Assert.Contains(WebSteps.Texts(rel.tableLayoutPanel3), t => t.Contains("您现在还不是发房用户"));
                Assert.Contains(WebSteps.Texts(so.tableLayoutPanel3), t => t.Contains("您现在还不是搜房用户"));
                Assert.Contains(WebSteps.Texts(sh), t => t.Contains("您现在还不是聚房用户"));
                // 发送到网站 on a listing's right-click menu, and 重新搜房 in the search window.
                ConMenu menu = new ConMenu();
                menu.LoadMenustrip(new Label(), "1");
                Assert.Equal(new[] { "非发房用户，无法使用发房组件！" }, Dialogs.Capture(() => Forms.Call(menu, "Relfrm", new ToolStripMenuItem { Name = "Wbtc" }, EventArgs.Empty)));
                Assert.Equal(new[] { "非搜房用户，无法使用搜房组件！" }, Dialogs.Capture(() => Forms.Call(so, "ReClick", null, EventArgs.Empty)));
            }
            finally
            {
                rel.Close();
                so.Close();
                sh.Close();
            }
        }

        /// <summary>
        /// 加入聚房库 on a listing row's right-click menu (FormUi.Rowlabel) gives the purchase
        /// message; with the sharing purchase it starts FrmPri.PubShar, whose timer watches the
        /// listing's page. (Mono's WebBrowser keeps no address, so the page is not read back.)
        /// </summary>
        [Fact]
        public void SharingFromTheRowMenuNeedsThePurchaseAndThenStartsTheShare()
        {
            int module = Utils.Module;
            // Utils.Module is static and shared, so the old value is restored in finally.
            Utils.Module = 1;
            ToolStripItem share = new FormUi().Rowlabel("", "7", 10, 10, System.Drawing.Color.Black).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "加入聚房库");
            Assert.Equal(new[] { "非聚房用户，无法加入聚房库！" }, Dialogs.Capture(share.PerformClick));
            Utils.issharin = true;
            try
            {
                using (Office.Settings(("domain", "www.qualevel.test")))
                {
                    Assert.Empty(Dialogs.Capture(share.PerformClick));
                    // Timer's private Tick field holds the handlers. A handler whose target is
                    // itself a delegate is unwrapped once to reach FrmPri. Single fails unless
                    // exactly one running timer belongs to FrmPri.
                    System.Windows.Forms.Timer watch = Timers().Single(t => ((EventHandler)typeof(System.Windows.Forms.Timer).GetField("Tick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(t))
                        .GetInvocationList().Any(d => ((d.Target as Delegate)?.Target ?? d.Target) is FrmPri));
                    // Stopped so the watch does not keep firing during later tests.
                    watch.Stop();
                }
            }
            finally
            {
                // Resets the flag so the next test's precondition that no purchase is set still
                // holds.
                Utils.issharin = false;
                Utils.Module = module;
            }
        }

        /// <summary>The UI thread's running WinForms timers, from Mono's X11 driver.</summary>
        static IEnumerable<System.Windows.Forms.Timer> Timers()
        {
            // Mono-only internals: under another driver GetType gives null and the next line
            // throws NullReferenceException.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object queue = ((Hashtable)x11.GetField("MessageQueues", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[Thread.CurrentThread];
            // ToList copies the list, so later timer starts and stops do not change what the
            // caller enumerates.
            return ((ArrayList)queue.GetType().GetField("timer_list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(queue)).Cast<System.Windows.Forms.Timer>().ToList();
        }

        [Fact]
        public void PostingToASiteThatNeverAnswersIsLoggedAsFailedAndNotCounted()
        {
            // Ticks has 18 digits, so Substring(10) keeps the last 8, making the title unique per
            // run. For example, 638500000012345678 gives "12345678".
            string title = "发房" + DateTime.Now.Ticks.ToString().Substring(10);
            // @p0 fills both house_title and house_thisno with the title.
            WebSteps.Scalar("insert into [q_houser] ([house_title],[house_thisno],[house_type],[house_userid],[house_city]) values (@p0,@p0,0,@p1,@p2)", title, Utils.myid, Struser.userinfo.city);
            int id = Convert.ToInt32(WebSteps.Scalar("select [id] from [q_houser] where [house_title]=@p0", title));
            DbInsert.Inserthistory("", 0, 1, id, Utils.myid);
            // Runs the sync by hand so the new listing and its history reach the program before
            // the menu is built. The single null is the timer's state argument.
            Forms.Call(app.Main, "ThreadTick", new object[] { null });
            release rel = Open<release>(app, "发房软件");
            string site = Xmldata.XmlTable("relhou", "[relhou_name]='百姓网'").Rows[0]["id"].ToString();
            int module = Utils.Module;
            Utils.isrelhou = true;
            try
            {
                Forms.Call(rel, "relhou", null, EventArgs.Empty);
                WebSteps.All<CheckBox>(rel.tableLayoutPanel3).Single(b => b.Name == site).Checked = true;
                // 发送到网站 → 百姓网 on the listing's right-click menu in module 1.
                Utils.Module = 1;
                Label row = new Label();
                new ConMenu().LoadMenustrip(row, id.ToString());
                ToolStripMenuItem send = row.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "发送到网站");
                List<string> shown = Dialogs.Capture(() =>
                {
                    send.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "百姓网").PerformClick();
                    // Waits up to 60 s for the failed post to be logged in ReText under this
                    // title.
                    Pump.Until(() => Sqlser.InXml("ReText", "title", title), 60);
                });
                Assert.Equal(new[] { "百姓网:网站无法访问" }, shown);
                Assert.Equal("网站无法访问", Sqlser.IdXmlTable("ReText", "title", title).Rows[0]["state"]);
                // allnum stays "0" because a failed post is not counted.
                Assert.Equal("0", Sqlser.IdXmlTable("ReSite", "tableid", site).Rows[0]["allnum"]);
            }
            finally
            {
                Utils.isrelhou = false;
                Utils.Module = module;
                Sqlser.DelXml("ReSite", "tableid", site);
                // ConMenu.Sitetable is a static copy of ReSite, reloaded here so later menus do
                // not list the removed site.
                ConMenu.Sitetable = Sqlser.XmlTable("ReSite", 1, Sqlser.ReadXmlNumber("ReSite"));
                rel.Close();
            }
        }

        /// <summary>
        /// 加入发房库 on a listing's right-click menu queues it in ReInfo (the user's data.db) with
        /// its title as written, an & included.
        /// </summary>
        [Fact]
        public void ListingQueuedForPostingKeepsItsTitle()
        {
            string title = "楼&院" + DateTime.Now.Ticks.ToString().Substring(10);
            WebSteps.Scalar("insert into [q_houser] ([house_title],[house_thisno],[house_type],[house_userid],[house_city]) values (@p0,@p0,0,@p1,@p2)", title, Utils.myid, Struser.userinfo.city);
            string id = WebSteps.Scalar("select [id] from [q_houser] where [house_title]=@p0", title).ToString();
            DbInsert.Inserthistory("", 0, 1, Convert.ToInt32(id), Utils.myid);
            Forms.Call(app.Main, "ThreadTick", new object[] { null });
            int module = Utils.Module;
            Utils.Module = 1;
            try
            {
                Label row = new Label();
                new ConMenu().LoadMenustrip(row, id);
                row.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "加入发房库").PerformClick();
                Sqlser.ReadXml();
                Assert.Equal(title, Sqlser.IdXmlTable("ReInfo", "tableid", id).Rows[0]["title"]);
            }
            finally
            {
                Utils.Module = module;
                Sqlser.DelXml("ReInfo", "tableid", id);
            }
        }

        [Fact]
        public void PostingSiteEditedThroughModirelIsSavedAndKeptInStepInReSite()
        {
            release rel = Open<release>(app, "发房软件");
            DataRow site = Xmldata.XmlTable("relhou", "[relhou_name]='赶集网'").Rows[0];
            string id = site["id"].ToString();
            try
            {
                Forms.Call(rel, "relhou", null, EventArgs.Empty);
                List<CheckBox> boxes = WebSteps.All<CheckBox>(rel.tableLayoutPanel3);
                // Expects all 16 posting sites from the seeded relhou table.
                Assert.Equal(16, boxes.Count);
                Assert.Contains("58同城网", WebSteps.Texts(rel.tableLayoutPanel3));
                // Ticking the site puts it in ReSite (the user's data.db).
                boxes.Single(b => b.Name == id).Checked = true;
                Assert.True(Sqlser.InXml("ReSite", "tableid", id));
                string artid = Sqlser.IdXmlTable("ReSite", "tableid", id).Rows[0]["artid"].ToString();

                // The checkbox and its 设置 label share the site id as Name, so the label is picked
                // by its text too.
                Label set = WebSteps.All<Label>(rel.tableLayoutPanel3).Single(l => l.Name == id && l.Text == "设置");
                Forms.Call(rel, "Domainset", set, EventArgs.Empty);
                Form modi = rel.MdiChildren.Single(f => f.Name == "modirel");
                Forms.Set(modi, "name", "赶集网改");
                Forms.Set(modi, "limit", "5");
                Assert.Equal(new[] { "恭喜！保存网站设置成功！" }, Dialogs.Capture(() => Forms.Click(modi, "subClick")));

                Assert.Equal(1L, Convert.ToInt64(WebSteps.Scalar("select count(*) from [q_relhou] where [id]=@p0 and [relhou_name]=@p1 and [relhou_limit]=5", Convert.ToInt32(id), "赶集网改")));
                Assert.Contains("赶集网改", WebSteps.Texts(rel.tableLayoutPanel3));
                // The node as release's Selin stores it: same artid, addresses through Utils.Encrypt.
                Func<string, string> node = name => Sqlser.DataXml.SelectSingleNode("//ReSite[String[@name='tableid']='" + id + "']/String[@name='" + name + "']").InnerText;
                Assert.Equal(new[] { artid, "赶集网改", "5", site["relhou_module"].ToString(), Utils.Encrypt(site["relhou_uphsadd"].ToString()) },
                    new[] { node("artid"), node("domname"), node("limit"), node("module"), node("uphsadd") });
            }
            finally
            {
                // Puts the row back under its original name, which the lookup by 赶集网 above needs
                // on the next run.
                DbUpdate.updaterelhou("赶集网", site["relhou_module"].ToString(), site["relhou_city"].ToString(), site["relhou_quyu"].ToString(), site["relhou_quyustr"].ToString(), site["relhou_shangq"].ToString(), site["relhou_shangqstr"].ToString(), site["relhou_logadd"].ToString(), site["relhou_regadd"].ToString(), site["relhou_uphsadd"].ToString(), site["relhou_uphradd"].ToString(), site["relhou_uprsadd"].ToString(), site["relhou_uprradd"].ToString(), Utils.Maths(site["relhou_iscomm"].ToString()), Utils.Maths(site["relhou_limit"].ToString()), Convert.ToInt32(id));
                Sqlser.DelXml("ReSite", "tableid", id);
                ConMenu.Sitetable = Sqlser.XmlTable("ReSite", 1, Sqlser.ReadXmlNumber("ReSite"));
                rel.Close();
            }
        }
    }
}
