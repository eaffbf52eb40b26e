using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm.Properties;

namespace Qualevel.MyForm
{

    public class house
    {
        /// <summary>
        /// This stores the overlay table, the progress panel and the estate id for the click
        /// handlers. It must run before any button on the bar is used.
        /// </summary>
        public TableLayoutPanel AddTable(TableLayoutPanel moditable, Panel mytable, int esid, MouseEventHandler myevent)
        {
            table3 = moditable;
            jdtable = mytable;
            this.newes = esid;
            TableLayoutPanel AddTable = new TableLayoutPanel();
            AddTable.Width = 791;
            AddTable.Margin = new Padding(0);
            AddTable.Padding = new Padding(0);
            AddTable.Dock = DockStyle.Fill;
            AddTable.ColumnCount = 18;
            AddTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            AddTable.Height = 30;
            // Modules 2 and 4 get the refresh-time button in the last column. Other modules get
            // the fee calculator there.
            if (Utils.Module == 2 || Utils.Module == 4)
            {
                AddTable.Controls.Add(MyAdd.Addlabel("", 140, 32), 0, 0);
                AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 16, 0);
                AddTable.Controls.Add(MyAdd.Addbutton("reftime", "刷新时间", 70, 25, 3, refClick), 17, 0);
            }
            else
            {
                AddTable.Controls.Add(MyAdd.Addlabel("", 130, 32), 0, 0);
                AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 16, 0);
                AddTable.Controls.Add(MyAdd.Addbutton("calcul", "费用计算", 70, 25, 3, retClick), 17, 0);
            }
            AddTable.Controls.Add(MyAdd.Addbutton("wricom", "写跟进", 60, 25, 3, retClick), 1, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 2, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("upimg", "传图片", 60, 25, 3, retClick), 3, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 4, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("chkcom", "看跟进", 60, 25, 3, retClick), 5, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 6, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("chkimg", "看图片", 60, 25, 3, retClick), 7, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 8, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("chkmap", "看地图", 60, 25, 3, retClick), 9, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 10, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("chkest", "看小区", 60, 25, 3, retClick), 11, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 12, 0);
            // The owner button uses the caller's handler, not retClick, so it never opens the
            // overlay.
            AddTable.Controls.Add(MyAdd.Addbutton("chkyz", "看业主", 60, 25, 3,myevent), 13, 0);
            AddTable.Controls.Add(MyAdd.Addlabel("", 10, 32), 14, 0);
            AddTable.Controls.Add(MyAdd.Addbutton("chkmodi", "看修改记录", 80, 25, 3, retClick), 15, 0);
    
