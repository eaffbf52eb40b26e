/*
 * Builds the paged list screens of the main form for customers, administrators, announcements,
 * permissions and contracts. Each list method stores the page in Utils.Mypage and asks Dataoper
 * for the total count and a page of 20 rows of Utils.Module. On the first page it rebuilds the
 * toolbar in tableLayoutPanel4 and the column header in tableLayoutPanel2. On every call it
 * rebuilds the row grid in tableLayoutPanel1 and the pager in tableLayoutPanel3, which is wired to
 * link and ComLink. Each row's edit and delete labels carry the record id to modi and del, and
 * admty changes filter state in Utils and redraws the current page through execution.
 */
namespace Qualevel.Soft {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Qualevel.Common;
    using Qualevel.Data;
    using Qualevel.MyForm;
    using Qualevel.Soft.Properties;
    using Qualevel.RelHou;
    using Qualevel.Sofang;

    public partial class main : Form {
        /// <summary>
        /// Shows one page of customer records with the full customer toolbar, whose menus filter by
        /// demand type, state, city, area and store.
        /// </summary>
        public void Rcustom(int types, int listid, int page) {
            // Stored before anything else so handlers such as admty can redraw the same page later
            // with execution(Utils.Mypage).
            Utils.Mypage = page;
            // The total record count is used only by the pager at the end; the rows below are
            // fetched with the same module, types and listid, so the pager and the grid describe
            // the same set.
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            // The page size is fixed at 20 here and in every list method in this class.
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            // These heights are reset first; the grid height is then replaced below by a value
            // computed from the fetched row count.
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            // Page 0 or a negative page also counts as the first page. Only then are the toolbar
            // and header rebuilt, so moving to page 2 or later keeps the ones already shown.
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                // Where other split buttons pass the literal true, the city, area and store
                // buttons pass Strtext.cusper of a level and the count that Xmldata.XmlNumber
                // returns for that XML set. "My customers" passes cusper(1, 2) and has both a menu
                // handler, admcustom, and a click handler, mycustom.
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "客源录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)), this.TM.AddTsButton("", "客源搜索", 40, 40, 7, Resources.cx, new EventHandler(this.seachfrm)), this.TM.AddTssButton("", "我的客源", 50, 40, 7, Strtext.cusper(1, 2), Resources.gr, this.TM.AddTsItem(9, new EventHandler(this.admcustom)), new EventHandler(this.mycustom)), this.TM.AddTss(7, true), this.TM.AddTssButton("", "以需求房源类型查看", 50, 40, 7, true, Resources.md, this.TM.AddTsItem(5, new EventHandler(this.houcustom)), null), this.TM.AddTssButton("", "以客源状态查看", 50, 40, 7, true, Resources.dr, this.TM.AddTsItem(4, new EventHandler(this.Hascustom)), null), this.TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.cusper(4, Xmldata.XmlNumber("cityes", "[city_list]>0")), Resources.cs, this.TM.AddTsItem(6, new EventHandler(this.Cicustom)), null), this.TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.cusper(3, Xmldata.XmlNumber("filmer", "")), Resources.pq, this.TM.AddTsItem(7, new EventHandler(this.Ficustom)), null), this.TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.cusper(2, Xmldata.XmlNumber("stores", "")), Resources.zl, this.TM.AddTsItem(8, new EventHandler(this.Stcustom)), null) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                // The header has 8 columns while the body grid has 9: the last header cell, 73
                // wide, sits over the two 35-wide edit and delete cells of each row.
                panel.ColumnCount = 8;
                panel.Controls.Add(this.fu.Addlabels("最后跟进", 70, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("编号", 0x48, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("客户姓名", 0x37, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("联系方式", 0x69, 0x19), 3, 0);
                panel.Controls.Add(this.fu.Addlabels("需求情况", 300, 0x19), 4, 0);
                panel.Controls.Add(this.fu.Addlabels("客户状态", 0x37, 0x19), 5, 0);
                panel.Controls.Add(this.fu.Addlabels("归属", 0x37, 0x19), 6, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 7, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            // The body is cleared and rebuilt on every page, unlike the header.
            this.tableLayoutPanel1.Controls.Clear();
            // The counter is incremented before use, so the first data row goes into grid row 1
            // and row 0 gets no control.
            int num4 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            control.ColumnCount = 9;
            // Each row is 23 high plus 2, so a full page of 20 rows gives 20 × 23 + 2 = 462, and
            // an empty result gives 2 with no rows added.
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num4++;
                // The follow-up time is passed through Utils.GetBriDate before display.
                control.Controls.Add(this.fu.Addlabel(Utils.GetBriDate(row["custom_folltimes"].ToString()), 70, 0x16), 0, num4);
                control.Controls.Add(this.fu.Addlabel(row["custom_thisno"].ToString(), 0x48, 0x16), 1, num4);
                control.Controls.Add(this.fu.Addlabel(row["custom_name"].ToString(), 0x37, 0x16), 2, num4);
                control.Controls.Add(this.fu.Addlabel(row["custom_contact"].ToString(), 0x69, 0x16), 3, num4);
                control.Controls.Add(this.fu.Addlabel(Strtext.customtype(row["custom_retypes"].ToString()), 300, 0x16), 4, num4);
                // Strtext.stname receives both the state code and the demand-type code of the row.
                control.Controls.Add(this.fu.Addlabel(Strtext.stname(row["custom_state"].ToString(), row["custom_retypes"].ToString()), 0x37, 0x16), 5, num4);
                control.Controls.Add(this.fu.Addlabel(Strtext.username(row["custom_userid"].ToString()), 0x37, 0x16), 6, num4);
                // The record id is passed to Czlabel so that the modi and del handlers receive the
                // row they act on.
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 7, num4);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 8, num4);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            // The pager gets the total count, the value rows × 23 + 131 (591 for 20 rows, 131 for
            // none), and the page-link handlers.
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }

        /// <summary>
        /// Shows the same customer columns as Rcustom with a shorter toolbar of only entry, search
        /// and "my customers", and a different caption over column 6. The row-building code is a
        /// copy of Rcustom's, so a column change has to be made in both.
        /// </summary>
        public void Pcustom(int types, int listid, int page) {
            Utils.Mypage = page;
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "客源录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)), this.TM.AddTsButton("", "客源搜索", 40, 40, 7, Resources.cx, new EventHandler(this.seachfrm)), this.TM.AddTssButton("", "我的客源", 50, 40, 7, Strtext.cusper(1, 2), Resources.gr, this.TM.AddTsItem(9, new EventHandler(this.admcustom)), new EventHandler(this.mycustom)) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                panel.ColumnCount = 8;
                panel.Controls.Add(this.fu.Addlabels("最后跟进", 70, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("编号", 0x48, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("客户姓名", 0x37, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("联系方式", 0x69, 0x19), 3, 0);
                panel.Controls.Add(this.fu.Addlabels("需求情况", 300, 0x19), 4, 0);
                panel.Controls.Add(this.fu.Addlabels("客户状态", 0x37, 0x19), 5, 0);
                panel.Controls.Add(this.fu.Addlabels("原归属", 0x37, 0x19), 6, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 7, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int num3 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            control.ColumnCount = 9;
            // Same height rule as the other lists: 23 per row plus 2.
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num3++;
                control.Controls.Add(this.fu.Addlabel(Utils.GetBriDate(row["custom_folltimes"].ToString()), 70, 0x16), 0, num3);
                control.Controls.Add(this.fu.Addlabel(row["custom_thisno"].ToString(), 0x48, 0x16), 1, num3);
                control.Controls.Add(this.fu.Addlabel(row["custom_name"].ToString(), 0x37, 0x16), 2, num3);
                control.Controls.Add(this.fu.Addlabel(row["custom_contact"].ToString(), 0x69, 0x16), 3, num3);
                control.Controls.Add(this.fu.Addlabel(Strtext.customtype(row["custom_retypes"].ToString()), 300, 0x16), 4, num3);
                control.Controls.Add(this.fu.Addlabel(Strtext.stname(row["custom_state"].ToString(), row["custom_retypes"].ToString()), 0x37, 0x16), 5, num3);
                control.Controls.Add(this.fu.Addlabel(Strtext.username(row["custom_userid"].ToString()), 0x37, 0x16), 6, num3);
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 7, num3);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 8, num3);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            // Same pager call and arguments as in Rcustom.
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }

        /// <summary>
        /// Menu handler for the administrator-state filter: it sets Utils.MyTypes to 2 and
        /// Utils.Twosel to Utils.Maths of the clicked menu item's Name, then redraws the page
        /// stored in Utils.Mypage. The sender has to be a ToolStripMenuItem or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void admty(object sender, EventArgs e) {
            Utils.MyTypes = 2;
            Utils.Twosel = Utils.Maths(((ToolStripMenuItem)sender).Name);
            this.execution(Utils.Mypage);
        }

        /// <summary>
        /// Shows one page of administrator records; the toolbar depends on the current user's
        /// admins permission level in Struser.strperm.
        /// </summary>
        public void Admins(int types, int listid, int page) {
            Utils.Mypage = page;
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                // The separator is built with true only when strperm.admins is above 1. The city,
                // area and store buttons pass Strtext.isper of the admins level, a fixed number
                // (5, 4 or 3) and the XmlNumber count. Their menu handlers are the house handlers
                // Cihouse, Fihouse and Sthouse, while the state menu uses admty.
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "管理员录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)), this.TM.AddTsButton("", "管理员搜索", 40, 40, 7, Resources.cx, new EventHandler(this.seachfrm)), (Struser.strperm.admins > 1) ? this.TM.AddTss(7, true) : this.TM.AddTss(7, false), this.TM.AddTssButton("", "以管理员状态查看", 50, 40, 7, true, Resources.md, this.TM.AddTsItem(10, new EventHandler(this.admty)), null), this.TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isper(Struser.strperm.admins, 5, Xmldata.XmlNumber("cityes", "[city_list]>0")), Resources.cs, this.TM.AddTsItem(6, new EventHandler(this.Cihouse)), null), this.TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.isper(Struser.strperm.admins, 4, Xmldata.XmlNumber("filmer", "")), Resources.pq, this.TM.AddTsItem(7, new EventHandler(this.Fihouse)), null), this.TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isper(Struser.strperm.admins, 3, Xmldata.XmlNumber("stores", "")), Resources.zl, this.TM.AddTsItem(8, new EventHandler(this.Sthouse)), null) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                // 9 header columns against 10 in the body, again because the 73-wide operation
                // header covers two 35-wide action cells.
                panel.ColumnCount = 9;
                panel.Controls.Add(this.fu.Addlabels("入职时间", 70, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("姓 名", 50, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("所属部门", 80, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("联系电话", 0x66, 0x19), 3, 0);
                panel.Controls.Add(this.fu.Addlabels("预 览", 0xf0, 0x19), 4, 0);
                panel.Controls.Add(this.fu.Addlabels("所在门店", 70, 0x19), 5, 0);
                panel.Controls.Add(this.fu.Addlabels("状态", 50, 0x19), 6, 0);
                panel.Controls.Add(this.fu.Addlabels("创建者", 50, 0x19), 7, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 8, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int num4 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            control.ColumnCount = 10;
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num4++;
                control.Controls.Add(this.fu.Addlabel(Utils.GetBriDate(row["myadm_times"].ToString()), 70, 0x16), 0, num4);
                control.Controls.Add(this.fu.Addlabel(row["myadm_myname"].ToString(), 50, 0x16), 1, num4);
                // The position field goes through Utils.Maths before Strtext.organiname turns it
                // into the department text.
                control.Controls.Add(this.fu.Addlabel(Strtext.organiname(Utils.Maths(row["myadm_position"].ToString())), 80, 0x16), 2, num4);
                control.Controls.Add(this.fu.Addlabel(row["myadm_tel"].ToString(), 0x66, 0x16), 3, num4);
                // The preview cell joins the permission name and the task name with a comma.
                // int.Parse throws FormatException if either field is empty or not numeric, which
                // stops the whole page from being drawn.
                control.Controls.Add(this.fu.Addlabel(Strtext.permname(int.Parse(row["myadm_permis"].ToString())) + "," + Strtext.taskemname(int.Parse(row["myadm_task"].ToString())), 0xf0, 0x16), 4, num4);
                control.Controls.Add(this.fu.Addlabel(Strtext.storesname(row["myadm_stores"].ToString()), 70, 0x16), 5, num4);
                control.Controls.Add(this.fu.Addlabel(Struser.userstate(row["myadm_state"].ToString()), 50, 0x16), 6, num4);
                // The creator column parses myadm_userid with int.Parse, so it fails the same way
                // on non-numeric data, and it uses Struser.username rather than the Strtext
                // version used by the other lists.
                control.Controls.Add(this.fu.Addlabel(Struser.username(int.Parse(row["myadm_userid"].ToString())), 50, 0x16), 7, num4);
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 8, num4);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 9, num4);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            // Same pager call as the other lists.
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }

        /// <summary>
        /// Shows one page of announcements with only an entry button in the toolbar.
        /// </summary>
        public void announ(int types, int listid, int page) {
            Utils.Mypage = page;
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "公告录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                panel.ColumnCount = 6;
                panel.Controls.Add(this.fu.Addlabels("公告时间", 70, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("发布人", 0x64, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("公告主题", 120, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("公告内容", 0x16a, 0x19), 3, 0);
                panel.Controls.Add(this.fu.Addlabels("公告类型", 60, 0x19), 4, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 7, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int num3 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            // The body has 7 columns: five data cells and the edit and delete labels.
            control.ColumnCount = 7;
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num3++;
                control.Controls.Add(this.fu.Addlabel(Utils.GetBriDate(row["announ_times"].ToString()), 70, 0x16), 0, num3);
                // The publisher column is filled by Strtext.username from the announcement's user
                // field.
                control.Controls.Add(this.fu.Addlabel(Strtext.username(row["announ_user"].ToString()), 0x64, 0x16), 1, num3);
                control.Controls.Add(this.fu.Addlabel(row["announ_title"].ToString(), 120, 0x16), 2, num3);
                // The content passes through Utils.Cut with 25 before it is placed in the 362-wide
                // cell.
                control.Controls.Add(this.fu.Addlabel(Utils.Cut(row["announ_view"].ToString(), 0x19), 0x16a, 0x16), 3, num3);
                // Strtext.anntype turns the stored announcement type into its display text.
                control.Controls.Add(this.fu.Addlabel(Strtext.anntype(row["announ_type"].ToString()), 60, 0x16), 4, num3);
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 5, num3);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 6, num3);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }

        /// <summary>
        /// Shows one page of permission records with only an entry button; it has 4 header columns
        /// over a 5-column body.
        /// </summary>
        public void permis(int types, int listid, int page) {
            Utils.Mypage = page;
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "权限录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                panel.ColumnCount = 4;
                panel.Controls.Add(this.fu.Addlabels("权限名称", 100, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("等级", 0x2d, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("权限预览", 0x23a, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 3, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int num3 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            control.ColumnCount = 5;
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num3++;
                control.Controls.Add(this.fu.Addlabel(row["permis_name"].ToString(), 100, 0x16), 0, num3);
                control.Controls.Add(this.fu.Addlabel(row["permis_level"].ToString(), 0x2d, 0x16), 1, num3);
                // permis_hsmodi is shown as stored, with no Strtext lookup, in a 570-wide cell
                // that matches the 0x23a header width.
                control.Controls.Add(this.fu.Addlabel(row["permis_hsmodi"].ToString(), 570, 0x16), 2, num3);
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 3, num3);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 4, num3);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }

        /// <summary>
        /// Shows one page of contract records; the "my contracts" button and the separator depend
        /// on the user's turnov permission level.
        /// </summary>
        public void turnov(int types, int listid, int page) {
            Utils.Mypage = page;
            int tablenumber = Dataoper.TableNumber(Utils.Module, types, listid);
            DataTable dataTable = Dataoper.AllTable(Utils.Module, types, listid, page, 20);
            this.tableLayoutPanel1.Height = 0x1d0;
            this.tableLayoutPanel3.Height = 0x1b;
            if (page <= 1) {
                this.tableLayoutPanel4.Controls.Clear();
                // When strperm.turnov is above 1, "my contracts" is a split button with the
                // admhouse menu; otherwise it is a plain button that calls only myhouse. The casts
                // give both branches of the conditional the common ToolStripItem type. The city,
                // area and store buttons get their flag from Strtext.isbool of the XmlNumber count
                // alone, without a permission level.
                ToolStripItem[] toolStripItems = new ToolStripItem[] { this.TM.AddTsButton("", "合同录入", 40, 40, 7, Resources.hlr, new EventHandler(this.add)), this.TM.AddTsButton("", "合同搜索", 40, 40, 7, Resources.cx, new EventHandler(this.seachfrm)), (Struser.strperm.turnov > 1) ? (ToolStripItem)this.TM.AddTssButton("", "我的合同", 50, 40, 7, Strtext.cusper(1, 2), Resources.gr, this.TM.AddTsItem(9, new EventHandler(this.admhouse)), new EventHandler(this.myhouse)) : (ToolStripItem)this.TM.AddTsButton("", "我的合同", 40, 40, 7, Resources.gr, new EventHandler(this.myhouse)), (Struser.strperm.turnov > 1) ? this.TM.AddTss(7, true) : this.TM.AddTss(7, false), this.TM.AddTssButton("", "以所在城市查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("cityes", "[city_list]>0")), Resources.cs, this.TM.AddTsItem(6, new EventHandler(this.Cihouse)), null), this.TM.AddTssButton("", "以所在片区查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("filmer", "")), Resources.pq, this.TM.AddTsItem(7, new EventHandler(this.Fihouse)), null), this.TM.AddTssButton("", "以所在门店查看", 50, 40, 7, Strtext.isbool(Xmldata.XmlNumber("stores", "")), Resources.zl, this.TM.AddTsItem(8, new EventHandler(this.Sthouse)), null) };
                this.tableLayoutPanel4.Controls.Add(this.TM.AddItem(Resources.tool, toolStripItems), 0, 0);
                this.tableLayoutPanel2.Controls.Clear();
                TableLayoutPanel panel = this.fu.AddTable();
                panel.ColumnCount = 9;
                // Column widths here must match the body's Addlabel widths below so header and
                // rows line up: 60, 60, 60, 210, 60, 80, 102, 80 and then 73 for the two action
                // cells.
                panel.Controls.Add(this.fu.Addlabels("签约时间", 60, 0x19), 0, 0);
                panel.Controls.Add(this.fu.Addlabels("业务员", 60, 0x19), 1, 0);
                panel.Controls.Add(this.fu.Addlabels("客户姓名", 60, 0x19), 2, 0);
                panel.Controls.Add(this.fu.Addlabels("房源地址", 210, 0x19), 3, 0);
                panel.Controls.Add(this.fu.Addlabels("业主姓名", 60, 0x19), 4, 0);
                panel.Controls.Add(this.fu.Addlabels("合同类型", 80, 0x19), 5, 0);
                panel.Controls.Add(this.fu.Addlabels("合同状态", 0x66, 0x19), 6, 0);
                panel.Controls.Add(this.fu.Addlabels("所在门店", 80, 0x19), 7, 0);
                panel.Controls.Add(this.fu.Addlabels("操作", 0x49, 0x19), 8, 0);
                this.tableLayoutPanel2.Controls.Add(panel, 0, 0);
            }
            this.tableLayoutPanel1.Controls.Clear();
            int num3 = 0;
            TableLayoutPanel control = this.fu.AddTable();
            control.ColumnCount = 10;
            this.tableLayoutPanel1.Height = (dataTable.Rows.Count * 0x17) + 2;
            foreach (DataRow row in dataTable.Rows) {
                num3++;
                // The first column shows turnov_update through GetBriDate.
                control.Controls.Add(this.fu.Addlabel(Utils.GetBriDate(row["turnov_update"].ToString()), 60, 0x16), 0, num3);
                control.Controls.Add(this.fu.Addlabel(Strtext.username(row["turnov_pressuser"].ToString()), 60, 0x16), 1, num3);
                control.Controls.Add(this.fu.Addlabel(row["turnov_cusname"].ToString(), 60, 0x16), 2, num3);
                control.Controls.Add(this.fu.Addlabel(row["turnov_haddress"].ToString(), 210, 0x16), 3, num3);
                control.Controls.Add(this.fu.Addlabel(row["turnov_ownname"].ToString(), 60, 0x16), 4, num3);
                // The contract type is displayed as stored, while the status below is decoded.
                control.Controls.Add(this.fu.Addlabel(row["turnov_types"].ToString(), 80, 0x16), 5, num3);
                // turnov_status is parsed with int.Parse before Strtext.statustr maps it, so an
                // empty or non-numeric status throws FormatException while the page is being
                // built.
                control.Controls.Add(this.fu.Addlabel(Strtext.statustr(int.Parse(row["turnov_status"].ToString())), 0x66, 0x16), 6, num3);
                // The store column goes through Strtext.storesname, as in the administrator list.
                control.Controls.Add(this.fu.Addlabel(Strtext.storesname(row["turnov_stores"].ToString()), 80, 0x16), 7, num3);
                control.Controls.Add(this.fu.Czlabel("修改", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.modi)), 8, num3);
                control.Controls.Add(this.fu.Czlabel("删除", row["id"].ToString(), 0x23, 0x16, new MouseEventHandler(this.del)), 9, num3);
            }
            this.tableLayoutPanel1.Controls.Add(control, 0, 0);
            // Same pager call as the other lists: for 20 rows it passes 20 × 23 + 131 = 591.
            this.fu.AddPage(tablenumber, (dataTable.Rows.Count * 0x17) + 0x83, this.tableLayoutPanel3, new MouseEventHandler(this.link), new EventHandler(this.ComLink));
        }
    }
}
