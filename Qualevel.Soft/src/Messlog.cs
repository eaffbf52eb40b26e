/*
 * Shows chat history in a borderless window. On the left, table1 holds a tree: an internal group
 * chat entry, one collapsible row per organi record and a temporary-session row. On the right, the
 * rich text box shows the chosen conversation twenty records per page. Messlog_Load builds the
 * tree collapsed; a plus or minus icon runs openadmin, which clears table1 and rebuilds every row,
 * expanding the clicked group's operators or, for the temporary-session icon, its senders. A leaf
 * click runs ChoiCeadm, which stores the conversation key in mychat and calls filltext; the pager
 * labels built there call link, which reuses mychat. Tree labels carry a prefix plus an id in
 * their names, which Filterlabel, ChoiCeadm and discolor parse back.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
    public partial class Messlog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the TableLayoutPanel instances (tables()) used for every tree row and for the
        /// pager.
        /// </summary>
        private FormUi fu = new FormUi();
        /// <summary>
        /// Builds the tree labels (Chatlabel) and is used by discolor to reach labels inside table1
        /// by name (ReqCon).
        /// </summary>
        private AddControl MyAdd = new AddControl();
        /// <summary>
        /// Key of the conversation shown now: "0" for the internal group chat, otherwise an
        /// operator id or a temporary-session sender; link needs it to page the same conversation.
        /// </summary>
        private string mychat = "";
        /// <summary>
        /// Page shown in richTextBox1, set by filltext and passed to relPage so the pager can label
        /// it and clamp previous/next around it.
        /// </summary>
        private int CurPage;

        public Messlog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the collapsed tree: the group chat header in row 0, one row per organi record in
        /// rows 1..n, then the temporary-session row in row n+1.
        /// </summary>
        private void Messlog_Load(object sender, EventArgs e)
        {
            label1.BackgroundImage = Properties.Resources.messname;

            // The group chat header is a single row; only its third label has a click handler, and
            // its name "adm0" turns into the key "0" in ChoiCeadm.
            TableLayoutPanel adm = fu.tables();//组成员
            adm.AutoSize = true;
            adm.ColumnCount = 3;
            //添加公司组
            adm.Controls.Add(MyAdd.Chatlabel("adma0", Properties.Resources.plusc, null), 0, 0);
            adm.Controls.Add(MyAdd.Chatlabel("admb0", Properties.Resources.alladm, null), 1, 0);
            adm.Controls.Add(MyAdd.Chatlabel("adm0", " 内部群聊", 120, 22, new MouseEventHandler(ChoiCeadm)), 2, 0);
            table1.Controls.Add(adm, 0, 0);

            // Next free row of table1; row 0 is taken by the group chat header.
            int relm = 1;
            //取出组数据
            DataTable list = Xmldata.XmlTable("organi");
            foreach (DataRow row in list.Rows)
            {
                TableLayoutPanel mem = fu.tables();//组成员
                mem.AutoSize = true;
                mem.ColumnCount = 3;
                //添加组基本内容数据

                mem.Controls.Add(MyAdd.Chatlabel("closa" + row["id"].ToString(), Properties.Resources.plusa, new MouseEventHandler(openadmin)), 0, 0);
                // Icon and text labels are both named from the row id ("names12", "name12"), so
                // discolor can map either one to the same text label.
                mem.Controls.Add(MyAdd.Chatlabel("names" + row["id"].ToString(), Properties.Resources.folder, new MouseEventHandler(discolor)), 1, 0);
                mem.Controls.Add(MyAdd.Chatlabel("name" + row["id"].ToString(), " " + row["organi_position"].ToString(), 120, 22, new MouseEventHandler(discolor)), 2, 0);

                table1.Controls.Add(mem, 0, relm);
                relm++;
            }

            {
                TableLayoutPanel mem = fu.tables();//组成员
                mem.AutoSize = true;
                mem.ColumnCount = 3;

                // "closd0" is the temporary-session plus icon; Filterlabel turns it into "0",
                // which openadmin takes as the request to expand the sender list.
                mem.Controls.Add(MyAdd.Chatlabel("closd0", Properties.Resources.plusd, new MouseEventHandler(openadmin)), 0, 0);
                mem.Controls.Add(MyAdd.Chatlabel("names0", Properties.Resources.alladm, new MouseEventHandler(discolor)), 1, 0);
                mem.Controls.Add(MyAdd.Chatlabel("name0", " 临时会话", 120, 22, new MouseEventHandler(discolor)), 2, 0);

                table1.Controls.Add(mem, 0, relm);
                relm++;
                // Row count is set after all rows are added, so it matches the row index that was
                // filled last plus one.
                table1.ColumnCount = 1;
                table1.RowCount = relm;
            }

        }

        /// <summary>
        /// Rebuilds the whole tree from the clicked icon's name. Example: "closa12" becomes "12" in
        /// Filterlabel, so group 12 is expanded and its icon renamed "opena12". Clicking that gives
        /// "open12", which equals no id, so every group is shown collapsed again.
        /// </summary>
        private void openadmin(object sender, EventArgs e)
        {
            // The tree is rebuilt from scratch on each click, so an expanded group collapses as
            // soon as another icon is clicked.
            table1.Controls.Clear();
            string groid = Filterlabel(((Label)sender).Name);

            TableLayoutPanel adm = fu.tables();//组成员
            adm.AutoSize = true;
            adm.ColumnCount = 3;

            //添加公司组

            adm.Controls.Add(MyAdd.Chatlabel("adma0", Properties.Resources.plusc, null), 0, 0);
            adm.Controls.Add(MyAdd.Chatlabel("admb0", Properties.Resources.alladm, null), 1, 0);
            adm.Controls.Add(MyAdd.Chatlabel("adm0", " 内部群聊", 120, 22, new MouseEventHandler(ChoiCeadm)), 2, 0);
            table1.Controls.Add(adm, 0, 0);
            int rel = 1;
            //取组数据
            DataTable orgs = Xmldata.XmlTable("organi");
            foreach (DataRow row in orgs.Rows)
            {
                if (row["id"].ToString() == groid)
                {
                    TableLayoutPanel mem = fu.tables();//组成员
                    mem.Name = "org" + row["id"].ToString();
                    mem.AutoSize = true;
                    mem.ColumnCount = 3;
                    //添加组基本内容数据
                    mem.Controls.Add(MyAdd.Chatlabel("opena" + row["id"].ToString(), Properties.Resources.miusa, new MouseEventHandler(openadmin)), 0, 0);
                    mem.Controls.Add(MyAdd.Chatlabel("names" + row["id"].ToString(), Properties.Resources.folder, new MouseEventHandler(discolor)), 1, 0);
                    mem.Controls.Add(MyAdd.Chatlabel("name" + row["id"].ToString(), " " + row["organi_position"].ToString(), 120, 22, new MouseEventHandler(discolor)), 2, 0);
                    //取操作员
                    DataTable admins = Xmldata.XmlTable("admins", "[id]<>" + Utils.myid + " and [myadm_position]=" + Filterlabel(((Label)sender).Name));
                    // One header row plus one row per operator.
                    mem.RowCount = admins.Rows.Count + 1;
                    int i = 1;
                    foreach (DataRow adms in admins.Rows)
                    {
                        mem.Controls.Add(MyAdd.Chatlabel("adma" + adms["id"].ToString(), Properties.Resources.line, null), 0, i);
                        // The last operator row gets the bottom connector image and the others the
                        // ordinary join image, so the drawn tree line ends at the last leaf.
                        if (admins.Rows.Count == i)
                        {
                            mem.Controls.Add(MyAdd.Chatlabel("admb" + adms["id"].ToString(), Properties.Resources.joinbottom, null), 1, i);
                        }
                        else
                        {
                            mem.Controls.Add(MyAdd.Chatlabel("admb" + adms["id"].ToString(), Properties.Resources.join, null), 1, i);
                        }
                        // Leaf names are "adm" plus the operator id, which ChoiCeadm strips to get
                        // the conversation key.
                        mem.Controls.Add(MyAdd.Chatlabel("adm" + adms["id"].ToString(), " " + adms["myadm_myname"].ToString(), Properties.Resources.page, 120, 22, new MouseEventHandler(ChoiCeadm)), 2, i);
                        i++;
                    }
                    //添加到TABLE
                    table1.Controls.Add(mem, 0, rel);
                    rel++;
                }
                else
                {
                    TableLayoutPanel mem = fu.tables();//组成员
                    mem.Name = "org" + row["id"].ToString();
                    mem.AutoSize = true;
                    mem.ColumnCount = 3;
                    //添加组基本内容数据
                    mem.Controls.Add(MyAdd.Chatlabel("closa" + row["id"].ToString(), Properties.Resources.plusa, new MouseEventHandler(openadmin)), 0, 0);
                    mem.Controls.Add(MyAdd.Chatlabel("names" + row["id"].ToString(), Properties.Resources.folder, new MouseEventHandler(discolor)), 1, 0);
                    mem.Controls.Add(MyAdd.Chatlabel("name" + row["id"].ToString(), " " + row["organi_position"].ToString(), 120, 22, new MouseEventHandler(discolor)), 2, 0);

                    //添加到TABLE
                    table1.Controls.Add(mem, 0, rel);
                    rel++;
                }
            }

            // Only the "closd0" icon gets here with groid "0"; its "opend0" counterpart filters to
            // "open0" and falls to the collapsed branch below.
            if (groid == "0" && !((Label)sender).Name.StartsWith("opend"))
            {
                int i = 1;
                // Comma-delimited list of senders already added, checked through Utils.InArray so
                // each sender appears once even if several records share it.
                string mblist = ",";
                DataTable users = DbSelect.Ipallchatre(Utils.myid);
                
                TableLayoutPanel mem = fu.tables();
                mem.AutoSize = true;
                mem.ColumnCount = 3;
                //添加组基本内容数据
                mem.Controls.Add(MyAdd.Chatlabel("opend0", Properties.Resources.miusd, new MouseEventHandler(openadmin)), 0, 0);
                mem.Controls.Add(MyAdd.Chatlabel("names0", Properties.Resources.alladm, new MouseEventHandler(discolor)), 1, 0);
                mem.Controls.Add(MyAdd.Chatlabel("name0", " 临时会话", 120, 22, new MouseEventHandler(discolor)), 2, 0);
                foreach (DataRow sql in users.Rows)
                {
                    if (!Utils.InArray(sql["chatre_sendout"].ToString(), mblist))
                    {
                        mem.Controls.Add(MyAdd.Chatlabel("adma" + sql["chatre_sendout"].ToString(), Properties.Resources.kongbai, null), 0, i);
                        // The bottom connector is chosen when i equals the number of records
                        // returned, not the number of distinct senders.
                        if (users.Rows.Count == i)
                        {
                            mem.Controls.Add(MyAdd.Chatlabel("admb" + sql["chatre_sendout"].ToString(), Properties.Resources.joinbottom, null), 1, i);
                        }
                        else
                        {
                            mem.Controls.Add(MyAdd.Chatlabel("admb" + sql["chatre_sendout"].ToString(), Properties.Resources.join, null), 1, i);
                        }

                        mem.Controls.Add(MyAdd.Chatlabel("adm" + sql["chatre_sendout"].ToString(), " " + sql["chatre_sendout"].ToString(), Properties.Resources.page, 120, 22, new MouseEventHandler(ChoiCeadm)), 2, i);
                        mblist += sql["chatre_sendout"].ToString() + ",";
                        i++;
                    }
                }
                // i has been incremented once per distinct sender after starting at 1, so it
                // equals header row plus sender rows.
                mem.RowCount = i;
                //添加到TABLE
                table1.Controls.Add(mem, 0, rel);
                rel++;
            }
            else
            {
                TableLayoutPanel mem = fu.tables();
                mem.AutoSize = true;
                mem.ColumnCount = 3;
                //添加组基本内容数据
                mem.Controls.Add(MyAdd.Chatlabel("closd0", Properties.Resources.plusd, new MouseEventHandler(openadmin)), 0, 0);
                mem.Controls.Add(MyAdd.Chatlabel("names0", Properties.Resources.alladm, new MouseEventHandler(discolor)), 1, 0);
                mem.Controls.Add(MyAdd.Chatlabel("name0", " 临时会话", 120, 22, new MouseEventHandler(discolor)), 2, 0);

                //添加到TABLE
                table1.Controls.Add(mem, 0, rel);
                rel++;
            }
            table1.ColumnCount = 1;
            table1.RowCount = rel;
        }

        /// <summary>
        /// Turns the leaf name back into a conversation key by removing "adm" ("adm7" gives "7",
        /// "adm0" gives "0"), shows its last page and sets the caption. Numeric keys are looked up
        /// as user names; any other key is shown as it stands as a temporary session.
        /// </summary>
        private void ChoiCeadm(object sender, EventArgs e)
        {
            mychat = ((Label)sender).Name.Replace("adm","");
            filltext(mychat, 0);

            if (mychat == "0")
            {
                label1.Text = " 企业内部群聊记录";
            }
            else if (Utils.isNumber(mychat))
            {
                label1.Text = " 与" + Strtext.username(mychat) + "的聊天记录";
            }
            else
            {
                label1.Text = " 与" + mychat + "的临时会话记录";
            }
        }

        /// <summary>
        /// Loads one page of 20 records and redraws the pager. Key "0" counts and reads all
        /// records; any other key reads the records between it and the current user. Page 0 means
        /// the last page: with 45 records botpage gives 3, so page 3 is loaded.
        /// </summary>
        public void filltext(string labname, int page)//打印内容
        {
            int relas = 0;
            // Clearing first keeps records from the previous conversation or page from staying in
            // the box.
            richTextBox1.Text = "";
            DataTable chats = new DataTable();
            if (labname == "0")
            {
                relas = DbSelect.chatrenum();
                if (page == 0)
                {
                    CurPage = botpage(relas);
                    chats = DbSelect.allchatre(botpage(relas), 20);//聊天记录NUM
                }
                else
                {
                    CurPage = page;
                    chats = DbSelect.allchatre(page, 20);//聊天记录NUM
                }
            }
            else
            {
                relas = DbSelect.chatrenum(labname, Utils.myid);
                if (page == 0)
                {
                    CurPage = botpage(relas);
                    chats = DbSelect.allchatre(labname, Utils.myid, botpage(relas), 20);
                }
                else
                {
                    CurPage = page;
                    chats = DbSelect.allchatre(labname, Utils.myid, page, 20);//聊天记录NUM
                }
            }

            Color cl;

            // Each record prints a header line (sender and time) then its content. Setting
            // SelectionColor before AppendText colours only the appended text: green for the
            // current user, blue for others, black for content.
            foreach (DataRow row in chats.Rows)
            {
                cl = Color.Green;
                if (row["chatre_sendout"].ToString() != Utils.myid.ToString())
                {
                    cl = Color.Blue;
                }
                // Numeric senders are shown by user name; other senders are printed as stored.
                if (Utils.isNumber(row["chatre_sendout"].ToString()))
                {
                    richTextBox1.SelectionColor = cl;
                    richTextBox1.AppendText(Strtext.username(row["chatre_sendout"].ToString()) + "　" + row["chatre_times"].ToString() + "\r\n");
                }
                else
                {
                    richTextBox1.SelectionColor = cl;
                    richTextBox1.AppendText(row["chatre_sendout"].ToString() + "　" + row["chatre_times"].ToString() + "\r\n");
                }
                richTextBox1.SelectionColor = Color.Black;
                richTextBox1.AppendText(row["chatre_content"].ToString() + "\r\n");
            }

            // Total pages come from the same record count, so the pager and the loaded page agree
            // on a page size of 20.
            TableLayoutPanel relp = relPage(botpage(relas), CurPage, new MouseEventHandler(link));
            panel2.Controls.Clear();
            panel2.Controls.Add(relp);
            // Left padding of 370 minus the pager width pushes the pager toward the right edge of
            // panel2.
            panel2.Padding = new Padding(370 - relp.Width, 0, 0, 0);
        }

        /// <summary>
        /// Pager labels are named with their target page number, which Utils.Maths reads back from
        /// the name; the conversation stays the one in mychat.
        /// </summary>
        private void link(object sender, EventArgs e)
        {
            filltext(mychat, Utils.Maths(((Label)sender).Name));
        }

        /// <summary>
        /// Builds first, previous, "page x of y", next and last labels in five columns. Previous
        /// and next are clamped to 1..allpage: on page 1 of 3 the names are "1", "1", "", "2", "3".
        /// The middle label has no name or handler, so it only shows text.
        /// </summary>
        public TableLayoutPanel relPage(int allpage, int page, MouseEventHandler linkevent)
        {
            int pagepv = page - 1;
            int pagenx = page + 1;
            if (pagepv < 1)
            {
                pagepv = 1;
            }
            if (pagenx > allpage)
            {
                pagenx = allpage;
            }

            TableLayoutPanel table = fu.tables();
            table.RowCount = 1;
            table.ColumnCount = 5;
            table.AutoSize = true;
            table.Controls.Add(linklabel("1", "", 23, 23, Properties.Resources.chatshou, linkevent), 0, 0);
            table.Controls.Add(linklabel(pagepv.ToString(), "", 23, 23, Properties.Resources.chatshang, linkevent), 1, 0);
            table.Controls.Add(linklabel("", "第" + page + "页/共" + allpage + "页", 100, 24, null, null), 2, 0);
            table.Controls.Add(linklabel(pagenx.ToString(), "", 23, 23, Properties.Resources.chatxia, linkevent), 3, 0);
            table.Controls.Add(linklabel(allpage.ToString(), "", 23, 23, Properties.Resources.chatwei, linkevent), 4, 0);

            return table;
        }

        /// <summary>
        /// Builds one pager label; image and click handler are attached only when given, which is
        /// how the middle text label stays inert.
        /// </summary>
        public Label linklabel(string name, string text, int width, int height, Bitmap image, MouseEventHandler myevent)
        {
            Label lab = new Label();
            lab.Name = name;
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(5, 0, 0, 0);
            lab.Padding = new Padding(0);
            if (image != null)
            {
                lab.BackgroundImage = image;
            }
            if (myevent != null)
            {
                lab.MouseClick += new MouseEventHandler(myevent);
            }
            lab.TextAlign = ContentAlignment.MiddleCenter;
            return lab;
        }

        /// <summary>
        /// Pages needed for allsize records at 20 per page, rounded up and never below 1. Examples:
        /// 40 gives 2, 41 gives 3, 0 gives 1, so an empty conversation still shows page 1 of 1.
        /// </summary>
        public int botpage(int allsize)
        {
            int rel = 0;
            //分页
            rel = allsize / 20;
            rel = allsize % 20 != 0 ? rel + 1 : rel;
            rel = rel == 0 ? 1 : rel;

            return rel;
        }

        /// <summary>
        /// Highlights the clicked group's text label and resets the others to the panel colour.
        /// Removing "s" maps both "names12" and "name12" to "name12". The temporary-session labels
        /// "names0" and "name0" are handled apart, highlighting "name0" only.
        /// </summary>
        private void discolor(object sender, EventArgs e)
        {
            if (((Label)sender).Name == "names0" || ((Label)sender).Name == "name0")
            {
                foreach (DataRow row in Xmldata.XmlTable("organi").Rows)
                {
                    this.MyAdd.ReqCon("name" + row["id"].ToString(), this.table1).BackColor = Color.FromArgb(250, 247, 255);
                }
                MyAdd.ReqCon("name0", this.table1).BackColor = Color.FromArgb(150, 159, 248);
            }
            else
            {
                MyAdd.ReqCon("name0", this.table1).BackColor = Color.FromArgb(250, 247, 255);
                foreach (DataRow row in Xmldata.XmlTable("organi").Rows)
                {
                    string laname = (((Label)sender).Name).Replace("s", "");
                    if (laname.Replace("name", "") == row["id"].ToString())
                    {
                        this.MyAdd.ReqCon(((Label)sender).Name.Replace("s", ""), this.table1).BackColor = Color.FromArgb(150, 159, 248);
                    }
                    else
                    {
                        this.MyAdd.ReqCon("name" + row["id"].ToString(), this.table1).BackColor = Color.FromArgb(250, 247, 255);
                    }
                }
            }
        }

        /// <summary>
        /// Strips "clos" and then every a, b, c and d to leave the id part of an icon name:
        /// "closa12" gives "12", "closd0" gives "0", "opena12" gives "open12". An empty name gives
        /// "0".
        /// </summary>
        private string Filterlabel(string labelname)
        {
            if (labelname != "")
            {
                StringBuilder my = new StringBuilder(labelname);
                my.Replace("clos", "");
                my.Replace("a", "");
                my.Replace("b", "");
                my.Replace("c", "");
                my.Replace("d", "");
                return my.ToString();
            }
            else { return "0"; }
        }

        /// <summary>
        /// The form has no border, so this label is its close button.
        /// </summary>
        private void butClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Swaps the close label's image on hover; outclose restores it when the pointer leaves.
        /// </summary>
        private void mclose(object sender, MouseEventArgs e)
        {
            ((Label)sender).Image = Properties.Resources.logout;
        }

        private void outclose(object sender, EventArgs e)
        {
            ((Label)sender).Image = Properties.Resources.logle;
        }
    }
}
