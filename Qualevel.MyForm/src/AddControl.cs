/*
 * Builds Windows Forms controls with fixed sizes, margins, colors and fonts, attaches any event
 * handlers it is given, and returns them without a parent so the caller can place them. The table
 * factories are built from the smaller factories. Each creates a TableLayoutPanel and fills its
 * first row with one or more of these: a label from newlabel, tabletitle or Addlabel, a text box
 * from AddTextBox, a drop-down from AddComb, or two radio buttons from Addradio. The class keeps
 * no state, so methods can be called in any order and every call returns new controls. Request and
 * ReqCon work in the other direction: they search a built table by control name to read a value
 * back or to return the control itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Qualevel.MyForm
{
    /// <summary>
    /// Has no fields. Every method builds and returns a new control, so one instance can serve any
    /// number of forms, and the controls it returns share nothing with each other.
    /// </summary>
    public class AddControl
    {
        /// <summary>
        /// 添加Table控件
        /// </summary>
        /// <param name="text">TABLE名称</param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel Addtable(string text, int height)
        {
            // Builds a one-column table whose single cell holds a newlabel that is 70 wide and
            // height high, with cell borders drawn as single lines. The width of 70 only lasts
            // until the table is placed in a parent, because Dock Fill then sizes it to that
            // parent.
            System.Windows.Forms.TableLayoutPanel mytable = new System.Windows.Forms.TableLayoutPanel();
            mytable.Width = 70;
            mytable.Height = height;
            mytable.ColumnCount = 1;
            mytable.Dock = System.Windows.Forms.DockStyle.Fill;
            mytable.Margin = new System.Windows.Forms.Padding(0);
            mytable.Padding = new System.Windows.Forms.Padding(0);
            mytable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;

            // The label goes into column 0, row 0. This is the only cell, since ColumnCount is 1
            // and nothing else is added.
            mytable.Controls.Add(newlabel(text, 70, height), 0, 0);
            return mytable;
        }
        /// <summary>
        /// 查询条件新增
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel Addtable(string name, string text, string texts, int width, int height)
        {
            // Builds a two-cell row: an editable text box in column 0 and a label showing texts in
            // column 1. No cell borders are drawn, unlike the label-only overload above.
            System.Windows.Forms.TableLayoutPanel mytable = new System.Windows.Forms.TableLayoutPanel();
            mytable.Width = 70;
            mytable.Height = height;
            mytable.ColumnCount = 2;
            mytable.Dock = System.Windows.Forms.DockStyle.Fill;
            mytable.Margin = new System.Windows.Forms.Padding(0);
            mytable.Padding = new System.Windows.Forms.Padding(0);
            mytable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            // The caller sets the text box width, but its height is fixed at 22. Passing Left
            // alignment selects the branch in AddTextBox that gives a margin of 3 on all four
            // sides. The name becomes the box's Name, which is what Request and ReqCon match on
            // later.
            mytable.Controls.Add(AddTextBox(name, text, width, 22, System.Windows.Forms.HorizontalAlignment.Left), 0, 0);
            // The label is always 570 by 30, whatever height the caller passes for the table.
            mytable.Controls.Add(Addlabel(texts, 570, 30), 1, 0);
            return mytable;
        }
        /// <summary>
        /// 查询条件新增下拉
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel Addtable(string name, string text,string[] seltext,string[] selvalue,int height,int SelectIndex,System.EventHandler myevent)
        {
            // Uses the same two-cell layout as the text-box overload, but column 0 holds a
            // drop-down list from AddComb. The arguments are passed in a different order: selvalue
            // goes to AddComb as the values and seltext as the display strings.
            System.Windows.Forms.TableLayoutPanel mytable = new System.Windows.Forms.TableLayoutPanel();
            mytable.Width = 70;
            mytable.Height = height;
            mytable.ColumnCount = 2;
            mytable.Dock = System.Windows.Forms.DockStyle.Fill;
            mytable.Margin = new System.Windows.Forms.Padding(0);
            mytable.Padding = new System.Windows.Forms.Padding(0);
            mytable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            // seltext and selvalue must line up index by index. SelectIndex must be -1 or a valid
            // index into them, as AddComb requires.
            mytable.Controls.Add(AddComb(name, selvalue, seltext, SelectIndex, myevent), 0, 0);
            // This label is 28 high, two pixels lower than the label in the text-box overload.
            mytable.Controls.Add(Addlabel(text, 570, 28), 1, 0);
            return mytable;
        }

    
        /// <summary>
        /// 创建下拉列表
        /// </summary>
        /// <param name="name">控件名称</param>
        /// <param name="allvalue">传入的值</param>
        /// <param name="alldisplay">显示的值</param>
        /// <param name="SelectIndex">默认选项</param>
        /// <param name="myevent">下拉是否触发事件</param>
        /// <returns></returns>
        public System.Windows.Forms.ComboBox AddComb(string name, string[] allvalue, string[] alldisplay, int SelectIndex, System.EventHandler myevent)
        {
            // Builds a drop-down in DropDownList style, so the user can only pick from the list
            // and cannot type. It gets one item per entry of allvalue, plus fixed flat styling and
            // colors.
            System.Windows.Forms.ComboBox cob = new System.Windows.Forms.ComboBox();
            cob.Name = name;
            cob.Width = 72;
            cob.Height = 26;
            cob.Dock = System.Windows.Forms.DockStyle.Fill;
            cob.Cursor = System.Windows.Forms.Cursors.Arrow;
            cob.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cob.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            cob.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            cob.Margin = new System.Windows.Forms.Padding(3, 3, 5, 0);
            // The loop runs over the length of allvalue, so alldisplay must be at least as long.
            // Each pair at index i becomes one ComValue item. Example: allvalue {"a","b"} with
            // alldisplay {"A","B"} gives two items, built from ("a","A") and ("b","B").
            for (int i = 0; i <= allvalue.Length - 1; i++)
            {
                cob.Items.Add(new ComValue(allvalue[i], alldisplay[i]));
            }
            // This is set after the items exist. An index outside -1 to Items.Count-1 makes
            // ComboBox throw ArgumentOutOfRangeException. The selection is made before the handler
            // is attached, and SelectionChangeCommitted only fires on user changes anyway, so
            // choosing the default never calls myevent.
            cob.SelectedIndex = SelectIndex;
            // myevent must not be null. It is wrapped in a new delegate without a null check, and
            // creating a delegate from a null one throws. It runs only when the user commits a new
            // choice.
            cob.SelectionChangeCommitted += new EventHandler(myevent);
            return cob;
        }
        /// <summary>
        /// 查询条件上下限新增
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel Addtable(string text, int width, int height)
        {
            // Title strip: a single cell holding a tabletitle label with the same width and height
            // as the table, so the label fills the cell. The table's own back color only shows at
            // any edge the label does not cover.
            System.Windows.Forms.TableLayoutPanel mytable = new System.Windows.Forms.TableLayoutPanel();
            mytable.Width = width;
            mytable.Height = height;
            mytable.ColumnCount = 1;
            mytable.Dock = System.Windows.Forms.DockStyle.Fill;
            mytable.Margin = new System.Windows.Forms.Padding(0);
            mytable.Padding = new System.Windows.Forms.Padding(0);
            // Location and TabIndex only take effect while the table is not docked. With Dock
            // Fill, the parent's layout replaces Location.
            mytable.Location = new System.Drawing.Point(3, 1);
            mytable.TabIndex = 0;
            mytable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            mytable.BackColor = System.Drawing.Color.FromArgb(247, 247, 240);

            mytable.Controls.Add(tabletitle(text, width, height), 0, 0);
            return mytable;
        }
        /// <summary>
        /// 添加Table控件
        /// </summary>
        /// <param name="text">TABLE名称</param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel contable(string text, int height)
        {
            // Same as the first Addtable overload except that its label is 100 wide instead of 70,
            // so the label is wider than the table's nominal width of 70.
            System.Windows.Forms.TableLayoutPanel mytable = new System.Windows.Forms.TableLayoutPanel();
            mytable.Width = 70;
            mytable.Height = height;
            mytable.ColumnCount = 1;
            mytable.Dock = System.Windows.Forms.DockStyle.Fill;
            mytable.Margin = new System.Windows.Forms.Padding(0);
            mytable.Padding = new System.Windows.Forms.Padding(0);
            mytable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;

            mytable.Controls.Add(newlabel(text, 100, height), 0, 0);
            return mytable;
        }
        /// <summary>
        /// 增加可选择是与否的TABLE方法
        /// </summary>
        /// <param name="name">单选名称</param>
        /// <param name="text">单选TEXT</param>
        /// <param name="Checkeds">默认是否，1为是，0为否</param>
        /// <returns></returns>
        public System.Windows.Forms.TableLayoutPanel Addbool(string name, string text, int Checkeds, EventHandler myevent)
        {
            // Builds a yes/no choice in three columns: a radio button labelled 是 in column 0, one
            // labelled 否 in column 1, and a 610 by 28 label showing text in column 2.
            System.Windows.Forms.TableLayoutPanel Newtable = new System.Windows.Forms.TableLayoutPanel();
            Newtable.Width = 120;
            Newtable.Height = 29;
            Newtable.ColumnCount = 3;
            Newtable.Dock = System.Windows.Forms.DockStyle.Fill;
            Newtable.Margin = new System.Windows.Forms.Padding(0);
            Newtable.Padding = new System.Windows.Forms.Padding(0);
            Newtable.TabIndex = 0;
            Newtable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            // Only Checkeds == 1 pre-selects 是. Any other value, including 0, 2 or -1, pre-selects
            // 否.
            if (Checkeds == 1)
            {
                // Both buttons share the same Name and the same handler. Because they share one
                // parent container, WinForms keeps them mutually exclusive. On a switch,
                // CheckedChanged fires on the button turning off and again on the one turning on,
                // so the handler sees two calls and needs the sender's Checked value to tell them
                // apart.
                Newtable.Controls.Add(Addradio(name, "是", true, 35, 21, myevent), 0, 0);
                Newtable.Controls.Add(Addradio(name, "否", false, 35, 21, myevent), 1, 0);
            }
            else
            {
                Newtable.Controls.Add(Addradio(name, "是", false, 35, 21, myevent), 0, 0);
                Newtable.Controls.Add(Addradio(name, "否", true, 35, 21,myevent), 1, 0);
            }
            Newtable.Controls.Add(Addlabel(text, 610, 28), 2, 0);
            return Newtable;
        }
        /// <summary>
        /// 添加RadioButton按钮
        /// </summary>
        /// <param name="name">按钮名称</param>
        /// <param name="text">按钮TEXT</param>
        /// <param name="Checkeds">是否默认选中</param>
        /// <param name="width">按钮宽度</param>
        /// <param name="height">按钮高度</param>
        /// <returns></returns>
        public System.Windows.Forms.RadioButton Addradio(string name, string text, bool Checkeds, int width, int height,EventHandler myevent)
        {
            // Builds a radio button with a left margin of 5 and vertical margins of 2. Checked is
            // set before the handler is attached, so setting the initial state does not call
            // myevent.
            System.Windows.Forms.RadioButton MyButton = new System.Windows.Forms.RadioButton();
            MyButton.Name = name;
            MyButton.Text = text;
            MyButton.Width = width;
            MyButton.Height = height;
            MyButton.Checked = Checkeds;
            MyButton.Margin = new System.Windows.Forms.Padding(5, 2, 0, 2);
            MyButton.Padding = new System.Windows.Forms.Padding(0);
            // myevent must be non-null for the same reason as in AddComb.
            MyButton.CheckedChanged += new EventHandler(myevent);
            return MyButton;
        }

        /// <summary>
        /// 添加RadioButton按钮
        /// </summary>
        /// <param name="name">按钮名称</param>
        /// <param name="text">按钮TEXT</param>
        /// <param name="Checkeds">是否默认选中</param>
        /// <param name="width">按钮宽度</param>
        /// <param name="height">按钮高度</param>
        /// <returns></returns>
        public System.Windows.Forms.RadioButton Addradio(string name, string text, bool Checkeds, int width, int height,int mar, EventHandler myevent)
        {
            // Same as the other Addradio, except that the left margin comes from mar instead of
            // being fixed at 5. Example: mar 20 gives Margin (20, 2, 0, 2).
            System.Windows.Forms.RadioButton MyButton = new System.Windows.Forms.RadioButton();
            MyButton.Name = name;
            MyButton.Text = text;
            MyButton.Width = width;
            MyButton.Height = height;
            MyButton.Checked = Checkeds; 
            MyButton.Margin = new System.Windows.Forms.Padding(mar, 2, 0, 2);
            MyButton.Padding = new System.Windows.Forms.Padding(0);
            MyButton.CheckedChanged += new EventHandler(myevent);
            return MyButton;
        }

        /// <summary>
        /// 工具栏Lable标题新增
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.Label tabletitle(string text, int width, int height)
        {
            // Builds a centered title label in 14 point 宋体, with fixed background and text colors
            // and no margin or padding. The title-strip Addtable overload sizes it to match its
            // table.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            MyLabel.ForeColor = System.Drawing.Color.FromArgb(75, 26, 51);
            MyLabel.Font = new System.Drawing.Font("宋体", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            return MyLabel;
        }

        /// <summary>
        /// Builds a left-aligned heading label in 12 point 宋体 with its own background color. The
        /// 5-pixel left padding moves the text in from the left edge. Compare titlab, which uses 10
        /// point and no padding.
        /// </summary>
        public System.Windows.Forms.Label titlabs(string text, int width, int height)
        {
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            MyLabel.Font = new System.Drawing.Font("宋体", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            MyLabel.BackColor = System.Drawing.Color.FromArgb(204, 255, 255);
            return MyLabel;
        }
        /// <summary>
        /// Builds a smaller left-aligned heading in 10 point 宋体 with no inner padding and a
        /// different background color from titlabs.
        /// </summary>
        public System.Windows.Forms.Label titlab(string text, int width, int height)
        {
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            MyLabel.Font = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            MyLabel.BackColor = System.Drawing.Color.FromArgb(243, 244, 251);
            return MyLabel;
        }


        /// <summary>
        /// 工具栏图片按钮添加
        /// </summary>
        /// <param name="name">按钮名称</param>
        /// <param name="text">提示信息</param>
        /// <param name="image">图片</param>
        /// <param name="myevent">点击事件</param>
        /// <returns></returns>
        public System.Windows.Forms.Button Addbutton(string name, string text, System.Drawing.Bitmap image, System.Windows.Forms.MouseEventHandler myevent)
        {
            // Builds a flat 22 by 22 button with no text. The bitmap is drawn centered as the
            // background image, with a 1-pixel border in a fixed color, so the tooltip is the only
            // text shown.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Width = 22;
            MyBut.Height = 22;
            MyBut.BackgroundImage = image;
            MyBut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            MyBut.Padding = new System.Windows.Forms.Padding(0);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyBut.FlatAppearance.BorderSize = 1;
            // Each call creates its own ToolTip component, bound to this one button with text as
            // the hover text.
            System.Windows.Forms.ToolTip MyTool = new System.Windows.Forms.ToolTip();
            MyTool.SetToolTip(MyBut, text);//鼠标放在控件上动态提示
            MyBut.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);

            MyBut.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(206, 203, 206);
            // The handler is optional. With null, the button is still shown and still shows its
            // tooltip, but clicking it runs no code from here.
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyBut;
        }
        public System.Windows.Forms.Button Addbutton(string name, string text, MouseEventHandler myevent)
        {
            // Builds a text button at the same fixed 22 by 22 size. The text is also set as the
            // tooltip, so text cut off by the 22-pixel width can still be read on hover. Left
            // padding of 2 moves the text slightly right.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Text = text;
            MyBut.Width = 22;
            MyBut.Height = 22;
            MyBut.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            System.Windows.Forms.ToolTip MyTool = new System.Windows.Forms.ToolTip();
            MyTool.SetToolTip(MyBut, text);//鼠标放在控件上动态提示
            MyBut.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            MyBut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyBut;
        }
        /// <summary>
        /// 工具栏图片按钮添加
        /// </summary>
        /// <param name="name">按钮名称</param>
        /// <param name="text">提示信息</param>
        /// <param name="myevent">点击事件</param>
        /// <returns></returns>
        public System.Windows.Forms.Button Addbutton(string name, string text, int width, int height, int padding, MouseEventHandler myevent)
        {
            // padding sets the top and bottom margins, and both sides are 0. Example: padding 4
            // gives Margin (0, 4, 0, 4). Text sits at the bottom center and no tooltip is created;
            // the handler is optional.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Text = text;
            MyBut.Width = width;
            MyBut.Height = height;
            MyBut.Margin = new System.Windows.Forms.Padding(0, padding, 0, padding);
            MyBut.Padding = new System.Windows.Forms.Padding(1);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyBut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyBut;
        }
        /// <summary>
        /// 工具栏图片按钮添加
        /// </summary>
        /// <param name="name">按钮名称</param>
        /// <param name="image">图片</param>
        /// <param name="myevent">点击事件</param>
        /// <returns></returns>
        public System.Windows.Forms.Button Addbutton(string name, int width, int height, System.Drawing.Bitmap image, MouseEventHandler myevent)
        {
            // Builds an image button. The picture is set through Image rather than
            // BackgroundImage, so it keeps its own size and position instead of being laid out as
            // a background. The border size is 0, so only the picture shows. Margins of 20 on the
            // left and top space it from its neighbours.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Width = width;
            MyBut.Height = height;
            MyBut.Image = image;
            MyBut.Margin = new System.Windows.Forms.Padding(20, 20, 0, 0);
            MyBut.Padding = new System.Windows.Forms.Padding(0);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyBut.FlatAppearance.BorderSize = 0;
            MyBut.FlatAppearance.BorderColor = System.Drawing.Color.White;
            MyBut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyBut;
        }


        public System.Windows.Forms.Button Addbutton(string name, string text, int width, int height, int padleft,int padtop,MouseEventHandler myevent)
        {
            // The margin is (padleft, padtop, 0, 0). Example: padleft 10 and padtop 5 move the
            // button 10 pixels right and 5 down inside its flow or table cell. The handler is
            // optional.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Text = text;
            MyBut.Width = width;
            MyBut.Height = height;
            MyBut.Margin = new System.Windows.Forms.Padding(padleft, padtop, 0, 0);
            MyBut.Padding = new System.Windows.Forms.Padding(1);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyBut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyBut;
        }

        public System.Windows.Forms.Button sebutton(string name, string text, int width, int height, int padding, MouseEventHandler myevent)
        {
            // Like the padding overload of Addbutton, but with no inner padding and no null check
            // before wiring the click, so myevent is required.
            System.Windows.Forms.Button MyBut = new System.Windows.Forms.Button();
            MyBut.Name = name;
            MyBut.Text = text;
            MyBut.Width = width;
            MyBut.Height = height;
            MyBut.Margin = new System.Windows.Forms.Padding(0, padding, 0, padding);
            MyBut.Padding = new System.Windows.Forms.Padding(0);
            MyBut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyBut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            return MyBut;
        }
        /// <summary>
        /// 工具栏图片按钮添加
        /// </summary>
        /// <param name="text">提示信息</param>
        /// <param name="buimg">图片</param>
        /// <param name="myevent">点击事件</param>
        /// <returns></returns>
        public System.Windows.Forms.PictureBox AddPicBox(string text, int width, int height, System.Drawing.Image buimg, EventHandler outevent,MouseEventHandler Movevent, MouseEventHandler  myevent)
        {
            // Builds a PictureBox used as a clickable image with a hover tooltip. Each of the
            // three handlers is optional and is only wired when not null: Movevent to MouseMove,
            // outevent to MouseLeave and myevent to MouseClick.
            System.Windows.Forms.PictureBox MyBut = new System.Windows.Forms.PictureBox();
            MyBut.Image = buimg;
            MyBut.Width = width;
            MyBut.Height = height;
            MyBut.Padding = new System.Windows.Forms.Padding(0);
            MyBut.Margin = new System.Windows.Forms.Padding(20, 20, 0, 0);
            if (Movevent != null)
            {
                MyBut.MouseMove += new MouseEventHandler(Movevent);
            }
            if (outevent != null)
            {
                MyBut.MouseLeave += new System.EventHandler(outevent);
            }
            if (myevent != null)
            {
                MyBut.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            // A new ToolTip is created for each picture box, so each call gets its own hover text.
            System.Windows.Forms.ToolTip MyTool = new System.Windows.Forms.ToolTip();
            MyTool.SetToolTip(MyBut, text);//鼠标放在控件上动态提示
            return MyBut;
        }
        /// <summary>
        /// 弹出框标题
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.Label Addlabels(string text)
        {
            // Builds a title label with the same font and colors as tabletitle, but at a fixed 791
            // by 35 instead of a size from the caller.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = 791;
            MyLabel.Height = 35;
            MyLabel.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            MyLabel.ForeColor = System.Drawing.Color.FromArgb(75, 26, 51);
            MyLabel.Font = new System.Drawing.Font("宋体", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            return MyLabel;
        }

        public System.Windows.Forms.Label Addlabel(MouseEventHandler myevent)
        {
            // Builds a 25 by 25 label with no text, showing the close1 resource image as its
            // background. The click handler is attached with no null check, so it must be
            // supplied.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Width = 25;
            MyLabel.Height = 25;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            MyLabel.BackgroundImage = Qualevel.MyForm.Properties.Resources.close1;
            return MyLabel;
        }
        /// <summary>
        /// 弹出框标题
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.Label Addlabel(string text, int width,int height)
        {
            // Builds a plain left-aligned label with no margin or padding. The query-row Addtable
            // overloads and Addbool use it for the text beside their input controls.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return MyLabel;
        }
        public System.Windows.Forms.Label Addlabel(string text,System.Drawing.Bitmap image, int width, int height,MouseEventHandler myevent)
        {
            // The background image uses the default Tile layout, so a bitmap smaller than the
            // label repeats across it. Compare the text-and-image Chatlabel, which sets None.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.BackgroundImage = image;
            if (myevent != null)
            {
                MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return MyLabel;
        }

        public System.Windows.Forms.Label Chatlabel(string name, string text, int width, int height, MouseEventHandler myevent)
        {
            // Builds a named, left-aligned text label with an optional click handler. It sets
            // Name, which lets ReqCon find it by name.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Name = name;
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);

            if (myevent != null)
            {
                MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return MyLabel;
        }
        public System.Windows.Forms.Label Chatlabel(string name, System.Drawing.Bitmap image, MouseEventHandler myevent)
        {
            // Builds a fixed 18 by 22 label that shows only a background image, with Name set and
            // an optional click handler.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Name = name;
            MyLabel.Width = 18;
            MyLabel.Height = 22;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.BackgroundImage = image;
            if (myevent != null)
            {
                MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return MyLabel;
        }
        public System.Windows.Forms.Label Chatlabel(string name, string text, System.Drawing.Bitmap image, int width, int height, MouseEventHandler myevent)
        {
            // Builds a label showing both an image and text. With ImageLayout None, the background
            // image is drawn once from the top-left corner instead of tiled. The 12-pixel left
            // padding starts the text 12 pixels in from that corner.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Name = name;
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(12,0,0,0);
            MyLabel.BackgroundImage = image;
            MyLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            if (myevent != null)
            {
                MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return MyLabel;
        }
        /// <summary>
        /// 队合比的单位Lable标签
        /// </summary>
        /// <param name="text">输入标签</param>
        /// <param name="width">控件宽度</param>
        /// <param name="height">控件高度</param>
        /// <returns></returns>
        public System.Windows.Forms.Label comlabel(string text, int width, int height)
        {
            // Builds a left-aligned label with a fixed back color, no Name and no handlers.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);

            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            MyLabel.BackColor = System.Drawing.Color.FromArgb(220, 243, 251);
            return MyLabel;
        }
        public System.Windows.Forms.Label comlabel(string text, string name, int width, int height, System.Windows.Forms.MouseEventHandler myevent, System.Windows.Forms.MouseEventHandler eventmove, System.EventHandler eventlea)
        {
            // Builds a named, left-aligned label with optional click, mouse-move and mouse-leave
            // handlers, each wired only when not null. Unlike the simple comlabel, no back color
            // is set, so it shows the back color of the control it is placed into.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Name = name;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);

            MyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            if (myevent != null)
            {
                MyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            if (eventlea != null)
            {
                MyLabel.MouseLeave += new System.EventHandler(eventlea);
            }
            if (eventmove != null)
            {
                MyLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(eventmove);
            }
            return MyLabel;
        }


       
        /// <summary>
        /// 自定义添加标签
        /// </summary>
        /// <param name="text">标签名称</param>
        /// <param name="width">标签宽度</param>
        /// <param name="height">标签高度</param>
        /// <param name="Middles">对齐方式</param>
        /// <returns></returns>
        public System.Windows.Forms.Label mylabel(string name, string text, int width, int height, ContentAlignment Middles)
        {
            // Same as the four-argument Addlabel, but it also sets Name, so Request and ReqCon can
            // find it. The caller picks the text alignment.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Name = name;
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = Middles;
            return MyLabel;
        }
        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="text"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="Middles">对齐方式</param>
        /// <returns></returns>
        public System.Windows.Forms.Label Addlabel(string text, int width, int height, System.Drawing.ContentAlignment Middles)
        {
            // Builds a label with no name, a size from the caller and the caller's choice of
            // alignment, with no margin or padding.
            System.Windows.Forms.Label MyLabel = new System.Windows.Forms.Label();
            MyLabel.Text = text;
            MyLabel.Width = width;
            MyLabel.Height = height;
            MyLabel.Margin = new System.Windows.Forms.Padding(0);
            MyLabel.Padding = new System.Windows.Forms.Padding(0);
            MyLabel.TextAlign = Middles;
            return MyLabel;
        }
        /// <summary>
        /// 标签
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public System.Windows.Forms.Label newlabel(string text, int width,int height)
        {
            // Builds a label with right-aligned text on a fixed background color. The two
            // single-column tables, Addtable(text, height) and contable, use it to fill their only
            // cell.
            System.Windows.Forms.Label nulab = new System.Windows.Forms.Label();
            nulab.Text = text;
            nulab.Width = width;
            nulab.Height = height;
            nulab.Margin = new System.Windows.Forms.Padding(0);
            nulab.Padding = new System.Windows.Forms.Padding(0);
            nulab.BackColor = System.Drawing.Color.FromArgb(188, 226, 251);
            nulab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            return nulab;
        }
        /// <summary>
        /// 分页下拉框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="allpage"></param>
        /// <param name="width">控件宽度</param>
        /// <param name="height">控件总高度</param>
        /// <param name="heights">一行显示高度</param>
        /// <returns></returns>
        public System.Windows.Forms.ComboBox AddComboBox(int text, int allpage, int width, int height, int heights, EventHandler myevent)
        {
            // Builds a page selector. The items are the page numbers 1 through allpage, each a
            // ComValue whose value and display are the same string.
            System.Windows.Forms.ComboBox MyComboBox = new System.Windows.Forms.ComboBox();
            MyComboBox.Width = width;
            MyComboBox.Height = height;
            MyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            MyComboBox.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            MyComboBox.Padding = new System.Windows.Forms.Padding(0);
            // An allpage of 0 or less adds no items.
            for (int i = 1; i <= allpage; i++)
            {
                MyComboBox.Items.Add(new ComValue(i.ToString(), i.ToString()));
            }
            // text is a 1-based page number, turned into a 0-based index. Example: allpage 5 and
            // text 3 give items "1" to "5" and select index 2, which shows "3". text 0 gives index
            // -1, which means no selection. A text above allpage throws
            // ArgumentOutOfRangeException.
            MyComboBox.SelectedIndex = text - 1;
            // myevent is attached with no null check, so it is required. It runs when the user
            // commits a new page.
            MyComboBox.SelectionChangeCommitted += new System.EventHandler(myevent);
            return MyComboBox;
        }
        /// <summary>
        /// 表格选择下拉框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.ComboBox AddComboBoxs(string name, int allnum,   EventHandler myevent)
        {
            // Builds a numeric picker from 0 to allnum inclusive, which is allnum + 1 items.
            // Example: allnum 3 gives "0", "1", "2", "3". No SelectedIndex is set, so the list
            // starts with nothing selected, and allnum below 0 leaves it empty.
            System.Windows.Forms.ComboBox MyComboBox = new System.Windows.Forms.ComboBox();
            MyComboBox.Name = name;
            MyComboBox.Width = 100;
            MyComboBox.Height = 26;
            MyComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            MyComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            MyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            MyComboBox.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            MyComboBox.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            MyComboBox.Margin = new System.Windows.Forms.Padding(0);

            for (int i = 0; i <= allnum; i++)
            {
                MyComboBox.Items.Add(new ComValue(i.ToString(), i.ToString()));
            }
            // myevent is required here because it is wrapped without a null check.
            MyComboBox.SelectionChangeCommitted += new System.EventHandler(myevent);
            return MyComboBox;
        }
        /// <summary>
        /// 通过数组自定义下拉框
        /// </summary>
        /// <param name="name">控件名称</param>
        /// <param name="allvalue">传入值</param>
        /// <param name="alldisplay">显示值</param>
        /// <param name="myevent">触发事件</param>
        /// <returns></returns>
        public System.Windows.Forms.ComboBox AddComboBoxs(string name, string[] allvalue,string[] alldisplay, EventHandler myevent)
        {
            // Works like AddComb, but with the AddComboBoxs styling: 100 wide, a different back
            // color and zero margin. It has no initial selection. As in AddComb, alldisplay must
            // be at least as long as allvalue, because both are read at each index of allvalue.
            System.Windows.Forms.ComboBox MyComboBox = new System.Windows.Forms.ComboBox();
            MyComboBox.Name = name;
            MyComboBox.Width = 100;
            MyComboBox.Height = 26;
            MyComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            MyComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            MyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            MyComboBox.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            MyComboBox.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            MyComboBox.Margin = new System.Windows.Forms.Padding(0);

            for (int i = 0; i <=allvalue.Length-1; i++)
            {
                MyComboBox.Items.Add(new ComValue(allvalue[i], alldisplay[i]));
            }
            MyComboBox.SelectionChangeCommitted += new System.EventHandler(myevent);
            return MyComboBox;
        }
        /// <summary>
        /// 通过DATATABLE生成下拉框
        /// </summary>
        /// <param name="name">下拉框名称</param>
        /// <param name="Values">传入值所在Datatable的列名</param>
        /// <param name="Displays">显示值所在Datatable的列名</param>
        /// <param name="mylist">DATATABLE数据</param>
        /// <param name="myevent">触发事件</param>
        /// <returns></returns>
        public System.Windows.Forms.ComboBox AddComboBoxs(string name, string Values, string Displays, System.Data.DataTable mylist, EventHandler myevent)
        {
            // Fills the list by binding to the rows of mylist instead of adding items one by one.
            // Each row becomes one entry: the column named by Values is what SelectedValue
            // returns, and the column named by Displays is what the user sees.
            System.Windows.Forms.ComboBox MyComboBox = new System.Windows.Forms.ComboBox();
            MyComboBox.Name = name;
            MyComboBox.Width = 100;
            MyComboBox.Height = 26;
            MyComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            MyComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            MyComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            MyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            MyComboBox.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            MyComboBox.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            MyComboBox.Margin = new System.Windows.Forms.Padding(0);

            // Values and Displays must name columns of mylist. Rows added to or removed from
            // mylist later show up through the binding.
            MyComboBox.DataSource = mylist;
            MyComboBox.ValueMember = Values;
            MyComboBox.DisplayMember = Displays;
            MyComboBox.SelectionChangeCommitted += new System.EventHandler(myevent);
            return MyComboBox;
        }
        /// <summary>
        /// 添加TEXT输入框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.TextBox AddTextBox(string name, string text, int width, int height)
        {
            // Builds a multi-line box: Enter inserts a new line, long lines wrap to the width, and
            // a vertical scroll bar is shown. The caller's width and height are kept as given.
            System.Windows.Forms.TextBox tex = new System.Windows.Forms.TextBox();
            tex.Name = name;
            tex.Text = text;
            tex.WordWrap = true;
            tex.Multiline = true;
            tex.AcceptsReturn = true;
            tex.Size = new System.Drawing.Size(width, height);
            tex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tex.Margin = new System.Windows.Forms.Padding(3, 3, 3,3);
            tex.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            tex.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            tex.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            return tex;
        }
        /// <summary>
        /// 添加TEXT输入框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.TextBox AddTexts(string name, string text, int width, int height)
        {
            // Builds a single-line entry box. Because Multiline is false, a TextBox sets its own
            // height from the font, so in practice only the width from Size takes effect. The top
            // margin of 4 lowers it slightly within its row.
            System.Windows.Forms.TextBox tex = new System.Windows.Forms.TextBox();
            tex.Name = name;
            tex.Text = text;
            tex.Multiline = false;
            tex.AcceptsReturn = true;
            tex.Size = new System.Drawing.Size(width, height);
            tex.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tex.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            tex.Padding = new System.Windows.Forms.Padding(0);
            tex.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            tex.BackColor= System.Drawing.Color.FromArgb(231, 231, 230);
            return tex;
        }
        /// <summary>
        /// 参数及说明的单选框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.CheckBox AddCheckBox(string name, string text, int width, int height, bool Check)
        {
            // Builds a check box with no handler, so callers read Checked later, for example by
            // finding it with ReqCon. Check sets the initial state.
            System.Windows.Forms.CheckBox CheckBox = new System.Windows.Forms.CheckBox();
            CheckBox.Name = name;
            CheckBox.Text = text;
            CheckBox.Checked = Check;
            CheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 0, 3);
            CheckBox.Padding = new System.Windows.Forms.Padding(0);
            CheckBox.Size = new System.Drawing.Size(width, height);
            if (Check == true)
            {
                CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            return CheckBox;
        }
        /// <summary>
        /// 参数及说明的单选框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.CheckBox AddCheckBox(string name, string text, int width, int height, bool Check, EventHandler myevent)
        {
            // Checked is set before the handler is attached, so myevent only fires on later
            // changes, and the handler is optional. The margin is 13 on the left and 0 elsewhere,
            // unlike the first overload.
            System.Windows.Forms.CheckBox CheckBox = new System.Windows.Forms.CheckBox();
            CheckBox.Name = name;
            CheckBox.Text = text;
            CheckBox.Checked = Check;
            CheckBox.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            CheckBox.Padding = new System.Windows.Forms.Padding(0);
            CheckBox.Size = new System.Drawing.Size(width, height);
            if (Check == true)
            {
                CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            if (myevent != null)
            {
                CheckBox.CheckedChanged += new EventHandler(myevent);
            }
            return CheckBox;
        }



        /// <summary>
        /// 带偏移量的文本
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="Middles">位置方式，左、中、右</param>
        /// <returns></returns>
        public System.Windows.Forms.TextBox AddTextBox(string name, string text, int width, int height, System.Windows.Forms.HorizontalAlignment Middles)
        {
            // Builds a text box that is multi-line with wrapping and Enter both turned off, so
            // Enter does not add a line. It keeps the height given in Size, whereas a single-line
            // TextBox would set its height from the font. It uses 10 point 宋体 and the caller's
            // horizontal alignment.
            System.Windows.Forms.TextBox MyTextBox = new System.Windows.Forms.TextBox();
            MyTextBox.Name = name;
            MyTextBox.Text = text;
            MyTextBox.Multiline = true;
            MyTextBox.WordWrap = false;
            MyTextBox.AcceptsReturn = false;
            MyTextBox.Size = new System.Drawing.Size(width, height);
            // Right-aligned boxes drop their right margin to 0. Every other alignment keeps a
            // margin of 3 on all sides. Example: the query-row Addtable passes Left and gets (3,
            // 3, 3, 3).
            if (Middles == System.Windows.Forms.HorizontalAlignment.Right)
            {
                MyTextBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            }
            else
            {
                MyTextBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            }
            MyTextBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            MyTextBox.TextAlign = Middles;
            MyTextBox.Font = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            MyTextBox.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            MyTextBox.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            return MyTextBox;
        }

        // The Padd value the click-to-pick text boxes pass to AddTextBox.
        public static class textClick { public const int Astype = 3; }

        /// <summary>
        /// Builds a centered text box that can react to clicks; the click handler is optional. Padd
        /// sets only the right margin. Example: passing textClick.Astype gives 3 on all sides, the
        /// same as the non-right branch of the alignment overload.
        /// </summary>
        public System.Windows.Forms.TextBox AddTextBox(string name, string text, int width, int height,int Padd, System.Windows.Forms.MouseEventHandler myevent)
        {
            System.Windows.Forms.TextBox MyTextBox = new System.Windows.Forms.TextBox();
            MyTextBox.Name = name;
            MyTextBox.Text = text;
            MyTextBox.Multiline = true;
            MyTextBox.WordWrap = false;
            MyTextBox.AcceptsReturn = false;
            MyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            MyTextBox.Size = new System.Drawing.Size(width, height);
            MyTextBox.Margin = new System.Windows.Forms.Padding(3, 3, Padd, 3);
            MyTextBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);

            MyTextBox.ForeColor = System.Drawing.Color.FromArgb(96, 104, 118);
            MyTextBox.BackColor = System.Drawing.Color.FromArgb(231, 231, 230);
            if (myevent != null)
            {
                MyTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            return MyTextBox;
        }
        /// <summary>
        /// 添加边框
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Panel AddPanel(string name, int width, int height,int marleft,int martop, bool isbor, System.Windows.Forms.Control newcon, System.Windows.Forms.MouseEventHandler myevent)
        {
            // Builds a scrollable container. AutoScroll shows scroll bars when newcon is larger
            // than the panel. newcon and myevent are optional, and isbor adds a single-line
            // border. A panel holding newcon has child controls, so Request and ReqCon look inside
            // it rather than matching the panel's own name.
            System.Windows.Forms.Panel MyPanel = new System.Windows.Forms.Panel();
            MyPanel.Name = name;
            MyPanel.Width = width;
            MyPanel.Height = height;
            MyPanel.AutoScroll = true;
            MyPanel.Padding = new System.Windows.Forms.Padding(0);
            MyPanel.Margin = new System.Windows.Forms.Padding(marleft, martop, 0, 0);
            if (newcon != null)
            {
                MyPanel.Controls.Add(newcon);
            }
            if (myevent != null)
            {
                MyPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(myevent);
            }
            if (isbor)
            {
                MyPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            return MyPanel;
        }
        /// <summary>
        /// 添加浏览器控件
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.WebBrowser AddWeb(string name, string url, int width, int height, bool isbor,bool isvis)
        {
            // Builds a browser control that starts navigating as soon as Url is set. Script error
            // dialogs are suppressed, dropping files onto it is disabled, and isbor decides
            // whether it shows scroll bars.
            System.Windows.Forms.WebBrowser MyWeb = new System.Windows.Forms.WebBrowser();
            MyWeb.Name = name;
            MyWeb.Width = width;
            MyWeb.Height = height; 
            MyWeb.Visible = isvis;
            MyWeb.Dock = System.Windows.Forms.DockStyle.Fill;
            MyWeb.Margin = new System.Windows.Forms.Padding(0);
            MyWeb.Padding = new System.Windows.Forms.Padding(0);
            MyWeb.ScrollBarsEnabled = isbor;
            MyWeb.AllowWebBrowserDrop = false;
            MyWeb.ScriptErrorsSuppressed = true;
            // url must be absolute. A relative or malformed string makes the Uri constructor throw
            // UriFormatException before the control is returned.
            MyWeb.Url = new System.Uri(url, System.UriKind.Absolute);
            // Left, Top, Width and Height give way to Dock Fill once the browser is placed in a
            // parent.
            MyWeb.Left = 0;
            MyWeb.Top = 0;
            return MyWeb;
        }

        public System.Windows.Forms.Timer AddTimer(int interval,System.EventHandler  MyTick)
        {
            // Returns a timer that is not running: the caller must call Start or set Enabled.
            // interval is in milliseconds and must be positive. MyTick is wrapped without a null
            // check, so it must be supplied.
            System.Windows.Forms.Timer MyTime = new System.Windows.Forms.Timer();
            MyTime.Interval = interval; 
            MyTime.Tick += new System.EventHandler(MyTick);
            return MyTime;
        }

        /// <summary>
        /// 请求控件里面的文本
        /// </summary>
        /// <param name="desname">请求的控件名称</param>
        /// <param name="MyTable">查询的对象，窗体中对象为： MyPanel.Controls,一级菜单：MyTable.Controls， 带panel的请求MyPanel.Controls[0]</param>
        /// <returns></returns>
        public string Request(string desname, System.Windows.Forms.TableLayoutPanel MyTable)
        {
            // Returns the Text of a control named desname found up to three levels below MyTable,
            // or an empty string if no control matches. Names are compared exactly, including
            // case.
            string Control = "";
            foreach (System.Windows.Forms.Control control in MyTable.Controls)
            {
                // At the first two levels, a name only counts as a match for a control with no
                // child controls, so containers such as a panel from AddPanel are searched inside
                // instead of returned. A match among the table's direct children ends the whole
                // search at once.
                if (control.Name.ToString() == desname && control.Controls.Count <= 0)
                {
                    Control = control.Text;
                    break;
                }
                foreach (System.Windows.Forms.Control controls in control.Controls)
                {
                    if (controls.Name.ToString() == desname && controls.Controls.Count <= 0)
                    {
                        Control = controls.Text;
                        break;
                    }
                    // At the third level, a control matches on name alone, whether or not it has
                    // children.
                    foreach (System.Windows.Forms.Control  cont in controls.Controls)
                    {
                        if (cont.Name.ToString() == desname)
                        {
                            Control = cont.Text;
                            break;
                        }
                    }
                }
            }
            return Control;
        }
        /// <summary>
        /// 请求控件里面的文本
        /// </summary>
        /// <param name="desname">请求的控件名称</param>
        /// <param name="MyTable">查询的对象，窗体中对象为： MyPanel.Controls,一级菜单：MyTable.Controls， 带panel的请求MyPanel.Controls[0]</param>
        /// <returns></returns>
        public System.Windows.Forms.Control ReqCon(string desname, System.Windows.Forms.TableLayoutPanel MyTable)
        {
            // Uses the same three-level search and matching rules as Request, but returns the
            // control itself, or null if nothing matches. The caller can then cast it to read more
            // than Text, for example a ComboBox's SelectedItem or a CheckBox's Checked.
            System.Windows.Forms.Control ContR=null; 
            foreach (System.Windows.Forms.Control control in MyTable.Controls)
            {
                if (control.Name.ToString() == desname && control.Controls.Count <= 0)
                {
                    ContR = control;
                    break;
                }
                foreach (System.Windows.Forms.Control controls in control.Controls)
                {
                    if (controls.Name.ToString() == desname && controls.Controls.Count <= 0)
                    {
                        ContR = controls;
                        break;
                    }
                    foreach (System.Windows.Forms.Control cont in controls.Controls)
                    {
                        if (cont.Name.ToString() == desname)
                        {
                            ContR = cont;
                            break;
                        }
                    }
                }
            }
            return ContR;
        }
    }
}
