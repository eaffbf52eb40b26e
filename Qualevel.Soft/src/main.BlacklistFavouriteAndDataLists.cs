/*
 * Builds the main window's list screens for the agency list, the user's favourites and the staff
 * address book, plus the data-backup page and the home grid. Each list method stores the page in
 * Utils.Mypage, then reads a total and a page of 20 rows for the current Utils.Module, which the
 * caller must already have set. It fills four panels: tableLayoutPanel4 for the toolbar,
 * tableLayoutPanel2 for column captions, tableLayoutPanel1 for rows and tableLayoutPanel3 for the
 * pager. Toolbar and captions are rebuilt only when page is 1 or below, so later pages keep those
 * already on screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;
using Qualevel.Soft.Properties;

namespace Qualevel.Soft
{
    public partial class main : Form
    {
        //中介名单
        public void blackl(int types, int listid, int page)
        {
            Utils.Mypage = page;
            // The total row count feeds the pager, while AllTable returns only the 20 rows of the
            // requested page.
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] AttList = { TM.AddTsButton("", "录入中介", 40, 40, 7, Resources.hlr, new EventHandler(add)), TM.AddTsButton("", "中介搜索", 40, 40, 7, Resources.cx, new EventHandler(seachfrm)) };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);                      //工具条

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                                      //标题
                textTableLayoutPanel.ColumnCount = 5;
                // The caption widths add up to 790. The 73-wide 操作 caption covers each row's two
                // 35-wide action labels, so the data row is 200+150+150+217+35+35 = 787.
                textTableLayoutPanel.Controls.Add(fu.Addlabels("中介名称", 200, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("联系电话", 150, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("备用电话", 150, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在地", 217, 25), 3, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 4, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                                       //数据
            sdsTableLayoutPanel.ColumnCount = 6;
            int rowsd = 0;
            // Sizes the row panel to fit at 23 pixels a row plus 2. A full page of 20 rows gives
            // 462, and an empty page gives 2.
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                // This is incremented before use, so the data fills rows 1 to N of the new table.
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["blackl_name"].ToString(), 200, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["blackl_tel"].ToString(), 150, 22), 1, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["blackl_tel2"].ToString(), 150, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["blackl_place"].ToString(), 217, 22), 3, rowsd);
                // Edit and delete receive the row's id. The del handler is also wired in favori,
                // so one handler serves both lists.
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("修改", sdr["id"].ToString(), 35, 22, new MouseEventHandler(modi)), 4, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 5, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // The second argument equals the row panel's top edge (129 in its designer position)
            // plus the height just set. For example, 20 rows gives 129 + 460 + 2 = 591.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //我的收藏
        public void favori(int types, int listid, int page)
        {
            // Follows blackl's flow, with three caption columns and four data columns.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            // As in blackl, the 464 is replaced by the row-based height below.
            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // No toolbar is added after clearing, so the favourites page shows an empty
                // toolbar strip.
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                                      //标题
                textTableLayoutPanel.ColumnCount = 3;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("收藏时间", 100, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("名称", 617, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 2, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                                       //数据
            sdsTableLayoutPanel.ColumnCount = 4;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Utils.GetBriDate(sdr["favori_times"].ToString()), 100, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["favori_name"].ToString(), 617, 22), 1, rowsd);
                // 查看 leads to favview, which opens the saved item itself rather than the favourite
                // record.
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35, 22, new MouseEventHandler(favview)), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 3, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        /// <summary>
        /// Opens the saved listing or customer: the favourite row holds its module and record id,
        /// which OpenTur reads.
        /// </summary>
        private void favview(object sender, EventArgs e)
        {
            // The clicked label's Name is parsed into the favourite's id for the lookup.
            DataTable dt = Dataoper.IdTable(32, Utils.Maths(((Label)sender).Name));
            // A favourite that yields no row makes the click do nothing.
            if (dt.Rows.Count <= 0)
                return;
            // Utils.Module now names the saved item's module instead of the favourites list, and
            // later code that reads Utils.Module sees that value.
            Utils.Module = Utils.Maths(dt.Rows[0]["favori_module"].ToString());
            Utils.artid = Utils.Maths(dt.Rows[0]["favori_artid"].ToString());
            OpenTur();
        }

        //数据操作
        public void DataOper(int types, int listid, int page)
        {
            Utils.Mypage = page;
            // All four panels are cleared on every call, because this page has no paging of its
            // own.
            tableLayoutPanel4.Controls.Clear();
            tableLayoutPanel2.Controls.Clear();
            tableLayoutPanel1.Controls.Clear();
            // A zero-height pager hides the paging bar, and a height of 60 leaves room for one
            // 30-high message line.
            tableLayoutPanel3.Height = 0;
            tableLayoutPanel1.Height = 60;
            // Without the databackup permission, only the message is shown and no buttons are
            // built.
            if (!Struser.strperm.databackup)
            {
                tableLayoutPanel1.Controls.Add(fu.Addlabel("您没有数据维护的权限！", 790, 30), 0, 0);
                return;
            }
            ToolStripItem[] AttList = { TM.AddTsButton("", "备份数据", 40, 40, 7, Resources.hlr, new EventHandler(Backup)), TM.AddTsButton("", "还原数据", 40, 40, 7, Resources.dr, new EventHandler(Reduction)) };
            tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);                          //工具条
            // The label only shows the path built from Utils.SoftPath and does not check that the
            // file exists.
            tableLayoutPanel1.Controls.Add(fu.Addlabel("备份文件:" + Utils.SoftPath + "\\Users\\All Users\\1.bak  还原将回到上次备份的状态。", 790, 30), 0, 0);
        }

        private void Backup(object sender, EventArgs e)
        {
            // This runs synchronously on the UI thread, so the window does not respond until
            // Checkset returns.
            Checkset.DbBackup();
        }

        private void Reduction(object sender, EventArgs e)
        {
            // As with Backup, the call blocks the UI thread until it returns.
            Checkset.DbReduction();
        }

        //员工通讯录
        public void Maillist(int types, int listid, int page)
        {
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                                      //标题
                // The widths 90+100+120+130+130+220 sum to 790, matching the data columns below.
                textTableLayoutPanel.ColumnCount = 6;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("姓 名", 90, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所属部门", 100, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在门店", 120, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("联系电话", 130, 25), 3, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("小灵通", 130, 25), 4, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("电子邮件", 220, 25), 5, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                                       //数据
            sdsTableLayoutPanel.ColumnCount = 6;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["myadm_myname"].ToString(), 90, 22), 0, rowsd);
                // The position field is parsed to an int before organiname turns it into the
                // department text. The store field goes to storesname as a string.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.organiname(Utils.Maths(sdr["myadm_position"].ToString())), 100, 22), 1, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.storesname(sdr["myadm_stores"].ToString()), 120, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["myadm_tel"].ToString(), 130, 22), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["myadm_trumpet"].ToString(), 130, 22), 4, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["myadm_email"].ToString(), 220, 22), 5, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // Uses the same pager arithmetic as blackl: rows × 23 + 131.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //软件首页
        public void allmain()
        {
            tableLayoutPanel4.Controls.Clear();
            tableLayoutPanel2.Controls.Clear();
            tableLayoutPanel1.Controls.Clear();
            // The home page has no pager and a fixed 520-high area for its widgets.
            tableLayoutPanel3.Height = 0;
            tableLayoutPanel1.Height = 520;
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();
            sdsTableLayoutPanel.ColumnCount = 3;
            sdsTableLayoutPanel.RowCount = 2;
            // Six home widgets, three to a row: rankings, the notice page, the price curves and the
            // two customer analyses.
            for (int i = 0; i < 6; i++)
                sdsTableLayoutPanel.Controls.Add(fu.MainTable(i), i % 3, i / 3);
            // Cell placement follows i % 3 and i / 3, so widget 4 lands in column 1 of row 1.
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
        }
    }
}
