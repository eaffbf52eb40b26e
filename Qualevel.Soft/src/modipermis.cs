using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Data;

namespace Qualevel.Soft
{
    /// <summary>
    /// Editing screen for one permission role, shown borderless at a fixed spot inside the main
    /// window. Form_Load reads the role row into one int field per permission and builds a block of
    /// controls per group. Switch and drop-down events keep the fields current, and subClick writes
    /// all of them back in one call before returning to the list.
    /// </summary>
    public class modipermis : Form
    {
        /// <summary>
        /// Builds every label, text box, switch, drop-down and button on this form. The Name
        /// strings passed to it are how RadClick, MyComboBox and MyAdd.Request find the values
        /// again.
        /// </summary>
        private AddControl MyAdd = new AddControl();

        private System.ComponentModel.IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        #region 定义变量
        /// <summary>
        /// Each field below is tied to three other places that must agree: the column
        /// permis_&lt;field&gt; read in Form_Load, the control Name built in AddTable, and its
        /// position in the updatepermis call. Every field stays 0 until Form_Load reads the row.
        /// </summary>
        string name = "";
        int level = 0;

        /// <summary>
        /// Switch fields hold whatever Strtext.BooltoInt returns. Scope fields hold the parsed
        /// Strtext.svalue entry of the chosen item. The four views fields hold a count where 0
        /// means no limit, as the screen's hint says.
        /// </summary>
        int hsmodi=0;
        int hsdel = 0;
        int hsresprice = 0;
        int hsckadd = 0;
        int hsckcon = 0;
        int hscktel = 0;
        int hsviews = 0;

        int hrmodi = 0;
        int hrdel = 0;
        int hrresprice = 0;
        int hrckadd = 0;
        int hrckcon = 0;
        int hrcktel = 0;
        int hrviews = 0;

        int rsmodi = 0;
        int rsdel = 0;
        int rsresprice = 0;
        int rsckadd = 0;
        int rsckcon = 0;
        int rscktel = 0;
        int rsviews = 0;

        int rrmodi = 0;
        int rrdel = 0;
        int rrresprice = 0;
        int rrckadd = 0;
        int rrckcon = 0;
        int rrcktel = 0;
        int rrviews = 0;

        int houtrans = 0;
        int houhas = 0;
        int hasmodi = 0;
        int housus = 0;
        int susmodi = 0;
        int susdel = 0;
        int commen = 0;
        int modirecord = 0;
        int delimg = 0;

        int cusmodi = 0;
        int cusdel = 0;
        int custrans = 0;
        int custom = 0;

        int config = 0;

        int admins = 0;
        int adminsmodi = 0;
        int adminsdel = 0;

        int announ = 0;
        int announmodi = 0;
        int announdel = 0;

        int estate = 0;
        int estateadd = 0;
        int estatemodi = 0;
        int estatedel = 0;

        int linker = 0;
        int linkermodi = 0;
        int linkerdel = 0;

        int guests = 0;
        int guestsmodi = 0;
        int guestsdel = 0;

        int stores = 0;
        int storesmodi = 0;
        int storesdel = 0;

        int newsli = 0;
        int newslimodi = 0;
        int newslidel = 0;

        int newart = 0;
        int newartmodi = 0;
        int newartdel = 0;

        int turnov = 0;
        int turnovmodi = 0;
        int turnovdel = 0;

        int task = 0;
        int upfile = 0;
        int databackup = 0;
        int password = 0;
        int print = 0;

        int perm = 0;
        int permadd = 0;
        int permmodi = 0;
        int permdel = 0;

        int taskem = 0;
        int taskemadd = 0;
        int taskemmodi = 0;
        int taskemdel = 0;

        int summar = 0;
        int houlic = 0;

        int talent = 0;
        int talentmodi = 0;
        int talentdel = 0;

        int taskre = 0;
        int taskredel = 0;

        int trends = 0;
        int trendsdel = 0;

        int disummar = 0;
        int summarsdel = 0;

        int templa = 0;
        int templamodi = 0;
        int templadel = 0;

        int city = 0;
        int citymodi = 0;
        int citydel = 0;

        int organi = 0;
        int organimodi = 0;
        int organidel = 0;
        int blackl = 0;
        int blacklmodi = 0;
        int blackldel = 0;
        int sqlot = 0;

        int cushas = 0;
        int cusus = 0;
        int cusin = 0;

        int filmer = 0;
        int filmermodi = 0;
        int filmerdel = 0;

        int positi = 0;
        int positimodi = 0;
        int positidel = 0;
        #endregion

        /// <summary>
        /// The components container is disposed only on the disposing path; base.Dispose handles
        /// the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)  {
            if (disposing && (components != null))  {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the two outer tables are set up here; everything inside them is built in Form_Load.
        /// tableLayoutPanel1 starts at y 35, under the header strip added at load.
        /// tableLayoutPanel2 is moved below it once the total height is known. AutoScroll lets the
        /// tall table scroll inside the 515-high client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 702F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 35);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(770, 30);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 190F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 174);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(770, 32);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // modipermis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(25, 104);
            this.Name = "modipermis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "modipermis";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);

        }

