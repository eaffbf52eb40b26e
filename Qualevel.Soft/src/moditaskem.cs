/*
 * Edits one task record. Form_Load reads the row for Utils.Module and Utils.artid into a name and
 * twenty-four integer fields, then builds a grid of labels and named text boxes seeded from those
 * fields. Numeric inputs are read back by control name when saving. The range and punishment-type
 * fields change only through combo boxes that TextBoxClick drops into their text boxes and
 * MyComboBox handles. subClick gathers the values, checks the name and permissions, and passes
 * everything with Utils.artid to DbUpdate.updatetaskem; retClick restores the main window and
 * disposes this form.
 */
using System;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using Qualevel;

namespace Qualevel.Soft
{
    public partial class moditaskem : Form
    {
        /// <summary>
        /// MyAdd builds every label, text box, button and combo box on the form, and its Request
        /// reads text back by control name, so the names passed to AddTextBox below are the keys
        /// subClick later looks up.
        /// </summary>
        AddControl MyAdd = new AddControl();
        string name = "";//任务名

        /// <summary>
        /// Each block of six fields has the same shape: period in days, required count, range code,
        /// punishment-type code, count before punishment, and amount. The range and type codes are
        /// shown as Strtext text and are never re-read from their text boxes in subClick.
        /// </summary>
        int addhousedate = 0;//增房时间
        int addhouse = 0;//增房数量
        int houserange = 0;//房源查询范围
        int housepun = 0;//房源处罚类型
        int housenumber = 0;//房源执行次数
        int housepunum = 0;//房源处罚金额    

        /// <summary>
        /// Despite the com prefix, this block backs the "房源跟进" section, built by TaskTable types 1
        /// and 5.
        /// </summary>
        int comhousedate = 0;//出售跟房时间
        int comhouse = 0;//出售跟房数量
        int comrange = 0;//出售跟房查询范围
        int compun = 0;//出售跟房处罚类型
        int comnumber = 0;//出售跟房执行次数 
        int compunum = 0;//出售跟房处罚金额   

        /// <summary>
        /// This block backs TaskTable types 2 and 6.
        /// </summary>
        int addcustomdate = 0;//增客时间
        int addcustom = 0;//增客数量
        int customrange = 0;//客源查询范围
        int custompun = 0;//客源处罚类型
        int customnumber = 0;//客源执行次数
        int custompunum = 0;//客源处罚金额   

        /// <summary>
        /// This block backs TaskTable types 3 and 7. The range field is spelled filcustomrange, and
        /// its text box and combo box names (filcustomrange, filcustomranges) must keep that
        /// spelling to stay wired to it.
        /// </summary>
        int folcustomdate = 0;//客源跟踪时间
        int folcustom = 0;//客源跟踪数量
        int filcustomrange = 0;//客源跟踪范围
        int folcustompun = 0;//客源处罚类型
        int folnumber = 0;//客源执行次数
        int folcustompunum = 0;//客源处罚金额  

        public moditaskem()
        {
            // InitializeComponent only creates the two empty table panels; all content is added in
            // Form_Load after the record is read.
            InitializeComponent();
        }

        /// <summary>
        /// Runs once on Load, with data before layout, because every text box is seeded from the
        /// fields filled here.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            //提取配置选项
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            // When no row matches, the user is told and retClick tears the form down at once; the
            // return keeps the parsing below from touching an empty view.
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(sender, e);
                return;
            }
            // Only the first row of the result is used.
            DataRowView dr = dt.DefaultView[0];

            // The name is taken as plain text, but every numeric column below goes through
            // int.Parse, so each must hold integer text or the load throws before any control is
            // built.
            this.name = dr["taskem_name"].ToString();
            //提取数据部分：
            this.addhousedate = int.Parse(dr["taskem_addhousedate"].ToString());
            this.addhouse = int.Parse(dr["taskem_addhouse"].ToString());
            this.houserange = int.Parse(dr["taskem_houserange"].ToString());
            this.housepun = int.Parse(dr["taskem_housepun"].ToString());
            this.housenumber = int.Parse(dr["taskem_housenumber"].ToString());
            this.housepunum = int.Parse(dr["taskem_housepunum"].ToString());

