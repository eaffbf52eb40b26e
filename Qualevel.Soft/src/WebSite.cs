/*
 * Runs a borderless MDI window that manages website content: news categories, news articles, page
 * templates, job posts, links, guest messages and property registrations, each shown as a paged
 * list. A menu click goes to ExeClick, which gets a module number from fu.mymod and calls
 * execution(1). execution routes on that number to one list builder, which fetches a row count and
 * one page of rows through Dataoper and fills the header, row and pager panels. Row links and
 * toolbar buttons lead to modi, del and add, which open or delete the record for the current
 * module. These steps share the static fields CurMod, Curtype, Curpage and Curid plus Utils.Twosel
 * and Utils.Module, so CurMod must be set before execution, modi, add or del runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
	/// <summary>
	/// The window stacks fixed areas from top to bottom: title strip at y 0, menu at 28, toolbar
	/// strip at 55, column header at 97, row list at 124 and pager at 541. The close label sits at
	/// x 750, right of the 747-wide title strip.
	/// </summary>
	public class WebSite : Form
	{
		/// <summary>
		/// Only builds the controls; images, title text, the rounded outline and the welcome text
		/// are set later in rel_Load.
		/// </summary>
		public WebSite()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

        #region Windows Forms Designer generated code

        /// <summary>
        /// Never assigned in this class, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Title strip: label1 in the first column and label2, which holds the title text, in the
        /// 719-wide second column.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Label label1;
        private MenuStrip menuStrip1;
        /// <summary>
        /// The four top-level menu items have no click handler; only their drop-down items are
        /// wired, all to ExeClick.
        /// </summary>
        private ToolStripMenuItem 基础设置ToolStripMenuItem;
        private ToolStripMenuItem 新闻管理ToolStripMenuItem;
        private ToolStripMenuItem wANGZHANToolStripMenuItem;
        private Label label2;
        private Label label3;
        private ToolStripMenuItem 新闻类别ToolStripMenuItem;
        /// <summary>
        /// Column header area; a list builder fills it only when drawing page 1 or lower.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel2;
        private ToolStripMenuItem 新闻列表ToolStripMenuItem;
        /// <summary>
        /// Row area; execution clears it before every reload, and each list builder resizes it to
        /// fit the rows it adds.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Pager area; fu.SitePage fills it and places it under the row area.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel4;
        private ToolStripMenuItem 网站模板ToolStripMenuItem;
        private ToolStripMenuItem 其他管理ToolStripMenuItem;
        private ToolStripMenuItem 网站招聘ToolStripMenuItem;
        private ToolStripMenuItem 网络留言ToolStripMenuItem;
        private ToolStripMenuItem 友情链接ToolStripMenuItem;
        /// <summary>
        /// Toolbar strip; list builders replace its contents on page 1, and some leave it empty.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel5;
        private ToolStripMenuItem 房源客源ToolStripMenuItem;
        private ToolStripMenuItem 登记住房ToolStripMenuItem;
        private ToolStripMenuItem 登记商业ToolStripMenuItem;
        private ToolStripMenuItem 网站客源ToolStripMenuItem;

        /// <summary>
        /// Standard designer disposal: the container is released only on an explicit dispose, and
        /// the base form always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All controls are created before any is configured, and layout is suspended until the end
        /// so that it runs once. Every drop-down item is wired to ExeClick, so the item's text
        /// alone decides which module loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.基础设置ToolStripMenuItem = new ToolStripMenuItem();
            this.wANGZHANToolStripMenuItem = new ToolStripMenuItem();
            this.网站模板ToolStripMenuItem = new ToolStripMenuItem();
            this.新闻管理ToolStripMenuItem = new ToolStripMenuItem();
            this.新闻类别ToolStripMenuItem = new ToolStripMenuItem();
            this.新闻列表ToolStripMenuItem = new ToolStripMenuItem();
            this.其他管理ToolStripMenuItem = new ToolStripMenuItem();
            this.网站招聘ToolStripMenuItem = new ToolStripMenuItem();
            this.网络留言ToolStripMenuItem = new ToolStripMenuItem();
            this.友情链接ToolStripMenuItem = new ToolStripMenuItem();
            this.房源客源ToolStripMenuItem = new ToolStripMenuItem();
            this.登记住房ToolStripMenuItem = new ToolStripMenuItem();
            this.登记商业ToolStripMenuItem = new ToolStripMenuItem();
            this.网站客源ToolStripMenuItem = new ToolStripMenuItem();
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
            this.新闻管理ToolStripMenuItem,
            this.房源客源ToolStripMenuItem,
            this.其他管理ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(794, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 基础设置ToolStripMenuItem
            // 
            this.基础设置ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.wANGZHANToolStripMenuItem,
            this.网站模板ToolStripMenuItem});
            this.基础设置ToolStripMenuItem.Name = "基础设置ToolStripMenuItem";
            this.基础设置ToolStripMenuItem.Size = new Size(68, 21);
            this.基础设置ToolStripMenuItem.Text = "基础设置";
            // 
            // wANGZHANToolStripMenuItem
            // 
            this.wANGZHANToolStripMenuItem.Name = "wANGZHANToolStripMenuItem";
            this.wANGZHANToolStripMenuItem.Size = new Size(124, 22);
            this.wANGZHANToolStripMenuItem.Text = "网站设置";
            this.wANGZHANToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 网站模板ToolStripMenuItem
            // 
            this.网站模板ToolStripMenuItem.Name = "网站模板ToolStripMenuItem";
            this.网站模板ToolStripMenuItem.Size = new Size(124, 22);
            this.网站模板ToolStripMenuItem.Text = "网站模板";
            this.网站模板ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 新闻管理ToolStripMenuItem
            // 
            this.新闻管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.新闻类别ToolStripMenuItem,
            this.新闻列表ToolStripMenuItem});
            this.新闻管理ToolStripMenuItem.Name = "新闻管理ToolStripMenuItem";
            this.新闻管理ToolStripMenuItem.Size = new Size(68, 21);
            this.新闻管理ToolStripMenuItem.Text = "新闻管理";
            // 
            // 新闻类别ToolStripMenuItem
            // 
            this.新闻类别ToolStripMenuItem.Name = "新闻类别ToolStripMenuItem";
            this.新闻类别ToolStripMenuItem.Size = new Size(124, 22);
            this.新闻类别ToolStripMenuItem.Text = "新闻类别";
            this.新闻类别ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 新闻列表ToolStripMenuItem
            // 
            this.新闻列表ToolStripMenuItem.Name = "新闻列表ToolStripMenuItem";
            this.新闻列表ToolStripMenuItem.Size = new Size(124, 22);
            this.新闻列表ToolStripMenuItem.Text = "新闻列表";
            this.新闻列表ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 其他管理ToolStripMenuItem
            // 
            this.其他管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.网站招聘ToolStripMenuItem,
            this.网络留言ToolStripMenuItem,
            this.友情链接ToolStripMenuItem});
            this.其他管理ToolStripMenuItem.Name = "其他管理ToolStripMenuItem";
            this.其他管理ToolStripMenuItem.Size = new Size(68, 21);
            this.其他管理ToolStripMenuItem.Text = "其他管理";
            // 
            // 网站招聘ToolStripMenuItem
            // 
            this.网站招聘ToolStripMenuItem.Name = "网站招聘ToolStripMenuItem";
            this.网站招聘ToolStripMenuItem.Size = new Size(152, 22);
            this.网站招聘ToolStripMenuItem.Text = "网站招聘";
            this.网站招聘ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 网络留言ToolStripMenuItem
            // 
            this.网络留言ToolStripMenuItem.Name = "网络留言ToolStripMenuItem";
            this.网络留言ToolStripMenuItem.Size = new Size(152, 22);
            this.网络留言ToolStripMenuItem.Text = "网络留言";
            this.网络留言ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 友情链接ToolStripMenuItem
            // 
            this.友情链接ToolStripMenuItem.Name = "友情链接ToolStripMenuItem";
            this.友情链接ToolStripMenuItem.Size = new Size(152, 22);
            this.友情链接ToolStripMenuItem.Text = "友情链接";
            this.友情链接ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 房源客源ToolStripMenuItem
            // 
            this.房源客源ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.登记住房ToolStripMenuItem,
            this.登记商业ToolStripMenuItem,
            this.网站客源ToolStripMenuItem});
            this.房源客源ToolStripMenuItem.Name = "房源客源ToolStripMenuItem";
            this.房源客源ToolStripMenuItem.Size = new Size(68, 21);
            this.房源客源ToolStripMenuItem.Text = "房源客源";
            // 
            // 登记住房ToolStripMenuItem
            // 
            this.登记住房ToolStripMenuItem.Name = "登记住房ToolStripMenuItem";
            this.登记住房ToolStripMenuItem.Size = new Size(152, 22);
            this.登记住房ToolStripMenuItem.Text = "登记住房";
            this.登记住房ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 登记商业ToolStripMenuItem
            // 
            this.登记商业ToolStripMenuItem.Name = "登记商业ToolStripMenuItem";
            this.登记商业ToolStripMenuItem.Size = new Size(152, 22);
            this.登记商业ToolStripMenuItem.Text = "登记商业";
            this.登记商业ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 网站客源ToolStripMenuItem
            // 
            this.网站客源ToolStripMenuItem.Name = "网站客源ToolStripMenuItem";
            this.网站客源ToolStripMenuItem.Size = new Size(152, 22);
            this.网站客源ToolStripMenuItem.Text = "网站客源";
            this.网站客源ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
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
            this.label3.Click += new EventHandler(this.ThisClose);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.White;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Location = new Point(3, 97);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(794, 28);
            this.tableLayoutPanel2.TabIndex = 8;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Location = new Point(3, 124);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(794, 417);
            this.tableLayoutPanel3.TabIndex = 10;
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
            this.tableLayoutPanel5.BackgroundImage = Qualevel.Soft.Properties.Resources.grtool;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Location = new Point(3, 55);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new Size(794, 42);
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // WebSite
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
            this.Name = "WebSite";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WebSite";
            this.Load += new EventHandler(this.rel_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Useful methods
        /// <summary>
        /// Load handler. It finishes the setup that InitializeComponent leaves undone and shows the
        /// welcome text before any menu is chosen.
        /// </summary>
        private void rel_Load(object sender, EventArgs e)
        {
            // Publishes this instance in a static field, so code with no reference to the window
            // can still reach it.
            WebSite.MyPar = this;

            fu.newmain(this);
            // Three FormMove objects are created without being stored: one for the form itself and
            // one for each title label.
            new FormMove(this, null);
            new FormMove(this, label1);
            new FormMove(this, label2);
            label1.BackgroundImage = Qualevel.Soft.Properties.Resources.relys;
            label2.BackgroundImage = Qualevel.Soft.Properties.Resources.reltit;
            label3.BackgroundImage = Qualevel.Soft.Properties.Resources.grclose;
            // The title joins fixed text with the configured short name from Struser.Config.
            label2.Text = "网站套装-" + Struser.Config.shorts + "-房宝软件";
            // The radius is set on fu before Round is asked for a region built from the form's
            // current width and height.
            fu._setRoundRadius = 5;
            // The region clips the borderless window to the outline returned by fu.Round.
            this.Region = fu.Round(this.Width, this.Height);
            // The welcome label is the first content of the row area; the first menu click clears
            // it through ExeClick.
            tableLayoutPanel3.Controls.Add(Addlabel());
        }

        //添加标签方法
        private Label Addlabel()
        {
            // The text is built line by line, and each line ends with a CRLF.
            string str = "";
            Label label = new Label();
            label.Width = 390;
            label.Height = 220;
            label.Padding = new Padding(0);
            // The left margin of 200 and top margin of 100 offset the label inside the row area.
            label.Margin = new Padding(200, 100, 0, 0);

            // Utils.isdomain chooses the message: a short greeting for authorized users, otherwise
            // a list of the features that authorization adds.
            if (Utils.isdomain == true)
            {
                str += "尊敬的用户,您好！\r\n";
                str+="您现在的权限是网站授权用户！\r\n";
               
            }
            else
            {
                str += "尊敬的用户,您好！\r\n";
                str += "您现在还不是网站授权用户！开通网站授权可获得以下功能：\r\n";
                str += "1.图片上传！\r\n"; 
                str += "2.即时聊天可发送图片！\r\n"; 
                str += "3.招贴广告直接打印！\r\n";
                str += "4.与网络用户直接使用软件沟通！\r\n"; 
            }
            label.Text = str;
            return label;
        }

        /// <summary>
        /// Bound to the click on label3, the close image in the top-right corner.
        /// </summary>
        private void ThisClose(object sender, EventArgs e)
        {
            this.Close();
        }

        //Mouse移动事件
        private void labmov(object sender, MouseEventArgs e)
        {
            (((Label)sender)).BackgroundImage = Qualevel.Soft.Properties.Resources.grmov;
        }

        //Mouse离开事件
        private void lablea(object sender, EventArgs e)
        {
            (((Label)sender)).BackgroundImage = Qualevel.Soft.Properties.Resources.grclose;
        }

        #region 其他方法和事件

        #region 查询附加方法

        //查询方法 外来调用方法
        private void seachfrm(object sender, EventArgs e)
        {

        }
        #endregion

        #region 控件内置方法
        //删除方法
        private void del(object sender, EventArgs e)
        {
            //弹出确认删除窗口
            if (MessageBox.Show("删除将不可逆！所有下级栏目将同时删除！确定删除吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Utils.Module is saved here, set to this window's module for the delete, and put
                // back after the delete and reload, so their changes to it do not outlast this handler.
                oldmod = Utils.Module;
                Utils.Module = WebSite.CurMod;
                // A new DbDelete is created for each delete.
                DbDelete dd = new DbDelete();
                // The record id is read from the clicked label's Name through Utils.Maths; the
                // list builders pass each row's id to Czlabel when they create these labels.
                if (dd.Delall(Utils.Maths(((Label)sender).Name)))
                {
                    MessageBox.Show("删除成功！");
                    // Reloads the page this window shows so the deleted row disappears without going
                    // back to page 1.
                    execution(WebSite.Curpage);
                }
                else
                {
                    // On failure nothing is reloaded, so the list keeps showing the row.
                    MessageBox.Show("删除失败,可能是以下原因造成！\r\n1.您的权限不足。\r\n2.您所删除的信息正在被人使用。\r\n如果您想执行删除操作,请先:\r\n1.申请提高您的权限。\r\n2.清空您想要执行操作的下级栏目信息。");
                }
                // This sits after both branches, so the module is restored whether the delete
                // succeeded or failed. It runs only when OK was chosen.
                Utils.Module = oldmod;
            }
        }

        //分页连接方法
        private void link(object sender, EventArgs e)
        {
            // Pager button handler: the page passed to execution is Utils.Maths of the clicked
            // button's Name.
            this.execution(Utils.Maths(((Button)sender).Name));
        }

        //分页下拉方法
        private void ComLink(object sender, EventArgs e)
        {
            // Pager drop-down handler: the page is Utils.Maths of the selected text, and execution
            // reloads that page for the current module.
            this.execution(Utils.Maths(((ComboBox)sender).Text));
        }

        #endregion
        #endregion
        #endregion

        #region 主窗口方法

        public static int sitety, siteid;
        /// <summary>
        /// Set in rel_Load to the loaded window.
        /// </summary>
        public static WebSite MyPar;
        /// <summary>
        /// The page last drawn. Every list builder sets it first, and del and newsty read it to
        /// redraw the same page.
        /// </summary>
        public static int Curpage;
        /// <summary>
        /// List filter type, passed to every list builder. ExeClick resets it to 0, newsty sets it
        /// to 2, and Newart writes back the value it was given.
        /// </summary>
        public static int Curtype;
        /// <summary>
        /// Module number chosen by the last menu click. execution, modi and add route on it, and
        /// del sets Utils.Module from it.
        /// </summary>
        public static int CurMod;
        /// <summary>
        /// Record id of the row whose edit link was clicked, stored by modi before the edit window
        /// is created.
        /// </summary>
        public static int Curid;
        /// <summary>
        /// Holds Utils.Module for the span of a delete in del.
        /// </summary>
        private int oldmod;
        /// <summary>
        /// One fu instance serves every list builder for tables, labels, the pager and the window
        /// region.
        /// </summary>
        FormUi fu = new FormUi();
        /// <summary>
        /// Builds the toolbar buttons and drop-down items placed in tableLayoutPanel5.
        /// </summary>
        ToolMenu TM = new ToolMenu();
        AddControl MyAdd = new AddControl();


        /// <summary>
        /// Shows a child window, but only if no open child has the same Name.
        /// </summary>
        void OpenForm(Form form)
        {
            string frmname = form.Name;
            foreach (Form f in this.MdiChildren)
            {
                // When a child with the same Name is found, that child is activated and the form
                // passed in is never shown.
                if (f.Name.Equals(frmname))
                {
                    f.Activate();
                    return;
                }
            }
            // A new child is attached to this MDI container and kept on top.
            form.MdiParent = this;
            form.TopMost = true;
            // Below the toolbar strip, however the window scaled it.
            form.Top = tableLayoutPanel5.Bottom;
            form.Show();
            // The list panels are hidden while a child window is shown; ExeClick makes them
            // visible again on the next menu click.
            tableLayoutPanel2.Visible = false;
            tableLayoutPanel3.Visible = false;
            tableLayoutPanel4.Visible = false;
        }

        /// <summary>
        /// Each current MDI child is disposed and then closed. modi, add and execution call this
        /// first, so any child opened earlier is released before the next step.
        /// </summary>
        void CloseForm()
        {
            foreach (Form f in this.MdiChildren)
            {
                f.Dispose();
                f.Close();
            }
        }

        /// <summary>
        /// 菜单绑定方法
        /// </summary>
        private void ExeClick(object sender, EventArgs e)
        {
            // The panels are made visible again because OpenForm hides them when a child window is
            // shown.
            tableLayoutPanel2.Visible = true;
            tableLayoutPanel3.Visible = true;
            tableLayoutPanel4.Visible = true;
            // All three list panels are emptied, so that execution(1) rebuilds the header and
            // toolbar from scratch for the new module.
            tableLayoutPanel4.Controls.Clear();
            tableLayoutPanel3.Controls.Clear();
            tableLayoutPanel2.Controls.Clear();
            // The module number comes from the clicked item's text, so menu text and fu.mymod must
            // agree.
            WebSite.CurMod = fu.mymod(((ToolStripMenuItem)sender).Text);   //得到点击项目名称        
            // The filter type returns to 0 whenever the module changes.
            WebSite.Curtype = 0;

            // Page 1 is requested because only a page of 1 or lower makes the list builders draw
            // the toolbar and header.
            execution(1);
        }

        /// <summary>
        /// 主窗口各方法执行
        /// </summary>
        /// <param name="pages">当前页</param>
        public void execution(int pages)
        {
            // Any open child window is closed first so it does not stay on top of the reloaded
            // list; the rows of the previous load go too, so the reloaded page takes their place.
            CloseForm();
            // Only the row area is cleared. The header and toolbar drawn for page 1 stay in place
            // on later pages.
            tableLayoutPanel3.Controls.Clear();
            // Each recognized module number runs exactly one builder and returns. A number not
            // listed here leaves the row area empty.
            if (WebSite.CurMod == 11)
            {
                // Every list builder receives Curtype as its type and Utils.Twosel as its list id.
                Newsli(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 12)
            {
                Newart(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 18)
            {
                this.templa(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 23)
            {
                this.talent(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 24)
            {
                this.linker(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 25)
            {
                this.Guests(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 35)
            {
                this.house(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 36)
            {
                this.retail(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 37)
            {
                this.custom(WebSite.Curtype, Utils.Twosel, pages);
                return;
            }
            if (WebSite.CurMod == 38)
            {
                // Module 38 has no list; it opens the site settings window instead.
                OpenForm(new siteset());
                return;
            }
        }

        //控件内置修改方法
        private void modi(object sender, EventArgs e)
        {
            // Any open child is closed first, so the edit window opens on its own.
            CloseForm();
            // The row id is taken from the clicked label's Name, the same way del reads it.
            WebSite.Curid = Utils.Maths(((Label)sender).Name);
            if (WebSite.CurMod == 11)
            {
            OpenForm(new modinewsli());
            return;
            }
            if (WebSite.CurMod == 12)
            {
                OpenForm(new modinews());
                return;
            }
            // In the template list, both "修改" and the "设为默认" link are bound to this handler, so
            // both open ModiTemplate.
            if (WebSite.CurMod == 18)
            {
                OpenForm(new ModiTemplate());
                return;
            }
            if (WebSite.CurMod == 23)
            {
                OpenForm(new moditalent());
                return;
            }
            if (WebSite.CurMod == 24)
            {
                OpenForm(new modilinker());
                return;
            }
            
            if (WebSite.CurMod == 25)
            {
                OpenForm(new modiguests());
                return;
            }
            
            // The three property modules, 35, 36 and 37, open their registration windows for
            // editing.
            if (WebSite.CurMod == 35)
            {
                OpenForm(new reghouse());
                return;
            }
            if (WebSite.CurMod == 36)
            {
                OpenForm(new regretail());
                return;
            }
            if (WebSite.CurMod == 37)
            {
                OpenForm(new regbuy());
                return;
            }
        }

        /// <summary>
        /// Toolbar handler for the add button. It runs after any open child is closed.
        /// </summary>
        private void add(object sender, EventArgs e)
        {
            CloseForm();
            // Only modules 11, 12, 18, 23 and 24 have an add window. These are the builders that
            // place an add button on the toolbar; the guest-message and property lists place none.
            if (WebSite.CurMod == 11)
            {
                OpenForm(new addnewsli());
                return;
            }
            if (WebSite.CurMod == 12)
            {
                OpenForm(new addnews());
                return;
            }
            if (WebSite.CurMod == 18)
            {
                OpenForm(new AddTemplate());
                return;
            }
            if (WebSite.CurMod == 23)
            {
                OpenForm(new addtalent());
                return;
            }
            if (WebSite.CurMod == 24)
            {
                OpenForm(new addlinker());
                return;
            }

        }

        //网页模版视图方法
        public void templa(int types, int listid, int page)
        {
            // Same flow as the other list builders: fetch the total and the page rows, draw the
            // toolbar and header on page 1, add one table row per record, then place the pager.
            WebSite.Curpage = page;

            // The total record count goes only to the pager.
            int a = Dataoper.TableNumber(18, types, listid);    //得到总记录数            
            DataTable d = Dataoper.AllTable(18, types, listid, page, 18);

            // These heights are defaults. The row area's height is replaced below once the row
            // count is known.
            tableLayoutPanel3.Height = 423;
            tableLayoutPanel4.Height = 29;

            // Pages after the first reuse the toolbar and header drawn for page 1, because
            // execution does not clear those panels.
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();
                ToolStripItem[] items = new ToolStripItem[1];
                // The toolbar's single button is bound to add.
                items[0] = TM.AddTsButton("", "新建模版", 40, 40, 7, Qualevel.Soft.Properties.Resources.grlr, add);
                tableLayoutPanel5.Controls.Add(TM.AddItem(Qualevel.Soft.Properties.Resources.grtool, items), 0, 0);

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                // The header has 6 columns and the row table has 7: the 73-wide "操作" header spans
                // the two 35-wide action links.
                tb.ColumnCount = 6;
                tb.Controls.Add(fu.Addlabels("创建日期", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("模板名称", 180, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("模板路径", 315, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("状态", 80, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("设置", 70, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 5, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 7;
            // The height follows the row count: 18 rows give 18 * 23 + 2 = 416, so the area ends
            // at 124 + 416 = 540. Zero rows give 2.
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["templa_times"].ToString()), 70, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["templa_name"].ToString(), 180, 22), 1, k);
                // The template path is shown as a full address under the configured domain's
                // template folder.
                tx.Controls.Add(fu.Addlabel("http://" + Struser.Config.domain + "/template/" + rows["templa_paths"].ToString(), 315, 22), 2, k);
                // For the default template ("1"), both cells are plain labels and nothing can be
                // clicked. Any other template gets a "设为默认" link that goes to modi.
                if (rows["templa_isdefa"].ToString() == "1")
                {
                    tx.Controls.Add(fu.Addlabel("默认模版", 80, 22), 3, k);
                    tx.Controls.Add(fu.Addlabel("取消默认", 70, 22), 4, k);
                }
                else
                {
                    tx.Controls.Add(fu.Addlabel("待用模版", 80, 22), 3, k);
                    tx.Controls.Add(fu.Czlabel("设为默认", rows["id"].ToString(), 70, 22, modi), 4, k);
                }
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 5, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 6, k);
                // k is the table row, so each record's cells share one row.
                k++;
            }
            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            // The pager goes under the rows as placed, however the window scaled them.
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //新闻类别视图方法
        public void Newsli(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            // Module 11 lists news categories.
            int a = Dataoper.TableNumber(11, types, listid);        //得到总记录数
            DataTable d = Dataoper.AllTable(11, types, listid, page, 18);
            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();
                ToolStripItem[] items = new ToolStripItem[1];
                items[0] = TM.AddTsButton("", "新闻类别录入", 40, 40, 7, Qualevel.Soft.Properties.Resources.grlr, add);
                tableLayoutPanel5.Controls.Add(TM.AddItem(Qualevel.Soft.Properties.Resources.grtool, items), 0, 0);

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                // Header of 6 columns over a row table of 7, with the two action links under "操作".
                tb.ColumnCount = 6;
                tb.Controls.Add(fu.Addlabels("添加时间", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("发布人", 50, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("类别名称", 80, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("类别关键字", 440, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("文章数量", 72, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("操作", 75, 25), 5, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 7;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["newsli_times"].ToString()), 70, 22), 0, k);
                // The publisher's user id is passed through Strtext.username before it is shown.
                tx.Controls.Add(fu.Addlabel(Strtext.username(rows["newsli_userid"].ToString()), 50, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["newsli_name"].ToString(), 80, 22), 2, k);
                // The keyword text is shortened with Utils.Cut at 14.
                tx.Controls.Add(fu.Addlabel(Utils.Cut(rows["newsli_keyword"].ToString(), 14), 440, 22), 3, k);
                // The article count is Xmldata.XmlNumber over "newart", filtered on news_type
                // equal to this category's id.
                tx.Controls.Add(fu.Addlabel(Xmldata.XmlNumber("newart", "[news_type]=" + rows["id"].ToString()).ToString(), 72, 22), 4, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 5, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 6, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }
        
        //新闻文章视图方法
        private void newsty(object sender, EventArgs e)
        {
            // Handler for the category drop-down built in Newart: it sets the filter type to 2 and
            // sets Utils.Twosel from the clicked item's Name.
            WebSite.Curtype = 2;
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            // Redraws at the current page. This reaches Newart only while CurMod is 12, and the
            // drop-down exists only on Newart's toolbar.
            execution(WebSite.Curpage);
        }

        public void Newart(int types, int listid, int page)
        {
            WebSite.Curpage = page;
            // The only builder that writes its type back to Curtype, so the filter chosen through
            // newsty stays set for later paging.
            WebSite.Curtype = types;

            int a = Dataoper.TableNumber(12, types, listid);        //得到总记录数
            DataTable d = Dataoper.AllTable(12, types, listid, page,18);
            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();
                ToolStripItem[] items = new ToolStripItem[2];
                items[0] = TM.AddTsButton("", "新闻录入", 40, 40, 7, Qualevel.Soft.Properties.Resources.grlr, add);
                // The second toolbar item is a drop-down whose entries come from TM.AddTsItem(11,
                // newsty); 11 is the module number that lists news categories.
                items[1] = TM.AddTssButton("", "以新闻类别查看", 50, 40, 7, true, Qualevel.Soft.Properties.Resources.grmd, TM.AddTsItem(11, newsty), null);
                tableLayoutPanel5.Controls.Add(TM.AddItem(Qualevel.Soft.Properties.Resources.grtool, items), 0, 0);

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                // Header of 7 columns over a row table of 8, with the two action links under "操作".
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("添加时间", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("发布人", 50, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("新闻类别", 80, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("新闻主题", 212, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("新闻描述", 250, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("点击数", 50, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["news_times"].ToString()), 70, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(Strtext.username(rows["news_userid"].ToString()), 50, 22), 1, k);
                // The category id is passed through Strtext.newstype before it is shown.
                tx.Controls.Add(fu.Addlabel(Strtext.newstype(rows["news_type"].ToString()), 80, 22), 2, k);
                tx.Controls.Add(fu.Addlabel(Utils.Cut(rows["news_title"].ToString(), 14), 212, 22), 3, k);
                tx.Controls.Add(fu.Addlabel(Utils.Cut(rows["news_view"].ToString(), 20), 250, 22), 4, k);
                tx.Controls.Add(fu.Addlabel(rows["news_click"].ToString(), 50, 22), 5, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //客户留言视图方法
        public void Guests(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(25, types, listid);        //得到总记录数
            DataTable d = Dataoper.AllTable(25, types, listid, page, 18);
            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;

            // Only the toolbar is cleared: guest messages get no add button, which matches add
            // having no branch for 25.
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("留言时间", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("留言人", 100, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("联系电话", 120, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("留言主题", 192, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("留言类型", 100, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("是否回复", 130, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["guest_times"].ToString()), 70, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["guest_username"].ToString(), 100, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["guest_usertel"].ToString(), 120, 22), 2, k);
                tx.Controls.Add(fu.Addlabel(rows["guest_title"].ToString(), 192, 22), 3, k);
                tx.Controls.Add(fu.Addlabel(rows["guest_type"].ToString(), 100, 22), 4, k);
                // The reply column shows guest_hfname passed through Strtext.guestty.
                tx.Controls.Add(fu.Addlabel(Strtext.guestty(rows["guest_hfname"].ToString()), 130, 22), 5, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //友情链接视图方法
        public void linker(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(24, types, listid);        //得到总记录数
            DataTable d = Dataoper.AllTable(24, types, listid, page, 18);
            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();
                ToolStripItem[] items = new ToolStripItem[1];
                items[0] = TM.AddTsButton("", "录入友情链接", 40, 40, 7, Qualevel.Soft.Properties.Resources.grlr, add);
                tableLayoutPanel5.Controls.Add(TM.AddItem(Qualevel.Soft.Properties.Resources.grtool, items), 0, 0);

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                // Header of 5 columns over a row table of 6, with the two action links under "操作".
                tb.ColumnCount = 5;
                tb.Controls.Add(fu.Addlabels("添加时间", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("网站名称", 150, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("网站地址", 392, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("链接类型", 100, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("操作", 76, 25), 4, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 6;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["link_times"].ToString()), 70, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["link_title"].ToString(), 150, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["link_address"].ToString(),392, 22), 2, k);
                // The link-type column comes from link_image passed through Strtext.linkty.
                tx.Controls.Add(fu.Addlabel(Strtext.linkty(rows["link_image"].ToString()), 100, 22), 3, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 4, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 5, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //网站招聘视图
        public void talent(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(23, types, listid);        //得到总记录数           
            DataTable d = Dataoper.AllTable(23, types, listid, page, 18);

            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();           
                ToolStripItem[] items = new ToolStripItem[1];
                items[0] = TM.AddTsButton("", "录入招聘", 40, 40, 7, Qualevel.Soft.Properties.Resources.grlr, add);
                tableLayoutPanel5.Controls.Add(TM.AddItem(Qualevel.Soft.Properties.Resources.grtool, items), 0, 0);

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                // Header of 7 columns over a row table of 8; the other-requirements column is the
                // widest at 380.
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("发布时间", 70, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("招聘职位", 100, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("性别", 55, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("学历", 55, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("人数", 55, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("其他要求", 380, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(Utils.GetBriDate(rows["talent_times"].ToString()), 70, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["talent_name"].ToString(), 100, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["talent_gender"].ToString(), 55, 22), 2, k);
                tx.Controls.Add(fu.Addlabel(rows["talent_educat"].ToString(), 55, 22), 3, k);
                tx.Controls.Add(fu.Addlabel(rows["talent_number"].ToString(), 55, 22), 4, k);
                tx.Controls.Add(fu.Addlabel(rows["talent_request"].ToString(), 380, 22), 5, k); 
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //登记住房视图
        public void house(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(35, types, listid);        //得到总记录数           
            DataTable d = Dataoper.AllTable(35, types, listid, page, 18);

            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            // Only the toolbar is cleared: housing registrations get no add button, and add has no
            // branch for 35.
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("登记时间", 120, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("客户姓名", 70, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("联系方式", 115, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("价格", 100, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("面积", 110, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("地址", 200, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                // Unlike the news lists, the date is shown unchanged rather than through
                // Utils.GetBriDate, so its column is 120 wide.
                tx.Controls.Add(fu.Addlabel(rows["house_times"].ToString(), 120, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["house_property"].ToString(), 70, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["house_tel"].ToString(), 115, 22), 2, k);
                // Price and price type are joined without a separator.
                tx.Controls.Add(fu.Addlabel(rows["house_price"].ToString() + rows["house_pricetype"].ToString(), 100, 22), 3, k);
                // The area is followed by the square-metre sign.
                tx.Controls.Add(fu.Addlabel(rows["house_area"].ToString() + "㎡", 110, 22), 4, k);  
                tx.Controls.Add(fu.Addlabel(rows["house_address"].ToString(), 200, 22), 5, k);  
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //登记商铺视图
        public void retail(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(36, types, listid);        //得到总记录数           
            DataTable d = Dataoper.AllTable(36, types, listid, page, 18);

            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            // Same layout as the housing list, drawn from the retail columns; no add button is
            // placed.
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("登记时间", 120, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("客户姓名", 70, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("联系方式", 115, 25), 2, 0);
                tb.Controls.Add(fu.Addlabels("价格", 100, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("面积", 110, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("地址", 200, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(rows["retail_times"].ToString(), 120, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["retail_property"].ToString(), 70, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["retail_tel"].ToString(), 115, 22), 2, k);
                // Price is joined to its type exactly as in the housing list.
                tx.Controls.Add(fu.Addlabel(rows["retail_price"].ToString() + rows["retail_pricetype"].ToString(), 100, 22), 3, k);
                tx.Controls.Add(fu.Addlabel(rows["retail_area"].ToString() + "㎡", 110, 22), 4, k);
                tx.Controls.Add(fu.Addlabel(rows["retail_address"].ToString(), 200, 22), 5, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        //登记求购视图
        public void custom(int types, int listid, int page)
        {
            WebSite.Curpage = page;

            int a = Dataoper.TableNumber(37, types, listid);        //得到总记录数           
            DataTable d = Dataoper.AllTable(37, types, listid, page, 18);

            tableLayoutPanel4.Height = 29;
            tableLayoutPanel3.Height = 423;
            // Purchase demands get no add button either; add has no branch for 37.
            if (page <= 1)
            {
                //操作菜单
                tableLayoutPanel5.Controls.Clear();

                //添加viw表
                TableLayoutPanel tb = fu.AddTable();
                tb.ColumnCount = 7;
                tb.Controls.Add(fu.Addlabels("登记时间", 120, 25), 0, 0);
                tb.Controls.Add(fu.Addlabels("客户姓名", 70, 25), 1, 0);
                tb.Controls.Add(fu.Addlabels("联系方式", 115, 25), 2, 0);
                // The price and area headers describe ranges because each row shows an upper price
                // and an area span.
                tb.Controls.Add(fu.Addlabels("价格范围", 100, 25), 3, 0);
                tb.Controls.Add(fu.Addlabels("面积范围", 140, 25), 4, 0);
                tb.Controls.Add(fu.Addlabels("地段要求", 170, 25), 5, 0);
                tb.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tb, 0, 0);
            }

            //添加列表
            int k = 0;
            TableLayoutPanel tx = fu.AddTable();
            tx.ColumnCount = 8;
            tableLayoutPanel3.Height = d.Rows.Count * 23 + 2;
            foreach (DataRow rows in d.Rows)
            {
                tx.Controls.Add(fu.Addlabel(rows["custom_times"].ToString(), 120, 22), 0, k);
                tx.Controls.Add(fu.Addlabel(rows["custom_name"].ToString(), 70, 22), 1, k);
                tx.Controls.Add(fu.Addlabel(rows["custom_contact"].ToString(), 115, 22), 2, k);
                // A rent demand (custom_retypes 1) selects the monthly rent wording; any other value
                // selects the 万 sale wording.
                if (rows["custom_retypes"].ToString() == "1") //出租
                {
                    tx.Controls.Add(fu.Addlabel(rows["custom_price"].ToString() + "元/月以内", 100, 22), 3, k);
                }
                else //出售
                {
                    tx.Controls.Add(fu.Addlabel(rows["custom_price"].ToString() + "万以内", 100, 22), 3, k);
                }
                // The area shows a span: an area of 80 and an aread of 120 display as "80㎡~120㎡".
                tx.Controls.Add(fu.Addlabel(rows["custom_area"].ToString() + "㎡~" + rows["custom_aread"].ToString() + "㎡", 140, 22), 4, k);
                tx.Controls.Add(fu.Addlabel(rows["custom_caddres"].ToString(), 170, 22), 5, k);
                tx.Controls.Add(fu.Czlabel("修改", rows["id"].ToString(), 35, 22, modi), 6, k);
                tx.Controls.Add(fu.Czlabel("删除", rows["id"].ToString(), 35, 22, del), 7, k);
                k++;
            }

            tableLayoutPanel3.Controls.Add(tx, 0, 0);
            // The pager is placed under the rows here too, so it moves with the row count.
            fu.SitePage(page, a, tableLayoutPanel3.Bottom, tableLayoutPanel4, link, ComLink);
        }

        #endregion 
    }
}
