/*
 * A borderless MDI shell form for a house-search component, with three list views that share one
 * set of panels. On load it publishes itself in the static MyFrm, rounds its corners, makes sure a
 * per-user folder exists, and shows a status message in the middle panel. tableLayoutPanel2 holds
 * a column header, tableLayoutPanel3 holds the rows of the current page, and tableLayoutPanel4
 * holds the pager that fu.relPage builds. The site list reads Dataoper table 44, and its
 * checkboxes add or remove entries in the "SoSite" XML store. The searched-listings list pages
 * through the "SoText" XML store, and its edit labels put a row id into the static domid before
 * opening a child form.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Data;

using Qualevel.Sofang;

namespace Qualevel.Soft
{
    public class sofang : Form
    {

        /// <summary>
        /// Row id taken from the Name of the clicked "设置" or "录入" label just before modisof or
        /// modisohou is opened; static, so it outlives the click handler and is readable without a
        /// form reference.
        /// </summary>
        public static int domid = 0;
        /// <summary>
        /// Assigned in sf_Load rather than the constructor, so it stays null until the form has
        /// actually loaded.
        /// </summary>
        public static sofang MyFrm = null;
        /// <summary>
        /// Written by both sofhou(int) and soinfo, so it holds the page of whichever list was shown
        /// last, not of a particular view.
        /// </summary>
        public static int curpage = 1;
        /// <summary>
        /// Helper used for headers, cells, pager rows and the rounded window region; one instance
        /// is kept for the form's lifetime.
        /// </summary>
        FormUi fu = new FormUi();
        AddControl MyAdd = new AddControl();

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Label label1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 基础设置ToolStripMenuItem;
        private ToolStripMenuItem 网站设置ToolStripMenuItem;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Header strip: rebuilt only when page 1 is requested, so later pages keep the header
        /// already inside it.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Row area: cleared and refilled on every page change, and its height is recomputed from
        /// the row count.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Pager area, passed to fu.relPage on every page change.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel4;
        private ToolStripMenuItem 重新搜房ToolStripMenuItem;
        private ToolStripMenuItem 搜房管理ToolStripMenuItem;
        private ToolStripMenuItem 已搜房源ToolStripMenuItem;
        private ToolStripMenuItem 帐号设置ToolStripMenuItem;
        /// <summary>
        /// Hidden at design time and placed over the header position; sf_Load hands it to
        /// mainset.webtab.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel5;

     
        public sofang()
        {
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the events: the two top menus each open two items (sofhou,
        /// userset, upinfo, ReClick), label3 acts as the close button with hover images, and Load
        /// runs sf_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.基础设置ToolStripMenuItem = new ToolStripMenuItem();
            this.网站设置ToolStripMenuItem = new ToolStripMenuItem();
            this.帐号设置ToolStripMenuItem = new ToolStripMenuItem();
            this.搜房管理ToolStripMenuItem = new ToolStripMenuItem();
            this.已搜房源ToolStripMenuItem = new ToolStripMenuItem();
            this.重新搜房ToolStripMenuItem = new ToolStripMenuItem();
            this.label3 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImage = Qualevel.Soft.Properties.Resources.reltit;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 719F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Location = new Point(3, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(747, 28);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new Point(0, 0);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(28, 28);
            this.label1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.ForeColor = SystemColors.Control;
            this.label2.Location = new Point(28, 0);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(719, 28);
            this.label2.TabIndex = 3;
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.BackgroundImage = Qualevel.Soft.Properties.Resources.relme;
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Location = new Point(3, 28);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(794, 25);
            this.panel1.TabIndex = 1;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImage = Qualevel.Soft.Properties.Resources.relme;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.基础设置ToolStripMenuItem,
            this.搜房管理ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(794, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 基础设置ToolStripMenuItem
            // 
            this.基础设置ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.网站设置ToolStripMenuItem,
            this.帐号设置ToolStripMenuItem});
            this.基础设置ToolStripMenuItem.Name = "基础设置ToolStripMenuItem";
            this.基础设置ToolStripMenuItem.Size = new Size(68, 21);
            this.基础设置ToolStripMenuItem.Text = "基础设置";
            // 
            // 网站设置ToolStripMenuItem
            // 
            this.网站设置ToolStripMenuItem.Name = "网站设置ToolStripMenuItem";
            this.网站设置ToolStripMenuItem.Size = new Size(124, 22);
            this.网站设置ToolStripMenuItem.Text = "网站设置";
            this.网站设置ToolStripMenuItem.Click += new EventHandler(this.sofhou);
            // 
            // 帐号设置ToolStripMenuItem
            // 
            this.帐号设置ToolStripMenuItem.Name = "帐号设置ToolStripMenuItem";
            this.帐号设置ToolStripMenuItem.Size = new Size(124, 22);
            this.帐号设置ToolStripMenuItem.Text = "帐号设置";
            this.帐号设置ToolStripMenuItem.Click += new EventHandler(this.userset);
            // 
            // 搜房管理ToolStripMenuItem
            // 
            this.搜房管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.已搜房源ToolStripMenuItem,
            this.重新搜房ToolStripMenuItem});
            this.搜房管理ToolStripMenuItem.Name = "搜房管理ToolStripMenuItem";
            this.搜房管理ToolStripMenuItem.Size = new Size(68, 21);
            this.搜房管理ToolStripMenuItem.Text = "搜房管理";
            // 
            // 已搜房源ToolStripMenuItem
            // 
            this.已搜房源ToolStripMenuItem.Name = "已搜房源ToolStripMenuItem";
            this.已搜房源ToolStripMenuItem.Size = new Size(124, 22);
            this.已搜房源ToolStripMenuItem.Text = "已搜房源";
            this.已搜房源ToolStripMenuItem.Click += new EventHandler(this.upinfo);
            // 
            // 重新搜房ToolStripMenuItem
            // 
            this.重新搜房ToolStripMenuItem.Name = "重新搜房ToolStripMenuItem";
            this.重新搜房ToolStripMenuItem.Size = new Size(124, 22);
            this.重新搜房ToolStripMenuItem.Text = "重新搜房";
            this.重新搜房ToolStripMenuItem.Click += new EventHandler(this.ReClick);
            // 
            // label3
            // 
            this.label3.Location = new Point(750, 0);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(42, 24);
            this.label3.TabIndex = 2;
            this.label3.MouseLeave += new EventHandler(this.lablea);
            this.label3.MouseMove += new MouseEventHandler(this.labmov);
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.White;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Location = new Point(3, 53);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(794, 29);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Location = new Point(3, 79);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(794, 464);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = Color.White;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Location = new Point(3, 541);
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new Size(794, 30);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = Color.White;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Location = new Point(3, 53);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new Size(200, 100);
            this.tableLayoutPanel5.TabIndex = 8;
            this.tableLayoutPanel5.Visible = false;
            // 
            // sofang
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Qualevel.Soft.Properties.Resources.mdibg;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "sofang";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "sofang";
            this.Load += new EventHandler(this.sf_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once after construction; later panel contents depend on MyFrm and the folder set up
        /// here.
        /// </summary>
        private void sf_Load(object sender, EventArgs e)
        {
            MyFrm = this;
            fu.newmain(this);
            new FormMove(this, null);
            new FormMove(this, label1);
            new FormMove(this, label2);
            label1.BackgroundImage = Qualevel.Soft.Properties.Resources.relys;
            label2.BackgroundImage = Qualevel.Soft.Properties.Resources.reltit;
            label3.BackgroundImage = Qualevel.Soft.Properties.Resources.grclose;

            label2.Text = "搜房组件-" + Struser.Config.name;
            fu._setRoundRadius = 5;
            // The region is computed from the size at load time only; resizing the form later does
            // not reshape it.
            this.Region = fu.Round(this.Width, this.Height);
            // Directory.CreateDirectory also succeeds when the folder already exists, so the check
            // only skips a redundant call.
            if (!Utils.FileExists(Utils.SoftPath + "\\Users\\" + Utils.myid))
            {
                System.IO.Directory.CreateDirectory(Utils.SoftPath + "\\Users\\" + Utils.myid);
            }
            // This message stays in the middle panel until a list view clears it.
            tableLayoutPanel3.Controls.Add(Addlabel());
            mainset.webtab = tableLayoutPanel5;
        }
        /// <summary>
        /// Builds a fixed 390x220 message label, indented 200 px left and 100 px top; the
        /// site-setup hint is added only for a search user whose "SoSite" store has no entries.
        /// </summary>
        private Label Addlabel()
        {
            string strLabel = "";
            Label MyLabel = new Label();
            MyLabel.Width = 390;
            MyLabel.Height = 220;
            MyLabel.Padding = new Padding(0);
            MyLabel.Margin = new Padding(200, 100, 0, 0);
            if (Utils.issofang)
            {
                strLabel += "尊敬的用户,您好！\r\n您现在的权限是正式搜房用户！\r\n";
                if (Sqlser.ReadXmlNumber("SoSite") <= 0)
                {
                    strLabel += "您现在还没有设置常用搜房网站，在网站设置中勾选常用网站即可！\r\n";
                }
                strLabel += "如需重新搜房，点击搜房管理中的重新搜房即可！\r\n";
            }
            else
            {
                strLabel += "尊敬的用户,您好！\r\n您现在还不是搜房用户！可能是以下原因造成的：\r\n";
                strLabel += "1.您还没有设置您的帐号信息，企业帐户在注册后通过上传执照扫描件进行认证，企业帐户名下所有用户即可获得两个月免费试用期！\r\n";
                strLabel += "2.您设置的帐号已经过期，续费后可继续使用！\r\n";
            }
            MyLabel.Text = strLabel;
            return MyLabel;
        }

        private void label3_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void labmov(object sender, MouseEventArgs e)
        {
            ((Label)sender).BackgroundImage = Qualevel.Soft.Properties.Resources.grmov;
        }
        private void lablea(object sender, EventArgs e)
        {
            ((Label)sender).BackgroundImage = Qualevel.Soft.Properties.Resources.grclose;
        }



        /// <summary>
        /// Child forms are matched by Name, not by instance, so a second request for an already
        /// open form activates the existing one and drops the new instance unshown; that early
        /// return also leaves tableLayoutPanel2 untouched.
        /// </summary>
        private void openForm(Form form)
        {
            string str = form.Name;
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.Name.Equals(str))
                {
                    frm.Activate();
                    return;
                }
            }
            form.MdiParent = this;
            form.TopMost = true;
            form.Show();
            tableLayoutPanel2.Visible = false;

        }

        /// <summary>
        /// Restores the three list panels before getting rid of every MDI child, so a list view can
        /// be drawn right afterwards.
        /// </summary>
        private void CloseForm()
        {
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            tableLayoutPanel4.Visible = true;

            foreach (Form frm in this.MdiChildren)
            {
                frm.Dispose();
                frm.Close();

            }

        }


        //搜房组件

        /// <summary>
        /// 重新搜房
        /// </summary>
        private void ReClick(object sender, EventArgs e)
        {
            // A new mainset is created on every click; no reference to it is kept here.
            mainset m = new mainset();
            m.Setload("123");
        }
        /// <summary>
        /// 账号设置面板
        /// </summary>
        private void userset(object sender, EventArgs e)
        {
            // Panels are hidden without calling CloseForm, so other open child forms stay open
            // behind the new one.
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;

            usereg form = new usereg();
            openForm(form);
        }

        #region 网站设置

        /// <summary>
        /// 网站设置
        /// </summary>
        private void sofhou(object sender, EventArgs e)
        {
            // CloseForm runs first so any child form is gone and the panels are visible before
            // page 1 is drawn.
            CloseForm();
            sofhou(1);
        }
        #region 网站设置处理
        /// <summary>
        /// Reads the total count and one page of 20 rows from table 44. The header is built only
        /// for page 1 or below, the row table is rebuilt every time, and the pager is sized from
        /// the row count.
        /// </summary>
        public void sofhou(int page)
        {
            curpage = page;
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            tableLayoutPanel4.Visible = true;

            int Total = Dataoper.TableNumber(44, 0, 0);
            DataTable dt = Dataoper.AllTable(44, 0, 0, page, 20);
            TableLayoutPanel MyTable;
            if (page <= 1)
            {
                tableLayoutPanel2.Controls.Clear();
                MyTable = fu.AddTable();
                MyTable.ColumnCount = 4;
                MyTable.Controls.Add(fu.Addlabels("选择", 42, 25), 0, 0);
                MyTable.Controls.Add(fu.Addlabels("网站名称", 120, 25), 1, 0);
                MyTable.Controls.Add(fu.Addlabels("网站地址", 587, 25), 2, 0);
                MyTable.Controls.Add(fu.Addlabels("设置", 40, 25), 3, 0);
                tableLayoutPanel2.Controls.Add(MyTable, 0, 0);
            }
            int i = 0;
            tableLayoutPanel3.Controls.Clear();
            MyTable = fu.AddTable();
            MyTable.ColumnCount = 6;
            foreach (DataRow dr in dt.Rows)
            {
                // The checkbox Name carries the row id that Selin reads back; its initial state
                // reflects whether "SoSite" already has an entry with that tableid.
                MyTable.Controls.Add(MyAdd.AddCheckBox(dr["id"].ToString(), "", 29, 22, Sqlser.InXml("SoSite", "tableid", dr["id"].ToString()), this.Selin), 0, i);
                MyTable.Controls.Add(fu.Addlabel(dr["sofang_name"].ToString(), 120, 22), 1, i);
                MyTable.Controls.Add(fu.Addlabel(dr["sofang_domain"].ToString(), 587, 22), 2, i);
                MyTable.Controls.Add(fu.Czlabel("设置", dr["id"].ToString(), 40, 22, this.Domainset), 3, i);
                i++;
            }
            // Each row takes 23 px plus 2 px of border; a full page of 20 rows gives 20*23+2 =
            // 462, just inside the designer height of 464.
            tableLayoutPanel3.Height = dt.Rows.Count * 23 + 2;
            tableLayoutPanel3.Controls.Add(MyTable, 0, 0);
            // The offset handed to the pager is rows*23+81; for 20 rows that is 541, the designer
            // Y of tableLayoutPanel4.
            fu.relPage(page, Total, dt.Rows.Count * 23 + 81, tableLayoutPanel4, this.houlink, this.houCom);
        }
        /// <summary>
        /// 点击选择
        /// </summary>
        private void Selin(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked == true)
            {
                if (Sqlser.InXml("SoSite", "tableid", ((CheckBox)sender).Name) == false)
                {
                    DataTable dt = Dataoper.MyTable("sofang", Utils.Maths(((CheckBox)sender).Name));
                    if (dt.Rows.Count > 0)
                    {
                        DataRowView odr = dt.DefaultView[0];
                        String strxml = "<String name=\"tableid\">" + ((CheckBox)sender).Name + "</String>";
                        strxml += "<String name=\"domname\">" + Utils.FilterXml(odr["sofang_name"].ToString()) + "</String>";
                        strxml += "<String name=\"module\">" + odr["sofang_module"].ToString() + "</String>";
                        strxml += "<String name=\"url\">" + Utils.Encrypt(odr["sofang_domain"].ToString()) + "</String>";
                        Sqlser.AddXml("SoSite", strxml);
                    }

                }
            }
            else
            {
                // Removal needs more than one stored entry and the id to be present; in every
                // other case, including an id that was never stored, the "keep at least one site"
                // message is shown instead.
                if (Sqlser.ReadXmlNumber("SoSite") > 1 && Sqlser.InXml("SoSite", "tableid", ((CheckBox)sender).Name))
                {
                    Sqlser.DelXml("SoSite", "tableid", ((CheckBox)sender).Name);
                }
                else
                {
                    MessageBox.Show("至少保留一个网站!");
                }
            }
        }
        /// <summary>
        /// Pager buttons carry their target page number in Name; houCom below reads it from the
        /// combo box Text instead.
        /// </summary>
        private void houlink(object sender, EventArgs e)
        {
            this.sofhou(Utils.Maths(((Button)sender).Name));
        }
        private void houCom(object sender, EventArgs e)
        {
            this.sofhou(Utils.Maths(((ComboBox)sender).Text));
        }
        /// <summary>
        /// Same pattern as modi: record the id in domid, hide the list panels, then open the edit
        /// form through openForm.
        /// </summary>
        private void Domainset(object sender, EventArgs e)
        {
            domid = Utils.Maths(((Label)sender).Name);
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;
            modisof form = new modisof();
            openForm(form);
        }
        #endregion
        #endregion


        #region 已搜房源
        /// <summary>
        /// 已搜房源
        /// </summary>
        private void upinfo(object sender, EventArgs e)
        {
            // CloseForm runs first so the list is drawn on visible panels with no child form over
            // it.
            CloseForm();
            soinfo(1);
        }
        /// <summary>
        /// Pages through the "SoText" store 20 entries at a time. Panel heights are reset to their
        /// designer values first, because the site list or an earlier empty result may have changed
        /// them.
        /// </summary>
        public void soinfo(int page)
        {
            curpage = page;
            int Total = Sqlser.ReadXmlNumber("SoText");

            DataTable dt = Sqlser.XmlTable("SoText", page, 20);

            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            tableLayoutPanel4.Visible = true;
            tableLayoutPanel2.Height = 29;
            tableLayoutPanel3.Height = 464;
            tableLayoutPanel3.Controls.Clear();
            // The pager panel is cleared here before relPage rebuilds it.
            tableLayoutPanel4.Controls.Clear();
            TableLayoutPanel MyTable;
            if (page <= 1)
            {
                tableLayoutPanel2.Controls.Clear();
                MyTable = fu.AddTable();
                MyTable.ColumnCount = 9;
                MyTable.Controls.Add(fu.Addlabels("发布时间", 110, 26), 0, 0);
                MyTable.Controls.Add(fu.Addlabels("房源地址", 151, 26), 1, 0);
                MyTable.Controls.Add(fu.Addlabels("楼层", 75, 26), 2, 0);
                MyTable.Controls.Add(fu.Addlabels("户型", 85, 26), 3, 0);
                MyTable.Controls.Add(fu.Addlabels("面积", 70, 26), 4, 0);
                MyTable.Controls.Add(fu.Addlabels("价格", 100, 26), 5, 0);
                MyTable.Controls.Add(fu.Addlabels("房东", 78, 26), 6, 0);
                MyTable.Controls.Add(fu.Addlabels("状态", 60, 26), 7, 0);
                MyTable.Controls.Add(fu.Addlabels("操作", 55, 26), 8, 0);
                tableLayoutPanel2.Controls.Add(MyTable, 0, 0);
            }
            int i = 0;
            tableLayoutPanel3.Controls.Clear();
            MyTable = fu.AddTable();
            MyTable.ColumnCount = 9;
            foreach (DataRow dr in dt.Rows)
            {
                MyTable.Controls.Add(fu.Addlabel(dr["times"].ToString(), 110, 22), 0, i);
                MyTable.Controls.Add(fu.Addlabel(Utils.Scu(dr["xiaoq"].ToString(), 9), 151, 22), 1, i);
                MyTable.Controls.Add(fu.Addlabel(dr["lc"].ToString() + "/" + dr["zlc"].ToString(), 75, 22), 2, i);
                MyTable.Controls.Add(fu.Addlabel(dr["hux"].ToString(), 85, 22), 3, i);
                MyTable.Controls.Add(fu.Addlabel(dr["mianji"].ToString(), 70, 22), 4, i);
                // Positive prices below 99999 get the 万 suffix and larger ones get 元; for example
                // "85" shows as "85万" and "150000" as "150000元", while zero or below is shown
                // unchanged.
                if (Utils.Maths(dr["jiage"].ToString()) > 0)
                {
                    if (Utils.Maths(dr["jiage"].ToString()) < 99999)
                    {
                        MyTable.Controls.Add(fu.Addlabel(dr["jiage"].ToString() + "万", 100, 22), 5, i);
                    }
                    else
                    {
                        MyTable.Controls.Add(fu.Addlabel(dr["jiage"].ToString() + "元", 100, 22), 5, i);
                    }
                }
                else
                {
                    MyTable.Controls.Add(fu.Addlabel(dr["jiage"].ToString(), 100, 22), 5, i);

                }
                MyTable.Controls.Add(fu.Addlabel(dr["xingm"].ToString(), 78, 22), 6, i);
                // Only the exact string "1" counts as added; the red label gets no click handler.
                if (dr["tianjia"].ToString() == "1")
                {
                    MyTable.Controls.Add(fu.redlabel("已添加", 60, 22, null), 7, i);
                }
                else
                {
                    MyTable.Controls.Add(fu.Addlabel("未添加", 60, 22), 7, i);
                }
                // The "录入" label carries artid in its Name, and modi turns it into domid.
                MyTable.Controls.Add(fu.Czlabel("录入", dr["artid"].ToString(), 55, 22, this.modi), 8, i);
                i++;
            }
            tableLayoutPanel3.Height = dt.Rows.Count * 23 + 2;
            tableLayoutPanel3.Controls.Add(MyTable, 0, 0);
            fu.relPage(page, Total, dt.Rows.Count * 23 + 81, tableLayoutPanel4, this.link, this.ComLink);
            // With no stored results, the pager is still built, but the row area shrinks to 50 px
            // and a placeholder message is added next to the empty table.
            if (Total <= 0)
            {
                tableLayoutPanel3.Height = 50;
                tableLayoutPanel3.Controls.Add(fu.Addlabel("您还没有搜索过任何信息哦！", 300, 50), 0, 0);

            }
        }

        #region 已搜房源处理

        /// <summary>
        /// 修改数据
        /// </summary>
        private void modi(object sender, EventArgs e)
        {
            // Parses the label Name into domid before modisohou is created, so the id is already
            // set when the form opens.
            domid = Utils.Maths(((Label)sender).Name);
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;
            modisohou form = new modisohou();
            openForm(form);

        }
        /// <summary>
        /// Pager callbacks for this list re-enter soinfo rather than sofhou, so paging stays on the
        /// searched-listings view.
        /// </summary>
        private void link(object sender, EventArgs e)
        {
            this.soinfo(Utils.Maths(((Button)sender).Name));
        }
        private void ComLink(object sender, EventArgs e)
        {
            this.soinfo(Utils.Maths(((ComboBox)sender).Text));
        }
        #endregion
        #endregion


    }
}
