/*
 * Renders chart bitmaps 265 pixels wide. Curimg picks one by a Types code: a five-month
 * average-price line chart, or a pie of recent customer records split by price range or by source.
 * The line chart's data come from HouseAver or RetailAver. These query Strtext for the current
 * user's city over month-long intervals, ordered oldest first to match the month labels Curimg
 * builds from Utils.mtime. The pie charts count customer records through Xmldata.XmlNumber, using
 * a shared filter and a time cutoff from Utils.GetDateTimeM(1). Each path returns a newly created
 * Bitmap, left blank when there is nothing to draw, and never disposes it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm
{
    /// <summary>
    /// 曲线图的摘要说明。
    /// </summary>
    public class Curve
    {
        /// <summary>
        /// Types 2 gives the price-range pie and 3 the source pie. Types 1 gives the line chart of
        /// Strtext.retailavg averages, and any other value the line chart of Strtext.houseavg
        /// averages. The month labels are built on every call, though the pie charts ignore them.
        /// </summary>
        public Bitmap Curimg(int Types)
        {
            int Month; string[] monthname;
            DateTime t = DateTime.Parse(Utils.GetDateTime());
            Month = t.Month;
            // Labels run oldest to newest: the months of Utils.mtime(4) down to mtime(1), then the
            // current month. So label i lines up with value i of the array from HouseAver or
            // RetailAver.
            monthname = new string[] { mn(4) + "月", mn(3) + "月", mn(2) + "月", mn(1) + "月", Month + "月" };
            if (Types == 2)
            {
                return BreadImage();
            }
            else if (Types == 3)
            {
                return SourImage();
            }
            else if (Types == 1)
            {
                return CreateImage(Types, monthname, RetailAver());
            }
            else
            {
                return CreateImage(Types, monthname, HouseAver());
            }
        }
        /// <summary>
        /// Takes the month number of the date string Utils.mtime returns for the given offset;
        /// DateTime.Parse throws if that string is not a parsable date.
        /// </summary>
        private int mn(int monthnuber)
        {
            return DateTime.Parse(Utils.mtime(monthnuber)).Month;
        }
        /// <summary>
        /// Builds five contiguous intervals, each ending where the next newer one begins. The
        /// newest runs from the first of this month at 00:00:01 to Utils.GetDateTime(), and
        /// interval k runs from Utils.mtime(k) to the start of interval k-1.
        /// </summary>
        private int[] HouseAver()
        {
            string day, day1, day2, day3, day4;
            int avg, avg1, avg2, avg3, avg4;
            int[] Values;
            DateTime time = System.DateTime.Now;
            day = time.ToString("yyyy-MM-01 00:00:01");
            day1 = Utils.mtime(1);
            day2 = Utils.mtime(2);
            day3 = Utils.mtime(3);
            day4 = Utils.mtime(4);
            avg = Strtext.houseavg(Struser.userinfo.city, day, Utils.GetDateTime());
            avg1 = Strtext.houseavg(Struser.userinfo.city, day1, day);
            avg2 = Strtext.houseavg(Struser.userinfo.city, day2, day1);
            avg3 = Strtext.houseavg(Struser.userinfo.city, day3, day2);
            avg4 = Strtext.houseavg(Struser.userinfo.city, day4, day3);
            // Only the current month's zero is replaced with 1000; zeros for earlier months stay
            // and pull MinLvalue down in CreateImage.
            if (avg == 0) { avg = 1000; }
            // Oldest first, matching the label order built in Curimg.
            Values = new int[] { avg4, avg3, avg2, avg1, avg };
            return Values;
        }
        /// <summary>
        /// Same intervals and ordering as HouseAver, averaged through Strtext.retailavg instead.
        /// The two must stay in step because Curimg pairs either one with the same labels.
        /// </summary>
        private int[] RetailAver()
        {
            string day, day1, day2, day3, day4;
            int avg, avg1, avg2, avg3, avg4;
            int[] Values;
            DateTime time = System.DateTime.Now;
            day = time.ToString("yyyy-MM-01 00:00:01");
            day1 = Utils.mtime(1);
            day2 = Utils.mtime(2);
            day3 = Utils.mtime(3);
            day4 = Utils.mtime(4);
            avg = Strtext.retailavg(Struser.userinfo.city, day, Utils.GetDateTime());
            avg1 = Strtext.retailavg(Struser.userinfo.city, day1, day);
            avg2 = Strtext.retailavg(Struser.userinfo.city, day2, day1);
            avg3 = Strtext.retailavg(Struser.userinfo.city, day3, day2);
            avg4 = Strtext.retailavg(Struser.userinfo.city, day4, day3);
            if (avg == 0) { avg = 1000; }
            Values = new int[] { avg4, avg3, avg2, avg1, avg };
            return Values;
        }
        /// <summary>
        /// 创建均价走势折线图
        /// </summary>
        /// <param name="n">月份标签</param>
        /// <returns>返回Bitmap类型</returns>
        private Bitmap CreateImage(int Types, string[] n, int[] datas)
        {
            #region 初始化值
            // Layout in pixels: a 265 by 127 canvas, a 55-pixel left margin for value labels, and
            // the first grid row at y=10 (Rowscount). Each grid row is 16 pixels and each month
            // column 40.
            int Pheight = 127, Pweight = 265, LSpace = 55, Rowscount = 10, Rheight = 16, Cweight = 40;
            int MaxLvalue = datas[0], MinLvalue = datas[0];
            for (int i = ((datas.Length) - 1); i >= 0; i--)
            {
                if (MaxLvalue < datas[i])
                {
                    MaxLvalue = datas[i];
                }
                if (MinLvalue > datas[i])
                {
                    MinLvalue = datas[i];
                }
            }
            int temp = MaxLvalue - MinLvalue;
            // Prow is the value step between grid rows: a quarter of the data range in whole
            // units, and at least 1 so that bs never divides by zero when all values are equal.
            int Prow = Math.Max(temp / 4, 1);
            // bs converts value units to pixels. Example: datas {800, 900, 1000, 1200, 1000} gives
            // Max 1200, Min 800, temp 400, Prow 100 and bs 16/100 = 0.16.
            double bs = Convert.ToDouble(Rheight.ToString()) / Convert.ToDouble(Prow.ToString());
            // Seven axis labels from top to bottom, one per grid row. With the example above they
            // read 1300, 1200, 1100, 1000, 900, 800, 700, since Max - Prow equals Min + 3*Prow
            // when the range divides evenly by four.
            string[] Lvalue = new string[] { (MaxLvalue + Prow) + "元", MaxLvalue + "元", (MaxLvalue - Prow) + "元", (MinLvalue + (Prow * 2)) + "元", (MinLvalue + Prow) + "元", MinLvalue + "元", (MinLvalue - Prow) + "元" };
            #endregion
            //定义和初始化
            Bitmap Cimage = new Bitmap(Pweight, Pheight);
            Graphics g = Graphics.FromImage(Cimage);
            //初始化背景颜色
            if (n.Length == datas.Length)
            {
                g.Clear(Color.White);
                //定义图表
                Font f = new Font("Arial", 8, FontStyle.Regular);
                Font f1 = new Font("宋体", 18, FontStyle.Regular);
                Font f2 = new Font("Arial", 8, FontStyle.Regular);
                LinearGradientBrush glb = new LinearGradientBrush(new Rectangle(0, 0,
                   Cimage.Width, Cimage.Height), Color.Gray, Color.Gray, 1.2f, true);
                g.FillRectangle(Brushes.AliceBlue, 255, 255, Pweight, Pheight);
                Brush bru = new SolidBrush(Color.Blue);
                Brush bru1 = new SolidBrush(Color.Blue);
                Brush bru2 = new SolidBrush(Color.FromArgb(50, 0, 0, 0));
                if (Types == 1)
                {
                    // The title is drawn in black at alpha 50, so it sits faintly behind the grid.
                    // Types 1 selects the commercial title, anything else the housing one.
                    g.DrawString("商业均价走势", f1, bru2, new PointF(LSpace + 20, 50));
                }
                else
                {
                    g.DrawString("住房均价走势", f1, bru2, new PointF(LSpace + 20, 50));
                }
                g.DrawRectangle(new Pen(Color.White), 0, 0, Cimage.Width - 1, Cimage.Height - 1);
                //定义背景线的笔刷 x,y
                Pen penColumn = new Pen(glb, 1);
                Pen penline = new Pen(Color.Red, 2);
                int x = LSpace;
                int y = Rowscount;
                //横坐标线绘
                for (int i = 0; i <= n.Length; i++)
                {
                    g.DrawLine(penColumn, x, 10, x, 105);
                    x += Cweight;
                }
                Pen lint = new Pen(Color.Gray, 1);
                g.DrawLine(lint, x - 480, 10, x - 480, 105);
                //绘制纵坐标线
                for (int i = 0; i < Lvalue.Length - 1; i++)
                {
                    // The right end, (n.Length - 1) * 40 + 40 + 55, meets the last vertical line,
                    // 255 for five months.
                    g.DrawLine(penColumn, 55, y, (n.Length - 1) * Cweight + Cweight + LSpace, y);
                    y += Rheight;
                }
                g.DrawLine(lint, 55, y, (n.Length - 1) * Cweight + Cweight + LSpace, y);
                //横坐标写值
                x = 50;
                for (int i = 0; i < n.Length; i++)
                {
                    g.DrawString(n[i].ToString(), f, Brushes.Red, x, 108);
                    x += Cweight;
                }
                //纵坐标写值
                y = Rowscount - 6;
                for (int i = 0; i < Lvalue.Length; i++)
                {
                    g.DrawString(Lvalue[i].ToString(), f, Brushes.Red, 5, y);
                    y += Rheight;
                }
                x = 53;
                for (int i = 0; i < datas.Length; i++)
                {
                    // Each value is printed 3 pixels above its plotted point, using the same
                    // vertical formula as the polyline below.
                    g.DrawString(datas[i].ToString(), f2, bru1, x, Convert.ToInt32((MaxLvalue - datas[i]) * bs) + Rowscount + Rheight - 3);
                    x += Cweight;
                }
                Brush br = new SolidBrush(Color.Red);
                //定义折线 Point类型
                Point[] Value = new Point[datas.Length]; y = 15;
                // y is reused as the x position and incremented before use, so points fall at x =
                // 55, 95, ... on the vertical lines. Point Y is 10 + 16 + (Max - d)*bs, so Max
                // lands on the second grid row (y=26). In the example, Min 800 gives 26 + 400*0.16
                // = 90, the row labelled 800. Iterating n over an array sized by datas relies on
                // the length check above.
                for (int i = 0; i < n.Length; i++)
                {
                    y += Cweight;
                    Value[i].X = y;
                    Value[i].Y = Convert.ToInt32((MaxLvalue - datas[i]) * bs) + Rowscount + Rheight;
                }
                //绘制折线图
                g.DrawLines(penline, Value);
                #region 输出图片
                //输出图片
                MemoryStream ms = new MemoryStream();
                Cimage.Save(ms, ImageFormat.Gif);
                #endregion
            }
            // Only the Graphics is released; the bitmap stays alive for the caller.
            g.Dispose();
            return Cimage;
        }
        /// <summary>
        /// 按价格区间的客户分布饼图
        /// </summary>
        /// <returns>返回Bitmap类型</returns>
        private Bitmap BreadImage()
        {
            // counts is the denominator for every slice. It covers records with state, house type
            // and retail type all 0 and a time after the Utils.GetDateTimeM(1) cutoff. The five
            // calls below split these into disjoint price ranges: (0,30], (30,50], (50,100],
            // (100,200] and above 200.
            int counts = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "'");
            int dic30 = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_price]>0 and [custom_price]<=30");
            int dic50 = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_price]>30 and [custom_price]<=50");
            int dic100 = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_price]>50 and [custom_price]<=100");
            int dic200 = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_price]>100 and [custom_price]<=200");
            int di200 = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_price]>200");
            int Pweight = 265, Pheight = 225;
            //定义和初始化
            Bitmap Cimage = new Bitmap(Pweight, Pheight);
            Graphics g = Graphics.FromImage(Cimage);
            try
            {
                // With no matching records nothing is drawn, which also keeps the angle division
                // below from dividing by zero; the blank bitmap is still returned.
                if (counts > 0)
                {
                    //初始化背景颜色
                    g.Clear(Color.White);
                    //定义图表、
                    Pen grad = new Pen(Color.Red);//曲线
                    Brush datax = new SolidBrush(Color.White);//背景白色
                    Brush dic3022 = new SolidBrush(Color.Blue);
                    Brush dic5025 = new SolidBrush(Color.Wheat);
                    Brush dic10030 = new SolidBrush(Color.Orange);
                    Brush dic20035 = new SolidBrush(Color.Red);
                    Brush dic300 = new SolidBrush(Color.Yellow);
                    Brush xline = new SolidBrush(Color.Black);
                    Font firstF = new Font("Courier New", 8, FontStyle.Bold);
                    Font nextF = new Font("Courier New", 8, FontStyle.Regular);
                    g.FillRectangle(datax, 0, 0, Pweight, Pheight);
                    int x = 55;
                    int y = 40;
                    int Swidth = 150;
                    int Sheight = 150;
                    // Each sweep is the bucket's share of 360 degrees; for example, counts 10 with
                    // 3 records up to 30 gives 108 degrees.
                    float dic3022sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(dic30));
                    float dic5025sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(dic50));
                    float dic10030sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(dic100));
                    float dic20035sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(dic200));
                    float dic300sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(di200));
                    // Slices are laid end to end clockwise from the 3 o'clock direction, each
                    // starting where the sum of the earlier sweeps ends; with 3 and 2 records out
                    // of 10, the second slice spans 108 to 180 degrees. Records priced 0 or less
                    // are in counts but in no slice, so that share of the circle stays white.
                    g.FillPie(dic3022, x, y, Swidth, Sheight, 0f, dic3022sabf);
                    g.FillPie(dic5025, x, y, Swidth, Sheight, dic3022sabf, dic5025sabf);
                    g.FillPie(dic10030, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf, dic10030sabf);
                    g.FillPie(dic20035, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf + dic10030sabf, dic20035sabf);
                    g.FillPie(dic300, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf + dic10030sabf + dic20035sabf, dic300sabf);
                    int xb = Convert.ToInt32(130 + Math.Sin(dic3022sabf / 2) * 75);
                    int yb = Convert.ToInt32(115 + Math.Cos(dic3022sabf / 2) * 75);
                }
            }
            catch (Exception er)
            {
                // An exception while drawing is shown in a message box, and the partly drawn
                // bitmap is still returned; the counting queries above run outside this handler.
                MessageBox.Show(er.Message);
            }
            g.Dispose();
            return Cimage;
        }
        private Bitmap SourImage()
        {
            // Uses the same base filter and cutoff as BreadImage, split by the custom_source text
            // into six named sources. Records whose source matches none of them count toward
            // counts but get no slice.
            int counts = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "'");
            int Nets = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='互联网'");
            int door = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='门店'");
            int advert = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='广告'");
            int back = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='回头客'");
            int bring = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='熟人介绍'");
            int orther = Xmldata.XmlNumber("custom", "[custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and [custom_times]>'" + Utils.GetDateTimeM(1) + "' and [custom_source]='其他'");
            int Pweight = 265, Pheight = 225;
            //定义和初始化
            Bitmap Cimage = new Bitmap(Pweight, Pheight);
            Graphics g = Graphics.FromImage(Cimage);
            try
            {
                if (counts > 0)
                {
                    //初始化背景颜色
                    g.Clear(Color.White);
                    //定义图表、
                    Pen grad = new Pen(Color.Red);//曲线
                    Brush datax = new SolidBrush(Color.White);//背景白色
                    Brush dic3022 = new SolidBrush(Color.Blue);
                    Brush dic5025 = new SolidBrush(Color.Wheat);
                    Brush dic10030 = new SolidBrush(Color.Orange);
                    Brush dic20035 = new SolidBrush(Color.Red);
                    Brush dic300 = new SolidBrush(Color.Yellow);
                    Brush xline = new SolidBrush(Color.Black);
                    Font firstF = new Font("Courier New", 8, FontStyle.Bold);
                    Font nextF = new Font("Courier New", 8, FontStyle.Regular);
                    g.FillRectangle(datax, 0, 0, Pweight, Pheight);
                    int x = 55;
                    int y = 40;
                    int Swidth = 150;
                    int Sheight = 150;
                    // Sweeps are each source's share of 360 degrees, computed as in BreadImage;
                    // counts of 0 never reach here because of the check above.
                    float dic3022sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(Nets));
                    float dic5025sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(door));
                    float dic10030sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(advert));
                    float dic20035sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(back));
                    float dic300sabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(bring));
                    float rwsabf = Convert.ToSingle(360f / Convert.ToSingle(counts) * Convert.ToSingle(orther));
                    // Brushes do not follow their names here. The first slice (Nets) uses the
                    // wheat brush, the next four orange, red, yellow and black, and the last
                    // (orther) blue. Start angles are running sums of the earlier sweeps.
                    g.FillPie(dic5025, x, y, Swidth, Sheight, 0f, dic3022sabf);
                    g.FillPie(dic10030, x, y, Swidth, Sheight, dic3022sabf, dic5025sabf);
                    g.FillPie(dic20035, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf, dic10030sabf);
                    g.FillPie(dic300, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf + dic10030sabf, dic20035sabf);
                    g.FillPie(xline, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf + dic10030sabf + dic20035sabf, dic300sabf);
                    g.FillPie(dic3022, x, y, Swidth, Sheight, dic3022sabf + dic5025sabf + dic10030sabf + dic20035sabf + dic300sabf, rwsabf);
                    int xb = Convert.ToInt32(130 + Math.Sin(dic3022sabf / 2) * 75);
                    int yb = Convert.ToInt32(115 + Math.Cos(dic3022sabf / 2) * 75);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            // As in BreadImage, only the Graphics is released and the bitmap is returned whether
            // or not anything was drawn.
            g.Dispose();
            return Cimage;
        }
    }
}
