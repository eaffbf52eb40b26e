/*
 * Runs a borderless MDI container form whose content area switches between three paged views: the
 * list of publishing sites, the local listing library and the log of published listings. Each view
 * method takes a page number and stores it in curpage. It rebuilds the header grid in
 * tableLayoutPanel2 only when the page is 1 or less. It then replaces the body grid in
 * tableLayoutPanel3 with up to 20 rows and passes tableLayoutPanel4 to fu.relPage with paging
 * handlers, and those handlers call the same view method again with the chosen page. Menu items
 * that open child forms hide the three panels, and CloseForm shows them again and disposes every
 * child before a view is drawn.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Drawing;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Soft;
using Qualevel.Common;
using Qualevel.Sofang;

namespace Qualevel.Soft
{
    public partial class release : Form
    {
        /// <summary>
        /// Shared helper used to build grids and labels, draw the paging bar and produce the
        /// rounded window region.
        /// </summary>
        FormUi fu = new FormUi();
        AddControl MyAdd = new AddControl();
        /// <summary>
        /// Assigned to the loaded instance in rel_Load. Being public static, it lets code reach the
        /// open form without holding a reference to it.
        /// </summary>
        public static release MyFrm = null;
        /// <summary>
        /// One page counter shared by all three views. It holds the page of whichever view was
        /// drawn last, and Stoin redraws that page after a delete.
        /// </summary>
        public static int curpage= 1;
        /// <summary>
        /// Set by Domainset from the clicked row's label just before modirel is created, so the
        /// value is already in place when that form is constructed.
        /// </summary>
        public static int domid = 0;
        public release()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Draws the title bar, rounds the window, makes sure a folder exists for the current user
        /// id, and shows the welcome text in the body panel until a menu view replaces it.
        /// </summary>
        private void rel_Load(object sender, EventArgs e)
        {
            MyFrm = this;
            fu.newmain(this);
            // Three FormMove objects are created: one with null, and one for each of the two title
            // labels. The locals are not stored after this method returns.
            FormMove mymove = new FormMove(this, null);
            FormMove mymove1 = new FormMove(this,label1);
            FormMove mymove2 = new FormMove(this, label2);
            label1.BackgroundImage = Soft.Properties.Resources.relys;
            label2.BackgroundImage = Soft.Properties.Resources.reltit;
            label3.BackgroundImage = Soft.Properties.Resources.grclose;
            label2.Text = "发房组件-" + Struser.Config.name;
            // The radius has to be set before Round is called, so that the region built on the
            // next line uses it.
            fu._setRoundRadius = 5;
            this.Region = fu.Round(this.Width,this.Height);
            // The folder is created only when the check returns false. Directory.CreateDirectory
            // also does nothing if the directory already exists.
            if (!Utils.FileExists(Utils.SoftPath + "\\Users\\" + Utils.myid))
            {
                System.IO.Directory.CreateDirectory(Utils.SoftPath + "\\Users\\" + Utils.myid);
            }
            tableLayoutPanel3.Controls.Add(Addlabel());
        }
        /// <summary>
        /// Builds a fixed-size label whose text depends on Utils.isrelhou. A publishing user gets
        /// usage hints, plus a prompt to pick common sites when the ReSite store holds no entries.
        /// Any other user gets three possible reasons for lacking access.
        /// </summary>
        private Label Addlabel()
        {
            string msg = "";
            Label ted = new Label();
            ted.Width = 390;
            ted.Height = 220;
            ted.Padding = new Padding(0);
            // The margin offsets the label 200 px from the left and 100 px from the top of its
            // cell, which places it inside the 794×464 body panel.
            ted.Margin = new Padding(200, 100, 0, 0);
            if (Utils.isrelhou)
            {
                msg = msg + "尊敬的用户,您好！\r\n您现在的权限是正式发房用户！\r\n";
                if (Sqlser.ReadXmlNumber("ReSite") <=0)
                    msg = msg + "您现在还没有设置常用发房网站，在网站设置中勾选常用网站即可！\r\n";
                msg = msg + "单条信息发布在住房出售模块中点击右键即可，如需批量发布请在退出软件时勾选《同时发布信息》，批量发布需要您选择的常用网站中有不限制条数以及不出现验证码的网站！\r\n";
            }
            else
            {
                msg = msg + "尊敬的用户,您好！\r\n您现在还不是发房用户！可能是以下原因造成的：\r\n";
                msg = msg + "1.您还没有设置您的帐号信息，企业帐户在注册后通过上传执照扫描件进行认证，企业帐户名下所有用户即可获得两个月免费试用期！\r\n";
                msg = msg + "2.您设置的帐号已经过期，续费后可继续使用！\r\n";
                msg = msg + "3.您设置的帐号与当前公司注册信息不一致或您系统中的手机号码与您注册时的手机不一致！\r\n";
            }
            ted.Text = msg;
            return ted;
        }
        /// <summary>
        /// The "设置" label in each site row is created with the row id as its Name, so Utils.Maths
        /// on the sender's Name recovers that id here.
        /// </summary>
        private void Domainset(object sender,EventArgs e)
        {
            domid = Utils.Maths(((Label)sender).Name);
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;
            modirel form = new modirel();
            openForm(form);
        }
        /// <summary>
        /// Hides the three content panels so the account form opened as an MDI child is not covered
        /// by them.
        /// </summary>
        private void userset(object sender, EventArgs e)
        {
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;
            usereg reg = new usereg();
            openForm(reg);
        }
        #region MDI窗体加入公用方法
        /// <summary>
        /// 在MDI窗体中中打开或激活子窗体的方法
        /// </summary>
        /// <param name="form">需要打开的窗体</param>
        private void openForm(Form form)
        {
            //子窗体的Name是在窗体的属性窗口上设置的
            string title = form.Name;

            //在已有的子窗体中查找
            foreach (Form childForm in this.MdiChildren)
            {
                // Children are matched by Name, not by type or instance. When a match is found,
                // the new instance passed in is never shown and only the existing child is
                // activated.
                if (childForm.Name.Equals(title))
                {
                    //如找到就激活它
                    childForm.Activate();
                    return;
                }
            }

            //建立为MDI的子窗体
            form.MdiParent = this;

            //位于最上
            form.TopMost = true;

            //显示窗体
            form.Show();
        }
        /// <summary>
        /// 关闭所有子窗体的方法
        /// </summary>
        private void CloseForm()
        {
            // The panels are made visible before the children are removed, so whichever view is
            // drawn next has a visible area to fill.
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            tableLayoutPanel4.Visible = true;
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Dispose();
                childForm.Close();
            }
        }
        #endregion
        /*=============================网站设置部分================================*/
        private void Selin(object sender, EventArgs e)
        {
            // Each site checkbox is named with its relhou row id. Checking a box stores that site
            // in ReSite once. Unchecking it removes the entry only when more than one site is
            // stored and this one is among them. Every other unchecked case shows the "keep at
            // least one" message instead.
            if (((CheckBox)sender).Checked)
            {
                if (!Sqlser.InXml("ReSite", "tableid", ((CheckBox)sender).Name))
                {
                    // Only the first returned row is used. If the id matches no row, nothing is
                    // written to the store.
                    DataTable dt = Dataoper.MyTable("relhou", Utils.Maths(((CheckBox)sender).Name));
                    if (dt.Rows.Count > 0)
                    {
                        DataRowView dr = dt.DefaultView[0];
                        string xml = "<String name=\"tableid\">" + ((CheckBox)sender).Name + "</String>";
                        // Names, city and area text pass through Utils.FilterXml before being
                        // placed inside the element markup. The six address fields are stored
                        // through Utils.Encrypt instead.
                        xml = xml + "<String name=\"domname\">" + Utils.FilterXml(dr["relhou_name"].ToString()) + "</String>";
                        xml = xml + "<String name=\"module\">" + dr["relhou_module"].ToString() + "</String>";
                        xml = xml + "<String name=\"city\">" + Utils.FilterXml(dr["relhou_city"].ToString()) + "</String>";
                        xml = xml + "<String name=\"quyu\">" + Utils.FilterXml(dr["relhou_quyu"].ToString()) + "</String>";
                        xml = xml + "<String name=\"quyustr\">" + Utils.FilterXml(dr["relhou_quyustr"].ToString()) + "</String>";
                        xml = xml + "<String name=\"shangq\">" + Utils.FilterXml(dr["relhou_shangq"].ToString()) + "</String>";
                        xml = xml + "<String name=\"shangqstr\">" + Utils.FilterXml(dr["relhou_shangqstr"].ToString()) + "</String>";
                        xml = xml + "<String name=\"logadd\">" + Utils.Encrypt(dr["relhou_logadd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"regadd\">" + Utils.Encrypt(dr["relhou_regadd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"uphsadd\">" + Utils.Encrypt(dr["relhou_uphsadd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"uphradd\">" + Utils.Encrypt(dr["relhou_uphradd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"uprsadd\">" + Utils.Encrypt(dr["relhou_uprsadd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"uprradd\">" + Utils.Encrypt(dr["relhou_uprradd"].ToString()) + "</String>";
                        xml = xml + "<String name=\"limit\">" + dr["relhou_limit"].ToString() + "</String>";
                        // New entries start their counters at allnum 0, position 0, curnum 1 and
                        // regnum 0.
                        xml = xml + "<String name=\"allnum\">" + 0 + "</String>";
                        xml = xml + "<String name=\"position\">" + 0 + "</String>";
                        xml = xml + "<String name=\"curnum\">" + 1 + "</String>";
                        xml = xml + "<String name=\"regnum\">" + 0 + "</String>";
                        Sqlser.AddXml("ReSite", xml);
                    }
                }
            }
            else
            {
                if (Sqlser.ReadXmlNumber("ReSite") > 1 && Sqlser.InXml("ReSite", "tableid", ((CheckBox)sender).Name))
                {
                    Sqlser.DelXml("ReSite", "tableid", ((CheckBox)sender).Name);
                }
                else
                {
                    MessageBox.Show("至少保留一个常用网站!");
                }
            }
            // Runs after both branches. It reloads every stored site as a single page, from page 1
            // with a size equal to the stored count, so ConMenu.Sitetable always matches ReSite.
            ConMenu.Sitetable = Sqlser.XmlTable("ReSite", 1, Sqlser.ReadXmlNumber("ReSite"));
        }
        private void relhou(object sender, EventArgs e)
        {
            CloseForm();
            relhou(1);
        }
        /// <summary>
        /// Draws the site list from Dataoper, 20 rows per page. Each row gets a checkbox whose
        /// checked state is whether ReSite already holds that row id, so the boxes reflect the
        /// stored selection on every page.
        /// </summary>
        public void relhou(int page)
        {
            curpage = page;
            int total = Dataoper.TableNumber(43, 0, 0);
            DataTable dt = Dataoper.AllTable(43, 0, 0, page, 20);
            if (page <= 1)
            {
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel ted = fu.AddTable();
                ted.ColumnCount = 5;
                ted.Controls.Add(fu.Addlabels("操作", 42, 25), 0, 0);
                ted.Controls.Add(fu.Addlabels("网站名称", 120, 25), 1, 0);
                ted.Controls.Add(fu.Addlabels("住房出售发布地址", 517, 25), 2, 0);
                ted.Controls.Add(fu.Addlabels("限制条数", 70, 25), 3, 0);
                ted.Controls.Add(fu.Addlabels("设置", 40, 25), 4, 0);
                tableLayoutPanel2.Controls.Add(ted, 0, 0);
            }
            int i = 0;
            tableLayoutPanel3.Controls.Clear();
            TableLayoutPanel ted1 = fu.AddTable();
            ted1.ColumnCount = 5;
            foreach (DataRow dr in dt.Rows)
            {
                ted1.Controls.Add(MyAdd.AddCheckBox(dr["id"].ToString(), "", 29,22,Sqlser.InXml("ReSite", "tableid", dr["id"].ToString()), new EventHandler(Selin)), 0, i);
                ted1.Controls.Add(fu.Addlabel(dr["relhou_name"].ToString(), 120, 22), 1, i);
                ted1.Controls.Add(fu.Addlabel(dr["relhou_uphsadd"].ToString(), 517, 22), 2, i);
                // A limit of zero or less, or text that Utils.Maths turns into such a value, is
                // shown as "不限制" (unlimited). Any other value is shown with "条" appended.
                if (Utils.Maths(dr["relhou_limit"].ToString()) <= 0)
                    ted1.Controls.Add(fu.Addlabel("不限制", 70, 22), 3, i);
                else
                    ted1.Controls.Add(fu.Addlabel(dr["relhou_limit"].ToString()+"条", 70, 22), 3, i);
                ted1.Controls.Add(fu.Czlabel("设置", dr["id"].ToString(),40,22,new MouseEventHandler(Domainset)), 4, i);
                i++;
            }
            // Each row is 23 px tall, plus 2 px. With 20 rows the body is 462 px. The value passed
            // to relPage, rows×23+81, is the body's bottom edge (top at 79, plus its height): 20
            // rows give 541, the paging panel's position in the designer.
            tableLayoutPanel3.Height = dt.Rows.Count * 23 + 2;
            tableLayoutPanel3.Controls.Add(ted1, 0, 0);
            fu.relPage(page, total, dt.Rows.Count * 23 + 81, tableLayoutPanel4, new MouseEventHandler(houlink), new EventHandler(houCom));
        }
        private void houlink(object sender, EventArgs e)
        {
            // Paging buttons carry their target page in their Name, and the combo box carries it
            // in its Text. Both are converted with Utils.Maths.
            relhou(Utils.Maths(((Button)sender).Name));
        }
        private void houCom(object sender, EventArgs e)
        {
            relhou(Utils.Maths(((ComboBox)sender).Text));
        }
        /*=============================发房库信息部分================================*/
        private void openinfo(object sender, EventArgs e)
        {
            CloseForm();
            Storinfo(1);
        }
        /// <summary>
        /// Lists entries from the ReInfo store 20 per page. It first restores the panel heights and
        /// the paging panel's position that an earlier view or the empty case may have changed.
        /// </summary>
        private void Storinfo(int page)
        {
            curpage = page;
            int total = Sqlser.ReadXmlNumber("ReInfo");
            DataTable dt = Sqlser.XmlTable("ReInfo", page, 20);
            tableLayoutPanel2.Height = 29;
            tableLayoutPanel3.Height = 464;
            tableLayoutPanel3.Controls.Clear();
            tableLayoutPanel4.Controls.Clear();
            tableLayoutPanel4.Location = new Point(3, 541);
            if (page <= 1)
            {
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel ted = fu.AddTable();
                ted.ColumnCount = 6;
                ted.Controls.Add(fu.Addlabels("添加时间", 120, 26), 0, 0);
                ted.Controls.Add(fu.Addlabels("标题", 174, 26), 1, 0);
                ted.Controls.Add(fu.Addlabels("地段", 250, 26), 2, 0);
                ted.Controls.Add(fu.Addlabels("价格", 100, 26), 3, 0);
                ted.Controls.Add(fu.Addlabels("户型", 100, 26), 4, 0);
                ted.Controls.Add(fu.Addlabels("选择", 42, 26), 5, 0);
                tableLayoutPanel2.Controls.Add(ted, 0, 0);
            }
            int i = 0;
            tableLayoutPanel3.Controls.Clear();
            TableLayoutPanel ted1 = fu.AddTable();
            ted1.ColumnCount = 6;
            foreach (DataRow dr in dt.Rows)
            {
                ted1.Controls.Add(fu.Addlabel(dr["times"].ToString(), 120, 22), 0, i);
                ted1.Controls.Add(fu.Addlabel(dr["title"].ToString(), 174, 22), 1, i);
                ted1.Controls.Add(fu.Addlabel(dr["film"].ToString(), 250, 22), 2, i);
                ted1.Controls.Add(fu.Addlabel(dr["price"].ToString()+"万", 100, 22), 3, i);
                ted1.Controls.Add(fu.Addlabel(dr["spartroom"].ToString() + "室" + dr["sparthall"].ToString() + "厅" + dr["bath"].ToString() + "卫", 100, 22), 4, i);
                // The delete label's Name is the entry's artid, which Stoin passes to DelXml.
                ted1.Controls.Add(fu.Czlabel("删除", dr["artid"].ToString(), 42, 22, new MouseEventHandler(Stoin)), 5, i);
                i++;
            }
            tableLayoutPanel3.Height = dt.Rows.Count * 23 + 2;
            tableLayoutPanel3.Controls.Add(ted1, 0, 0);
            fu.relPage(page, total, dt.Rows.Count * 23 + 81, tableLayoutPanel4, new MouseEventHandler(Stolink), new EventHandler(StoCom));
            // With no rows, the body shrinks to 50 px and the paging panel moves up to y 131,
            // which is 79 + 50 + 2 and matches the row formula.
            if (dt.Rows.Count <= 0)
            {
                tableLayoutPanel3.Height = 50;
                tableLayoutPanel3.Controls.Add(fu.Addlabel("您的发房库还是空的哦！", 300, 50), 0, 0);
                tableLayoutPanel4.Location = new Point(3, 131);
            }
        }
        private void Stoin(object sender, EventArgs e)
        {
            // Deletes by the artid held in the label Name, then redraws the page in curpage so the
            // list stays on the page the user was viewing.
            Sqlser.DelXml("ReInfo", ((Label)sender).Name);
            Storinfo(curpage);
        }
        private void Stolink(object sender, EventArgs e)
        {
            Storinfo(Utils.Maths(((Button)sender).Name));
        }
        private void StoCom(object sender, EventArgs e)
        {
            Storinfo(Utils.Maths(((ComboBox)sender).Text));
        }
        /*=============================发布信息部分================================*/
        private void upinfo(object sender, EventArgs e)
        {
            CloseForm();
            relinfo(1);
        }
        /// <summary>
        /// Same layout steps as Storinfo, reading the ReText store of published listings. This view
        /// has no action column, and it does not reposition the paging panel.
        /// </summary>
        private void relinfo(int page)
        {
            curpage = page;
            int total = Sqlser.ReadXmlNumber("ReText");
            DataTable dt = Sqlser.XmlTable("ReText", page, 20);
            tableLayoutPanel2.Height = 29;
            tableLayoutPanel3.Height = 464;
            tableLayoutPanel3.Controls.Clear();
            tableLayoutPanel4.Controls.Clear();
            if (page <= 1)
            {
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel ted = fu.AddTable();
                ted.ColumnCount = 6;
                ted.Controls.Add(fu.Addlabels("发布时间", 120, 26), 0, 0);
                ted.Controls.Add(fu.Addlabels("发布网站", 100, 26), 1, 0);
                ted.Controls.Add(fu.Addlabels("发布状态", 130, 26), 2, 0);
                ted.Controls.Add(fu.Addlabels("房源编号", 87, 26), 3, 0);
                ted.Controls.Add(fu.Addlabels("房源标题", 200, 26), 4, 0);
                ted.Controls.Add(fu.Addlabels("使用帐户", 150, 26), 5, 0);
                tableLayoutPanel2.Controls.Add(ted, 0, 0);
            }
            int i = 0;
            tableLayoutPanel3.Controls.Clear();
            TableLayoutPanel ted1 = fu.AddTable();
            ted1.ColumnCount = 6;
            foreach (DataRow dr in dt.Rows)
            {
                ted1.Controls.Add(fu.Addlabel(dr["times"].ToString(), 120, 22), 0, i);
                ted1.Controls.Add(fu.Addlabel(dr["domname"].ToString(), 100, 22), 1, i);
                ted1.Controls.Add(fu.Addlabel(dr["state"].ToString(), 130, 22), 2, i);
                ted1.Controls.Add(fu.Addlabel(dr["thisno"].ToString(), 87, 22), 3, i);
                ted1.Controls.Add(fu.Addlabel(dr["title"].ToString(), 200, 22), 4, i);
                ted1.Controls.Add(fu.Addlabel(dr["username"].ToString(), 150, 22), 5, i);
                i++;
            }
            tableLayoutPanel3.Height = dt.Rows.Count * 23 + 2;
            tableLayoutPanel3.Controls.Add(ted1, 0, 0);
            fu.relPage(page, total, dt.Rows.Count * 23 + 81, tableLayoutPanel4, new MouseEventHandler(link), new EventHandler(ComLink));
            // The empty message depends on the store's total count, not on the rows of this page.
            if (total <= 0)
            {
                tableLayoutPanel3.Height = 50;
                tableLayoutPanel3.Controls.Add(fu.Addlabel("您还没有发过任何信息哦！", 300, 50), 0, 0);
            }
        }
        private void link(object sender, EventArgs e)
        {
            relinfo(Utils.Maths(((Button)sender).Name));
        }
        private void ComLink(object sender, EventArgs e)
        {
            relinfo(Utils.Maths(((ComboBox)sender).Text));
        }
        /// <summary>
        /// label3 acts as the close button of the borderless window. labmov and lablea swap its
        /// image while the pointer is over it and when it leaves.
        /// </summary>
        private void ThisClose(object sender, EventArgs e)
        {
            this.Close();
        }
        private void labmov(object sender, MouseEventArgs e)
        {
            ((Label)sender).BackgroundImage = Soft.Properties.Resources.grmov;
        }
        private void lablea(object sender, EventArgs e)
        {
            ((Label)sender).BackgroundImage = Soft.Properties.Resources.grclose;
        }
    }
}