        public modipermis() {
             InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The list that opens this form sets Utils.Module and Utils.artid. subClick saves back
            // to the same Utils.artid, so load and save always address one row.
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            // With no row there is nothing to edit. retClick restores the list and disposes this
            // form, and the return keeps the rest of the load from building controls on a form
            // that is already gone.
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            // Only the first row is read; any further rows are ignored.
            DataRowView DataRow = dt.DefaultView[0];

            #region 循环参数赋值
            // The fields are filled before any AddTable call below, because each block takes its
            // starting selection from them. Building the controls first would show every switch,
            // scope and count at 0 whatever the row holds.
            this.name = DataRow["permis_name"].ToString();
            // Every permis_ column must hold a whole number. A DBNull value turns into an empty
            // string through ToString, and int.Parse then throws FormatException. The load stops
            // at that point, before any control is built.
            this.level = int.Parse(DataRow["permis_level"].ToString());
            this.hsmodi = int.Parse(DataRow["permis_hsmodi"].ToString());
            this.hsdel = int.Parse(DataRow["permis_hsdel"].ToString());
            this.hsresprice = int.Parse(DataRow["permis_hsresprice"].ToString());
            this.hsckadd = int.Parse(DataRow["permis_hsckadd"].ToString());
            this.hsckcon = int.Parse(DataRow["permis_hsckcon"].ToString());
            this.hscktel = int.Parse(DataRow["permis_hscktel"].ToString());
            this.hsviews = int.Parse(DataRow["permis_hsviews"].ToString());

            this.hrmodi = int.Parse(DataRow["permis_hrmodi"].ToString());
            this.hrdel = int.Parse(DataRow["permis_hrdel"].ToString());
            this.hrresprice = int.Parse(DataRow["permis_hrresprice"].ToString());
            this.hrckadd = int.Parse(DataRow["permis_hrckadd"].ToString());
            this.hrckcon = int.Parse(DataRow["permis_hrckcon"].ToString());
            this.hrcktel = int.Parse(DataRow["permis_hrcktel"].ToString());
            this.hrviews = int.Parse(DataRow["permis_hrviews"].ToString());

            this.rsmodi = int.Parse(DataRow["permis_rsmodi"].ToString());
            this.rsdel = int.Parse(DataRow["permis_rsdel"].ToString());
            this.rsresprice = int.Parse(DataRow["permis_rsresprice"].ToString());
            this.rsckadd = int.Parse(DataRow["permis_rsckadd"].ToString());
            this.rsckcon = int.Parse(DataRow["permis_rsckcon"].ToString());
            this.rscktel = int.Parse(DataRow["permis_rscktel"].ToString());
            this.rsviews = int.Parse(DataRow["permis_rsviews"].ToString());

            this.rrmodi = int.Parse(DataRow["permis_rrmodi"].ToString());
            this.rrdel = int.Parse(DataRow["permis_rrdel"].ToString());
            this.rrresprice = int.Parse(DataRow["permis_rrresprice"].ToString());
            this.rrckadd = int.Parse(DataRow["permis_rrckadd"].ToString());
            this.rrckcon = int.Parse(DataRow["permis_rrckcon"].ToString());
            this.rrcktel = int.Parse(DataRow["permis_rrcktel"].ToString());
            this.rrviews = int.Parse(DataRow["permis_rrviews"].ToString());

            this.houtrans = int.Parse(DataRow["permis_houtrans"].ToString());
            this.houhas = int.Parse(DataRow["permis_houhas"].ToString());
            this.hasmodi = int.Parse(DataRow["permis_hasmodi"].ToString());
            this.housus = int.Parse(DataRow["permis_housus"].ToString());
            this.susmodi = int.Parse(DataRow["permis_susmodi"].ToString());
            this.susdel = int.Parse(DataRow["permis_susdel"].ToString());
            this.commen = int.Parse(DataRow["permis_commen"].ToString());
            this.modirecord = int.Parse(DataRow["permis_modirecord"].ToString());
            this.delimg = int.Parse(DataRow["permis_delimg"].ToString());

            this.cusmodi = int.Parse(DataRow["permis_cusmodi"].ToString());
            this.cusdel = int.Parse(DataRow["permis_cusdel"].ToString());
            this.custrans = int.Parse(DataRow["permis_custrans"].ToString());
            this.custom = int.Parse(DataRow["permis_custom"].ToString());

            this.config = int.Parse(DataRow["permis_config"].ToString());

            this.admins = int.Parse(DataRow["permis_admins"].ToString());
            this.adminsmodi = int.Parse(DataRow["permis_adminsmodi"].ToString());
            this.adminsdel = int.Parse(DataRow["permis_adminsdel"].ToString());

            this.announ = int.Parse(DataRow["permis_announ"].ToString());
            this.announmodi = int.Parse(DataRow["permis_announmodi"].ToString());
            this.announdel = int.Parse(DataRow["permis_announdel"].ToString());

            this.estate = int.Parse(DataRow["permis_estate"].ToString());
            this.estateadd = int.Parse(DataRow["permis_estateadd"].ToString());
            this.estatemodi = int.Parse(DataRow["permis_estatemodi"].ToString());
            this.estatedel = int.Parse(DataRow["permis_estatedel"].ToString());

            this.linker = int.Parse(DataRow["permis_linker"].ToString());
            this.linkermodi = int.Parse(DataRow["permis_linkermodi"].ToString());
            this.linkerdel = int.Parse(DataRow["permis_linkerdel"].ToString());

            this.guests = int.Parse(DataRow["permis_guests"].ToString());
            this.guestsmodi = int.Parse(DataRow["permis_guestsmodi"].ToString());
            this.guestsdel = int.Parse(DataRow["permis_guestsdel"].ToString());

            this.stores = int.Parse(DataRow["permis_stores"].ToString());
            this.storesmodi = int.Parse(DataRow["permis_storesmodi"].ToString());
            this.storesdel = int.Parse(DataRow["permis_storesdel"].ToString());

            this.newsli = int.Parse(DataRow["permis_newsli"].ToString());
            this.newslimodi = int.Parse(DataRow["permis_newslimodi"].ToString());
            this.newslidel = int.Parse(DataRow["permis_newslidel"].ToString());

            this.newart = int.Parse(DataRow["permis_newart"].ToString());
            this.newartmodi = int.Parse(DataRow["permis_newartmodi"].ToString());
            this.newartdel = int.Parse(DataRow["permis_newartdel"].ToString());

            this.turnov = int.Parse(DataRow["permis_turnov"].ToString());
            this.turnovmodi = int.Parse(DataRow["permis_turnovmodi"].ToString());
            this.turnovdel = int.Parse(DataRow["permis_turnovdel"].ToString());

            this.task = int.Parse(DataRow["permis_task"].ToString());
            this.upfile = int.Parse(DataRow["permis_upfile"].ToString());
            this.databackup = int.Parse(DataRow["permis_databackup"].ToString());
            this.password = int.Parse(DataRow["permis_password"].ToString());
            this.print = int.Parse(DataRow["permis_print"].ToString());

            this.perm = int.Parse(DataRow["permis_perm"].ToString());
            this.permadd = int.Parse(DataRow["permis_permadd"].ToString());
            this.permmodi = int.Parse(DataRow["permis_permmodi"].ToString());
            this.permdel = int.Parse(DataRow["permis_permdel"].ToString());

            this.taskem = int.Parse(DataRow["permis_taskem"].ToString());
            this.taskemadd = int.Parse(DataRow["permis_taskemadd"].ToString());
            this.taskemmodi = int.Parse(DataRow["permis_taskemmodi"].ToString());
            this.taskemdel = int.Parse(DataRow["permis_taskemdel"].ToString());

            this.summar = int.Parse(DataRow["permis_summar"].ToString());
            this.houlic = int.Parse(DataRow["permis_houlic"].ToString());

            this.talent = int.Parse(DataRow["permis_talent"].ToString());
            this.talentmodi = int.Parse(DataRow["permis_talentmodi"].ToString());
            this.talentdel = int.Parse(DataRow["permis_talentdel"].ToString());

            this.taskre = int.Parse(DataRow["permis_taskre"].ToString());
            this.taskredel = int.Parse(DataRow["permis_taskredel"].ToString());

            this.trends = int.Parse(DataRow["permis_trends"].ToString());
            this.trendsdel = int.Parse(DataRow["permis_trendsdel"].ToString());

            this.disummar = int.Parse(DataRow["permis_disummar"].ToString());
            this.summarsdel = int.Parse(DataRow["permis_summarsdel"].ToString());

            this.templa = int.Parse(DataRow["permis_templa"].ToString());
            this.templamodi = int.Parse(DataRow["permis_templamodi"].ToString());
            this.templadel = int.Parse(DataRow["permis_templadel"].ToString());

            this.city = int.Parse(DataRow["permis_city"].ToString());
            this.citymodi = int.Parse(DataRow["permis_citymodi"].ToString());
            this.citydel = int.Parse(DataRow["permis_citydel"].ToString());
            this.organi = int.Parse(DataRow["permis_organi"].ToString());
            this.organimodi = int.Parse(DataRow["permis_organimodi"].ToString());
            this.organidel = int.Parse(DataRow["permis_organidel"].ToString());
            this.blackl = int.Parse(DataRow["permis_blackl"].ToString());
            this.blacklmodi = int.Parse(DataRow["permis_blacklmodi"].ToString());
            this.blackldel = int.Parse(DataRow["permis_blackldel"].ToString());
            this.sqlot = int.Parse(DataRow["permis_sqlot"].ToString());

            this.cusin = int.Parse(DataRow["permis_cusin"].ToString());
            this.cusus = int.Parse(DataRow["permis_cusus"].ToString());
            this.cushas = int.Parse(DataRow["permis_cushas"].ToString());

            this.filmer = int.Parse(DataRow["permis_filmer"].ToString());
            this.filmermodi = int.Parse(DataRow["permis_filmermodi"].ToString());
            this.filmerdel = int.Parse(DataRow["permis_filmerdel"].ToString());

            this.positi = int.Parse(DataRow["permis_positi"].ToString());
            this.positimodi = int.Parse(DataRow["permis_positimodi"].ToString());
            this.positidel = int.Parse(DataRow["permis_positidel"].ToString());
            #endregion 

            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(this.subClick));
            // Header strip 35 high, which is why tableLayoutPanel1 begins at y 35.
            this.Controls.Add(MyAdd.Addtable("权限设置修改", 773, 35));

