/*
 * Builds the main form's startup checks, keeps a local XML cache of database tables in step with
 * the server, and drives navigation from menu commands. issetup tests the registry settings.
 * CreateThread loads or builds the cache, then starts timer1 for UI ticks and a
 * System.Threading.Timer that calls ThreadTick every three minutes. ThreadTick pauses timer1,
 * rebuilds or patches the cache and uploads queued log records. Menu handlers reset the shared
 * Utils filter fields and set Utils.Module, and execution dispatches on that number.
 * Xmldata.DocXml is shared between threads, and each LoadXml call here runs under a lock on it,
 * followed by Monitor.Pulse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft.Properties;
using Qualevel.RelHou;
using Qualevel.MyForm;
using Microsoft.Win32;

namespace Qualevel.Soft
{
    public partial class main : Form
    {
        /// <summary>
        /// Reads the setup from HKCU\SOFTWARE\Qualevel. A missing key or value makes GetValue or
        /// OpenSubKey return null, the ToString call throws, and the catch turns that into false.
        /// </summary>
        private bool issetup()
        {
            try
            {
                // SOFTWARE is opened with write access, but the Qualevel subkey below it is opened
                // read-only, and this method only reads values from it.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                RegistryKey rk2 = rk.OpenSubKey("Qualevel");

                string Key = rk2.GetValue("regcode").ToString();
                string Keys = rk2.GetValue("strkey").ToString();
                string Name = rk2.GetValue("dataip").ToString();
                string Pass = rk2.GetValue("dataname").ToString();
                string user = rk2.GetValue("username").ToString();
                string userpass = rk2.GetValue("userpass").ToString();
                string local = rk2.GetValue("prefix").ToString();
                // The test passes as soon as any one of the seven unlocked values is non-null by
                // Utils.isNull, so not all seven have to be set.
                if (!Utils.isNull(Utils.Unlock(Key)) || !Utils.isNull(Utils.Unlock(Keys)) || !Utils.isNull(Utils.Unlock(Name)) || !Utils.isNull(Utils.Unlock(Pass)) || !Utils.isNull(Utils.Unlock(user)) || !Utils.isNull(Utils.Unlock(userpass)) || !Utils.isNull(Utils.Unlock(local)))
                {
                    // strKey and prefix are stored in Utils only on success. ThreadTick later
                    // builds the trends table name from prefix.
                    Utils.strKey = Utils.Unlock(rk2.GetValue("strkey").ToString());
                    Utils.prefix = Utils.Unlock(rk2.GetValue("prefix").ToString());
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prepares the cache at startup. If ReadXml succeeds and the document has content, it is
        /// used as it is. If the document is empty but a connection string is set, it is rebuilt
        /// from the database. Otherwise the app exits. timer1 is started through Invoke, which runs
        /// the start on the thread that owns the form.
        /// </summary>
        void CreateThread()
        {
            if (Xmldata.ReadXml())
            {
                if (!Utils.isNull(Xmldata.DocXml.OuterXml))
                {
                    // A cache that is already filled is still used without a connection. The
                    // message only warns that updates will not arrive.
                    if (Utils.isNull(Utils.conn))
                        MessageBox.Show("数据库连接失败！当前软件无法更新数据！但是可作为单机版使用！");
                    // The status label shows today's date in a Chinese long format that includes
                    // the weekday name.
                    ToolS5.Text = System.DateTime.Now.ToString("yyyy年MM月dd日 星期ddd");
                    timer1.Tick += timer1_Tick;
                    Invoke(new MethodInvoker(timer1.Start));
                    // 3 * 60 * 1000 = 180000 ms, so the first ThreadTick comes three minutes after
                    // startup and each later one comes three minutes apart. The form is passed as
                    // state, but ThreadTick does not use it.
                    ThreadTimer = new System.Threading.Timer(new System.Threading.TimerCallback(ThreadTick), this, 3 * 60 * 1000, 3 * 60 * 1000);
                }
                else
                {
                    if (!Utils.isNull(Utils.conn))
                    {
                        // The full document holds 45 table sections, for indexes 0 to 44, each
                        // named by Strtext.tablename. A closing history element holds the last
                        // history id and the build time, which ThreadTick later reads back through
                        // XmlId and XmlTime.
                        string strHistory = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>";
                        for (int i = 0; i < 45; i++)
                        {
                            strHistory += Xmloper.AddXmlStr(Dbdown.AllDataTable(i.ToString()), Strtext.tablename(i.ToString()));
                        }
                        strHistory += "<history><str name=\"id\" Type=\"System.Int32\">" + Strtext.hisid() + "</str><str name=\"times\" Type=\"System.DateTime\">" + Utils.GetDateTime() + "</str></history></rootnode>";
                        lock (Xmldata.DocXml)
                        {
                            // Pulse wakes one thread waiting on DocXml with Monitor.Wait. It has
                            // to be called while the lock is held, which the lock block ensures.
                            Xmldata.DocXml.RemoveAll();
                            Xmldata.DocXml.LoadXml(strHistory.Trim());
                            System.Threading.Monitor.Pulse(Xmldata.DocXml);
                        }
                        // SaveXml receives exactly the string that was just loaded, so the stored
                        // copy and the in-memory copy match.
                        Xmldata.SaveXml(strHistory);
                        ToolS5.Text = System.DateTime.Now.ToString("yyyy年MM月dd日 星期ddd");
                        timer1.Tick += timer1_Tick;
                        Invoke(new MethodInvoker(timer1.Start));
                        ThreadTimer = new System.Threading.Timer(new System.Threading.TimerCallback(ThreadTick), this, 3 * 60 * 1000, 3 * 60 * 1000);
                    }
                    else
                    {
                        MessageBox.Show("数据读取失败！请检查网络！");
                        Application.Exit();
                    }
                }
            }
            else
            {
                MessageBox.Show("数据库读取错误！请重新启动软件以便重新检查！");
                Application.Exit();
            }
            // Isthrclose is set and myThread is aborted after every branch, including the ones
            // that have already called Application.Exit.
            Isthrclose = true;
            myThread.Abort();
        }

        /// <summary>
        /// Runs on a timer thread, so every timer1 call goes through Invoke. timer1 is stopped at
        /// the start and started again at the end, which pauses the UI ticks while the cache is
        /// being rewritten.
        /// </summary>
        void ThreadTick(object sender)
        {
            Invoke(new MethodInvoker(timer1.Stop));
            if (!Utils.isNull(Utils.conn))
            {
                // timer1_Tick and subClick test SqlConn rather than conn before they touch the
                // database.
                Utils.SqlConn = Utils.conn;
                // When DiffMonthTime is true for the time stored in the cache's history element,
                // the whole cache is rebuilt as in CreateThread. Otherwise only the history rows
                // selected by the cached history id are applied.
                if (Utils.DiffMonthTime(Xmloper.XmlTime()))
                {
                    string strHistory = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>";
                    for (int i = 0; i < 45; i++)
                    {
                        strHistory += Xmloper.AddXmlStr(Dbdown.AllDataTable(i.ToString()), Strtext.tablename(i.ToString()));
                    }
                    strHistory += "<history><str name=\"id\" Type=\"System.Int32\">" + Strtext.hisid() + "</str><str name=\"times\" Type=\"System.DateTime\">" + Utils.GetDateTime() + "</str></history></rootnode>";
                    lock (Xmldata.DocXml)
                    {
                        // No RemoveAll is done here, because LoadXml itself replaces the whole
                        // document.
                        Xmldata.DocXml.LoadXml(strHistory.Trim());
                        System.Threading.Monitor.Pulse(Xmldata.DocXml);
                    }
                    Xmldata.SaveXml(strHistory);
                }
                else
                {
                    DataTable dt = DbSelect.allhistory(Xmloper.XmlId());
                    // ismodi is true only while this block edits the cache, and it is reset after
                    // the block whether or not any rows came back.
                    Utils.ismodi = true;
                    // With no rows, the cache and its stored history id and time stay unchanged.
                    if (dt.Rows.Count > 0)
                    {
                        string aid = "";
                        string strt = "";
                        XmlDocument docs = Xmldata.DocXml;
                        foreach (DataRow dd in dt.Rows)
                        {
                            // aid ends up holding the id of the last row, which becomes the
                            // cache's new history id.
                            aid = dd["id"].ToString();
                            int artid;
                            // Type "2" deletes by the raw artid text, even when it is not numeric.
                            // The other types need an integer artid for the "where id=" filter, so
                            // rows with a non-numeric artid are skipped. Type "1" replaces the
                            // record in place. Any other type adds the fetched record's XML to
                            // strt.
                            bool isartid = int.TryParse(dd["history_artid"].ToString(), out artid);
                            if (dd["history_type"].ToString() == "2")
                                Xmloper.DelXml(docs, Strtext.tablename(dd["history_module"].ToString()), dd["history_artid"].ToString());
                            else if (!isartid)
                                continue;
                            else if (dd["history_type"].ToString() == "1")
                                Xmloper.ModiXml(docs, Dbdown.AllDataTable(dd["history_module"].ToString(), " where id=" + artid.ToString()), Strtext.tablename(dd["history_module"].ToString()), dd["history_artid"].ToString());
                            else
                                strt += Xmloper.AddXmlStr(Dbdown.AllDataTable(dd["history_module"].ToString(), " where id=" + artid.ToString()), Strtext.tablename(dd["history_module"].ToString()));
                        }
                        // New records are spliced in as text right after the opening rootnode tag.
                        // Replace only has an effect when OuterXml contains exactly that
                        // declaration and tag.
                        string appstr = docs.OuterXml;
                        appstr = appstr.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>" + strt);
                        // The old history element is found by its cached id and time text. For
                        // example, with a cached id of 120 and rows 121 to 125, it is rewritten
                        // with id 125 and the current time.
                        appstr = appstr.Replace("<history><str name=\"id\" Type=\"System.Int32\">" + Xmloper.XmlId() + "</str><str name=\"times\" Type=\"System.DateTime\">" + Xmloper.XmlTime() + "</str></history>", "<history><str name=\"id\" Type=\"System.Int32\">" + aid + "</str><str name=\"times\" Type=\"System.DateTime\">" + Utils.GetDateTime() + "</str></history>");
                        lock (Xmldata.DocXml)
                        {
                            Xmldata.DocXml.LoadXml(appstr.Trim());
                            System.Threading.Monitor.Pulse(Xmldata.DocXml);
                        }
                        Xmldata.SaveXml(appstr);
                    }
                    Utils.ismodi = false;
                }
                // Records in the file are separated by "[logdate]", with comma-separated fields.
                // Records with fewer than four fields, or whose first field does not decrypt to a
                // date, are skipped.
                if (Utils.FileExists(Utils.SoftPath + @"\Users\All Users\logdate.db"))
                {
                    // One connection serves every record in the file. It is closed after the loop,
                    // and then the file is deleted, including any skipped records.
                    SqlConnection nconn = new SqlConnection(Utils.conn);
                    nconn.Open();
                    string logstr = System.IO.File.ReadAllText(Utils.SoftPath + @"\Users\All Users\logdate.db", System.Text.Encoding.UTF8);
                    foreach (string ss in Utils.SplitString(logstr, "[logdate]"))
                    {
                        string[] arr = Utils.SplitString(ss, ",");
                        // For example, the record "<enc>,5,2,3" inserts a trend with both times
                        // set to the decrypted date, user 5, stores 2, filmer 3 and type 0.
                        if (arr.Length >= 4 && Utils.isdate(Utils.Decrypt(arr[0])))
                        {
                            string inserts = "Insert Into [" + Utils.prefix + "trends] ([trends_times],[trends_backtime],[trends_userid],[trends_stores],[trends_filmer],[trends_types])values(@times,@backtime,@userid,@stores,@filmer,0)";
                            SqlCommand cmd = new SqlCommand(inserts, nconn);
                            cmd.Parameters.AddWithValue("@times", Utils.Decrypt(arr[0]));
                            cmd.Parameters.AddWithValue("@backtime", Utils.Decrypt(arr[0]));
                            cmd.Parameters.AddWithValue("@userid", arr[1]);
                            cmd.Parameters.AddWithValue("@stores", arr[2]);
                            cmd.Parameters.AddWithValue("@filmer", arr[3]);
                            cmd.ExecuteNonQuery();
                            // Reads back the newest trends row for that user and time to get the
                            // id of the row just inserted. That id is logged as history under
                            // module 20, which execution also maps to trends.
                            SqlDataAdapter sda = new SqlDataAdapter("select top 1 * from [" + Utils.prefix + "trends] where [trends_userid]=@userid and [trends_times]=@times order by [id] desc", nconn);
                            sda.SelectCommand.Parameters.AddWithValue("@userid", arr[1]);
                            sda.SelectCommand.Parameters.AddWithValue("@times", Utils.Decrypt(arr[0]));
                            DataSet ds = new DataSet();
                            sda.Fill(ds);
                            DbInsert.Inserthistory("", 0, 20, Strtext.tableid(ds.Tables[0]), Utils.myid);
                        }
                    }
                    nconn.Close();
                    System.IO.File.Delete(Utils.SoftPath + @"\Users\All Users\logdate.db");
                }

            }
            // Restarts the UI timer once the whole update is done, including when no connection
            // string is set.
            Invoke(new MethodInvoker(timer1.Start));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // times counts ticks, also those before the login. From the fifth tick on the notice
            // rotates and the count goes back to 0.
            times = times + 1;
            // Nothing below runs until a user id is set, so the timeout, the notices and the chat
            // check all wait for login.
            if (Utils.myid > 0)
            {
                // Idle timeout. For example, with outime 30 and Lastime 40 minutes ago, the main
                // form hides when allset.isMass is set, and the app exits otherwise. An outime of
                // 0 turns the check off.
                if (Utils.StrDateDiffMinu(Utils.GetDateTime(), Utils.Lastime) > Struser.Config.outime && Struser.Config.outime > 0)
                {
                    if (allset.isMass)
                        this.Hide();
                    else
                        Application.Exit();
                }
                if (times >= 5)
                {
                    // curleng selects which announcement is fetched. The label keeps the
                    // announcement's id in its Name and its title in its Text.
                    foreach (DataRow dr in Xmldata.XmlTable("announ", "", "", curleng, 1).Rows)
                    {
                        toolStripLabel1.Name = dr["id"].ToString();
                        toolStripLabel1.Text = dr["announ_title"].ToString();
                        // Announcements less than one day old are shown in red, and older ones in
                        // black.
                        if (Utils.StrDiffDay(dr["announ_times"].ToString()) < 1)
                            toolStripLabel1.ForeColor = Color.Red;
                        else
                            toolStripLabel1.ForeColor = Color.Black;
                    }
                    // Wraps around. With three announcements, curleng goes 1, 2, 3, 1.
                    if (curleng >= Xmldata.XmlNumber("announ", ""))
                        curleng = 1;
                    else
                        curleng += 1;
                    times = 0;
                }
               
                if (!Utils.isNull(Utils.SqlConn))
                {
                    // When mychatre reports pending chat for this user, a chatnot window opens. It
                    // does not open if a ChatForm or chatnot window is already open, which stops
                    // each tick from stacking another window.
                    if (DbSelect.mychatre(Utils.myid) > 0)
                    {
                        bool istrue = false;
                        foreach (Form frmChild in Application.OpenForms)
                        {
                            if (frmChild.Name == "ChatForm" || frmChild.Name == "chatnot")
                            {
                                istrue = true;
                                break;
                            }
                        }
                        if (!istrue)
                        {
                            chatnot chat = new chatnot();
                            chat.Show();
                        }
                    }
                }
            }
        }

        #region 窗体控件
        /// <summary>
        /// Sets up the borderless window. label2 and label3 become drag handles, and the region is
        /// rounded with radius 3, which must be set before Round is called. The three caption
        /// buttons are index 0 (hide), 1 (no handler) and 2 (close panel). The static fields at the
        /// end share table9, timetable and tableLayoutPanel1 with allset, TanChu and fu.
        /// </summary>
        private void interf()
        {
            fu.newmain(this);
            new FormMove(this, label2);
            new FormMove(this, label3);
            fu._setRoundRadius = 3;
            this.Region = fu.Round(this.Width, this.Height);
            tableLayoutPanel6.Controls.Add(fu.closelabel(0, new MouseEventHandler(ThisHide)), 0, 0);
            tableLayoutPanel6.Controls.Add(fu.closelabel(1, null), 1, 0);
            tableLayoutPanel6.Controls.Add(fu.closelabel(2, new MouseEventHandler(ThisClose)), 2, 0);
            panel3.Visible = false;
            timetable.Visible = false;
            tableLayoutPanel8.Visible = false;
            label2.BackgroundImage = Resources.ys;
            label3.BackgroundImage = Resources.tib;
            label3.Text = "软件首页-房宝软件";
            allset.webtab = table9;
            TanChu.timetable = timetable;
            fu.table1 = tableLayoutPanel1;
        }

        /// <summary>
        /// Close does not close the form. It fills table9 with the exit panel, placed at (210,
        /// 150), whose items all call subClick.
        /// </summary>
        private void ThisClose(object sender, EventArgs e)
        {
            table9.Controls.Clear();
            table9.Visible = true;
            table9.RowCount = 4;
            table9.ColumnCount = 1;
            table9.Width = 400;
            table9.Height = 320;
            table9.Location = new Point(100*2+10, 50*3);
            table9.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // Five items are added, at rows 0 to 4, and each one is wired to subClick.
            table9.Controls.Add(tanchu.AddTable(1, new MouseEventHandler(subClick)), 0, 0);
            table9.Controls.Add(tanchu.AddTable(2, new MouseEventHandler(subClick)), 0, 1);
            table9.Controls.Add(tanchu.AddTable(3, new MouseEventHandler(subClick)), 0, 2);
            table9.Controls.Add(tanchu.AddTable(4, new MouseEventHandler(subClick)), 0, 3);
            table9.Controls.Add(tanchu.AddTable(0, new MouseEventHandler(subClick)), 0, 4);
        }

        private void ThisHide(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Removes the current user id from the comma-separated userset and saves the list before
        /// the exit choice is handled. For example, "3,7,9" with myid 7 becomes "3,9". If the id is
        /// the only entry, an empty string is saved.
        /// </summary>
        private void subClick(object sender, EventArgs e)//确认退出
        {
            string[] strs = Utils.SplitString(Struser.Config.userset, ",");
            if (Utils.IsArrays(strs) && Utils.InArray(Utils.myid.ToString(), strs))
            {
                string strs1 = "";
                if (strs.Length > 1)
                {
                    strs = Sqlser.DelArray(strs, Utils.GetInArrayID(Utils.myid.ToString(), strs));
                    for (int i = 0; i < strs.Length; i++)
                        strs1 += strs[i] + ",";
                    // Drops the trailing comma that the loop adds after the last entry.
                    strs1 = strs1.Remove(strs1.Length - 1);
                }
                DbUpdate.updateconfig(strs1, Struser.Config.id);
            }
            if (!Utils.isNull(Utils.SqlConn))
            {
                // Subok codes: 0 means the return time is not a date and 1 means the attendance
                // save failed, and both keep the app open. 2 reloads allset and hides the form.
                // Any other value exits.
                int ok = tanchu.Subok();
                if (ok == 0)
                {
                    MessageBox.Show("归来时间必须为日期格式！");
                    return;
                }
                else if (ok == 1)
                {
                    MessageBox.Show("保存考勤失败！请检查服务器状态！");
                    return;
                }
                else if (ok == 2)
                {
                    allset abt = new allset();
                    abt.Setload("", 0, 0);
                    ThisHide(sender, e);
                    return;
                }
                else
                {
                    Application.Exit();
                    return;
                }
            }
            else
            {
                // With no SqlConn, no attendance is saved and the app exits directly.
                Application.Exit();
            }
        }
        private void ShowForm(object sender, MouseEventArgs e)//显示主面板
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// A form whose Name matches an open MDI child is not shown a second time; the existing
        /// child is activated instead. A newly opened child hides the three list panels.
        /// </summary>
        void openForm(Form form)
        {
            string name = form.Name;
            foreach (Form frm in base.MdiChildren)
            {
                if (frm.Name.Equals(name))
                {
                    frm.Activate();
                    return;
                }
            }
            form.MdiParent = this;
            form.TopMost = true;
            form.Show();
            tableLayoutPanel1.Visible = false;
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
        }

        void CloseForm()
        {
            foreach (Form frm in base.MdiChildren)
            {
                // Each MDI child is disposed and then closed.
                frm.Dispose();
                frm.Close();
            }
        }

        private void OpenSoft(object sender, EventArgs e)//打开菜单程序
        {
           
            // Dispatches on the clicked menu item's text. Text that does not match any branch does
            // nothing.
            string vm = ((ToolStripMenuItem)sender).Text;
            if (vm == "发房软件")
            {
                release fa = new release();
                fa.Show();
            }
            else if (vm == "搜房软件")
            {
                sofang fa = new sofang();
                fa.Show();
            }
            else if (vm == "聚房软件")
            {
                sharing fa = new sharing();
                fa.Show();
            }
            else if (vm == "网站套装")
            {
                WebSite fa = new WebSite();
                fa.Show();
            }
        }
        //检索房源
        private void seachfrm(object sender, EventArgs e)
        {
            // Builds the search panel in tableLayoutPanel8 and panel3. Its confirm action calls
            // zhixing.
            sea.AddTable(tableLayoutPanel8, panel3, new MouseEventHandler(zhixing));
        }

        private void zhixing(object sender, EventArgs e)
        {
            // A search is shown from page 1, and only when sea.subClick returns true.
            if (sea.subClick())
                execution(1);
        }

        private void del(object sender, EventArgs e)
        {
            // The label's Name carries the record id, which Utils.Maths turns into the value
            // passed to Delall.
            string strs = ((Label)sender).Name;
            if (MessageBox.Show("删除将不可逆！所有下级栏目将同时删除！确定删除吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DbDelete fr = new DbDelete();
                if (fr.Delall(Utils.Maths(strs)))
                {
                    MessageBox.Show("删除成功！");
                    // After a successful delete, the current page Utils.Mypage is shown again.
                    execution(Utils.Mypage);
                }
                else
                {
                    MessageBox.Show("删除失败,可能是以下原因造成！\r\n1.您的权限不足。\r\n2.您所删除的信息正在被人使用。\r\n如果您想执行删除操作,请先:\r\n1.申请提高您的权限。\r\n2.清空您想要执行操作的下级栏目信息。");
                }
            }
        }
        
        void link(object sender, EventArgs e)
        {
            // Paging buttons carry their page number in Name, and the combo box carries it in its
            // Text.
            execution(Utils.Maths(((Button)sender).Name));
        }

        private void ComLink(object sender, EventArgs e)
        {
            execution(Utils.Maths(((ComboBox)sender).Text));
        }

        void ExeClick(object sender, EventArgs e)
        {

            // All filter fields are reset to 0 before the new module is set, so every module
            // opened from the menu starts unfiltered at page 1.
            CloseForm();
            Utils.cityer = 0;
            Utils.filmer = 0;
            Utils.stores = 0;
            Utils.cstate = 0;
            Utils.Twosel = 0;
            Utils.MyTypes = 0;
            // fu.mymod maps the menu text to the module number that execution and OpenTur dispatch
            // on.
            Utils.Module = fu.mymod(((ToolStripMenuItem)sender).Text);
            tableLayoutPanel8.Visible = false;
            table9.Visible = false;
            panel3.Visible = false;
            tableLayoutPanel1.Visible = true;
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            label3.Text = ((ToolStripMenuItem)sender).Text + "-" + Struser.Config.shorts + "-房盟软件";
            execution(1);
        }
        /// <summary>
        /// 客户录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GuestClick(object sender, EventArgs e)
        {
            // Starting a URL opens it with the system's default handler.
            System.Diagnostics.Process.Start(Utils.TechSupport + "/About/Guest.aspx");
        }

        /// <summary>
        /// Opens the edit form for modules 1 to 6, and modules 5 and 6 both use modicustom. Other
        /// modules only get a cleared panel.
        /// </summary>
        public void OpenTur()
        {
            CloseForm();
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Location = new Point(tableLayoutPanel2.Left + 2, tableLayoutPanel2.Bottom);
            if (Utils.Module == 1)
            {
                modihouse guest = new modihouse();
                openForm(guest);
            }
            else if (Utils.Module == 2)
            {
                modihr guest = new modihr();
                openForm(guest);
            }
            else if (Utils.Module == 3)
            {
                modirs guest = new modirs();
                openForm(guest);
            }
            else if (Utils.Module == 4)
            {
                modirr guest = new modirr();
                openForm(guest);
            }
            else if (Utils.Module == 5)
            {
                modicustom guest = new modicustom();
                openForm(guest);
            }
            else if (Utils.Module == 6)
            {
                modicustom guest = new modicustom();
                openForm(guest);
            }
        }
        #endregion

        #region 数据显示格式
        /// <summary>
        /// Shows page pages of the module in Utils.Module, using the MyTypes and Twosel filters.
        /// </summary>
        public void execution(int pages)
        {
            // Modules 11, 23 and 47 keep the open child forms and the panel content. Every other
            // module clears both first.
            if (Utils.Module != 11 && Utils.Module != 23 && Utils.Module != 47)
            {
                CloseForm();
                tableLayoutPanel1.Controls.Clear();
                tableLayoutPanel1.RowCount = 1;
                tableLayoutPanel1.ColumnCount = 1;
                tableLayoutPanel1.Location = new Point(tableLayoutPanel2.Left + 2, tableLayoutPanel2.Bottom);
            }

            if (Utils.Module == 1)
            {
                allhouse(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 2)
            {
                hrent(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 3)
            {
                rsale(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 4)
            {
                rrent(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 5)
            {
                Scustom(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 6)
            {
                Rcustom(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 7)
            {
                filmer(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 8)
            {
                sectio(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 9)
            {
                estate(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 10)
            {
                build(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 13)
            {
                stores(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 14)
            {
                Admins(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 15)
            {
                permis(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 16)
            {
                taskem(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 17)
            {
                turnov(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 19)
            {
                taskre(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 20)
            {
                trends(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 21)
            {
                summar(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 22)
            {
                announ(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 26)
            {
                // Modules 26, 31 and 47 show a form through openForm instead of a list, and they
                // clear tableLayoutPanel4 first.
                tableLayoutPanel4.Controls.Clear();
                config fu = new config();
                openForm(fu);
            }
            else if (Utils.Module == 27)
            {
                cityes(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 28)
            {
                organi(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 29)
            {
                blackl(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 30)
            {
                Pcustom(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 31)
            {
                tableLayoutPanel4.Controls.Clear();
                mydata fu = new mydata();
                openForm(fu);
            }
            else if (Utils.Module == 32)
            {
                favori(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 33)
            {
                positi(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 34)
            {
                DataOper(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 46)
            {
                Maillist(Utils.MyTypes, Utils.Twosel, pages);
            }
            else if (Utils.Module == 47)
            {
                tableLayoutPanel4.Controls.Clear();
                tongji fu = new tongji();
                openForm(fu);
            }
            else
            {
                // Any module number without a branch, such as 11, 12, 18 or 23, falls back to
                // allmain.
                allmain();
            }
            // AddPage puts the pager where unscaled rows end; it follows the rows as placed.
            tableLayoutPanel3.Top = tableLayoutPanel1.Bottom;
        }
        #endregion
    }
}
