using System;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Soft.Properties;

namespace Qualevel.Soft
{
    public partial class main : IMessageFilter
    {
        FormUi fu = new FormUi();
        ToolMenu TM = new ToolMenu();
        TanChu tanchu = new TanChu();
        seach sea = new seach();
        /// <summary>
        /// Position of the notice shown in the ticker, from 1 to the notice count.
        /// </summary>
        int curleng = 1;

        public main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Not activated: the activation form opens. Activated: the cache thread starts, the login
        /// form opens and the licence check runs.
        /// </summary>
        private void main_Load(object sender, EventArgs e)
        {
            MyPar = this;
            Utils.Lastime = Utils.GetDateTime();
            Application.AddMessageFilter(this);
            interf();
            if (!issetup())
            {
                registr reg = new registr();
                reg.Show();
                return;
            }
            // The online flag is known before login reads it; ThreadTick refreshes it later.
            myThread = new System.Threading.Thread(delegate () { Utils.SqlConn = Utils.conn; CreateThread(); });
            myThread.IsBackground = true;
            myThread.Start();
            login log = new login();
            log.Show();
            new Checkset().chkset();
        }

        /// <summary>
        /// Every click or key press in the program counts as activity for the idle timeout.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x0201 || m.Msg == 0x0100)
                Utils.Lastime = Utils.GetDateTime();
            return false;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.基础设置ToolStripMenuItem = new ToolStripMenuItem();
            this.系统设置ToolStripMenuItem = new ToolStripMenuItem();
            this.城市设置ToolStripMenuItem = new ToolStripMenuItem();
            this.组织结构ToolStripMenuItem = new ToolStripMenuItem();
            this.部门职务ToolStripMenuItem = new ToolStripMenuItem();
            this.门店管理ToolStripMenuItem = new ToolStripMenuItem();
            this.员工管理ToolStripMenuItem = new ToolStripMenuItem();
            this.权限设置ToolStripMenuItem = new ToolStripMenuItem();
            this.任务设置ToolStripMenuItem = new ToolStripMenuItem();
            this.楼盘字典ToolStripMenuItem = new ToolStripMenuItem();
            this.片区管理ToolStripMenuItem = new ToolStripMenuItem();
            this.路段管理ToolStripMenuItem = new ToolStripMenuItem();
            this.小区管理ToolStripMenuItem = new ToolStripMenuItem();
            this.房源管理ToolStripMenuItem = new ToolStripMenuItem();
            this.住房出售ToolStripMenuItem = new ToolStripMenuItem();
            this.住房出租ToolStripMenuItem = new ToolStripMenuItem();
            this.商业出售ToolStripMenuItem = new ToolStripMenuItem();
            this.商业出租ToolStripMenuItem = new ToolStripMenuItem();
            this.客源管理ToolStripMenuItem = new ToolStripMenuItem();
            this.购房客源ToolStripMenuItem = new ToolStripMenuItem();
            this.租房客源ToolStripMenuItem = new ToolStripMenuItem();
            this.公有客源ToolStripMenuItem = new ToolStripMenuItem();
            this.中介名单ToolStripMenuItem = new ToolStripMenuItem();
            this.综合管理ToolStripMenuItem = new ToolStripMenuItem();
            this.合同管理ToolStripMenuItem = new ToolStripMenuItem();
            this.每日任务ToolStripMenuItem = new ToolStripMenuItem();
            this.考勤记录ToolStripMenuItem = new ToolStripMenuItem();
            this.工作总结ToolStripMenuItem = new ToolStripMenuItem();
            this.网络公告ToolStripMenuItem = new ToolStripMenuItem();
            this.数据统计ToolStripMenuItem = new ToolStripMenuItem();
            this.其他管理ToolStripMenuItem = new ToolStripMenuItem();
            this.数据操作ToolStripMenuItem = new ToolStripMenuItem();
            this.个性设置ToolStripMenuItem = new ToolStripMenuItem();
            this.资料修改ToolStripMenuItem = new ToolStripMenuItem();
            this.附加组件ToolStripMenuItem = new ToolStripMenuItem();
            this.网站套装ToolStripMenuItem = new ToolStripMenuItem();
            this.发房软件ToolStripMenuItem = new ToolStripMenuItem();
            this.搜房软件ToolStripMenuItem = new ToolStripMenuItem();
            this.聚房软件ToolStripMenuItem = new ToolStripMenuItem();
            this.系统帮助ToolStripMenuItem = new ToolStripMenuItem();
            this.意见反馈ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripLabel3 = new ToolStripLabel();
            this.ToolS5 = new ToolStripLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.table9 = new TableLayoutPanel();
            this.timetable = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.qualevel = new NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackgroundImage = Resources.reltit;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel5.Location = new Point(0, 0);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new Size(728, 28);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(0, 0);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(28, 28);
            this.label2.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Fill;
            this.label3.ForeColor = Color.White;
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 1;
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackgroundImage = Resources.reltit;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
            this.tableLayoutPanel6.Location = new Point(728, 0);
            this.tableLayoutPanel6.Margin = new Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(114, 28);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Resources.relme;
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Location = new Point(0, 28);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(842, 25);
            this.panel1.TabIndex = 2;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImage = Resources.relme;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.基础设置ToolStripMenuItem,
            this.楼盘字典ToolStripMenuItem,
            this.房源管理ToolStripMenuItem,
            this.客源管理ToolStripMenuItem,
            this.综合管理ToolStripMenuItem,
            this.其他管理ToolStripMenuItem,
            this.个性设置ToolStripMenuItem,
            this.附加组件ToolStripMenuItem,
            this.系统帮助ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(842, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 基础设置ToolStripMenuItem
            // 
            this.基础设置ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.系统设置ToolStripMenuItem,
            this.城市设置ToolStripMenuItem,
            this.组织结构ToolStripMenuItem,
            this.部门职务ToolStripMenuItem,
            this.门店管理ToolStripMenuItem,
            this.员工管理ToolStripMenuItem,
            this.权限设置ToolStripMenuItem,
            this.任务设置ToolStripMenuItem});
            this.基础设置ToolStripMenuItem.Name = "基础设置ToolStripMenuItem";
            this.基础设置ToolStripMenuItem.Size = new Size(68, 21);
            this.基础设置ToolStripMenuItem.Text = "基础设置";
            // 
            // 系统设置ToolStripMenuItem
            // 
            this.系统设置ToolStripMenuItem.Name = "系统设置ToolStripMenuItem";
            this.系统设置ToolStripMenuItem.Size = new Size(124, 22);
            this.系统设置ToolStripMenuItem.Text = "系统设置";
            this.系统设置ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 城市设置ToolStripMenuItem
            // 
            this.城市设置ToolStripMenuItem.Name = "城市设置ToolStripMenuItem";
            this.城市设置ToolStripMenuItem.Size = new Size(124, 22);
            this.城市设置ToolStripMenuItem.Text = "城市设置";
            this.城市设置ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 组织结构ToolStripMenuItem
            // 
            this.组织结构ToolStripMenuItem.Name = "组织结构ToolStripMenuItem";
            this.组织结构ToolStripMenuItem.Size = new Size(124, 22);
            this.组织结构ToolStripMenuItem.Text = "组织部门";
            this.组织结构ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 部门职务ToolStripMenuItem
            // 
            this.部门职务ToolStripMenuItem.Name = "部门职务ToolStripMenuItem";
            this.部门职务ToolStripMenuItem.Size = new Size(124, 22);
            this.部门职务ToolStripMenuItem.Text = "部门职务";
            this.部门职务ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 门店管理ToolStripMenuItem
            // 
            this.门店管理ToolStripMenuItem.Name = "门店管理ToolStripMenuItem";
            this.门店管理ToolStripMenuItem.Size = new Size(124, 22);
            this.门店管理ToolStripMenuItem.Text = "门店管理";
            this.门店管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 员工管理ToolStripMenuItem
            // 
            this.员工管理ToolStripMenuItem.Name = "员工管理ToolStripMenuItem";
            this.员工管理ToolStripMenuItem.Size = new Size(124, 22);
            this.员工管理ToolStripMenuItem.Text = "员工管理";
            this.员工管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 权限设置ToolStripMenuItem
            // 
            this.权限设置ToolStripMenuItem.Name = "权限设置ToolStripMenuItem";
            this.权限设置ToolStripMenuItem.Size = new Size(124, 22);
            this.权限设置ToolStripMenuItem.Text = "权限设置";
            this.权限设置ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 任务设置ToolStripMenuItem
            // 
            this.任务设置ToolStripMenuItem.Name = "任务设置ToolStripMenuItem";
            this.任务设置ToolStripMenuItem.Size = new Size(124, 22);
            this.任务设置ToolStripMenuItem.Text = "任务设置";
            this.任务设置ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 楼盘字典ToolStripMenuItem
            // 
            this.楼盘字典ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.片区管理ToolStripMenuItem,
            this.路段管理ToolStripMenuItem,
            this.小区管理ToolStripMenuItem});
            this.楼盘字典ToolStripMenuItem.Name = "楼盘字典ToolStripMenuItem";
            this.楼盘字典ToolStripMenuItem.Size = new Size(68, 21);
            this.楼盘字典ToolStripMenuItem.Text = "楼盘字典";
            // 
            // 片区管理ToolStripMenuItem
            // 
            this.片区管理ToolStripMenuItem.Name = "片区管理ToolStripMenuItem";
            this.片区管理ToolStripMenuItem.Size = new Size(124, 22);
            this.片区管理ToolStripMenuItem.Text = "片区管理";
            this.片区管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 路段管理ToolStripMenuItem
            // 
            this.路段管理ToolStripMenuItem.Name = "路段管理ToolStripMenuItem";
            this.路段管理ToolStripMenuItem.Size = new Size(124, 22);
            this.路段管理ToolStripMenuItem.Text = "路段管理";
            this.路段管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 小区管理ToolStripMenuItem
            // 
            this.小区管理ToolStripMenuItem.Name = "小区管理ToolStripMenuItem";
            this.小区管理ToolStripMenuItem.Size = new Size(124, 22);
            this.小区管理ToolStripMenuItem.Text = "小区管理";
            this.小区管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 房源管理ToolStripMenuItem
            // 
            this.房源管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.住房出售ToolStripMenuItem,
            this.住房出租ToolStripMenuItem,
            this.商业出售ToolStripMenuItem,
            this.商业出租ToolStripMenuItem});
            this.房源管理ToolStripMenuItem.Name = "房源管理ToolStripMenuItem";
            this.房源管理ToolStripMenuItem.Size = new Size(68, 21);
            this.房源管理ToolStripMenuItem.Text = "房源管理";
            // 
            // 住房出售ToolStripMenuItem
            // 
            this.住房出售ToolStripMenuItem.Name = "住房出售ToolStripMenuItem";
            this.住房出售ToolStripMenuItem.Size = new Size(124, 22);
            this.住房出售ToolStripMenuItem.Text = "住房出售";
            this.住房出售ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 住房出租ToolStripMenuItem
            // 
            this.住房出租ToolStripMenuItem.Name = "住房出租ToolStripMenuItem";
            this.住房出租ToolStripMenuItem.Size = new Size(124, 22);
            this.住房出租ToolStripMenuItem.Text = "住房出租";
            this.住房出租ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 商业出售ToolStripMenuItem
            // 
            this.商业出售ToolStripMenuItem.Name = "商业出售ToolStripMenuItem";
            this.商业出售ToolStripMenuItem.Size = new Size(124, 22);
            this.商业出售ToolStripMenuItem.Text = "商业出售";
            this.商业出售ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 商业出租ToolStripMenuItem
            // 
            this.商业出租ToolStripMenuItem.Name = "商业出租ToolStripMenuItem";
            this.商业出租ToolStripMenuItem.Size = new Size(124, 22);
            this.商业出租ToolStripMenuItem.Text = "商业出租";
            this.商业出租ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 客源管理ToolStripMenuItem
            // 
            this.客源管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.购房客源ToolStripMenuItem,
            this.租房客源ToolStripMenuItem,
            this.公有客源ToolStripMenuItem,
            this.中介名单ToolStripMenuItem});
            this.客源管理ToolStripMenuItem.Name = "客源管理ToolStripMenuItem";
            this.客源管理ToolStripMenuItem.Size = new Size(68, 21);
            this.客源管理ToolStripMenuItem.Text = "客源管理";
            // 
            // 购房客源ToolStripMenuItem
            // 
            this.购房客源ToolStripMenuItem.Name = "购房客源ToolStripMenuItem";
            this.购房客源ToolStripMenuItem.Size = new Size(124, 22);
            this.购房客源ToolStripMenuItem.Text = "购房客源";
            this.购房客源ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 租房客源ToolStripMenuItem
            // 
            this.租房客源ToolStripMenuItem.Name = "租房客源ToolStripMenuItem";
            this.租房客源ToolStripMenuItem.Size = new Size(124, 22);
            this.租房客源ToolStripMenuItem.Text = "租房客源";
            this.租房客源ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 公有客源ToolStripMenuItem
            // 
            this.公有客源ToolStripMenuItem.Name = "公有客源ToolStripMenuItem";
            this.公有客源ToolStripMenuItem.Size = new Size(124, 22);
            this.公有客源ToolStripMenuItem.Text = "公有客源";
            this.公有客源ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 中介名单ToolStripMenuItem
            // 
            this.中介名单ToolStripMenuItem.Name = "中介名单ToolStripMenuItem";
            this.中介名单ToolStripMenuItem.Size = new Size(124, 22);
            this.中介名单ToolStripMenuItem.Text = "中介名单";
            this.中介名单ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 综合管理ToolStripMenuItem
            // 
            this.综合管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.合同管理ToolStripMenuItem,
            this.每日任务ToolStripMenuItem,
            this.考勤记录ToolStripMenuItem,
            this.工作总结ToolStripMenuItem,
            this.网络公告ToolStripMenuItem,
            this.数据统计ToolStripMenuItem});
            this.综合管理ToolStripMenuItem.Name = "综合管理ToolStripMenuItem";
            this.综合管理ToolStripMenuItem.Size = new Size(68, 21);
            this.综合管理ToolStripMenuItem.Text = "综合管理";
            // 
            // 合同管理ToolStripMenuItem
            // 
            this.合同管理ToolStripMenuItem.Name = "合同管理ToolStripMenuItem";
            this.合同管理ToolStripMenuItem.Size = new Size(124, 22);
            this.合同管理ToolStripMenuItem.Text = "合同管理";
            this.合同管理ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 每日任务ToolStripMenuItem
            // 
            this.每日任务ToolStripMenuItem.Name = "每日任务ToolStripMenuItem";
            this.每日任务ToolStripMenuItem.Size = new Size(124, 22);
            this.每日任务ToolStripMenuItem.Text = "每日任务";
            this.每日任务ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 考勤记录ToolStripMenuItem
            // 
            this.考勤记录ToolStripMenuItem.Name = "考勤记录ToolStripMenuItem";
            this.考勤记录ToolStripMenuItem.Size = new Size(124, 22);
            this.考勤记录ToolStripMenuItem.Text = "考勤记录";
            this.考勤记录ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 工作总结ToolStripMenuItem
            // 
            this.工作总结ToolStripMenuItem.Name = "工作总结ToolStripMenuItem";
            this.工作总结ToolStripMenuItem.Size = new Size(124, 22);
            this.工作总结ToolStripMenuItem.Text = "工作总结";
            this.工作总结ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 网络公告ToolStripMenuItem
            // 
            this.网络公告ToolStripMenuItem.Name = "网络公告ToolStripMenuItem";
            this.网络公告ToolStripMenuItem.Size = new Size(124, 22);
            this.网络公告ToolStripMenuItem.Text = "网络公告";
            this.网络公告ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 数据统计ToolStripMenuItem
            // 
            this.数据统计ToolStripMenuItem.Name = "数据统计ToolStripMenuItem";
            this.数据统计ToolStripMenuItem.Size = new Size(124, 22);
            this.数据统计ToolStripMenuItem.Text = "数据统计";
            this.数据统计ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 其他管理ToolStripMenuItem
            // 
            this.其他管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.数据操作ToolStripMenuItem});
            this.其他管理ToolStripMenuItem.Name = "其他管理ToolStripMenuItem";
            this.其他管理ToolStripMenuItem.Size = new Size(68, 21);
            this.其他管理ToolStripMenuItem.Text = "其他管理";
            // 
            // 数据操作ToolStripMenuItem
            // 
            this.数据操作ToolStripMenuItem.Name = "数据操作ToolStripMenuItem";
            this.数据操作ToolStripMenuItem.Size = new Size(124, 22);
            this.数据操作ToolStripMenuItem.Text = "数据操作";
            this.数据操作ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 个性设置ToolStripMenuItem
            // 
            this.个性设置ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.资料修改ToolStripMenuItem,
            new ToolStripMenuItem("我的收藏", null, new EventHandler(this.ExeClick)),
            new ToolStripMenuItem("通讯录", null, new EventHandler(this.ExeClick))});
            this.个性设置ToolStripMenuItem.Name = "个性设置ToolStripMenuItem";
            this.个性设置ToolStripMenuItem.Size = new Size(68, 21);
            this.个性设置ToolStripMenuItem.Text = "个性设置";
            // 
            // 资料修改ToolStripMenuItem
            // 
            this.资料修改ToolStripMenuItem.Name = "资料修改ToolStripMenuItem";
            this.资料修改ToolStripMenuItem.Size = new Size(124, 22);
            this.资料修改ToolStripMenuItem.Text = "资料修改";
            this.资料修改ToolStripMenuItem.Click += new EventHandler(this.ExeClick);
            // 
            // 附加组件ToolStripMenuItem
            // 
            this.附加组件ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.网站套装ToolStripMenuItem,
            this.发房软件ToolStripMenuItem,
            this.搜房软件ToolStripMenuItem,
            this.聚房软件ToolStripMenuItem});
            this.附加组件ToolStripMenuItem.Name = "附加组件ToolStripMenuItem";
            this.附加组件ToolStripMenuItem.Size = new Size(68, 21);
            this.附加组件ToolStripMenuItem.Text = "附加组件";
            // 
            // 网站套装ToolStripMenuItem
            // 
            this.网站套装ToolStripMenuItem.Name = "网站套装ToolStripMenuItem";
            this.网站套装ToolStripMenuItem.Size = new Size(124, 22);
            this.网站套装ToolStripMenuItem.Text = "网站套装";
            this.网站套装ToolStripMenuItem.Click += new EventHandler(this.OpenSoft);
            // 
            // 发房软件ToolStripMenuItem
            // 
            this.发房软件ToolStripMenuItem.Name = "发房软件ToolStripMenuItem";
            this.发房软件ToolStripMenuItem.Size = new Size(124, 22);
            this.发房软件ToolStripMenuItem.Text = "发房软件";
            this.发房软件ToolStripMenuItem.Click += new EventHandler(this.OpenSoft);
            // 
            // 搜房软件ToolStripMenuItem
            // 
            this.搜房软件ToolStripMenuItem.Name = "搜房软件ToolStripMenuItem";
            this.搜房软件ToolStripMenuItem.Size = new Size(124, 22);
            this.搜房软件ToolStripMenuItem.Text = "搜房软件";
            this.搜房软件ToolStripMenuItem.Click += new EventHandler(this.OpenSoft);
            // 
            // 聚房软件ToolStripMenuItem
            // 
            this.聚房软件ToolStripMenuItem.Name = "聚房软件ToolStripMenuItem";
            this.聚房软件ToolStripMenuItem.Size = new Size(124, 22);
            this.聚房软件ToolStripMenuItem.Text = "聚房软件";
            this.聚房软件ToolStripMenuItem.Click += new EventHandler(this.OpenSoft);
            // 
            // 系统帮助ToolStripMenuItem
            // 
            this.系统帮助ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.意见反馈ToolStripMenuItem});
            this.系统帮助ToolStripMenuItem.Name = "系统帮助ToolStripMenuItem";
            this.系统帮助ToolStripMenuItem.Size = new Size(68, 21);
            this.系统帮助ToolStripMenuItem.Text = "系统帮助";
            // 
            // 意见反馈ToolStripMenuItem
            // 
            this.意见反馈ToolStripMenuItem.Name = "意见反馈ToolStripMenuItem";
            this.意见反馈ToolStripMenuItem.Size = new Size(124, 22);
            this.意见反馈ToolStripMenuItem.Text = "意见反馈";
            this.意见反馈ToolStripMenuItem.Click += new EventHandler(this.GuestClick);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Location = new Point(22, 55);
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new Size(798, 47);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Location = new Point(22, 103);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(798, 26);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Location = new Point(24, 129);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(794, 464);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Location = new Point(22, 595);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(798, 27);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel7.Location = new Point(0, 663);
            this.tableLayoutPanel7.Margin = new Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new Size(842, 2);
            this.tableLayoutPanel7.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.BackColor = Color.LightGray;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Location = new Point(0, 665);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(842, 25);
            this.panel2.TabIndex = 8;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.ToolS5,
            this.toolStripLabel3,
            this.toolStripLabel2});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(842, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0, 22);
            // 
            // ToolS5
            // 
            this.ToolS5.Alignment = ToolStripItemAlignment.Right;
            this.ToolS5.Name = "ToolS5";
            this.ToolS5.Size = new Size(0, 22);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(0, 22);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(56, 22);
            this.toolStripLabel2.Text = "当前用户:";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = Color.White;
            this.tableLayoutPanel8.Location = new Point(24, 53);
            this.tableLayoutPanel8.Margin = new Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Size = new Size(793, 500);
            this.tableLayoutPanel8.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Location = new Point(271, 108);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(147, 200);
            this.panel3.TabIndex = 10;
            // 
            // table9
            // 
            this.table9.BackColor = Color.White;
            this.table9.Location = new Point(210, 150);
            this.table9.Name = "table9";
            this.table9.Size = new Size(400, 320);
            this.table9.TabIndex = 11;
            this.table9.Visible = false;
            // 
            // timetable
            // 
            this.timetable.BackColor = Color.White;
            this.timetable.Location = new Point(100, 55);
            this.timetable.Name = "timetable";
            this.timetable.Size = new Size(590, 401);
            this.timetable.TabIndex = 12;
            // 
            // qualevel
            // 
            this.qualevel.Icon = SystemIcons.Application;
            this.qualevel.Text = "房盟";
            this.qualevel.MouseClick += new MouseEventHandler(this.ShowForm);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(842, 690);
            this.Controls.Add(this.table9);
            this.Controls.Add(this.timetable);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tableLayoutPanel5);
            this.FormBorderStyle = FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "main";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "房盟软件";
            this.Load += new EventHandler(this.main_Load);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
