using System;
using System.Collections.Generic;
using System.Data;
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
    /// What the dictionary, organisation and work tests share: opening a module's forms from the
    /// main window, picking from the forms' drop-downs, answering OK to message boxes, and
    /// changing the signed-in user's role through the role form (权限设置 → 修改).
    /// </summary>
    static class WorkUi
    {
        static readonly Type BoxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        /// <summary>
        /// Like Dialogs.Capture, but answers every message box with its OK button (Close() would
        /// answer Cancel to an OK/Cancel prompt).
        /// </summary>
        public static List<string> Confirm(Action action)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType() == BoxType && f.Visible && answered.Add(f))
                    {
                        texts.Add((string)BoxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Opens a module's list the way its menu item does.</summary>
        public static void Module(App app, string caption)
        {
            if (Utils.myid == 0)
                app.Login("admin", "admin");
            Forms.Call(app.Main, "ExeClick", new ToolStripMenuItem(caption), EventArgs.Empty);
        }

        /// <summary>The list's 录入 (id 0) or a row's 修改; returns the form the main window opened.</summary>
        public static T Open<T>(App app, int id = 0) where T : Form
        {
            if (id == 0)
                Forms.Call(app.Main, "add", null, EventArgs.Empty);
            else
                Forms.Call(app.Main, "modi", new Label { Name = "id" + id }, EventArgs.Empty);
            return app.Main.MdiChildren.OfType<T>().Single(f => !f.IsDisposed);
        }

        /// <summary>
        /// Clicks a picker box (a text box that opens a drop-down inside itself), chooses the
        /// item whose value is given and commits the choice as the user's click would.
        /// </summary>
        public static void Pick(Form form, string box, string value)
        {
            TextBox text = (TextBox)form.Controls.Find(box, true).First(c => c is TextBox);
            Forms.Click(form, "TextBoxClick", text);
            Control inner = text.Controls.Cast<Control>().Last();
            ComboBox combo = inner as ComboBox;
            if (combo == null)
            {
                ((DateTimePicker)inner).Value = DateTime.Parse(value);
                return;
            }
            for (int i = 0; i < combo.Items.Count; i++)
            {
                object item = combo.Items[i];
                string v = item is ComValue ? ((ComValue)item).selectValue : ((DataRowView)item)["id"].ToString();
                if (v == value)
                    combo.SelectedIndex = i;
            }
            Assert.True(combo.SelectedIndex >= 0, box + " offers no " + value);
            Forms.Call(form, "MyComboBox", combo, EventArgs.Empty);
        }

        /// <summary>Clicks the form's 保存 and hands back the messages it showed.</summary>
        public static List<string> Save(Form form, string handler = "subClick")
        {
            return Confirm(() => Forms.Click(form, handler));
        }

        /// <summary>The id of the newest cached row of a table matching the filter, 0 if none.</summary>
        public static int Id(string table, string seach)
        {
            DataTable dt = Xmldata.XmlTable(table, seach);
            return dt.Rows.Count > 0 ? Utils.Maths(dt.Rows[0]["id"].ToString()) : 0;
        }

        /// <summary>
        /// Sets switches and scopes of the signed-in user's role through the role form and saves
        /// it; disposing the result puts the old values back the same way.
        /// </summary>
        public static IDisposable Grant(App app, params object[] nameValue)
        {
            if (Utils.myid == 0)
                app.Login("admin", "admin");
            int role = Struser.userinfo.permis;
            DataRow row = Xmldata.XmlTable("permis", "[id]=" + role).Rows[0];
            object[] old = new object[nameValue.Length];
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                old[i] = nameValue[i];
                old[i + 1] = Utils.Maths(row["permis_" + nameValue[i]].ToString());
            }
            SetRole(app, role, nameValue);
            return new Undo(() => SetRole(app, role, old));
        }

        static void SetRole(App app, int role, object[] nameValue)
        {
            int module = Utils.Module;
            Module(app, "权限设置");
            modipermis form = Open<modipermis>(app, role);
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                string name = (string)nameValue[i];
                int value = (int)nameValue[i + 1];
                Control[] found = form.Controls.Find(name, true);
                RadioButton radio = found.OfType<RadioButton>().FirstOrDefault(r => r.Text == (value == 1 ? "是" : "否"));
                if (radio != null)
                    radio.Checked = true;
                else
                {
                    ComboBox combo = found.OfType<ComboBox>().Single();
                    combo.SelectedIndex = combo.Items.Cast<ComValue>().ToList().FindIndex(c => c.selectValue == value.ToString());
                    Forms.Call(form, "MyComboBox", combo, EventArgs.Empty);
                }
            }
            Assert.Equal(new[] { "恭喜！保存权限成功！" }, Save(form));
            DataRow row = Xmldata.XmlTable("permis", "[id]=" + role).Rows[0];
            for (int i = 0; i < nameValue.Length; i += 2)
                Assert.Equal(nameValue[i + 1].ToString(), row["permis_" + nameValue[i]].ToString());
            Utils.Module = module;
        }

        sealed class Undo : IDisposable
        {
            readonly Action action;
            public Undo(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }

        /// <summary>The first value the query gives, straight from the database.</summary>
        public static string Sql(string sql)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Utils.conn))
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql.Replace("[q_", "[" + Utils.prefix), conn))
            {
                conn.Open();
                object o = cmd.ExecuteScalar();
                return o == null ? null : o.ToString();
            }
        }

        /// <summary>Texts of the labels the main window's list shows.</summary>
        public static List<string> ListTexts(App app)
        {
            return All(app.Main.tableLayoutPanel1).Select(c => c.Text).ToList();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }
    }

    /// <summary>Contracts, daily tasks, notices, the agency list and backup/restore.</summary>
    [Collection("app")]
    public class WorkTests
    {
        readonly App app;

        public WorkTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// 中介名单: 录入中介 saves an agency that the list shows; 修改 changes it in the cache and
        /// the database.
        /// </summary>
        [Fact]
        public void AgencyIsAddedThenModified()
        {
            using (WorkUi.Grant(app, "blackl", 1, "blacklmodi", 1))
            {
                WorkUi.Module(app, "中介名单");
                addblackl add = WorkUi.Open<addblackl>(app);
                Forms.Set(add, "name", "黑中介甲");
                Forms.Set(add, "tel", "13900000291");
                Forms.Set(add, "place", "老街");
                Assert.Equal(new[] { "恭喜！信息保存成功！" }, WorkUi.Save(add));
                int id = WorkUi.Id("blackl", "[blackl_tel]='13900000291'");
                Assert.True(id > 0);
                Assert.Contains("黑中介甲", WorkUi.ListTexts(app));

                modiblackl modi = WorkUi.Open<modiblackl>(app, id);
                Assert.Equal("黑中介甲", Forms.Find(modi, "name").Text);
                Forms.Set(modi, "place", "新街");
                Assert.Equal(new[] { "恭喜！信息保存成功！" }, WorkUi.Save(modi));
                Assert.Equal("新街", Xmldata.XmlTable("blackl", "[id]=" + id).Rows[0]["blackl_place"].ToString());
                Assert.Equal("新街", WorkUi.Sql("select [blackl_place] from [q_blackl] where [id]=" + id));
            }
        }

        /// <summary>
        /// 合同管理: a contract saved through 合同录入 works out what the owner still owes; its
        /// 修改 form adds a progress row, shows it, and refuses a second of the same kind today.
        /// </summary>
        [Fact]
        public void ContractIsSavedThenGetsAProgressRow()
        {
            using (WorkUi.Grant(app, "turnov", 5, "turnovmodi", 5))
            {
                WorkUi.Module(app, "合同管理");
                addturnov add = WorkUi.Open<addturnov>(app);
                Forms.Set(add, "thisno", "HT-917");
                Forms.Set(add, "types", "买卖");
                Forms.Set(add, "haddress", "人民路8号2-301");
                Forms.Set(add, "ownname", "业主甲");
                Forms.Set(add, "cusname", "客户乙");
                Forms.Set(add, "ownshouldint", "5000");
                Forms.Set(add, "owninterm", "2000");
                Assert.Equal(new[] { "恭喜！保存合同成功！" }, WorkUi.Save(add));
                DataRow row = Xmldata.XmlTable("turnov", "[turnov_thisno]='HT-917'").Rows[0];
                int id = Utils.Maths(row["id"].ToString());
                Assert.Equal(3000m, Utils.strtoble(row["turnov_ownarrears"].ToString()));
                Assert.Equal(Utils.myid.ToString(), row["turnov_pressuser"].ToString());
                Assert.Contains("客户乙", WorkUi.ListTexts(app));

                moditurnov modi = WorkUi.Open<moditurnov>(app, id);
                WorkUi.Pick(modi, "arounds", "1");
                Forms.Set(modi, "interm", "2000");
                Forms.Set(modi, "progre", "业主付首付");
                Assert.Equal(new[] { "恭喜！添加进度成功！" }, WorkUi.Save(modi, "proClick"));
                DataTable progre = DbSelect.turprogre(id);
                Assert.Equal(1, progre.Rows.Count);
                Assert.Equal("1", progre.Rows[0]["progre_around"].ToString());
                Assert.Equal(2000m, Utils.strtoble(progre.Rows[0]["progre_interm"].ToString()));
                Assert.Contains("业主付首付", WorkUi.All(modi).Select(c => c.Text));

                Forms.Set(modi, "progre", "业主再付");
                Assert.Equal(new[] { "该类型的进度今天已经添加过！" }, WorkUi.Save(modi, "proClick"));
                Assert.Equal(1, DbSelect.turprogre(id).Rows.Count);
            }
        }

        /// <summary>
        /// 每日任务: a task given to a picked member of staff carries that person's store and
        /// starts incomplete.
        /// </summary>
        [Fact]
        public void DailyTaskIsGivenToStaff()
        {
            using (WorkUi.Grant(app, "task", 5))
            {
                WorkUi.Module(app, "每日任务");
                addtaskre add = WorkUi.Open<addtaskre>(app);
                WorkUi.Pick(add, "userids", Utils.myid.ToString());
                Forms.Set(add, "name", "带看三套");
                Forms.Set(add, "content", "人民路片区");
                Assert.Equal(new[] { "恭喜！保存每日任务成功！" }, WorkUi.Save(add));
                DataRow row = Xmldata.XmlTable("taskre", "[taskre_name]='带看三套'").Rows[0];
                Assert.Equal(Utils.myid.ToString(), row["taskre_userid"].ToString());
                Assert.Equal(Struser.userinfo.stores.ToString(), row["taskre_stores"].ToString());
                Assert.Equal("0", row["taskre_complete"].ToString());
                Assert.Equal("1", WorkUi.Sql("select count(*) from [q_taskre] where [taskre_name]='带看三套'"));
            }
        }

        /// <summary>网络公告: a notice saved through 公告录入 shows in the notice list with its type.</summary>
        [Fact]
        public void NoticeShowsInTheNoticeList()
        {
            using (WorkUi.Grant(app, "announ", 1))
            {
                WorkUi.Module(app, "网络公告");
                addannoun add = WorkUi.Open<addannoun>(app);
                Forms.Set(add, "title", "周一例会");
                Forms.Set(add, "view", "九点开会");
                WorkUi.Pick(add, "typess", "1");
                Assert.Equal(new[] { "恭喜！保存公告成功！" }, WorkUi.Save(add));
                List<string> list = WorkUi.ListTexts(app);
                Assert.Contains("周一例会", list);
                Assert.Contains("重要", list);
                Assert.Equal("1", WorkUi.Sql("select [announ_type] from [q_announ] where [announ_title]='周一例会'"));
            }
        }

        /// <summary>
        /// 数据操作: 备份数据 then 还原数据, both answered OK; a row written after the backup is gone
        /// once the database is restored, and a second 备份数据 answered Cancel leaves the backup as
        /// it was. (The program then exits; the test keeps the shared windows open by refusing
        /// that one close.)
        /// </summary>
        [Fact]
        public void RestoreReturnsToTheBackup()
        {
            using (WorkUi.Grant(app, "databackup", 1))
            {
                WorkUi.Module(app, "数据操作");
                Assert.Equal(new[] { "备份数据需要较长时间,请在再次弹出提示时再进行下一步操作！确定备份吗?", "备份成功!" },
                             WorkUi.Confirm(() => Forms.Call(app.Main, "Backup", null, EventArgs.Empty)));
                string bak = Utils.SoftPath + "\\Users\\All Users\\1.bak";
                long size = new System.IO.FileInfo(bak).Length;
                Assert.Equal(new[] { "备份数据需要较长时间,请在再次弹出提示时再进行下一步操作！确定备份吗?" },
                             Dialogs.Capture(() => Forms.Call(app.Main, "Backup", null, EventArgs.Empty)));
                Assert.Equal(size, new System.IO.FileInfo(bak).Length);
                WorkUi.Sql("insert into [q_blackl] ([blackl_name],[blackl_tel]) values ('备份后','13900000341')");
                Assert.Equal("1", WorkUi.Sql("select count(*) from [q_blackl] where [blackl_tel]='13900000341'"));

                FormClosingEventHandler stay = (s, e) => e.Cancel |= e.CloseReason == CloseReason.ApplicationExitCall;
                Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                foreach (Form f in open)
                    f.FormClosing += stay;
                // main's 1-second tick queries the database; on a pooled session the restore has
                // ended it would throw inside the success message, so it waits for the new pool.
                Timer tick = Forms.Field<Timer>(app.Main, "timer1");
                tick.Stop();
                try
                {
                    Assert.Equal(new[] { "使用数据库还原将回到上次备份的状态！确定还原吗?", "数据还原成功,为避免数据丢失，在数据库还原后将关闭整个系统" },
                                 WorkUi.Confirm(() => Forms.Call(app.Main, "Reduction", null, EventArgs.Empty)));
                }
                finally
                {
                    foreach (Form f in open)
                        f.FormClosing -= stay;
                    System.Data.SqlClient.SqlConnection.ClearAllPools();
                    tick.Start();
                }
                Assert.Equal("0", WorkUi.Sql("select count(*) from [q_blackl] where [blackl_tel]='13900000341'"));
            }
        }

        /// <summary>
        /// 工作总结: a summary saved through 录入 shows a red 无人点评 in the list; that label
        /// opens the summary, and a review written there is stamped with the reviewer.
        /// </summary>
        [Fact]
        public void SummaryIsReviewedFromItsListLabel()
        {
            using (WorkUi.Grant(app, "disummar", 5, "summar", 1))
            {
                WorkUi.Module(app, "工作总结");
                addsummar add = WorkUi.Open<addsummar>(app);
                Forms.Set(add, "title", "九月总结");
                Forms.Set(add, "content", "带看十二次");
                Assert.Equal(new[] { "恭喜！保存总结成功！" }, WorkUi.Save(add));
                int id = WorkUi.Id("summar", "[summar_title]='九月总结'");

                Label none = WorkUi.All(app.Main.tableLayoutPanel1).OfType<Label>().Single(l => l.Text == "无人点评" && Utils.Maths(l.Name) == id);
                Forms.Click(app.Main, "modi", none);
                modisummar modi = app.Main.MdiChildren.OfType<modisummar>().Single();
                Assert.Equal("九月总结", Forms.Find(modi, "title").Text);
                Forms.Set(modi, "commenta", "继续保持");
                Assert.Equal(new[] { "恭喜！保存工作总结成功！" }, WorkUi.Save(modi));
                DataRow row = Xmldata.XmlTable("summar", "[id]=" + id).Rows[0];
                Assert.Equal("继续保持", row["summar_commenta"].ToString());
                Assert.Equal(Utils.myid.ToString(), row["summar_comusera"].ToString());
                Assert.DoesNotContain(WorkUi.All(app.Main.tableLayoutPanel1).OfType<Label>(), l => l.Text == "无人点评" && Utils.Maths(l.Name) == id);
            }
        }

        /// <summary>
        /// 资料修改: the user's own page saves the user's own fields; a blank password keeps the
        /// stored hash, and role, store and state, which the page does not show, stay as they were.
        /// </summary>
        [Fact]
        public void OwnProfileSavesOnlyTheUsersOwnFields()
        {
            using (WorkUi.Grant(app, "password", 1))
            {
                UserInfo before = Struser.userinfo;
                try
                {
                    WorkUi.Module(app, "资料修改");
                    mydata form = app.Main.MdiChildren.OfType<mydata>().Single();
                    Assert.Empty(form.Controls.Find("permiss", true));
                    Forms.Set(form, "myname", "李经理");
                    Forms.Set(form, "tel", "13700000031");
                    Assert.Equal(new[] { "恭喜！保存员工成功！" }, WorkUi.Save(form));
                    UserInfo after = Struser.userinfo;
                    Assert.Equal("李经理", after.myname);
                    Assert.Equal("13700000031", WorkUi.Sql("select [myadm_tel] from [q_admins] where [id]=" + Utils.myid));
                    Assert.Equal(before.password, after.password);
                    Assert.Equal(before.permis, after.permis);
                    Assert.Equal(before.stores, after.stores);
                    Assert.Equal(before.state, after.state);
                }
                finally
                {
                    DbUpdate.updateadm(before.username, before.password, before.myname, before.tel, "", Utils.Maths(before.position), before.email, before.detail,
                                       before.state, before.task, before.permis, before.stores, before.filmer, before.city, 0, 0, Utils.myid);
                }
            }
        }

        /// <summary>
        /// 系统设置: saving the settings page with one field changed changes that field only;
        /// every other setting comes back as it was stored.
        /// </summary>
        [Fact]
        public void SettingsSaveChangesOnlyWhatWasEdited()
        {
            using (WorkUi.Grant(app, "config", 1))
            {
                DataRow before = Xmldata.XmlTable("config").Rows[0];
                WorkUi.Module(app, "系统设置");
                config form = app.Main.MdiChildren.OfType<config>().Single();
                string shorts = Forms.Find(form, "shorts").Text;
                Forms.Set(form, "shorts", "测试公司");
                try
                {
                    Assert.Equal(new[] { "恭喜！保存系统设置成功！" }, WorkUi.Save(form));
                    Assert.Equal("测试公司", Struser.Config.shorts);
                    DataRow after = Xmldata.XmlTable("config").Rows[0];
                    foreach (DataColumn c in before.Table.Columns)
                        if (c.ColumnName != "site_shorts")
                            Assert.True(before[c.ColumnName].ToString() == after[c.ColumnName].ToString(), c.ColumnName + ": " + before[c.ColumnName] + " became " + after[c.ColumnName]);
                }
                finally
                {
                    Forms.Set(form, "shorts", shorts);
                    WorkUi.Save(form);
                }
                Assert.Equal(shorts, Struser.Config.shorts);
            }
        }
    }
}
