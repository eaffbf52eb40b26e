/*
 * Builds paged list screens on the main form for estates, buildings, stores and customers, and
 * holds the menu handlers that filter the customer list. Each list method has the same flow. It
 * records the page in Utils.Mypage, gets the total row count and one page of 20 rows from
 * Dataoper, and on the first page rebuilds the toolbar and column header. It then fills a fresh
 * body table and hands the count to fu.AddPage. Each handler writes the shared static filter
 * fields on Utils (MyTypes, Twosel and sometimes cstate, cityer, filmer or stores) and only then
 * calls execution, so those fields must be set before that call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Soft
{
	/// <summary>
	/// main 的摘要说明。
	/// </summary>
	public partial class main : System.Windows.Forms.Form
	{
        #region 楼盘管理
        /// <summary>
        /// 小区楼盘
        /// </summary>
        /// <param name="types">1.添加1.编号2.户数3.单元4.栋数5.名称6.关键字7.栋号名称8.栋数关键字</param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void estate(int types, int listid, int page)
        {
            // The page is stored first because the customer menu handlers later call
            // execution(Utils.Mypage) and so reopen whatever page was last shown.
            Utils.Mypage = page;
            // TableNumber gets the same module, types and listid as the AllTable call below, so
            // the total given to the pager matches the filter used for the visible page; AllTable
            // is asked for page `page` with 20 rows.
            int count = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable data = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            // The fixed heights are applied first, and the body height is then replaced by one
            // based on the number of rows actually returned.
            this.tableLayoutPanel1.Height = 464;
            this.tableLayoutPanel3.Height = 27;
            // The toolbar and header are rebuilt only when page is 1 or lower, including 0 and
            // negatives; moving to later pages keeps the existing toolbar and header and refreshes
            // only the body.
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                // The toolbar has add and search buttons wired to @add and seachfrm, then a group
                // of three drop-down buttons for city, area and store. Their item lists come from
                // AddTsItem with indexes 6, 7 and 8 and are wired to Cihouse, Fihouse and Sthouse.
                // The city button's flag is derived from the count of cities matching
                // [city_list]>0.
                this.tableLayoutPanel4.Controls.Add(
                    this.TM.AddItem(Properties.Resources.tool,
                            TM.AddTsButton("", "楼盘录入", 40, 40, 7, Properties.Resources.hlr, @add),
                            TM.AddTsButton("", "楼盘搜索", 40, 40, 7, Properties.Resources.cx, seachfrm),
                            TM.AddTss(7, true),
                                TM.AddTssButton("", "以所在城市查看", 50, 40, 7,
                                    Strtext.isbool(Xmldata.XmlNumber("cityes", "[city_list]>0")),
                                    Properties.Resources.cs, TM.AddTsItem(6, Cihouse), null),
                                TM.AddTssButton("", "以所在片区查看", 50, 40, 7,
                                    Strtext.isbool(Xmldata.XmlNumber("filmer", "")),
                                    Properties.Resources.pq, TM.AddTsItem(7, Fihouse), null),
                                TM.AddTssButton("", "以所在门店查看", 50, 40, 7,
                                    Strtext.isbool(Xmldata.XmlNumber("stores", "")),
                                    Properties.Resources.zl, TM.AddTsItem(8, Sthouse), null)
                            ), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel HeadTable = fu.AddTable();
                // The header has 9 columns while the body has 10, because the single 73-wide 操作
                // header sits above two 35-wide action labels (修改 and 删除).
                HeadTable.ColumnCount = 9;
                HeadTable.Controls.Add(fu.Addlabels("录入时间", 70, 25), 0, 0);
                HeadTable.Controls.Add(fu.Addlabels("楼盘名称", 100, 25), 1, 0);
                HeadTable.Controls.Add(fu.Addlabels("楼盘地址", 250, 25), 2, 0);
                HeadTable.Controls.Add(fu.Addlabels("所在路段", 90, 25), 3, 0);
                HeadTable.Controls.Add(fu.Addlabels("总户数", 50, 25), 4, 0);
                HeadTable.Controls.Add(fu.Addlabels("单元数", 50, 25), 5, 0);
                HeadTable.Controls.Add(fu.Addlabels("栋数", 40, 25), 6, 0);
                HeadTable.Controls.Add(fu.Addlabels("在售房源", 62, 25), 7, 0);
                HeadTable.Controls.Add(fu.Addlabels("操作", 73, 25), 8, 0);
                this.tableLayoutPanel2.Controls.Add(HeadTable, 0, 0);
            }
            // The previous page's body is removed on every call, including calls that skip the
            // header rebuild.
            this.tableLayoutPanel1.Controls.Clear();
            // i is incremented before it is used, so the first record goes into row 1 and row 0 of
            // Bodytable gets no controls.
            int i = 0;
            TableLayoutPanel Bodytable = fu.AddTable();
            Bodytable.ColumnCount = 10;
            // Each row takes 23 pixels plus 2 extra, so 20 rows give 462 and an empty page gives
            // 2.
            this.tableLayoutPanel1.Height = data.Rows.Count * 23 + 2;
            foreach (DataRow r in data.Rows)
            {
                i++;
                Bodytable.Controls.Add(fu.Addlabel(Utils.GetBriDate(r["estate_times"].ToString()), 70, 22), 0, i);
                Bodytable.Controls.Add(fu.Addlabel(r["estate_name"].ToString(), 100, 22), 1, i);
                Bodytable.Controls.Add(fu.Addlabel(r["estate_address"].ToString(), 250, 22), 2, i);
                // The road column shows the name that Strtext.secname returns for estate_secid,
                // not the raw id.
                Bodytable.Controls.Add(fu.Addlabel(Strtext.secname(r["estate_secid"].ToString()), 90, 22), 3, i);
                Bodytable.Controls.Add(fu.Addlabel(r["estate_holds"].ToString(), 50, 22), 4, i);
                Bodytable.Controls.Add(fu.Addlabel(r["estate_unit"].ToString(), 50, 22), 5, i);
                // Each row runs two XmlNumber counts: buildings whose build_esid equals the estate
                // id, and houses with house_type 0 in that estate. A full page of 20 rows
                // therefore makes 40 lookups. Both counts become clickable labels carrying the
                // estate id, wired to Esinbu and Esinho.
                Bodytable.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("builds", "[build_esid]=" + r["id"].ToString()).ToString(), r["id"].ToString(), 40, 22, Esinbu), 6, i);
                Bodytable.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("houser", "[house_type]=0 and [house_esid]=" + r["id"].ToString()).ToString(), r["id"].ToString(), 62, 22, Esinho), 7, i);
                // The edit and delete labels get the row id together with the modi and del
                // handlers that are shared by every list.
                Bodytable.Controls.Add(fu.Czlabel("修改", r["id"].ToString(), 35, 22, modi), 8, i);
                Bodytable.Controls.Add(fu.Czlabel("删除", r["id"].ToString(), 35, 22, del), 9, i);
            }
            this.tableLayoutPanel1.Controls.Add(Bodytable, 0, 0);
            // The pager receives the full count and a height of rows*23+131, so a full page of 20
            // rows passes 591.
            fu.AddPage(count, data.Rows.Count * 23 + 131, this.tableLayoutPanel3, link, ComLink);
        }
        #region 小区看栋
        /// <summary>
        /// Attached in build() to the on-sale house count label of each building row.
        /// </summary>
        private void buinho(object sender, EventArgs e)
        {
            // This switches to module 1 with type 8, then lists the houses of the build whose id
            // is taken from the label name.
            Utils.Module = 1; //栋号
            Utils.MyTypes = 8; //栋数关键字
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.Label)sender).Name);//记录所在楼栋
            // Like Esinho, the houses open at page 1.
            execution(1);//执行搜索
        }
        #endregion
        #endregion

        #region 楼栋管理
        /// <summary>
        /// 楼栋方法
        /// </summary>
        /// <param name="types">1.添加1.编号2.总楼层3.单元数4.栋号名称5.小区楼盘6.栋关键字</param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void build(int types, int listid, int page)
        {
            Utils.Mypage = page;
            int count = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable data = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 464;
            this.tableLayoutPanel3.Height = 27;
            // Same first-page rule as estate, but this toolbar holds only the add button.
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                this.tableLayoutPanel4.Controls.Add(
                    this.TM.AddItem(Properties.Resources.tool,
                        TM.AddTsButton("", "栋号录入", 40, 40, 7, Properties.Resources.hlr, @add)
                        ), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel HeadTable = fu.AddTable();
                // Ten header columns over eleven body columns, again because 操作 covers the two
                // action labels.
                HeadTable.ColumnCount = 10;
                HeadTable.Controls.Add(fu.Addlabels("录入时间", 70, 25), 0, 0);
                HeadTable.Controls.Add(fu.Addlabels("栋号名称", 60, 25), 1, 0);
                HeadTable.Controls.Add(fu.Addlabels("所在小区", 100, 25), 2, 0);
                HeadTable.Controls.Add(fu.Addlabels("单元数", 50, 25), 3, 0);
                HeadTable.Controls.Add(fu.Addlabels("总楼层", 50, 25), 4, 0);
                HeadTable.Controls.Add(fu.Addlabels("区位形态", 60, 25), 5, 0);
                HeadTable.Controls.Add(fu.Addlabels("物业类型", 60, 25), 6, 0);
                HeadTable.Controls.Add(fu.Addlabels("商住情况", 202, 25), 7, 0);
                HeadTable.Controls.Add(fu.Addlabels("在售房源", 60, 25), 8, 0);
                HeadTable.Controls.Add(fu.Addlabels("操作", 73, 25), 9, 0);
                this.tableLayoutPanel2.Controls.Add(HeadTable, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int i = 0;
            TableLayoutPanel Bodytable = fu.AddTable();
            Bodytable.ColumnCount = 11;
            this.tableLayoutPanel1.Height = data.Rows.Count * 23 + 2;
            foreach (DataRow r in data.Rows)
            {
                i++;
                Bodytable.Controls.Add(fu.Addlabel(Utils.GetBriDate(r["build_times"].ToString()), 70, 22), 0, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_name"].ToString(), 60, 22), 1, i);
                // Int32.Parse throws if build_esid is empty or not an integer (a DBNull value
                // turns into an empty string). The parsed id is then turned into an estate name by
                // Strtext.estatestr.
                Bodytable.Controls.Add(fu.Addlabel(Strtext.estatestr(Int32.Parse(r["build_esid"].ToString())), 100, 22), 2, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_units"].ToString(), 50, 22), 3, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_allfloor"].ToString(), 50, 22), 4, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_differ"].ToString(), 60, 22), 5, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_protype"].ToString(), 60, 22), 6, i);
                Bodytable.Controls.Add(fu.Addlabel(r["build_commer"].ToString(), 202, 22), 7, i);
                // Counts houses with house_type 0 whose house_buid is this building's id; clicking
                // the number goes to buinho with the building id.
                Bodytable.Controls.Add(fu.Czlabel(Xmldata.XmlNumber("houser", "[house_type]=0 and [house_buid]=" + r["id"].ToString()).ToString(), r["id"].ToString(), 60, 22, buinho), 8, i);
                Bodytable.Controls.Add(fu.Czlabel("修改", r["id"].ToString(), 35, 22, modi), 9, i);
                Bodytable.Controls.Add(fu.Czlabel("删除", r["id"].ToString(), 35, 22, del), 10, i);
            }
            this.tableLayoutPanel1.Controls.Add(Bodytable, 0, 0);
            fu.AddPage(count, data.Rows.Count * 23 + 131, this.tableLayoutPanel3, link, ComLink);
        }

        #endregion

        #region 门店管理
        /// <summary>
        /// 门店方法
        /// </summary>
        /// <param name="types"></param>
        /// <param name="listid"></param>
        /// <param name="page"></param>
        public void stores(int types, int listid, int page)
        {
            Utils.Mypage = page;
            int count = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable data = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 464;
            this.tableLayoutPanel3.Height = 27;
            // The store toolbar has only the add button, and the header is rebuilt on the same
            // first-page rule.
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                this.tableLayoutPanel4.Controls.Add(
                    this.TM.AddItem(Properties.Resources.tool,
                        TM.AddTsButton("", "录入门店", 40, 40, 7, Properties.Resources.hlr, @add)
                        ), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel HeadTable = fu.AddTable();
                // Seven header columns over eight body columns, with 操作 spanning the edit and
                // delete labels.
                HeadTable.ColumnCount = 7;
                HeadTable.Controls.Add(fu.Addlabels("开店时间", 70, 25), 0, 0);
                HeadTable.Controls.Add(fu.Addlabels("门店名称", 100, 25), 1, 0);
                HeadTable.Controls.Add(fu.Addlabels("门店地址", 242, 25), 2, 0);
                HeadTable.Controls.Add(fu.Addlabels("门店电话", 140, 25), 3, 0);
                HeadTable.Controls.Add(fu.Addlabels("门店房源", 80, 25), 4, 0);
                HeadTable.Controls.Add(fu.Addlabels("门店客源", 80, 25), 5, 0);
                HeadTable.Controls.Add(fu.Addlabels("操作", 73, 25), 6, 0);
                this.tableLayoutPanel2.Controls.Add(HeadTable, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int i = 0;
            TableLayoutPanel Bodytable = fu.AddTable();
            Bodytable.ColumnCount = 8;
            this.tableLayoutPanel1.Height = data.Rows.Count * 23 + 2;
            foreach (DataRow r in data.Rows)
            {
                i++;
                Bodytable.Controls.Add(fu.Addlabel(Utils.GetBriDate(r["stores_times"].ToString()), 70, 22), 0, i);
                Bodytable.Controls.Add(fu.Addlabel(r["stores_name"].ToString(), 100, 22), 1, i);
                Bodytable.Controls.Add(fu.Addlabel(r["stores_address"].ToString(), 242, 22), 2, i);
                Bodytable.Controls.Add(fu.Addlabel(r["stores_tel"].ToString(), 140, 22), 3, i);
                // Houses with house_type 0 and customers with custom_state 0 are counted per
                // store. Unlike the estate and building counts, both are plain labels with no
                // click handler.
                Bodytable.Controls.Add(fu.Addlabel(Xmldata.XmlNumber("houser", "[house_type]=0 and [house_stores]=" + r["id"].ToString()).ToString(), 80, 22), 4, i);
                Bodytable.Controls.Add(fu.Addlabel(Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_stores]=" + r["id"].ToString()).ToString(), 80, 22), 5, i);
                Bodytable.Controls.Add(fu.Czlabel("修改", r["id"].ToString(), 35, 22, modi), 6, i);
                Bodytable.Controls.Add(fu.Czlabel("删除", r["id"].ToString(), 35, 22, del), 7, i);
            }
            this.tableLayoutPanel1.Controls.Add(Bodytable, 0, 0);
            fu.AddPage(count, data.Rows.Count * 23 + 131, this.tableLayoutPanel3, link, ComLink);
        }

        #endregion

        #region 客源方法
        #region 跟以状态看业主
        /// <summary>
        /// Handles the drop-down items of the customer-state button. It uses the number that
        /// Utils.Maths returns for the item's Name both for the permission check and as the search
        /// value.
        /// </summary>
        private void Hascustom(object sender, EventArgs e)
        {
            // Numbers 4 and above need all three permissions (cushas, cusus and cusin) and search
            // with MyTypes 8. Smaller numbers search with MyTypes 7.
            if (Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name) >= 4)
            {
                if (Struser.strperm.cushas && Struser.strperm.cusus && Struser.strperm.cusin)
                {
                    Utils.MyTypes = 8; //搜索商场需求类型
                    // Twosel and cstate get the same number, so the search value and the menu
                    // number stay in step.
                    Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的需求类型
                    Utils.cstate = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name); //赋予客户需求类的一级菜单编号值
                    // The search keeps the current page (Utils.Mypage) instead of returning to
                    // page 1.
                    execution(Utils.Mypage);//执行搜索
                }
                else
                    MessageBox.Show("您的权限不足！");
            }
            else
            {
                // Each of numbers 3, 2 and 1 needs one permission: cushas, cusin and cusus in that
                // order. For example, item number 2 with cusin false shows the message and sets
                // nothing. Numbers 0 or below pass none of these checks and go straight to the
                // search.
                if (!Struser.strperm.cushas && Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name) == 3)
                    MessageBox.Show("您的权限不足！");
                else if (!Struser.strperm.cusin && Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name) == 2)
                    MessageBox.Show("您的权限不足！");
                else if (!Struser.strperm.cusus && Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name) == 1)
                    MessageBox.Show("您的权限不足！");
                else
                {
                    Utils.MyTypes = 7; //搜索商场客户级别
                    // As in the 8 branch, both fields get the same number before execution runs.
                    Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的需求类型
                    Utils.cstate = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name); //赋予客户需求类的一级菜单编号值
                    execution(Utils.Mypage);//执行搜索
                }
            }
        }
        #endregion

        #region 跟以需求区域看业主
        /// <summary>
        /// Wired to the drop-down items of the 我的客源 button through AddTsItem(9, admcustom); only
        /// MyTypes and Twosel change.
        /// </summary>
        private void admcustom(object sender, EventArgs e)
        {
            Utils.MyTypes = 5; //搜索与客户关联的需求小区
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的小区编号
            execution(Utils.Mypage);//执行搜索
        }
        #endregion

        #region 跟以需求城市看业主
        /// <summary>
        /// 以需求城市查看客户
        /// </summary>
        /// <param name="sender">小区的编号字符串</param>
        /// <param name="e"></param>
        private void Cicustom(object sender, EventArgs e)
        {
            // The city number is written both to Utils.cityer and to Twosel before the search.
            Utils.MyTypes = 2; //搜索主要城市
            Utils.cityer = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索主要城市
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的商场编号
            execution(Utils.Mypage);//执行搜索
        }
        #endregion

        #region 跟以需求片区看业主
        /// <summary>
        /// 以需求片区查看客户
        /// </summary>
        /// <param name="sender">小区的编号字符串</param>
        /// <param name="e"></param>
        private void Ficustom(object sender, EventArgs e)
        {
            // Like Cicustom, but the number goes to Utils.filmer and Twosel with MyTypes 3.
            Utils.MyTypes = 3; //搜索主要片区
            Utils.filmer = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索主要片区
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的商场编号
            execution(Utils.Mypage);//执行搜索
        }
        #endregion

        #region 跟以需求门店看业主
        /// <summary>
        /// 以需求门店查看客户
        /// </summary>
        /// <param name="sender">小区的编号字符串</param>
        /// <param name="e"></param>
        private void Stcustom(object sender, EventArgs e)
        {
            // Like Cicustom, but the number goes to Utils.stores and Twosel with MyTypes 4.
            Utils.MyTypes = 4; //搜索主要门店
            Utils.stores = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索主要门店
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的商场编号
            execution(Utils.Mypage);//执行搜索
        }
        #endregion

        #region 跟以类型查看
        /// <summary>
        /// 以需求分类查看客户
        /// </summary>
        /// <param name="sender">工程分类</param>
        /// <param name="e"></param>
        private void houcustom(object sender, EventArgs e)
        {
            // Wired to the item list built by AddTsItem(5, houcustom) under the house-type button
            // in Scustom.
            Utils.MyTypes = 6; //搜索客户的需求分类
            Utils.Twosel = Utils.Maths(((System.Windows.Forms.ToolStripMenuItem)sender).Name);//记录搜索的分类
            execution(Utils.Mypage);//执行搜索
        }
        #endregion

        #region 我的客户
        /// <summary>
        /// Click handler of the 我的客源 button itself, passed as the last argument of its AddTssButton
        /// call. It shares MyTypes 5 with admcustom, so the two differ only in the value put into
        /// Twosel.
        /// </summary>
        private void mycustom(object sender, EventArgs e)
        {
            Utils.MyTypes = 5; //搜索客户的需求分类
            // Twosel takes the logged-in user's id from Utils.myid instead of a number read from a
            // menu item name.
            Utils.Twosel = Utils.myid;//登录用户的ID
            execution(Utils.Mypage);//执行搜索
        }
        #endregion
        #endregion

        #region 客户管理
        /// <summary>
        /// Customer list with the same count, page and first-page rebuild flow as the estate list,
        /// using a toolbar with more filter buttons.
        /// </summary>
        public void Scustom(int types, int listid, int page)
        {
            Utils.Mypage = page;
            int count = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable data = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 464;
            this.tableLayoutPanel3.Height = 27;
            if (page <= 1)
            {
                this.tableLayoutPanel4.Controls.Clear();
                this.tableLayoutPanel4.Controls.Add(
                    this.TM.AddItem(Properties.Resources.tool,
                        TM.AddTsButton("", "客源录入", 40, 40, 7, Properties.Resources.hlr, @add),
                        TM.AddTsButton("", "客源搜索", 40, 40, 7, Properties.Resources.cx, seachfrm),
                        TM.AddTssButton("", "我的客源", 50, 40, 7, Strtext.cusper(1, 2),
                                        Properties.Resources.gr, TM.AddTsItem(9, admcustom), mycustom),
                        TM.AddTss(7, true),
                            TM.AddTssButton("", "以需求房源类型查看", 50, 40, 7, true,
                                    Properties.Resources.md, TM.AddTsItem(5, houcustom), null),
                            TM.AddTssButton("", "以客源状态查看", 50, 40, 7, true,
                                    Properties.Resources.dr, TM.AddTsItem(3, Hascustom), null),
                            TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.cusper(4, Xmldata.XmlNumber("cityes", "[city_list]>0")),
                                    Properties.Resources.cs, TM.AddTsItem(6, Cicustom), null),
                            TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.cusper(3, Xmldata.XmlNumber("filmer", "")),
                                    Properties.Resources.pq, TM.AddTsItem(7, Ficustom), null),
                            TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.cusper(2, Xmldata.XmlNumber("stores", "")),
                                    Properties.Resources.zl, TM.AddTsItem(8, Stcustom), null)
                        ), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel HeadTable = fu.AddTable();
                // Eight header columns over nine body columns, because 操作 spans the edit and
                // delete labels.
                HeadTable.ColumnCount = 8;
                HeadTable.Controls.Add(fu.Addlabels("最后跟进", 70, 25), 0, 0);
                HeadTable.Controls.Add(fu.Addlabels("编号", 72, 25), 1, 0);
                HeadTable.Controls.Add(fu.Addlabels("客户姓名", 55, 25), 2, 0);
                HeadTable.Controls.Add(fu.Addlabels("联系方式", 105, 25), 3, 0);
                HeadTable.Controls.Add(fu.Addlabels("需求情况", 300, 25), 4, 0);
                HeadTable.Controls.Add(fu.Addlabels("客户状态", 55, 25), 5, 0);
                HeadTable.Controls.Add(fu.Addlabels("归属", 55, 25), 6, 0);
                HeadTable.Controls.Add(fu.Addlabels("操作", 73, 25), 7, 0);
                this.tableLayoutPanel2.Controls.Add(HeadTable, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int i = 0;
            TableLayoutPanel Bodytable = fu.AddTable();
            Bodytable.ColumnCount = 9;
            this.tableLayoutPanel1.Height = data.Rows.Count * 23 + 2;
            foreach (DataRow r in data.Rows)
            {
                i++;
                Bodytable.Controls.Add(fu.Addlabel(Utils.GetBriDate(r["custom_folltimes"].ToString()), 70, 22), 0, i);
                Bodytable.Controls.Add(fu.Addlabel(r["custom_thisno"].ToString(), 72, 22), 1, i);
                Bodytable.Controls.Add(fu.Addlabel(r["custom_name"].ToString(), 55, 22), 2, i);
                Bodytable.Controls.Add(fu.Addlabel(r["custom_contact"].ToString(), 105, 22), 3, i);
                // The need column shows the text that Strtext.customtype returns for
                // custom_retypes, in a 300-wide cell.
                Bodytable.Controls.Add(fu.Addlabel(Strtext.customtype(r["custom_retypes"].ToString()), 300, 22), 4, i);
                // The state text depends on both custom_state and custom_retypes, so the same
                // state value can show differently for different need types.
                Bodytable.Controls.Add(fu.Addlabel(Strtext.stname(r["custom_state"].ToString(), r["custom_retypes"].ToString()), 55, 22), 5, i);
                // The owner column turns custom_userid into a name through Strtext.username.
                Bodytable.Controls.Add(fu.Addlabel(Strtext.username(r["custom_userid"].ToString()), 55, 22), 6, i);
                Bodytable.Controls.Add(fu.Czlabel("修改", r["id"].ToString(), 35, 22, modi), 7, i);
                Bodytable.Controls.Add(fu.Czlabel("删除", r["id"].ToString(), 35, 22, del), 8, i);
            }
            this.tableLayoutPanel1.Controls.Add(Bodytable, 0, 0);
            // As in the other lists, the pager gets the total count and rows*23+131; a page of 7
            // customers passes 292.
            fu.AddPage(count, data.Rows.Count * 23 + 131, this.tableLayoutPanel3, link, ComLink);
        }
        #endregion
    }
}