            #region 属性列表
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("权限名称:", 30), 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(0), 1, 0);

            // rows is the next free row index in tableLayoutPanel1; row 0 already holds the name.
            int rows = 1;
            // Despite its name, width is the running height of tableLayoutPanel1. It starts at 30
            // for the name row, and each later += adds the height of the block placed next. For
            // example, 300 comes just before 房源综合 and 210 just before 客源. After the last += it
            // reaches 3509.
            int width = 30;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("权限等级:", 30), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(1), 1, rows);
            rows += 1;
            width += 209;

            #region 住房
            // Each block adds a RowStyle and a label whose height matches the panel AddTable
            // returns for the same type, so the label column lines up with the switches. 210 is
            // seven rows of 30.
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("住房出售:", 210), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(2), 1, rows);
            rows += 1;
            width += 210;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("住房出租:", 210), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(3), 1, rows);
            rows += 1;
            width += 210;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("商业出售:", 210), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(4), 1, rows);
            rows += 1;
            width += 210;


            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("商业出租:", 210), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(5), 1, rows);
            rows += 1;
            width += 300;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 300));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("房源综合:", 300), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(6), 1, rows);
            rows += 1;
            width += 210;
            #endregion

            #region 客源
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 210));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("客源管理:", 210), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(7), 1, rows);
            rows += 1;
            width += 90;
            #endregion

            #region 城市设置
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("城市设置:", 90), 0, rows);
            // The numbers passed to AddTable are keys into its branches, not positions. Blocks
            // appear in the order of these calls, so type 24 (城市设置) shows right after 客源, which is
            // type 7.
            this.tableLayoutPanel1.Controls.Add(this.AddTable(24), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("片区管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(28), 1, rows);
            rows += 1;
            width += 120;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("楼盘字典:", 120), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(10), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("组织部门:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(25), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("部门职务:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(29), 1, rows);
            rows += 1;
            width += 120;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("权限管理:", 120), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(17), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("门店管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(13), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("员工管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(8), 1, rows);
            rows += 1;
            width += 120;
            #endregion

            #region 中控制台
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 120));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("全局任务:", 120), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(18), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("合同管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(16), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("每日任务:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(21), 1, rows);
            rows += 1;
            width += 60;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("人员考勤:", 60), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(22), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("工作总结:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(19), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("公告管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(9), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("友链管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(11), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("留言管理:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(12), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("新闻类别:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(14), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("新闻内容:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(15), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("招聘:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(20), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("网站模板:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(23), 1, rows);
            rows += 1;
            width += 90;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("中介名单:", 90), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(26), 1, rows);
            rows += 1;
            width += 180;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 170));
            this.tableLayoutPanel1.Controls.Add(MyAdd.Addtable("其他管理:", 180), 0, rows);
            this.tableLayoutPanel1.Controls.Add(this.AddTable(27), 1, rows);
            #endregion

            this.tableLayoutPanel1.RowCount = rows;
            // The table height comes from the running total, so the form's AutoScroll can reach
            // the last block.
            this.tableLayoutPanel1.Size = new Size(770, width);
            #endregion

            // The button bar goes just below the table, which starts at y 35. With width at 3509
            // it lands at y 3543.
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, width + 34);
            // 40 matches none of the permission types, so AddTable returns the Save/Cancel bar.
            this.tableLayoutPanel2.Controls.Add(this.AddTable(40), 0, 0);
        }

        /// <summary>
        /// Builds the editing block for one permission group. Types 0 and 1 give the name and level
        /// text boxes, types 2 to 29 each give one group, and any other value gives the button bar.
        /// Every Name passed to MyAdd must equal the field it edits, since the handlers and
        /// MyAdd.Request look controls up by that Name.
        /// </summary>
        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel tablePanel = new TableLayoutPanel();
            tablePanel.Width = 700;
            tablePanel.Margin = new Padding(0);
            tablePanel.Padding = new Padding(0);
            // Docking fills the cell of tableLayoutPanel1 the panel lands in, so the 700 width
            // only holds until the panel is placed.
            tablePanel.Dock = DockStyle.Fill;

            tablePanel.BackColor = Color.FromArgb(247, 247, 240);
            tablePanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            #region 权限名称
            if (types == 0)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.Height = 30;
                // Name and level are plain text inputs with no handler. subClick reads them back
                // through MyAdd.Request with the keys "name" and "level".
                tablePanel.Controls.Add(MyAdd.Addtable("name", name, "（尽量简洁明了，与职务相关联！）", 120, 30), 0, 0);
            }
            #endregion

            #region 权限等级
            else if (types == 1)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.Height = 30;
                tablePanel.Controls.Add(MyAdd.Addtable("level", level.ToString(), "（唯一标识，在设置因违规而降级时使用唯一凭证！）", 120, 30), 0, 0);
            }
            #endregion


            #region 住房出售
            else if (types == 2)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 7;
                tablePanel.Height = 210;
                // The three scope drop-downs share Strtext.stext for captions and Strtext.svalue
                // for stored values. The field's current value picks the starting item.
                tablePanel.Controls.Add(MyAdd.Addtable("hsckadd", "（可查看住房出售房源地址范围）", Strtext.stext, Strtext.svalue, 28, this.hsckadd, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addtable("hsckcon", "（可查看住房出售房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, this.hsckcon, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addtable("hscktel", "（可查看住房出售房源电话范围）", Strtext.stext, Strtext.svalue, 28, this.hscktel, new EventHandler(MyComboBox)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("hsmodi", "（是否可以修改住房出售房源,有任何一项不能看到的则不能修改）", this.hsmodi, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("hsdel", "（是否可以删除住房出售房源,有任何一项不能看到的则不能删除）", this.hsdel, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("hsresprice", "（是否可以查看住房出售房源底价）", this.hsresprice, new EventHandler(RadClick)), 0, 5);
                // The view count is plain text, 0 meaning no limit per its hint. It is read back
                // in subClick, not through an event.
                tablePanel.Controls.Add(MyAdd.Addtable("hsviews", this.hsviews.ToString(), "（可查看住房出售房源的次数,0为不限制）", 74, 30), 0, 6);
            }
            #endregion

            #region 住房出租
            else if (types == 3)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 7;
                tablePanel.Height = 210;
                tablePanel.Controls.Add(MyAdd.Addtable("hrckadd", "（可查看住房出租房源地址范围）", Strtext.stext, Strtext.svalue, 28, this.hrckadd, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addtable("hrckcon", "（可查看住房出租房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, this.hrckcon, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addtable("hrcktel", "（可查看住房出租房源电话范围）", Strtext.stext, Strtext.svalue, 28, this.hrcktel, new EventHandler(MyComboBox)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("hrmodi", "（是否可以修改住房出租房源,有任何一项不能看到的则不能修改）", this.hrmodi, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("hrdel", "（是否可以删除住房出租房源,有任何一项不能看到的则不能删除）", this.hrdel, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("hrresprice", "（是否可以查看住房出租房源底价）", this.hrresprice, new EventHandler(RadClick)), 0, 5);
                tablePanel.Controls.Add(MyAdd.Addtable("hrviews", this.hrviews.ToString(), "（可查看住房出租房源的次数,0为不限制）", 74, 30), 0, 6);
            }
            #endregion

            #region 商业出售
            else if (types == 4)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 7;
                tablePanel.Height = 210;
                tablePanel.Controls.Add(MyAdd.Addtable("rsckadd", "（可查看商业出售房源地址范围）", Strtext.stext, Strtext.svalue, 28, this.rsckadd, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addtable("rsckcon", "（可查看商业出售房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, this.rsckcon, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addtable("rscktel", "（可查看商业出售房源电话范围）", Strtext.stext, Strtext.svalue, 28, this.rscktel, new EventHandler(MyComboBox)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("rsmodi", "（是否可以修改商业出售房源,有任何一项不能看到的则不能修改）", this.rsmodi, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("rsdel", "（是否可以删除商业出售房源,有任何一项不能看到的则不能删除）", this.rsdel, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("rsresprice", "（是否可以查看商业出售房源底价）", this.rsresprice, new EventHandler(RadClick)), 0, 5);
                tablePanel.Controls.Add(MyAdd.Addtable("rsviews", this.rsviews.ToString(), "（可查看商业出售房源的次数,0为不限制）", 74, 30), 0, 6);
            }
            #endregion

            #region 商业出租
            else if (types == 5)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 7;
                tablePanel.Height = 210;
                tablePanel.Controls.Add(MyAdd.Addtable("rrckadd", "（可查看商业出租房源地址范围）", Strtext.stext, Strtext.svalue, 28, this.rrckadd, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addtable("rrckcon", "（可查看商业出租房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, this.rrckcon, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addtable("rrcktel", "（可查看商业出租房源电话范围）", Strtext.stext, Strtext.svalue, 28, this.rrcktel, new EventHandler(MyComboBox)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("rrmodi", "（是否可以修改商业出租房源,有任何一项不能看到的则不能修改）", this.rrmodi, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("rrdel", "（是否可以删除商业出租房源,有任何一项不能看到的则不能删除）", this.rrdel, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("rrresprice", "（是否可以查看商业出租房源底价）", this.rrresprice, new EventHandler(RadClick)), 0, 5);
                tablePanel.Controls.Add(MyAdd.Addtable("rrviews", this.rrviews.ToString(), "（可查看商业出租房源的次数,0为不限制）", 74, 30), 0, 6);
            }
            #endregion

            #region 房源综合
            else if (types == 6)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 10;
                // Ten switches of 30 each make this block 300 high.
                tablePanel.Height = 300;
                tablePanel.Controls.Add(MyAdd.Addbool("houtrans", "（是否可以转换房源所属业务员,有任何一项不能看到的则不能修改）", this.houtrans, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("houlic", "（是否可以转换房源公/私盘状态,有任何一项不能看到的则不能修改）", this.houlic, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("houhas", "（是否可以查看已售房源）", this.houhas, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("hasmodi", "（是否可以修改已售房源-与合同关联的已售房源任何人禁止修改和删除,需先解除合同修改为停售或在售后删除）", this.hasmodi, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("housus", "（是否可以查看停售房源）", this.housus, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("susmodi", "（是否可以修改停售房源）", this.susmodi, new EventHandler(RadClick)), 0, 5);
                tablePanel.Controls.Add(MyAdd.Addbool("susdel", "（是否可以删除出售房源,有任何一项不能看到的则不能删除）", this.susdel, new EventHandler(RadClick)), 0, 6);
                tablePanel.Controls.Add(MyAdd.Addbool("commen", "（是否可以查看房源跟进记录）", this.commen, new EventHandler(RadClick)), 0, 7);
                tablePanel.Controls.Add(MyAdd.Addbool("modirecord", "（是否可以查看房源修改记录）", this.modirecord, new EventHandler(RadClick)), 0, 8);
                tablePanel.Controls.Add(MyAdd.Addbool("delimg", "（是否可以删除图片）", this.delimg, new EventHandler(RadClick)), 0, 9);
            }
            #endregion

            #region 客源
            else if (types == 7)
            {
                tablePanel.ColumnCount = 1;
                // One scope drop-down plus six switches: seven rows of 30, 210 high.
                tablePanel.RowCount = 7;
                tablePanel.Height = 210;
                tablePanel.Controls.Add(MyAdd.Addtable("custom", "（可查看客源范围）", Strtext.stext, Strtext.svalue, 28, this.custom, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("cusmodi", "（是否可以修改客源,有任何一项不能看到的则不能修改）", this.cusmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("cusdel", "（是否可以删除客源,有任何一项不能看到的则不能修改）", this.cusdel, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("custrans", "（是否可以转换客源所有者及客源状态,有任何一项不能看到的则不能转换）", this.custrans, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("cushas", "（是否可以查看已购/已租客源）", this.cushas, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("cusus", "（是否可以查看停购/停租客源）", this.cusus, new EventHandler(RadClick)), 0, 5);
                tablePanel.Controls.Add(MyAdd.Addbool("cusin", "（是否可以查看他购/他租客源）", this.cusin, new EventHandler(RadClick)), 0, 6);
            }
            #endregion

            #region 员工管理
            else if (types == 8)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addtable("admins", "（可查看员工管理范围）", Strtext.stext, Strtext.svalue, 28, this.admins, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("adminsmodi", "（是否可以修改员工管理内容）", this.adminsmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("adminsdel", "（是否可以删除员工管理内容）", this.adminsdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 公告管理
            else if (types == 9)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("announ", "（是否可以添加公告内容）", this.announ, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("announmodi", "（是否可以修改公告内容）", this.announmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("announdel", "（是否可以删除公告内容）", this.announdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 楼盘字典
            else if (types == 10)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 4;
                tablePanel.Height = 120;
                tablePanel.Controls.Add(MyAdd.Addbool("estate", "（是否可以显示楼盘字典模块）", this.estate, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("estateadd", "（是否可以添加楼盘字典内容）", this.estateadd, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("estatemodi", "（是否可以修改楼盘字典内容）", this.estatemodi, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("estatedel", "（是否可以删除楼盘字典内容）", this.estatedel, new EventHandler(RadClick)), 0, 3);
            }
            #endregion

            #region 友链管理
            else if (types == 11)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("linker", "（是否可以显示友链模块）", this.linker, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("linkermodi", "（是否可以修改友链内容）", this.linkermodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("linkerdel", "（是否可以删除友链内容）", this.linkerdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 留言管理
            else if (types == 12)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("guests", "（是否可以显示留言模块）", this.guests, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("guestsmodi", "（是否可以修改留言内容）", this.guestsmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("guestsdel", "（是否可以删除留言内容）", this.guestsdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 门店管理
            else if (types == 13)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("stores", "（是否可以显示门店模块）", this.stores, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("storesmodi", "（是否可以修改门店内容）", this.storesmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("storesdel", "（是否可以删除门店内容）", this.storesdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 新闻类别
            else if (types == 14)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("newsli", "（是否可以显示新闻类别模块）", this.newsli, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("newslimodi", "（是否可以修改新闻类别内容）", this.newslimodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("newslidel", "（是否可以删除新闻类别内容）", this.newslidel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 新闻内容
            else if (types == 15)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("newart", "（是否可以显示新闻内容模块）", this.newart, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("newartmodi", "（是否可以修改新闻内容）", this.newartmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("newartdel", "（是否可以删除新闻内容）", this.newartdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 合同管理
            else if (types == 16)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                // turnov and turnovmodi take a scope from Strtext.svalue rather than a yes/no, so
                // MyComboBox handles them. Only turnovdel here is a switch.
                tablePanel.Controls.Add(MyAdd.Addtable("turnov", "（是否可以显示合同模块）", Strtext.stext, Strtext.svalue, 28, this.turnov, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addtable("turnovmodi", "（是否可以修改合同内容）", Strtext.stext, Strtext.svalue, 28, this.turnovmodi, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("turnovdel", "（是否可以删除合同内容）", this.turnovdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 权限管理
            else if (types == 17)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 4;
                tablePanel.Height = 120;
                tablePanel.Controls.Add(MyAdd.Addbool("perm", "（是否可以显示权限设置模块）", this.perm, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("permadd", "（是否可以添加权限设置内容）", this.permadd, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("permmodi", "（是否可以修改权限设置内容）", this.permmodi, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("permdel", "（是否可以删除权限设置内容，如果有在职管理使用被删除权限时则不能删除）", this.permdel, new EventHandler(RadClick)), 0, 3);
            }
            #endregion

            #region 全局任务
            else if (types == 18)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 4;
                tablePanel.Height = 120;
                tablePanel.Controls.Add(MyAdd.Addbool("taskem", "（是否可以显示全局任务设置模块）", this.taskem, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("taskemadd", "（是否可以添加全局任务设置内容）", this.taskemadd, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("taskemmodi", "（是否可以修改全局任务设置内容）", this.taskemmodi, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("taskemdel", "（是否可以删除全局任务设置内容，如果有在职管理使用被删除全局任务时则不能删除）", this.taskemdel, new EventHandler(RadClick)), 0, 3);
            }
            #endregion

            #region 工作总结
            else if (types == 19)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addtable("disummar", "（可以显示工作总结范围）", Strtext.stext, Strtext.svalue, 28, this.disummar, new EventHandler(MyComboBox)), 0, 0);
                // This drop-down has its own list with stored values 0 to 3: not allowed, own
                // store, own area, both. Choosing the third item stores "2", which MyComboBox
                // turns into summar = 2.
                tablePanel.Controls.Add(MyAdd.Addtable("summar", "（是否可以可以点评工作总结）", new string[] { "不允许", "可点评本店", "可点评本片区", "两者均可" }, new string[] { "0", "1", "2", "3" }, 28, this.summar, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("summarsdel", "（是否可以删除工作总结内容）", this.summarsdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 招聘管理
            else if (types == 20)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("talent", "（是否可以显示招聘模块）", this.talent, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("talentmodi", "（是否可以修改招聘内容）", this.talentmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("talentdel", "（是否可以删除招聘内容）", this.talentdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 每日任务
            else if (types == 21)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addtable("taskre", "（显示每日任务模块范围）", Strtext.stext, Strtext.svalue, 28, this.taskre, new EventHandler(MyComboBox)), 0, 0);
                // task is a scope drop-down here, so it goes through MyComboBox; only taskredel is
                // a switch.
                tablePanel.Controls.Add(MyAdd.Addtable("task", "（是否可以可以布置任务）", Strtext.stext, Strtext.svalue, 28, this.task, new EventHandler(MyComboBox)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("taskredel", "（是否可以删除每日任务）", this.taskredel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 员工考勤
            else if (types == 22)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 60;
                tablePanel.Controls.Add(MyAdd.Addtable("trends", "（显示员工考勤模块范围）", Strtext.stext, Strtext.svalue, 28, this.trends, new EventHandler(MyComboBox)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("trendsdel", "（是否可以删除员工考勤）", this.trendsdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 网站模板
            else if (types == 23)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("templa", "（是否可以显示网站模板模块,无网站设置无效）", this.templa, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("templamodi", "（是否可以修改网站模板内容）", this.templamodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("templadel", "（是否可以删除网站模板内容）", this.templadel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 城市设置
            else if (types == 24)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("city", "（是否可以显示城市模块）", this.city, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("citymodi", "（是否可以修改城市内容）", this.citymodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("citydel", "（是否可以删除城市内容,被删除城市有在职业务员或房源则不能删除）", this.citydel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 组织结构
            else if (types == 25)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("organi", "（是否可以显示组织结构模块）", this.organi, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("organimodi", "（是否可以修改组织结构内容）", this.organimodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("organidel", "（是否可以删除组织结构内容,被删除组织结构有在职业务员使用则不能删除）", this.organidel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 中介名单
            else if (types == 26)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("blackl", "（是否可以显示中介名单模块）", this.blackl, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("blacklmodi", "（是否可以修改中介名单内容）", this.blacklmodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("blackldel", "（是否可以删除中介名单内容）", this.blackldel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 系统设置
            else if (types == 27)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 5;
                tablePanel.Height = 180;
                tablePanel.Controls.Add(MyAdd.Addbool("config", "（是否可以显示系统设置模块）", this.config, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("databackup", "（是否可以进行数据备份,事关数据安全,请慎重！）", this.databackup, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("sqlot", "（是否可以更换数据库地址,事关数据安全,请慎重！）", this.sqlot, new EventHandler(RadClick)), 0, 2);
                tablePanel.Controls.Add(MyAdd.Addbool("upfile", "（是否可以显示文件操作模块）", this.upfile, new EventHandler(RadClick)), 0, 3);
                tablePanel.Controls.Add(MyAdd.Addbool("password", "（是否允许员工修改自己的基本信息）", this.password, new EventHandler(RadClick)), 0, 4);
                tablePanel.Controls.Add(MyAdd.Addbool("print", "（是否允许员工打印房源信息）", this.print, new EventHandler(RadClick)), 0, 5);
            }
            #endregion

            #region 片区管理
            else if (types == 28)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 6;
                tablePanel.Height = 180;
                tablePanel.Controls.Add(MyAdd.Addbool("filmer", "（是否可以添加片区模块内容）", this.filmer, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("filmermodi", "（是否可以修改片区模块内容）", this.filmermodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("filmerdel", "（是否可以删除片区模块内容）", this.filmerdel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 部门职务
            else if (types == 29)
            {
                tablePanel.ColumnCount = 1;
                tablePanel.RowCount = 3;
                tablePanel.Height = 90;
                tablePanel.Controls.Add(MyAdd.Addbool("positi", "（是否可以显示部门职务模块）", this.positi, new EventHandler(RadClick)), 0, 0);
                tablePanel.Controls.Add(MyAdd.Addbool("positimodi", "（是否可以修改部门职务内容）", this.positimodi, new EventHandler(RadClick)), 0, 1);
                tablePanel.Controls.Add(MyAdd.Addbool("positidel", "（是否可以删除部门职务内容,被删除职务有在职业务员使用则不能删除）", this.positidel, new EventHandler(RadClick)), 0, 2);
            }
            #endregion

            #region 按键操作
            else
            {
                // Four cells: a 190 spacer, Save, a 334 spacer and Cancel. That is 190 + 50 + 334
                // + 50 = 624 across, within the 770 bar.
                tablePanel.ColumnCount = 4;
                tablePanel.Height = 30;
                tablePanel.Width = 770;
                tablePanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;

                tablePanel.Controls.Add(MyAdd.Addlabel("", 190, 32), 0, 0);
                // Save runs subClick. Cancel goes straight to retClick and drops every unsaved
                // change.
                tablePanel.Controls.Add((Control)this.AcceptButton, 1, 0);
                tablePanel.Controls.Add(MyAdd.Addlabel("", 334, 32), 2, 0);
                tablePanel.Controls.Add(MyAdd.Addbutton("sub", "取消", 50, 25, 3, new MouseEventHandler(this.retClick)), 3, 0);
            }
            #endregion

            return tablePanel;     
        }

        #region 单选按钮选择值填充
        private void RadClick(object sender, EventArgs e)
        {
            // Each branch below matches the control Name given to MyAdd.Addbool in AddTable
            // against a field of the same name. Renaming either side makes a click fall through
            // every branch and leaves the field unchanged. Only radio buttons may be wired here,
            // since the cast throws InvalidCastException for any other sender.
            RadioButton radioBtn = (RadioButton)sender;
            // The event can also come from the button being switched off. Only the button that
            // ends up checked carries the new value. Letting the other one through would write the
            // opposite value into the field.
            if (radioBtn.Checked == false)
                return;

            #region 住房出售
            if (radioBtn.Name == "hsmodi")
            {
                // The value comes from the button's caption through Strtext.BooltoInt. The
                // captions Addbool gives each pair must therefore be ones BooltoInt understands,
                // or the stored value will not follow the click.
                this.hsmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "hsdel")
            {
                this.hsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "hsresprice")
            {
                this.hsresprice = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 住房出租
            if (radioBtn.Name == "hrmodi")
            {
                this.hrmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "hrdel")
            {
                this.hrdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "hrresprice")
            {
                this.hrresprice = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 商业出售
            if (radioBtn.Name == "rsmodi")
            {
                this.rsmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "rsdel")
            {
                this.rsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "rsresprice")
            {
                this.rsresprice = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 商业出租
            if (radioBtn.Name == "rrmodi")
            {
                this.rrmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "rrdel")
            {
                this.rrdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "rrresprice")
            {
                this.rrresprice = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 房源综合
            if (radioBtn.Name == "houtrans")
            {
                this.houtrans = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "houlic")
            {
                this.houlic = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "houhas")
            {
                this.houhas = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "hasmodi")
            {
                this.hasmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "housus")
            {
                this.housus = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "susmodi")
            {
                this.susmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "susdel")
            {
                this.susdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "commen")
            {
                this.commen = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "modirecord")
            {
                this.modirecord = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "delimg")
            {
                this.delimg = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion
            
            #region 客源
            if (radioBtn.Name == "cusmodi")
            {
                this.cusmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "cusdel")
            {
                this.cusdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "custrans")
            {
                this.custrans = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 系统设置
            if (radioBtn.Name == "config")
            {
                this.config = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 员工管理
            if (radioBtn.Name == "adminsmodi")
            {
                this.adminsmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "adminsdel")
            {
                this.adminsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 公告管理
            if (radioBtn.Name == "announ")
            {
                this.announ = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "announmodi")
            {
                this.announmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "announdel")
            {
                this.announdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 楼盘字典
            if (radioBtn.Name == "estate")
            {
                this.estate = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "estateadd")
            {
                this.estateadd = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "estatemodi")
            {
                this.estatemodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "estatedel")
            {
                this.estatedel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 友链管理
            if (radioBtn.Name == "linker")
            {
                this.linker = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "linkermodi")
            {
                this.linkermodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "linkerdel")
            {
                this.linkerdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 留言管理
            if (radioBtn.Name == "guests")
            {
                this.guests = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "guestsmodi")
            {
                this.guestsmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "guestsdel")
            {
                this.guestsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 门店管理
            if (radioBtn.Name == "stores")
            {
                this.stores = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "storesmodi")
            {
                this.storesmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "storesdel")
            {
                this.storesdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 新闻类别
            if (radioBtn.Name == "newsli")
            {
                this.newsli = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "newslimodi")
            {
                this.newslimodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "newslidel")
            {
                this.newslidel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 新闻内容
            if (radioBtn.Name == "newart")
            {
                this.newart = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "newartmodi")
            {
                this.newartmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "newartdel")
            {
                this.newartdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 合同管理
            // turnovdel is the only contract switch; turnov and turnovmodi are drop-downs handled
            // in MyComboBox.
            if (radioBtn.Name == "turnovdel")
            {
                this.turnovdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 信息管理
            if (radioBtn.Name == "upfile")
            {
                this.upfile = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "databackup")
            {
                this.databackup = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "password")
            {
                this.password = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "print")
            {
                this.print = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 权限管理
            if (radioBtn.Name == "perm")
            {
                this.perm = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "permadd")
            {
                this.permadd = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "permmodi")
            {
                this.permmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "permdel")
            {
                this.permdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion
 
            #region 全局任务
            if (radioBtn.Name == "taskem")
            {
                this.taskem = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "taskemadd")
            {
                this.taskemadd = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "taskemmodi")
            {
                this.taskemmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "taskemdel")
            {
                this.taskemdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 招聘管理
            if (radioBtn.Name == "talent")
            {
                this.talent = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "talentmodi")
            {
                this.talentmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "talentdel")
            {
                this.talentdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 每日任务
            // taskredel is the only switch for daily tasks; taskre and task are drop-downs handled
            // in MyComboBox.
            if (radioBtn.Name == "taskredel")
            {
                this.taskredel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 员工考勤
            if (radioBtn.Name == "trendsdel")
            {
                this.trendsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 工作总结
            if (radioBtn.Name == "summarsdel")
            {
                this.summarsdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 网站模板
            if (radioBtn.Name == "templa")
            {
                this.templa = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "templamodi")
            {
                this.templamodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "templadel")
            {
                this.templadel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 城市设置
            if (radioBtn.Name == "city")
            {
                this.city = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "citymodi")
            {
                this.citymodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "citydel")
            {
                this.citydel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 组织结构
            if (radioBtn.Name == "organi")
            {
                this.organi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "organimodi")
            {
                this.organimodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "organidel")
            {
                this.organidel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 中介名单
            if (radioBtn.Name == "blackl")
            {
                this.blackl = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "blacklmodi")
            {
                this.blacklmodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "blackldel")
            {
                this.blackldel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "sqlot")
            {
                this.sqlot = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 客户管理
            if (radioBtn.Name == "cushas")
            {
                this.cushas = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "cusus")
            {
                this.cusus = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "cusin")
            {
                this.cusin = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 片区管理
            if (radioBtn.Name == "filmer")
            {
                this.filmer = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "filmermodi")
            {
                this.filmermodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "filmerdel")
            {
                this.filmerdel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion

            #region 部门职务
            if (radioBtn.Name == "positi")
            {
                this.positi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "positimodi")
            {
                this.positimodi = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            if (radioBtn.Name == "positidel")
            {
                this.positidel = Strtext.BooltoInt(radioBtn.Text);
                return;
            }
            #endregion
        }
        #endregion

        #region 下拉列表选择值填充
        private void MyComboBox(object sender, EventArgs e)
        {
            // Dispatches by control Name, the same way RadClick does. SelectedItem must be a
            // ComValue. With nothing selected, the cast yields null and reading selectValue throws
            // NullReferenceException.
            ComboBox comboBox = (ComboBox)sender;

            if (comboBox.Name == "admins")
            {
                // selectValue is the stored text of the chosen item, one entry of Strtext.svalue,
                // which Utils.Maths turns into the int kept in the field.
                this.admins = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hsckadd")
            {
                this.hsckadd = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hsckcon")
            {
                this.hsckcon = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hscktel")
            {
                this.hscktel = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hrckadd")
            {
                this.hrckadd = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hrckcon")
            {
                this.hrckcon = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "hrcktel")
            {
                this.hrcktel = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rsckadd")
            {
                this.rsckadd = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rsckcon")
            {
                this.rsckcon = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rscktel")
            {
                this.rscktel = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rrckadd")
            {
                this.rrckadd = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rrckcon")
            {
                this.rrckcon = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "rrcktel")
            {
                this.rrcktel = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "custom")
            {
                this.custom = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "task")
            {
                this.task = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            // summar uses its own list, so its stored values run 0 to 3 rather than those of
            // Strtext.svalue.
            if (comboBox.Name == "summar")
            {
                this.summar = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "taskre")
            {
                this.taskre = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "trends")
            {
                this.trends = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "disummar")
            {
                this.disummar = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "turnov")
            {
                this.turnov = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
            if (comboBox.Name == "turnovmodi")
            {
                this.turnovmodi = Utils.Maths(((ComValue)comboBox.SelectedItem).selectValue);
                return;
            }
        }
        #endregion

        #region 保存与取消
        /// <summary>
        /// Saves the role. Switch and drop-down fields are already current from their events, so
        /// only the text inputs are read here.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // Name, level and the four view counts are typed into text boxes that raise no events,
            // so they are read back only here at save time. Every switch and drop-down has already
            // written its field through RadClick or MyComboBox. These reads come before the check
            // below, so the fields hold the typed text even when the save is refused.
            name = MyAdd.Request("name", this.tableLayoutPanel1);
            level = Utils.Maths(MyAdd.Request("level", this.tableLayoutPanel1));

            this.hsviews = Utils.Maths(MyAdd.Request("hsviews", this.tableLayoutPanel1));
            this.hrviews = Utils.Maths(MyAdd.Request("hrviews", this.tableLayoutPanel1));
            this.rsviews = Utils.Maths(MyAdd.Request("rsviews", this.tableLayoutPanel1));
            this.rrviews = Utils.Maths(MyAdd.Request("rrviews", this.tableLayoutPanel1));

            // This check tests the signed-in user, not the role being edited.
            // Struser.strperm.permmodi must be true and Struser.userinfo.state must equal 3. The
            // level is tested on its raw text rather than on the parsed field, so what counts as
            // empty is up to Utils.isNull on the string. When any test fails, nothing is written
            // and the form stays open with every edit kept.
            if (Utils.isNull(name) || Utils.isNull(MyAdd.Request("level", this.tableLayoutPanel1)) || !Struser.strperm.permmodi || Struser.userinfo.state != 3)
            {
                MessageBox.Show("权限名称、等级不能为空,或者你的权限不够！");
                return;
            }
            else
            {
                // The values reach DbUpdate.updatepermis only by position, and almost all are int.
                // A swapped pair still compiles and quietly writes one permission into another's
                // column. The order here must follow the parameter list of updatepermis, not the
                // order of the fields above or of the reads in Form_Load. Utils.artid goes last
                // and picks the row to update. It is the same id Form_Load read, so it must not
                // change while this form is open.
                if (!DbUpdate.updatepermis(this.name, this.level, this.hsmodi, this.hsdel, this.hsresprice, this.hsckadd, this.hsckcon, this.hscktel, this.hsviews, this.hrmodi, this.hrdel, this.hrresprice, this.hrckadd, this.hrckcon, this.hrcktel, this.hrviews, this.rsmodi, this.rsdel, this.rsresprice, this.rsckadd, this.rsckcon, this.rscktel, this.rsviews, this.rrmodi, this.rrdel, this.rrresprice, this.rrckadd, this.rrckcon, this.rrcktel, this.rrviews, this.houtrans, this.houhas, this.hasmodi, this.housus, this.susmodi, this.susdel, this.commen, this.modirecord, this.delimg, this.cusmodi, this.cusdel, this.custrans, this.custom, this.config, this.admins, this.adminsmodi, this.adminsdel, this.announ, this.announmodi, this.announdel, this.estate, this.estateadd, this.estatemodi, this.estatedel, this.linker, this.linkermodi, this.linkerdel, this.guests, this.guestsmodi, this.guestsdel, this.stores, this.storesmodi, this.storesdel, this.newsli, this.newslimodi, this.newslidel, this.newart, this.newartmodi, this.newartdel, this.turnov, this.turnovmodi, this.turnovdel, this.task, this.upfile, this.databackup, this.password, this.print, this.perm, this.permadd, this.permmodi, this.permdel, this.taskem, this.taskemadd, this.taskemmodi, this.taskemdel, this.summar, this.houlic, this.talent, this.talentmodi, this.talentdel, this.taskre, this.taskredel, this.trends, this.trendsdel, this.disummar, this.summarsdel, this.templa, this.templamodi, this.templadel, this.city, this.citymodi, this.citydel, this.organi, this.organimodi, this.organidel, this.blackl, this.blacklmodi, this.blackldel, this.sqlot, this.cushas, this.cusus, this.cusin, this.filmer, this.filmermodi, this.filmerdel, this.positi, this.positimodi, this.positidel, Utils.artid))
                {
                    // The form stays open with all edits in place, so the save can be tried again.
                    MessageBox.Show("保存权限失败！请检查服务器状态！");
                    return;
                }
                else
                {
                    MessageBox.Show("恭喜！保存权限成功！");
                    // On success the form closes and the list reloads, showing the saved values
                    // there.
                    this.retClick(sender, e);
                    return;
                }
            }
        }

        /// <summary>
        /// Leaves this screen. It shows the three panels of main.MyPar again and reloads the
        /// permission list with the filter and page kept in Utils.MyTypes, Utils.Twosel and
        /// Utils.Mypage. Then it clears, disposes and closes this form. Cancel, a successful save
        /// and a load that found no row all call it, so it must also work before any controls have
        /// been built.
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.permis(Utils.MyTypes, Utils.Twosel, Utils.Mypage);
            this.Controls.Clear();
            base.Dispose();
            this.Close();
        }
        #endregion 
    }
}
