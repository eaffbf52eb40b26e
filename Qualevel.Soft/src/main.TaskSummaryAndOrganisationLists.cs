/*
 * Builds the paged list screens of the main form for task settings, daily tasks, attendance
 * records, work summaries, cities, departments and positions. Each method stores the page in
 * Utils.Mypage, asks Dataoper for the total record count and for one page of 20 rows of the module
 * named by Utils.Module, and rebuilds the toolbar in tableLayoutPanel4 and the column header in
 * tableLayoutPanel2 only when the page is 1 or lower. It then replaces the grid in
 * tableLayoutPanel1 with one row of labels per record, where every action label carries the record
 * id for the modi or del handler. Finally fu.AddPage draws the pager into tableLayoutPanel3, wired
 * to link and ComLink. The column names each method reads must exist in the table of the module
 * Utils.Module selects.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;
using Qualevel.RelHou;
using Qualevel.Soft.Properties;

namespace Qualevel.Soft
{
    public partial class main : System.Windows.Forms.Form
    {
        //任务设置
        public void taskem(int types, int listid, int page)
        {
            // The page is written to shared state before either query runs, and it is passed
            // unchanged to AllTable with a fixed page size of 20.
            Utils.Mypage = page;
            // This is the total count over all pages, which goes to the pager. It is not the size
            // of this page. types and listid go unchanged to both Dataoper calls as filters.
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            
            // These are starting heights for the grid and pager panels. The grid height is set
            // again from the real row count further down.
            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            // A page of 1, 0 or below rebuilds the toolbar and header. Later pages keep whatever
            // toolbar and header are already there and replace only the grid and pager. A module's
            // first call must therefore be for page 1, or it shows the previous module's header.
            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] MenuText ={ TM.AddTsButton("", "任务设置录入", 40, 40, 7, Resources.hlr, new EventHandler(add)) };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, MenuText), 0, 0);

                tableLayoutPanel2.Controls.Clear();
                // The header's single 73-wide 操作 cell sits over two 35-wide action cells in each
                // data row. That is why the grid below has one more column than the header.
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();
                textTableLayoutPanel.ColumnCount = 3;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("任务名称", 70, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("任务预览", 645, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 2, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            // The old grid is removed before the new one is added, so only the current page of
            // rows is ever shown.
            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();
            sdsTableLayoutPanel.ColumnCount = 4;
            // rowsd is incremented before it is used, so data lands in grid rows 1 to n and row 0
            // stays empty.
            int rowsd = 0;
            // Each row takes 23 pixels, plus 2 for borders. For example, a full page of 20 rows
            // gives 462 and an empty page gives 2.
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                // The DataRow indexer throws ArgumentException for a column name the module's
                // table lacks. ToString turns a DBNull value into an empty string, so missing
                // values show as blank labels.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["taskem_name"].ToString(), 70, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["taskem_addhousedate"].ToString(), 645, 22), 1, rowsd);
                // Both action labels carry the row id as text, so the shared modi and del handlers
                // can tell which record was clicked.
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("修改", sdr["id"].ToString(), 35,22, new MouseEventHandler(modi)), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 3, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // The second argument is 131 plus 23 per row, which gives 591 for 20 rows and 131 for
            // an empty page. It tracks the grid height set above.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //每日任务
        public void taskre(int types, int listid, int page)
        {
            // The page is kept in shared state and fetched in pages of 20, as in the other lists.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;
            
            // The toolbar and header are rebuilt only for the first page. Later pages reuse them.
            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // All four dropdown buttons pass Strtext.isper the taskre permission, a level from
                // 2 to 5 and a count from Xmldata.XmlNumber, and each gets its own TM.AddTsItem
                // menu numbered 6 to 9. Only 我布置的任务 also has a click handler, mycustom. The three
                // location buttons pass null, so only their menu items act. The separator's flag
                // is true only when the taskre permission is above 1.
                ToolStripItem[] AttList = 
                {
                    TM.AddTsButton("", "布置每日任务", 40, 40, 7, Resources.hlr, new EventHandler(add)), 
                    TM.AddTssButton("", "我布置的任务", 50, 40, 7, Strtext.isper(Struser.strperm.taskre,2,Xmldata.XmlNumber("admins","[myadm_state]=3 or [myadm_state]=0")), Resources.gr, TM.AddTsItem(9, new EventHandler(admcustom)), new EventHandler(mycustom)),
                    (Struser.strperm.taskre > 1) ? TM.AddTss(7,true) : TM.AddTss(7,false),
                    TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isper(Struser.strperm.taskre,5,Xmldata.XmlNumber("cityes","[city_list]>0")), Resources.cs, TM.AddTsItem(6, new EventHandler(Cihouse)), null),
                    TM.AddTssButton("", "以所在片区查看", 50, 40, 7 , Strtext.isper(Struser.strperm.taskre,4,Xmldata.XmlNumber("filmer","")), Resources.pq, TM.AddTsItem(7, new EventHandler(Fihouse)), null),
                    TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isper(Struser.strperm.taskre,3,Xmldata.XmlNumber("stores","")), Resources.zl, TM.AddTsItem(8, new EventHandler(Sthouse)), null),
                };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                  //标题
                textTableLayoutPanel.ColumnCount = 8;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("开始时间", 155, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("结束时间", 155, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("任务名称", 150, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("布置领导", 60, 25), 3, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("执行人员", 60, 25), 4, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在门店", 80, 25), 5, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("状态", 55, 25), 6, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 7, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            // The nine data columns fit under eight header columns because the 查看 and 删除 cells
            // share the 操作 header.
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                       //数据
            sdsTableLayoutPanel.ColumnCount = 9;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["taskre_exectime"].ToString(), 155, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["taskre_stoptime"].ToString(), 155, 22), 1, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["taskre_name"].ToString(), 150, 22), 2, rowsd);
                // Both user columns parse the stored id with int.Parse. An empty or non-numeric
                // value throws FormatException, which stops the whole page from being built.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Struser.username(int.Parse(sdr["taskre_adminuser"].ToString())), 60, 22), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Struser.username(int.Parse(sdr["taskre_userid"].ToString())), 60, 22), 4, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.storesname(sdr["taskre_stores"].ToString()), 80, 22), 5, rowsd);

                // Any status other than "1", including an empty one, uses redlabel. Only "1" gets
                // the plain label. Both cases take their text from Strtext.completes.
                if(sdr["taskre_complete"].ToString()!="1")
                {
                    sdsTableLayoutPanel.Controls.Add(fu.redlabel(Strtext.completes(sdr["taskre_complete"].ToString()), 55,22, null), 6, rowsd);
                }
                else
                {
                    sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.completes(sdr["taskre_complete"].ToString()), 55, 22), 6, rowsd);
                }
                // Here the modi handler is labelled 查看 rather than 修改, but it still receives the
                // row id.
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35, 22, new MouseEventHandler(modi)), 7, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 8, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // The pager gets the total count and an offset that follows the grid height, as in the
            // other lists.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //考勤记录
        public void trends(int types, int listid, int page)
        {
            // The page is stored in shared state, then the total count and a 20-row page are
            // fetched for the current module.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // This list has no add button. The first dropdown button is wired to myhouse for a
                // click and admhouse for its menu, and all four dropdown buttons check the trends
                // permission.
                ToolStripItem[] AttList = 
                {
                    TM.AddTssButton("", "我的考勤记录", 50, 40, 7, Strtext.isper(Struser.strperm.trends,2,Xmldata.XmlNumber("admins","[myadm_state]=3 or [myadm_state]=0")), Resources.gr, TM.AddTsItem(9, new EventHandler(admhouse)), new EventHandler(myhouse)),
                    (Struser.strperm.trends > 1) ? TM.AddTss(7,true) : TM.AddTss(7,false),
                    TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isper(Struser.strperm.trends,5,Xmldata.XmlNumber("cityes","[city_list]>0")), Resources.cs, TM.AddTsItem(6, new EventHandler(Cihouse)), null),
                    TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.isper(Struser.strperm.trends,4,Xmldata.XmlNumber("filmer","")), Resources.pq, TM.AddTsItem(7, new EventHandler(Fihouse)), null),
                    TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isper(Struser.strperm.trends,3,Xmldata.XmlNumber("stores","")), Resources.zl, TM.AddTsItem(8, new EventHandler(Sthouse)), null),
                };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                  //标题
                textTableLayoutPanel.ColumnCount = 8;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("业务员", 55, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在门店", 90, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("类型", 43, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("事由", 360, 25), 3, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("外出时间", 75, 25), 4, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("归来时间", 75, 25), 5, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("超时(分)", 55, 25), 6, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 35, 25), 7, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                       //数据
            // The eight data columns match the eight header columns, because each row adds only a
            // single 删除 action cell.
            sdsTableLayoutPanel.ColumnCount = 8;

            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            // Every branch below assigns dv, so no value from an earlier row carries into the next
            // one.
            int dv = 0;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.username(sdr["trends_userid"].ToString()), 55, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.storesname(sdr["trends_stores"].ToString()), 90, 22), 1, rowsd);
                // The type goes through Utils.Maths before TrendName. The branch below, however,
                // compares the raw string to "0" and "5", so a value like "05" would be named by
                // TrendName but would fall into the last branch.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.TrendName(Utils.Maths(sdr["trends_types"].ToString())), 43, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["trends_reason"].ToString(), 360, 22), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Utils.GetHmDate(sdr["trends_times"].ToString()), 75,22), 4, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Utils.GetHmDate(sdr["trends_backtime"].ToString()), 75, 22), 5, rowsd);

                // Overtime in minutes depends on the type. Types "0" and "5" compare trends_times
                // with Strtext.CurWorkTime of that same time, using flag 0 or 1. Every other type
                // compares trends_backtime with trends_expectime.
                if (sdr["trends_types"].ToString() == "0")                               //上班不用归来时间,只用出勤时间
                {
                    dv = Utils.StrDateDiffMinu(sdr["trends_times"].ToString(), Strtext.CurWorkTime(sdr["trends_times"].ToString(),0));
                }
                else if (sdr["trends_types"].ToString() == "5")                          //加班不用归来时间,只用出勤时间
                {
                    dv = Utils.StrDateDiffMinu(sdr["trends_times"].ToString(), Strtext.CurWorkTime(sdr["trends_times"].ToString(),1));
                }
                else
                {
                    // For the remaining types, the expected return time is the reference the
                    // actual return time is measured against.
                    dv = Utils.StrDateDiffMinu(sdr["trends_backtime"].ToString(), sdr["trends_expectime"].ToString());
                }

                // Zero or negative minutes use the plain label. Any positive value, such as 15, is
                // shown in red.
                if (dv <= 0)
                {
                    sdsTableLayoutPanel.Controls.Add(fu.Addlabel(dv.ToString(),55,22), 6, rowsd);
                }
                else
                {
                    sdsTableLayoutPanel.Controls.Add(fu.redlabel(dv.ToString(),55,22, null), 6, rowsd);
                }
                
                // Attendance rows can only be deleted; there is no 查看 or 修改 label.
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 7, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //工作总结
        public void summar(int types, int listid, int page)
        {
            // The page is stored in shared state, then the total count and a 20-row page are
            // fetched for the current module.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;         //数据显示区域端高度
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // Besides add, this toolbar has a search button that opens seachfrm. The personal
                // and location buttons all check Struser.strperm.disummar, and their separator's
                // flag is true only when that permission is above 1.
                ToolStripItem[] AttList ={ 
                    TM.AddTsButton("", "录入工作总结", 40, 40, 7, Resources.hlr, new EventHandler(add)),
                    TM.AddTsButton("", "搜索工作总结", 40, 40, 7, Resources.cx, new EventHandler(seachfrm)),
                    TM.AddTssButton("", "我的工作总结", 50, 40, 7, Strtext.isper(Struser.strperm.disummar,2,Xmldata.XmlNumber("admins","[myadm_state]=3 or [myadm_state]=0")), Resources.gr, TM.AddTsItem(9, new EventHandler(admcustom)), new EventHandler(mycustom)),
                    (Struser.strperm.disummar > 1) ? TM.AddTss(7,true) : TM.AddTss(7,false),
                    TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isper(Struser.strperm.disummar,5,Xmldata.XmlNumber("cityes","[city_list]>0")), Resources.cs, TM.AddTsItem(6, new EventHandler(Cihouse)), null),
                    TM.AddTssButton("", "以所在片区查看", 50, 40, 7 , Strtext.isper(Struser.strperm.disummar,4,Xmldata.XmlNumber("filmer","")), Resources.pq, TM.AddTsItem(7, new EventHandler(Fihouse)), null),
                    TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isper(Struser.strperm.disummar,3,Xmldata.XmlNumber("stores","")), Resources.zl, TM.AddTsItem(8, new EventHandler(Sthouse)), null),
                };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);                                              //工具条

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                  //标题
                textTableLayoutPanel.ColumnCount = 6;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("总结时间", 150, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("业务员", 70, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在门店", 100, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("标题", 275, 25), 3, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("点评人", 120, 25), 4, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 5, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                       //数据
            // The seven data columns fit under six header columns because 查看 and 删除 share the 操作
            // header.
            sdsTableLayoutPanel.ColumnCount = 7;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["summar_times"].ToString(), 150, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.username(sdr["summar_userid"].ToString()), 70, 22), 1, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.storesname(sdr["summar_stores"].ToString()), 100, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["summar_title"].ToString(), 275, 22),3, rowsd);
                // A reviewer counts as absent when its id parses to zero or below, and the red
                // label is used only when both are absent. If just one is set, both names are
                // still joined with a comma. An empty or non-numeric id makes int.Parse throw
                // FormatException.
                if (int.Parse(sdr["summar_comusera"].ToString()) <= 0 && int.Parse(sdr["summar_comuserb"].ToString()) <= 0)
                {
                    // The red "无人点评" label carries the row id like 查看, so modi opens this summary.
                    sdsTableLayoutPanel.Controls.Add(fu.redlabel("无人点评", sdr["id"].ToString(), 120, 22, new MouseEventHandler(modi)), 4, rowsd);
                }
                else
                {
                    // Each reviewer id is turned into a name separately, and the two names are
                    // joined with a comma.
                    sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.username(sdr["summar_comusera"].ToString()) + "," + 
                        Strtext.username(sdr["summar_comuserb"].ToString()), 120, 22), 4, rowsd);
                }
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35, 22, new MouseEventHandler(modi)), 5, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 6, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // The pager offset follows the same 131 plus 23 per row rule as the other lists.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //城市管理
        public void cityes(int types, int listid, int page)
        {
            // The page is stored in shared state, then the total count and a 20-row page are
            // fetched for the current module.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;                                                 //数据显示区域端高度
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                // Cities have only an add button, with no permission-dependent dropdowns.
                ToolStripItem[] AttList ={ TM.AddTsButton("", "录入城市内容", 40, 40, 7, Resources.hlr, new EventHandler(add)) };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);            //工具条

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                      //标题
                textTableLayoutPanel.ColumnCount = 4;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("城市名称", 240, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("上级城市", 237, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所在省份", 240, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 3, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                       //数据
            // The five data columns fit under four header columns because 查看 and 删除 share the 操作
            // header.
            sdsTableLayoutPanel.ColumnCount = 5;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["city_name"].ToString(), 240, 22), 0, rowsd);
                // city_list holds the numeric id shown under 上级城市 and is turned into a name by
                // Strtext.cityname. int.Parse throws FormatException if the value is empty or
                // non-numeric.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.cityname(int.Parse(sdr["city_list"].ToString())), 237, 22), 1, rowsd);
                // The province is stored as text and shown as it is, with no lookup.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["city_provinces"].ToString(), 240, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35,22, new MouseEventHandler(modi)), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35,22, new MouseEventHandler(del)), 4, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //组织机构
        public void organi(int types, int listid, int page)
        {
            // The page is stored in shared state, then the total count and a 20-row page are
            // fetched for the current module.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;                                                 //数据显示区域端高度
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] AttList = { TM.AddTsButton("", "录入组织机构", 40, 40, 7, Resources.hlr, new EventHandler(add)) };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);                      //工具条

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                                      //标题
                textTableLayoutPanel.ColumnCount = 4;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("部门名称", 100, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("职责", 517, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("上级部门", 100, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 3, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                                       //数据
            // The five data columns fit under four header columns, as in the city list.
            sdsTableLayoutPanel.ColumnCount = 5;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["organi_position"].ToString(), 100, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["organi_duties"].ToString(), 517, 22), 1, rowsd);
                // organi_level holds the numeric id shown under 上级部门, and Strtext.organiname
                // resolves it to a name. It must parse as an int.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.organiname(int.Parse(sdr["organi_level"].ToString())), 100, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35, 22, new MouseEventHandler(modi)), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(),35,22, new MouseEventHandler(del)), 4, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }

        //职位
        public void positi(int types, int listid, int page)
        {
            // The page is stored in shared state, then the total count and a 20-row page are
            // fetched for the current module.
            Utils.Mypage = page;
            int number = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dt = Dataoper.AllTable(Utils.Module, types, listid, page, 20);        //当前页数据

            tableLayoutPanel1.Height = 464;
            tableLayoutPanel3.Height = 27;

            if (page <= 1)
            {
                tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] AttList = { TM.AddTsButton("", "录入职务", 40, 40, 7, Resources.hlr, new EventHandler(add)) };
                tableLayoutPanel4.Controls.Add(TM.AddItem(Resources.tool, AttList), 0, 0);                       //工具条

                tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel textTableLayoutPanel = fu.AddTable();                                      //标题
                textTableLayoutPanel.ColumnCount = 4;
                textTableLayoutPanel.Controls.Add(fu.Addlabels("职务名称", 100, 25), 0, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("职责", 517, 25), 1, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("所属部门", 100, 25), 2, 0);
                textTableLayoutPanel.Controls.Add(fu.Addlabels("操作", 73, 25), 3, 0);
                tableLayoutPanel2.Controls.Add(textTableLayoutPanel, 0, 0);
            }

            tableLayoutPanel1.Controls.Clear();
            TableLayoutPanel sdsTableLayoutPanel = fu.AddTable();                       //数据
            // The five data columns fit under four header columns because 查看 and 删除 share the 操作
            // header.
            sdsTableLayoutPanel.ColumnCount = 5;
            int rowsd = 0;
            tableLayoutPanel1.Height = (dt.Rows.Count * 23) + 2;
            foreach (DataRow sdr in dt.Rows)
            {
                rowsd++;
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["position_name"].ToString(), 100, 22), 0, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(sdr["position_duties"].ToString(), 517, 22), 1, rowsd);
                // position_organi is resolved through the same Strtext.organiname lookup as
                // department parents. A position therefore names its department by department id,
                // and that id must parse as an int.
                sdsTableLayoutPanel.Controls.Add(fu.Addlabel(Strtext.organiname(int.Parse(sdr["position_organi"].ToString())), 100, 22), 2, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("查看", sdr["id"].ToString(), 35, 22, new MouseEventHandler(modi)), 3, rowsd);
                sdsTableLayoutPanel.Controls.Add(fu.Czlabel("删除", sdr["id"].ToString(), 35, 22, new MouseEventHandler(del)), 4, rowsd);
            }
            tableLayoutPanel1.Controls.Add(sdsTableLayoutPanel, 0, 0);
            // This pager call is built the same way as in every other list here.
            fu.AddPage(number, (dt.Rows.Count * 23) + 131, tableLayoutPanel3, new MouseEventHandler(link), new EventHandler(ComLink));
        }
    }
}
