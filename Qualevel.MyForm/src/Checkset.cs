/*
 * Checks the product's registration online and offers database backup and restore, both using
 * settings stored under the current user's SOFTWARE\Qualevel registry key. chkset starts a chain
 * of three web stages (verify the code, compare the edition, verify the user), each driven by its
 * own 200 ms timer. Each tick calls WebNav, which counts polls where the page looked the same, and
 * the stage acts only once that count passes 5. The stages share the browser, the page snapshot
 * and the counter, and publish their results through static fields and Utils flags. DbBackup and
 * DbReduction write and restore one fixed .bak path.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Qualevel.Common;
using Qualevel.Data;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace Qualevel.MyForm
{
    /// <summary>
    /// Checkset 的摘要说明。
    /// </summary>
    public class Checkset
    {
        FormUi fu = new FormUi();
        /// <summary>
        /// MyAdd creates the browser and every polling timer used by the verification stages.
        /// </summary>
        AddControl MyAdd = new AddControl();
        private WebBrowser Curweb;
        /// <summary>
        /// Snapshot of the page from the previous poll; WebNav compares the current page against it
        /// to detect a settled page.
        /// </summary>
        private string CurTitle = "";
        private string CurStatus = "";
        private string CurDocument = "";
        /// <summary>
        /// Number of consecutive polls that found an unchanged, fully loaded page; each stage
        /// resets it when it finishes.
        /// </summary>
        private int times = 0;
        #region 验证注册状态
        /// <summary>
        /// Filled from the local CheckInfo row in UpdateTick, with err set in RelTick, for other
        /// code to read.
        /// </summary>
        public static string tel = "";
        public static string username = "";
        public static string password = "";
        public static string Regcode = "";
        public static string edition = "";
        public static int err = 0;
        /// <summary>
        /// Entry point of the verification chain and the only place Curweb is assigned, so it must
        /// run before any tick handler. A missing key or value makes ToString throw on null, and
        /// the empty catch then quietly skips the whole check.
        /// </summary>
        public void chkset()
        {
            try
            {
                RegistryKey SoftWare = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                RegistryKey lmbacksoft = SoftWare.OpenSubKey("Qualevel");
                Regcode = Utils.Unlock(lmbacksoft.GetValue("regcode", null).ToString());
                edition = lmbacksoft.GetValue("edition", null).ToString();
                // Navigation and the first timer start only when Utils.isNull returns false for
                // the code.
                if (!Utils.isNull(Regcode))
                {
                    this.Curweb = MyAdd.AddWeb("webb", Utils.TechSupport + "/manage/verify.aspx?types=0&regcode=" + Regcode, 0, 0, true, true);
                    MyAdd.AddTimer(200, new EventHandler(DomTick)).Start();
                }
            }
            catch { }
        }
        /// <summary>
        /// First stage. With WebNav resetting times on every change, reaching times &gt; 5 takes
        /// six further unchanged polls after the page last changed, so the stage waits at least
        /// about 1.2 s of stable content.
        /// </summary>
        private void DomTick(object sender, System.EventArgs e)
        {
            // The timer is stopped and disposed before the next stage's timer starts, so stages
            // never poll at the same time.
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                ((Timer)sender).Dispose();
                // CurDocument is not cleared, so the next page is first compared with this stage's
                // last text.
                times = 0;
                // Exact comparison of the whole page text; any extra whitespace or markup gives
                // false.
                if (CurDocument == "true")
                {
                    Utils.isdomain = true;
                }
                else
                {
                    Utils.isdomain = false;
                }
                this.Curweb.Url = new System.Uri(Utils.TechSupport + "/manage/update.aspx", System.UriKind.Absolute);
                this.Curweb.Navigate(Utils.TechSupport + "/manage/update.aspx");
                MyAdd.AddTimer(200, new EventHandler(UpdateTick)).Start();
            }
            else
            {
                WebNav();
            }
        }
        /// <summary>
        /// Second stage: compares the settled page text with the edition read from the registry,
        /// then loads the user details for the last stage.
        /// </summary>
        private void UpdateTick(object sender, System.EventArgs e)
        {
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                ((Timer)sender).Dispose();
                times = 0;
                // Any difference, including whitespace, launches Update.exe, and the chain still
                // continues below.
                if (CurDocument != edition)
                {
                    Process.Start(Application.StartupPath + "\\Update.exe");
                }
                // Only the first CheckInfo row matching Utils.myid is used.
                System.Data.DataTable dt = Sqlser.IdXmlTable("CheckInfo", "myid", Utils.myid.ToString());
                if (dt.Rows.Count > 0)
                {
                    DataRowView dv = dt.DefaultView[0];
                    username = dv["username"].ToString();
                    password = dv["password"].ToString();
                    tel = dv["tel"].ToString();
                    // Values are appended to the query as they are; types=1 distinguishes this
                    // request from the types=0 one in chkset.
                    this.Curweb.Url = new System.Uri(Utils.TechSupport + "/manage/verify.aspx?types=1&regcode=" + Regcode + "&username=" + username + "&password=" + password + "&tel=" + tel, System.UriKind.Absolute);
                    this.Curweb.Navigate(Utils.TechSupport + "/manage/verify.aspx?types=1&regcode=" + Regcode + "&username=" + username + "&password=" + password + "&tel=" + tel);
                    MyAdd.AddTimer(200, new EventHandler(RelTick)).Start();
                }
                else
                {
                    // Without a user row the chain ends here, leaving err and the Utils flags at
                    // their earlier values.
                    Curweb.Controls.Clear();
                    Curweb.Dispose();
                }
            }
            else
            {
                WebNav();
            }
        }
        /// <summary>
        /// Last stage: maps the number Utils.Maths derives from the page text onto the three Utils
        /// flags, then releases the browser.
        /// </summary>
        private void RelTick(object sender, System.EventArgs e)
        {
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                ((Timer)sender).Dispose();
                times = 0;
                err = Utils.Maths(Curweb.DocumentText);
                // Levels 1 and 2 only set flags to true and never clear the others. For example,
                // err 2 sets issofang and issharin but leaves isrelhou as it was, and any value
                // outside 1 to 3 clears all three.
                if (err == 3)
                {
                    Utils.isrelhou = true;
                    Utils.issofang = true;
                    Utils.issharin = true;
                }
                else if (err == 2)
                {
                    Utils.issofang = true;
                    Utils.issharin = true;
                }
                else if (err == 1)
                {
                    Utils.isrelhou = true;
                }
                else
                {
                    Utils.isrelhou = false;
                    Utils.issofang = false;
                    Utils.issharin = false;
                }
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }
            else
            {
                WebNav();
            }
        }
        /// <summary>
        /// Updates times: increments it when a fully loaded page matches the previous snapshot, and
        /// resets it to 0 when the page changed or is still loading.
        /// </summary>
        public void WebNav()
        {
            if (this.Curweb.ReadyState == WebBrowserReadyState.Complete && !this.Curweb.IsBusy)
            {
                try
                {
                    if (CurStatus == Curweb.StatusText && CurTitle == Curweb.DocumentTitle && CurDocument == Curweb.DocumentText)
                    {
                        times++;
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                    else
                    {
                        times = 0;
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                }
                catch
                {
                    // A failure while reading the page still counts as a stable poll, so a stage
                    // cannot hang forever on an exception.
                    times++;
                }
            }
            else
            {
                times = 0;
            }
        }
        #endregion
        #region 数据备份和还原
        /// <summary>
        /// Backs up the database named in the registry to the fixed file path after the user
        /// confirms.
        /// </summary>
        public static void DbBackup()
        {
            string path = Utils.SoftPath + "\\Users\\All Users\\1.bak";
            if (MessageBox.Show("备份数据需要较长时间,请在再次弹出提示时再进行下一步操作！确定备份吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Runs outside the try, so an exception here, for example a missing folder,
                // reaches the caller instead of the failure message.
                System.IO.File.WriteAllText(path, "");
                try
                {
                    RegistryKey sysSoftWare = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                    RegistryKey SoftWare = sysSoftWare.OpenSubKey("Qualevel");
                    string dataip = Utils.Unlock(SoftWare.GetValue("dataip", null).ToString());
                    string dataname = Utils.Unlock(SoftWare.GetValue("dataname", null).ToString());
                    string username = Utils.Unlock(SoftWare.GetValue("username", null).ToString());
                    string userpass = Utils.Unlock(SoftWare.GetValue("userpass", null).ToString());
                    string oldDb = "Server=" + dataip + "; Initial Catalog=" + dataname + ";User ID=" + username + ";Password='" + userpass + "'";
                    SqlConnection oldConn = new SqlConnection(oldDb);
                    // BACKUP resolves the disk path on the SQL Server machine, so it matches the
                    // local file written above only when the server runs locally.
                    string sql = "backup database @dataname to disk=@path";
                    SqlCommand cmd = new SqlCommand(sql, oldConn);
                    cmd.Parameters.AddWithValue("@dataname", dataname);
                    cmd.Parameters.AddWithValue("@path", path);
                    oldConn.Open();
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("备份成功!");
                }
                catch
                {
                    MessageBox.Show("备份失败!");
                }
            }
        }
        /// <summary>
        /// Restores the database from the same fixed file, then exits the application.
        /// </summary>
        public static void DbReduction()
        {
            if (MessageBox.Show("使用数据库还原将回到上次备份的状态！确定还原吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    string path = Utils.SoftPath + "\\Users\\All Users\\1.bak";
                    RegistryKey SoftWare = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                    RegistryKey lsfangsid = SoftWare.OpenSubKey("Qualevel");
                    string dataip = Utils.Unlock(lsfangsid.GetValue("dataip", null).ToString());
                    string dataname = Utils.Unlock(lsfangsid.GetValue("dataname", null).ToString());
                    string username = Utils.Unlock(lsfangsid.GetValue("username", null).ToString());
                    string userpass = Utils.Unlock(lsfangsid.GetValue("userpass", null).ToString());
                    // Connects to master rather than the target database, because RESTORE cannot
                    // run while this connection uses that database.
                    SqlConnection mySqlConnection = new SqlConnection("Server=" + dataip + ";Initial Catalog=master;User ID=" + username + ";Password=" + userpass + ";Trusted_Connection=False");
                    mySqlConnection.Open();
                    // Finds every session attached to the target database; each is killed next,
                    // because RESTORE needs exclusive access.
                    string sqla = "SELECT spid FROM sysprocesses ,sysdatabases WHERE sysprocesses.dbid=sysdatabases.dbid AND sysdatabases.Name=@dataname";
                    SqlDataAdapter mySqlda = new SqlDataAdapter(sqla, mySqlConnection);
                    mySqlda.SelectCommand.Parameters.AddWithValue("@dataname", dataname);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    mySqlda.Fill(dt);
                    SqlCommand mySqlcom = new SqlCommand();
                    mySqlcom.CommandType = CommandType.Text;
                    mySqlcom.Connection = mySqlConnection;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        mySqlcom.CommandText = "Kill " + dt.Rows[i][0].ToString();
                        mySqlcom.ExecuteNonQuery();
                    }
                    string sql = "restore database @dataname from disk=@path";
                    SqlCommand cmd = new SqlCommand(sql, mySqlConnection);
                    cmd.Parameters.AddWithValue("@dataname", dataname);
                    cmd.Parameters.AddWithValue("@path", path);
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("数据还原成功,为避免数据丢失，在数据库还原后将关闭整个系统");
                    Application.Exit();
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
        }
        #endregion
    }
}
