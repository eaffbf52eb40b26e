using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using Qualevel.RelHou;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>Start behind the licence, the data cache, login and clock-in.</summary>
    [Collection("app")]
    public class StartTests
    {
        readonly App app;

        public StartTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void ActivatedStartFillsTheCacheAndOpensLogin()
        {
            Assert.Contains("login", app.Opened);
            Assert.Equal(1, Xmldata.XmlNumber("admins", "[myadm_username]='admin'"));
            Assert.Equal(2, Xmldata.XmlNumber("cityes", ""));
            Assert.Equal(16, Xmldata.XmlNumber("relhou", ""));
            Assert.Equal(6, Xmldata.XmlNumber("sofang", ""));
        }

        [Fact]
        public void AdminLogsInAndClocksIn()
        {
            Assert.Empty(app.Login("admin", "admin"));
            Assert.Equal(1, Utils.myid);
            Assert.Equal(1, Xmldata.XmlNumber("trends", "[trends_userid]=1 and [trends_types]=0"));
        }

        /// <summary>
        /// Without HKCU\SOFTWARE\Qualevel a second main window's Load opens the activation form
        /// instead of login; that form refuses a bad prefix, an empty field and a database it
        /// cannot reach, and activates nothing. The shared program's statics and key come back.
        /// </summary>
        [Fact]
        public void NotActivatedStartOpensActivationWhichChecksItsFields()
        {
            Dictionary<string, object> saved;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Qualevel"))
                saved = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            // An address where something other than SQL Server answers: it takes the connection
            // and closes it at once, so the connection test fails without its 15 s retry.
            TcpListener notSql = new TcpListener(IPAddress.Loopback, 0);
            notSql.Start();
            new Thread(() => { try { while (true) notSql.AcceptTcpClient().Close(); } catch (SocketException) { } }) { IsBackground = true }.Start();
            int logins = Application.OpenForms.OfType<login>().Count();
            main second = new main();
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Qualevel");
                Assert.False((bool)Forms.Call(app.Main, "issetup"));
                second.Show();
                registr reg = Application.OpenForms.OfType<registr>().Single();
                Assert.Equal(logins, Application.OpenForms.OfType<login>().Count());
                List<string> said = new List<string>();
                Forms.Set(reg, "prefix", "q-");
                said.AddRange(Dialogs.Capture(() => Forms.Call(reg, "subClick", null, EventArgs.Empty)));
                Forms.Set(reg, "prefix", "q_");
                said.AddRange(Dialogs.Capture(() => Forms.Call(reg, "subClick", null, EventArgs.Empty)));
                foreach (var field in new[] { new[] { "regcode", "ABCD-1234" }, new[] { "strkey", "key" }, new[] { "dataip", "127.0.0.1," + ((IPEndPoint)notSql.LocalEndpoint).Port }, new[] { "dataname", "qualevel" }, new[] { "username", "sa" }, new[] { "userpass", "sa" } })
                    Forms.Set(reg, field[0], field[1]);
                said.AddRange(Dialogs.Capture(() => Forms.Call(reg, "subClick", null, EventArgs.Empty)));
                Assert.Equal(new[] { "表名前缀只能包含字母、数字和下划线！", "注册码、密钥、数据库IP、数据库名、数据库用户名、数据库密码都不能为空！", "数据库连接出错！请检查网络！" }, said);
                Assert.Equal("ABCD-1234", Forms.Find(reg, "regcode").Text);
                Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Qualevel"));
            }
            finally
            {
                notSql.Stop();
                foreach (registr reg in Application.OpenForms.OfType<registr>().ToArray())
                    reg.Close();
                main.MyPar = app.Main;
                allset.webtab = Forms.Field<TableLayoutPanel>(app.Main, "table9");
                TanChu.timetable = Forms.Field<TableLayoutPanel>(app.Main, "timetable");
                Application.RemoveMessageFilter(second);
                second.Close();
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Qualevel"))
                    foreach (var value in saved)
                        key.SetValue(value.Key, value.Value);
            }
            Assert.True((bool)Forms.Call(app.Main, "issetup"));
        }

        /// <summary>
        /// Login refuses empty fields and a wrong password, and turns away staff on leave (state
        /// 0) or gone (state 2) with their messages before closing the program; the windows are
        /// kept open here by refusing the Application.Exit close, which also tells that it came.
        /// </summary>
        [Fact]
        public void LoginRefusesWrongPasswordAndStaffOnLeaveOrGone()
        {
            int before = Utils.myid;
            Utils.Module = 14;
            Assert.True(DbInsert.Insertadm("onleave", Utils.MD5("pw"), "休假员工", "", "", 0, "", "", 0, 0, 1, 1, 1, 1, 0, 0));
            Assert.True(DbInsert.Insertadm("hasleft", Utils.MD5("pw"), "离职员工", "", "", 0, "", "", 2, 0, 1, 1, 1, 1, 0, 0));
            List<string> said = null;
            Assert.False(ExitAsked(() => said = app.Login("admin", "")));
            Assert.Equal(new[] { "帐号、密码不能为空！" }, said);
            Assert.False(ExitAsked(() => said = app.Login("admin", "wrong")));
            Assert.Equal(new[] { "帐号密码错误！" }, said);
            Assert.True(ExitAsked(() => said = app.Login("onleave", "pw")));
            Assert.Equal(new[] { "今天该您休假哦！如果您需要销假，请联系具有员工管理权限的人员为您销假！" }, said);
            Assert.True(ExitAsked(() => said = app.Login("hasleft", "pw")));
            Assert.Equal(new[] { "您已经走啦就不要再使用本公司的系统了！" }, said);
            Assert.Equal(before, Utils.myid);
            Assert.False(app.Main.IsDisposed);
        }

        /// <summary>
        /// 记住密码 on a login before UserLog.db exists keeps the account for the next start's
        /// 帐号 list, where picking it fills the password; a name typed into that list's box
        /// instead is the one checked.
        /// </summary>
        [Fact]
        public void RememberedAccountIsOfferedNextTimeAndATypedNameIsChecked()
        {
            File.Delete(Path.Combine(App.Out, "Users", "All Users", "UserLog.db"));
            login first = new login();
            first.Show();
            Forms.Set(first, "username", "admin");
            Forms.Set(first, "password", "admin");
            ((CheckBox)Forms.Find(first, "remem")).Checked = true;
            Assert.Empty(Dialogs.Capture(() => Forms.Call(first, "FormaLogin")));

            login next = new login();
            next.Show();
            try
            {
                Control account = Forms.Find(next, "username");
                Forms.Call(next, "TextBoxClick", account, EventArgs.Empty);
                ComboBox box = account.Controls.OfType<ComboBox>().Single();
                box.SelectedIndex = box.Items.Cast<ComValue>().ToList().FindIndex(v => v.selectText == "admin");
                Forms.Call(next, "MyComboBox", box, EventArgs.Empty);
                Assert.Equal("admin", Forms.Find(next, "password").Text);

                box.Text = "nobody";
                Forms.Call(next, "BoxChang", box, EventArgs.Empty);
                Assert.Equal(new[] { "帐号密码错误！" }, Dialogs.Capture(() => Forms.Call(next, "FormaLogin")));
            }
            finally
            {
                next.Close();
            }

            // A password with an & in it is kept as typed, beside the accounts kept before.
            Utils.Module = 14;
            Assert.True(DbInsert.Insertadm("amp", Utils.MD5("p&w"), "符号员工", "", "", 0, "", "", 3, 0, 1, 1, 1, 1, 0, 0));
            login third = new login();
            third.Show();
            Forms.Set(third, "username", "amp");
            Forms.Set(third, "password", "p&w");
            ((CheckBox)Forms.Find(third, "remem")).Checked = true;
            Assert.Empty(Dialogs.Capture(() => Forms.Call(third, "FormaLogin")));
            login last = new login();
            last.Show();
            try
            {
                Control account = Forms.Find(last, "username");
                Forms.Call(last, "TextBoxClick", account, EventArgs.Empty);
                ComboBox box = account.Controls.OfType<ComboBox>().Single();
                Assert.Contains("admin", box.Items.Cast<ComValue>().Select(v => v.selectText));
                box.SelectedIndex = box.Items.Cast<ComValue>().ToList().FindIndex(v => v.selectText == "amp");
                Forms.Call(last, "MyComboBox", box, EventArgs.Empty);
                Assert.Equal("p&w", Forms.Find(last, "password").Text);
            }
            finally
            {
                last.Close();
                app.Login("admin", "admin");
            }
        }

        /// <summary>
        /// With the database away (Utils.SqlConn empty) the first login of the day keeps the
        /// clock-in in logdate.db; the next sync tick uploads it into trends and deletes the file.
        /// </summary>
        [Fact]
        public void OfflineClockInIsKeptAndUploadedByTheNextSync()
        {
            string logdate = Path.Combine(Utils.SoftPath, "Users", "All Users", "logdate.db");
            File.Delete(logdate);
            Utils.Module = 14;
            Assert.True(DbInsert.Insertadm("offline", Utils.MD5("pw"), "离线员工", "", "", 0, "", "", 3, 0, 1, 1, 2, 1, 0, 0));
            string id = Xmldata.XmlTable("admins", "[myadm_username]='offline'").Rows[0]["id"].ToString();
            string online = Utils.SqlConn;
            try
            {
                Utils.SqlConn = null;
                Assert.Empty(app.Login("offline", "pw"));
                Assert.Equal(id, Utils.myid.ToString());
                string[] record = Utils.SplitString(File.ReadAllText(logdate, Encoding.UTF8), "[logdate]").Where(s => s != "").Single().Split(',');
                Assert.Equal(new[] { id, "1", "2" }, record.Skip(1));
                Assert.Equal(DateTime.Now.Date, DateTime.Parse(Utils.Decrypt(record[0])).Date);
                Assert.Equal(0, Trends(id));

                Forms.Call(app.Main, "ThreadTick", (object)null);
                Assert.False(File.Exists(logdate));
                Assert.Equal(1, Trends(id));
            }
            finally
            {
                Utils.SqlConn = online;
                app.Login("admin", "admin");
            }
            Assert.Equal(1, Utils.myid);
        }

        /// <summary>
        /// The 3-minute sync applies what another client recorded in history: an insert (type
        /// 0), an update (1) and a delete (2), and moves the history marker to the last row.
        /// </summary>
        [Fact]
        public void SyncAppliesInsertUpdateAndDeleteFromHistory()
        {
            Utils.Module = 22;
            Assert.True(DbInsert.Insertannoun("同步待改", "内容", 1, 0));
            Assert.True(DbInsert.Insertannoun("同步待删", "内容", 1, 0));
            int changed = Notice("同步待改"), deleted = Notice("同步待删");

            Sql("update [" + Utils.prefix + "announ] set [announ_title]=@title where [id]=@id", "@title", "同步已改", "@id", changed);
            DbInsert.Inserthistory("", 1, 22, changed, 1);
            Sql("delete from [" + Utils.prefix + "announ] where [id]=@id", "@id", deleted);
            DbInsert.Inserthistory("", 2, 22, deleted, 1);
            int added = Convert.ToInt32(Sql("insert into [" + Utils.prefix + "announ] ([announ_title],[announ_view],[announ_type],[announ_user]) values(@title,@view,0,1); select max([id]) from [" + Utils.prefix + "announ]", "@title", "同步新增", "@view", "内容"));
            DbInsert.Inserthistory("", 0, 22, added, 1);
            Assert.Equal(0, Xmldata.XmlNumber("announ", "[announ_title]='同步新增'"));
            Assert.NotEqual(Strtext.hisid(), Xmloper.XmlId());

            Forms.Call(app.Main, "ThreadTick", (object)null);
            Assert.Equal(1, Xmldata.XmlNumber("announ", "[announ_title]='同步新增' and [id]=" + added));
            Assert.Equal(1, Xmldata.XmlNumber("announ", "[announ_title]='同步已改' and [id]=" + changed));
            Assert.Equal(0, Xmldata.XmlNumber("announ", "[id]=" + deleted));
            Assert.Equal(Strtext.hisid(), Xmloper.XmlId());
        }

        static int Notice(string title)
        {
            return int.Parse(Xmldata.XmlTable("announ", "[announ_title]='" + title + "'").Rows[0]["id"].ToString());
        }

        static int Trends(string userid)
        {
            return Convert.ToInt32(Sql("select count(*) from [" + Utils.prefix + "trends] where [trends_userid]=@id and [trends_types]=0", "@id", int.Parse(userid)));
        }

        /// <summary>Runs SQL on the program's database as another client would; pairs of name, value.</summary>
        internal static object Sql(string sql, params object[] values)
        {
            using (SqlConnection conn = new SqlConnection(Utils.conn))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)values[i], values[i + 1]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs an action while every open window refuses a close asked by Application.Exit
        /// (Mono's Exit then stops before posting its quit), and tells whether Exit was asked.
        /// </summary>
        static bool ExitAsked(Action action)
        {
            bool asked = false;
            FormClosingEventHandler refuse = (s, e) => { if (e.CloseReason == CloseReason.ApplicationExitCall) { asked = true; e.Cancel = true; } };
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form f in open)
                f.FormClosing += refuse;
            try
            {
                action();
            }
            finally
            {
                foreach (Form f in open)
                    f.FormClosing -= refuse;
            }
            return asked;
        }
    }
}
