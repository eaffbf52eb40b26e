// 开发必读：这里是后台登陆模块，主要控制帐号登陆。
#pragma warning disable 1591

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using Qualevel.Soft.Properties;

namespace Qualevel.Soft
{
    /// <summary>
    /// Borderless window for two account actions: signing in (the loginsub button, or Enter through
    /// AcceptButton) and clocking in (label7). Both start a one-second timer that keeps ticking
    /// until main.Isthrclose is true, Xmldata.DocXml has content and Struser.Config is set. Only
    /// then does it check the typed credentials against the "admins" table. Sign-in also saves the
    /// account to the remembered-account file and, on a successful login, hands control to the main
    /// window.
    /// </summary>
    public class login : Form
    {
        /// <summary>
        /// Artid of the account picked in the remembered-account combo box. It stays empty unless
        /// MyComboBox ran, and it is written back only when an existing userlog record is
        /// overwritten.
        /// </summary>
        private string artid = "";
        private FormUi fu = new FormUi();
        /// <summary>
        /// Remember-password flag. remClick sets it from the checkbox, and MyComboBox sets it when
        /// the picked record was saved with room TRUE. FormaLogin uses it to choose between saving
        /// the password text and saving an empty string.
        /// </summary>
        private bool room;
        /// <summary>
        /// Text typed into or picked from the combo box. That combo box fills the username text
        /// box, so typing goes into it and username.Text stays empty; FormaLogin and FormaDk
        /// therefore fall back to this value.
        /// </summary>
        private string boxname;
        private AddControl MyAdd = new AddControl();
        /// <summary>
        /// Remembered-account document loaded from UserFile in interf. ModiXml and AddXml receive
        /// both this document and the path, so the in-memory copy and the file are changed
        /// together.
        /// </summary>
        private XmlDocument DocXml = new XmlDocument();
        /// <summary>
        /// Location of the userlog file under Utils.SoftPath, in the folder shared by every
        /// account.
        /// </summary>
        private string UserFile = Utils.SoftPath + "\\Users\\All Users\\UserLog.db";
        private System.ComponentModel.IContainer components;
        private TextBox username;
        private Button loginsub;
        private TextBox password;
        private Label label1;
        private Label label2;
        private Label label3;
        private CheckBox remem;
        private NotifyIcon notify;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label4;

        public login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the form and the labels label5 and label6 draggable through FormMove. It sets the
        /// corner radius before Round builds the Region, so the rounded shape uses a radius of 3.
        /// </summary>
        private void login_Load(object sender, EventArgs e)
        {
            fu.newmain(this);
            new FormMove(this, null);
            new FormMove(this, label5);
            new FormMove(this, label6);
            fu._setRoundRadius = 3;
            Region = fu.Round(this.Width, this.Height);
            interf();
        }

        /// <summary>
        /// Applies the label skins and loads UserFile into DocXml. Clicking the username box opens
        /// the remembered-account picker only when userlog holds at least one record, so with an
        /// empty file no click handler is attached.
        /// </summary>
        private void interf()
        {
            label6.Text = " 居安软件V2.0";
            label1.BackgroundImage = Resources.logz;
            label2.BackgroundImage = Resources.logz;
            label3.BackgroundImage = Resources.loggb;
            label4.BackgroundImage = Resources.logzx;
            label5.BackgroundImage = Resources.logd;
            label6.BackgroundImage = Resources.logs;
            label7.BackgroundImage = Resources.logz;
            DocXml = Xmlsql.ReadXml(UserFile);
            if (Xmlsql.ReadXmlNumber(DocXml, "userlog") > 0)
            {
                username.Click += new EventHandler(TextBoxClick);
            }
        }

        /// <summary>
        /// Hides the form by setting Opacity to 0 rather than calling Hide, and shows the loading
        /// form. It then starts a 1000 ms timer; FormaLogin later closes the form named "loading".
        /// </summary>
        private void login_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
            loading a = new loading();
            a.Show();
            MyAdd.AddTimer(1000, new EventHandler(LoginTick)).Start();
        }

        /// <summary>
        /// Runs every second until the main window and configuration data are ready. The timer is
        /// stopped and disposed before FormaLogin because FormaLogin shows message boxes, and their
        /// message loop would otherwise keep delivering ticks and run the login again.
        /// </summary>
        private void LoginTick(object sender, EventArgs e)
        {
            if (main.Isthrclose && !Utils.isNull(Xmldata.DocXml.OuterXml) && Struser.Config != null)
            {
                Timer T = (Timer)sender;
                T.Stop();
                T.Enabled = false;
                T.Dispose();
                FormaLogin();
            }
        }

