/*
 * Builds the paged list screens for commercial property for sale and for rent, for districts and
 * for road sections, plus the click handlers that open a related list from a count cell. Each list
 * method stores the page in Utils.Mypage and asks Dataoper for the total count and one 20-row page
 * under Utils.Module. It then fills tableLayoutPanel4 with the toolbar, tableLayoutPanel2 with the
 * column header, tableLayoutPanel1 with the rows and tableLayoutPanel3 with the pager. The toolbar
 * and header are rebuilt only when page is 1 or less, so later pages rely on what the first call
 * left in those panels. The handlers pass state through Utils.Module, Utils.MyTypes and
 * Utils.Twosel, and must set them before calling execution(1) or build.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft.Properties;
using Microsoft.Win32;
using Qualevel.MyForm;
using mshtml;
using System.Timers;
namespace Qualevel.Soft
{
    public partial class main : Form
    {
        /// <summary>
        /// 出售商业列表
        /// </summary>
        /// <param name="types"></param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void rsale(int types, int listid, int page)
        {
            // The page number is stored globally so that other handlers can redraw the same page
            // later through execution(Utils.Mypage).
            Utils.Mypage = page;//用于保存页数
            // Total of matching records over all pages; only fu.AddPage uses it, while dt holds
            // just the requested page of 20.
            int i = Dataoper.TableNumber(Utils.Module, types, listid);//总共的数
            // With a page size of 20, a full page gives a table height of 20 * 23 + 2 = 462 pixels
            // further down.
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            // This default of 29 * 16 = 464 pixels is overwritten by the row-based height below,
            // so it only holds while the toolbar and header are rebuilt.
            tableLayoutPanel1.Height = 29 * 16;//重设表格高度
            // The pager panel is reset to a fixed 27 pixels before fu.AddPage fills it.
            tableLayoutPanel3.Height = 27;//重设翻页高度
            //开始标签菜单
            if (page <= 1)
            {
                // Clearing first stops a second toolbar from piling up next to one left by an
                // earlier list; because it runs only on the first page, paging keeps the existing
                // toolbar and its handlers.
                tableLayoutPanel4.Controls.Clear();
                // The add, search and "my" buttons are passed true or have no flag, while the
                // city, district and store views take their enabled flag from Strtext.isbool
                // applied to a count from Xmldata.XmlNumber. Whether those views can be used
                // therefore depends on what the matching tables hold. The state view passes item
                // group 1 to TM.AddTsItem.
                ToolStripItem[] ttk = { TM.AddTsButton("", "商业出售录入", 40, 40, 7, Properties.Resources.hlr, add), 
                                                                                                                    TM.AddTsButton("", "搜索出售商业", 40, 40, 7, Properties.Resources.cx, seachfrm),
                                                                                                                    TM.AddTssButton("", "我的出售商业", 50, 40, 7, true, Properties.Resources.gr, TM.AddTsItem(9, admhouse), myhouse),
                                                                                                                    TM.AddTss(7,true),
                                                                                                                    TM.AddTssButton("", "以住房状态查看", 50, 40, 7, true, Resources.md, TM.AddTsItem(1, Hashouse),null),
                                                                                                                    TM.AddTssButton("","以所在城市查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("cityes","[city_list]>0")),Resources.cs,TM.AddTsItem(6,Cihouse),null),
                                                                                                                    TM.AddTssButton("","以所在片区查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("filmer","")),Resources.pq,TM.AddTsItem(7,Fihouse),null),
                                                                                                                    TM.AddTssButton("","以所在门店查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("stores","")),Resources.zl,TM.AddTsItem(8,Sthouse),null)};
                // The whole toolbar goes into cell (0,0) of tableLayoutPanel4 as one item built by
                // TM.AddItem.
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, ttk), 0, 0);
                //结束标签菜单

                //开始第二行
                tableLayoutPanel2.Controls.Clear();//清除所有,以便查看其他表所用。
                // The header is a separate 11-column table. Its widths add up to 785 pixels
                // against 782 for the 12 body cells, because the 73-pixel 操作 header spans both
                // 35-pixel edit and delete cells.
                TableLayoutPanel tp = fu.AddTable();
                tp.ColumnCount = 11;
                tp.Controls.Add(fu.Addlabels("最后跟进", 60, 25), 0, 0);
                tp.Controls.Add(fu.Addlabels("编号", 70, 25), 1, 0);
                tp.Controls.Add(fu.Addlabels("地段", 102, 25), 2, 0);
                tp.Controls.Add(fu.Addlabels("楼层", 65, 25), 3, 0);
                tp.Controls.Add(fu.Addlabels("面积", 55, 25), 4, 0);
                tp.Controls.Add(fu.Addlabels("售价", 90, 25), 5, 0);
                tp.Controls.Add(fu.Addlabels("现状", 55, 25), 6, 0);
                tp.Controls.Add(fu.Addlabels("产权", 65, 25), 7, 0);
                tp.Controls.Add(fu.Addlabels("类型", 85, 25), 8, 0);
                tp.Controls.Add(fu.Addlabels("归属", 65, 25), 9, 0);
                tp.Controls.Add(fu.Addlabels("操作", 73, 25), 10, 0);
                tableLayoutPanel2.Controls.Add(tp, 0, 0);
                //结束第二行
            }
            // The row panel is cleared on every page, unlike the header, so a new page replaces
            // the old rows instead of adding to them.
            tableLayoutPanel1.Controls.Clear();//清除所有,以便查看其他表所用。
            
            // The height follows the real row count: 20 rows give 462 pixels, 7 rows give 163, and
            // an empty page leaves only the 2-pixel base.
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            // n is incremented before each row is added, so data rows land in rows 1 through the
            // row count of ta and row 0 stays empty.
            int n = 0;
            TableLayoutPanel ta = fu.AddTable();
            ta.ColumnCount = 12;
            foreach (DataRow dr in dt.Rows)
            {
                n = n + 1;
                Color redc;
                // A row turns red only when rscored is positive and the days since retail_reftimes
                // exceed it. With rscored = 15, a record last followed up 20 days ago is red and
                // one at 15 days stays black. Setting rscored to 0 turns the check off.
                if (Struser.Config.rscored > 0 && Utils.StrDiffDay(dr["retail_reftimes"].ToString()) > Struser.Config.rscored) { redc = Color.Red; } else { redc = Color.Black; }

                // Each cell gets the record id along with its text and colour, so every cell of
                // the row carries the same key.
                ta.Controls.Add(fu.Rowlabel(Utils.GetBriDate(dr["retail_reftimes"].ToString()), dr["id"].ToString(), 60, 22, redc), 0, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_thisno"].ToString(), dr["id"].ToString(), 70, 22, redc), 1, n);
                // retail_esid is made numeric by Utils.Maths and then turned into display text by
                // Strtext.estatestr.
                ta.Controls.Add(fu.Rowlabel(Strtext.estatestr(Utils.Maths(dr["retail_esid"].ToString())), dr["id"].ToString(), 102, 22, redc), 2, n);
                // Floor shows the current floor over the total, so 3 and 12 become "3楼/12层".
                ta.Controls.Add(fu.Rowlabel(dr["retail_floor"].ToString() + "楼/" + dr["retail_allfloor"].ToString() + "层", dr["id"].ToString(), 65, 22, redc), 3, n);
                ta.Controls.Add(fu.Rowlabel(Utils.housestr(dr["retail_area"].ToString()) + "㎡", dr["id"].ToString(), 55, 22, redc), 4, n);
                // The price is formatted by Utils.housestr and followed by the raw
                // retail_pricetype text.
                ta.Controls.Add(fu.Rowlabel(Utils.housestr(dr["retail_price"].ToString()) + dr["retail_pricetype"].ToString(), dr["id"].ToString(), 90, 22, redc), 5, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_status"].ToString(), dr["id"].ToString(), 55, 22, redc), 6, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_propertype"].ToString(), dr["id"].ToString(), 65, 22, redc), 7, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_commer"].ToString(), dr["id"].ToString(), 85, 22, redc), 8, n);
                // The owner column gets a user name from retail_userid through Strtext.username.
                ta.Controls.Add(fu.Rowlabel(Strtext.username(dr["retail_userid"].ToString()), dr["id"].ToString(), 65, 22, redc), 9, n);
                // The edit and delete cells hook up the modi and del handlers with the row id;
                // they are the two 35-pixel cells under the single 操作 header.
                ta.Controls.Add(fu.Czlabel("修改", dr["id"].ToString(), 35, 22, modi), 10, n);
                ta.Controls.Add(fu.Czlabel("删除", dr["id"].ToString(), 35, 22, del), 11, n);
            }
            // The body table is added only after all rows are built, so tableLayoutPanel1 gets
            // exactly one new child per call.
            tableLayoutPanel1.Controls.Add(ta, 0, 0);
            // fu.AddPage receives the total count i and a figure of row count * 23 + 131, which is
            // 20 * 23 + 131 = 591 on a full page. It also receives the pager panel and the link
            // and ComLink handlers.
            fu.AddPage(i, dt.Rows.Count * 23 + 131, tableLayoutPanel3, link, ComLink);//翻页标签
        }
        /// <summary>
        /// 出租商业列表
        /// </summary>
        /// <param name="types"></param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void rrent(int types, int listid, int page)
        {
            // Stored so the rent list can be redrawn at the same page later, as with the sale
            // list.
            Utils.Mypage = page;//用于保存页数
            int i = Dataoper.TableNumber(Utils.Module, types, listid);//总共的数
            // Counting and 20-row paging are the same as in the sale list and are chosen by the
            // current Utils.Module.
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            tableLayoutPanel1.Height = 29 * 16;//重设表格高度
            tableLayoutPanel3.Height = 27;//重设翻页高度
            //开始标签菜单
            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();

                // The layout matches the sale toolbar, except that the state view passes item
                // group 2 to TM.AddTsItem instead of 1, and the captions name rentals.
                ToolStripItem[] ttk = { TM.AddTsButton("", "商业出租录入", 40, 40, 7, Properties.Resources.hlr, add), 
                                                                                                                        TM.AddTsButton("", "搜索出租商业", 40, 40, 7, Properties.Resources.cx, seachfrm),
                                                                                                                        TM.AddTssButton("", "我的出租商业", 50, 40, 7, true, Properties.Resources.gr, TM.AddTsItem(9, admhouse), myhouse),
                                                                                                                        TM.AddTss(7,true),
                                                                                                                        TM.AddTssButton("", "以商业状态查看", 50, 40, 7, true, Resources.md, TM.AddTsItem(2, Hashouse),null),
                                                                                                                        TM.AddTssButton("","以所在城市查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("cityes","[city_list]>0")),Resources.cs,TM.AddTsItem(6,Cihouse),null),
                                                                                                                        TM.AddTssButton("","以所在片区查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("filmer","")),Resources.pq,TM.AddTsItem(7,Fihouse),null),
                                                                                                                        TM.AddTssButton("","以所在门店查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("stores","")),Resources.zl,TM.AddTsItem(8,Sthouse),null)};
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, ttk), 0, 0);
                //结束标签菜单

                //开始第二行
                tableLayoutPanel2.Controls.Clear();//清除所有,以便查看其他表所用。
                TableLayoutPanel tp = fu.AddTable();
                tp.ColumnCount = 11;
                tp.Controls.Add(fu.Addlabels("最后跟进", 60, 25), 0, 0);
                tp.Controls.Add(fu.Addlabels("编号", 70, 25), 1, 0);
                tp.Controls.Add(fu.Addlabels("小区", 102, 25), 2, 0);
                tp.Controls.Add(fu.Addlabels("楼层", 65, 25), 3, 0);
                tp.Controls.Add(fu.Addlabels("面积", 55, 25), 4, 0);
                tp.Controls.Add(fu.Addlabels("售价", 90, 25), 5, 0);
                tp.Controls.Add(fu.Addlabels("现状", 55, 25), 6, 0);
                tp.Controls.Add(fu.Addlabels("产权", 65, 25), 7, 0);
                // The ninth column holds the transfer fee from retail_rentmoney where the sale
                // list shows retail_commer.
                tp.Controls.Add(fu.Addlabels("转让费", 85, 25), 8, 0);
                tp.Controls.Add(fu.Addlabels("归属", 65, 25), 9, 0);
                tp.Controls.Add(fu.Addlabels("操作", 73, 25), 10, 0);
                tableLayoutPanel2.Controls.Add(tp, 0, 0);
                //结束第二行
            }
            tableLayoutPanel1.Controls.Clear();//清除所有,以便查看其他表所用。
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            int n = 0;
            TableLayoutPanel ta = fu.AddTable();
            ta.ColumnCount = 12;
            foreach (DataRow dr in dt.Rows)
            {
                n = n + 1;
                Color redc;
                // The red rule is the same as in the sale list but uses rrcored, so sale and rent
                // records can have separate follow-up limits; 0 again turns it off.
                if (Struser.Config.rrcored > 0 && Utils.StrDiffDay(dr["retail_reftimes"].ToString()) > Struser.Config.rrcored) { redc = Color.Red; } else { redc = Color.Black; }

                ta.Controls.Add(fu.Rowlabel(Utils.GetBriDate(dr["retail_reftimes"].ToString()), dr["id"].ToString(), 60, 22, redc), 0, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_thisno"].ToString(), dr["id"].ToString(), 70, 22, redc), 1, n);
                ta.Controls.Add(fu.Rowlabel(Strtext.estatestr(Utils.Maths(dr["retail_esid"].ToString())), dr["id"].ToString(), 102, 22, redc), 2, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_floor"].ToString() + "楼/" + dr["retail_allfloor"].ToString() + "层", dr["id"].ToString(), 65, 22, redc), 3, n);
                ta.Controls.Add(fu.Rowlabel(Utils.housestr(dr["retail_area"].ToString()) + "㎡", dr["id"].ToString(), 55, 22, redc), 4, n);
                ta.Controls.Add(fu.Rowlabel(Utils.housestr(dr["retail_price"].ToString()) + dr["retail_pricetype"].ToString(), dr["id"].ToString(), 90, 22, redc), 5, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_status"].ToString(), dr["id"].ToString(), 55, 22, redc), 6, n);
                ta.Controls.Add(fu.Rowlabel(dr["retail_propertype"].ToString(), dr["id"].ToString(), 65, 22, redc), 7, n);
                // The fee is housestr of retail_rentmoney followed by 元.
                ta.Controls.Add(fu.Rowlabel(Utils.housestr(dr["retail_rentmoney"].ToString()) + "元", dr["id"].ToString(), 85, 22, redc), 8, n);
                ta.Controls.Add(fu.Rowlabel(Strtext.username(dr["retail_userid"].ToString()), dr["id"].ToString(), 65, 22, redc), 9, n);
                ta.Controls.Add(fu.Czlabel("修改", dr["id"].ToString(), 35, 22, modi), 10, n);
                ta.Controls.Add(fu.Czlabel("删除", dr["id"].ToString(), 35, 22, del), 11, n);
            }
            tableLayoutPanel1.Controls.Add(ta, 0, 0);
            // Paging arguments follow the same arithmetic as the sale list: 591 for a full page of
            // 20 and 131 for an empty page.
            fu.AddPage(i, dt.Rows.Count * 23 + 131, tableLayoutPanel3, link, ComLink);//翻页标签
        }
        /// <summary>
        /// 片区路段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fiinsec(object sender, EventArgs e)
        {
            // Opens the road sections of a district with Module 8 and type 4. Twosel is parsed
            // from the clicked label's Name by Utils.Maths, so that Name has to carry the district
            // id.
            Utils.Module = 8; Utils.MyTypes = 4; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
        /// <summary>
        /// 片区门店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fiinst(object sender, EventArgs e)
        {
            // Only the store drill-down checks a permission. Without Struser.strperm.stores it
            // shows a message and leaves Module, MyTypes and Twosel unchanged.
            if (Struser.strperm.stores)
            {
                Utils.Module = 13; Utils.MyTypes = 4; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
            }
            else { MessageBox.Show("权限不足!"); }
        }
        /// <summary>
        /// 片区小区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fiines(object sender, EventArgs e)
        {
            // Estates of the district: Module 9 with type 4, the same module seines uses with type
            // 6.
            Utils.Module = 9; Utils.MyTypes = 4; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
        /// <summary>
        /// 片区房源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fiinho(object sender, EventArgs e)
        {
            // Houses of the district: Module 1 with type 4. seinho and Esinho reach the same
            // module with types 6 and 7.
            Utils.Module = 1; Utils.MyTypes = 4; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
        /// <summary>
        /// 片区列表
        /// </summary>
        /// <param name="types"></param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void filmer(int types, int listid, int page)
        {
            Utils.Mypage = page;//用于保存页数
            int i = Dataoper.TableNumber(Utils.Module, types, listid);//总共的数
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            tableLayoutPanel1.Height = 29 * 16;//重设表格高度
            tableLayoutPanel3.Height = 27;//重设翻页高度
            //开始标签菜单
            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // The district toolbar has only the add button and the city view, with no search,
                // "my" or state views.
                ToolStripItem[] ttk = { TM.AddTsButton("", "片区录入", 40, 40, 7, Properties.Resources.hlr, add), TM.AddTssButton("","以所在城市查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("cityes","[city_list]>0")),Resources.cs,TM.AddTsItem(6,Cihouse),null)};
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, ttk), 0, 0);
                //结束标签菜单

                //开始第二行
                tableLayoutPanel2.Controls.Clear();//清除所有,以便查看其他表所用。
                TableLayoutPanel tp = fu.AddTable();
                // The header again has one column fewer than the body: 190 + 80 + 4 * 111 + 73 =
                // 787 pixels over 784 pixels of body cells.
                tp.ColumnCount = 7;
                tp.Controls.Add(fu.Addlabels("片区名", 190, 25), 0, 0);
                tp.Controls.Add(fu.Addlabels("所在城市", 80, 25), 1, 0);
                tp.Controls.Add(fu.Addlabels("管辖门店", 111, 25), 2, 0);
                tp.Controls.Add(fu.Addlabels("管辖路段", 111, 25), 3, 0);
                tp.Controls.Add(fu.Addlabels("已录入小区", 111, 25), 4, 0);
                tp.Controls.Add(fu.Addlabels("在售房源", 111, 25), 5, 0);
                tp.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tp, 0, 0);
                //结束第二行
            }
            tableLayoutPanel1.Controls.Clear();//清除所有,以便查看其他表所用。
            int n = 0;
            TableLayoutPanel ta = fu.AddTable();
            ta.ColumnCount =8;
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            foreach (DataRow dr in dt.Rows)
            {
                n = n + 1;

                // Name and city are plain Addlabel cells with no id or colour; only the Czlabel
                // cells in this row are hooked up to handlers.
                ta.Controls.Add(fu.Addlabel(dr["film_name"].ToString(), 190, 22), 0, n);
                ta.Controls.Add(fu.Addlabel(Strtext.cityname(Utils.Maths(dr["film_city"].ToString())), 80, 22), 1, n);
                // Each count is an Xmldata.XmlNumber query filtered on this district id, and
                // Czlabel gets the same id so that fiinst, fiinsec, fiines and fiinho can read it
                // back. A page of 20 districts runs 80 such queries.
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("stores", "[stores_filmer]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 111, 22, fiinst), 2, n);
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("sectio", "[section_filmid]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 111, 22, fiinsec), 3, n);
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("estate", "[estate_filmer]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 111, 22, fiines), 4, n);
                // Besides the district filter, the house count includes only records with
                // [house_type]=0.
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("houser", "[house_type]=0 and [house_fiid]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 111, 22, fiinho), 5, n);
                ta.Controls.Add(fu.Czlabel("修改", dr["id"].ToString(), 35, 22, modi), 6, n);
                ta.Controls.Add(fu.Czlabel("删除", dr["id"].ToString(), 35, 22, del), 7, n);
            }
            tableLayoutPanel1.Controls.Add(ta, 0, 0);
            fu.AddPage(i, dt.Rows.Count * 23 + 131, tableLayoutPanel3, link, ComLink);//翻页标签
        }
        /// <summary>
        /// 路段小区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seines(object sender,System.EventArgs e)
        {
            // Like the district handlers, this opens the estates of the clicked road section,
            // starting at page 1.
            Utils.Module = 9; Utils.MyTypes = 6; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
        /// <summary>
        /// 路段房屋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seinho(object sender, System.EventArgs e)
        {
            // Opens the houses of the clicked road section with type 6, starting at page 1.
            Utils.Module = 1; Utils.MyTypes = 6; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
        /// <summary>
        /// 路段列表
        /// </summary>
        /// <param name="types"></param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void sectio(int types, int listid, int page)
        {
            Utils.Mypage = page;//用于保存页数
            int i = Dataoper.TableNumber(Utils.Module, types, listid);//总共的数
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            tableLayoutPanel1.Height = 29 * 16;//重设表格高度
            tableLayoutPanel3.Height = 27;//重设翻页高度
            //开始标签菜单
            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // The section toolbar has add and search buttons but no "my" or state views; the
                // city, district and store views use the same enabling counts as the commercial
                // lists.
                ToolStripItem[] ttk = { TM.AddTsButton("", "路段录入", 40, 40, 7, Properties.Resources.hlr, add), 
                                                                                                                    TM.AddTsButton("", "路段搜索", 40, 40, 7, Properties.Resources.cx, seachfrm),
                                                                                                                     TM.AddTss(7,true),
                                                                                                                    TM.AddTssButton("","以所在城市查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("cityes","[city_list]>0")),Resources.cs,TM.AddTsItem(6,Cihouse),null),
                                                                                                                    TM.AddTssButton("","以所在片区查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("filmer","")),Resources.pq,TM.AddTsItem(7,Fihouse),null),
                                                                                                                    TM.AddTssButton("","以所在门店查看",50,40,7,Strtext.isbool(Xmldata.XmlNumber("stores","")),Resources.zl,TM.AddTsItem(8,Sthouse),null)};
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, ttk), 0, 0);
                //结束标签菜单

                //开始第二行
                tableLayoutPanel2.Controls.Clear();//清除所有,以便查看其他表所用。
                TableLayoutPanel tp = fu.AddTable();
                // Header widths add up to 785 pixels over 782 pixels of body cells, with 操作
                // spanning both edit and delete.
                tp.ColumnCount = 7;
                tp.Controls.Add(fu.Addlabels("录入时间", 70, 25), 0, 0);
                tp.Controls.Add(fu.Addlabels("路段名", 120, 25), 1, 0);
                tp.Controls.Add(fu.Addlabels("路段地址", 292, 25), 2, 0);
                tp.Controls.Add(fu.Addlabels("所在门店", 100, 25), 3, 0);
                tp.Controls.Add(fu.Addlabels("已录入楼盘", 70, 25), 4, 0);
                tp.Controls.Add(fu.Addlabels("在售房源", 60, 25), 5, 0);
                tp.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                tableLayoutPanel2.Controls.Add(tp, 0, 0);
                //结束第二行
            }
            tableLayoutPanel1.Controls.Clear();//清除所有,以便查看其他表所用。
            int n = 0;
            TableLayoutPanel ta = fu.AddTable();
            ta.ColumnCount =8;
            tableLayoutPanel1.Height = dt.Rows.Count * 23 + 2;
            foreach (DataRow dr in dt.Rows)
            {
                n = n + 1;

                // Entry time is shortened by Utils.GetBriDate, as the follow-up column is in the
                // commercial lists.
                ta.Controls.Add(fu.Addlabel(Utils.GetBriDate(dr["section_times"].ToString()), 70, 22), 0, n);
                ta.Controls.Add(fu.Addlabel(dr["section_name"].ToString(), 120, 22), 1, n);
                ta.Controls.Add(fu.Addlabel(dr["section_address"].ToString(), 292, 22), 2, n);
                // The store column passes the raw section_stores string to Strtext.storesname,
                // without going through Utils.Maths first.
                ta.Controls.Add(fu.Addlabel( Strtext.storesname(dr["section_stores"].ToString()),100,22),3,n);
                // The estate count feeds seines and the house count (again only [house_type]=0)
                // feeds seinho, both keyed by the section id.
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("estate", "[estate_secid]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 70, 22, seines), 4, n);
                ta.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("houser", "[house_type]=0 and [house_scid]=" + dr["id"].ToString()).ToString(), dr["id"].ToString(), 60, 22, seinho), 5, n);
                ta.Controls.Add(fu.Czlabel("修改", dr["id"].ToString(), 35, 22, modi), 6, n);
                ta.Controls.Add(fu.Czlabel("删除", dr["id"].ToString(), 35, 22, del), 7, n);
            }
            tableLayoutPanel1.Controls.Add(ta, 0, 0);
            fu.AddPage(i, dt.Rows.Count * 23 + 131, tableLayoutPanel3, link, ComLink);//翻页标签
        }
        /// <summary>
        /// 小区部落
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Esinbu(object sender, EventArgs e)
        {
            // Sets Module 10, type 2 and the estate id in Twosel, then calls build directly with
            // page 1 instead of going through execution.
            Utils.Module = 10; Utils.MyTypes = 2; Utils.Twosel = Utils.Maths(((Label)sender).Name); 
            // The id is parsed from the label Name a second time rather than read back from
            // Utils.Twosel; both come from the same string.
            build(Utils.MyTypes, Utils.Maths(((Label)sender).Name), 1);
        }
        /// <summary>
        /// 小区住房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Esinho(object sender, System.EventArgs e)
        {
            // Opens the houses of the clicked estate with type 7, starting at page 1.
            Utils.Module = 1; Utils.MyTypes = 7; Utils.Twosel = Utils.Maths(((Label)sender).Name); execution(1);
        }
    }
}
