/*
 * Builds and configures the Windows Forms controls that the application's screens assemble from,
 * and returns each new control to the caller to place. The factory methods return Labels, flat
 * Buttons, ComboBoxes, TableLayoutPanels and Panels. The pager builders work out a page count and
 * a window of up to five page buttons, then fill a caller's table. Each page button carries its
 * target page in its Name, so one shared click handler can serve them all. Row labels from
 * Rowlabel react to hover and click by searching the shared table1 field for controls with the
 * same Name, so they only react once they sit in table1. Other methods strip the MDI client border
 * through Win32 calls, build the sections of a permission editor, and build start-page dashboard
 * blocks from data read through Xmldata and Dataoper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm {

    /// <summary>
    /// 公用控件(TableLayoutPanel,Panel,GroupBox,TreeView等)建造父类
    /// </summary>
    public class FormUi {
        /// <summary>
        /// One AddControl instance per FormUi, shared by AddTable, MainTable and MainPanl to build
        /// input rows, spacer labels, buttons, title labels and web views.
        /// </summary>
        AddControl MyAdd = new AddControl();
        /// <summary>
        /// Shared search root for the Rowlabel event handlers: labelMM, labelML and labelclick only
        /// look through this table's children and grandchildren. The caller must fill it with the
        /// row labels for hover and click feedback to appear.
        /// </summary>
        public TableLayoutPanel table1 = new TableLayoutPanel();
        /// <summary>
        /// Win32 user32 imports that newmain uses to read and rewrite the MDI client's window
        /// styles and then refresh its frame.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        extern private static int GetWindowLong(IntPtr hWnd, int Index);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        extern private static int SetWindowLong(IntPtr hWnd, int Index, int Value);
        [DllImport("user32.dll", ExactSpelling = true)]
        extern private static int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        /// <summary>
        /// Win32 index values for Get/SetWindowLong: -16 selects the normal window style and -20
        /// selects the extended style.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        /// <summary>
        /// WS_BORDER is the thin-border bit of the normal style and WS_EX_CLIENTEDGE is the
        /// sunken-edge bit of the extended style; newmain clears both.
        /// </summary>
        private const int WS_BORDER = 0x00800000;
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        /// <summary>
        /// Win32 SetWindowPos flag bits. newmain ORs NOSIZE, NOMOVE, NOZORDER, NOACTIVATE,
        /// FRAMECHANGED and NOOWNERZORDER, which gives 0x0001|0x0002|0x0004|0x0010|0x0020|0x0200 =
        /// 0x0237.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOREDRAW = 0x0008;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_HIDEWINDOW = 0x0080;
        private const uint SWP_NOCOPYBITS = 0x0100;
        private const uint SWP_NOOWNERZORDER = 0x0200;
        private const uint SWP_NOSENDCHANGING = 0x0400;
        /// <summary>
        /// Backing field for the corner size used by Round. The setter keeps it at zero or above,
        /// and zero selects the square-corner branch.
        /// </summary>
        private int _Radius;
        #region  圆角类
        /// <summary>
        /// 圆角弧度大小(0为不要圆角)
        /// </summary>
        [System.ComponentModel.Description("圆角弧度(0为不要圆角)")]
        [System.ComponentModel.Browsable(true)]
        public int _setRoundRadius {
            // Negative input is clamped rather than rejected: setting -5 stores 0, so Round then
            // builds a plain rectangle.
            set {
                if (value < 0)
                    _Radius = 0;
                else
                    _Radius = value;
            }
            get { return _Radius; }
        }
        /// <summary>
        /// Builds a new Region of width by height with rounded corners. The radius is passed to
        /// AddArc as the width and height of each corner's bounding box, so the visible curve has
        /// half that radius. For radius 20 on 200x100, the corner boxes are at (0,0), (179,0),
        /// (180,80) and (0,80), each 20x20. Region is IDisposable, and each call returns a fresh
        /// one for the caller to hold.
        /// </summary>
        public System.Drawing.Region Round(int width, int height) {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            int left = 0;
            int top = 0;
            int right = width;
            int bottom = height;
            // A local copy of the field, read once for all the arithmetic below.
            int _Radius = this._Radius;
            if (_Radius > 0) {
                // The arcs run clockwise from the top-left corner: 180 to 270, 270 to 360, 0 to
                // 90, and 90 to 180 degrees. GraphicsPath links each arc's end to the next arc's
                // start with a straight segment, and these segments form the top, right and bottom
                // edges.
                path.AddArc(left, top, _Radius, _Radius, 180, 90);
                path.AddArc(right - _Radius - 1, top, _Radius, _Radius, 270, 90);
                path.AddArc(right - _Radius, bottom - _Radius, _Radius, _Radius, 0, 90);
                path.AddArc(left, bottom - _Radius, _Radius, _Radius, 90, 90);
                // Closing the figure adds the left edge, from the end of the bottom-left arc back
                // to the start of the first arc.
                path.CloseAllFigures();
                return new System.Drawing.Region(path);
            } else {
                // Only reached when _Radius is 0, because the setter never stores a negative
                // value. Every offset then vanishes, and the four lines trace (0,0), (width,0),
                // (width,height) and (0,height), a rectangle covering the full size.
                path.AddLine(left + _Radius, top, right - _Radius, top);
                path.AddLine(right, top + _Radius, right, bottom - _Radius);
                path.AddLine(right - _Radius, bottom, left + _Radius, bottom);
                path.AddLine(left, top + _Radius, left, bottom - _Radius);
                path.CloseAllFigures();
                return new System.Drawing.Region(path);
            }
        }
        #endregion
        #region 无边框MDI客户窗口
        /// <summary>
        /// Removes the sunken border that Windows draws around the MDI client area of thisform.
        /// </summary>
        public void newmain(Form thisform) {
            MdiClient mdiClient = null;
            // Scans the form's direct children and stops at the first MdiClient. The form is
            // expected to hold one, as it does once it is an MDI container. If none is found,
            // mdiClient stays null and reading its Handle below throws a NullReferenceException.
            for (int i = 0; i < thisform.Controls.Count; i++) {
                mdiClient = thisform.Controls[i] as MdiClient;
                if (mdiClient != null)
                    break;
            }
            // The style is read, modified and written back, so every bit other than the two being
            // cleared is kept as Windows has it.
            int style = GetWindowLong(mdiClient.Handle, GWL_STYLE);
            int extendedStyle = GetWindowLong(mdiClient.Handle, GWL_EXSTYLE);
            // AND with the complement clears a single bit. For example, style 0x56800000 becomes
            // 0x56000000.
            style &= ~WS_BORDER;
            extendedStyle &= ~WS_EX_CLIENTEDGE;
            SetWindowLong(mdiClient.Handle, GWL_STYLE, style);
            SetWindowLong(mdiClient.Handle, GWL_EXSTYLE, extendedStyle);
            // Changing the style words alone does not redraw the non-client frame. SetWindowPos
            // with SWP_FRAMECHANGED makes Windows recalculate it. NOSIZE, NOMOVE and NOZORDER make
            // the zero coordinates and null insert-after handle meaningless, so position, size and
            // stacking stay as they are.
            SetWindowPos(mdiClient.Handle, IntPtr.Zero, 0, 0, 0, 0,
                SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE
                | SWP_FRAMECHANGED | SWP_NOOWNERZORDER);
        }
        #endregion
        #region 一些label控件
        /// <summary>
        /// Builds a data-row cell whose Name ties it to its row. Every label given the same name is
        /// highlighted together on hover, marked on click and opens the same detail on
        /// double-click, because the handlers match by Name inside table1. ForeColor comes from the
        /// caller.
        /// </summary>
        public Label Rowlabel(string text, string name, int width, int height, Color Colors) {
            Label lab = new Label();
            lab.Text = text;
            lab.Name = name;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.MouseLeave += new EventHandler(labelML);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            lab.MouseMove += new MouseEventHandler(labelMM);
            lab.MouseClick += new MouseEventHandler(labelclick);
            lab.DoubleClick += new EventHandler(Douclick);
            lab.ForeColor = Colors;
            // A new ConMenu is created for each label, and the label and its row name are handed
            // to LoadMenustrip.
            ConMenu menu = new ConMenu();
            menu.LoadMenustrip(lab, name);
            return lab;
        }

        /// <summary>
        /// A plain centred label with zero margin and padding, so adjacent cells in a
        /// TableLayoutPanel sit flush against each other.
        /// </summary>
        public Label Addlabel(string text, int width, int height) {
            Label lab = new Label();
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            return lab;
        }

        /// <summary>
        /// Builds a title-bar button label 24 px high. When types is 2 it is the close image at 42
        /// px wide; when types is 1 it is the zd image at 30 px; any other value gives the zx image
        /// at 31 px. Each choice wires its own MouseMove and MouseLeave pair, which swap to the
        /// hover image and back.
        /// </summary>
        public Label closelabel(int types, MouseEventHandler myevent) {
            Label lab = new Label();
            lab.Height = 24;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            if (types == 2) {
                lab.Width = 42;
                lab.MouseMove += new MouseEventHandler(mclose);
                lab.MouseLeave += new EventHandler(outclose);
                lab.BackgroundImage = Qualevel.MyForm.Properties.Resources.close2;
            } else if (types == 1) {
                lab.Width = 30;
                lab.MouseMove += new MouseEventHandler(mzd);
                lab.MouseLeave += new EventHandler(outzd);
                lab.BackgroundImage = Qualevel.MyForm.Properties.Resources.zd;
            } else {
                lab.Width = 31;
                lab.MouseMove += new MouseEventHandler(mzx);
                lab.MouseLeave += new EventHandler(outzx);
                lab.BackgroundImage = Qualevel.MyForm.Properties.Resources.zx;
            }
            // The click handler is optional. Passing null yields a button that only shows the
            // hover effect.
            if (myevent != null) {
                lab.MouseClick += new MouseEventHandler(myevent);
            }
            return lab;
        }

        /// <summary>
        /// Hover image for the close button. It is attached only by closelabel, so the sender is
        /// always a Label. MouseMove repeats while the pointer moves, so the same image is assigned
        /// again and again.
        /// </summary>
        private void mclose(object sender, MouseEventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.moveclose;
        }

        /// <summary>
        /// Restores the resting close image when the pointer leaves, the counterpart of mclose.
        /// </summary>
        private void outclose(object sender, EventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.close2;
        }

        /// <summary>
        /// Hover image for the zd variant from closelabel types 1.
        /// </summary>
        private void mzd(object sender, MouseEventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.movezd;
        }

        /// <summary>
        /// Restores the resting zd image when the pointer leaves.
        /// </summary>
        private void outzd(object sender, EventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.zd;
        }

        /// <summary>
        /// Hover image for the zx variant, used by closelabel for any types other than 1 or 2.
        /// </summary>
        private void mzx(object sender, MouseEventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.movezx;
        }

        /// <summary>
        /// Restores the resting zx image when the pointer leaves.
        /// </summary>
        private void outzx(object sender, EventArgs e) {
            Label webc = (Label)sender;
            webc.BackgroundImage = Qualevel.MyForm.Properties.Resources.zx;
        }

        /// <summary>
        /// A centred label with red text (255, 0, 48) and no Name. The click handler is optional
        /// and is skipped when null.
        /// </summary>
        public Label redlabel(string text, int width, int height, MouseEventHandler myevent) {
            Label lab = new Label();
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            // The same red, FromArgb(255, 0, 48), as the named overload below.
            lab.ForeColor = Color.FromArgb(0xFF, 0x00, 0x30);
            if (myevent != null) {
                lab.MouseClick += new MouseEventHandler(myevent);
            }
            return lab;
        }

        /// <summary>
        /// Same as the overload above but also sets Name, so a shared click handler can tell labels
        /// apart through the sender's Name.
        /// </summary>
        public Label redlabel(string text, string name, int width, int height, MouseEventHandler myevent) {
            Label lab = new Label();
            lab.Text = text;
            lab.Name = name;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            lab.ForeColor = Color.FromArgb(0xFF, 0x00, 0x30);
            if (myevent != null) {
                lab.MouseClick += new MouseEventHandler(myevent);
            }
            return lab;
        }

        /// <summary>
        /// Like Addlabel but with a light cyan background (204, 255, 255), giving a highlighted
        /// cell.
        /// </summary>
        public Label Addlabels(string text, int width, int height) {
            Label lab = new Label();
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.BackColor = Color.FromArgb(0xCC, 0xFF, 0xFF);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            return lab;
        }

        /// <summary>
        /// A left-aligned title strip with a tiled background image and near-white text. Its Name
        /// is always "titleabc", so every label built here shares that name. The font is 宋体 at 10
        /// pt, with GDI character set 134 passed explicitly.
        /// </summary>
        public Label yslabel(string text, int width, int height, Bitmap image) {
            Label lab = new Label();
            lab.Width = width;
            lab.Height = height;
            lab.Text = text;
            lab.Name = "titleabc";
            lab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lab.Margin = new Padding(0, 0, 0, 0);
            lab.Padding = new Padding(0, 0, 0, 0);
            lab.BackgroundImage = image;
            lab.BackgroundImageLayout = ImageLayout.Tile;
            lab.TextAlign = ContentAlignment.MiddleLeft;
            lab.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lab.ForeColor = Color.FromArgb(0xfa, 0xfa, 0xfa);
            return lab;
        }

        /// <summary>
        /// A 51 px high icon tile with no Text: the image is centred, and the caption is kept only
        /// in Name and in the tooltip. myevent is wrapped without a null check, so callers must
        /// supply a handler.
        /// </summary>
        public Label titlabel(string text, int width, Bitmap image, MouseEventHandler myevent) {
            Label lab = new Label();
            lab.Width = width;
            lab.Height = 51;
            lab.Name = text;
            lab.FlatStyle = FlatStyle.Standard;
            lab.Margin = new Padding(0, 0, 0, 0);
            lab.Padding = new Padding(0, 0, 0, 0);
            lab.BackgroundImage = image;
            lab.BackgroundImageLayout = ImageLayout.Center;
            lab.MouseClick += new MouseEventHandler(myevent);
            // Each call creates its own ToolTip. It shows after 1000 ms, stays for 5000 ms and
            // waits 500 ms between tips. ShowAlways makes it appear even when the owning form is
            // not active.
            ToolTip ToolTip_1 = new ToolTip();
            ToolTip_1.AutoPopDelay = 5000;
            ToolTip_1.InitialDelay = 1000;
            ToolTip_1.ReshowDelay = 500;
            ToolTip_1.ShowAlways = true;
            ToolTip_1.SetToolTip(lab, text);
            return lab;
        }
        #endregion

        #region  分页
  /// <summary>
        /// 所有表格页
        /// </summary>
        /// <param name="total"></param>
        /// <param name="heights"></param>
        /// <param name="MyTable"></param>
        /// <param name="linkevent"></param>
        /// <param name="comevent"></param>
        public void AddPage(int total, int heights, TableLayoutPanel MyTable, MouseEventHandler linkevent, EventHandler comevent) {
            // Twenty or fewer records fit on one page, so no pager is built. The host table is
            // collapsed to height 0 and returns before Clear, leaving any existing children in
            // place.
            if (total <= 20) { MyTable.Height = 0; return; }
            // Clearing first means each call replaces the previous pager row instead of stacking a
            // second one.
            MyTable.Controls.Clear();
            // The pager sits at a fixed x of 22, and the caller supplies the vertical position.
            MyTable.Location = new Point(22, heights);
            TableLayoutPanel table = new TableLayoutPanel();
            table.Refresh();
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            int allpage = 0;
            int strless = 0;
            int strmax = 0;

            // Ceiling division by the 20-per-page size: 95 records give 95/20 = 4, and the
            // remainder 15 adds one, so 5 pages.
            allpage = total / 20;
            allpage = total % 20 != 0 ? allpage + 1 : allpage;
            allpage = allpage == 0 ? 1 : allpage;
            // The current page is read from the shared static Utils.Mypage. Previous and next are
            // clamped to 1..allpage, so on page 1 "上页" targets 1 and on the last page "下页" targets
            // the last page.
            int znew = Utils.Mypage <= 1 ? 1 : Utils.Mypage - 1;
            int xnew = Utils.Mypage >= allpage ? allpage : Utils.Mypage + 1;

            // Picks the window of numbered buttons: normally from current-2 to current+2. Near the
            // end it starts at allpage-3, and on page 1 it ends at 5; both ends are then clamped
            // into 1..allpage. Traces: 5 pages, page 3 gives 1..5; 15 pages, page 15 gives 12..15;
            // page 1 gives 1..5; page 2 gives 1..4.
            strless = (Utils.Mypage + 2) > allpage ? (allpage - 3) : (Utils.Mypage - 2);
            strmax = Utils.Mypage < 2 ? 5 : (Utils.Mypage + 2);
            if (strless < 1) { strless = 1; }
            if (allpage < strmax) { strmax = allpage; }
            // Seven fixed cells (status, first, previous, next, last, combo, plus one for the
            // inclusive range) plus the window width. Page 3 of 5 gives (5-1)+7 = 11 columns.
            table.ColumnCount = (strmax - strless) + 7;
            // Status text reading "page X / of Y pages / Z records", 170 px wide in column 0.
            table.Controls.Add(Addlabel("第" + Utils.Mypage + "页/共" + allpage + "页/" + total + "条记录", 170, 24), 0, 0);
            // Each Linklabel's Name holds its target page as a string, here "1", so one linkevent
            // can handle every button by reading the sender's Name.
            table.Controls.Add(Linklabel("首页", "1", 39, 21, linkevent), 1, 0);
            table.Controls.Add(Linklabel("上页", znew.ToString(), 39, 21, linkevent), 2, 0);
            // Numbered buttons fill columns 3 onward. For the window 1..5 they take columns 3 to
            // 7.
            for (int i = strless; i <= strmax; i++) {
                table.Controls.Add(Linklabel(i.ToString(), i.ToString(), 35, 21, linkevent), (i - strless) + 3, 0);
            }
            // Next, last and combo follow the window: with a window of 1..5 they land in columns
            // 8, 9 and 10.
            table.Controls.Add(Linklabel("下页", xnew.ToString(), 39, 21, linkevent), (strmax - strless) + 4, 0);
            table.Controls.Add(Linklabel("尾页", allpage.ToString(), 39, 21, linkevent), (strmax - strless) + 5, 0);
            // The combo lists every page and preselects the current one, so the user can jump
            // directly to any page.
            table.Controls.Add(AddComboBox(Utils.Mypage, allpage, 39, 21, comevent), (strmax - strless) + 6, 0);
            // The built row is placed as the single cell (0,0) of the caller's table.
            MyTable.Controls.Add(table, 0, 0);
        }
   /// <summary>
        /// 网站分页
        /// </summary>
        /// <param name="newpage"></param>
        /// <param name="total"></param>
        /// <param name="heights"></param>
        /// <param name="MyTable"></param>
        /// <param name="linkevent"></param>
        /// <param name="comevent"></param>
        public void SitePage(int newpage, int total, int heights, TableLayoutPanel MyTable, MouseEventHandler linkevent, EventHandler comevent) {
            // This is the same layout as AddPage, but with 18 records per page instead of 20 and a
            // different left offset, and the page comes from newpage, as in relPage. For example,
            // 40 records give 40/18 = 2 plus a remainder of 4, so 3 pages.
            if (total <= 18) { MyTable.Height = 0; return; }
            MyTable.Controls.Clear();
            // Unlike AddPage, the pager sits at x 3.
            MyTable.Location = new Point(3, heights);
            TableLayoutPanel table = new TableLayoutPanel();
            table.Refresh();
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            int allpage = 0;
            int strless = 0;
            int strmax = 0;

            allpage = total / 18;
            allpage = total % 18 != 0 ? allpage + 1 : allpage;
            allpage = allpage == 0 ? 1 : allpage;
            // Previous and next are clamped against the 18-per-page count. With 3 pages, page 3
            // gives previous 2 and next 3.
            int znew = newpage <= 1 ? 1 : newpage - 1;
            int xnew = newpage >= allpage ? allpage : newpage + 1;

            // With 100 records: 100/18 = 5 remainder 10, so 6 pages. On page 6, strless is 6-3 = 3
            // and strmax is 8, clamped to 6, so buttons 3..6 and (6-3)+7 = 10 columns.
            strless = (newpage + 2) > allpage ? (allpage - 3) : (newpage - 2);
            strmax = newpage < 2 ? 5 : (newpage + 2);
            if (strless < 1) { strless = 1; }
            if (allpage < strmax) { strmax = allpage; }
            table.ColumnCount = (strmax - strless) + 7;
            table.Controls.Add(Addlabel("第" + newpage + "页/共" + allpage + "页/" + total + "条记录", 170, 24), 0, 0);
            table.Controls.Add(Linklabel("首页", "1", 39, 21, linkevent), 1, 0);
            table.Controls.Add(Linklabel("上页", znew.ToString(), 39, 21, linkevent), 2, 0);
            for (int i = strless; i <= strmax; i++) {
                table.Controls.Add(Linklabel(i.ToString(), i.ToString(), 35, 21, linkevent), (i - strless) + 3, 0);
            }
            table.Controls.Add(Linklabel("下页", xnew.ToString(), 39, 21, linkevent), (strmax - strless) + 4, 0);
            table.Controls.Add(Linklabel("尾页", allpage.ToString(), 39, 21, linkevent), (strmax - strless) + 5, 0);
            table.Controls.Add(AddComboBox(newpage, allpage, 39, 21, comevent), (strmax - strless) + 6, 0);
            // The finished row replaces MyTable's contents at cell (0,0).
            MyTable.Controls.Add(table, 0, 0);
        }
  /// <summary>
        /// 列表中存在“设为常用网站”按钮的跳转分页,以合同管理为例
        /// </summary>
        /// <param name="newpage"></param>
        /// <param name="total"></param>
        /// <param name="heights"></param>
        /// <param name="MyTable"></param>
        /// <param name="linkevent"></param>
        /// <param name="comevent"></param>
        public void relPage(int newpage, int total, int heights, TableLayoutPanel MyTable, MouseEventHandler linkevent, EventHandler comevent) {
            // Same pager as AddPage with 20 records per page, but the current page comes from the
            // newpage argument instead of Utils.Mypage. The inner row gets 5 px of top padding.
            if (total <= 20) { MyTable.Height = 0; return; }
            MyTable.Controls.Clear();
            // Outer padding is reset to zero, so the only vertical offset is the inner table's 5
            // px top padding.
            MyTable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            MyTable.Location = new Point(3, heights);
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0, 5, 0, 0);
            int allpage = 0;
            int strless = 0;
            int strmax = 0;

            // With 41 records: 41/20 = 2 remainder 1, so 3 pages. On page 2, strless 0 becomes 1
            // and strmax 4 becomes 3, so the buttons are 1..3, previous targets 1 and next targets
            // 3.
            allpage = total / 20;
            allpage = total % 20 != 0 ? allpage + 1 : allpage;
            allpage = allpage == 0 ? 1 : allpage;
            int znew = newpage <= 1 ? 1 : newpage - 1;
            int xnew = newpage >= allpage ? allpage : newpage + 1;

            // Window rule as in AddPage, applied to newpage: up to two pages either side, shifted
            // to allpage-3 near the end.
            strless = (newpage + 2) > allpage ? (allpage - 3) : (newpage - 2);
            strmax = newpage < 2 ? 5 : (newpage + 2);
            if (strless < 1) { strless = 1; }
            if (allpage < strmax) { strmax = allpage; }
            table.ColumnCount = (strmax - strless) + 7;
            // Status text "page X / of Y pages / Z records" in column 0, followed by the
            // navigation buttons.
            table.Controls.Add(Addlabel("第" + newpage + "页/共" + allpage + "页/" + total + "条记录", 170, 24), 0, 0);
            table.Controls.Add(Linklabel("首页", "1", 39, 21, linkevent), 1, 0);
            table.Controls.Add(Linklabel("上页", znew.ToString(), 39, 21, linkevent), 2, 0);
            for (int i = strless; i <= strmax; i++) {
                table.Controls.Add(Linklabel(i.ToString(), i.ToString(), 35, 21, linkevent), (i - strless) + 3, 0);
            }
            table.Controls.Add(Linklabel("下页", xnew.ToString(), 39, 21, linkevent), (strmax - strless) + 4, 0);
            table.Controls.Add(Linklabel("尾页", allpage.ToString(), 39, 21, linkevent), (strmax - strless) + 5, 0);
            table.Controls.Add(AddComboBox(newpage, allpage, 39, 21, comevent), (strmax - strless) + 6, 0);
            MyTable.Controls.Add(table, 0, 0);
        }
 /// <summary>
        /// 列表中存在两种按钮的跳转分页，以常用网站,网站合作为例
        /// </summary>
        /// <param name="newpage"></param>
        /// <param name="total"></param>
        /// <param name="heights"></param>
        /// <param name="Types"></param>
        /// <param name="MyTable"></param>
        /// <param name="setevent"></param>
        /// <param name="linkevent"></param>
        /// <param name="comevent"></param>
        public void relPage(int newpage, int total, int heights, int Types, TableLayoutPanel MyTable, MouseEventHandler setevent, MouseEventHandler linkevent, EventHandler comevent) {
            // Even when one page is enough, the list still needs its action button. So instead of
            // collapsing the host, only that button is placed straight into MyTable and the method
            // returns without building a pager.
            if (total <= 20) {
                MyTable.Controls.Clear();
                MyTable.Location = new Point(3, heights);
                MyTable.Padding = new Padding(0, 5, 0, 0);
                // Types 1 gives the "设为常用网站" button and any other value gives "删除". Both get an
                // empty Name, because setevent does not target a page.
                if (Types == 1) {
                    MyTable.Controls.Add(Linklabel("设为常用网站", "", 90, 21, setevent), 0, 0);
                } else { MyTable.Controls.Add(Linklabel("删除", "", 90, 21, setevent), 0, 0); }
                return;
            }
            // For longer lists, every pager cell shifts one column right so the action button can
            // take column 0.
            MyTable.Controls.Clear();
            MyTable.Location = new Point(3, heights);
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0, 5, 0, 0);
            int allpage = 0;
            int strless = 0;
            int strmax = 0;

            allpage = total / 20;
            allpage = total % 20 != 0 ? allpage + 1 : allpage;
            allpage = allpage == 0 ? 1 : allpage;
            int znew = newpage <= 1 ? 1 : newpage - 1;
            int xnew = newpage >= allpage ? allpage : newpage + 1;

            // Same window rule as the other pagers, applied to newpage with 20 records per page.
            strless = (newpage + 2) > allpage ? (allpage - 3) : (newpage - 2);
            strmax = newpage < 2 ? 5 : (newpage + 2);
            if (strless < 1) { strless = 1; }
            if (allpage < strmax) { strmax = allpage; }
            table.ColumnCount = (strmax - strless) + 7;
            if (Types == 1) {
                table.Controls.Add(Linklabel("设为常用网站", "", 90, 21, setevent), 0, 0);
            } else { table.Controls.Add(Linklabel("删除", "", 90, 21, setevent), 0, 0); }
            // With 60 records, 3 pages and newpage 1: the window is 1..3, giving action 0, status
            // 1, first 2, previous 3, pages 4 to 6, next 7, last 8 and combo 9.
            table.Controls.Add(Addlabel("第" + newpage + "页/共" + allpage + "页/" + total + "条记录", 170, 24), 1, 0);
            table.Controls.Add(Linklabel("首页", "1", 39, 21, linkevent), 2, 0);
            table.Controls.Add(Linklabel("上页", znew.ToString(), 39, 21, linkevent), 3, 0);
            for (int i = strless; i <= strmax; i++) {
                table.Controls.Add(Linklabel(i.ToString(), i.ToString(), 35, 21, linkevent), (i - strless) + 4, 0);
            }
            table.Controls.Add(Linklabel("下页", xnew.ToString(), 39, 21, linkevent), (strmax - strless) + 5, 0);
            table.Controls.Add(Linklabel("尾页", allpage.ToString(), 39, 21, linkevent), (strmax - strless) + 6, 0);
            // The combo preselects newpage, and comevent handles the user's jump.
            table.Controls.Add(AddComboBox(newpage, allpage, 39, 21, comevent), (strmax - strless) + 7, 0);
            MyTable.Controls.Add(table, 0, 0);
        }
  /// <summary>
        /// 带翻页的控件调用
        /// </summary>
        /// <param name="text"></param>
        /// <param name="artid"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="myevent"></param>
        /// <returns></returns>
        public Button Linklabel(string text, string artid, int width, int height, MouseEventHandler myevent) {
            // Despite its name, this builds a flat Button. Name holds artid, the target page or id
            // that the click handler reads back from the sender; Text is the visible caption. The
            // 5 px left margin spaces consecutive buttons.
            Button lab = new Button();
            lab.Name = artid;
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.FlatStyle = FlatStyle.Flat;
            lab.Margin = new Padding(5, 0, 0, 0);
            lab.Padding = new Padding(0, 0, 0, 0);
            lab.TextAlign = ContentAlignment.BottomCenter;
            // Grows past the given size when the caption needs it: under Mono a flat button 21 high
            // draws no text.
            lab.AutoSize = true;
            // myevent is wrapped without a null check, so every caller must pass a handler.
            lab.MouseClick += new MouseEventHandler(myevent);
            return lab;
        }

        /// <summary>
        /// A centred blue (80, 140, 230) action label. Name carries artid, so the shared click
        /// handler knows which record was clicked. A handler is required, as in Linklabel.
        /// </summary>
        public Label Czlabel(string text, string artid, int width, int height, MouseEventHandler myevent) {
            Label lab = new Label();
            lab.Name = artid;
            lab.Text = text;
            lab.Width = width;
            lab.Height = height;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0);
            lab.ForeColor = Color.FromArgb(0x50, 0x8c, 0xe6);
            lab.TextAlign = ContentAlignment.MiddleCenter;
            lab.MouseClick += new MouseEventHandler(myevent);
            return lab;
        }

        /// <summary>
        /// text is the current page, 1-based, and allpage is the number of entries to offer.
        /// </summary>
        public ComboBox AddComboBox(int text, int allpage, int width, int height, EventHandler myevent) {
            ComboBox box = new ComboBox();
            box.Width = width;
            box.Height = height;
            // DropDownList lets the user pick only a listed page, with no typing of arbitrary
            // values.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Margin = new Padding(5, 0, 0, 0);
            box.Padding = new Padding(0);
            // Items are the boxed integers 1..allpage, so the item at index k is page k+1.
            for (int i = 1; i <= allpage; i++) {
                box.Items.Add(i);
            }
            // The page maps to a zero-based index: page 3 selects index 2. A page outside
            // 1..allpage throws ArgumentOutOfRangeException.
            box.SelectedIndex = text - 1;
            // SelectionChangeCommitted is raised by user selection and not by the programmatic
            // SelectedIndex above, so building the pager does not trigger navigation itself.
            box.SelectionChangeCommitted += new EventHandler(myevent);
            return box;
        }
 /// <summary>
        /// Mis页数替换
        /// </summary>
        /// <param name="Formname"></param>
        /// <returns></returns>
        public int mymod(string Formname) {
            // This maps a module's display name to its fixed numeric module id. The numbers jump
            // from 38 to 46, and any unknown name gives 0. The strings must match the form titles
            // exactly, including the Chinese characters.
            int i = 0;
            // Each name appears once in the chain, so at most one branch matches and the order of
            // the tests does not change the result.
            if (Formname == "住房出售") {
                i = 1;
            } else if (Formname == "住房出租") {
                i = 2;
            } else if (Formname == "商业出售") {
                i = 3;
            } else if (Formname == "商业出租") {
                i = 4;
            } else if (Formname == "购房客源") {
                i = 5;
            } else if (Formname == "租房客源") {
                i = 6;
            } else if (Formname == "片区管理") {
                i = 7;
            } else if (Formname == "路段管理") {
                i = 8;
            } else if (Formname == "小区管理") {
                i = 9;
            } else if (Formname == "栋号管理") {
                i = 10;
            } else if (Formname == "新闻类别") {
                i = 11;
            } else if (Formname == "新闻列表") {
                i = 12;
            } else if (Formname == "门店管理") {
                i = 13;
            } else if (Formname == "员工管理") {
                i = 14;
            } else if (Formname == "权限设置") {
                i = 15;
            } else if (Formname == "任务设置") {
                i = 16;
            } else if (Formname == "合同管理") {
                i = 17;
            } else if (Formname == "网站模板") {
                i = 18;
            } else if (Formname == "每日任务") {
                i = 19;
            } else if (Formname == "考勤记录") {
                i = 20;
            } else if (Formname == "工作总结") {
                i = 21;
            } else if (Formname == "网络公告") {
                i = 22;
            } else if (Formname == "网站招聘") {
                i = 23;
            } else if (Formname == "友情链接") {
                i = 24;
            } else if (Formname == "网络留言") {
                i = 25;
            } else if (Formname == "系统设置") {
                i = 26;
            } else if (Formname == "城市设置") {
                i = 27;
            } else if (Formname == "组织部门") {
                i = 28;
            } else if (Formname == "中介名单") {
                i = 29;
            } else if (Formname == "公有客源") {
                i = 30;
            } else if (Formname == "资料修改") {
                i = 31;
            } else if (Formname == "我的收藏") {
                i = 32;
            } else if (Formname == "部门职务") {
                i = 33;
            } else if (Formname == "数据操作") {
                i = 34;
            } else if (Formname == "登记住房") {
                i = 35;
            } else if (Formname == "登记商业") {
                i = 36;
            } else if (Formname == "网站客源") {
                i = 37;
            } else if (Formname == "网站设置") {
                i = 38;
            } else if (Formname == "通讯录") {
                i = 46;
            } else if (Formname == "数据统计") {
                i = 47;
            } else {
                i = 0;
            }
            return i;
        }
        #endregion

        #region tablelayoutpanel
        /// <summary>
        /// 加入一个空表格
        /// </summary>
        /// <returns></returns>
        public TableLayoutPanel AddTable() {
            // An empty table docked to fill its parent, with single-line cell borders. The caller
            // sets the row and column counts.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            return table;
        }

        /// <summary>
        /// 加入一个新的表格
        /// </summary>
        /// <returns></returns>
        public TableLayoutPanel tables() {
            // A borderless table with no Dock and no size, for the caller to size and place.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            return table;
        }

        /// <summary>
        /// 加入一个内容表格
        /// </summary>
        /// <param name="types">表格类型</param>
        /// <param name="RadClick">判断单击事件</param>
        /// <param name="MyComboBox">判断下拉菜单事件</param>
        /// <param name="subClick">提交按钮</param>
        /// <param name="retClick">取消按钮</param>
        /// <returns></returns>
        public TableLayoutPanel AddTable(int types, EventHandler RadClick, EventHandler MyComboBox, MouseEventHandler subClick, MouseEventHandler retClick) {
            // Builds one section of the permission editor, chosen by types, as a single-column
            // table where each row is 30 px high. Rows come from MyAdd.Addtable (a text or
            // drop-down field) and MyAdd.Addbool (a yes/no field), and each row is named by its
            // setting key. Drop-downs get the MyComboBox handler and yes/no fields get RadClick.
            // Types outside 0..29 build the save/cancel bar instead.
            TableLayoutPanel table = new TableLayoutPanel();
            // Width 700 is only a starting value: with Dock Fill, the parent's layout sets the
            // actual width.
            table.Width = 700;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.Dock = DockStyle.Fill;
            table.BackColor = Color.FromArgb(0xf7, 0xf7, 0xf0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // Types 0 and 1 give a single text field keyed "name" or "level", and the same key is
            // also set as the table's Name.
            if (types == 0) {
                table.ColumnCount = 1;
                table.Height = 30;
                table.Name = "names";
                table.Controls.Add(MyAdd.Addtable("name", "", "（尽量简洁明了，与职务相关联！）", 120, 30), 0, 0);
            } else if (types == 1) {
                table.ColumnCount = 1;
                table.Height = 30;
                table.Name = "level";
                table.Controls.Add(MyAdd.Addtable("level", "", "（唯一标识，在设置因违规而降级时使用唯一凭证！）", 120, 30), 0, 0);
            } else if (types == 2) {
                table.ColumnCount = 1;
                table.RowCount = 7;
                table.Height = 210;
                table.Controls.Add(MyAdd.Addtable("hsckadd", "（可查看住房出售房源地址范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("hsckcon", "（可查看住房出售房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addtable("hscktel", "（可查看住房出售房源电话范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 2);
                table.Controls.Add(MyAdd.Addbool("hsmodi", "（是否可以修改住房出售房源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("hsdel", "（是否可以删除住房出售房源,有任何一项不能看到的则不能删除）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("hsresprice", "（是否可以查看住房出售房源底价）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addtable("hsviews", "0", "（可查看住房出售房源的次数,0为不限制）", 74, 30), 0, 6);
            } else if (types == 3) {
                table.ColumnCount = 1;
                table.RowCount = 7;
                table.Height = 210;
                table.Controls.Add(MyAdd.Addtable("hrckadd", "（可查看住房出租房源地址范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("hrckcon", "（可查看住房出租房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addtable("hrcktel", "（可查看住房出租房源电话范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 2);
                table.Controls.Add(MyAdd.Addbool("hrmodi", "（是否可以修改住房出租房源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("hrdel", "（是否可以删除住房出租房源,有任何一项不能看到的则不能删除）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("hrresprice", "（是否可以查看住房出租房源底价）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addtable("hrviews", "0", "（可查看住房出租房源的次数,0为不限制）", 74, 30), 0, 6);
            } else if (types == 4) {
                table.ColumnCount = 1;
                table.RowCount = 7;
                table.Height = 210;
                table.Controls.Add(MyAdd.Addtable("rsckadd", "（可查看商业出售房源地址范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("rsckcon", "（可查看商业出售房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addtable("rscktel", "（可查看商业出售房源电话范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 2);
                table.Controls.Add(MyAdd.Addbool("rsmodi", "（是否可以修改商业出售房源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("rsdel", "（是否可以删除商业出售房源,有任何一项不能看到的则不能删除）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("rsresprice", "（是否可以查看商业出售房源底价）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addtable("rsviews", "0", "（可查看商业出售房源的次数,0为不限制）", 74, 30), 0, 6);
            } else if (types == 5) {
                table.ColumnCount = 1;
                table.RowCount = 7;
                table.Height = 210;
                table.Controls.Add(MyAdd.Addtable("rrckadd", "（可查看商业出租房源地址范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("rrckcon", "（可查看商业出租房源联系人、产权人、产权号范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addtable("rrcktel", "（可查看商业出租房源电话范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 2);
                table.Controls.Add(MyAdd.Addbool("rrmodi", "（是否可以修改商业出租房源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("rrdel", "（是否可以删除商业出租房源,有任何一项不能看到的则不能删除）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("rrresprice", "（是否可以查看商业出租房源底价）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addtable("rrviews", "0", "（可查看商业出租房源的次数,0为不限制）", 74, 30), 0, 6);
            } else if (types == 6) {
                table.ColumnCount = 1;
                table.RowCount = 10;
                table.Height = 300;
                table.Controls.Add(MyAdd.Addbool("houtrans", "（是否可以转换房源所属业务员,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("houlic", "（是否可以转换房源公/私盘状态,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("houhas", "（是否可以查看已售房源）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("hasmodi", "（是否可以修改已售房源-与合同关联的已售房源任何人禁止修改和删除,需先解除合同修改为停售或在售后删除）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("housus", "（是否可以查看停售房源）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("susmodi", "（是否可以修改停售房源）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addbool("susdel", "（是否可以删除停售房源,有任何一项不能看到的则不能删除）", 0, RadClick), 0, 6);
                table.Controls.Add(MyAdd.Addbool("commen", "（是否可以查看房源跟进记录）", 0, RadClick), 0, 7);
                table.Controls.Add(MyAdd.Addbool("modirecord", "（是否可以查看房源修改记录）", 0, RadClick), 0, 8);
                table.Controls.Add(MyAdd.Addbool("delimg", "（是否可以删除图片）", 0, RadClick), 0, 9);
            } else if (types == 7) {
                table.ColumnCount = 1;
                table.RowCount = 7;
                table.Height = 210;
                table.Controls.Add(MyAdd.Addtable("custom", "（可查看客源范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addbool("cusmodi", "（是否可以修改客源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("cusdel", "（是否可以删除客源,有任何一项不能看到的则不能修改）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("custrans", "（是否可以转换客源所有者及客源状态,有任何一项不能看到的则不能转换）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("cushas", "（是否可以查看已购/已租客源）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("cusus", "（是否可以查看停购/停租客源）", 0, RadClick), 0, 5);
                table.Controls.Add(MyAdd.Addbool("cusin", "（是否可以查看他购/他租客源）", 0, RadClick), 0, 6);
            } else if (types == 8) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addtable("admins", "（可查看员工管理范围）", Strtext.stext, Strtext.svalue, 28, 0, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addbool("adminsmodi", "（是否可以修改员工管理内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("adminsdel", "（是否可以删除员工管理内容）", 0, RadClick), 0, 2);
            } else if (types == 9) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("announ", "（是否可以添加公告内容）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("announmodi", "（是否可以修改公告内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("announdel", "（是否可以删除公告内容）", 0, RadClick), 0, 2);
            } else if (types == 10) {
                table.ColumnCount = 1;
                table.RowCount = 4;
                table.Height = 120;
                table.Controls.Add(MyAdd.Addbool("estate", "（是否可以显示楼盘字典模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("estateadd", "（是否可以添加楼盘字典内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("estatemodi", "（是否可以修改楼盘字典内容）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("estatedel", "（是否可以删除楼盘字典内容）", 0, RadClick), 0, 3);
            } else if (types == 11) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("linker", "（是否可以显示友链模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("linkermodi", "（是否可以修改友链内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("linkerdel", "（是否可以删除友链内容）", 0, RadClick), 0, 2);
            } else if (types == 12) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("guests", "（是否可以显示留言模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("guestsmodi", "（是否可以修改留言内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("guestsdel", "（是否可以删除留言内容）", 0, RadClick), 0, 2);
            } else if (types == 13) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("stores", "（是否可以显示门店模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("storesmodi", "（是否可以修改门店内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("storesdel", "（是否可以删除门店内容）", 0, RadClick), 0, 2);
            } else if (types == 14) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("newsli", "（是否可以显示新闻类别模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("newslimodi", "（是否可以修改新闻类别内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("newslidel", "（是否可以删除新闻类别内容）", 0, RadClick), 0, 2);
            } else if (types == 15) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("newart", "（是否可以显示新闻内容模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("newartmodi", "（是否可以修改新闻内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("newartdel", "（是否可以删除新闻内容）", 0, RadClick), 0, 2);
            } else if (types == 16) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addtable("turnov", "（可显示合同模块范围）", Strtext.stext, Strtext.svalue, 28, 0, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("turnovmodi", "（可修改合同内容范围）", Strtext.stext, Strtext.svalue, 28, 0, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addbool("turnovdel", "（是否可以删除合同内容）", 0, RadClick), 0, 2);
            } else if (types == 17) {
                table.ColumnCount = 1;
                table.RowCount = 4;
                table.Height = 120;
                table.Controls.Add(MyAdd.Addbool("perm", "（是否可以显示权限设置模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("permadd", "（是否可以添加权限设置内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("permmodi", "（是否可以修改权限设置内容）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("permdel", "（是否可以删除权限设置内容，如果有在职管理使用被删除权限时则不能删除）", 0, RadClick), 0, 3);
            } else if (types == 18) {
                table.ColumnCount = 1;
                table.RowCount = 4;
                table.Height = 120;
                table.Controls.Add(MyAdd.Addbool("taskem", "（是否可以显示全局任务设置模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("taskemadd", "（是否可以添加全局任务设置内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("taskemmodi", "（是否可以修改全局任务设置内容）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("taskemdel", "（是否可以删除全局任务设置内容，如果有在职管理使用被删除全局任务时则不能删除）", 0, RadClick), 0, 3);
            } else if (types == 19) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addtable("disummar", "（可以显示工作总结范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                // Instead of the shared Strtext lists, this drop-down gets its own four captions
                // paired by position with the values "0" to "3".
                table.Controls.Add(MyAdd.Addtable("summar", "（是否可以可以点评工作总结）", new String[] { "不允许", "可点评本店", "可点评本片区", "两者均可" }, new String[] { "0", "1", "2", "3" }, 28, 0, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addbool("summarsdel", "（是否可以删除工作总结内容）", 0, RadClick), 0, 2);
            } else if (types == 20) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("talent", "（是否可以显示招聘模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("talentmodi", "（是否可以修改招聘内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("talentdel", "（是否可以删除招聘内容）", 0, RadClick), 0, 2);
            } else if (types == 21) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                // Two scope drop-downs share the Strtext lists but pass 1 and 0 respectively as
                // the flag argument, followed by one delete right.
                table.Controls.Add(MyAdd.Addtable("taskre", "（显示每日任务模块范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addtable("task", "（是否可以可以布置任务）", Strtext.stext, Strtext.svalue, 28, 0, MyComboBox), 0, 1);
                table.Controls.Add(MyAdd.Addbool("taskredel", "（是否可以删除每日任务）", 0, RadClick), 0, 2);
            } else if (types == 22) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 60;
                table.Controls.Add(MyAdd.Addtable("trends", "（显示员工考勤模块范围）", Strtext.stext, Strtext.svalue, 28, 1, MyComboBox), 0, 0);
                table.Controls.Add(MyAdd.Addbool("trendsdel", "（是否可以删除员工考勤）", 0, RadClick), 0, 2);
            } else if (types == 23) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("templa", "（是否可以显示网站模板模块,无网站设置无效）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("templamodi", "（是否可以修改网站模板内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("templadel", "（是否可以删除网站模板内容）", 0, RadClick), 0, 2);
            } else if (types == 24) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("city", "（是否可以显示城市模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("citymodi", "（是否可以修改城市内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("citydel", "（是否可以删除城市内容,被删除城市有在职业务员或房源则不能删除）", 0, RadClick), 0, 2);
            } else if (types == 25) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("organi", "（是否可以显示组织部门模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("organimodi", "（是否可以修改组织部门内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("organidel", "（是否可以删除组织部门内容,被删除组织部门有在职业务员使用则不能删除）", 0, RadClick), 0, 2);
            } else if (types == 26) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("blackl", "（是否可以显示中介名单模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("blacklmodi", "（是否可以修改中介名单内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("blackldel", "（是否可以删除中介名单内容）", 0, RadClick), 0, 2);
            } else if (types == 27) {
                table.ColumnCount = 1;
                table.RowCount = 6;
                table.Height = 180;
                table.Controls.Add(MyAdd.Addbool("config", "（是否可以显示系统设置模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("databackup", "（是否可以进行数据备份,事关数据安全,请慎重！）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("sqlot", "（是否可以更换数据库,事关数据安全,请慎重！）", 0, RadClick), 0, 2);
                table.Controls.Add(MyAdd.Addbool("upfile", "（是否可以显示文件操作模块）", 0, RadClick), 0, 3);
                table.Controls.Add(MyAdd.Addbool("password", "（是否允许员工修改自己的基本信息）", 0, RadClick), 0, 4);
                table.Controls.Add(MyAdd.Addbool("print", "（是否允许员工打印房源信息）", 0, RadClick), 0, 5);
            } else if (types == 28) {
                table.ColumnCount = 1;
                table.RowCount = 6;
                table.Height = 180;
                table.Controls.Add(MyAdd.Addbool("filmer", "（是否可以添加片区模块内容）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("filmermodi", "（是否可以修改片区模块内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("filmerdel", "（是否可以修改片区模块内容）", 0, RadClick), 0, 2);
            } else if (types == 29) {
                table.ColumnCount = 1;
                table.RowCount = 3;
                table.Height = 90;
                table.Controls.Add(MyAdd.Addbool("positi", "（是否可以显示部门职务模块）", 0, RadClick), 0, 0);
                table.Controls.Add(MyAdd.Addbool("positimodi", "（是否可以修改部门职务内容）", 0, RadClick), 0, 1);
                table.Controls.Add(MyAdd.Addbool("positidel", "（是否可以删除部门职务内容,被删除职务有在职业务员使用则不能删除）", 0, RadClick), 0, 2);
            } else {
                table.ColumnCount = 4;
                table.Height = 30;
                table.Width = 770;
                table.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                table.Controls.Add(MyAdd.Addlabel("", 190, 32), 0, 0);
                table.Controls.Add(MyAdd.Addbutton("sub", "保存", 50, 25, 3, subClick), 1, 0);
                table.Controls.Add(MyAdd.Addlabel("", 334, 32), 2, 0);
                table.Controls.Add(MyAdd.Addbutton("sub", "取消", 50, 25, 3, retClick), 3, 0);
            }
            return table;
        }
 /// <summary>
 /// A compact pager that returns a new row instead of filling a host table. It has status,
 /// previous, next and the page combo, with a caller-chosen page size. pagesize must be positive,
 /// since it is used as a divisor. With 45 records, pagesize 20 and page 3, there are 3 pages,
 /// previous targets 2 and next targets 3.
 /// </summary>
 public TableLayoutPanel NewPage(int total, int mypege, int pagesize, MouseEventHandler linkevent, EventHandler comevent) {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Height = 30;
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0, 5, 0, 0);
            int allpage = 0;
            allpage = total / pagesize;
            allpage = total % pagesize != 0 ? allpage + 1 : allpage;
            // With total 0, the count is forced to 1, so the combo holds the single entry 1 and
            // mypege must be 1 for the selection below to succeed.
            allpage = allpage == 0 ? 1 : allpage;
            int znew = mypege <= 1 ? 1 : mypege - 1;
            int xnew = mypege >= allpage ? allpage : mypege + 1;
            // Four cells: status, previous, next and combo. There are no first or last buttons and
            // no numbered window.
            table.ColumnCount = 4;
            table.Controls.Add(Addlabel("第" + mypege + "页/共" + allpage + "页/" + total + "条记录", 170, 24), 0, 0);
            table.Controls.Add(Linklabel("上页", znew.ToString(), 39, 21, linkevent), 1, 0);
            table.Controls.Add(Linklabel("下页", xnew.ToString(), 39, 21, linkevent), 2, 0);
            table.Controls.Add(AddComboBox(mypege, allpage, 39, 21, comevent), 3, 0);
            return table;
        }
        #endregion

        #region 用户控件事件群
        private void labelMM(object sender, MouseEventArgs e) {
            // Hover-in for Rowlabel cells. A direct child of table1 with the sender's Name and no
            // children of its own is tinted (227, 250, 250). Any other direct child, including a
            // matching one that has children, has its own children checked by Name. Matches deeper
            // than grandchildren are never reached.
            foreach (Control ctl in table1.Controls) {
                if (ctl.Name.ToString() == ((Label)sender).Name && ctl.Controls.Count <= 0) {
                    ctl.BackColor = Color.FromArgb(0xe3, 0xfa, 0xfa);
                } else {
                    foreach (Control ctls in ctl.Controls) {
                        if (ctls.Name.ToString() == ((Label)sender).Name) { ctls.BackColor = Color.FromArgb(0xe3, 0xfa, 0xfa); }
                    }
                }
            }
        }
        /// <summary>
        /// Hover-out counterpart of labelMM: the same two-level search by Name sets matching
        /// controls back to white.
        /// </summary>
        private void labelML(object sender, EventArgs e) {
            foreach (Control ctl in table1.Controls) {
                if (ctl.Name.ToString() == ((Label)sender).Name && ctl.Controls.Count <= 0) {
                    ctl.BackColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
                } else {
                    foreach (Control ctls in ctl.Controls) {
                        if (ctls.Name.ToString() == ((Label)sender).Name) { ctls.BackColor = Color.FromArgb(0xFF, 0xFF, 0xFF); }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the clicked row by tiling the landi image on every control with the sender's Name,
        /// using the same two-level search. labelML only resets BackColor, so the image stays after
        /// the pointer leaves.
        /// </summary>
        private void labelclick(object sender, EventArgs e) {
            foreach (Control ctl in table1.Controls) {
                if (ctl.Name.ToString() == ((Label)sender).Name && ctl.Controls.Count <= 0) {
                    ctl.BackgroundImage = Qualevel.MyForm.Properties.Resources.landi;
                    ctl.BackgroundImageLayout = ImageLayout.Tile;
                } else {
                    foreach (Control ctls in ctl.Controls) {
                        if (ctls.Name.ToString() == ((Label)sender).Name) {
                            ctls.BackgroundImage = Qualevel.MyForm.Properties.Resources.landi;
                            ctls.BackgroundImageLayout = ImageLayout.Tile;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Passes the label's Name through Utils.Maths and opens the detail view through TanChu
        /// with 0 as the first argument.
        /// </summary>
        private void Douclick(object sender, EventArgs e) {
            TanChu myopen = new TanChu();
            myopen.opendetail(0, Utils.Maths(((Label)sender).Name));
        }
        #endregion

        #region 起始页控件
        /// <summary>
        /// Builds one 265 px wide start-page block, chosen by types 0 to 5, with single cell
        /// borders. Any other value returns the empty bordered table.
        /// </summary>
        public TableLayoutPanel MainTable(int types) {
            TableLayoutPanel MyTable = new TableLayoutPanel();
            MyTable.Width = 265;
            MyTable.ColumnCount = 1;
            MyTable.Margin = new Padding(0);
            MyTable.Padding = new Padding(0);
            MyTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            if (types == 0) {
                // i is the next free row index, advanced after each row added.
                int i = 0;
                MyTable.Height = 259;
                MyTable.Controls.Add(MyAdd.titlabs("业绩排行镑", 264, 30), 0, 0);
                MyTable.Controls.Add(MainTable(0, " 姓名", "业绩", ""), 0, 1);
                i += 2;
                // Reads records with state 0 or 3 from the "admins" data, reshapes them with
                // TransTable using the arguments 1 and 8, and lists each row's name with its "abc"
                // value followed by 元.
                DataTable myrow = Qualevel.Data.Dataoper.TransTable(Qualevel.Data.Xmldata.XmlTable("admins", "[myadm_state]=0 or [myadm_state]=3"),1,8);
                foreach (DataRow row in myrow.Rows) {
                    MyTable.Controls.Add(MainTable(1, " " + row["myadm_myname"].ToString(), row["abc"].ToString() + "元", ""), 0, i);
                    i++;
                }
                // A spacer that pads the block to 11 slots of 24 px. With 8 data rows, i is 10 and
                // the spacer is (11-10) x 24 = 24 px; with 3 rows, i is 5 and it is 144 px.
                MyTable.Controls.Add(MainPanl(5, ((11 - i) * 24)), 0, i);
                i++;
                // RowCount is set after the spacer's increment, so with 8 data rows the table has
                // 11 rows.
                MyTable.RowCount = i;
            } else if (types == 1) {
                // One query result is reshaped four times, with TransTable modes 2 to 5. Each
                // result supplies one leaderboard row, taken from the first entry of its
                // DefaultView and shown with its own score column.
                DataTable mydess = Qualevel.Data.Xmldata.XmlTable("admins", "[myadm_state]=0 or [myadm_state]=3");
                DataTable mytable = Qualevel.Data.Dataoper.TransTable(mydess, 2, 1);
                DataTable mytable1 = Qualevel.Data.Dataoper.TransTable(mydess, 3, 1);
                DataTable mytable2 = Qualevel.Data.Dataoper.TransTable(mydess, 4, 1);
                DataTable mytable3 = Qualevel.Data.Dataoper.TransTable(mydess, 5, 1);
                MyTable.Height = 259;
                MyTable.RowCount = 10;
                MyTable.Controls.Add(MyAdd.titlabs("企业风云榜", 264, 30), 0, 0);
                MyTable.Controls.Add(MainTable(2, " 姓名", "称谓", "贡献"), 0, 1);
                // An empty result leaves its row blank instead of removing it. The 120 px spacer
                // still goes in row 6.
                if (mytable.Rows.Count > 0) {
                    DataRowView rowv = mytable.DefaultView[0];
                    MyTable.Controls.Add(MainTable(3, " " + rowv["myadm_myname"].ToString() + "", "签单王", rowv["gongxian"].ToString() + "单"), 0, 2);
                }
                if (mytable1.Rows.Count > 0) {
                    DataRowView rowv = mytable1.DefaultView[0];
                    MyTable.Controls.Add(MainTable(3, " " + rowv["myadm_myname"].ToString() + "", "跟进王", rowv["gongxian2"].ToString() + "条"), 0, 3);
                }
                if (mytable2.Rows.Count > 0) {
                    DataRowView rowv = mytable2.DefaultView[0];
                    MyTable.Controls.Add(MainTable(3, " " + rowv["myadm_myname"].ToString() + "", "扫街王", rowv["gongxian3"].ToString() + "条"), 0, 4);
                }
                if (mytable3.Rows.Count > 0) {
                    DataRowView rowv = mytable3.DefaultView[0];
                    MyTable.Controls.Add(MainTable(3, " " + rowv["myadm_myname"].ToString() + "", "拉客王", rowv["gongxian4"].ToString() + "位"), 0, 5);
                }
                MyTable.Controls.Add(MainPanl(5, 120), 0, 6);
            } else if (types == 2) {
                // A single panel hosting the web notice view fills the whole block.
                MyTable.Height = 259;
                MyTable.RowCount = 1;
                MyTable.Controls.Add(MainPanl(0, 0), 0, 0);
            } else if (types == 3) {
                // Two 127 px chart panels stacked, 254 px within the 258 px block.
                MyTable.Height = 258;
                MyTable.RowCount = 2;
                MyTable.Controls.Add(MainPanl(1, 0), 0, 0);
                MyTable.Controls.Add(MainPanl(2, 0), 0, 1);
            } else if (types == 4) {
                MyTable.Height = 258;
                MyTable.RowCount = 2;
                // A 30 px title above a 225 px chart panel, 255 px in total.
                MyTable.Controls.Add(MyAdd.titlabs(" 客户意向分析", 264, 30), 0, 0);
                MyTable.Controls.Add(MainPanl(3, 0), 0, 1);
            } else if (types == 5) {
                MyTable.Height = 258;
                MyTable.RowCount = 2;
                MyTable.Controls.Add(MyAdd.titlabs(" 客户来源分析", 263, 30), 0, 0);
                MyTable.Controls.Add(MainPanl(4, 0), 0, 1);
            }
            return MyTable;
        }
        /// <summary>
        /// 跟进排行榜
        /// </summary>
        /// <param name="types"></param>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="str3"></param>
        /// <returns></returns>
        public TableLayoutPanel MainTable(int types, string str1, string str2, string str3) {
            // Builds one row of the leaderboard blocks. Types 0 and 2 are 27 px header rows made
            // with titlab; types 1 and 3 are 24 px data rows made with Addlabel. The cell widths
            // 80+183 and 70+73+120 both add up to the table width of 263. str3 is used only by the
            // three-column types 2 and 3.
            TableLayoutPanel MyTable = new TableLayoutPanel();
            MyTable.Width = 263;
            MyTable.RowCount = 1;
            MyTable.Dock = DockStyle.Fill;
            MyTable.Margin = new Padding(0);
            MyTable.Padding = new Padding(0);
            MyTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (types == 0) {
                MyTable.Height = 27;
                MyTable.ColumnCount = 2;
                MyTable.Controls.Add(MyAdd.titlab(str1, 80, 27), 0, 0);
                MyTable.Controls.Add(MyAdd.titlab(str2, 183, 27), 1, 0);
            } else if (types == 1) {
                MyTable.Height = 24;
                MyTable.ColumnCount = 2;
                MyTable.Controls.Add(MyAdd.Addlabel(str1, 80, 24), 0, 0);
                MyTable.Controls.Add(MyAdd.Addlabel(str2, 183, 24), 1, 0);
            } else if (types == 2) {
                MyTable.Height = 27;
                MyTable.ColumnCount = 3;
                MyTable.Controls.Add(MyAdd.titlab(str1, 70, 27), 0, 0);
                MyTable.Controls.Add(MyAdd.titlab(str2, 73, 27), 1, 0);
                MyTable.Controls.Add(MyAdd.titlab(str3, 120, 27), 2, 0);
            } else if (types == 3) {
                MyTable.Height = 24;
                MyTable.ColumnCount = 3;
                MyTable.Controls.Add(MyAdd.Addlabel(str1, 70, 24), 0, 0);
                MyTable.Controls.Add(MyAdd.Addlabel(str2, 73, 24), 1, 0);
                MyTable.Controls.Add(MyAdd.Addlabel(str3, 120, 24), 2, 0);
            }
            return MyTable;
        }
 /// <summary>
        /// 首页公告、任务、分析图表
        /// </summary>
        /// <param name="types"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public Panel MainPanl(int types, int height) {
            // Builds a start-page panel, chosen by types. Type 0 holds a 263x259 web view of a
            // page under Utils.TechSupport. Types 1 to 4 show Curve chart images 0 to 3 as the
            // background. Type 5 is an empty spacer of the given height. Other values return a
            // panel with only the width and docking set.
            Panel wpanl = new Panel();
            wpanl.Width = 265;
            wpanl.Dock = DockStyle.Fill;
            wpanl.Margin = new Padding(0);
            wpanl.Padding = new Padding(0);
            if (types == 0) {
                wpanl.Height = 259;
                wpanl.Controls.Add(MyAdd.AddWeb("webb", Utils.TechSupport + "/About/notview.aspx", 263, 259,false,true));
            } else if (types == 1) {
                wpanl.Height = 127;
                // A new Curve is created per panel and its image is assigned once here, so the
                // panel shows the chart as it was when built.
                Curve dcurve = new Curve();
                wpanl.BackgroundImage = dcurve.Curimg(0);
            } else if (types == 2) {
                wpanl.Height = 127;
                Curve dcurve = new Curve();
                wpanl.BackgroundImage = dcurve.Curimg(1);
            } else if (types == 3) {
                wpanl.Height = 225;
                Curve dcurve = new Curve();
                wpanl.BackgroundImage = dcurve.Curimg(2);
            } else if (types == 4) {
                wpanl.Height = 225;
                Curve dcurve = new Curve();
                wpanl.BackgroundImage = dcurve.Curimg(3);
            } else if (types == 5) {
                // height is used only by this spacer type; for the other types it is ignored.
                wpanl.Height = height;
            }
            return wpanl;
        }
        #endregion
    }

}
