using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm
{
    /// <summary>
    /// 弹出框: the rows of main's sign-off panel and the attendance record they save, the quick
    /// follow-up and listing detail pop-ups shown in main's timetable, and the reset on the first
    /// login of the day.
    /// </summary>
    public class TanChu
    {
        /// <summary>
        /// main's hidden overlay panel (590 by 401 at 100,55). Every pop-up here clears it and
        /// shows it; its close label hides it again.
        /// </summary>
        public static TableLayoutPanel timetable = new TableLayoutPanel();
        private AddControl MyAdd = new AddControl();
        // The sign-off controls AddTable made last; Subok reads them.
        private TextBox reason = new TextBox();
        private TextBox backtime = new TextBox();
        private CheckBox isrel = new CheckBox();
        private int trendtype = 1;
        // The listing the quick follow-up is written for, and its note type (0 house, 1 retail).
        private int comartid;
        private int comtype;
        private string what = "自看";

        #region 退出考勤
        /// <summary>
        /// One row of the sign-off panel (400 wide): types 1 the attendance type, 2 the reason, 3
        /// the expected return time, 4 the 同时发布信息 box, 0 the buttons, where 确认退出 calls
        /// confirm.
        /// </summary>
        public Control AddTable(int types, MouseEventHandler confirm)
        {
            TableLayoutPanel AddTable = new TableLayoutPanel();
            AddTable.Width = 398;
            AddTable.Margin = new Padding(0);
            AddTable.Padding = new Padding(0);
            AddTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 1)
            {
                AddTable.Height = 35;
                AddTable.ColumnCount = 6;
                AddTable.Padding = new Padding(0, 5, 0, 0);
                AddTable.Controls.Add(MyAdd.Addlabel("考勤类型:", 70, 25), 0, 0);
                // Type 0 is the clock-in written at login; the sign-off types are 1 to 5, each
                // radio's Name holding its number.
                trendtype = 1;
                for (int i = 1; i <= 5; i++)
                {
                    AddTable.Controls.Add(MyAdd.Addradio(i.ToString(), Strtext.TrendName(i), i == 1, 60, 21, TypeClick), i, 0);
                }
            }
            else if (types == 2)
            {
                AddTable.Height = 120;
                AddTable.ColumnCount = 2;
                AddTable.Controls.Add(MyAdd.Addlabel("事由:", 70, 25), 0, 0);
                reason = MyAdd.AddTextBox("reason", "", 310, 110);
                AddTable.Controls.Add(reason, 1, 0);
            }
            else if (types == 3)
            {
                AddTable.Height = 35;
                AddTable.ColumnCount = 2;
                AddTable.Controls.Add(MyAdd.Addlabel("归来时间:", 70, 25), 0, 0);
                backtime = MyAdd.AddTexts("backtime", Utils.GetDateTime(), 200, 21);
                AddTable.Controls.Add(backtime, 1, 0);
            }
            else if (types == 4)
            {
                AddTable.Height = 35;
                AddTable.ColumnCount = 1;
                isrel = MyAdd.AddCheckBox("isrel", "同时发布信息", 200, 25, false);
                AddTable.Controls.Add(isrel, 0, 0);
            }
            else
            {
                AddTable.Height = 40;
                AddTable.ColumnCount = 4;
                AddTable.Controls.Add(MyAdd.Addlabel("", 90, 30), 0, 0);
                AddTable.Controls.Add(MyAdd.Addbutton("sub", "确认退出", 80, 25, 5, confirm), 1, 0);
                AddTable.Controls.Add(MyAdd.Addlabel("", 50, 30), 2, 0);
                AddTable.Controls.Add(MyAdd.Addbutton("ret", "取消", 80, 25, 5, RetClick), 3, 0);
            }
            return AddTable;
        }

        private void TypeClick(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                trendtype = Utils.Maths(((RadioButton)sender).Name);
            }
        }

        /// <summary>
        /// 取消 hides the sign-off panel, the parent of this button's row.
        /// </summary>
        private void RetClick(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Parent.Visible = false;
        }

        /// <summary>
        /// Saves the sign-off as an attendance record. Returns 0 when the return time is not a
        /// date, 1 when the save fails, 2 when it is saved with 同时发布信息 ticked, 3 when saved.
        /// </summary>
        public int Subok()
        {
            if (!Utils.isdate(backtime.Text))
            {
                return 0;
            }
            if (!DbInsert.Insertrends(reason.Text, backtime.Text, Utils.myid, Struser.userinfo.stores, Struser.userinfo.filmer, trendtype))
            {
                return 1;
            }
            DbUpdate.updatetrends(Utils.myid);
            return isrel.Checked ? 2 : 3;
        }

        /// <summary>
        /// First login of the day: the user's posting sites in ReSite start the day from the values
        /// a newly ticked site gets (allnum, position and regnum 0, curnum 1), so each site's daily
        /// limit counts again from zero.
        /// </summary>
        public void Setempty(string userid)
        {
            Sqlser.ReadXml(userid);
            foreach (XmlNode node in Sqlser.DataXml.SelectNodes("//ReSite/String[@name='allnum' or @name='position' or @name='regnum']"))
            {
                node.InnerText = "0";
            }
            foreach (XmlNode node in Sqlser.DataXml.SelectNodes("//ReSite/String[@name='curnum']"))
            {
                node.InnerText = "1";
            }
            Sqlser.SaveXml(userid, Sqlser.DataXml.OuterXml);
        }
        #endregion

        #region 弹出框
        /// <summary>
        /// Clears timetable and shows it with a title row (text and close label) above content.
        /// </summary>
        private void OpenTable(string text, Control content)
        {
            timetable.Controls.Clear();
            timetable.Visible = true;
            timetable.Width = 590;
            timetable.Height = 401;
            timetable.RowCount = 2;
            timetable.ColumnCount = 1;
            timetable.Location = new Point(100, 55);
            timetable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            TableLayoutPanel title = new TableLayoutPanel();
            title.Width = 590;
            title.Height = 25;
            title.Margin = new Padding(0);
            title.Padding = new Padding(0);
            title.ColumnCount = 2;
            title.Controls.Add(MyAdd.Addlabel(text, 563, 25), 0, 0);
            title.Controls.Add(MyAdd.Addlabel(CloseClick), 1, 0);
            timetable.Controls.Add(title, 0, 0);
            timetable.Controls.Add(content, 0, 1);
        }

        private void CloseClick(object sender, EventArgs e)
        {
            timetable.Visible = false;
            timetable.Controls.Clear();
        }

        /// <summary>
        /// 快速写跟进: the note type radios, the note box and the buttons for listing artid. mode 1
        /// writes a retail note, any other a house note.
        /// </summary>
        public void opencomm(int mode, int artid)
        {
            comartid = artid;
            comtype = mode == 1 ? 1 : 0;
            what = "自看";
            TableLayoutPanel AddTables = new TableLayoutPanel();
            AddTables.Width = 590;
            AddTables.Height = 372;
            AddTables.Margin = new Padding(0);
            AddTables.Padding = new Padding(0);
            AddTables.ColumnCount = 1;
            AddTables.RowCount = 3;
            TableLayoutPanel radios = new TableLayoutPanel();
            radios.Width = 590;
            radios.Height = 30;
            radios.ColumnCount = 4;
            radios.Margin = new Padding(0);
            radios.Padding = new Padding(15, 10, 0, 0);
            radios.Controls.Add(MyAdd.Addradio("what", "自看", true, 70, 21, RadClick), 0, 0);
            radios.Controls.Add(MyAdd.Addradio("what", "看业主", false, 80, 21, RadClick), 1, 0);
            radios.Controls.Add(MyAdd.Addradio("what", "房源有变动", false, 100, 21, RadClick), 2, 0);
            radios.Controls.Add(MyAdd.Addradio("what", "其他", false, 70, 21, RadClick), 3, 0);
            AddTables.Controls.Add(radios, 0, 0);
            TextBox notes = MyAdd.AddTextBox("notes", "", 545, 285);
            notes.Margin = new Padding(20, 7, 0, 0);
            AddTables.Controls.Add(notes, 0, 1);
            TableLayoutPanel buttons = new TableLayoutPanel();
            buttons.Width = 590;
            buttons.Height = 40;
            buttons.ColumnCount = 4;
            buttons.Margin = new Padding(0);
            buttons.Padding = new Padding(0);
            buttons.Controls.Add(MyAdd.Addlabel("", 155, 30), 0, 0);
            buttons.Controls.Add(MyAdd.Addbutton("sub", "跟进", 50, 25, 3, ComClick), 1, 0);
            buttons.Controls.Add(MyAdd.Addlabel("", 125, 30), 2, 0);
            buttons.Controls.Add(MyAdd.Addbutton("ret", "关闭", 50, 25, 3, CloseClick), 3, 0);
            AddTables.Controls.Add(buttons, 0, 2);
            OpenTable("快速写跟进", AddTables);
        }

        private void RadClick(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                what = ((RadioButton)sender).Text;
            }
        }

        /// <summary>
        /// Saves the note and, as the listing's own 写跟进 does, refreshes the listing time.
        /// </summary>
        private void ComClick(object sender, EventArgs e)
        {
            if (!DbInsert.Insertcommen(what, MyAdd.Request("notes", timetable), comartid, Utils.myid, comtype))
            {
                MessageBox.Show("跟进失败！请检查服务器状态！");
                return;
            }
            if (comtype == 1)
            {
                DbUpdate.refretail(comartid);
            }
            else
            {
                DbUpdate.refhouser(comartid);
            }
            MessageBox.Show("恭喜！跟进成功！");
            CloseClick(sender, e);
        }

        /// <summary>
        /// The detail pop-up of listing artid. mode 1, or a retail module (3, 4), reads the retail
        /// table; otherwise the house table.
        /// </summary>
        public void opendetail(int mode, int artid)
        {
            string pre = (mode == 1 || Utils.Module == 3 || Utils.Module == 4) ? "retail" : "house";
            DataTable dt = Xmldata.XmlTable(pre == "retail" ? "retail" : "houser", "[id]=" + artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("该信息已被删除!");
                return;
            }
            DataRow dr = dt.Rows[0];
            pre = pre + "_";
            string[] items = {
                "编号:" + dr[pre + "thisno"], "标题:" + dr[pre + "title"],
                "楼盘:" + Strtext.estatestr(Utils.Maths(dr[pre + "esid"].ToString())), "楼层:" + dr[pre + "floor"] + "楼/" + dr[pre + "allfloor"] + "层",
                "面积:" + Utils.housestr(dr[pre + "area"].ToString()) + "㎡", "价格:" + Utils.housestr(dr[pre + "price"].ToString()) + dr[pre + "pricetype"],
                pre == "retail_" ? "业态:" + dr["retail_commer"] : "户型:" + dr["house_spartroom"] + "室" + dr["house_sparthall"] + "厅" + dr["house_bath"] + "卫", "装修:" + dr[pre + "decor"],
                "朝向:" + dr[pre + "toward"], "产权:" + dr[pre + "propertype"], "状态:" + dr[pre + "status"], "看房:" + dr[pre + "seehou"],
                "钥匙:" + dr[pre + "keyloca"], "录入人:" + Strtext.username(dr[pre + "userid"].ToString()), "刷新时间:" + Utils.GetBriDate(dr[pre + "reftimes"].ToString()), "添加时间:" + Utils.GetBriDate(dr[pre + "times"].ToString()) };
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 560;
            table.AutoSize = true;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.ColumnCount = 4;
            for (int i = 0; i < items.Length; i++)
            {
                table.Controls.Add(MyAdd.Addlabel(items[i], 139, 22), i % 4, i / 4);
            }
            // The description spans the four columns; its height allows about 15 px per character
            // over 520 px, as the listing's own pop-ups do.
            string detail = "描述:" + dr[pre + "detail"];
            Label detlab = MyAdd.Addlabel(detail, 556, (detail.Length * 15 / 520) * 15 + 27);
            table.Controls.Add(detlab, 0, items.Length / 4);
            table.SetColumnSpan(detlab, 4);
            Panel Panels = new Panel();
            Panels.Width = 580;
            Panels.Height = 365;
            Panels.Margin = new Padding(3, 3, 0, 0);
            Panels.Padding = new Padding(0);
            Panels.AutoScroll = true;
            Panels.Controls.Add(table);
            OpenTable("信息详情", Panels);
        }
        #endregion
    }
}
