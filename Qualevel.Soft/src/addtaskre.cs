/*
 * Builds a daily-task entry form row by row and saves it as one task record. Form_Load gives
 * AddTable and the row numbers 1 to 7 to addcustom.Lay. Rows 1 to 6 hold the input boxes, and row
 * 7 falls through to AddTable's default branch, which builds the button row. Clicking the
 * executor, network-task or time box drops a combo or date picker into that box, and MyComboBox
 * copies each pick into userid, netask, exectime or stoptime. subClick reads the typed boxes back
 * by name, checks them, looks up the executor and inserts the task.
 */
namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 布置每日任务 (module 19): the signed-in user gives one member of staff a daily task, in the
    /// rows moditaskre shows it back. The task takes the executor's store, district and city and
    /// starts incomplete (0); the staff offered are those Struser.strperm.task reaches.
    /// </summary>
    public class addtaskre : Form
    {
        /// <summary>
        /// MyAdd.Request finds a box again by the name it was built with, so the names in AddTable
        /// and in subClick must match.
        /// </summary>
        private AddControl MyAdd = new AddControl();
        private TableLayoutPanel tableLayoutPanel1;
        private string name = "";
        private string content = "";
        private string house = "";
        private string custom = "";
        /// <summary>
        /// The start time defaults to the moment the form is built, already in the yyyy-MM-dd HH:mm
        /// text that the picker and the insert use.
        /// </summary>
        private string exectime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        /// <summary>
        /// The stop time defaults to the start of the next day: Today is midnight, so the text ends
        /// in 00:00 rather than the current clock time.
        /// </summary>
        private string stoptime = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm");
        /// <summary>
        /// Set only through the network-task combo (0, 1 or 2), so it stays 0 if nothing is picked.
        /// </summary>
        private int netask;
        private int numbe;
        /// <summary>
        /// The executor's staff id, set only by the userid combo; it stays 0 until a pick, and
        /// subClick rejects 0.
        /// </summary>
        private int userid;

        public addtaskre()
        {
            this.InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Rows 1 to 7 are requested; 7 matches no case in AddTable and so becomes the save and
            // back buttons.
            addcustom.Lay(this, this.tableLayoutPanel1, this.AddTable, new int[] { 1, 2, 3, 4, 5, 6, 7 });
        }

        private TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel panel = addcustom.NewRow(30);
            switch (types)
            {
                case 0:
                    return addcustom.TitleRow("每日任务分配录入");

                case 1:
                    // The executor box only shows a caption; clicking it adds the staff combo that
                    // sets userid.
                    addcustom.Cell(panel, "任务名称:", 220, this.MyAdd.AddTextBox("userids", "执行人员", 80, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                    panel.Controls.Add(this.MyAdd.AddTextBox("name", this.name, 234, 0x18, HorizontalAlignment.Left));
                    break;

                case 2:
                    addcustom.Cell(panel, "网络任务:", 220, this.MyAdd.AddTextBox("netasks", Strtext.netstr(this.netask), 80, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                    // The count is typed here and turned into a number by Utils.Maths in subClick.
                    panel.Controls.Add(this.MyAdd.AddTextBox("numbe", this.numbe.ToString(), 234, 0x18, HorizontalAlignment.Right));
                    panel.Controls.Add(this.MyAdd.Addlabel("条", 250, 30));
                    break;

                case 3:
                    addcustom.Cell(panel, "房源任务:", 220, this.MyAdd.AddTextBox("house", this.house, 320, 0x18, HorizontalAlignment.Left));
                    break;

                case 4:
                    addcustom.Cell(panel, "客源任务:", 220, this.MyAdd.AddTextBox("custom", this.custom, 320, 0x18, HorizontalAlignment.Left));
                    break;

                case 5:
                    addcustom.Cell(panel, "时间限制:", 220, this.MyAdd.AddTextBox("exectimes", this.exectime, 157, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                    panel.Controls.Add(this.MyAdd.AddTextBox("stoptimes", this.stoptime, 157, 0x18, 3, new MouseEventHandler(this.TextBoxClick)));
                    break;

                case 6:
                    // The row is made taller so the description box can hold several lines.
                    panel.Height = 120;
                    panel.Controls.Add(this.MyAdd.newlabel("任务说明:", 220, 120));
                    panel.Controls.Add(this.MyAdd.AddTextBox("content", this.content, 320, 0x6f));
                    break;

                default:
                    return addcustom.ButtonRow(0x113, new MouseEventHandler(this.subClick), new MouseEventHandler(this.retClick));
            }
            return panel;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = addcustom.Frame(this, "addtaskre", new EventHandler(this.Form_Load));
        }

        /// <summary>
        /// The executor list holds staff at work or on leave within the task scope (1 self,
        /// 2 own store, 3 own district, 4 own city, 5 all); the two times get a date picker.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Name == "userids")
            {
                // The index is Struser.strperm.task clamped to 0-5. A scope of 3 gives
                // Math.Max(3,0)=3 and Math.Min(3,5)=3, the myadm_filmer filter. A scope of 9
                // clamps to 5, [id]>0. A scope of -2 clamps to 0, [id]=0.
                string[] scope = new string[] { "[id]=0", "[id]=" + Utils.myid, "[myadm_stores]=" + Struser.userinfo.stores, "[myadm_filmer]=" + Struser.userinfo.filmer, "[myadm_city]=" + Struser.userinfo.city, "[id]>0" };
                box.Controls.Add(this.MyAdd.AddComboBoxs("userid", "id", "myadm_myname", Xmldata.XmlTable("admins", "([myadm_state]=3 or [myadm_state]=0) and " + scope[Math.Min(Math.Max(Struser.strperm.task, 0), 5)]), new EventHandler(this.MyComboBox)));
            }
            else if (box.Name == "netasks")
            {
                box.Controls.Add(this.MyAdd.AddComboBoxs("netask", new string[] { "0", "1", "2" }, new string[] { Strtext.netstr(0), Strtext.netstr(1), Strtext.netstr(2) }, new EventHandler(this.MyComboBox)));
            }
            else
            {
                DateTimePicker picker = new DateTimePicker();
                // The picker's name drops the box's trailing s (exectimes becomes exectime), so
                // MyComboBox can tell the start time from the stop time.
                picker.Name = box.Name.Substring(0, box.Name.Length - 1);
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "yyyy-MM-dd HH:mm";
                picker.Dock = DockStyle.Fill;
                // The picker starts from the box's text, which was written in the same format the
                // picker uses.
                picker.Value = DateTime.Parse(box.Text);
                picker.ValueChanged += new EventHandler(this.MyComboBox);
                box.Controls.Add(picker);
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (sender is DateTimePicker)
            {
                string time = ((DateTimePicker)sender).Value.ToString("yyyy-MM-dd HH:mm");
                // Only the picker named exectime sets the start; any other picker is taken as the
                // stop time.
                if (((DateTimePicker)sender).Name == "exectime")
                {
                    this.exectime = time;
                }
                else
                {
                    this.stoptime = time;
                }
            }
            else if (((ComboBox)sender).Name == "userid")
            {
                // The staff combo carries the admin id as its SelectedValue.
                this.userid = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
            else
            {
                // The only other combo built here is the network-task list, whose items are
                // ComValue pairs.
                this.netask = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
        }

        private void retClick(object sender, EventArgs e)
        {
            addcustom.Back(this);
        }

        /// <summary>
        /// Needs a name, a picked executor and a task scope above 0; the times are the picked ones
        /// (now and this time tomorrow if untouched).
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // Only the typed boxes are read back here; userid, netask and both times already hold
            // the values picked earlier, or their defaults.
            this.name = this.MyAdd.Request("name", this.tableLayoutPanel1);
            this.numbe = Utils.Maths(this.MyAdd.Request("numbe", this.tableLayoutPanel1));
            this.house = this.MyAdd.Request("house", this.tableLayoutPanel1);
            this.custom = this.MyAdd.Request("custom", this.tableLayoutPanel1);
            this.content = this.MyAdd.Request("content", this.tableLayoutPanel1);
            // userid is 0 until a staff pick. A task scope of 0 or less blocks saving even though
            // the picker list still opens.
            if (Utils.isNull(this.name) || (this.userid <= 0) || (Struser.strperm.task <= 0))
            {
                MessageBox.Show("执行人员、任务名称不能为空！或者您的权限不足！");
                return;
            }
            // The store, district and city saved with the task are the executor's, not the
            // signed-in user's; the creator is passed in as Utils.myid.
            UserInfo executor = Struser.GetUserInfo(this.userid);
            if (!DbInsert.Insertaskre(this.name, this.content, this.house, this.custom, this.exectime, this.stoptime, this.userid, Utils.myid, this.netask, this.numbe, executor.stores, executor.filmer, executor.city, 0))
            {
                MessageBox.Show("保存每日任务失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存每日任务成功！");
            // After a successful insert the form leaves through addcustom.Back.
            this.retClick(sender, e);
        }
    }
}