            this.comhousedate = int.Parse(dr["taskem_comhousedate"].ToString());
            this.comhouse = int.Parse(dr["taskem_comhouse"].ToString());
            this.comrange = int.Parse(dr["taskem_comrange"].ToString());
            this.compun = int.Parse(dr["taskem_compun"].ToString());
            this.comnumber = int.Parse(dr["taskem_comnumber"].ToString());
            this.compunum = int.Parse(dr["taskem_compunum"].ToString());

            this.addcustomdate = int.Parse(dr["taskem_addcustomdate"].ToString());
            this.addcustom = int.Parse(dr["taskem_addcustom"].ToString());
            this.customrange = int.Parse(dr["taskem_customrange"].ToString());
            this.custompun = int.Parse(dr["taskem_custompun"].ToString());
            this.customnumber = int.Parse(dr["taskem_customnumber"].ToString());
            this.custompunum = int.Parse(dr["taskem_custompunum"].ToString());

            this.folcustomdate = int.Parse(dr["taskem_folcustomdate"].ToString());
            this.folcustom = int.Parse(dr["taskem_folcustom"].ToString());
            this.filcustomrange = int.Parse(dr["taskem_filcustomrange"].ToString());
            this.folcustompun = int.Parse(dr["taskem_folcustompun"].ToString());
            this.folnumber = int.Parse(dr["taskem_folnumber"].ToString());
            this.folcustompunum = int.Parse(dr["taskem_folcustompunum"].ToString());

            // The accept button is the 保存 of the button row, wired to subClick.
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            // AcceptButton, set just above, must exist before AddTable(5) runs at the end, because
            // that row places this.AcceptButton itself rather than a new button.
            this.Controls.Add(MyAdd.Addtable("全局任务录入", 791, 35));

            //----以下开始根据数据绘制界面元素:------
            this.tableLayoutPanel1.Controls.Add(Leftable("任务名称:", 30), 0, 0);
            // AddTable(0) falls to its else branch and gives the one-cell name row. Leftable's
            // width of 100 matches the first column of tableLayoutPanel1, which gets the 100 px
            // left over from 791 minus the fixed 691.
            this.tableLayoutPanel1.Controls.Add(AddTable(0), 1, 0);