            return AddTable;
        }

        private void refClick(object sender, EventArgs e)
        {
            if (Utils.Module == 4)
            {
                if (DbUpdate.refretail(Utils.artid))
                {
                    MessageBox.Show("时间刷新成功,该信息已在前台第一页显示！");
                }
            }
            else
            {
                if (DbUpdate.refhouser(Utils.artid))
                {
                    MessageBox.Show("时间刷新成功,该信息已在前台第一页显示！");
                }
            }
        }

        private TextBox AddTextBox(string name, string text, int width, int height, int marginleft, int margintop)
        {
            TextBox tb = new TextBox();
            tb.Name = name;
            tb.Text = text;
            tb.WordWrap = true;
            tb.Multiline = true;
            tb.AcceptsReturn = true;
            tb.Size = new Size(width, height);
            tb.ScrollBars = ScrollBars.Vertical;
            tb.Margin = new Padding(marginleft, margintop, 0, 0);
            tb.Padding = new Padding(0, 0, 0, 0);
            tb.ForeColor = Color.FromArgb(96, 104, 118);
            return tb;
        }

        private TableLayoutPanel AddTable(string butext)
        {
            TableLayoutPanel AddTable = new TableLayoutPanel();
            AddTable.Width = 590;
            AddTable.Margin = new Padding(0);
            AddTable.Padding = new Padding(0);
            AddTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            AddTable.ColumnCount = 2;
            AddTable.Height = 25;
            AddTable.Controls.Add(MyAdd.Addlabel(butext, 563, 25), 0, 0);
            AddTable.Controls.Add(MyAdd.Addlabel(CloseClick), 1, 0);
            return AddTable;
        }

        private void CloseClick(object sender, EventArgs e)
        {
            table3.Visible = false;
            table3.Controls.Clear();
        }

        /// <summary>
        /// Opens the overlay. The clicked button's Text becomes the title, and its Name selects the
        /// content.
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            // Clearing first stops repeated clicks from stacking content.
            table3.Controls.Clear();
            table3.Visible = true;
            table3.Width = 590;
            table3.Height = 401;
            table3.RowCount = 2;
            table3.Location = new Point(100, 55);
            table3.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            table3.Controls.Add(AddTable(((Button)sender).Text), 0, 0);
            // The button name must match a branch in AddTables. Any unmatched name, such as upimg,
            // shows the upload form.
            table3.Controls.Add(AddTables(((Button)sender).Name), 0, 1);
        }

        string[] filearray;

        void openfile(object sender, EventArgs e)
        {
            ts = 0;
            // Clearing the previous selection means a cancelled dialog leaves nothing to upload.
            filearray = null;
            OpenFileDialog objdialog = new OpenFileDialog();
            objdialog.Multiselect = true;
            objdialog.InitialDirectory = "E:\\";
            objdialog.Filter = "仅限图像(*.jpg;*.gif;*.bmp;*.png)|*.jpg;*.gif;*.bmp;*.png";
            objdialog.FilterIndex = 1;
            if (objdialog.ShowDialog()== DialogResult.OK)
            {
                ((Panel)sender).Controls.Clear();
                filearray = objdialog.FileNames;
                ImageList myimglist = new ImageList();
                myimglist.ImageSize = new Size(170, 128);
                int myrow = 0;
                int x = 0;
                int y = 0;
                myrow = objdialog.FileNames.Length / 3;
                // The row count is the ceiling of files / 3, with a minimum of 1. 7 files give 7/3
                // = 2 rows plus 1 for the remainder, so 3 rows; 0 files still give 1 row.
                myrow = (objdialog.FileNames.Length % 3) != 0 ? myrow + 1 : myrow;
                myrow = myrow == 0 ? 1 : myrow;
                for (int k = 0; k <= objdialog.FileNames.Length - 1; k++)
                {
                    // Every selected file is decoded here. One unreadable image throws before the
                    // grid is built.
                    myimglist.Images.Add(Image.FromFile(objdialog.FileNames[k], true));
                }
                TableLayoutPanel table = new TableLayoutPanel();
                table.Width = 520;
                table.ColumnCount = 3;
                table.AutoSize = true;
                table.RowCount = myrow;
                // Each row holds a 128 px high thumbnail from the ImageList plus its 4 px top
                // margin. That is why 133 px are reserved per row.
                table.Height = myrow * 133;
                table.Margin = new Padding(0);
                table.Padding = new Padding(0);
                for (int k = 0; k <= objdialog.FileNames.Length - 1; k++)
                {
                    table.Controls.Add(PicBox(myimglist.Images[k]), x, y);
                    // After every third picture the column returns to 0 and the row advances. k =
                    // 2 ends the first row.
                    if ((k + 1) % 3 == 0)
                    {
                        x = 0;
                        y = y + 1;
                    }
                    else
                    { x = x + 1; }
                }
                ((Panel)sender).AllowDrop = true;
                ((Panel)sender).Controls.Add(table);
            }
        }

        int ts = 0;
        void Uploadfile(object sender, EventArgs e)
        {
            // Uploading requires a website account with FTP configured in the settings.
            if (Utils.isdomain)
            {
                try
                {
                    jdtable.Visible = true;
                    clsFTP myFTP = new clsFTP(new Uri("ftp://" + Struser.Config.FTPServer + Struser.Config.Folder + Struser.Config.upfile), Struser.Config.FTPUser, Struser.Config.FTPPass);
                    myFTP.UploadProgressChanged += new clsFTP.De_UploadProgressChanged(UploadPro);
                    myFTP.UploadFileCompleted += new clsFTP.De_UploadFileCompleted(UploadOk);
                    if (filearray != null)
                    {
                        for (int j = 0; j <= filearray.Length - 1; j++)
                        {
                            jdtable.Visible = true;
                            // A missing file is reported and skipped, and the remaining files
                            // continue.
                            if (!Utils.FileExists(filearray[j]))
                            {
                                MessageBox.Show("文件不存在");
                            }
                            else
                            { 
                                FileInfo ff = new FileInfo(filearray[j]);
                                int bl = 0;
                                Decimal d1 = 1024;
                                // The size is stored in KB, rounded to 2 places. 1536 bytes gives
                                // 1.50.
                                Decimal fileSize = Math.Round(ff.Length / d1, 2);
                                // The extension is everything after the last dot, and buName is
                                // the file name without it. For "a.b.jpg", pName is "jpg" and
                                // buName is "a.b".
                                int rst = filearray[j].LastIndexOf(".") + 1;
                                string pName = filearray[j].Substring(rst, filearray[j].Length - rst);
                                string buName = ff.Name.Remove(ff.Name.Length - pName.Length - 1);
                                string bzu = Struser.userinfo.myname + "上传的" + buName + "";
                                // The server file name is the 14-digit yyyyMMddHHmmss stamp, then
                                // a random number from 0 to 998, then the loop index j, then the
                                // original extension. For example, random 42 with j = 1 and a .jpg
                                // file gives "<stamp>421.jpg".
                                int mysj = new Random().Next(999);
                                string sf = Convert.ToDateTime(DateTime.Now).ToString("yyyyMMddHHmmss");
                                string fileName = sf + mysj + j + "." + pName + "";
                                string ff1 = Utils.SoftPath + "\\images\\Watermark.png";
                                string ff2 = Utils.SoftPath + "\\Users\\All Users\\" + fileName + "";
                                // Order matters here. The watermarked copy is written to ff2, and
                                // then resized in place at the configured width. Only that final
                                // file is uploaded, and its height is read back from it.
                                WaterMark.AddWaterPic(filearray[j], ff2, ff1);
                                if (Utils.FileExists(ff2))
                                {
                                    WaterMark.ToThumbnailImages(ff2, ff2, Struser.Config.imgwidth);
                                    myFTP.UploadFileAsync(ff2, fileName, true);
                                    bl = Image.FromFile(ff2).Height;
                                }
                                // The database row is written even when no watermarked file
                                // appeared. In that case bl stays 0 and no upload was queued.
                                DbInsert.Insertupfile(buName, bzu, fileName, fileSize, bl, Utils.myid, Utils.artid, Utils.Module);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选择文件！");
                    }
                    // ts is reset once every upload has been queued. The asynchronous completions
                    // that follow count up from zero.
                    ts = 0;
                    jdtable.Visible = false;
                }
                catch
                {
                    // Any exception stops the remaining files from being processed.
                    MessageBox.Show("文件上传失败！");
                    jdtable.Visible = false;
                }
            }
            else
            {
                MessageBox.Show("非网站用户，没有图片存储空间，无法上传图片！\r\n如果您已经是网站用户，请先在附加组件中的网站套装中设置好FTP！");
            }
        }

        
        public void UploadOk(object sender, System.Net.UploadFileCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                ts = ts + 1;
                // ts counts successful completions and picks the display name from filearray by
                // position. This matches names to files in selection order.
                MessageBox.Show(filearray[ts - 1] + "上传成功");
            }
            else
            {
                MessageBox.Show("FTP服务器连接错误!请检查服务器状态!");
            }
            jdtable.Visible = false;
        }

        public void UploadPro(object sender, System.Net.UploadProgressChangedEventArgs e)
        {
            Label myLabel = new Label();
            // The bar is scaled to 320 px: width = sent / (total / 320). With 3200 bytes in total
            // and 1600 sent, that is 1600 / 10 = 160 px. Each progress event replaces the bar of
            // the one before.
            while (jdtable.Controls.Count > 0) jdtable.Controls[0].Dispose();
            myLabel.Width = (int)e.BytesSent /((int)e.TotalBytesToSend / 320);
            myLabel.Height = 21;
            myLabel.Margin = new Padding(0);
            myLabel.Padding = new Padding(0);
            myLabel.BackgroundImage = Resources.jd;
            myLabel.BackgroundImageLayout = ImageLayout.Tile;
            jdtable.Controls.Add(myLabel);
        }

        private PictureBox PicBox(Image buimg)
        {
            PictureBox picbox = new PictureBox();
            picbox.Width = 170;
            picbox.Margin = new Padding(4, 4, 0, 0);
            picbox.Padding = new Padding(0);
            picbox.Image = buimg;
            picbox.Height = buimg.Height;
            return picbox;
        }

        private PictureBox PicBoxs(string buimg)
        {
            PictureBox picbox = new PictureBox();
            picbox.Width = 500;
            picbox.AutoSize = true;
            picbox.ImageLocation = ""+buimg+"";
            return picbox;
        }

        private TableLayoutPanel TypeTable(int buTab)
        {
            TableLayoutPanel AddTables = new TableLayoutPanel();
            AddTables.Width = 590;
            AddTables.Margin = new Padding(0);
            AddTables.Padding = new Padding(0);
            AddTables.Dock = DockStyle.Fill;
            AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (buTab == 1)
            {
                AddTables.Height = 302;
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(AddTextBox("notes", "", 545, 285, 20, 7), 0, 0);
            }
            else if (buTab == 2)
            {
                AddTables.Height = 332;
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(MyAdd.AddPanel("notes", 545, 315, 20, 7, true, MyAdd.Addlabel("该项需要有网站的用户才可使用!\r\n点击框内空白处选择文件，可一次选择多张!请先在本地把图片命名为想要的名称!", 500, 40),openfile), 0, 0);
            }
            else if (buTab == 3)
            {
                AddTables.Height = 40;
                AddTables.ColumnCount = 4;
                AddTables.Controls.Add(MyAdd.Addlabel("", 155, 30), 0, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("sub", "开始上传", 100, 25, 3, Uploadfile), 1, 0);
                AddTables.Controls.Add(MyAdd.Addlabel("", 125, 30), 2, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("ret", "关闭", 100, 25, 3, CloseClick), 3, 0);
            }
            else if (buTab == 4)
            {
                AddTables.Height = 30;
                AddTables.ColumnCount = 4;
                AddTables.Padding = new Padding(15, 10, 0, 0);
                AddTables.Controls.Add(MyAdd.Addradio("what", "自看", true, 70, 21, RadClick), 0, 0);
                AddTables.Controls.Add(MyAdd.Addradio("what", "看业主", false, 80, 21, RadClick), 1, 0);
                AddTables.Controls.Add(MyAdd.Addradio("what", "房源有变动", false, 100, 21, RadClick), 2, 0);
                AddTables.Controls.Add(MyAdd.Addradio("what", "其他", false, 70, 21, RadClick), 3, 0);
            }
            else if (buTab == 5)
            {
                AddTables.Width = 560;
                AddTables.Height = 30;
                AddTables.ColumnCount = 4;
                AddTables.Margin = new Padding(0, 5, 0, 0);
                AddTables.Controls.Add(MyAdd.Addlabel("", 120, 30), 0, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("sub", "重新计算税费", 100, 25, 3, CalcTaxa), 1, 0);
                AddTables.Controls.Add(MyAdd.Addlabel("", 125, 30), 2, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("ret", "重新计算贷款", 100, 25, 3, CalcLoan), 3, 0);
            }
            else
            {
                AddTables.Height = 40;
                AddTables.ColumnCount = 4;
                AddTables.Controls.Add(MyAdd.Addlabel("", 155, 30), 0, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("sub", "跟进", 50, 25, 3, subClick), 1, 0);
                AddTables.Controls.Add(MyAdd.Addlabel("", 125, 30), 2, 0);
                AddTables.Controls.Add(MyAdd.Addbutton("ret", "关闭", 50, 25, 3, CloseClick), 3, 0);
            }
            return AddTables;
        }

        private TableLayoutPanel AddTables(string butname)
        {
            TableLayoutPanel AddTables = new TableLayoutPanel();
            AddTables.Height = 372;
            AddTables.Width = 590;
            AddTables.Margin = new Padding(0);
            AddTables.Padding = new Padding(0);
            AddTables.Dock = DockStyle.Fill;
            AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (butname == "wricom")
            {
                AddTables.RowCount = 3;
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypeTable(4), 0, 0);
                AddTables.Controls.Add(TypeTable(1), 0, 1);
                AddTables.Controls.Add(TypeTable(0), 0, 2);
            }
            else if (butname == "chkcom")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(1), 0, 0);
            }
            else if (butname == "chkmodi")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(2), 0, 0);
            }
            else if (butname == "chkimg")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(3), 0, 0);
            }
            else if (butname == "chkmap")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(4), 0, 0);
            }
            else if (butname == "chkest")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(5), 0, 0);
            }
            else if (butname == "calcul")
            {
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypePanel(6), 0, 0);
            }
            else
            {
                AddTables.RowCount = 2;
                AddTables.ColumnCount = 1;
                AddTables.Controls.Add(TypeTable(2), 0, 0);
                AddTables.Controls.Add(TypeTable(3), 0, 1);
            }
            return AddTables;
        }

        private Panel TypePanel(int buTab)
        {
            Panel Panels = new Panel();
            Panels.Controls.Clear();
            Panels.Width = 525;
            Panels.Height = 350;
            Panels.Margin = new Padding(30, 7, 0, 0);
            Panels.Padding = new Padding(0);
            Panels.AutoScroll = true;

            // Notes and edit history need the matching permission. Without it the panel stays
            // empty.
            if (buTab == 1 && Struser.strperm.commen)
            {
                TableLayoutPanel AddTables = new TableLayoutPanel();
                int mys = 0;
                AddTables.Width = 500;
                AddTables.AutoSize = true;
                AddTables.Margin = new Padding(0);
                AddTables.Padding = new Padding(0);
                AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                DataTable mydt = Xmldata.XmlTable("commen", "[commen_type]=" + ((Utils.Module == 3 || Utils.Module == 4) ? 1 : 0) + " and [commen_house]=" + Utils.artid);
                foreach (DataRow myrow in mydt.Rows)
                {
                    AddTables.Controls.Add(MyAdd.comlabel(Strtext.username(myrow["commen_useid"].ToString()) + "    " + myrow["commen_times"].ToString(), 505, 25), 0, mys);
                    // Label height is the number of wrapped lines times 15, plus 27. It assumes
                    // about 15 px per character over 520 px. 100 characters give 1500 / 520 = 2,
                    // so 2 * 15 + 27 = 57.
                    AddTables.Controls.Add(MyAdd.Addlabel("(" + myrow["commen_what"].ToString() + ")" + myrow["commen_notes"].ToString(), 505, (myrow["commen_notes"].ToString().Length * 15 / 520) * 15 + 27), 0, mys + 1);
                    // Each record takes two rows, a header line and its text.
                    mys = mys + 2;
                }
                AddTables.RowCount = mys;
                Panels.Controls.Add(AddTables);
            }
            else if (buTab == 2 && Struser.strperm.modirecord)
            {
                TableLayoutPanel AddTables = new TableLayoutPanel();
                int mys = 0;
                AddTables.Width = 500;
                AddTables.AutoSize = true;
                AddTables.Margin = new Padding(0);
                AddTables.Padding = new Padding(0);
                AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                DataTable mydt = Xmldata.XmlTable("modire", "[modire_module]=" + Utils.Module + " and [modire_artid]=" + Utils.artid);
                foreach (DataRow myrow in mydt.Rows)
                {
                    AddTables.Controls.Add(MyAdd.comlabel(Strtext.username(myrow["modire_userid"].ToString()) + "    " + myrow["modire_times"].ToString(), 505, 25), 0, mys);
                    AddTables.Controls.Add(MyAdd.Addlabel(myrow["modire_content"].ToString(), 505, Utils.arrint(myrow["modire_content"].ToString()) * 15), 0, mys + 1);
                    mys = mys + 2;
                }
                AddTables.RowCount = mys;
                Panels.Controls.Add(AddTables);
            }
            else if (buTab == 3 && Utils.isdomain)
            {
                Panels.Width = 570;
                Panels.Margin = new Padding(20, 7, 0, 0);
                TableLayoutPanel AddTables = new TableLayoutPanel();
                int mys = 0;
                AddTables.Width = 545;
                AddTables.AutoSize = true;
                AddTables.Margin = new Padding(0);
                AddTables.Padding = new Padding(0);
                AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                DataTable mydt = Xmldata.XmlTable("upfile", "[upfile_Module]=" + Utils.Module + " and [upfile_artid]=" + Utils.artid);
                foreach (DataRow myrow in mydt.Rows)
                {
                    AddTables.Controls.Add(PicBoxs(Qualevel.Data.Struser.Config.domain + "/" + Struser.Config.upfile + myrow["upfile_dataname"].ToString()), 0, mys);
                    AddTables.Controls.Add(UpTable(myrow["upfile_title"].ToString(), myrow["id"].ToString(), myrow["upfile_isdesk"].ToString()), 0, mys + 1);
                    mys = mys + 2;
                }
                AddTables.RowCount = mys;
                Panels.Controls.Add(AddTables);
            }
            else if (buTab == 4)
            {
                Panels.Width = 580;
                Panels.Height = 365;
                Panels.Margin = new Padding(3, 3, 0, 0);
                DataTable mydt = Dataoper.MyTable("estate", newes);
                // With no estate row the overlay is closed right away.
                if (mydt.Rows.Count <= 0)
                {
                    MessageBox.Show("此房源还没有标注地图！\r\n地图标注方法:\r\n1.进入楼盘字典\r\n2.点选本房源所在小区\r\n3.进入修改页面(右下角有一个查看地图按钮)\r\n4.在地图上标注位置\r\n5.点确定\r\n6.保存即可!");
                    table3.Visible = false;
                    table3.Controls.Clear();
                }
                else
                {
                    DataRowView myrow = mydt.DefaultView[0];
                    // A zero coordinate triggers the warning, but the map is still shown with
                    // those values.
                    if (myrow["estate_lati"].ToString() == "0" || myrow["estate_longi"].ToString() == "0")
                    {
                        MessageBox.Show("此房源还没有标注地图！\r\n地图标注方法:\r\n1.进入楼盘字典\r\n2.点选本房源所在小区\r\n3.进入修改页面(右下角有一个查看地图按钮)\r\n4.在地图上标注位置\r\n5.点确定\r\n6.保存即可!");
                    }
                    Panels.Controls.Add(MyAdd.AddWeb("webb", Utils.TechSupport + "/map/ckdts.aspx?curlat=" + myrow["estate_lati"].ToString() + "&curlng=" + myrow["estate_longi"].ToString() + "&conlat=" + Struser.City.lat + "&conlng=" + Struser.City.lng + "&city=" + Struser.City.namepy+"", 580, 365,false,true));
                }
            }
            else if (buTab == 5)
            {
                Panels.Width = 580;
                Panels.Height = 365;
                Panels.Margin = new Padding(3, 3, 0, 0);
                TableLayoutPanel AddTables = new TableLayoutPanel();
                AddTables.RowCount = 6;
                AddTables.ColumnCount = 1;
                AddTables.AutoSize = true;
                AddTables.Margin = new Padding(0);
                AddTables.Padding = new Padding(0);
                AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                DataTable mydt = Dataoper.MyTable("estate", newes);
                if (mydt.Rows.Count <= 0)
                {
                    MessageBox.Show("此房源所在小区已被删除!");
                }
                else
                {
                    TableLayoutPanel table = AddTable();
                    table.Width = 560;
                    table.RowCount = 7;
                    table.ColumnCount = 4;
                    DataRowView myrow = mydt.DefaultView[0];
                    table.Controls.Add(MyAdd.Addlabel("楼盘名称:" + myrow["estate_name"].ToString() + "", 139, 22), 0, 0);
                    table.Controls.Add(MyAdd.Addlabel("地址:" + myrow["estate_address"].ToString() + "", 139, 22), 1, 0);
                    table.Controls.Add(MyAdd.Addlabel("开发商:" + myrow["estate_devel"].ToString() + "", 139, 22), 2, 0);
                    table.Controls.Add(MyAdd.Addlabel("物业性质:" + myrow["estate_pronat"].ToString() + "", 139, 22), 3, 0);
                    table.Controls.Add(MyAdd.Addlabel("建筑结构:" + myrow["estate_structu"].ToString() + "", 139, 22), 0, 1);
                    table.Controls.Add(MyAdd.Addlabel("建筑面积:" + myrow["estate_conarea"].ToString() + "", 139, 22), 1, 1);
                    table.Controls.Add(MyAdd.Addlabel("总土地面积:" + myrow["estate_landarea"].ToString() + "", 139, 22), 2, 1);
                    table.Controls.Add(MyAdd.Addlabel("单套建筑面积:" + myrow["estate_setsarea"].ToString() + "", 139, 22), 3, 1);
                    table.Controls.Add(MyAdd.Addlabel("建筑密度:" + myrow["estate_density"].ToString() + "", 139, 22), 0, 2);
                    table.Controls.Add(MyAdd.Addlabel("绿化率:" + myrow["estate_green"].ToString() + "", 139, 22), 1, 2);
                    table.Controls.Add(MyAdd.Addlabel("容积率:" + myrow["estate_far"].ToString() + "", 139, 22), 2, 2);
                    table.Controls.Add(MyAdd.Addlabel("修建年限:" + myrow["estate_sdate"].ToString() + "", 139, 22), 3, 2);
                    table.Controls.Add(MyAdd.Addlabel("公交线路:" + myrow["estate_bus"].ToString() + "", 139, 22), 0, 3);
                    table.Controls.Add(MyAdd.Addlabel("小区车位:" + myrow["estate_Parking"].ToString() + "", 139, 22), 1, 3);
                    table.Controls.Add(MyAdd.Addlabel("是否有物管:" + myrow["estate_proadm"].ToString() + "", 139, 22), 2, 3);
                    table.Controls.Add(MyAdd.Addlabel("物管公司名称:" + myrow["estate_proadmcom"].ToString() + "", 139, 22), 3, 3);
                    table.Controls.Add(MyAdd.Addlabel("物管联系电话:" + myrow["estate_tel"].ToString() + "", 139, 22), 0, 4);
                    table.Controls.Add(MyAdd.Addlabel("总栋数:" + myrow["estate_build"].ToString() + "", 139, 22), 1, 4);
                    table.Controls.Add(MyAdd.Addlabel("总单元数:" + myrow["estate_unit"].ToString() + "", 139, 22), 2, 4);
                    table.Controls.Add(MyAdd.Addlabel("总户数:" + myrow["estate_holds"].ToString() + "", 139, 22), 3, 4);
                    table.Controls.Add(MyAdd.Addlabel("银行评估价:" + myrow["estate_bankass"].ToString() + "", 139, 22), 0, 5);
                    table.Controls.Add(MyAdd.Addlabel("税务指导价:" + myrow["estate_Taxguide"].ToString() + "", 139, 22), 1, 5);
                    table.Controls.Add(MyAdd.Addlabel("建筑程度:" + Strtext.estatebeing(Utils.Maths(myrow["estate_being"].ToString())) + "", 139, 22), 2, 5);
                    table.Controls.Add(MyAdd.Addlabel("是否推荐:" + Strtext.estaterec(Utils.Maths(myrow["estate_rec"].ToString())) + "", 139, 22), 3, 5);
                    table.Controls.Add(MyAdd.Addlabel("是否在前台显示:" + Strtext.estatedis(Utils.Maths(myrow["estate_dis"].ToString())) + "", 139, 22), 0, 6);
                    table.Controls.Add(MyAdd.Addlabel("录入管理员:" + Strtext.username(myrow["estate_userid"].ToString()) + "", 139, 22), 1, 6);
                    table.Controls.Add(MyAdd.Addlabel("添加时间:" + Utils.GetBriDate(myrow["estate_times"].ToString()) + "", 139, 22), 2, 6);
                    table.Controls.Add(MyAdd.Addlabel("", 139, 22), 3, 6);
                    AddTables.Controls.Add(table, 0, 0);
                    AddTables.Controls.Add(MyAdd.Addlabel("小区周边:" + Strtext.PeripStr(myrow["estate_surrou"].ToString()) + "", 560, 22), 0, 1);
                    AddTables.Controls.Add(Addlabel("楼盘描述:" + myrow["estate_detail"].ToString() + ""), 0, 2);

                    // The building is looked up through the house id, not the estate id.
                    DataTable mydts = Dataoper.MyTable("builds", Strtext.houtobui(Utils.artid));
                    if (mydts.Rows.Count > 0)
                    {
                        TableLayoutPanel table2 = AddTable();
                        table2.Width = 560;
                        table2.RowCount = 3;
                        table2.ColumnCount = 4;
                        DataRowView myrow2 = mydts.DefaultView[0];
                        table2.Controls.Add(MyAdd.Addlabel("栋号名称:" + myrow2["build_name"].ToString() + "", 139, 22), 0, 0);
                        table2.Controls.Add(MyAdd.Addlabel("物业类型:" + myrow2["build_protype"].ToString() + "", 139, 22), 1, 0);
                        table2.Controls.Add(MyAdd.Addlabel("物管费:" + myrow2["build_proice"].ToString() + myrow2["build_proicetype"].ToString() + "", 139, 22), 2, 0);
                        table2.Controls.Add(MyAdd.Addlabel("产权状态:" + myrow2["build_propertype"].ToString() + "", 139, 22), 3, 0);
                        table2.Controls.Add(MyAdd.Addlabel("朝向:" + myrow2["build_toward"].ToString() + "", 139, 22), 0, 1);
                        table2.Controls.Add(MyAdd.Addlabel("商业形态:" + myrow2["build_commer"].ToString() + "", 139, 22), 1, 1);
                        table2.Controls.Add(MyAdd.Addlabel("区位:" + myrow2["build_differ"].ToString() + "", 139, 22), 2, 1);
                        table2.Controls.Add(MyAdd.Addlabel("总单元数:" + myrow2["build_units"].ToString() + "", 139, 22), 3, 1);
                        table2.Controls.Add(MyAdd.Addlabel("总楼层:" + myrow2["build_allfloor"].ToString() + "", 139, 22), 0, 2);
                        table2.Controls.Add(MyAdd.Addlabel("录入管理员:" + Strtext.username(myrow2["build_userid"].ToString()) + "", 139, 22), 1, 2);
                        table2.Controls.Add(MyAdd.Addlabel("添加时间:" + Utils.GetBriDate(myrow2["build_times"].ToString()) + "", 139, 22), 2, 2);
                        table2.Controls.Add(MyAdd.Addlabel("", 139, 22), 3, 2);
                        AddTables.Controls.Add(table2, 0, 3);
                        AddTables.Controls.Add(MyAdd.Addlabel("详细形态:" + myrow2["build_commd"].ToString() + "楼-" + myrow2["build_commx"].ToString() + "楼为商业," + myrow2["build_houd"].ToString() + "楼-" + myrow2["build_houx"].ToString() + "楼为住宅", 560, 22), 0, 4);
                        AddTables.Controls.Add(Addlabel("栋幢描述:" + myrow2["build_remar"].ToString() + ""), 0, 5);
                    }
                }
                Panels.Controls.Add(AddTables);
            }
            else if (buTab == 6)
            {
                Panels.Width = 580;
                Panels.Height = 365;
                Panels.Margin = new Padding(3, 3, 0, 0);
                TableLayoutPanel AddTables = new TableLayoutPanel();
                AddTables.RowCount = 6;
                AddTables.ColumnCount = 1;
                AddTables.AutoSize = true;
                AddTables.Margin = new Padding(0);
                AddTables.Padding = new Padding(0);
                AddTables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                AddTables.Controls.Add(fu.redlabel("以下资料仅供参考，税费计算方式以首套房/唯一住房计，贷款计算方式以20年期7成计！", 560, 30, null), 0, 0);
                DataTable mydt = Dataoper.MyTable("estate", newes);
                if (mydt.Rows.Count <= 0)
                {
                    AddTables.Controls.Add(MyAdd.Addlabel("此房源所在小区已被删除!", 560, 25), 0, 1);
                }
                else
                {
                    DataRowView myrow = mydt.DefaultView[0];
                    // int.Parse throws when either estate price field is empty or not a whole
                    // number.
                    int bankass = int.Parse(myrow["estate_bankass"].ToString());
                    int tasguide = int.Parse(myrow["estate_Taxguide"].ToString());
                    double myprice = 0;
                    int mysztime = 0;
                    double myzprice = 0;
                    if (Utils.Module == 3 || Utils.Module == 4)
                    {
                        DataTable mydts = Dataoper.MyTable("retail", Utils.artid);
                        if (mydts.Rows.Count > 0)
                        {
                            DataRowView myrows = mydts.DefaultView[0];
                            myprice = Double.Parse(myrows["retail_area"].ToString());
                            mysztime = int.Parse(myrows["retail_sztime"].ToString());
                            // A price type of 元/㎡ means the price is per square metre, so it is
                            // multiplied by the area. Any other type is read in units of 10000, so
                            // 120 gives 1,200,000.
                            if (myrows["retail_wpricetype"].ToString() == "元/㎡")
                            {
                                myzprice = myprice * Double.Parse(myrows["retail_wprice"].ToString());
                            }
                            else
                            {
                                myzprice = 10000 * Double.Parse(myrows["retail_wprice"].ToString());
                            }
                        }
                    }
                    else
                    {
                        DataTable mydts = Dataoper.MyTable("houser", Utils.artid);
                        if (mydts.Rows.Count > 0)
                        {
                            DataRowView myrows = mydts.DefaultView[0];
                            myprice = Double.Parse(myrows["house_area"].ToString());
                            mysztime = int.Parse(myrows["house_sztime"].ToString());
                            if (myrows["house_wpricetype"].ToString() == "元/㎡")
                            {
                                myzprice = myprice * Double.Parse(myrows["house_wprice"].ToString());
                            }
                            else
                            {
                                myzprice = 10000 * Double.Parse(myrows["house_wprice"].ToString());
                            }
                        }

                    }
                    this.mysztime = mysztime;
                    myarea = myprice.ToString();
                    // A guide price or holding time of zero or less gives a message instead of fee
                    // figures. The loan section below is still built.
                    if (tasguide <= 0 || mysztime <= 0)
                    {
                        AddTables.Controls.Add(MyAdd.Addlabel("该小区未设置税务指导价或者双证时间为零!", 560, 40), 0, 2);
                    }
                    else
                    {
                        // Fee example with an area of 100 and a tax guide price of 8000. Sales tax
                        // is 100*8000*5.5/100 = 44000. The handling fee is 100*6 = 600. Income tax
                        // is 100*8000/100 = 8000.
                        double SalesTax = Math.Round((myprice * tasguide * 5.5 / 100), 2);
                        double Fees = Math.Round((myprice * 6), 2);
                        double Workings = 80;
                        double Income = Math.Round((myprice * tasguide / 100), 2);
                        double Deed = 0;
                        // The deed tax rate follows the area band: under 90 is 1%, 90 up to (but
                        // not including) 144 is 2%, and 144 or more is 4%. An area of 100 gives
                        // 100*8000*2/100 = 16000.
                        if (myprice < 90)
                        {
                            Deed = Math.Round((myprice * tasguide / 100), 2);
                        }
                        else if (myprice >= 90 && myprice < 144)
                        {
                            Deed = Math.Round((myprice * tasguide * 2 / 100), 2);
                        }
                        else
                        {
                            Deed = Math.Round((myprice * tasguide * 4 / 100), 2);
                        }
                        // When the years held (mysztime) are 5 or more, sales tax is dropped to 0.
                        // The other items are unchanged.
                        if (mysztime >= 5)
                        {
                            SalesTax = 0;
                        }
                        TableLayoutPanel table = AddTable();
                        table.Width = 560;
                        table.RowCount = 2;
                        table.ColumnCount = 4;
                        table.Controls.Add(MyAdd.Addlabel("营业税:" + SalesTax + "元", 139, 22), 0, 0);
                        table.Controls.Add(MyAdd.Addlabel("手续费:" + Fees + "元", 139, 22), 1, 0);
                        table.Controls.Add(MyAdd.Addlabel("工本费:" + Workings + "元", 139, 22), 2, 0);
                        table.Controls.Add(MyAdd.Addlabel("个人所得税:" + Income + "元", 139, 22), 3, 0);
                        table.Controls.Add(MyAdd.Addlabel("契税:" + Deed + "元", 139, 22), 0, 1);
                        table.Controls.Add(MyAdd.Addlabel("", 139, 22), 1, 1);
                        // The buyer total shows only the deed tax. The seller total adds sales
                        // tax, fees, the fixed 80 charge and the income tax, as the calculator's does.
                        table.Controls.Add(MyAdd.Addlabel("买方总计:" + Deed + "元", 139, 22), 2, 1);
                        table.Controls.Add(MyAdd.Addlabel("卖方总计:" + (SalesTax + Fees + Workings + Income) + "元", 139, 22), 3, 1);
                        AddTables.Controls.Add(table, 0, 2);
                    }

                    // Both configured rates must be positive before any loan figures are shown.
                    if (Struser.Config.interests <= 0 || Struser.Config.gjjinters <= 0)
                    {
                        AddTables.Controls.Add(MyAdd.Addlabel("系统未设置银行利率!", 560, 40), 0, 3);
                    }
                    else if (bankass <= 0)
                    {
                        AddTables.Controls.Add(MyAdd.Addlabel("该小区未设置银行评估价!", 560, 40), 0, 3);
                    }
                    else
                    {
                        // The loanable amount is 70% of area times the bank valuation. For
                        // example, 100 * 6000 * 7 / 10 = 420000.
                        double PriceLoan = myprice * bankass * 7 / 10;
                        // The first argument picks the rate: 0 uses the commercial rate and 1 the
                        // provident-fund rate. The second argument picks the method: 0 is equal
                        // instalments, 1 is equal principal. The term is 20 years, and rates are
                        // configured as percentages, so 4.9 becomes 0.049.
                        double[] tedk = Calc.GetLoan(0, 0, 20, PriceLoan, Struser.Config.interests / 100.0, 0, 0);
                        double[] tedks = Calc.GetLoan(0, 1, 20, PriceLoan, Struser.Config.interests / 100.0, 0, 0);
                        double[] gjjd = Calc.GetLoan(1, 0, 20, PriceLoan, Struser.Config.gjjinters / 100.0, 0, 0);
                        double[] gjjds = Calc.GetLoan(1, 1, 20, PriceLoan, Struser.Config.gjjinters / 100.0, 0, 0);

                        TableLayoutPanel table = AddTable();
                        table.Margin = new Padding(0, 5, 0, 0);
                        table.Width = 560;
                        table.RowCount = 1;
                        table.ColumnCount = 4;
                        // In the result array, index 0 is the total repaid and index 1 the total
                        // interest. Per-period amounts start at index 2.
                        table.Controls.Add(MyAdd.Addlabel("还款总额:" + tedk[0] + "元", 139, 22), 0, 0);
                        table.Controls.Add(MyAdd.Addlabel("可贷房款:" + PriceLoan + "元", 139, 22), 1, 0);
                        table.Controls.Add(MyAdd.Addlabel("利息总额:" + tedk[1] + "元", 139, 22), 2, 0);
                        // The down payment is the listing's total price minus the loanable amount.
                        // The total price comes from the price type branch above.
                        table.Controls.Add(MyAdd.Addlabel("首付款:" + (myzprice - PriceLoan) + "元", 139, 22), 3, 0);
                        AddTables.Controls.Add(table, 0, 3);

                        int riqu = 0;
                        TableLayoutPanel table2 = AddTable();
                        table2.Margin = new Padding(0, 5, 0, 0);
                        table2.Width = 560;
                        table2.ColumnCount = 2;
                        table2.Controls.Add(MyAdd.Addlabel("商贷等额本息月均还款:" + tedk[2] + "元", 279, 22), 0, riqu);
                        table2.Controls.Add(MyAdd.Addlabel("公积金等额本息月均还款:" + gjjd[2] + "元", 279, 22), 1, riqu);
                        riqu++;
                        table2.Controls.Add(fu.Addlabel("商贷等额本金月均还款", 279, 22), 0, riqu);
                        table2.Controls.Add(fu.Addlabel("公积金等额本金月均还款", 279, 22), 1, riqu);
                        riqu++;
                        table2.Controls.Add(AddPanel(tedks), 0, riqu);
                        table2.Controls.Add(AddPanel(gjjds), 1, riqu);
                        riqu++;
                        table2.RowCount = riqu;
                        AddTables.Controls.Add(table2, 0, 4);
                        AddTables.Controls.Add(TypeTable(5), 0, 5);
                    }
                }

                Panels.Controls.Add(AddTables);
            }
            return Panels;
        }

        private Panel AddPanel(double[] arr)
        {
            Panel Panels = new Panel();
            Panels.Controls.Clear();
            Panels.Width = 279;
            Panels.Height = 170;
            Panels.Margin = new Padding(0, 0, 0, 0);
            Panels.Padding = new Padding(0);
            Panels.AutoScroll = true;
            TableLayoutPanel table = AddTable();
            table.Width = 260;
            // The row count equals the number of periods, because the array's first two entries
            // are totals.
            table.RowCount = arr.Length - 2;
            table.ColumnCount = 2;
            string mystr = "";
            if (arr.Length > 0)
            {
                for (int i = 2; i < arr.Length; i++)
                {
                    // Period numbers start at 1 for arr[2] and are padded to three digits, so 240
                    // monthly periods still line up.
                    mystr = mystr + "　第" + buqi(i - 1) + "期　　" + arr[i] + "元\r\n";
                }
            }
            // The fixed height of 2880 fits 240 lines at 12 px each.
            Panels.Controls.Add(MyAdd.Addlabel(mystr, 250, 2880));
            return Panels;
        }


        /// <summary>
        /// Pads a period number to three digits: 7 becomes "007", 42 becomes "042", and 120 stays
        /// "120".
        /// </summary>
        private string buqi(int riqi)
        {
            if (riqi < 10)
            {
                return "00" + riqi;
            }
            else if (riqi >= 10 && riqi < 100)
            {
                return "0" + riqi;
            }
            else
            {
                return "" + riqi;
            }

        }

        private TableLayoutPanel AddTable()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.AutoSize = true;
            table.Margin = new Padding(0);
            table.Padding = new Padding(0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            return table;
        }

        private Label Addlabel(string text)
        {
            Label lab = new Label();
            lab.Text = text;
            lab.Width = 560;
            lab.Height = 100;
            lab.Margin = new Padding(0);
            lab.Padding = new Padding(0, 3, 0, 3);
            lab.TextAlign = ContentAlignment.TopLeft;
            return lab;
        }

        private TableLayoutPanel UpTable(string filename, string fileid,string isdesk)
        {
            TableLayoutPanel Tables = new TableLayoutPanel();
            Tables.Height = 25;
            Tables.Width = 545;
            Tables.Margin = new Padding(0);
            Tables.Padding = new Padding(0);
            Tables.Dock = DockStyle.Fill;
            Tables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            Tables.RowCount = 1;
            Tables.ColumnCount = 6;
            Tables.Controls.Add(MyAdd.Addlabel("", 200, 25), 0, 0);
            Tables.Controls.Add(MyAdd.Addlabel(filename, 60, 25), 1, 0);
            Tables.Controls.Add(MyAdd.Addlabel("-->", 50, 25), 2, 0);
            // isdesk "0" offers 关闭前台显示 (turn off front-page display). The label text itself
            // records the current state, and the label's Name carries the file id.
            if (isdesk == "0")
            {
                Tables.Controls.Add(fu.Czlabel("关闭前台显示", fileid, 80, 25, isdeskClick), 3, 0);
            }
            else
            {
                Tables.Controls.Add(fu.Czlabel("显示在前台", fileid, 80, 25, isdeskClick), 3, 0);
            }
            Tables.Controls.Add(MyAdd.Addlabel("-->", 50, 25), 4, 0);
            Tables.Controls.Add(fu.redlabel("删除", fileid, 50, 25, delClick), 5, 0);
            return Tables;
        }

        private void isdeskClick(object sender, EventArgs e)
        {
            // The new flag is decided from the label text. Clicking 关闭前台显示 writes 1, and clicking
            // the other option writes 0.
            if (((Label)sender).Text == "关闭前台显示")
            {
                DbUpdate.updatefileart(1, Utils.Maths(((Label)sender).Name));
                ((Label)sender).Text = "显示在前台";
            }
            else
            {
                DbUpdate.updatefileart(0, Utils.Maths(((Label)sender).Name));
                ((Label)sender).Text = "关闭前台显示";
            }
        }

        private void delClick(object sender, EventArgs e)
        {
            DbDelete myHouse = new DbDelete();
            // The file id is read from the label's Name.
            myHouse.Delfiles(Utils.Maths(((Label)sender).Name));
        }

        private void subClick(object sender, EventArgs e)
        {
            // Modules 3 and 4 save notes with type 1. All other modules use type 0.
            int mytype = 0;
            if (Utils.Module == 3 || Utils.Module == 4)
            {
                mytype = 1;
            }
            else
            {
                mytype = 0;
            }
            string mydt = MyAdd.Request("notes", table3);
            bool dt = DbInsert.Insertcommen(what, mydt, Utils.artid, Utils.myid, mytype);
            if (!dt)
            {
                MessageBox.Show("跟进失败！请检查服务器状态！");
                return;
            }
            else
            {
                // A saved note also refreshes the listing time, the same call the refresh button
                // makes.
                if (Utils.Module == 3 || Utils.Module == 4)
                {
                    DbUpdate.refretail(Utils.artid);
                }
                else
                {
                    DbUpdate.refhouser(Utils.artid);
                }
                MessageBox.Show("恭喜！跟进成功！");
            }
            table3.Visible = false;
            table3.Controls.Clear();
        }

        #region 计算功能
        /// <summary>
        /// zhutable is static, so every house instance shares the same calculator panel and its
        /// field names.
        /// </summary>
        public static TableLayoutPanel zhutable = new TableLayoutPanel();
        private void tableclose(object sender, EventArgs e)
        {
            zhutable.Controls.Clear();
            zhutable.Visible = false;
        }

        private Panel AddPanels()
        {
            Panel Panels = new Panel();
            Panels.Controls.Clear();
            Panels.Width = 285;
            Panels.Height = 275;
            Panels.Name = "debjcalc";
            Panels.Margin = new Padding(0, 5, 0, 0);
            Panels.Padding = new Padding(0);
            Panels.AutoScroll = true;
            return Panels;
        }

        private void RadClick(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                if (((RadioButton)sender).Name == "what")
                {
                    what = ((RadioButton)sender).Text;
                }
                if (((RadioButton)sender).Name == "Modes")
                {
                    modes = Strtext.ModesTy(((RadioButton)sender).Text);
                }
                if (((RadioButton)sender).Name == "zsfangshi")
                {
                    zsfangshi = Strtext.zhengsTy(((RadioButton)sender).Text);
                }
                if (((RadioButton)sender).Name == "CalcType")
                {
                    calctype = Strtext.CalcTy(((RadioButton)sender).Text);
                    // In loan-total mode (calctype 1), only the loan amount is editable. In the
                    // other mode it becomes read-only, because the amount is computed from area,
                    // price and ratio.
                    if (calctype == 1)
                    {
                        ((TextBox)MyAdd.ReqCon("area", zhutable)).ReadOnly = true;
                        ((TextBox)MyAdd.ReqCon("price", zhutable)).ReadOnly = true;
                        ((TextBox)MyAdd.ReqCon("chengshus", zhutable)).ReadOnly = true;
                        ((TextBox)MyAdd.ReqCon("loanprice", zhutable)).ReadOnly = false;
                    }
                    else
                    {
                        ((TextBox)MyAdd.ReqCon("area", zhutable)).ReadOnly = false;
                        ((TextBox)MyAdd.ReqCon("price", zhutable)).ReadOnly = false;
                        ((TextBox)MyAdd.ReqCon("chengshus", zhutable)).ReadOnly = false;
                        ((TextBox)MyAdd.ReqCon("loanprice", zhutable)).ReadOnly = true;
                    }

                }
            }
        }

        private void TextBoxClick(object sender, EventArgs e)
        {
            if (((TextBox)sender).Name == "chengshus")
            {
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("chengshu", new string[] { "2", "3", "4", "5", "6", "7", "8" }, new string[] { "2成", "3成", "4成", "5成", "6成", "7成", "8成" }, MyComboBox));
            }
            if (((TextBox)sender).Name == "loanqishus")
            {
                // The year options run from 5 to 30, which is 26 entries. The display text shows
                // months too, so 5 shows as 5年（60期）.
                string[] tv = new string[26];
                string[] tvs = new string[26];
                for (int i = 5; i < 31; i++)
                {
                    tv[i - 5] = i.ToString();
                    tvs[i - 5] = i + "年（" + i * 12 + "期）";
                }
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("loanqishu", tv, tvs, MyComboBox));
            }
        }

        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "chengshu")
            {
                chengshu = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
            if (((ComboBox)sender).Name == "loanqishu")
            {
                loanqishu = Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);
            }
        }
        /// <summary>
        /// Types 1 opens the two fee-calculator columns (forms 3 and 4). Any other value opens the
        /// loan columns (forms 1 and 2).
        /// </summary>
        public void PenCalc(int Types)
        {
            if (Types == 1)
            {
                zhutable.Visible = true;
                zhutable.Controls.Clear();
                zhutable.AutoSize = true;
                zhutable.RowCount = 1;
                zhutable.ColumnCount = 2;
                zhutable.Location = new Point(125, 159);
                zhutable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                zhutable.Controls.Add(CalcTable(mysztime, 3), 0, 0);
                zhutable.Controls.Add(CalcTable(mysztime, 4), 1, 0);
            }
            else
            {
                zhutable.Visible = true;
                zhutable.Controls.Clear();
                zhutable.AutoSize = true;
                zhutable.RowCount = 1;
                zhutable.ColumnCount = 2;
                zhutable.Location = new Point(125, 159);
                zhutable.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                zhutable.Controls.Add(CalcTable(mysztime, 1), 0, 0);
                zhutable.Controls.Add(CalcTable(mysztime, 2), 1, 0);
            }
        }

        private void CalcLoan(object sender, EventArgs e)
        {
            PenCalc(0);
        }
        private void CalcTaxa(object sender, EventArgs e)
        {
            PenCalc(1);
        }

        private void jisuanLoan(object sender, EventArgs e)
        {
            double Rates = 0;
            double Sum = 0;
            if (calctype == 1)
            {
                Sum = Utils.strtodec(MyAdd.Request("loanprice", zhutable));
            }
            else
            {
                // In area-and-price mode the loan is area * price * chengshu / 10, rounded to 2
                // places. 100 * 8000 * 7 / 10 = 560000, and the result is written back into the
                // loanprice box.
                Sum = Math.Round((Utils.strtodec(MyAdd.Request("area", zhutable)) * Utils.strtodec(MyAdd.Request("price", zhutable)) * chengshu / 10), 2);
                ((TextBox)MyAdd.ReqCon("loanprice", zhutable)).Text = Sum.ToString();
            }
            // The rate is typed as a percentage and becomes a fraction rounded to 5 places. 4.9
            // becomes 0.049.
            Rates = Math.Round((Utils.strtodec(MyAdd.Request("loanlilv", zhutable)) / 100), 5);

            // The calculation runs only when the amount, the rate and the number of years (chosen
            // from the combo box) are all positive.
            if (Sum <= 0 || Rates <= 0 || loanqishu <= 0)
            {
                if (calctype == 1)
                {
                    MessageBox.Show("请输入贷款总额、按揭年数及年利率！");
                }
                else
                {
                    MessageBox.Show("请输入面积和单价、按揭成数、按揭年数及年利率！");
                }
            }
            else
            {
                // modes 1 takes the equal-principal path and fills the per-period list. Any other
                // value shows a single monthly figure taken from index 2.
                if (modes == 1)
                {
                    double[] Sums = Calc.GetLoan(0, 1, loanqishu, Sum, Rates, 0, 0);
                    ((TextBox)MyAdd.ReqCon("huankuanze", zhutable)).Text = Sums[0].ToString();
                    ((TextBox)MyAdd.ReqCon("lixize", zhutable)).Text = Sums[1].ToString();
                    string mystr = "";
                    if (Sums.Length > 0)
                    {
                        for (int i = 2; i < Sums.Length; i++)
                        {
                            mystr = mystr + "　第" + buqi(i - 1) + "期　　" + Sums[i] + "元\r\n";
                        }
                    }
                    // The schedule replaces the one of an earlier calculation, one text line a
                    // period. ReqCon passes over a panel that already holds a schedule, so it is
                    // found by name.
                    Panel debjcalc = (Panel)zhutable.Controls.Find("debjcalc", true)[0];
                    while (debjcalc.Controls.Count > 0) debjcalc.Controls[0].Dispose();
                    Label schedule = MyAdd.Addlabel(mystr, 250, 0);
                    schedule.Height = schedule.GetPreferredSize(new Size(250, 0)).Height;
                    debjcalc.Controls.Add(schedule);
                }
                else
                {
                    double[] Sums = Calc.GetLoan(0, 0, loanqishu, Sum, Rates, 0, 0);
                    ((TextBox)MyAdd.ReqCon("huankuanze", zhutable)).Text = Sums[0].ToString();
                    ((TextBox)MyAdd.ReqCon("lixize", zhutable)).Text = Sums[1].ToString();

                    ((TextBox)MyAdd.ReqCon("yuehuankuane", zhutable)).Text = Sums[2].ToString();
                }

            }
        }
        private void jisuanTaxa(object sender, EventArgs e)
        {
            double area = Utils.strtodec(MyAdd.Request("area", zhutable));
            double curprice = Utils.strtodec(MyAdd.Request("curprice", zhutable));
            double oldprice = Utils.strtodec(MyAdd.Request("oldprice", zhutable));
            double shouxufei = Utils.strtodec(MyAdd.Request("jsshouxufei", zhutable));
            double gongben = Utils.strtodec(MyAdd.Request("jsgongben", zhutable));
            double yinye = Utils.strtodec(MyAdd.Request("jsyinye", zhutable));
            double geshui = Utils.strtodec(MyAdd.Request("jsgeshui", zhutable));
            double qishui = Utils.strtodec(MyAdd.Request("jsqishui", zhutable));
            double shouxufeis = 0;
            double geshuis = 0;
            double yinyes = 0;
            double qishuis = 0;
            if (zsfangshi == 1)
            {
                //找差价
                shouxufeis = shouxufei * area;
                // In differential mode, income tax is 20% of the price gain over the area. For
                // example, (100*9000 - 100*8000) * 20 / 100 = 20000. The typed income-tax rate is
                // not used in this mode.
                geshuis = (area * curprice - area * oldprice) * 20 / 100;
                yinyes = area * curprice * yinye / 100;
                qishuis = area * curprice * qishui / 100;
            }
            else
            {
                //不找
                shouxufeis = shouxufei * area;
                geshuis = area * curprice * geshui / 100;
                yinyes = area * curprice * yinye / 100;
                qishuis = area * curprice * qishui / 100;
            }
            ((TextBox)MyAdd.ReqCon("shouxufei", zhutable)).Text = shouxufeis.ToString();
            ((TextBox)MyAdd.ReqCon("gongben", zhutable)).Text = gongben.ToString();
            ((TextBox)MyAdd.ReqCon("geshui", zhutable)).Text = geshuis.ToString();
            ((TextBox)MyAdd.ReqCon("yinye", zhutable)).Text = yinyes.ToString();
            ((TextBox)MyAdd.ReqCon("qishui", zhutable)).Text = qishuis.ToString();
            ((TextBox)MyAdd.ReqCon("maifang", zhutable)).Text = qishuis.ToString();
            ((TextBox)MyAdd.ReqCon("maifangs", zhutable)).Text = Convert.ToString(shouxufeis + gongben + geshuis + yinyes);
            ((TextBox)MyAdd.ReqCon("zongji", zhutable)).Text = Convert.ToString(shouxufeis + gongben + geshuis + yinyes + qishuis);
        }

        private TableLayoutPanel CalcTable(int sztime, int Types)
        {
            string houtable = "";
            string yinta = "";
            string zsnum = "";
            string mjyz = "";
            DataTable mydt = Dataoper.MyTable("estate", newes);
            if (mydt.Rows.Count > 0)
            {
                DataRowView myrow = mydt.DefaultView[0];
                houtable = myrow["estate_bankass"].ToString();
                yinta = myrow["estate_Taxguide"].ToString();
            }
            // The default deed rate (in percent) follows the same area bands as the fee panel: 1,
            // 2 or 4.
            if (!Utils.isNull(myarea))
            {
                if (Utils.Maths(myarea) < 90)
                {
                    mjyz = "1";
                }
                else if (Utils.Maths(myarea) >= 90 && Utils.Maths(myarea) < 144)
                {
                    mjyz = "2";
                }
                else
                {
                    mjyz = "4";
                }
            }
            // The sales-tax default of 5.5% is filled in only when the property has been held for
            // under 5 years. Otherwise the box starts empty, which matches the zero sales tax in
            // the fee panel.
            if (sztime < 5)
            {
                zsnum = "5.5";
            }
            TableLayoutPanel table = new TableLayoutPanel();
            table.Width = 290;
            table.Height = 395;
            table.Margin = new Padding(2, 3, 3, 3);
            table.Padding = new Padding(0);
            table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            if (Types == 1)
            {
                table.RowCount = 8;
                table.ColumnCount = 1;
                table.Controls.Add(AddCalcTable("", 1), 0, 0);
                table.Controls.Add(AddCalcTable("", 2), 0, 1);
                table.Controls.Add(AddCalcTable(myarea, 3), 0, 2);
                table.Controls.Add(AddCalcTable(houtable, 4), 0, 3);
                table.Controls.Add(AddCalcTable("", 5), 0, 4);
                table.Controls.Add(AddCalcTable("", 6), 0, 5);
                table.Controls.Add(AddCalcTable("", 7), 0, 6);
                table.Controls.Add(AddCalcTable("", 8), 0, 7);
                table.Controls.Add(AddCalcTable("", 0), 0, 8);
            }
            else if (Types == 2)
            {
                table.RowCount = 4;
                table.ColumnCount = 1;
                table.Controls.Add(AddCalcTable("", 9), 0, 0);
                table.Controls.Add(AddCalcTable("", 10), 0, 1);
                table.Controls.Add(AddCalcTable("", 11), 0, 2);
                table.Controls.Add(AddPanels(), 0, 3);
            }
            else if (Types == 3)
            {
                table.RowCount = 10;
                table.ColumnCount = 1;
                table.Controls.Add(AddCalcTable("", 12), 0, 0);
                table.Controls.Add(AddCalcTable(myarea, 3), 0, 1);
                table.Controls.Add(AddCalcTable(yinta, 13), 0, 2);
                table.Controls.Add(AddCalcTable("", 14), 0, 3);
                table.Controls.Add(AddCalcTable("6", 15), 0, 4);
                table.Controls.Add(AddCalcTable("80", 16), 0, 5);
                table.Controls.Add(AddCalcTable(zsnum, 17), 0, 6);
                table.Controls.Add(AddCalcTable("", 18), 0, 7);
                table.Controls.Add(AddCalcTable(mjyz, 19), 0, 8);
                table.Controls.Add(AddCalcTable("", 28), 0, 9);
            }
            else if (Types == 4)
            {
                table.RowCount = 9;
                table.ColumnCount = 1;
                table.Controls.Add(AddCalcTable("", 20), 0, 0);
                table.Controls.Add(AddCalcTable("", 21), 0, 1);
                table.Controls.Add(AddCalcTable("", 22), 0, 2);
                table.Controls.Add(AddCalcTable("", 23), 0, 3);
                table.Controls.Add(AddCalcTable("", 24), 0, 4);
                table.Controls.Add(AddCalcTable("", 25), 0, 5);
                table.Controls.Add(AddCalcTable("", 26), 0, 6);
                table.Controls.Add(AddCalcTable("", 27), 0, 7);
                // A zero-height spacer closes the results column.
                table.Controls.Add(MyAdd.Addlabel("", 280, 0), 0, 8);
            }
            return table;
        }


        private TableLayoutPanel AddCalcTable(string strname, int Types)
        {
            TableLayoutPanel Tables = new TableLayoutPanel();
            Tables.Margin = new Padding(0);
            Tables.Padding = new Padding(0);
            Tables.Width = 285;
            Tables.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            if (Types == 1)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 2;
                Tables.Controls.Add(MyAdd.Addradio("Modes", "等额本息", true, 135, 21, RadClick), 0, 0);
                Tables.Controls.Add(MyAdd.Addradio("Modes", "等额本金", false, 135, 21, RadClick), 1, 0);
            }
            else if (Types == 2)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 2;
                Tables.Controls.Add(MyAdd.Addradio("CalcType", "以面积单价计算", true, 135, 21, RadClick), 0, 0);
                Tables.Controls.Add(MyAdd.Addradio("CalcType", "以贷款总额计算", false, 135, 21, RadClick), 1, 0);
            }
            else if (Types == 3)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("面积:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("area", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("平米", 40, 30), 2, 0);
            }
            else if (Types == 4)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("单价:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("price", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元/平米", 70, 30), 2, 0);
            }
            else if (Types == 5)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 2;
                Tables.Controls.Add(MyAdd.newlabel("按揭成数:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("chengshus", strname, 130, 24, 3, TextBoxClick), 1, 0);
            }
            else if (Types == 6)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                TextBox txt = MyAdd.AddTextBox("loanprice", strname, 130, 24, HorizontalAlignment.Left);
                txt.ReadOnly = true;
                Tables.Controls.Add(MyAdd.newlabel("贷款总额:", 70, 35), 0, 0);
                Tables.Controls.Add(txt, 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 7)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 2;
                Tables.Controls.Add(MyAdd.newlabel("按揭年数:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("loanqishus", strname, 130, 24, 3, TextBoxClick), 1, 0);
            }
            else if (Types == 8)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("年利率:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("loanlilv", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("%", 20, 30), 2, 0);
            }
            else if (Types == 9)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("还款总额:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("huankuanze", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 10)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("利息总额:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("lixize", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 11)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("月还款额:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("yuehuankuane", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 12)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 2;
                Tables.Controls.Add(MyAdd.Addradio("zsfangshi", "全额征收", true, 135, 21, RadClick), 0, 0);
                Tables.Controls.Add(MyAdd.Addradio("zsfangshi", "差额征收", false, 135, 21, RadClick), 1, 0);
            }
            else if (Types == 13)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("当前税价:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("curprice", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元/平米", 70, 30), 2, 0);
            }
            else if (Types == 14)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("过去税价:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("oldprice", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元/平米", 70, 30), 2, 0);
            }
            else if (Types == 15)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("手续费:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("jsshouxufei", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元/平米", 70, 30), 2, 0);
            }
            else if (Types == 16)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("工本费:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("jsgongben", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 70, 30), 2, 0);
            }
            else if (Types == 17)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("营业税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("jsyinye", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("%", 70, 30), 2, 0);
            }
            else if (Types == 18)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("个税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("jsgeshui", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("%", 70, 30), 2, 0);
            }
            else if (Types == 19)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("契税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("jsqishui", strname, 130, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("%", 70, 30), 2, 0);
            }
            else if (Types == 20)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("手续费:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("shouxufei", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 21)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("工本费:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("gongben", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 22)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("营业税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("yinye", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 23)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("个税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("geshui", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 24)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("契税:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("qishui", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 25)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("买方合计:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("maifang", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 26)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("卖方合计:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("maifangs", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 27)
            {
                Tables.Height = 30;
                Tables.ColumnCount = 3;
                Tables.Controls.Add(MyAdd.newlabel("总计:", 70, 30), 0, 0);
                Tables.Controls.Add(MyAdd.AddTextBox("zongji", "", 180, 24, HorizontalAlignment.Left), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("元", 20, 30), 2, 0);
            }
            else if (Types == 28)
            {
                Tables.ColumnCount = 4;
                Tables.Height = 30;
                Tables.Controls.Add(MyAdd.Addlabel("", 50, 30), 0, 0);
                Tables.Controls.Add(MyAdd.Addbutton("sub", "计算", 50, 25, 3, jisuanTaxa), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                Tables.Controls.Add(MyAdd.Addbutton("ret", "关闭", 50, 25, 3, tableclose), 3, 0);
            }
            else
            {
                Tables.ColumnCount = 4;
                Tables.Height = 30;
                Tables.Controls.Add(MyAdd.Addlabel("", 50, 30), 0, 0);
                Tables.Controls.Add(MyAdd.Addbutton("sub", "计算", 50, 25, 3, jisuanLoan), 1, 0);
                Tables.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
                Tables.Controls.Add(MyAdd.Addbutton("ret", "关闭", 50, 25, 3, tableclose), 3, 0);
            }
            return Tables;
        }

        #endregion
        #region "字段"
        private FormUi fu = new FormUi();
        private AddControl MyAdd = new AddControl();
        private TableLayoutPanel table3 = new TableLayoutPanel();//主要控件加载区
        private Panel jdtable = new Panel();//进度条加载区
        string myarea = "";
        /// <summary>
        /// The default what value matches the note-type radio that starts checked, so a note saved
        /// without a click still has a type.
        /// </summary>
        string what = "自看";
        int newes;
        int modes;
        int calctype;
        int chengshu;
        int loanqishu;
        int zsfangshi;
        /// <summary>
        /// mysztime and myarea are set only while the fee panel is built (TypePanel 6). The
        /// recalculation buttons that use them exist only inside that panel.
        /// </summary>
        int mysztime;
        #endregion
    }
}
