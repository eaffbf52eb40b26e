/*
 * Builds and drives a pop-up panel of customer follow-up tools inside two host TableLayoutPanels:
 * a toolbar of four buttons, a follow-up entry form, a follow-up history list, a
 * modification-record list and a list of matched houses or retail units. AddTable(moditable,
 * mytable) must be called first, because it stores the two host panels that every later handler
 * clears, fills and shows or hides. A toolbar click goes to retClick, which rebuilds table3 with a
 * title row and a body chosen by the button's Name (AddTables, then TypeTable or TypePanel). The
 * entry form's remind-time box opens a MonthCalendar in jdtable, and the chosen date is written
 * back into that box. subClick reads the form back out of table3 by control name and saves it
 * through DbInsert and DbUpdate.
 */
namespace Qualevel.MyForm
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Qualevel.Common;
    using Qualevel.Data;

    /// <summary>
    /// Holds no data of its own beyond the chosen follow-up type and references to the two host
    /// panels; all record data comes from Xmldata, Strtext and Struser, keyed by Utils.artid.
    /// </summary>
    public class custom
    {
        /// <summary>
        /// Follow-up category that subClick saves. It starts with the same text as the radio that
        /// TypeTable(0) creates pre-checked, so a form submitted without touching the radios still
        /// has a matching type; RadClick overwrites it.
        /// </summary>
        private string type = "看房反馈";
        private FormUi fu = new FormUi();
        private AddControl MyAdd = new AddControl();
        /// <summary>
        /// Main pop-up host. This placeholder instance is replaced by the moditable argument of the
        /// public AddTable; retClick, CloseClick, mcdate and subClick all act on whatever panel is
        /// stored here.
        /// </summary>
        private TableLayoutPanel table3 = new TableLayoutPanel();
        /// <summary>
        /// Host for the date picker. It is replaced by the mytable argument of AddTable and is
        /// cleared and hidden whenever the main pop-up is rebuilt or a date is picked.
        /// </summary>
        private TableLayoutPanel jdtable = new TableLayoutPanel();

        /// <summary>
        /// Stores the two host panels for later use and returns an 8-column toolbar row. A
        /// 490-pixel blank label pushes four buttons to the right, with 10-pixel spacer labels
        /// between them, so the cells add up to 790 pixels, roughly the 0x317 (791) panel width.
        /// Every button uses retClick, which tells them apart only by the Name given here
        /// ("wricom", "chkcom", "matching", "chkmodi"), so those names must stay in step with
        /// AddTables.
        /// </summary>
        public TableLayoutPanel AddTable(TableLayoutPanel moditable, TableLayoutPanel mytable)
        {
            this.table3 = moditable;
            this.jdtable = mytable;
            TableLayoutPanel panel = new TableLayoutPanel
            {
                Width = 0x317,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Dock = DockStyle.Fill,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.None,
                ColumnCount = 8,
                Height = 30
            };
            panel.Controls.Add(this.MyAdd.Addlabel("", 490, 0x20), 0, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("wricom", "写跟进", 60, 0x19, 3, new MouseEventHandler(this.retClick)), 1, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 10, 0x20), 2, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("chkcom", "看跟进", 60, 0x19, 3, new MouseEventHandler(this.retClick)), 3, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 10, 0x20), 4, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("matching", "匹配房源", 70, 0x19, 3, new MouseEventHandler(this.retClick)), 5, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 10, 0x20), 6, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("chkmodi", "看修改记录", 80, 0x19, 3, new MouseEventHandler(this.retClick)), 7, 0);
            return panel;
        }

        /// <summary>
        /// Shared handler for all four toolbar buttons. It first clears and hides the calendar
        /// host, so a date picker left open from an earlier form cannot stay over the new content.
        /// It then empties table3 and lays it out as a two-row bordered box, 590 by 401 pixels at
        /// (100, 36).
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            this.jdtable.Controls.Clear();
            this.jdtable.Visible = false;
            this.table3.Controls.Clear();
            this.table3.Visible = true;
            this.table3.Width = 590;
            this.table3.Height = 0x191;
            this.table3.RowCount = 2;
            this.table3.Location = new Point(100, 0x24);
            this.table3.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // Row 0 is the title bar, which shows the clicked button's caption. Row 1 is the body,
            // picked by the button's Name. The casts assume the sender is a Button, which holds
            // for the four toolbar controls wired here.
            this.table3.Controls.Add(this.AddTable(((Button)sender).Text), 0, 0);
            this.table3.Controls.Add(this.AddTables(((Button)sender).Name), 0, 1);
        }

        /// <summary>
        /// Title row for the pop-up: a 563-pixel (0x233) label with the caption, then a label built
        /// by the handler-taking Addlabel overload and wired to CloseClick. Together they fill the
        /// 590-pixel row.
        /// </summary>
        private TableLayoutPanel AddTable(string butext)
        {
            TableLayoutPanel panel = new TableLayoutPanel
            {
                Width = 590,
                Margin = new Padding(0),
                Padding = new Padding(0),
                CellBorderStyle = TableLayoutPanelCellBorderStyle.None,
                ColumnCount = 2,
                Height = 0x19
            };
            panel.Controls.Add(this.MyAdd.Addlabel(butext, 0x233, 0x19), 0, 0);
            panel.Controls.Add(this.MyAdd.Addlabel(new MouseEventHandler(this.CloseClick)), 1, 0);
            return panel;
        }

        /// <summary>
        /// Large text box for the follow-up body ("view"). It wraps text, accepts Enter as a new
        /// line and scrolls vertically, so long notes stay inside the fixed size passed in. The
        /// left and top margins place it inside its cell.
        /// </summary>
        private TextBox AddTextBox(string name, string text, int width, int height, int marginleft, int margintop)
        {
            TextBox box = new TextBox
            {
                Name = name,
                Text = text,
                WordWrap = true,
                Multiline = true,
                AcceptsReturn = true,
                Size = new Size(width, height),
                ScrollBars = ScrollBars.Vertical,
                Margin = new Padding(marginleft, margintop, 0, 0),
                Padding = new Padding(0, 0, 0, 0),
                ForeColor = Color.FromArgb(0x60, 0x68, 0x76)
            };
            return box;
        }

        /// <summary>
        /// Single-line-looking box, 545 by 24 pixels (0x221 by 0x18). It is Multiline only so that
        /// Size can set the height, while WordWrap and AcceptsReturn are off. The optional handler
        /// lets TypeTable(2) open the calendar when the remind-time box is clicked.
        /// </summary>
        public TextBox AddTextBox(string name, string text, MouseEventHandler myevent)
        {
            TextBox box = new TextBox
            {
                Name = name,
                Text = text,
                Multiline = true,
                WordWrap = false,
                AcceptsReturn = false,
                Size = new Size(0x221, 0x18),
                Margin = new Padding(3, 3, 3, 3),
                Padding = new Padding(0, 0, 0, 0),
                TextAlign = HorizontalAlignment.Left,
                Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x86),
                ForeColor = Color.FromArgb(0x60, 0x68, 0x76)
            };
            // A null handler is allowed; the box is then returned without a click subscription.
            if (myevent != null)
            {
                box.MouseClick += new MouseEventHandler(myevent.Invoke);
            }
            return box;
        }

        /// <summary>
        /// Builds one section of the pop-up body, chosen by buTab: 0 is the row of three type
        /// radios, 1 is the follow-up text box, 2 is the remind-time box, 3 wraps the matched-house
        /// list from TypePanel(3), and any other value gives the row of submit and close buttons.
        /// AddTables uses 0, 1, 2 and 4 for the entry form and 3 for matching.
        /// </summary>
        private TableLayoutPanel TypeTable(int buTab)
        {
            TableLayoutPanel panel = new TableLayoutPanel
            {
                Width = 590,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Dock = DockStyle.Fill,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.None
            };
            if (buTab == 0)
            {
                panel.Height = 30;
                panel.ColumnCount = 3;
                panel.Padding = new Padding(15, 10, 0, 0);
                // All three radios share the group name "type", and each one reports to RadClick,
                // which keeps the chosen caption in the type field. Only the first radio starts
                // checked, which matches the field's initial value.
                panel.Controls.Add(this.MyAdd.Addradio("type", "看房反馈", true, 100, 0x15, new EventHandler(this.RadClick)), 0, 0);
                panel.Controls.Add(this.MyAdd.Addradio("type", "预约看房", false, 100, 0x15, new EventHandler(this.RadClick)), 1, 0);
                panel.Controls.Add(this.MyAdd.Addradio("type", "其他事项", false, 100, 0x15, new EventHandler(this.RadClick)), 2, 0);
                return panel;
            }
            if (buTab == 1)
            {
                panel.Height = 0x10b;
                panel.ColumnCount = 1;
                // Named "view" because subClick reads the follow-up text back with
                // MyAdd.Request("view", table3); renaming it would break that lookup.
                panel.Controls.Add(this.AddTextBox("view", "", 0x221, 250, 20, 7), 0, 0);
                return panel;
            }
            if (buTab == 2)
            {
                panel.Height = 30;
                panel.ColumnCount = 1;
                panel.Padding = new Padding(0x11, 0, 0, 0);
                // Named "remindtime" so that mcdate and subClick can find it inside table3. The
                // starting text is a prompt rather than a date; clicking the box runs TextBoxClick
                // to show the calendar.
                panel.Controls.Add(this.AddTextBox("remindtime", "提醒时间(留空则为不提醒)", new MouseEventHandler(this.TextBoxClick)), 1, 0);
                return panel;
            }
            if (buTab == 3)
            {
                panel.Height = 0x174;
                panel.ColumnCount = 1;
                panel.Controls.Add(this.TypePanel(3), 0, 0);
                return panel;
            }
            panel.Height = 40;
            panel.ColumnCount = 4;
            panel.Controls.Add(this.MyAdd.Addlabel("", 0x9b, 30), 0, 0);
            // The submit button runs subClick, and the second button closes the pop-up through
            // CloseClick, the same handler as the title-bar close label.
            panel.Controls.Add(this.MyAdd.Addbutton("sub", "跟进", 50, 0x19, 3, new MouseEventHandler(this.subClick)), 1, 0);
            panel.Controls.Add(this.MyAdd.Addlabel("", 0x7d, 30), 2, 0);
            panel.Controls.Add(this.MyAdd.Addbutton("ret", "关闭", 50, 0x19, 3, new MouseEventHandler(this.CloseClick)), 3, 0);
            return panel;
        }

        /// <summary>
        /// Runs when a date is picked in the calendar that TextBoxClick created. e.Start is turned
        /// into a string, normalized by Utils.GetStandardDate and written into the remindtime box
        /// found inside table3, so the entry form must still be open. The calendar host is then
        /// emptied and hidden.
        /// </summary>
        private void mcdate(object sender, DateRangeEventArgs e)
        {
            this.MyAdd.ReqCon("remindtime", this.table3).Text = Utils.GetStandardDate("" + e.Start + "");
            this.jdtable.Controls.Clear();
            this.jdtable.Visible = false;
        }

        /// <summary>
        /// Shows a fresh MonthCalendar in jdtable, a 270 by 180 panel at (120, 184), over the entry
        /// form. The old calendar is cleared first, so repeated clicks do not stack calendars.
        /// ScrollChange = 1 makes each arrow click move one month.
        /// </summary>
        private void TextBoxClick(object sender, EventArgs e)
        {
            this.jdtable.Controls.Clear();
            this.jdtable.Visible = true;
            this.jdtable.Width = 270;
            this.jdtable.Height = 180;
            this.jdtable.Location = new Point(120, 0xb8);
            MonthCalendar calendar = new MonthCalendar {
                ScrollChange = 1,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            calendar.DateSelected += new DateRangeEventHandler(this.mcdate);
            this.jdtable.Controls.Add(calendar, 0, 0);
        }

        /// <summary>
        /// Runs for the type radios. The Checked test keeps a radio that is turning off from
        /// overwriting the type with its own caption; only a checked radio's text is stored.
        /// </summary>
        private void RadClick(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                this.type = ((RadioButton)sender).Text;
            }
        }

        /// <summary>
        /// Chooses the pop-up body from the toolbar button's Name. "wricom" stacks four TypeTable
        /// sections into the entry form. "chkcom" shows the follow-up history, "chkmodi" shows the
        /// modification records, and "matching" shows matched listings. Any other name gives an
        /// empty panel.
        /// </summary>
        private TableLayoutPanel AddTables(string butname)
        {
            TableLayoutPanel panel = new TableLayoutPanel
            {
                Height = 0x174,
                Width = 590,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Dock = DockStyle.Fill,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.None
            };
            if (butname == "wricom")
            {
                panel.RowCount = 4;
                panel.ColumnCount = 1;
                panel.Controls.Add(this.TypeTable(0), 0, 0);
                panel.Controls.Add(this.TypeTable(1), 0, 1);
                panel.Controls.Add(this.TypeTable(2), 0, 2);
                panel.Controls.Add(this.TypeTable(4), 0, 3);
                return panel;
            }
            // After filling the panel, "chkcom" does not return here; it falls through the
            // "matching" test, which does not match, and reaches the final return with the history
            // panel.
            if (butname == "chkcom")
            {
                panel.ColumnCount = 1;
                panel.Controls.Add(this.TypePanel(1), 0, 0);
            }
            else if (butname == "chkmodi")
            {
                panel.ColumnCount = 1;
                panel.Controls.Add(this.TypePanel(2), 0, 0);
                return panel;
            }
            if (butname == "matching")
            {
                panel.ColumnCount = 1;
                panel.Controls.Add(this.TypeTable(3), 0, 0);
            }
            return panel;
        }

        /// <summary>
        /// Builds a scrollable 525 by 350 panel (0x20d wide), filled according to buTab. 1 is
        /// follow-up history, 2 is modification records, and 3 is matched houses or retail units.
        /// AutoScroll lets lists taller than the panel scroll. In any other case, including 2 when
        /// the user lacks the modirecord permission, an empty panel is returned.
        /// </summary>
        private Panel TypePanel(int buTab)
        {
            Panel panel = new Panel();
            panel.Controls.Clear();
            panel.Width = 0x20d;
            panel.Height = 350;
            panel.Margin = new Padding(30, 7, 0, 0);
            panel.Padding = new Padding(0);
            panel.AutoScroll = true;
            if (buTab == 1)
            {
                // Each record uses two grid rows, a header label and a body label, so the row
                // counter goes up by 2 per record. Zero records leave RowCount at 0 and an empty
                // table.
                int columns = 0;
                TableLayoutPanel control = new TableLayoutPanel {
                    Width = 500,
                    AutoSize = true,
                    Margin = new Padding(0),
                    Padding = new Padding(0),
                    CellBorderStyle = TableLayoutPanelCellBorderStyle.Single
                };
                // Reads the follow records whose follow_viewid equals the current Utils.artid. The
                // filter is built by joining strings.
                DataTable table = Xmldata.XmlTable("follow", "[follow_viewid]=" + Utils.artid + "");
                foreach (DataRow row in table.Rows)
                {
                    // Header line: the user name that Strtext.username finds for follow_userid,
                    // four spaces, then the follow time, in a 505-pixel (0x1f9) label.
                    control.Controls.Add(this.MyAdd.comlabel(Strtext.username(row["follow_userid"].ToString()) + "    " + row["follow_times"].ToString(), 0x1f9, 0x19), 0, columns);
                    // Estimates body height from text length, using integer division:
                    // ((length*15)/520)*15 + 27. A 20-character note gives 300/520 = 0, so 27
                    // pixels. A 40-character note gives 600/520 = 1, so 15 + 27 = 42 pixels.
                    control.Controls.Add(this.MyAdd.Addlabel(row["follow_view"].ToString(), 0x1f9, ((row["follow_view"].ToString().Length * 15) / 520) * 15 + 27), 0, columns + 1);
                    columns += 2;
                }
                control.RowCount = columns;
                panel.Controls.Add(control);
                return panel;
            }
            // Shown only when the user's permission set allows viewing modification records.
            // Without it, the code skips to the buTab 3 test, which does not match, and the empty
            // panel is returned.
            if ((buTab == 2) && Struser.strperm.modirecord)
            {
                int recordRow = 0;
                TableLayoutPanel recordTable = new TableLayoutPanel {
                    Width = 500,
                    AutoSize = true,
                    Margin = new Padding(0),
                    Padding = new Padding(0),
                    CellBorderStyle = TableLayoutPanelCellBorderStyle.Single
                };
                // Filters the modire records by both the current Utils.Module and Utils.artid, so
                // records of another module with the same id are left out.
                foreach (DataRow record in Xmldata.XmlTable("modire", "[modire_module]=" + Utils.Module + " and [modire_artid]=" + Utils.artid + "").Rows)
                {
                    recordTable.Controls.Add(this.MyAdd.comlabel(Strtext.username(record["modire_userid"].ToString()) + "    " + record["modire_times"].ToString(), 0x1f9, 0x19), 0, recordRow);
                    // The body height here is Utils.arrint of the content times 15 pixels, unlike
                    // the length-based estimate used for follow-up history.
                    recordTable.Controls.Add(this.MyAdd.Addlabel(record["modire_content"].ToString(), 0x1f9, Utils.arrint(record["modire_content"].ToString()) * 15), 0, recordRow + 1);
                    recordRow += 2;
                }
                recordTable.RowCount = recordRow;
                panel.Controls.Add(recordTable);
                return panel;
            }
            if (buTab == 3)
            {
                DataTable rentRetails;
                int rowIndex;
                int listCount;
                // Loads the current customer. Its retypes and houtype values pick one of four
                // layouts: house or retail combined with the two retypes values. Any other
                // combination adds the empty 8-column table with no headers.
                StrCus custom = Struser.GetCustom(Utils.artid);
                panel.Width = 0x242;
                panel.Height = 360;
                panel.Margin = new Padding(5, 5, 0, 0);
                TableLayoutPanel houseTable = new TableLayoutPanel();
                rowIndex = 0;
                houseTable.Width = 0x231;
                houseTable.AutoSize = true;
                houseTable.ColumnCount = 8;
                houseTable.Margin = new Padding(0);
                houseTable.Padding = new Padding(0);
                houseTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                // Grid layout for this and the three branches below: row 0 holds eight header
                // labels (fu.Addlabels, 29 pixels high), and each listing fills one 25-pixel row
                // from row 1 down, with eight cells.
                if ((custom.retypes == 0) && (custom.houtype == 0))
                {
                    DataTable saleHouses = Strtext.CusHouse(Utils.artid);
                    listCount = Strtext.CusHouse(Utils.artid).Rows.Count;
                    houseTable.Controls.Add(this.fu.Addlabels("编号", 0x41, 0x1d), 0, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("详细地址", 160, 0x1d), 1, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("楼层", 0x20, 0x1d), 2, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("户型", 50, 0x1d), 3, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("面积", 0x37, 0x1d), 4, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("装修", 0x2d, 0x1d), 5, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("价格", 0x5a, 0x1d), 6, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("产权", 0x37, 0x1d), 7, 0);
                    foreach (DataRow house in saleHouses.Rows)
                    {
                        rowIndex++;
                        // Every cell is built by fu.Czlabel with the listing's id and the onhou
                        // handler, so a click on any cell of a row carries the same id.
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_thisno"].ToString(), house["id"].ToString(), 0x41, 0x19, new MouseEventHandler(this.onhou)), 0, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_address"].ToString(), house["id"].ToString(), 160, 0x19, new MouseEventHandler(this.onhou)), 1, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_floor"].ToString() + "/" + house["house_allfloor"].ToString(), house["id"].ToString(), 0x20, 0x19, new MouseEventHandler(this.onhou)), 2, rowIndex);
                        TableLayoutControlCollection controls = houseTable.Controls;
                        FormUi fu = this.fu;
                        // Joins room, hall, bath and balcony counts with slashes, for example
                        // "3/2/1/1".
                        string[] values = new string[] { house["house_spartroom"].ToString(), "/", house["house_sparthall"].ToString(), "/", house["house_bath"].ToString(), "/", house["house_balcony"].ToString() };
                        controls.Add(fu.Czlabel(string.Concat(values), house["id"].ToString(), 50, 0x19, new MouseEventHandler(this.onhou)), 3, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(house["house_area"].ToString()) + "㎡", house["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 4, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_decor"].ToString(), house["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 5, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(house["house_price"].ToString()) + house["house_pricetype"].ToString(), house["id"].ToString(), 0x5a, 0x19, new MouseEventHandler(this.onhou)), 6, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_propertype"].ToString(), house["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 7, rowIndex);
                    }
                    houseTable.RowCount = rowIndex;
                    // Sets the table height explicitly as 26 pixels per listing plus 31 for the
                    // header. For example, 3 listings give 3*26 + 31 = 109 pixels.
                    houseTable.Height = (listCount * 0x1a) + 0x1f;
                }
                else if ((custom.retypes == 1) && (custom.houtype == 0))
                {
                    DataTable rentHouses = Strtext.CusHouse(Utils.artid);
                    int rentHouseCount = Strtext.CusHouse(Utils.artid).Rows.Count;
                    houseTable.Controls.Add(this.fu.Addlabels("编号", 0x41, 0x1d), 0, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("详细地址", 160, 0x1d), 1, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("楼层", 0x20, 0x1d), 2, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("户型", 50, 0x1d), 3, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("面积", 0x37, 0x1d), 4, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("装修", 0x2d, 0x1d), 5, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("价格", 0x5a, 0x1d), 6, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("类型", 0x37, 0x1d), 7, 0);
                    // Same grid as the first branch. Only the last header differs, while the
                    // column still shows house_propertype.
                    foreach (DataRow house in rentHouses.Rows)
                    {
                        rowIndex++;
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_thisno"].ToString(), house["id"].ToString(), 0x41, 0x19, new MouseEventHandler(this.onhou)), 0, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_address"].ToString(), house["id"].ToString(), 160, 0x19, new MouseEventHandler(this.onhou)), 1, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_floor"].ToString() + "/" + house["house_allfloor"].ToString(), house["id"].ToString(), 0x20, 0x19, new MouseEventHandler(this.onhou)), 2, rowIndex);
                        TableLayoutControlCollection controls = houseTable.Controls;
                        FormUi fu = this.fu;
                        string[] values = new string[] { house["house_spartroom"].ToString(), "/", house["house_sparthall"].ToString(), "/", house["house_bath"].ToString(), "/", house["house_balcony"].ToString() };
                        controls.Add(fu.Czlabel(string.Concat(values), house["id"].ToString(), 50, 0x19, new MouseEventHandler(this.onhou)), 3, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(house["house_area"].ToString()) + "㎡", house["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 4, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_decor"].ToString(), house["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 5, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(house["house_price"].ToString()) + house["house_pricetype"].ToString(), house["id"].ToString(), 0x5a, 0x19, new MouseEventHandler(this.onhou)), 6, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(house["house_propertype"].ToString(), house["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 7, rowIndex);
                    }
                    houseTable.RowCount = rowIndex;
                    houseTable.Height = (rentHouseCount * 0x1a) + 0x1f;
                }
                else if ((custom.retypes == 0) && (custom.houtype == 1))
                {
                    DataTable saleRetails = Strtext.CusHouse(Utils.artid);
                    int saleRetailCount = Strtext.CusHouse(Utils.artid).Rows.Count;
                    houseTable.Controls.Add(this.fu.Addlabels("编号", 0x41, 0x1d), 0, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("详细地址", 170, 0x1d), 1, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("楼层", 0x20, 0x1d), 2, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("面积", 50, 0x1d), 3, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("开间", 0x2d, 0x1d), 4, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("装修", 0x2d, 0x1d), 5, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("价格", 0x5a, 0x1d), 6, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("产权", 0x37, 0x1d), 7, 0);
                    // Retail listings read retail_ fields and swap the layout: area is column 3
                    // and bay width, suffixed "米", is column 4. They have no room-count column,
                    // and the address column is 170 pixels.
                    foreach (DataRow retail in saleRetails.Rows)
                    {
                        rowIndex++;
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_thisno"].ToString(), retail["id"].ToString(), 0x41, 0x19, new MouseEventHandler(this.onhou)), 0, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_address"].ToString(), retail["id"].ToString(), 170, 0x19, new MouseEventHandler(this.onhou)), 1, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_floor"].ToString() + "/" + retail["retail_allfloor"].ToString(), retail["id"].ToString(), 0x20, 0x19, new MouseEventHandler(this.onhou)), 2, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_area"].ToString()) + "㎡", retail["id"].ToString(), 50, 0x19, new MouseEventHandler(this.onhou)), 3, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_bay"].ToString()) + "米", retail["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 4, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_decor"].ToString(), retail["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 5, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_price"].ToString()) + retail["retail_pricetype"].ToString(), retail["id"].ToString(), 0x5a, 0x19, new MouseEventHandler(this.onhou)), 6, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_propertype"].ToString(), retail["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 7, rowIndex);
                    }
                    houseTable.RowCount = rowIndex;
                    houseTable.Height = (saleRetailCount * 0x1a) + 0x1f;
                }
                else if ((custom.retypes == 1) && (custom.houtype == 1))
                {
                    rentRetails = Strtext.CusHouse(Utils.artid);
                    listCount = Strtext.CusHouse(Utils.artid).Rows.Count;
                    houseTable.Controls.Add(this.fu.Addlabels("编号", 0x41, 0x1d), 0, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("详细地址", 170, 0x1d), 1, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("楼层", 0x20, 0x1d), 2, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("面积", 50, 0x1d), 3, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("开间", 0x2d, 0x1d), 4, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("装修", 0x2d, 0x1d), 5, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("价格", 0x5a, 0x1d), 6, 0);
                    houseTable.Controls.Add(this.fu.Addlabels("类型", 0x37, 0x1d), 7, 0);
                    // Same retail grid as the previous branch. Only the last header differs, while
                    // the column still shows retail_propertype.
                    foreach (DataRow retail in rentRetails.Rows)
                    {
                        rowIndex++;
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_thisno"].ToString(), retail["id"].ToString(), 0x41, 0x19, new MouseEventHandler(this.onhou)), 0, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_address"].ToString(), retail["id"].ToString(), 170, 0x19, new MouseEventHandler(this.onhou)), 1, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_floor"].ToString() + "/" + retail["retail_allfloor"].ToString(), retail["id"].ToString(), 0x20, 0x19, new MouseEventHandler(this.onhou)), 2, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_area"].ToString()) + "㎡", retail["id"].ToString(), 50, 0x19, new MouseEventHandler(this.onhou)), 3, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_bay"].ToString()) + "米", retail["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 4, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_decor"].ToString(), retail["id"].ToString(), 0x2d, 0x19, new MouseEventHandler(this.onhou)), 5, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(Utils.housestr(retail["retail_price"].ToString()) + retail["retail_pricetype"].ToString(), retail["id"].ToString(), 0x5a, 0x19, new MouseEventHandler(this.onhou)), 6, rowIndex);
                        houseTable.Controls.Add(this.fu.Czlabel(retail["retail_propertype"].ToString(), retail["id"].ToString(), 0x37, 0x19, new MouseEventHandler(this.onhou)), 7, rowIndex);
                    }
                    houseTable.RowCount = rowIndex;
                    houseTable.Height = (listCount * 0x1a) + 0x1f;
                }
                panel.Controls.Add(houseTable);
            }
            return panel;
        }

        private void onhou(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the pop-up by hiding table3 and emptying it. Because the controls are gone, a
        /// later Request or ReqCon lookup against table3 will not find the form until retClick
        /// builds it again.
        /// </summary>
        private void CloseClick(object sender, EventArgs e)
        {
            this.table3.Visible = false;
            this.table3.Controls.Clear();
        }

        /// <summary>
        /// Saves a follow-up from the entry form. The text and remind time are looked up in table3
        /// by control name. A time that Utils.isNull rejects after Utils.timestr is replaced by
        /// Utils.GetDateTime(). Nothing is saved unless both the type and the text pass
        /// Utils.isNull.
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            StrCus cus = Struser.GetCustom(Utils.artid);
            string text = this.MyAdd.Request("view", this.table3);
            string times = Utils.timestr(this.MyAdd.Request("remindtime", this.table3));
            if (Utils.isNull(times))
            {
                times = Utils.GetDateTime();
            }
            if (!Utils.isNull(this.type) && !Utils.isNull(text))
            {
                // On failed insert, a message is shown and the method returns with the form still
                // open and its input kept, so the user can try again.
                if (!DbInsert.Insertfollow(this.type, text, times, Utils.myid, Utils.artid))
                {
                    MessageBox.Show("跟进失败！请检查服务器状态！");
                    return;
                }
                // The customer record is then updated: a userid of 0 goes through
                // DbUpdate.convercustom with the current user's id, and any other userid through
                // DbUpdate.mycustom. This happens only after the insert has succeeded.
                if (cus.userid == 0)
                {
                    DbUpdate.convercustom(Utils.myid, Utils.artid);
                }
                else
                {
                    DbUpdate.mycustom(Utils.artid);
                }
                // On success, the pop-up is closed the same way as CloseClick.
                MessageBox.Show("恭喜！跟进成功！");
                this.table3.Visible = false;
                this.table3.Controls.Clear();
            }
        }
    }
}