            // rows and height track the grid as sections are appended: from the name row (1 row,
            // 30 px), each section adds one row and 60 px.
            int rows = 1;
            int height = 30;
            //第一部分
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));//增加行高
            this.tableLayoutPanel1.Controls.Add(Leftable("房源增加:", 60), 0, rows);//增加左边列
            this.tableLayoutPanel1.Controls.Add(AddTable(1), 1, rows);//增加右边列
            rows++;
            height = height + 60;
            //第二部分
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));//增加行高
            // This section is filled from the com fields, because AddTable(2) maps to TaskTable 1
            // and 5.
            this.tableLayoutPanel1.Controls.Add(Leftable("房源跟进:", 60), 0, rows);//增加左边列
            this.tableLayoutPanel1.Controls.Add(AddTable(2), 1, rows);//增加右边列
            rows++;
            height = height + 60;
            //第三部分
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));//增加行高
            this.tableLayoutPanel1.Controls.Add(Leftable("客源增加:", 60), 0, rows);//增加左边列
            this.tableLayoutPanel1.Controls.Add(AddTable(3), 1, rows);//增加右边列
            rows++;//行数增加
            height = height + 60;//表格高度增加
            //第四部分
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));//增加行高
            this.tableLayoutPanel1.Controls.Add(Leftable("客源跟进:", 60), 0, rows);//增加左边列
            this.tableLayoutPanel1.Controls.Add(AddTable(4), 1, rows);//增加右边列
            rows++;//行数增加
            height = height + 60;//表格高度增加

            // After four sections, rows is 5 and height is 30 + 4 × 60 = 270. The panel starts at
            // y = 30, so it ends at 300, and the button panel moves to 270 + 30 = 300, directly
            // below it.
            this.tableLayoutPanel1.RowCount = rows;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(791, height);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, height + 30);
            // The button row lives in tableLayoutPanel2, outside tableLayoutPanel1, so the Request
            // lookups in subClick only search the input grid.
            this.tableLayoutPanel2.Controls.Add(AddTable(5), 0, 0);
        }
        /// <summary>
        /// 左边表格总成
        /// </summary>
        /// <param name="text"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public TableLayoutPanel Leftable(string text, int height)
        {
            // Builds the left caption cell: a one-column bordered table docked to fill its grid
            // cell, holding one label of the given height (30 for the name row, 60 for the
            // two-line sections).
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 100;
            table.Height = height;
            table.ColumnCount = 1;
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            table.Controls.Add(MyAdd.newlabel(text, 100, height), 0, 0);
            return table;
        }
        /// <summary>
        /// 右边表格总成
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        private TableLayoutPanel AddTable(int types)
        {
            // Every right-hand cell shares these settings; only height, row and column counts and
            // contents depend on the code.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 791;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.Dock = DockStyle.Fill;
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // Codes 1 to 4 stack an input line over its punishment line, TaskTable(n−1) over
            // TaskTable(n+3); for example, 3 gives 2 over 6. Code 5 gives the button row, and 0 or
            // any other value gives the name row.
            if (types == 1)
            {
                table.Height = 60;
                table.RowCount = 2;
                table.ColumnCount = 1;
                table.Controls.Add(this.TaskTable(0), 0, 0);
                table.Controls.Add(this.TaskTable(4), 0, 1);
            }
            else if (types == 2)
            {
                table.Height = 60;
                table.RowCount = 2;
                table.ColumnCount = 1;
                table.Controls.Add(this.TaskTable(1), 0, 0);
                table.Controls.Add(this.TaskTable(5), 0, 1);
            }
            else if (types == 3)
            {
                table.Height = 60;
                table.RowCount = 2;
                table.ColumnCount = 1;
                table.Controls.Add(this.TaskTable(2), 0, 0);
                table.Controls.Add(this.TaskTable(6), 0, 1);
            }
            else if (types == 4)
            {
                table.Height = 60;
                table.RowCount = 2;
                table.ColumnCount = 1;
                table.Controls.Add(this.TaskTable(3), 0, 0);
                table.Controls.Add(this.TaskTable(7), 0, 1);
            }
            //底部按钮部分
            else if (types == 5)
            {
                table.Height = 30;
                table.RowCount = 1;
                table.ColumnCount = 4;
                // The button row has no borders. The blank labels of 275 and 75 px act as spacers
                // before and between the 保存 and 取消 buttons.
                table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                table.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                // This reuses the button object created in Form_Load, cast back to Control, so
                // Form_Load's order of steps matters.
                table.Controls.Add((Control)this.AcceptButton, 1, 0);
                table.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                table.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            //任务名称部分
            else
            {
                table.Height = 30;
                table.RowCount = 1;
                table.ColumnCount = 1;
                table.Controls.Add(this.TaskTable(8), 0, 0);
            }
            return table;
        }

        /// <summary>
        /// 内容表生成函数
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        private TableLayoutPanel TaskTable(int types)
        {
            // Each TaskTable is one 29 px line of labels and text boxes, unbordered and
            // left-padded by 3 px inside its bordered parent cell.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 690;
            table.Height = 29;
            table.Margin = new Padding(0);
            table.Padding = new Padding(3, 0, 0, 0);
            table.Dock = DockStyle.Fill;
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Codes 1 to 3 and the final else (code 0) build the "within N days, M items, range"
            // line. Codes 4 to 7 build the punishment line for the same four sections in the same
            // order, and 8 builds the name box.
            if (types == 1)
            {
                table.ColumnCount = 6;
                table.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("comhousedate", this.comhousedate.ToString(), 40, 23, HorizontalAlignment.Center), 1, 0);
                table.Controls.Add(MyAdd.Addlabel("天以内必须跟进", 91, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("comhouse", this.comhouse.ToString(), 40, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("条房源 查找范围为:", 113, 29), 4, 0);
                // The range box shows Strtext text instead of the number and opens a combo box
                // through TextBoxClick. Its value reaches comrange only through MyComboBox, never
                // through subClick.
                table.Controls.Add(MyAdd.AddTextBox("comrange", Strtext.hourange(this.comrange), 118, 23, 0, TextBoxClick), 5, 0);
            }
            else if (types == 2)
            {
                table.ColumnCount = 6;
                table.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("addcustomdate", this.addcustomdate.ToString(), 40, 23, HorizontalAlignment.Center), 1, 0);
                table.Controls.Add(MyAdd.Addlabel("天以内必须增加", 91, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("addcustom", this.addcustom.ToString(), 40, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("条客源 查找范围为:", 113, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("customrange", Strtext.cusrange(this.customrange), 118, 23, 0, TextBoxClick), 5, 0);
            }
            else if (types == 3)
            {
                table.ColumnCount = 6;
                table.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("folcustomdate", this.folcustomdate.ToString(), 40, 23, HorizontalAlignment.Center), 1, 0);
                table.Controls.Add(MyAdd.Addlabel("天以内必须跟进", 91, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("folcustom", this.folcustom.ToString(), 40, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("条客源 查找范围为:", 113, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("filcustomrange", Strtext.cusrange(this.filcustomrange), 118, 23, 0, TextBoxClick), 5, 0);
            }
            else if (types == 4)
            {
                table.ColumnCount = 7;
                table.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                // The punishment-type box also shows Strtext.punstr text and changes only through
                // its combo box. The two numeric boxes beside it are the ones subClick reads back.
                table.Controls.Add(MyAdd.AddTextBox("housepun", Strtext.punstr(this.housepun), 86, 23, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("housenumber", this.housenumber.ToString(), 29, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("housepunum", this.housepunum.ToString(), 29, 23, HorizontalAlignment.Center), 5, 0);
                table.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 5)
            {
                table.ColumnCount = 7;
                table.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("compun", Strtext.punstr(this.compun), 86, 23, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("comnumber", this.comnumber.ToString(), 29, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("compunum", this.compunum.ToString(), 29, 23, HorizontalAlignment.Center), 5, 0);
                table.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 6)
            {
                table.ColumnCount = 7;
                table.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("custompun", Strtext.punstr(this.custompun), 86, 23, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("customnumber", this.customnumber.ToString(), 29, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("custompunum", this.custompunum.ToString(), 29, 23, HorizontalAlignment.Center), 5, 0);
                table.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 7)
            {
                table.ColumnCount = 7;
                table.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("folcustompun", Strtext.punstr(this.folcustompun), 86, 23, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("folnumber", this.folnumber.ToString(), 29, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("folcustompunum", this.folcustompunum.ToString(), 29, 23, HorizontalAlignment.Center), 5, 0);
                table.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 8)
            {
                table.ColumnCount = 7;
                // The name box is read back by subClick under the key "name"; only this one cell
                // is filled.
                table.Controls.Add(MyAdd.AddTextBox("name", this.name, 230, 23, HorizontalAlignment.Left), 0, 0);
            }
            //房源增加部分
            else
            {
                // Because this fallback covers code 0 and any unknown code, it is the house-add
                // line used by AddTable(1).
                table.ColumnCount = 6;
                table.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("addhousedate", this.addhousedate.ToString(), 40, 23, HorizontalAlignment.Center), 1, 0);
                table.Controls.Add(MyAdd.Addlabel("天以内必须增加", 91, 29), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("addhouse", this.addhouse.ToString(), 40, 23, HorizontalAlignment.Center), 3, 0);
                table.Controls.Add(MyAdd.Addlabel("条房源 查找范围为:", 113, 29), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("houserange", Strtext.hourange(this.houserange), 118, 23, 0, TextBoxClick), 5, 0);
            }
            return table;
        }
        //选择范围控件：
        private void TextBoxClick(object sender, EventArgs e)
        {
            // sender is cast to TextBox on every check, so this handler may only be attached to
            // text boxes. Each branch adds a combo box as a child of the clicked box, named after
            // it plus "s". The first array holds the codes stored in the fields, the second the
            // display text.
            if (((TextBox)sender).Name == "houserange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("houseranges", new string[] { "0", "1", "2", "3", "4", "5" }, new string[] { "所有房源", "住房出售/出租", "商业出售/出租", "只查出售房源", "只查住房出售", "只查商业出售" }, this.MyComboBox));
            }
            // comrange offers the same six house-range choices as houserange.
            if (((TextBox)sender).Name == "comrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("comranges", new string[] { "0", "1", "2", "3", "4", "5" }, new string[] { "所有房源", "住房出售/出租", "商业出售/出租", "只查出售房源", "只查住房出售", "只查商业出售" }, this.MyComboBox));
            }
            // Customer ranges offer three codes, 0 to 2.
            if (((TextBox)sender).Name == "customrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("customranges", new string[] { "0", "1", "2" }, new string[] { "所有客源", "求购客源", "求租客源" }, this.MyComboBox));
            }
            // filcustomranges keeps the fil spelling. The punishment branch below builds its names
            // the same way by appending "s", giving housepuns, compuns, custompuns and
            // folcustompuns, which MyComboBox matches exactly.
            if (((TextBox)sender).Name == "filcustomrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("filcustomranges", new string[] { "0", "1", "2" }, new string[] { "所有客源", "求购客源", "求租客源" }, this.MyComboBox));
            }
            //处罚方式选择框
            if (((TextBox)sender).Name == "housepun" || ((TextBox)sender).Name == "compun" ||
                ((TextBox)sender).Name == "custompun" || ((TextBox)sender).Name == "folcustompun")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs(((TextBox)sender).Name + "s",
                    new string[] { "0", "1", "2", "3" }, new string[] { "直接罚款", "直接降权", "累次罚款", "累次降权" }, this.MyComboBox));
            }
        }
        /// <summary>
        /// 选择框值选定事件：
        /// </summary>
        private void MyComboBox(object sender, EventArgs e)
        {
            //房源查询范围：
            if (((ComboBox)sender).Name == "houseranges")
            {
                // Each selection casts SelectedItem to ComValue and converts its selectValue
                // through Utils.Maths into the matching field. With the arrays from TextBoxClick,
                // choosing 只查出售房源 in houseranges carries "3" and stores 3. Renaming a combo box
                // here or in TextBoxClick breaks this link.
                this.houserange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //出售跟进范围：
            if (((ComboBox)sender).Name == "comranges")
            {
                this.comrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //客源查询范围：
            if (((ComboBox)sender).Name == "customranges")
            {
                this.customrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //客源跟进范围：
            if (((ComboBox)sender).Name == "filcustomranges")
            {
                this.filcustomrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //房源增加处罚方式：
            if (((ComboBox)sender).Name == "housepuns")
            {
                // Punishment types follow the same path, with codes 0 to 3 from TextBoxClick's
                // four-entry arrays.
                this.housepun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //房源跟进处罚方式：
            if (((ComboBox)sender).Name == "compuns")
            {
                this.compun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //客源增加处罚方式：
            if (((ComboBox)sender).Name == "custompuns")
            {
                this.custompun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            //客源跟进处罚方式：
            if (((ComboBox)sender).Name == "folcustompuns")
            {
                this.folcustompun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
        }

        /// <summary>
        /// Reads every typed box by name from tableLayoutPanel1, which holds all inputs. The range
        /// and punishment-type fields are not read here and keep their loaded or combo-selected
        /// values.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // The name is stored as typed; every numeric box below goes through Utils.Maths.
            this.name = MyAdd.Request("name",this.tableLayoutPanel1);
            this.addhousedate = Utils.Maths(MyAdd.Request("addhousedate", this.tableLayoutPanel1));
            this.addhouse = Utils.Maths(MyAdd.Request("addhouse", this.tableLayoutPanel1));
            this.housenumber = Utils.Maths(MyAdd.Request("housenumber", this.tableLayoutPanel1));
            this.housepunum = Utils.Maths(MyAdd.Request("housepunum", this.tableLayoutPanel1));

            this.comhousedate = Utils.Maths(MyAdd.Request("comhousedate", this.tableLayoutPanel1));
            this.comhouse = Utils.Maths(MyAdd.Request("comhouse", this.tableLayoutPanel1));
            this.comnumber = Utils.Maths(MyAdd.Request("comnumber", this.tableLayoutPanel1));
            this.compunum = Utils.Maths(MyAdd.Request("compunum", this.tableLayoutPanel1));

            this.addcustomdate = Utils.Maths(MyAdd.Request("addcustomdate", this.tableLayoutPanel1));
            this.addcustom = Utils.Maths(MyAdd.Request("addcustom", this.tableLayoutPanel1));
            this.customnumber = Utils.Maths(MyAdd.Request("customnumber", this.tableLayoutPanel1));
            this.custompunum = Utils.Maths(MyAdd.Request("custompunum", this.tableLayoutPanel1));

            this.folcustomdate = Utils.Maths(MyAdd.Request("folcustomdate", this.tableLayoutPanel1));
            this.folcustom = Utils.Maths(MyAdd.Request("folcustom", this.tableLayoutPanel1));
            this.folnumber = Utils.Maths(MyAdd.Request("folnumber", this.tableLayoutPanel1));
            this.folcustompunum = Utils.Maths(MyAdd.Request("folcustompunum", this.tableLayoutPanel1));

            // Saving needs all three conditions: a name that passes Utils.isNull, the taskemmodi
            // permission, and user state 3. Any failure shows the same combined message and leaves
            // the form open, with the fields already overwritten by the typed values.
            if (!Utils.isNull(name) && Struser.strperm.taskemmodi && Struser.userinfo.state == 3)
            {
                // Arguments follow one fixed order: the name, then the four groups (house add,
                // com, customer add, customer follow), each as date, count, range, type, number
                // and amount, and last the Utils.artid used to load the row. updatetaskem's
                // parameters must keep this order.
                if (!DbUpdate.updatetaskem(this.name, this.addhousedate, this.addhouse, this.houserange, this.housepun, this.housenumber, this.housepunum,
                    this.comhousedate, this.comhouse, this.comrange, this.compun, this.comnumber, this.compunum, this.addcustomdate, this.addcustom, this.customrange,
                    this.custompun, this.customnumber, this.custompunum, this.folcustomdate, this.folcustom, this.filcustomrange, this.folcustompun,
                    this.folnumber, this.folcustompunum, Utils.artid))
                {
                    // On a failed update the form stays open and keeps its inputs, so the user can
                    // try again.
                    MessageBox.Show("保存全局任务失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！保存全局任务成功！");
                // Only a successful save leaves through retClick.
                this.retClick(sender, e);
            }
            else
            {
                MessageBox.Show("任务名不能为空！或者您没有权限修改此模块内容！");
            }
        }

        private void retClick(object sender, EventArgs e)
        {
            // retClick is the single exit path, used by 取消, a successful save and a missing
            // record. It shows the main window's three panels again and reruns
            // main.MyPar.execution with Utils.Mypage before tearing this form down.
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            // Controls are cleared and the form disposed before Close, so nothing on this form may
            // be used after retClick returns.
            this.Controls.Clear();
            this.Dispose();
            this.Close();
        }
    }
}
