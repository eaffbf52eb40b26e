/*
 * Builds a borderless data-entry form for one global task: a task name plus four sections (house
 * add, house follow-up, customer add, customer follow-up), each with a target row and a penalty
 * row. Form_Load assembles the layout through AddTable, which picks rows from TaskTable; every
 * text box is named, and those names are the keys used later. Range and penalty boxes get a choice
 * list attached on click by TextBoxClick, and MyComboBox writes the picked value into the matching
 * int field. subClick reads the typed boxes back by name, checks the name and the user's
 * permission, and sends all twenty-five values to DbInsert.Insertaskem. retClick restores the main
 * window's panels and closes this form, both on cancel and after a successful save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Soft;

namespace Qualevel.Soft
{
	/// <summary>
	/// addtaskem 的摘要说明。
	/// </summary>
	public class addtaskem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Shared builder for every label, text box, button and combo box on the form; its Request
        /// method is also how subClick reads typed values back by text box name.
        /// </summary>
        private AddControl MyAdd = new AddControl();
        
        /// <summary>
        /// Filled only in subClick from the text box named "name"; an empty value blocks the save.
        /// </summary>
        private string name = "";
        /// <summary>
        /// The int fields follow one pattern per section: date, count, range, pun, number, punum.
        /// The range and pun fields are set only by MyComboBox when a choice is picked, so they
        /// stay 0 if the user never opens that list. All the other fields are overwritten from
        /// their text boxes on every save.
        /// </summary>
        private int addhousedate;
        private int addhouse;
        private int houserange;
        private int housepun;
        private int housenumber;
        private int housepunum;
        private int comhousedate;
        private int comhouse;
        private int comrange;
        private int compun;
        private int comnumber;
        private int compunum;
        private int addcustomdate;
        private int addcustom;
        private int customrange;
        private int custompun;
        private int customnumber;
        private int custompunum;
        private int folcustomdate;
        private int folcustom;
        private int filcustomrange;
        private int folcustompun;
        private int folnumber;
        private int folcustompunum;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only the two designer panels exist after this call; the task rows and buttons are added
		/// later in Form_Load.
		/// </summary>
		public addtaskem()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
        
        //窗体初始化
		private void Form_Load(object sender, System.EventArgs e)
        {
            // The save button must be created before AddTable(5) runs below, because that row
            // places this same AcceptButton instance in its second cell.
            this.AcceptButton=MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(subClick));
            this.Controls.Add(MyAdd.Addtable("全局任务录入", 791, 35));
            // Row 0 is the name row; AddTable(0) falls through to its final branch, which holds
            // the single "name" text box.
            tableLayoutPanel1.Controls.Add(Leftable("任务名称:", 30), 0, 0);
            tableLayoutPanel1.Controls.Add(AddTable(0), 1, 0);
            // rows is the next free row index and heights the running pixel height. Both start
            // after the 30-pixel name row defined in InitializeComponent.
            int rows = 1;
            int heights = 30;
            // Each section row is 60 pixels high so that it fits the two 29-pixel rows that
            // TaskTable builds, stacked.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            tableLayoutPanel1.Controls.Add(Leftable("房源增加:", 60), 0, rows);
            tableLayoutPanel1.Controls.Add(AddTable(1), 1, rows);
            rows++; heights+=60;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            tableLayoutPanel1.Controls.Add(Leftable("房源跟进:", 60), 0, rows);
            tableLayoutPanel1.Controls.Add(AddTable(2), 1, rows);
            rows++; heights += 60;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            tableLayoutPanel1.Controls.Add(Leftable("客源增加:", 60), 0, rows);
            tableLayoutPanel1.Controls.Add(AddTable(3), 1, rows);
            rows++; heights += 60;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            tableLayoutPanel1.Controls.Add(Leftable("客源跟进:", 60), 0, rows);
            tableLayoutPanel1.Controls.Add(AddTable(4), 1, rows);
            rows++;	heights += 60;
            // After four sections, rows = 5 and heights = 30 + 4 × 60 = 270, so the panel becomes
            // 791 × 270.
            tableLayoutPanel1.RowCount = rows;
            tableLayoutPanel1.Size = new Size(791, heights);
            // tableLayoutPanel1 starts at y = 30, so it ends at 300; placing the button panel at
            // heights + 30 = 300 overrides the designer's y = 174 and puts the buttons directly
            // below the last section.
            tableLayoutPanel2.Location = new Point(1,heights+30);
            tableLayoutPanel2.Controls.Add(AddTable(5), 0, 0);
        }

        /// <summary>
        /// Builds the fixed 100-pixel label cell for column 0 of a row; height is passed as 30 for
        /// the name row and 60 for the sections, matching the row beside it.
        /// </summary>
        public TableLayoutPanel Leftable(string text, int height) {
            TableLayoutPanel Mytable = new TableLayoutPanel();
            Mytable.Width = 100;
            Mytable.Height =height;
            Mytable.ColumnCount = 1;
            Mytable.Dock = DockStyle.Fill;
            Mytable.Margin = new Padding(0);
            Mytable.Padding = new Padding(0);
            Mytable.CellBorderStyle=TableLayoutPanelCellBorderStyle.Single;
            Mytable.Controls.Add(MyAdd.newlabel(text, 100, height), 0, 0);
            return Mytable;
        }

        /// <summary>
        /// Maps a section number to its content. Values 1 to 4 stack TaskTable(types − 1), the
        /// target row, over TaskTable(types + 3), the penalty row. For example, 2 gives
        /// TaskTable(1) with the comhouse boxes over TaskTable(5) with the compun boxes. 5 is the
        /// save/cancel row, and any other value (Form_Load passes 0) is the name row.
        /// </summary>
        private TableLayoutPanel AddTable(int types) {
            TableLayoutPanel Mytable; 
            Mytable = new TableLayoutPanel();
            Mytable.Width = 791;
            Mytable.Margin = new Padding(0);
            Mytable.Padding = new Padding(0);
            Mytable.Dock = DockStyle.Fill;
            Mytable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single; 
            if (types == 1)
            {
                Mytable.Height = 60;
                Mytable.RowCount = 2;
                Mytable.ColumnCount = 1;
                Mytable.Controls.Add(TaskTable(0), 0, 0);
                Mytable.Controls.Add(TaskTable(4), 0, 1); 
            }
            else if (types == 2)
            {
                Mytable.Height = 60;
                Mytable.RowCount = 2;
                Mytable.ColumnCount = 1;
                Mytable.Controls.Add(TaskTable(1), 0, 0);
                Mytable.Controls.Add(TaskTable(5), 0, 1); 
            }
            else if (types == 3)
            {
                Mytable.Height = 60;
                Mytable.RowCount = 2;
                Mytable.ColumnCount = 1;
                Mytable.Controls.Add(TaskTable(2), 0, 0);
                Mytable.Controls.Add(TaskTable(6), 0, 1); 
            }
            else if (types == 4)
            {
                Mytable.Height = 60;
                Mytable.RowCount = 2;
                Mytable.ColumnCount = 1;
                Mytable.Controls.Add(TaskTable(3), 0, 0);
                Mytable.Controls.Add(TaskTable(7), 0, 1); 
            }
            else if (types == 5)
            {
                // The button row stays 30 high and has no cell borders.
                Mytable.Height = 30;
                Mytable.RowCount = 1;
                Mytable.ColumnCount = 4;
                Mytable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                // The empty labels of width 275 and 75 act as spacers that push the save and
                // cancel buttons toward the middle of the row.
                Mytable.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                // A cast is needed because AcceptButton is typed as IButtonControl; this reuses
                // the button created in Form_Load rather than making a new one.
                Mytable.Controls.Add((Control)this.AcceptButton, 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                Mytable.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, new MouseEventHandler(retClick)), 3, 0); 
            }
            else
            {
                Mytable.Height = 30;
                Mytable.RowCount = 1;
                Mytable.ColumnCount = 1;
                Mytable.Controls.Add(TaskTable(8), 0, 0); 
            }
            return Mytable; 
        }

        /// <summary>
        /// Builds one 29-pixel line of labels and text boxes. Each text box's name is the lookup
        /// key for MyAdd.Request in subClick and for the name tests in TextBoxClick. Renaming a box
        /// without changing both places stops that value from being read.
        /// </summary>
        private TableLayoutPanel TaskTable(int types) {
            TableLayoutPanel Mytable;
            Mytable = new TableLayoutPanel();
            Mytable.Width = 690;
            Mytable.Height=29;
            Mytable.Margin = new Padding(0);
            Mytable.Padding = new Padding(3,0,0,0);
            Mytable.Dock = DockStyle.Fill;
            Mytable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;   
            if(types==1){
                Mytable.ColumnCount = 6;
                Mytable.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("comhousedate", "", 40, 23, HorizontalAlignment.Center), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("天以内必须跟进", 91, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("comhouse", "", 40, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("条房源 查找范围为:", 113, 29), 4, 0);
                // The range box is given TextBoxClick, so clicking it attaches a choice list
                // instead of relying on typed input.
                Mytable.Controls.Add(MyAdd.AddTextBox("comrange", "", 118, 23, 0, new MouseEventHandler(TextBoxClick)), 5, 0);
            }
            else if(types==2){
                Mytable.ColumnCount = 6;
                Mytable.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("addcustomdate", "", 40, 23, HorizontalAlignment.Center), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("天以内必须增加", 91, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("addcustom", "", 40, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("条客源 查找范围为:", 113, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("customrange", "", 118, 23, 0, new MouseEventHandler(TextBoxClick)), 5, 0);
            }
            else if(types==3){
                Mytable.ColumnCount = 6;
                Mytable.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("folcustomdate", "", 40, 23, HorizontalAlignment.Center), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("天以内必须跟进", 91, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("folcustom", "", 40, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("条客源 查找范围为:", 113, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("filcustomrange", "", 118, 23, 0, new MouseEventHandler(TextBoxClick)), 5, 0);
            }
            else if (types == 4) {
                // Penalty lines use seven columns: a penalty-type box with a choice list, a count
                // box, and an amount box, separated by labels.
                Mytable.ColumnCount = 7;
                Mytable.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("housepun", "", 86, 23, 3, new MouseEventHandler(TextBoxClick)), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("housenumber", "", 29, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("housepunum", "", 29, 23, HorizontalAlignment.Center), 5, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 5) {
                Mytable.ColumnCount = 7;
                Mytable.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("compun", "", 86, 23, 3, new MouseEventHandler(TextBoxClick)), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("comnumber", "", 29, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("compunum", "", 29, 23, HorizontalAlignment.Center), 5, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 6) {
                Mytable.ColumnCount = 7;
                Mytable.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("custompun", "", 86, 23, 3, new MouseEventHandler(TextBoxClick)), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("customnumber", "", 29, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("custompunum", "", 29, 23, HorizontalAlignment.Center), 5, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 7) {
                Mytable.ColumnCount = 7;
                Mytable.Controls.Add(MyAdd.Addlabel("如果完不成任务则", 104, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("folcustompun", "", 86, 23, 3, new MouseEventHandler(TextBoxClick)), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel(" 累计", 35, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("folnumber", "", 29, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("次执行处罚,处罚一次罚", 132, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("folcustompunum", "", 29, 23, HorizontalAlignment.Center), 5, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("元", 23, 29), 6, 0);
            }
            else if (types == 8) {
                // Seven columns are declared, but only the 230-pixel name box is added here.
                Mytable.ColumnCount = 7;
                Mytable.Controls.Add(MyAdd.AddTextBox("name", "", 230, 23, HorizontalAlignment.Left), 0, 0);
            }
            else
            {
                // The final branch is the house-add target line that AddTable(1) requests with 0.
                Mytable.ColumnCount = 6;
                Mytable.Controls.Add(MyAdd.Addlabel("在", 13, 29), 0, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("addhousedate", "", 40, 23, HorizontalAlignment.Center), 1, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("天以内必须增加", 91, 29), 2, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("addhouse", "", 40, 23, HorizontalAlignment.Center), 3, 0);
                Mytable.Controls.Add(MyAdd.Addlabel("条房源 查找范围为:", 113, 29), 4, 0);
                Mytable.Controls.Add(MyAdd.AddTextBox("houserange", "", 118, 23, 0, new MouseEventHandler(TextBoxClick)), 5, 0);
            }
            return Mytable;
        }

        /// <summary>
        /// TextBoxClick is registered as a MouseEventHandler even though it takes EventArgs;
        /// delegate contravariance allows this. Each click adds a new ComboBox into the clicked
        /// text box's own Controls.
        /// </summary>
        private void TextBoxClick(object sender, System.EventArgs e) {
            // Each list's name is the text box name plus "s". MyComboBox matches on that name to
            // decide which field to set.
            if (((TextBox)sender).Name == "houserange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("houseranges", new string[] { "0", "1", "2", "3", "4", "5" }, new string[] {"所有房源","住房出售/出租","商业出售/出租","只查出售房源","只查住房出售","只查商业出售"}, new EventHandler(MyComboBox)));
            }
            // This list uses the same six house range values, 0 to 5, as houserange but sets
            // comrange.
            if (((TextBox)sender).Name == "comrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("comranges", new string[] { "0", "1", "2", "3", "4", "5" }, new string[] { "所有房源", "住房出售/出租", "商业出售/出租", "只查出售房源", "只查住房出售", "只查商业出售" }, new EventHandler(MyComboBox)));
            }
            // Customer ranges have only three values, 0 to 2.
            if (((TextBox)sender).Name == "customrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("customranges", new string[] { "0", "1", "2" }, new string[] { "所有客源", "求购客源", "求租客源"}, new EventHandler(MyComboBox)));
            }
                
            if (((TextBox)sender).Name == "filcustomrange")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("filcustomranges", new string[] { "0", "1", "2" }, new string[] { "所有客源", "求购客源", "求租客源"}, new EventHandler(MyComboBox)));
            }
            // All four penalty boxes share one four-value list, 0 to 3. The list name is built by
            // appending "s" to the sender's name, so housepun yields housepuns.
            if (((TextBox)sender).Name == "housepun" || ((TextBox)sender).Name == "compun" || ((TextBox)sender).Name == "custompun" || ((TextBox)sender).Name == "folcustompun")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs(((TextBox)sender).Name + "s", new string[] { "0", "1", "2", "3" }, new string[] { "直接罚款", "直接降权","累次罚款","累次降权"}, new EventHandler(MyComboBox)));
            }
        }

        /// <summary>
        /// Runs on a combo selection change. It reads the selected ComValue's selectValue, converts
        /// it with Utils.Maths, and stores it in the field tied to the list's name. An unmatched
        /// name changes nothing.
        /// </summary>
        private void MyComboBox(object sender, System.EventArgs e) {
            if (((ComboBox)sender).Name == "houseranges")
            {
                // If houseranges were picked with its fourth entry, selectValue "3" is stored in
                // houserange, which then reaches Insertaskem as the fourth argument.
                houserange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "comranges")
            {
                comrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "customranges")
            {
                customrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "filcustomranges")
            {
                filcustomrange = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "housepuns")
            {
                housepun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "compuns")
            {
                compun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "custompuns")
            {
                custompun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "folcustompuns")
            {
                folcustompun = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
        }

        //确定按钮
        private void subClick(object sender, System.EventArgs e)
        {			
            // Only text boxes are read here, all by name from tableLayoutPanel1. The eight range
            // and pun values come from the fields that MyComboBox already set.
            name = MyAdd.Request("name", tableLayoutPanel1);
            addhousedate = Utils.Maths(MyAdd.Request("addhousedate", tableLayoutPanel1));
            addhouse=Utils.Maths(MyAdd.Request("addhouse", tableLayoutPanel1));
            housenumber = Utils.Maths(MyAdd.Request("housenumber", tableLayoutPanel1));
            housepunum = Utils.Maths(MyAdd.Request("housepunum", tableLayoutPanel1));
            comhousedate = Utils.Maths(MyAdd.Request("comhousedate", tableLayoutPanel1));
            comhouse = Utils.Maths(MyAdd.Request("comhouse", tableLayoutPanel1));
            comnumber = Utils.Maths(MyAdd.Request("comnumber", tableLayoutPanel1));
            compunum = Utils.Maths(MyAdd.Request("compunum", tableLayoutPanel1));
            addcustomdate = Utils.Maths(MyAdd.Request("addcustomdate", tableLayoutPanel1));
            addcustom = Utils.Maths(MyAdd.Request("addcustom", tableLayoutPanel1));
            customnumber = Utils.Maths(MyAdd.Request("customnumber", tableLayoutPanel1));
            custompunum = Utils.Maths(MyAdd.Request("custompunum", tableLayoutPanel1));
            folcustomdate = Utils.Maths(MyAdd.Request("folcustomdate", tableLayoutPanel1));
            folcustom = Utils.Maths(MyAdd.Request("folcustom", tableLayoutPanel1));
            folnumber = Utils.Maths(MyAdd.Request("folnumber", tableLayoutPanel1));
            folcustompunum = Utils.Maths(MyAdd.Request("folcustompunum", tableLayoutPanel1));
            // Both a blank name and a missing taskemadd permission lead to the same single message
            // below. Nothing is written to the database in either case.
            if (!Utils.isNull(name)&&Struser.strperm.taskemadd)
            {
                // The argument order is name, then for each section in turn: date, count, range,
                // pun, number, punum. That gives 24 ints, which must stay in step with
                // Insertaskem's parameter order.
                if (DbInsert.Insertaskem(name, addhousedate, addhouse, houserange, housepun, housenumber, housepunum, comhousedate, comhouse, comrange, compun, comnumber, compunum, addcustomdate, addcustom, customrange, custompun, customnumber, custompunum, folcustomdate, folcustom, filcustomrange, folcustompun, folnumber, folcustompunum))
                {
                    MessageBox.Show("恭喜！保存全局任务成功！");
                    // A successful save reuses the cancel path, so the main window is restored and
                    // refreshed exactly as on cancel.
                    retClick(sender, e);
                }
                else
                {
                    // On failure the form stays open with the entered values, so the user can try
                    // saving again.
                    MessageBox.Show("保存全局任务失败！请检查服务器状态！");
                }
            }
            else
            { 
                // The message covers both causes, because the condition above does not tell them
                // apart.
                MessageBox.Show("任务名不能为空！或者您没有权限添加此模块内容！");
            }
        }

		/// <summary>
		/// This is shared by the cancel button and a successful save. It re-shows
		/// the three panels on main.MyPar and reruns execution for Utils.Mypage before this form
		/// removes its own controls and closes.
		/// </summary>
		private void retClick(object sender, System.EventArgs e)
		{
			// The main window's panels are made visible before this form is torn down, so the main
			// view is restored whichever button led here.
			main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            // Clearing the controls first detaches the dynamically built panels and buttons from
            // the form before it is disposed and closed.
            this.Controls.Clear();
            this.Dispose();
            this.Close();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are released only on an explicit Dispose, when disposing is
			// true, and not when called from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form cleanup runs in both cases, after the components container.
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 691F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 30);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(791, 30);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 190F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 174);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(791, 32);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // addtaskem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(25, 104);
            this.Name = "addtaskem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "addtaskem";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);

        }
		#endregion

   
	}
}