        /// <summary>
        /// Verifies the credentials and branches on myadm_state. On success it updates the
        /// remembered-account file, records the first sign-in of the day, registers the user in the
        /// config, opens the main window and closes this form. isl stays false on every other path,
        /// so the form is made visible again at the end.
        /// </summary>
        private void FormaLogin()
        {
            bool isl = false;
            string username_Text = username.Text;
            if (Utils.isNull(username_Text))
            {
                username_Text = boxname;
            }
            // Both the username (or the combo box fallback) and the password must be non-empty;
            // otherwise only the empty-fields message is shown.
            if (!Utils.isNull(username_Text) && !Utils.isNull(password.Text))
            {
                // Builds the filter passed to Xmldata.XmlTable. Single quotes in the name are
                // doubled, so O'Neil becomes 'O''Neil'. The password is compared as Utils.MD5 of
                // the typed text, so myadm_password must hold values in that same form.
                string sql = "[myadm_username]='" + username_Text.Replace("'", "''") + "' and [myadm_password]='" + Utils.MD5(password.Text) + "'";
                DataTable XmlTable = Xmldata.XmlTable("admins", sql);
                if (XmlTable.Rows.Count > 0)
                {
                    // Only the first matching row is used if several accounts match.
                    DataRowView RowView = XmlTable.DefaultView[0];
                    // A state of 3 or 1 allows sign-in. A state of 0 shows a message and exits the
                    // application, and any other value shows a different message and also exits.
                    if (RowView["myadm_state"].ToString() == "3" || RowView["myadm_state"].ToString() == "1")
                    {
                        // If userlog already has a record with this tableid, it is overwritten and
                        // the current artid is stored with it. Otherwise a new record is appended
                        // without an artid. The username and password go through Utils.FilterXml
                        // because the fragment is built by string concatenation.
                        if (Xmlsql.ReadXmlNumber(DocXml, "userlog", "tableid", RowView["id"].ToString()) > 0)
                        {
                            string XmlStr = "<String name=\"artid\">" + artid + "</String>";
                            XmlStr = XmlStr + "<String name=\"tableid\">" + RowView["id"].ToString() + "</String>";
                            XmlStr = XmlStr + "<String name=\"username\">" + Utils.FilterXml(username_Text) + "</String>";
                            // The password is saved only when room is true. With the box
                            // unchecked, an empty string replaces any password stored earlier.
                            XmlStr = XmlStr + "<String name=\"password\">" + (room ? Utils.FilterXml(password.Text) : "") + "</String>";
                            // Concatenating the bool writes "True" or "False"; MyComboBox
                            // upper-cases the stored text before comparing it with "TRUE".
                            XmlStr = XmlStr + "<String name=\"room\">" + room + "</String>";
                            XmlStr = XmlStr + "<String name=\"pic\"></String>";
                            Xmlsql.ModiXml(DocXml, UserFile, "userlog", "tableid", RowView["id"].ToString(), XmlStr);
                        }
                        else
                        {
                            string XmlStr = "<String name=\"tableid\">" + RowView["id"].ToString() + "</String>";
                            XmlStr = XmlStr + "<String name=\"username\">" + Utils.FilterXml(username_Text) + "</String>";
                            XmlStr = XmlStr + "<String name=\"password\">" + (room ? Utils.FilterXml(password.Text) : "") + "</String>";
                            XmlStr = XmlStr + "<String name=\"room\">" + room + "</String>";
                            XmlStr = XmlStr + "<String name=\"pic\"></String>";
                            Xmlsql.AddXml(DocXml, UserFile, "userlog", XmlStr);
                        }

                        // int.Parse throws if the id column is not numeric.
                        Utils.myid = int.Parse(RowView["id"].ToString());
                        // The user's folder comes first: Sqlser.ReadXml below keeps the user's data.db in it.
                        Directory.CreateDirectory(Utils.SoftPath + "\\Users\\" + Utils.myid);
                        if (Utils.myid > 0)
                        {
                            // Counts this user's trends rows whose trends_times sorts after
                            // today's "yyyy-MM-dd 00:00:01" as text. A time of 08:30:00 today,
                            // stored in the same layout, sorts after it and counts. A result of
                            // zero means this is the first sign-in today.
                            if (Xmldata.XmlNumber("trends", "[trends_times]>'" + DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "' and [trends_userid]=" + RowView["id"].ToString()) <= 0)
                            {
                                // Sqlser.ReadXml is called in both branches. Only the first-of-day
                                // branch also calls Setempty and records the sign-in.
                                Sqlser.ReadXml(RowView["id"].ToString());
                                TanChu T = new TanChu();
                                T.Setempty(RowView["id"].ToString());
                                // With a database connection, the sign-in goes into trends and
                                // updateadm is called for the user. Without one, it goes into the
                                // local logdate.db file.
                                if (!Utils.isNull(Utils.SqlConn))
                                {
                                    DbInsert.Insertrends("", Utils.GetDateTime(), int.Parse(RowView["id"].ToString()), int.Parse(RowView["myadm_stores"].ToString()), int.Parse(RowView["myadm_filmer"].ToString()), 0);
                                    DbUpdate.updateadm(0, 0, 0, 0, int.Parse(RowView["id"].ToString()));
                                }
                                else
                                {
                                    // logdate.db holds records ended by "[logdate]", each with the
                                    // comma-separated fields encrypted time, user id, myadm_stores
                                    // and myadm_filmer. haslog becomes true when any record with
                                    // at least four fields has this user's id as its second field;
                                    // for example, "X,12,3,5" matches id 12.
                                    bool haslog = false;
                                    if (Utils.FileExists(Utils.SoftPath + "\\Users\\All Users\\logdate.db"))
                                    {
                                        string logdates = File.ReadAllText(Utils.SoftPath + "\\Users\\All Users\\logdate.db", Encoding.UTF8);
                                        foreach (string str in Utils.SplitString(logdates, "[logdate]"))
                                        {
                                            string[] array = Utils.SplitString(str, ",");
                                            if (array.Length >= 4 && array[1] == RowView["id"].ToString())
                                            {
                                                haslog = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!haslog)
                                    {
                                        File.AppendAllText(Utils.SoftPath + "\\Users\\All Users\\logdate.db", Utils.Encrypt(Utils.GetDateTime()) + "," + RowView["id"].ToString() + "," + RowView["myadm_stores"].ToString() + "," + RowView["myadm_filmer"].ToString() + "[logdate]", Encoding.UTF8);
                                    }
                                }
                            }
                            else
                            {
                                Sqlser.ReadXml(RowView["id"].ToString());
                            }
                            // Struser.Config.userset is a comma list of user ids. An empty list is
                            // replaced by this id alone, and a list such as "4,7" becomes "4,7,9"
                            // for id 9. An id already in the list leaves it unchanged.
                            if (!Utils.isNull(Utils.SqlConn))
                            {
                                if (Utils.isNull(Struser.Config.userset))
                                {
                                    DbUpdate.updateconfig(RowView["id"].ToString(), Struser.Config.id);
                                }
                                else
                                {
                                    string[] array = Utils.SplitString(Struser.Config.userset, ",");
                                    if (!Utils.InArray(RowView["id"].ToString(), array))
                                    {
                                        string userconfignum = Struser.Config.userset + "," + RowView["id"].ToString();
                                        DbUpdate.updateconfig(userconfignum, Struser.Config.id);
                                    }
                                }
                            }
                            // Hides the tray icon, shows the main window and runs Utils.Mypage in
                            // it. It shows myadm_myname in toolStripLabel3 and closes this form;
                            // isl keeps the form from being made visible again.
                            notify.Visible = false;
                            main.MyPar.qualevel.Visible = true;
                            main.MyPar.execution(Utils.Mypage);
                            main.MyPar.toolStripLabel3.Text = RowView["myadm_myname"].ToString();
                            isl = true;
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("登陆失败！");
                        }
                    }
                    else if (RowView["myadm_state"].ToString() == "0")
                    {
                        MessageBox.Show("今天该您休假哦！如果您需要销假，请联系具有员工管理权限的人员为您销假！");
                        Application.Exit();
                    }
                    else
                    {
                        MessageBox.Show("您已经走啦就不要再使用本公司的系统了！");
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show("帐号密码错误！");
                }
            }
            else
            {
                MessageBox.Show("帐号、密码不能为空！");
            }
            // Closes the loading form on every outcome. The loop breaks right after disposing the
            // form, because continuing to enumerate Application.OpenForms after it changes would
            // throw.
            foreach (Form F in Application.OpenForms)
            {
                if (F.Name == "loading")
                {
                    F.Dispose();
                    F.Close();
                    break;
                }
            }
            // Restores visibility after any failed attempt so the user can retry.
            if (!isl)
            {
                this.Opacity = 100;
            }
        }

        /// <summary>
        /// Clock-in uses the same readiness polling as sign-in but shows no loading form and leaves
        /// the opacity unchanged.
        /// </summary>
        private void dk_Click(object sender, EventArgs e)
        {
            MyAdd.AddTimer(1000, new EventHandler(DkTick)).Start();
        }

        /// <summary>
        /// Stops and disposes the timer before FormaDk so its message boxes cannot trigger the
        /// clock-in a second time.
        /// </summary>
        private void DkTick(object sender, EventArgs e)
        {
            if (main.Isthrclose && !Utils.isNull(Xmldata.DocXml.OuterXml) && Struser.Config != null)
            {
                Timer T = (Timer)sender;
                T.Stop();
                T.Enabled = false;
                T.Dispose();
                FormaDk();
            }
        }

        /// <summary>
        /// Applies the same credential and state checks as FormaLogin, but only records attendance.
        /// It does not write userlog, load the user's data or close the form. If a trends row
        /// already exists for today, it shows a message and exits the application. If the local
        /// logdate.db already has an entry, it shows the same message but stays open.
        /// </summary>
        private void FormaDk()
        {
            string username_Text = username.Text;
            if (Utils.isNull(username_Text))
            {
                username_Text = boxname;
            }
            if (!Utils.isNull(username_Text) && !Utils.isNull(password.Text))
            {
                string sql = "[myadm_username]='" + username_Text.Replace("'", "''") + "' and [myadm_password]='" + Utils.MD5(password.Text) + "'";
                DataTable XmlTable = Xmldata.XmlTable("admins", sql);
                if (XmlTable.Rows.Count > 0)
                {
                    DataRowView RowView = XmlTable.DefaultView[0];
                    if (RowView["myadm_state"].ToString() == "3" || RowView["myadm_state"].ToString() == "1")
                    {
                        Utils.myid = int.Parse(RowView["id"].ToString());
                        if (Xmldata.XmlNumber("trends", "[trends_times]>'" + DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "' and [trends_userid]=" + RowView["id"].ToString()) <= 0)
                        {
                            TanChu T = new TanChu();
                            T.Setempty(RowView["id"].ToString());
                            if (!Utils.isNull(Utils.SqlConn))
                            {
                                DbInsert.Insertrends("", Utils.GetDateTime(), int.Parse(RowView["id"].ToString()), int.Parse(RowView["myadm_stores"].ToString()), int.Parse(RowView["myadm_filmer"].ToString()), 0);
                                DbUpdate.updateadm(0, 0, 0, 0, int.Parse(RowView["id"].ToString()));
                                MessageBox.Show("成功打卡！");
                            }
                            else
                            {
                                bool haslog = false;
                                if (Utils.FileExists(Utils.SoftPath + "\\Users\\All Users\\logdate.db"))
                                {
                                    string logdates = File.ReadAllText(Utils.SoftPath + "\\Users\\All Users\\logdate.db", Encoding.UTF8);
                                    foreach (string str in Utils.SplitString(logdates, "[logdate]"))
                                    {
                                        string[] array = Utils.SplitString(str, ",");
                                        if (array.Length >= 4 && array[1] == RowView["id"].ToString())
                                        {
                                            haslog = true;
                                            break;
                                        }
                                    }
                                }
                                if (!haslog)
                                {
                                    File.AppendAllText(Utils.SoftPath + "\\Users\\All Users\\logdate.db", Utils.Encrypt(Utils.GetDateTime()) + "," + RowView["id"].ToString() + "," + RowView["myadm_stores"].ToString() + "," + RowView["myadm_filmer"].ToString() + "[logdate]", Encoding.UTF8);
                                    MessageBox.Show("成功打卡！");
                                }
                                else
                                {
                                    MessageBox.Show("您今天已经打过卡了，不需要再打卡了！");
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("您今天已经打过卡了，不需要再打卡了！");
                            Application.Exit();
                        }
                    }
                    else if (RowView["myadm_state"].ToString() == "0")
                    {
                        MessageBox.Show("今天该您休假哦，不需要再打卡！");
                        Application.Exit();
                    }
                    else
                    {
                        MessageBox.Show("您已经走啦就不需要再打卡了！");
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show("帐号密码错误！");
                }
            }
            else
            {
                MessageBox.Show("帐号、密码不能为空！");
            }
        }

        /// <summary>
        /// Each click adds a new combo box named "boxname", docked to fill the username text box
        /// and filled from DocXml.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            var _tbox = (TextBox)sender;
            _tbox.Controls.Add(AddComboBox("boxname"));
        }

        /// <summary>
        /// TextUpdate fires as the user types, which keeps boxname equal to the typed text.
        /// </summary>
        private void BoxChang(Object sender, EventArgs e)
        {
            var _box = (ComboBox)sender;
            boxname = _box.Text;
        }

        /// <summary>
        /// Looks up the picked record's artid in userlog and takes the name and artid from the
        /// selected ComValue. If that record was saved with room TRUE, it fills in the password and
        /// ticks remem, which makes remClick set room again. Otherwise room and the password box
        /// are left as they were.
        /// </summary>
        private void MyComboBox(Object sender, EventArgs e)
        {
            var _box = (ComboBox)sender;
            DataTable XmlTable = Xmlsql.IdXmlTable(DocXml, "userlog", "artid", ((ComValue)_box.SelectedItem).selectValue);
            boxname = ((ComValue)_box.SelectedItem).selectText;
            artid = ((ComValue)_box.SelectedItem).selectValue;
            if (XmlTable.Rows.Count > 0)
            {
                DataRowView RowView = XmlTable.DefaultView[0];
                if (RowView["room"].ToString().ToUpper() == "TRUE")
                {
                    room = true;
                    remem.Checked = true;
                    password.Text = RowView["password"].ToString();
                }
            }
        }

        /// <summary>
        /// Keeps room in step with the checkbox. It also runs when MyComboBox ticks the box from
        /// code.
        /// </summary>
        private void remClick(object sender, EventArgs e)
        {
            if (remem.Checked)
            {
                room = true;
            }
            else
            {
                room = false;
            }
        }

        /// <summary>
        /// Handles label4: the custom minimise control, needed because the form has no border.
        /// </summary>
        private void ThisHide(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Handles a click on the tray icon: it shows, restores and activates the form.
        /// </summary>
        private void ShowForm(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// Builds the remembered-account picker with one item per userlog row, read from index 0 up
        /// to the row count. It wires typing to BoxChang and a committed selection to MyComboBox.
        /// </summary>
        private ComboBox AddComboBox(string name)
        {
            ComboBox _myswComboBox = new ComboBox();
            _myswComboBox.Name = name;
            _myswComboBox.Width = 100;
            _myswComboBox.Height = 26;
            _myswComboBox.Dock = DockStyle.Fill;
            _myswComboBox.FlatStyle = FlatStyle.Flat;
            _myswComboBox.Cursor = Cursors.Arrow;
            _myswComboBox.Margin = new Padding(0);
            int number = Xmlsql.ReadXmlNumber(DocXml, "userlog");
            DataTable XmlTable = Xmlsql.XmlTable(DocXml, "userlog", 0, number);
            foreach (DataRow _RowView in XmlTable.Rows)
            {
                _myswComboBox.Items.Add(new ComValue(_RowView["artid"].ToString(), _RowView["username"].ToString()));
            }
            _myswComboBox.TextUpdate += new EventHandler(BoxChang);
            _myswComboBox.SelectionChangeCommitted += new EventHandler(MyComboBox);
            return _myswComboBox;
        }

        /// <summary>
        /// Handles label3, the custom close control, which exits the whole application rather than
        /// just this form.
        /// </summary>
        private void butClose_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Swaps label3's image while the pointer is over it; outclose restores the image when the
        /// pointer leaves.
        /// </summary>
        private void mclose(object sender, MouseEventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.BackgroundImage = Resources.logmovgb;
        }

        private void outclose(object sender, EventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.BackgroundImage = Resources.loggb;
        }

        /// <summary>
        /// Gives label4 the same hover swap; outzx restores its image.
        /// </summary>
        private void mzx(object sender, MouseEventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.BackgroundImage = Resources.logmovzx;
        }

        private void outzx(object sender, EventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.BackgroundImage = Resources.logzx;
        }

        /// <summary>
        /// Underlines label7 on hover by assigning a new Font; outdk assigns a regular font again
        /// when the pointer leaves.
        /// </summary>
        private void mdk(object sender, MouseEventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.Font = new System.Drawing.Font("宋体", 10F, FontStyle.Underline, GraphicsUnit.Point, 134);
        }

        private void outdk(object sender, EventArgs e)
        {
            Label _Label = (Label)sender;
            _Label.Font = new System.Drawing.Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, 134);
        }

        /// <summary>
        /// Disposes the designer container, which owns the tray icon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体风格
        /// <summary>
        /// Builds the 400×300 borderless layout and wires every handler above. The loginsub button
        /// is the AcceptButton, so Enter starts sign-in. The tray icon starts visible and is hidden
        /// only after a successful sign-in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(login));
            this.username = new System.Windows.Forms.TextBox();
            this.loginsub = new System.Windows.Forms.Button();
            this.password = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.remem = new System.Windows.Forms.CheckBox();
            this.notify = new System.Windows.Forms.NotifyIcon(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(119, 155);
            this.username.Margin = new System.Windows.Forms.Padding(0);
            this.username.Multiline = true;
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(170, 24);
            this.username.TabIndex = 0;
            this.username.WordWrap = false;
            // 
            // loginsub
            // 
            this.loginsub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.loginsub.Location = new System.Drawing.Point(335, 271);
            this.loginsub.Margin = new System.Windows.Forms.Padding(0);
            this.loginsub.Name = "loginsub";
            this.loginsub.Size = new System.Drawing.Size(57, 23);
            this.loginsub.TabIndex = 3;
            this.loginsub.Text = "登录";
            this.loginsub.UseVisualStyleBackColor = true;
            this.loginsub.Click += new System.EventHandler(this.login_Click);
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(119, 197);
            this.password.Margin = new System.Windows.Forms.Padding(0);
            this.password.Multiline = true;
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(170, 24);
            this.password.TabIndex = 2;
            this.password.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(43, 161);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "帐\u3000号:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.Location = new System.Drawing.Point(43, 203);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "密\u3000码:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(360, 1);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 22);
            this.label3.TabIndex = 7;
            this.label3.MouseLeave += new System.EventHandler(this.outclose);
            this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mclose);
            this.label3.Click += new System.EventHandler(this.butClose_Click);
            // 
            // remem
            // 
            this.remem.AutoSize = true;
            this.remem.BackColor = System.Drawing.Color.White;
            this.remem.BackgroundImage = Qualevel.Soft.Properties.Resources.logz;
            this.remem.Location = new System.Drawing.Point(119, 234);
            this.remem.Margin = new System.Windows.Forms.Padding(0);
            this.remem.Name = "remem";
            this.remem.Size = new System.Drawing.Size(72, 16);
            this.remem.TabIndex = 9;
            this.remem.Text = "记住密码";
            this.remem.UseVisualStyleBackColor = false;
            this.remem.CheckedChanged += new System.EventHandler(this.remClick);
            // 
            // notify
            // 
            this.notify.Icon = ((System.Drawing.Icon)(resources.GetObject("notify.Icon")));
            this.notify.Text = "房盟";
            this.notify.Visible = true;
            this.notify.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowForm);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(1, 271);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(242, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = " 技术支持:居安软件网络(juansoft.example)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label6.Size = new System.Drawing.Size(200, 23);
            this.label6.TabIndex = 11;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label7.Location = new System.Drawing.Point(305, 161);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "上班打卡";
            this.label7.MouseLeave += new System.EventHandler(this.outdk);
            this.label7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mdk);
            this.label7.Click += new System.EventHandler(this.dk_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(332, 1);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 22);
            this.label4.TabIndex = 8;
            this.label4.MouseLeave += new System.EventHandler(this.outzx);
            this.label4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mzx);
            this.label4.Click += new System.EventHandler(this.ThisHide);
            // 
            // login
            // 
            this.AcceptButton = this.loginsub;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Qualevel.Soft.Properties.Resources.loginbg;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.remem);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.password);
            this.Controls.Add(this.loginsub);
            this.Controls.Add(this.username);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "login";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理员登录";
            this.Load += new System.EventHandler(this.login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
#pragma warning restore 1591
