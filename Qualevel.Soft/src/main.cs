/*
 * Main window class holding the controls for a menu bar, tool strip, table layout panels, panels,
 * labels, a tray notify icon and two timers, plus a little runtime state. That state is an
 * instance counter, a worker thread field, a static reference of the form's own type and a static
 * flag. The Dispose override releases the component container before handing off to the base Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;
using System.Threading;
using Qualevel.Sofang;

namespace Qualevel.Soft
{
    public partial class main : Form
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null and disposing is true.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 基础设置ToolStripMenuItem;
        private ToolStripMenuItem 系统设置ToolStripMenuItem;
        private ToolStripMenuItem 综合管理ToolStripMenuItem;
        private ToolStripMenuItem 房源管理ToolStripMenuItem;
        private ToolStripMenuItem 客源管理ToolStripMenuItem;
        private ToolStripMenuItem 其他管理ToolStripMenuItem;
        private ToolStripMenuItem 楼盘字典ToolStripMenuItem;
        private ToolStripMenuItem 员工管理ToolStripMenuItem;
        private ToolStripMenuItem 门店管理ToolStripMenuItem;
        private ToolStripMenuItem 路段管理ToolStripMenuItem;
        private ToolStripMenuItem 小区管理ToolStripMenuItem;
        private ToolStripMenuItem 住房出售ToolStripMenuItem;
        private ToolStripMenuItem 住房出租ToolStripMenuItem;
        private ToolStripMenuItem 商业出售ToolStripMenuItem;
        private ToolStripMenuItem 商业出租ToolStripMenuItem;
        private ToolStripMenuItem 购房客源ToolStripMenuItem;
        private ToolStripMenuItem 租房客源ToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// These three layout panels are public, so code outside the class can reach them, unlike
        /// tableLayoutPanel4 and tableLayoutPanel5.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel1;
        public TableLayoutPanel tableLayoutPanel2;
        public TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label1;
        private ToolStripMenuItem 权限设置ToolStripMenuItem;
        private ToolStripMenuItem 任务设置ToolStripMenuItem;
        private ToolStripMenuItem 合同管理ToolStripMenuItem;
        private ToolStripMenuItem 每日任务ToolStripMenuItem;
        private ToolStripMenuItem 个性设置ToolStripMenuItem;
        private ToolStripMenuItem 系统帮助ToolStripMenuItem;
        private ToolStripMenuItem 考勤记录ToolStripMenuItem;
        private ToolStripMenuItem 片区管理ToolStripMenuItem;
        private ToolStripMenuItem 网络公告ToolStripMenuItem;
        private ToolStripLabel ToolS5;
        /// <summary>
        /// Fully qualified because System.Threading is also imported and has its own Timer, so a
        /// bare Timer would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem 工作总结ToolStripMenuItem;
        private Panel panel1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label2;
        private ToolStripMenuItem 城市设置ToolStripMenuItem;
        private ToolStripMenuItem 组织结构ToolStripMenuItem;
        private ToolStripMenuItem 附加组件ToolStripMenuItem;
        private ToolStripMenuItem 网站套装ToolStripMenuItem;
        private ToolStripMenuItem 发房软件ToolStripMenuItem;
        private ToolStripMenuItem 搜房软件ToolStripMenuItem;
        private ToolStripMenuItem 聚房软件ToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel8;
        private Panel panel3;
        private ToolStripMenuItem 中介名单ToolStripMenuItem;
        private ToolStripMenuItem 公有客源ToolStripMenuItem;
        private TableLayoutPanel table9;
        private TableLayoutPanel timetable;
        /// <summary>
        /// Public, so other classes can reach the tray icon directly.
        /// </summary>
        public NotifyIcon qualevel;
        public ToolStripLabel toolStripLabel3;
        private Label label3;
        private ToolStripMenuItem 资料修改ToolStripMenuItem;
        private ToolStripMenuItem 意见反馈ToolStripMenuItem;
        private ToolStripMenuItem 数据操作ToolStripMenuItem;
        private ToolStripMenuItem 部门职务ToolStripMenuItem;
        private ToolStripMenuItem 数据统计ToolStripMenuItem;
        /// <summary>
        /// Per-instance counter that starts at 0.
        /// </summary>
        int times = 0;
        Thread myThread;
        /// <summary>
        /// Static, so one slot is shared by every main instance and stays null until something
        /// assigns it.
        /// </summary>
        public static main MyPar;
        /// <summary>
        /// Static flag shared across all instances, false until set.
        /// </summary>
        public static bool Isthrclose = false;
        /// <summary>
        /// Unlike timer1, this timer fires its callbacks on thread-pool threads, not the UI thread.
        /// </summary>
        System.Threading.Timer ThreadTimer;
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where managed components must not be
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case, so the Form base still releases its own resources.
            base.Dispose(disposing);
        }
    }
}
