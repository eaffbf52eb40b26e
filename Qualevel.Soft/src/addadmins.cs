/*
 * Builds a staff account form from a list of row types and saves it. Form_Load first calls the
 * LoadRecord hook, and returning false there stops the layout from being built. It then adds a
 * title and one child panel per entry in rows. Text fields are read back by control name when
 * saving. Department, post, permission, task, city, district, store and state are chosen from
 * pickers that write ids into int fields, and a changed parent clears its dependent choices.
 * subClick gathers the input, hashes a new password, checks required fields, rights and a unique
 * user name, then calls the Save hook. Both save and cancel return to the main list through
 * retClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Staff entry screen. modiadmins and mydata use the same rows for an existing account.
    /// </summary>
    public class addadmins : Form
    {
        private IContainer components;
        /// <summary>
        /// Outer panel with the title in row 0 and one child panel per row type after it; Request
        /// and Reset search it by control name.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        AddControl MyAdd = new AddControl();
        /// <summary>
        /// Text of the title row; a derived form can set its own caption before the form loads.
        /// </summary>
        protected string caption = "员工录入";
        /// <summary>
        /// Row types built by Form_Load; mydata leaves out the rows an administrator sets
        /// (department, post, permission, task, city, district, store, state).
        /// </summary>
        protected int[] rows = { 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// The account being edited, 0 for a new one. The user-name check leaves it out.
        /// </summary>
        protected int recid;
        protected string username = "";
        /// <summary>
        /// The stored Utils.MD5 hash; a blank password box keeps it.
        /// </summary>
        protected string password = "";
        protected string myname = "";
        protected string tel = "";
        protected string trumpet = "";
        protected string email = "";
        protected string detail = "";
        /// <summary>
        /// Department id chosen in the picker; 0 means none, and the post picker refuses to open
        /// until it is set.
        /// </summary>
        protected int position;
        /// <summary>
        /// Post id within the chosen department; it is set back to 0 whenever the department
        /// changes.
        /// </summary>
        protected int post;
        /// <summary>
        /// What login reads: 1 and 3 sign in, 0 is told it is on leave, anything else has left.
        /// A new account starts at 3 (在职).
        /// </summary>
        protected int state = 3;
        protected int task;
        /// <summary>
        /// Permission id; it must be above 0 or saving is refused.
        /// </summary>
        protected int permis;
        /// <summary>
        /// Store id; it must be above 0 to save, and it is cleared when the city or district
        /// changes.
        /// </summary>
        protected int stores;
        /// <summary>
        /// District id, filtered by city; it is cleared when the city changes and must be set
        /// before a store can be picked.
        /// </summary>
        protected int filmer;
        /// <summary>
        /// City id; only cities with city_list above 0 are offered.
        /// </summary>
        protected int city;
        protected int isdis;
        public addadmins()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new Size(790, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(794, 515);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(25, 104);
            this.Name = "addadmins";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "addadmins";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hook run before any row is built. A derived form can fill the fields from a stored
        /// account here, or return false to stop loading; this base form has nothing to load.
        /// </summary>
        protected virtual bool LoadRecord()
        {
            return true;
        }

        /// <summary>
        /// Right checked when saving, here a permission level for the admins module above 0;
        /// derived forms can replace it with their own rule.
        /// </summary>
        protected virtual bool Allowed()
        {
            return Struser.strperm.admins > 0;
        }

        /// <summary>
        /// Writes a new account from the current fields; its result decides between the success and
        /// failure messages in subClick.
        /// </summary>
        protected virtual bool Save()
        {
            return DbInsert.Insertadm(username, password, myname, tel, trumpet, position, email, detail, state, task, permis, stores, filmer, city, post, isdis);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (!LoadRecord())
            {
                return;
            }
            this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick);
            tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            // page counts grid rows and h the total height. With the default rows {1..6}: 35 title
            // + 30 × 5 + 120 for the profile row = 305.
            int page = 1;
            int h = 35;
            foreach (int types in rows)
            {
                // Row 5 (profile) is the only tall row; the same number is used as the percent
                // style and as pixels added to the height.
                int height = types == 5 ? 120 : 30;
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, height));
                tableLayoutPanel1.Controls.Add(AddTable(types), 0, page);
                page++;
                h = h + height;
            }
            tableLayoutPanel1.RowCount = page;
            tableLayoutPanel1.Size = new Size(791, h);
        }

        TableLayoutPanel AddTable(int types)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 791;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.Dock = DockStyle.Fill;
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Eight columns hold four label and box pairs; rows that need fewer columns reset the
            // count below.
            table.ColumnCount = 8;
            table.Height = 30;
            if (types == 0)
            {
                table.ColumnCount = 1;
                table.Height = 35;
                table.BackColor = Color.FromArgb(247, 247, 240);
                table.Controls.Add(MyAdd.Addlabels(caption), 0, 0);
            }
            else if (types == 1)
            {
                table.Controls.Add(MyAdd.newlabel("登录帐号:", 70, 30), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("username", username, 120, 24, HorizontalAlignment.Left), 1, 0);
                table.Controls.Add(MyAdd.newlabel("登录密码:", 70, 30), 2, 0);
                // The password box always starts empty, so the stored hash is never shown;
                // subClick keeps the hash when the box is left blank.
                TextBox pwd = MyAdd.AddTextBox("password", "", 120, 24, HorizontalAlignment.Left);
                pwd.PasswordChar = '*';
                table.Controls.Add(pwd, 3, 0);
                table.Controls.Add(MyAdd.newlabel("真实姓名:", 70, 30), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("myname", myname, 120, 24, HorizontalAlignment.Left), 5, 0);
                table.Controls.Add(MyAdd.newlabel("联系电话:", 70, 30), 6, 0);
                table.Controls.Add(MyAdd.AddTextBox("tel", tel, 120, 24, HorizontalAlignment.Left), 7, 0);
            }
            else if (types == 2)
            {
                table.Controls.Add(MyAdd.newlabel("短号:", 70, 30), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("trumpet", trumpet, 120, 24, HorizontalAlignment.Left), 1, 0);
                table.Controls.Add(MyAdd.newlabel("电子邮箱:", 70, 30), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("email", email, 120, 24, HorizontalAlignment.Left), 3, 0);
            }
            else if (types == 3)
            {
                table.Controls.Add(MyAdd.newlabel("所属部门:", 70, 30), 0, 0);
                // Picker boxes show names looked up from the current ids through Strtext; a click
                // on any of them goes to TextBoxClick.
                table.Controls.Add(MyAdd.AddTextBox("positions", Strtext.organiname(position), 120, 24, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.newlabel("部门职务:", 70, 30), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("posts", Strtext.positiname(post), 120, 24, 3, TextBoxClick), 3, 0);
                table.Controls.Add(MyAdd.newlabel("权限等级:", 70, 30), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("permiss", Strtext.permname(permis), 120, 24, 3, TextBoxClick), 5, 0);
                table.Controls.Add(MyAdd.newlabel("任务模板:", 70, 30), 6, 0);
                table.Controls.Add(MyAdd.AddTextBox("tasks", Strtext.taskemname(task), 120, 24, 3, TextBoxClick), 7, 0);
            }
            else if (types == 4)
            {
                table.Controls.Add(MyAdd.newlabel("所在城市:", 70, 30), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("citys", Strtext.cityname(city), 120, 24, 3, TextBoxClick), 1, 0);
                table.Controls.Add(MyAdd.newlabel("所在片区:", 70, 30), 2, 0);
                table.Controls.Add(MyAdd.AddTextBox("filmers", Strtext.filmname(filmer), 120, 24, 3, TextBoxClick), 3, 0);
                table.Controls.Add(MyAdd.newlabel("所在门店:", 70, 30), 4, 0);
                table.Controls.Add(MyAdd.AddTextBox("storess", Strtext.storesname(stores.ToString()), 120, 24, 3, TextBoxClick), 5, 0);
                table.Controls.Add(MyAdd.newlabel("员工状态:", 70, 30), 6, 0);
                table.Controls.Add(MyAdd.AddTextBox("states", Struser.userstate(state.ToString()), 120, 24, 3, TextBoxClick), 7, 0);
            }
            else if (types == 5)
            {
                table.ColumnCount = 2;
                table.Height = 120;
                table.Controls.Add(MyAdd.newlabel("个人简介:", 70, 120), 0, 0);
                table.Controls.Add(MyAdd.AddTextBox("detail", detail, 708, 111), 1, 0);
            }
            else
            {
                table.ColumnCount = 4;
                table.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
                table.Controls.Add((Control)this.AcceptButton, 1, 0);
                table.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                table.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return table;
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Name == "positions")
            {
                // Each picker is a combo box placed inside the clicked text box, bound to a table
                // with id as its value and a name column as its text.
                box.Controls.Add(MyAdd.AddComboBoxs("position", "id", "organi_position", Xmldata.XmlTable("organi"), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "posts")
            {
                // Dependent pickers refuse to open until their parent is chosen: post needs a
                // department, district needs a city, store needs a district.
                if (position <= 0)
                {
                    MessageBox.Show("请先选择所属部门！");
                    return;
                }
                // Posts are limited to the chosen department through the filter on
                // position_organi.
                box.Controls.Add(MyAdd.AddComboBoxs("post", "id", "position_name", Xmldata.XmlTable("positi", "[position_organi]=" + position), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "permiss")
            {
                box.Controls.Add(MyAdd.AddComboBoxs("permis", "id", "permis_name", Xmldata.XmlTable("permis"), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "tasks")
            {
                box.Controls.Add(MyAdd.AddComboBoxs("task", "id", "taskem_name", Xmldata.XmlTable("taskem"), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "citys")
            {
                box.Controls.Add(MyAdd.AddComboBoxs("city", "id", "city_name", Xmldata.XmlTable("cityes", "[city_list]>0"), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "filmers")
            {
                if (city <= 0)
                {
                    MessageBox.Show("请先选择城市！");
                    return;
                }
                box.Controls.Add(MyAdd.AddComboBoxs("filmer", "id", "film_name", Xmldata.XmlTable("filmer", "[film_city]=" + city), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "storess")
            {
                if (filmer <= 0)
                {
                    MessageBox.Show("请先选择片区！");
                    return;
                }
                box.Controls.Add(MyAdd.AddComboBoxs("stores", "id", "stores_name", Xmldata.XmlTable("stores", "[stores_filmer]=" + filmer), new EventHandler(MyComboBox)));
            }
            else if (box.Name == "states")
            {
                // States use a fixed list, not a table: 3 在职, 0 请假, 1 锁定, 2 离职.
                box.Controls.Add(MyAdd.AddComboBoxs("state", new string[] { "3", "0", "1", "2" }, new string[] { "在职", "请假", "锁定", "离职" }, new EventHandler(MyComboBox)));
            }
        }

        /// <summary>
        /// Empties a picker whose parent changed, so its old choice is not saved with the new
        /// parent.
        /// </summary>
        void Reset(string boxname)
        {
            // The search goes through nested panels, because each picker box sits inside a row
            // panel. Clearing its child controls removes the combo box placed there, and clearing
            // the text removes the old name.
            foreach (Control box in tableLayoutPanel1.Controls.Find(boxname, true))
            {
                box.Controls.Clear();
                box.Text = "";
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // The state combo holds fixed ComValue items, so its value comes from the selected
            // item; the other pickers are data-bound and use SelectedValue.
            if (combo.Name == "state")
            {
                state = Utils.Maths(((ComValue)combo.SelectedItem).selectValue);
                return;
            }
            int value = Utils.Maths(combo.SelectedValue.ToString());
            if (combo.Name == "position")
            {
                position = value;
                post = 0;
                Reset("posts");
            }
            else if (combo.Name == "post")
            {
                post = value;
            }
            else if (combo.Name == "permis")
            {
                permis = value;
            }
            else if (combo.Name == "task")
            {
                task = value;
            }
            else if (combo.Name == "city")
            {
                city = value;
                filmer = 0;
                stores = 0;
                Reset("filmers");
                Reset("storess");
            }
            else if (combo.Name == "filmer")
            {
                filmer = value;
                stores = 0;
                Reset("storess");
            }
            else if (combo.Name == "stores")
            {
                stores = value;
            }
        }

        private void subClick(object sender, EventArgs e)
        {
            username = MyAdd.Request("username", tableLayoutPanel1);
            myname = MyAdd.Request("myname", tableLayoutPanel1);
            tel = MyAdd.Request("tel", tableLayoutPanel1);
            trumpet = MyAdd.Request("trumpet", tableLayoutPanel1);
            email = MyAdd.Request("email", tableLayoutPanel1);
            detail = MyAdd.Request("detail", tableLayoutPanel1);
            string pwd = MyAdd.Request("password", tableLayoutPanel1);
            // A blank box leaves password as it was: the stored hash when editing, or "" for a new
            // account, which then fails the required-field check.
            if (!Utils.isNull(pwd))
            {
                password = Utils.MD5(pwd);
            }
            // Required fields are account, password, name, a permission and a store, plus the
            // Allowed hook.
            if (Utils.isNull(username) || Utils.isNull(password) || Utils.isNull(myname) || permis <= 0 || stores <= 0 || !Allowed())
            {
                MessageBox.Show("帐号、密码、姓名、权限和门店不能为空，或者你没有权限操作此模块内容！");
                return;
            }
            // Single quotes are doubled for the filter expression. Leaving out recid lets an
            // account keep its own name when edited; a new account has recid 0.
            if (Xmldata.XmlNumber("admins", "[myadm_username]='" + username.Replace("'", "''") + "' and [id]<>" + recid) > 0)
            {
                MessageBox.Show("登录帐号已存在！");
                return;
            }
            // When Save fails, the form stays open with the input kept; the success path closes it
            // through retClick.
            if (!Save())
            {
                MessageBox.Show("保存员工失败！请检查服务器状态！");
                return;
            }
            MessageBox.Show("恭喜！保存员工成功！");
            retClick(sender, e);
        }

        /// <summary>
        /// Protected so derived forms can leave the same way; it shows the main panels again and
        /// reloads the list at Utils.Mypage before this form is cleared and closed.
        /// </summary>
        protected void retClick(object sender, EventArgs e)
        {
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            this.Dispose();
            this.Close();
        }
    }
}
