/*
 * Walks one listing page of a property site in a WebBrowser control, opens each linked sale
 * listing in turn and stores the fields it scrapes as an XML fragment in the SoText store. PubSofa
 * loads the list and starts a timer whose ListTick waits, through WebNav, until the page stops
 * changing. ViewClick then collects the links into NewArr, and ViewNav opens them from the last
 * index down. Each opened page gets its own ViewTick timer and is read and saved by CopyView,
 * which then calls ViewNav for the next link. The browser, the times counter and rotnum are shared
 * by every step, and when the links run out mainset.CurSite is stepped on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Sofang
{
    public class Fang114Scraper
    {
        /// <summary>
        /// Creates the browser and the timers used below; every waiting step gets a fresh timer
        /// from it.
        /// </summary>
        private mainset MyAdd = new mainset();
        private WebBrowser Curweb;

        /// <summary>
        /// Links scraped from the list page, in page order; ViewNav consumes them from the end,
        /// indexed by rotnum.
        /// </summary>
        private string[] NewArr;

        /// <summary>
        /// Together these three snapshots let WebNav tell whether the page changed since the
        /// previous tick.
        /// </summary>
        private string CurTitle = ""; //定义当前页标题
        private string CurStatus = ""; //定义当前页状态
        private string CurDocument = ""; //定义当前文档树 
        /// <summary>
        /// Count of consecutive ready ticks with nothing changed; shared by ListTick and ViewTick,
        /// which act once it exceeds 5 and then reset it to 0.
        /// </summary>
        private int times;
        private string cururl = "";
        /// <summary>
        /// Navigates to newurl and starts polling with ListTick; the call returns at once and the
        /// scraping runs on later timer ticks.
        /// </summary>
        public void PubSofa(string newurl)
        {
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            System.Windows.Forms.Timer MyListTimer = MyAdd.AddTimer(200, ListTick);
            MyListTimer.Start();
        }

        /// <summary>
        /// Index of the next NewArr entry to try; it counts down to -1, and after a navigation it
        /// already points one below the page being loaded.
        /// </summary>
        private int rotnum;

        private void ListTick(object sender, EventArgs e)
        {
            // Trace: a complete tick whose page differs from the stored snapshot leaves times at
            // 0, the next six unchanged ticks raise it to 6, and the tick after that passes this
            // test, so the list is read only once the page has held still.
            if (times > 5)
            {
                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                times = 0;
                ViewClick();
                // With links found, rotnum starts at the last index; for example, three links give
                // rotnum 2, and ViewNav opens NewArr[2] first.
                if (Utils.IsArrays(NewArr))
                {
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
                    // No links: the site counter moves on and this browser is released, which ends
                    // this scraper's work.
                    mainset.CurSite = mainset.CurSite + 1;
                    Curweb.Controls.Clear();
                    Curweb.Dispose();
                }
            }
            else
            {
                // Not settled yet, so keep sampling the page.
                WebNav();
            }
        }

        /// <summary>
        /// Cuts the list page text to the part after the listing div and before the fcsearch_r div,
        /// then takes each href that follows a pic div anchor, up to its target attribute.
        /// </summary>
        private void ViewClick()
        {
            try
            {
                string htmlcon2 = Curweb.DocumentText;
                string[] ClassArr = Utils.SplitString(htmlcon2, "<div class=\"listing\">");

                if (ClassArr.Length > 1)
                {
                    string[] ClassArr2 = Utils.SplitString(ClassArr[1], "<div class=\"fcsearch_r\">");
                    if (ClassArr2.Length > 1)
                    {
                        string[] LiArr = Utils.SplitString(ClassArr2[0], "<div class=\"pic\"><a href=\"");
                        if (LiArr.Length > 1)
                        {
                            // The text before the first link marker is piece 0 and is skipped, so
                            // slot i - 1 holds link i.
                            NewArr = new string[LiArr.Length - 1];
                            for (int i = 1; i < LiArr.Length; i++)
                            {
                                string[] arr = Utils.SplitString(LiArr[i], "\" target=\"_blank\"><img");
                                if (arr.Length > 0)
                                {
                                    NewArr[i - 1] = arr[0];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // ListTick advances the site when no links were collected.
            }
        }

        private void ViewNav()
        {
            // Empty entries and links already stored are skipped by stepping rotnum down and
            // recursing, one call frame per skipped entry; a new link is opened and awaited by a
            // new ViewTick timer.
            if (rotnum >= 0)
            {
                if (!Utils.isNull(NewArr[rotnum]))
                {
                    // Deduplicated on the encrypted raw href, the "url" value CopyView stores.
                    if (!Sqlser.InXml("SoText", "url", Utils.Encrypt(NewArr[rotnum])))
                    {
                        // The href is taken as it stands, and UriKind.Absolute requires it to be a
                        // full address or the constructor throws.
                        Curweb.Url = new Uri(NewArr[rotnum], UriKind.Absolute);
                        Curweb.Navigate(NewArr[rotnum]);
                        // Stepped before the page loads, so CopyView finds this link at rotnum +
                        // 1.
                        rotnum--;
                        System.Windows.Forms.Timer MyViewTimer = MyAdd.AddTimer(200, ViewTick);
                        MyViewTimer.Start();
                    }
                    else
                    {
                        rotnum--;
                        ViewNav();
                    }
                }
                else
                {
                    rotnum--;
                    ViewNav();
                }
            }
            else
            {
                // All links tried: in this branch only the site counter moves on, and the browser
                // is left in place.
                mainset.CurSite = mainset.CurSite + 1;
            }
        }

        /// <summary>
        /// Same settle test as ListTick, applied to a listing page; once it passes, the timer stops
        /// and CopyView reads the page once.
        /// </summary>
        private void ViewTick(object sender, EventArgs e)
        {
            if (times > 5)
            {

                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                times = 0;
                CopyView();
            }
            else
            {
                WebNav();
            }
        }

        /// <summary>
        /// Normalises the publish time with Utils.GetStandardDate; if that throws, today's date in
        /// yyyy-MM-dd form is used, so the times field always gets a value.
        /// </summary>
        private string timestr(string str)
        {
            try
            {
                return Utils.GetStandardDate(str);
            }
            catch
            {
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void CopyView()
        {
            try
            {
                // The listing page is read as gb2312 from the raw document stream, not from
                // DocumentText as the list page is.
                StreamReader reader = new StreamReader(Curweb.DocumentStream, System.Text.Encoding.GetEncoding("gb2312"));
                string htmlcon = reader.ReadToEnd();

                // Fields are read only from the part between the "leftb" and "tninfo" divs. With
                // no "leftb" marker, nothing is saved and the walk moves on to the next link.
                string[] ViewArr = Utils.SplitString(htmlcon, "<div class=\"leftb\">");
                if (ViewArr.Length > 1)
                {
                    string[] ViewArr2 = Utils.SplitString(ViewArr[1], "<div class=\"tninfo\">");
                    if (ViewArr2.Length > 0)
                    {

                        // Each field is the text between a labelled start marker and its end
                        // marker inside that section, passed through Utils.sffilstr.
                        string rowstr = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<h1><span>[出售]</span>", "</h1>"));
                        string time = timestr(Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<div class=\"q\"><p>发起时间：", "</p><em>手机访问：wap.63114.cn")));
                        string lianxiren = Utils.FilterXml(Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>电话：</em>", "</li>")));
                        string jiage = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>售价：</em><b>", "</b> 万元</li>"));
                        string mianji = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>面积：</em><b>", "</b>㎡</li>"));
                        // The 房龄 value is subtracted from the current year, so fangl holds a year
                        // rather than an age; for example, an age of 5 is stored as the current
                        // year minus 5.
                        string fangl = System.Convert.ToString(System.DateTime.Now.Year-Utils.Maths(Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>房龄：</em>", "年</li>"))));
                        string leix = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>用途：</em>", "</li>"));
                        string chanq = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>产权：</em>", "</li>"));
                        // The description is filtered for XML first and then encrypted, so it goes
                        // into the view field without a second FilterXml.
                        string nei = Utils.Encrypt(Utils.FilterXml(mainset.SplitStr(ViewArr2[0], "<div id=\"MyContent\">", "</div>")));
                        string quy = Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:471px;height:30px; overflow:hidden;\"><em>地址：</em>", "</li>"));
                        string cx = decor(Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>装修：</em>", "</li>")));
                        string fx = mystr(Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>房型：</em>", "</li>")));
                        string floorstr= Utils.sffilstr(mainset.SplitStr(ViewArr2[0], "<li style=\"width:235px;\"><em>楼层：</em>", "层 </li>"));
                        // The address doubles as the xiaoq value, and gl and gj are written as
                        // empty xingm and chaox values.
                        string xiaoq = quy;
                        string gl = "";
                        string gj = "";

                        // Floor text such as 5/18 gives lc 5 and zlc 18; text without a slash
                        // gives 0 for both, see lcstr.
                        string cl = lcstr(floorstr, 1);
                        string al = lcstr(floorstr,0);
                        // The record is a flat run of String elements, one per field name, ending
                        // with tianjia 0 and the url key.
                        string str = "<String name=\"title\">" + Utils.FilterXml(rowstr) + "</String>";
                        str = str + "<String name=\"times\">" + Utils.FilterXml(time) + "</String>";
                        str = str + "<String name=\"xingm\">" + Utils.FilterXml(gl) + "</String>";
                        str = str + "<String name=\"tel\">" + lianxiren + "</String>";
                        str = str + "<String name=\"jiage\">" + Utils.FilterXml(jiage) + "</String>";
                        str = str + "<String name=\"mianji\">" + Utils.FilterXml(mianji) + "</String>";
                        str = str + "<String name=\"hux\">" + Utils.FilterXml(fx) + "</String>";
                        str = str + "<String name=\"lc\">" + Utils.FilterXml(cl) + "</String>";
                        str = str + "<String name=\"zlc\">" + Utils.FilterXml(al) + "</String>";
                        str = str + "<String name=\"zhxiu\">" + Utils.FilterXml(cx) + "</String>";
                        str = str + "<String name=\"chaox\">" + Utils.FilterXml(gj) + "</String>";
                        str = str + "<String name=\"cq\">" + Utils.FilterXml(chanq) + "</String>";
                        str = str + "<String name=\"quy\">" + Utils.FilterXml(quy) + "</String>";
                        str = str + "<String name=\"xiaoq\">" + Utils.FilterXml(xiaoq) + "</String>";
                        str = str + "<String name=\"fangl\">" + Utils.FilterXml(fangl) + "</String>";
                        str = str + "<String name=\"leixin\">" + Utils.FilterXml(leix) + "</String>";
                        str = str + "<String name=\"view\">" + nei + "</String>";
                        str = str + "<String name=\"tianjia\">0</String>";
                        // The dedupe key is the encrypted link ViewNav checked and opened (it has
                        // already stepped rotnum on), whatever address the page ended at.
                        str = str + "<String name=\"url\">" + Utils.Encrypt(NewArr[rotnum + 1]) + "</String>";
                        // After saving, the next link is started; an exception anywhere above
                        // skips this record, and the catch still continues the walk.
                        Sqlser.AddXml("SoText", str);
                        ViewNav();
                    }
                }
                else
                {
                    ViewNav();
                }
            }
            catch
            {
                ViewNav();
            }

        }

        /// <summary>
        /// 出租信息处理楼层
        /// </summary>
        /// <param name="str">表格字符串</param>
        /// <param name="types">返回类型1当前楼层，0总楼层</param>
        /// <returns></returns>
        private string lcstr(string str, int types)
        {
            // types 1 returns the part before the first slash, any other value returns the part
            // after it; without a slash both return 0. For example, 5/18 gives 5 or 18, and 12
            // gives 0.
            string[] strarr = Utils.SplitString(str, "/");
            if (types == 1)
            {
                if (strarr.Length > 1)
                {
                    return strarr[0];
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                if (strarr.Length > 1)
                {
                    return strarr[1];
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// Removes spaces, then maps the five listed renovation labels to shorter ones; any other
        /// text, including empty, falls through to 毛坯房, the same result as 无装修.
        /// </summary>
        private string decor(string str)
        {
            StringBuilder strtmp = new StringBuilder(str);
            strtmp.Replace(" ", "");
            if (strtmp.ToString() == "无装修")
            {
                return "毛坯房";
            }
            else if (strtmp.ToString() == "简单装修")
            {
                return "简装房";
            }
            else if (strtmp.ToString() == "中档装修")
            {
                return "中档房";
            }
            else if (strtmp.ToString() == "精装装修")
            {
                return "精装房";
            }
            else if (strtmp.ToString() == "豪华装修")
            {
                return "豪装房";
            }
            return "毛坯房";
        }

        /// <summary>
        /// 特殊字符处理
        /// </summary>
        /// <param name="str">需要处理的字符串</param>
        /// <returns>处理后的字符串</returns>
        private string mystr(string str)
        {
            // Spaces are removed, and the numerals for one to five, with 两 as 2, become digits, so
            // 三室 两厅 turns into 3室2厅; larger numerals stay as they are.
            if (str != "")
            {
                StringBuilder strtmp = new StringBuilder(str);
                strtmp.Replace(" ", "");
                strtmp.Replace("一", "1");
                strtmp.Replace("二", "2");
                strtmp.Replace("两", "2");
                strtmp.Replace("三", "3");
                strtmp.Replace("四", "4");
                strtmp.Replace("五", "5");
                return strtmp.ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Samples the browser once per tick. While it is loading or busy, the counter resets; once
        /// complete, the counter grows by one for each tick on which status text, title and
        /// document text all equal the previous snapshot, and resets when any of them differs.
        /// </summary>
        private void WebNav()
        {
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                try
                {
                    if (CurStatus == Curweb.StatusText && CurTitle == Curweb.DocumentTitle && CurDocument == Curweb.DocumentText)
                    {
                        times = times + 1;//无态超时次数
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                    else
                    {
                        times = 0;
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                }
                catch
                {
                    // A read that throws counts here as an unchanged tick.
                    times = times + 1;
                }
            }
            else
            {
                times = 0;
            }
        }
    }
}
