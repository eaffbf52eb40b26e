using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// <summary>The main window's menus, lists, paging and delete.</summary>
    [Collection("app")]
    public class MainWindowTests
    {
        readonly App app;

        public MainWindowTests(App app)
        {
            this.app = app;
            if (Utils.myid == 0)
                app.Login("admin", "admin");
        }

        /// <summary>
        /// Every menu item, clicked through its Click handler, opens its module list (a caption
        /// FormUi.mymod knows, with rows or a child form shown) or its window, and nothing throws.
        /// </summary>
        [Fact]
        public void EveryMenuItemOpensItsListOrWindow()
        {
            var windows = new Dictionary<string, string> { { "网站套装", "WebSite" }, { "发房软件", "release" }, { "搜房软件", "sofang" }, { "聚房软件", "sharing" } };
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            List<string> faults = new List<string>();
            string current = "";
            ThreadExceptionEventHandler caught = (s, e) => faults.Add(current + ": " + e.Exception);
            Application.ThreadException += caught;
            List<ToolStripMenuItem> items = Leaves(Forms.Field<MenuStrip>(app.Main, "menuStrip1").Items).ToList();
            try
            {
                foreach (ToolStripMenuItem item in items)
                {
                    current = item.Text;
                    Utils.Module = -1;
                    try
                    {
                        Dialogs.Capture(() => { item.PerformClick(); Application.DoEvents(); });
                    }
                    catch (Win32Exception e) when (current == "意见反馈" && e.StackTrace.Contains("main.GuestClick"))
                    {
                        // It hands the feedback page's address to the desktop's browser through
                        // Process.Start; this machine has none, so Mono reports the file missing.
                        continue;
                    }
                    catch (Exception e)
                    {
                        faults.Add(current + ": " + e);
                        continue;
                    }
                    if (current == "意见反馈")
                        continue;
                    if (windows.ContainsKey(current))
                    {
                        if (!Application.OpenForms.Cast<Form>().Any(f => f.Name == windows[current] && f.Visible))
                            faults.Add(current + ": no window " + windows[current]);
                    }
                    else if (Utils.Module != new FormUi().mymod(current) || Utils.Module <= 0)
                        faults.Add(current + ": module " + Utils.Module);
                    else if (Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel1").Controls.Count == 0 && app.Main.MdiChildren.Length == 0)
                        faults.Add(current + ": nothing shown");
                }
            }
            finally
            {
                Application.ThreadException -= caught;
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                    if (!f.IsMdiChild)
                        f.Close();
            }
            Assert.Equal(34, items.Count);
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        /// <summary>
        /// With more than 20 rows the agency list shows 20, the pager appears, and its page 2
        /// button shows the next rows, newest first. The rows lie under the header captions and
        /// above the pager, however the window scaled its designed bounds.
        /// </summary>
        [Fact]
        public void ListPastTwentyRowsShowsTheRestOnPageTwo()
        {
            Utils.Module = 29;
            for (int n = Xmldata.XmlNumber("blackl", ""); n < 23; n++)
                Assert.True(DbInsert.Insertblackl("分页中介" + n, "0100000000", "", "城区"));
            List<string> ids = Xmldata.XmlTable("blackl", "").Rows.Cast<System.Data.DataRow>().Select(r => r["id"].ToString()).OrderByDescending(int.Parse).ToList();
            Open("中介名单");
            Assert.Equal(ids.Take(20), RowIds());
            TableLayoutPanel pager = Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel3");
            Assert.True(pager.Height > 0);
            Assert.Contains(All(pager), c => c.Text == "第1页/共" + ((ids.Count + 19) / 20) + "页/" + ids.Count + "条记录");
            TableLayoutPanel header = Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel2"), rows = Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel1");
            Assert.True(header.Bottom <= rows.Top && rows.Bottom <= pager.Top, header.Bounds + " " + rows.Bounds + " " + pager.Bounds);

            Forms.Click(app.Main, "link", All(pager).OfType<Button>().First(b => b.Text == "2"));
            Assert.Equal(ids.Skip(20).Take(20), RowIds());
            Assert.Contains(All(pager), c => c.Text.StartsWith("第2页/"));
        }

        /// <summary>
        /// Without the delete permission for the agency list, main's delete asks, then shows the
        /// refusal, and the row stays in the database, the cache and the list.
        /// </summary>
        [Fact]
        public void DeleteWithoutItsPermissionIsRefusedAndTheRowStays()
        {
            SetPermission("blackldel", false);
            Utils.Module = 29;
            Assert.True(DbInsert.Insertblackl("不可删中介", "0100000001", "", "城区"));
            string id = Xmldata.XmlTable("blackl", "[blackl_name]='不可删中介'").Rows[0]["id"].ToString();
            Open("中介名单");
            Label del = All(Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel1")).OfType<Label>().Single(l => l.Text == "删除" && l.Name == id);

            List<string> said = Answer(DialogResult.OK, () => Forms.Click(app.Main, "del", del));
            Assert.Equal(2, said.Count);
            Assert.StartsWith("删除将不可逆！", said[0]);
            Assert.StartsWith("删除失败,可能是以下原因造成！", said[1]);
            Assert.Equal(1, Dbdown.AllDataTable("29", " where id=" + id).Rows.Count);
            Assert.Equal(1, Xmldata.XmlNumber("blackl", "[id]=" + id));
            Assert.Contains(id, RowIds());
        }

        /// <summary>
        /// The notice ticker (main's timer1_Tick) shows a notice on the first tick after a login
        /// however long the timer ran before it, and the next notice five ticks later.
        /// </summary>
        [Fact]
        public void NoticeTickerShowsANoticeAfterLoginAndTheNextEveryFifthTick()
        {
            Assert.True(DbInsert.Insertannoun("公告甲", "", Utils.myid, 0));
            Assert.True(DbInsert.Insertannoun("公告乙", "", Utils.myid, 0));
            ToolStripLabel ticker = Forms.Field<ToolStripLabel>(app.Main, "toolStripLabel1");
            typeof(main).GetField("times", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app.Main, 40);
            ticker.Text = "";
            Forms.Call(app.Main, "timer1_Tick", null, EventArgs.Empty);
            string shown = ticker.Text;
            Assert.Equal(1, Xmldata.XmlNumber("announ", "[announ_title]='" + shown + "'"));
            for (int i = 0; i < 4; i++)
                Forms.Call(app.Main, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal(shown, ticker.Text);
            Forms.Call(app.Main, "timer1_Tick", null, EventArgs.Empty);
            Assert.NotEqual(shown, ticker.Text);
        }

        /// <summary>Clicks the menu item with that caption.</summary>
        void Open(string caption)
        {
            Dialogs.Capture(() => Leaves(Forms.Field<MenuStrip>(app.Main, "menuStrip1").Items).Single(i => i.Text == caption).PerformClick());
        }

        /// <summary>The record ids of the rows the list shows, from their delete links, top down.</summary>
        List<string> RowIds()
        {
            return All(Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel1")).OfType<Label>().Where(l => l.Text == "删除").Select(l => l.Name).ToList();
        }

        /// <summary>
        /// Sets one switch of the logged-in user's permission role the way a user does: the
        /// permission list's edit link, the switch, then save.
        /// </summary>
        void SetPermission(string name, bool on)
        {
            Open("权限设置");
            string role = Struser.userinfo.permis.ToString();
            Forms.Click(app.Main, "modi", All(Forms.Field<TableLayoutPanel>(app.Main, "tableLayoutPanel1")).OfType<Label>().Single(l => l.Text == "修改" && l.Name == role));
            modipermis form = app.Main.MdiChildren.OfType<modipermis>().Single();
            All(form).OfType<RadioButton>().Single(r => r.Name == name && r.Text == (on ? "是" : "否")).Checked = true;
            Assert.Equal(new[] { "恭喜！保存权限成功！" }, Dialogs.Capture(() => Forms.Call(form, "subClick", null, EventArgs.Empty)));
            Assert.Equal(on, (bool)typeof(StrPerm).GetProperty(name).GetValue(Struser.strperm));
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>Answers every message box shown while the action runs; returns their texts.</summary>
        static List<string> Answer(DialogResult answer, Action action)
        {
            Type box = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == box && f.DialogResult == DialogResult.None).ToArray())
                {
                    texts.Add((string)box.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        static IEnumerable<ToolStripMenuItem> Leaves(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (item.DropDownItems.Count == 0)
                    yield return item;
                foreach (ToolStripMenuItem leaf in Leaves(item.DropDownItems))
                    yield return leaf;
            }
        }
    }
}
