/*
 * Shows paged house listings for sale and for rent on the main form, and routes their toolbar and
 * row actions. allhouse and hrent store the page in Utils.Mypage, fetch the page count and up to
 * 20 rows through Dataoper, and lay each row out as labels tagged with its id; the toolbar and
 * column header are rebuilt only for page 1 or lower. The filter handlers (Hashouse, myhouse,
 * admhouse, Cihouse, Fihouse, Sthouse) write shared static Utils fields such as MyTypes and Twosel
 * and then call execution with Utils.Mypage, so those fields must be set before that call. The row
 * "修改" labels and the add button lead to modi and add, which close the current child form and open
 * an edit or add form chosen by Utils.Module.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;
 
namespace Qualevel.Soft
{
    public partial class main : Form
    {
        /// <summary>
        /// Click handler for a row's "修改" label. Utils.artid is set before the form is built, so
        /// the chosen edit form can read which record to load. The form type is chosen by
        /// Utils.Module alone. Modules 5, 6 and 30 share modicustom. For a Module value with no
        /// branch that creates a form, such as 18 or 26, CloseForm still runs but nothing new
        /// opens.
        /// </summary>
        void modi(object sender, EventArgs e)
        {
            // The current child form is closed before artid changes and a new form opens, so at
            // most one form from this handler is open at a time.
            this.CloseForm();
            // The id comes from the clicked Label's Name, passed through Utils.Maths. Rowlabel and
            // Czlabel in allhouse and hrent are given drv["id"], so the row's id has to reach that
            // Name for this to point at the right record.
            Utils.artid = Utils.Maths(((Label)sender).Name);
            if (Utils.Module == 1)
            {
                modihouse a = new modihouse();
                this.openForm(a);
            }
            else if ((Utils.Module == 2))
            {
                modihr a = new modihr();
                this.openForm(a);
            }
            else if ((Utils.Module == 3))
            {
                modirs a = new modirs();
                this.openForm(a);
            }
            else if ((Utils.Module == 4))
            {
                modirr a = new modirr();
                this.openForm(a);
            }
            else if ((Utils.Module == 5))
            {
                modicustom a = new modicustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 6))
            {
                modicustom a = new modicustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 7))
            {
                modifilmer a = new modifilmer();
                this.openForm(a);
            }
            else if ((Utils.Module == 8))
            {
                modisectio a = new modisectio();
                this.openForm(a);
            }
            else if ((Utils.Module == 9))
            {
                modiestate a = new modiestate();
                this.openForm(a);
            }
            else if ((Utils.Module == 10))
            {
                modibuilds a = new modibuilds();
                this.openForm(a);
            }
            else if ((Utils.Module == 11))
            {
                modinewsli a = new modinewsli();
                this.openForm(a);
            }
            else if ((Utils.Module == 12))
            {
                modinews a = new modinews();
                this.openForm(a);
            }
            else if ((Utils.Module == 13))
            {
                modistores a = new modistores();
                this.openForm(a);
            }
            else if ((Utils.Module == 14))
            {
                modiadmins a = new modiadmins();
                this.openForm(a);
            }
            else if ((Utils.Module == 15))
            {
                modipermis a = new modipermis();
                this.openForm(a);
            }
            else if ((Utils.Module == 16))
            {
                moditaskem a = new moditaskem();
                this.openForm(a);
            }
            else if ((Utils.Module == 17))
            {
                moditurnov a = new moditurnov();
                this.openForm(a);
            }
            else if ((Utils.Module == 19))
            {
                moditaskre a = new moditaskre();
                this.openForm(a);
            }
            else if ((Utils.Module == 20))
            {
 
            }
            else if ((Utils.Module == 21))
            {
                modisummar a = new modisummar();
                this.openForm(a);
            }
            else if ((Utils.Module == 22))
            {
                modiannoun a = new modiannoun();
                this.openForm(a);
            }
            else if ((Utils.Module == 23))
            {
                moditalent a = new moditalent();
                this.openForm(a);
            }
            else if ((Utils.Module == 24))
            {
                modilinker a = new modilinker();
                this.openForm(a);
            }
            else if ((Utils.Module == 25))
            {
                modiguests a = new modiguests();
                this.openForm(a);
            }
            else if ((Utils.Module == 27))
            {
                modicity a = new modicity();
                this.openForm(a);
            }
            else if ((Utils.Module == 28))
            {
                modiorgani a = new modiorgani();
                this.openForm(a);
            }
            else if ((Utils.Module == 29))
            {
                modiblackl a = new modiblackl();
                this.openForm(a);
            }
            else if ((Utils.Module == 30))
            {
                modicustom a = new modicustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 33))
            {
                modipositi a = new modipositi();
                this.openForm(a);
            }

        }     
        /// <summary>
        /// Opens the add form for the current Utils.Module, after closing the current child form.
        /// Unlike modi, it sets no artid, because a new record has no id yet. Modules 5, 6 and 30
        /// share addcustom. Module 25 has an edit form in modi but no branch here, so for it, and
        /// for any other unmatched value, only CloseForm runs.
        /// </summary>
        void add(object sender, EventArgs e)
        {
            this.CloseForm();
            if (Utils.Module == 1)
            {
                addhouse a = new addhouse();
                this.openForm(a);
            }
            else if ((Utils.Module == 2))
            {
                addhr a = new addhr();
                this.openForm(a);
            }
            else if ((Utils.Module == 3))
            {
                addrs a = new addrs();
                this.openForm(a);
            }
            else if ((Utils.Module == 4))
            {
                addrr a = new addrr();
                this.openForm(a);
            }
            else if ((Utils.Module == 5))
            {
                addcustom a = new addcustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 6))
            {
                addcustom a = new addcustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 7))
            {
                addfilmer a = new addfilmer();
                this.openForm(a);
            }
            else if ((Utils.Module == 8))
            {
                addsectio a = new addsectio();
                this.openForm(a);
            }
            else if ((Utils.Module == 9))
            {
                addestate a = new addestate();
                this.openForm(a);
            }
            else if ((Utils.Module == 10))
            {
                addbuilds a = new addbuilds();
                this.openForm(a);
            }
            else if ((Utils.Module == 11))
            {
                addnewsli a = new addnewsli();
                this.openForm(a);
            }
            else if ((Utils.Module == 12))
            {
                addnews a = new addnews();
                this.openForm(a);
            }
            else if ((Utils.Module == 13))
            {
                addstores a = new addstores();
                this.openForm(a);
            }
            else if ((Utils.Module == 14))
            {
                addadmins a = new addadmins();
                this.openForm(a);
            }
            else if ((Utils.Module == 15))
            {
                addpermis a = new addpermis();
                this.openForm(a);
            }
            else if ((Utils.Module == 16))
            {
                addtaskem a = new addtaskem();
                this.openForm(a);
            }
            else if ((Utils.Module == 17))
            {
                addturnov a = new addturnov();
                this.openForm(a);
            }
            else if ((Utils.Module == 19))
            {
                addtaskre a = new addtaskre();
                this.openForm(a);
            }
            else if ((Utils.Module == 20))
            {
 
            }
            else if ((Utils.Module == 21))
            {
                addsummar a = new addsummar();
                this.openForm(a);
            }
            else if ((Utils.Module == 22))
            {
                addannoun a = new addannoun();
                this.openForm(a);
            }
            else if ((Utils.Module == 23))
            {
                addtalent a = new addtalent();
                this.openForm(a);
            }
            else if ((Utils.Module == 24))
            {
                addlinker a = new addlinker();
                this.openForm(a);
            }
            else if ((Utils.Module == 27))
            {
                addcity a = new addcity();
                this.openForm(a);
            }
            else if ((Utils.Module == 28))
            {
                addorgani a = new addorgani();
                this.openForm(a);
            }
            else if ((Utils.Module == 29))
            {
                addblackl a = new addblackl();
                this.openForm(a);
            }
            else if ((Utils.Module == 30))
            {
                addcustom a = new addcustom();
                this.openForm(a);
            }
            else if ((Utils.Module == 33))
            {
                addpositi a = new addpositi();
                this.openForm(a);
            }
        }
        /// <summary>
        /// Filters the listing by state. The number is read from the menu item's Name through
        /// Utils.Maths. Value 12 needs strperm.houhas, 11 needs strperm.housus, and 9 needs both.
        /// When a check fails, a message is shown and the method returns before any Utils field
        /// changes.
        /// </summary>
        void Hashouse(object sender, EventArgs e)
        {
            if (Struser.strperm.houhas == false && Utils.Maths(((ToolStripMenuItem)sender).Name) == 12)
            {
                MessageBox.Show("您的权限不足！");
                return;
            }
            if (Struser.strperm.housus == false && Utils.Maths(((ToolStripMenuItem)sender).Name) == 11)
            {
                MessageBox.Show("您的权限不足！");
                return;
            }
            // This check only blocks value 9. With housus true and houhas false, value 11 passes,
            // but value 9 is refused here.
            if (!(Struser.strperm.housus == true &&Struser.strperm.houhas ==true ))
            {
                if (Utils.Maths(((ToolStripMenuItem)sender).Name) == 9)
                {
                    MessageBox.Show("您的权限不足！");
                    return;
                }
            }
            // Twosel is reset to 0, so a previous owner, city, area or store selection is dropped
            // when filtering by state. The same number is written to both cstate and MyTypes.
            Utils.Twosel = 0;
            Utils.cstate = Utils.Maths(((ToolStripMenuItem)sender).Name);
            Utils.MyTypes = Utils.Maths(((ToolStripMenuItem)sender).Name);
            // Re-runs the listing with the stored current page rather than page 1. Whether the
            // toolbar is rebuilt therefore depends on Utils.Mypage.
            this.execution(Utils.Mypage);
        }
        /// <summary>
        /// Click on the main "我的…" button. It uses MyTypes 2 with Twosel set to the logged-in
        /// user's Utils.myid. admhouse uses the same mode with a number taken from a menu item's
        /// Name.
        /// </summary>
        void myhouse(Object sender , EventArgs e)
        {
            Utils.MyTypes = 2;
            Utils.Twosel = Utils.myid;
            this.execution(Utils.Mypage);
        }
        /// <summary>
        /// Dropdown item under the "我的…" button, built by TM.AddTsItem(9, admhouse). Twosel comes
        /// from Utils.Maths of the item's Name instead of Utils.myid.
        /// </summary>
        void admhouse(Object sender , EventArgs e)
        {
            Utils.MyTypes = 2;
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            this.execution(Utils.Mypage);
        }

        /// <summary>
        /// City filter, MyTypes 3. The same Name-derived number is stored both in Utils.cityer and
        /// in Twosel, so anything else that reads cityer sees the selected city too.
        /// </summary>
        void Cihouse(Object sender , EventArgs e)
        {
            Utils.MyTypes = 3;
            Utils.cityer = Utils.Maths(((ToolStripMenuItem)sender).Name);
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            this.execution(Utils.Mypage);
        }



        /// <summary>
        /// Area filter, MyTypes 4. It stores the number in Utils.filmer and in Twosel, following
        /// the same pattern as Cihouse.
        /// </summary>
        void Fihouse(Object sender , EventArgs e)
        {
            Utils.MyTypes = 4;
            Utils.filmer = Utils.Maths(((ToolStripMenuItem)sender).Name);
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            this.execution(Utils.Mypage);
        }

        /// <summary>
        /// Store filter, MyTypes 5. It stores the number in Utils.stores and in Twosel, following
        /// the same pattern as Cihouse.
        /// </summary>
        void Sthouse(Object sender , EventArgs e)
        {
            Utils.MyTypes = 5;
            Utils.stores = Utils.Maths(((ToolStripMenuItem)sender).Name);
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            this.execution(Utils.Mypage);
        }

        /// <summary>
        /// Builds one page of the for-sale listing. types and listid go unchanged to both
        /// Dataoper.TableNumber and Dataoper.AllTable, so the count and the rows use the same
        /// filter. The page size is the literal 20 in the AllTable call.
        /// </summary>
        public void allhouse(int types, int listid, int page)
        {
            // The page is stored first, so the filter handlers above can later re-run execution on
            // the same page.
            Utils.Mypage = page;
            int allpage = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);     
            // The heights are reset and the row and pager panels are cleared before the toolbar
            // block. hrent does the same clearing after its toolbar block instead.
            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel3.Controls.Clear(); 
            // The toolbar and column header are rebuilt only for page 1 or lower. Later pages
            // reuse the ones already on screen, so a change made here shows only after returning
            // to page 1.
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                // Eight slots hold every item placed in the array: two buttons, a dropdown button,
                // a separator and four filter dropdowns. Adding an item means enlarging this
                // array.
                ToolStripItem[] item = new ToolStripItem[8];                   
                item[0] = TM.AddTsButton("", "住房出售录入", 40, 40, 7, Soft.Properties.Resources.hlr, add);
                item[1] = TM.AddTsButton("", "搜索出售住房", 40, 40, 7, Soft.Properties.Resources.cx, seachfrm);
                item[2] = TM.AddTssButton("", "我的出售住房", 50, 40, 7,true,Soft.Properties.Resources.gr,
                TM.AddTsItem(9,admhouse),myhouse);
                item[3] = TM.AddTss(7,true);
                // The state dropdown passes 1 as the first argument of TM.AddTsItem, while hrent
                // passes 2. Hashouse then checks the numbers 9, 11 and 12 taken from the item
                // Names.
                item[4] = TM.AddTssButton("", "以住房状态查看", 50, 40, 7,true,Soft.Properties.Resources.md,
                TM.AddTsItem(1, Hashouse));
                // The boolean argument for the city, area and store buttons comes from
                // Strtext.isbool applied to an Xmldata.XmlNumber count. For cities the count uses
                // the filter "[city_list]>0", and for areas and stores an empty filter.
                item[5] = TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("cityes", "[city_list]>0")), 
                Soft.Properties.Resources.cs, TM.AddTsItem(6, Cihouse));
                item[6] = TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("filmer","")), 
                Soft.Properties.Resources.pq, TM.AddTsItem(7, Fihouse));
                item[7] = TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("stores","")), 
                Soft.Properties.Resources.zl, TM.AddTsItem(8, Sthouse));
                tableLayoutPanel4.Controls.Add(TM.AddItem(Soft.Properties.Resources.tool, item), 0, 0);
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel p1 = fu.AddTable();
                // The header has 11 columns, but the row table has 12. The 73-wide "操作" header
                // sits above the two 35-wide "修改" and "删除" cells, which together take 70.
                p1.ColumnCount = 11;
                p1.Controls.Add(fu.Addlabels("最后跟进", 60, 25), 0, 0);
                p1.Controls.Add(fu.Addlabels("编号", 70, 25), 1, 0);
                p1.Controls.Add(fu.Addlabels("小区", 102, 25), 2, 0);
                p1.Controls.Add(fu.Addlabels("楼层", 65, 25), 3, 0);
                p1.Controls.Add(fu.Addlabels("面积", 55, 25), 4, 0);
                p1.Controls.Add(fu.Addlabels("售价", 90, 25), 5, 0);
                p1.Controls.Add(fu.Addlabels("户型", 75, 25), 6, 0);
                p1.Controls.Add(fu.Addlabels("装修", 65, 25), 7, 0);
                p1.Controls.Add(fu.Addlabels("产权", 65, 25), 8, 0);
                p1.Controls.Add(fu.Addlabels("归属", 65, 25), 9, 0);
                p1.Controls.Add(fu.Addlabels("操作", 73, 25), 10, 0);
                tableLayoutPanel2.Controls.Add(p1, 0, 0);
            }
            // The list panel is sized to the fetched rows, 23 per row plus 2. For example, 20 rows
            // gives 462, and an empty page gives 2.
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            // i is incremented before use, so data rows go in rows 1 to n of p and row 0 stays
            // empty.
            int i = 0;
            TableLayoutPanel p = fu.AddTable();    
            p.ColumnCount = 12;
            Color br;
            foreach (DataRow drv in dt.Rows)
            {
                i++;
                // A row turns red only when hscored is positive and the days since house_reftimes,
                // as returned by Utils.StrDiffDay, exceed it. For example, with hscored 30, a row
                // 31 days old is red and one 30 days old is black. A value of 0 or less turns the
                // highlight off.
                if (Struser.Config.hscored > 0 && Utils.StrDiffDay(drv["house_reftimes"].ToString()) > Struser.Config.hscored)
                {
                    br = Color.Red;
                }
                else
                {
                    br = Color.Black;
                }
                // Each cell is given the row id, so a click anywhere in the row carries the same
                // id.
                p.Controls.Add(fu.Rowlabel(Utils.GetBriDate(drv["house_reftimes"].ToString()), drv["id"].ToString(), 60, 22,br), 0, i);
                p.Controls.Add(fu.Rowlabel(drv["house_thisno"].ToString(), drv["id"].ToString(), 70, 22, br), 1, i);
                // The estate column shows the name from Strtext.estatestr for the numeric
                // house_esid, not the raw id.
                p.Controls.Add(fu.Rowlabel(Strtext.estatestr(Utils.Maths(drv["house_esid"].ToString())), drv["id"].ToString(), 102, 22, br), 2, i);
                p.Controls.Add(fu.Rowlabel(drv["house_floor"].ToString() + "楼/" + drv["house_allfloor"].ToString() + "层", drv["id"].ToString(), 65, 22, br), 3, i);
                p.Controls.Add(fu.Rowlabel(Utils.housestr(drv["house_area"].ToString()) + "㎡", drv["id"].ToString(), 55, 22, br), 4, i);
                // The price text is Utils.housestr of house_price followed directly by the
                // house_pricetype text, with no separator.
                p.Controls.Add(fu.Rowlabel(Utils.housestr(drv["house_price"].ToString()) + drv["house_pricetype"].ToString(), drv["id"].ToString(), 90, 22, br), 5, i);
                p.Controls.Add(fu.Rowlabel(drv["house_spartroom"].ToString() + "室" + drv["house_sparthall"].ToString() + "厅" + drv["house_bath"].ToString() + "卫", drv["id"].ToString(), 75, 22, br), 6, i);
                p.Controls.Add(fu.Rowlabel(drv["house_decor"].ToString(), drv["id"].ToString(), 65, 22, br), 7, i);
                p.Controls.Add(fu.Rowlabel(drv["house_propertype"].ToString(), drv["id"].ToString(), 65, 22, br), 8, i);
                p.Controls.Add(fu.Rowlabel(Strtext.username(drv["house_userid"].ToString()), drv["id"].ToString(), 65, 22, br), 9, i);
                // Only the action labels get handlers. "修改" goes to modi, and "删除" to del, with
                // the row id.
                p.Controls.Add(fu.Czlabel("修改", drv["id"].ToString(), 35, 22, modi), 10, i);
                p.Controls.Add(fu.Czlabel("删除", drv["id"].ToString(), 35, 22, del), 11, i);
            }
            tableLayoutPanel1.Controls.Add(p, 0, 0);
            // The pager is given the page count and an offset of rows × 23 + 131. For example, 20
            // rows gives 591, and 0 rows gives 131.
            fu.AddPage(allpage, dt.Rows.Count * 23 + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }
        /// <summary>
        /// Builds one page of the rental listing in the same way as allhouse. The differences are
        /// the button texts, the "租金" and "类型" headers, the number 2 passed to the state dropdown's
        /// TM.AddTsItem, and the use of Struser.Config.hrcored as the stale threshold.
        /// </summary>
        public void hrent(int types, int listid, int page)
        {
            Utils.Mypage = page;
            int allpage = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);            
            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] item = new ToolStripItem[8];
                // Reaches the shared add handler. Which add form opens still depends on
                // Utils.Module, not on this button.
                item[0] = TM.AddTsButton("", "住房出租录入", 40, 40, 7, Soft.Properties.Resources.hlr, add);
                item[1] = TM.AddTsButton("", "搜索出租住房", 40, 40, 7, Soft.Properties.Resources.cx, seachfrm);
                item[2] = TM.AddTssButton("", "我的出租住房", 50, 40, 7, true, Soft.Properties.Resources.gr,
                TM.AddTsItem(9, admhouse), myhouse);
                item[3] = TM.AddTss(7, true);
                item[4] = TM.AddTssButton("", "以住房状态查看", 50, 40, 7,true,Soft.Properties.Resources.md,
                TM.AddTsItem(2, Hashouse));
                item[5] = TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("cityes", "[city_list]>0")),
                Soft.Properties.Resources.cs, TM.AddTsItem(6, Cihouse));
                item[6] = TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("filmer","")), 
                Soft.Properties.Resources.pq, TM.AddTsItem(7, Fihouse));
                item[7] = TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("stores","")), 
                Soft.Properties.Resources.zl, TM.AddTsItem(8, Sthouse));
                tableLayoutPanel4.Controls.Add(TM.AddItem(Soft.Properties.Resources.tool, item), 0, 0);
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel p1 = fu.AddTable();
                p1.ColumnCount = 11;
                p1.Controls.Add(fu.Addlabels("最后跟进", 60, 25), 0, 0);
                p1.Controls.Add(fu.Addlabels("编号", 70, 25), 1, 0);
                p1.Controls.Add(fu.Addlabels("小区", 102, 25), 2, 0);
                p1.Controls.Add(fu.Addlabels("楼层", 65, 25), 3, 0);
                p1.Controls.Add(fu.Addlabels("面积", 55, 25), 4, 0);
                p1.Controls.Add(fu.Addlabels("租金", 90, 25), 5, 0);
                p1.Controls.Add(fu.Addlabels("户型", 75, 25), 6, 0);
                p1.Controls.Add(fu.Addlabels("装修", 65, 25), 7, 0);
                p1.Controls.Add(fu.Addlabels("类型", 65, 25), 8, 0);
                p1.Controls.Add(fu.Addlabels("归属", 65, 25), 9, 0);
                p1.Controls.Add(fu.Addlabels("操作", 73, 25), 10, 0);
                tableLayoutPanel2.Controls.Add(p1, 0, 0);
            }
            // Here the row and pager panels are cleared after the toolbar block. The cleared
            // panels are the same as in allhouse, so the result on screen does not depend on this
            // order.
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel3.Controls.Clear();
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            int i = 0;
            TableLayoutPanel p = fu.AddTable();
            p.ColumnCount = 12;
            Color br;
            foreach (DataRow drv in dt.Rows)
            {
                i++;
                // Rentals use their own threshold, hrcored, with the same rules as allhouse. A
                // value of 0 or less turns the red highlight off, and the day count must be
                // strictly greater than the threshold.
                if (Struser.Config.hrcored > 0 && Utils.StrDiffDay(drv["house_reftimes"].ToString()) > Struser.Config.hrcored)
                {
                    br = Color.Red;
                }
                else
                {
                    br = Color.Black;
                }
                p.Controls.Add(fu.Rowlabel(Utils.GetBriDate(drv["house_reftimes"].ToString()), drv["id"].ToString(),60,22,br), 0, i); 
                p.Controls.Add(fu.Rowlabel(drv["house_thisno"].ToString(), drv["id"].ToString(),70,22,br), 1, i);
                p.Controls.Add(fu.Rowlabel(Strtext.estatestr(Utils.Maths(drv["house_esid"].ToString())), drv["id"].ToString(),102,22,br), 2, i);
                p.Controls.Add(fu.Rowlabel(drv["house_floor"].ToString()+"楼/"+drv["house_allfloor"].ToString()+"层", drv["id"].ToString(),65,22,br), 3, i);
                p.Controls.Add(fu.Rowlabel(Utils.housestr(drv["house_area"].ToString())+"㎡", drv["id"].ToString(), 55, 22,br), 4, i);
                p.Controls.Add(fu.Rowlabel(Utils.housestr(drv["house_price"].ToString()) + drv["house_pricetype"].ToString(), drv["id"].ToString(), 90, 22, br), 5, i);
                p.Controls.Add(fu.Rowlabel(drv["house_spartroom"].ToString() + "室" + drv["house_sparthall"].ToString() + "厅" + drv["house_bath"].ToString() + "卫", drv["id"].ToString(), 75, 22, br), 6, i);
                p.Controls.Add(fu.Rowlabel(drv["house_decor"].ToString(), drv["id"].ToString(), 65, 22, br), 7, i);
                p.Controls.Add(fu.Rowlabel(drv["house_propertype"].ToString(), drv["id"].ToString(), 65, 22, br), 8, i);
                p.Controls.Add(fu.Rowlabel(Strtext.username(drv["house_userid"].ToString()), drv["id"].ToString(), 65, 22, br), 9, i);
                p.Controls.Add(fu.Czlabel("修改", drv["id"].ToString(), 35, 22, modi), 10, i);
                p.Controls.Add(fu.Czlabel("删除", drv["id"].ToString(), 35, 22, del), 11, i);
            }
            tableLayoutPanel1.Controls.Add(p, 0, 0);
            // Same pager call as allhouse. The offset depends only on the fetched row count, so a
            // short last page moves the pager up.
            fu.AddPage(allpage, dt.Rows.Count * 23 + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }        
    }
}
