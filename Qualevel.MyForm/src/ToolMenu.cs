/*
 * Builds WinForms toolbar parts with fixed sizes, margins and image-only display: separators,
 * buttons, split buttons with drop-down lists, menu entries and the ToolStrip that holds them.
 * AddTsItem produces the drop-down entry arrays, from fixed label sets or from rows read through
 * Xmldata.XmlTable, and attaches one handler to every entry. Each entry's Name holds an id. The
 * results fit together by type: AddTsItem output can be passed as MyItem to AddTssButton, and any
 * of the built items can go to the ToolStrip-returning AddItem overload.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm
{
    public class ToolMenu
    {
        /// <summary>
        /// Separator whose left margin is marle and whose visibility comes from isbor. Its 10-pixel
        /// top and bottom margins suit a taller bar than the 4-pixel margins of Addts.
        /// </summary>
        public ToolStripSeparator AddTss(int marle, bool isbor)
        {
            ToolStripSeparator MyToolSeparator = new ToolStripSeparator();
            MyToolSeparator.Width = 6;
            MyToolSeparator.Height = 30;
            MyToolSeparator.Visible = isbor;
            MyToolSeparator.Margin = new Padding(marle, 10, 0, 10);
            // Separators from both methods get this same Name, so the Name cannot tell them apart.
            MyToolSeparator.Name = "toolStripSeparator1";

            return MyToolSeparator;
        }

        /// <summary>
        /// Fixed variant of AddTss: visible, 24 high, with a left margin of 5 and vertical margins
        /// of 4.
        /// </summary>
        public ToolStripSeparator Addts()
        {
            ToolStripSeparator MyToolSeparator = new ToolStripSeparator();
            MyToolSeparator.Width = 6;
            MyToolSeparator.Height = 24;
            MyToolSeparator.Visible = true;
            MyToolSeparator.Margin = new Padding(5, 4, 0, 4);
            MyToolSeparator.Name = "toolStripSeparator1";

            return MyToolSeparator;
        }

        /// <summary>
        /// Image-only 29×29 button. AutoSize is off so that Width and Height hold, and ImageScaling
        /// None draws the bitmap at its own size. Only the left margin, marle, varies per call.
        /// </summary>
        public ToolStripButton AddTsButton(string name, string text, int marle, Bitmap image, EventHandler MyClicked)
        {
            ToolStripButton MyToolStripButton = new ToolStripButton();
            MyToolStripButton.Width = 29;
            MyToolStripButton.Height = 29;
            MyToolStripButton.Name = name;
            MyToolStripButton.Text = text;
            MyToolStripButton.Image = image;
            MyToolStripButton.AutoSize = false;
            MyToolStripButton.Padding = new Padding(0, 0, 0, 0);
            MyToolStripButton.Margin = new Padding(marle, 4, 0, 6);
            MyToolStripButton.Click += new EventHandler(MyClicked);
            MyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            MyToolStripButton.ImageAlign = ContentAlignment.MiddleLeft;
            MyToolStripButton.ImageScaling = ToolStripItemImageScaling.None;

            return MyToolStripButton;
        }

        /// <summary>
        /// Drop-down entry of a fixed 152×21 with centered text. Name carries the id string that
        /// AddTsItem passes in.
        /// </summary>
        public ToolStripMenuItem AddItem(string name, string text, EventHandler MyClicked)
        {
            ToolStripMenuItem MyToolDropdown = new ToolStripMenuItem();
            MyToolDropdown.Width = 152;
            MyToolDropdown.Height = 21;
            MyToolDropdown.Name = name;
            MyToolDropdown.Text = text;
            MyToolDropdown.AutoSize = false;
            MyToolDropdown.Margin = new Padding(0);
            MyToolDropdown.Padding = new Padding(0);
            MyToolDropdown.TextAlign = ContentAlignment.MiddleCenter;
            MyToolDropdown.Click += new EventHandler(MyClicked);

            return MyToolDropdown;
        }

        /// <summary>
        /// Overload with an explicit width and height. Its left margin is fixed at 5.
        /// </summary>
        public ToolStripButton AddTsButton(string name, string text, int width, int height, int marle, Bitmap image, EventHandler MyClicked)
        {
            ToolStripButton MyToolStripButton = new ToolStripButton();
            MyToolStripButton.Width = width;
            MyToolStripButton.Height = height;
            MyToolStripButton.Name = name;
            MyToolStripButton.Text = text;
            MyToolStripButton.Image = image;
            MyToolStripButton.AutoSize = false;
            MyToolStripButton.Padding = new Padding(0, 0, 0, 0);
            MyToolStripButton.Margin = new Padding(5, 4, 0, 6);
            MyToolStripButton.Click += new EventHandler(MyClicked);
            MyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            MyToolStripButton.ImageAlign = ContentAlignment.MiddleLeft;
            MyToolStripButton.ImageScaling = ToolStripItemImageScaling.None;

            return MyToolStripButton;
        }

        /// <summary>
        /// Split button that holds MyItem as drop-down entries behind a 10-pixel arrow part. isbor
        /// sets Visible, and an empty MyItem array leaves the drop-down empty.
        /// </summary>
        public ToolStripSplitButton AddTssButton(string name, string text, int width, int height, int marle, bool isbor, Bitmap image, ToolStripItem[] MyItem, EventHandler MyClicked = null)
        {
            ToolStripSplitButton MyToolStripSplitButton = new ToolStripSplitButton();
            MyToolStripSplitButton.Name = name;
            MyToolStripSplitButton.Text = text;
            MyToolStripSplitButton.Image = image;
            MyToolStripSplitButton.Width = width;
            MyToolStripSplitButton.Height = height;
            MyToolStripSplitButton.Visible = isbor;
            MyToolStripSplitButton.AutoSize = false;
            MyToolStripSplitButton.DropDownButtonWidth = 10;
            MyToolStripSplitButton.DropDownItems.AddRange(MyItem);
            MyToolStripSplitButton.Padding = new Padding(0, 0, 0, 0);
            MyToolStripSplitButton.Margin = new Padding(marle, 4, 0, 6);
            MyToolStripSplitButton.ImageAlign = ContentAlignment.MiddleLeft;
            MyToolStripSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            MyToolStripSplitButton.ImageScaling = ToolStripItemImageScaling.None;

            // MyClicked is optional here, unlike in the other builders. It is attached to
            // ButtonClick rather than Click, so it fires for the main part while the arrow opens
            // the list.
            if (MyClicked != null) { MyToolStripSplitButton.ButtonClick += new EventHandler(MyClicked); }

            return MyToolStripSplitButton;
        }

        /// <summary>
        /// Maps types 1–11 to a drop-down list, and any other value returns an empty array. Types
        /// 1–5 and 10 use fixed labels with fixed ids. Types 6–9 and 11 build one entry per row of
        /// an XmlTable result, taking Name from the id column and Text from a name column specific
        /// to each table.
        /// </summary>
        public ToolStripItem[] AddTsItem(int types, EventHandler MyClicked)
        {
            ToolStripItem[] MyToolStripItem = new ToolStripItem[0];

            // Types 1 and 2 use ids 9–12. In types 3, 4 and 10 the leading entry has id 4 and the
            // rest 0–3. In type 5 the leading entry has 2 and the rest 0–1, so the leading id is
            // one past the others.
            if (types == 1)
            {
                MyToolStripItem = new ToolStripItem[4];
                MyToolStripItem[0] = AddItem("9", "所有售房", MyClicked);
                MyToolStripItem[1] = AddItem("10", "未售房源", MyClicked);
                MyToolStripItem[2] = AddItem("11", "停售房源", MyClicked);
                MyToolStripItem[3] = AddItem("12", "已售房源", MyClicked);
            }
            else if (types == 2)
            {
                MyToolStripItem = new ToolStripItem[4];
                MyToolStripItem[0] = AddItem("9", "所有租房", MyClicked);
                MyToolStripItem[1] = AddItem("10", "未租房源", MyClicked);
                MyToolStripItem[2] = AddItem("11", "停租房源", MyClicked);
                MyToolStripItem[3] = AddItem("12", "已租房源", MyClicked);
            }
            else if (types == 3)
            {
                MyToolStripItem = new ToolStripItem[5];
                MyToolStripItem[0] = AddItem("4", "所有客源", MyClicked);
                MyToolStripItem[1] = AddItem("0", "未购客源", MyClicked);
                MyToolStripItem[2] = AddItem("1", "停购客源", MyClicked);
                MyToolStripItem[3] = AddItem("2", "他购客源", MyClicked);
                MyToolStripItem[4] = AddItem("3", "已购客源", MyClicked);
            }
            else if (types == 4)
            {
                MyToolStripItem = new ToolStripItem[5];
                MyToolStripItem[0] = AddItem("4", "所有客源", MyClicked);
                MyToolStripItem[1] = AddItem("0", "未租客源", MyClicked);
                MyToolStripItem[2] = AddItem("1", "停租客源", MyClicked);
                MyToolStripItem[3] = AddItem("2", "他租客源", MyClicked);
                MyToolStripItem[4] = AddItem("3", "已租客源", MyClicked);
            }
            else if (types == 5)
            {
                MyToolStripItem = new ToolStripItem[3];
                MyToolStripItem[0] = AddItem("2", "所有客源", MyClicked);
                MyToolStripItem[1] = AddItem("0", "住房客源", MyClicked);
                MyToolStripItem[2] = AddItem("1", "商业客源", MyClicked);
            }
            else if (types == 6)
            {
                int i = 0;
                // One entry for each city row that matches "[city_list]>0". The array is sized
                // from Rows.Count, so it fits exactly, and an empty table gives an empty list.
                DataTable cityes = Xmldata.XmlTable("cityes", "[city_list]>0");
                MyToolStripItem = new ToolStripItem[cityes.Rows.Count];
                foreach (DataRow Myrow in cityes.Rows)
                {
                    MyToolStripItem[i] = AddItem(Myrow["id"].ToString(), Myrow["city_name"].ToString(), MyClicked);
                    i = i + 1;
                }
            }
            else if (types == 7)
            {
                int i = 0;
                DataTable filmer;
                // A positive Utils.cityer takes precedence over the user's city from
                // Struser.userinfo. Types 8 and 9 fall back the same way with Utils.filmer and
                // Utils.stores, and each value is concatenated into the filter text.
                if (Utils.cityer > 0)
                {
                    // Types 7–9 pass the same extra arguments "[id] desc", 0 and 15. The array
                    // length then follows however many rows come back.
                    filmer = Xmldata.XmlTable("filmer", "[film_city]=" + Utils.cityer, "[id] desc", 0, 15);
                }
                else
                {
                    filmer = Xmldata.XmlTable("filmer", "[film_city]=" + Struser.userinfo.city, "[id] desc", 0, 15);
                }
                MyToolStripItem = new ToolStripItem[filmer.Rows.Count];
                foreach (DataRow Myrow in filmer.Rows)
                {
                    MyToolStripItem[i] = AddItem(Myrow["id"].ToString(), Myrow["film_name"].ToString(), MyClicked);
                    i = i + 1;
                }
            }
            else if (types == 8)
            {
                int i = 0;
                DataTable stores;
                if (Utils.filmer > 0)
                {
                    stores = Xmldata.XmlTable("stores", "[stores_filmer]=" + Utils.filmer, "[id] desc", 0, 15);
                }
                else
                {
                    stores = Xmldata.XmlTable("stores", "[stores_filmer]=" + Struser.userinfo.filmer, "[id] desc", 0, 15);
                }
                MyToolStripItem = new ToolStripItem[stores.Rows.Count];
                foreach (DataRow Myrow in stores.Rows)
                {
                    MyToolStripItem[i] = AddItem(Myrow["id"].ToString(), Myrow["stores_name"].ToString(), MyClicked);
                    i = i + 1;
                }
            }
            else if (types == 9)
            {
                // i starts at 1 because slot 0 holds the fixed entry with id "0". For example,
                // three admin rows give Rows.Count + 1 = 4 slots, with the rows at indexes 1–3.
                int i = 1;
                DataTable myadmins;
                if (Utils.stores > 0)
                {
                    myadmins = Xmldata.XmlTable("admins", "[myadm_stores]=" + Utils.stores, "[id] desc", 0, 15);
                }
                else
                {
                    myadmins = Xmldata.XmlTable("admins", "[myadm_stores]=" + Struser.userinfo.stores, "[id] desc", 0, 15);
                }
                MyToolStripItem = new ToolStripItem[myadmins.Rows.Count + 1];
                MyToolStripItem[0] = AddItem("0", "无归属", MyClicked);
                foreach (DataRow Myrow in myadmins.Rows)
                {
                    MyToolStripItem[i] = AddItem(Myrow["id"].ToString(), Myrow["myadm_myname"].ToString(), MyClicked);
                    i = i + 1;
                }
            }
            else if (types == 10)
            {
                MyToolStripItem = new ToolStripItem[5];
                MyToolStripItem[0] = AddItem("4", "所有管理员", MyClicked);
                MyToolStripItem[1] = AddItem("0", "请假管理员", MyClicked);
                MyToolStripItem[2] = AddItem("1", "锁定管理员", MyClicked);
                MyToolStripItem[3] = AddItem("2", "离职管理员", MyClicked);
                MyToolStripItem[4] = AddItem("3", "在职管理员", MyClicked);
            }
            else if (types == 11)
            {
                int i = 0;
                // Called without a filter, so every newsli row becomes an entry whose Text comes
                // from newsli_name.
                DataTable newsli = Xmldata.XmlTable("newsli");
                MyToolStripItem = new ToolStripItem[newsli.Rows.Count];
                foreach (DataRow Myrow in newsli.Rows)
                {
                    MyToolStripItem[i] = AddItem(Myrow["id"].ToString(), Myrow["newsli_name"].ToString(), MyClicked);
                    i = i + 1;
                }
            }
            else
            {
                MyToolStripItem = new ToolStripItem[0];
            }

            return MyToolStripItem;
        }

        /// <summary>
        /// Overload of AddItem that builds the bar itself: a fixed 790×51 ToolStrip with no grip,
        /// system rendering and the bitmap as its background, filled with MyItem in the given
        /// order. ImageScalingSize 100×100 affects only items that scale their images, and the
        /// builders above set ImageScaling None.
        /// </summary>
        public ToolStrip AddItem(Bitmap image, params ToolStripItem[] MyItem)
        {
            ToolStrip MyToolDropdown = new ToolStrip();
            MyToolDropdown.Width = 790;
            MyToolDropdown.Height = 51;
            MyToolDropdown.AutoSize = false;
            MyToolDropdown.Margin = new Padding(0);
            MyToolDropdown.Padding = new Padding(0);
            MyToolDropdown.ImageScalingSize = new Size(100, 100);
            MyToolDropdown.GripStyle = ToolStripGripStyle.Hidden;
            MyToolDropdown.RenderMode = ToolStripRenderMode.System;
            MyToolDropdown.BackgroundImage = image;
            MyToolDropdown.Items.AddRange(MyItem);

            return MyToolDropdown;
        }
    }
}
