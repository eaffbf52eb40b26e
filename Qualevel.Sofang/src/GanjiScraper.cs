/*
 * Walks a listing page in a WebBrowser control, collects the relative links of sale listings,
 * opens each one and stores the fields it scrapes as an XML fragment in the SoText store. PubSofa
 * starts ListTick, which waits through WebNav until the page holds still. ViewClick then fills
 * NewArr, and ViewNav opens links from the last index down, each one awaited by a new ViewTick
 * timer and read by CopyView, which calls ViewNav again. Links are joined to the scheme and host
 * that urlstr takes from the list address, and the same joined, lowercased address serves for the
 * visit and the stored dedupe key. When links run out or none are found, mainset.CurSite is
 * stepped on and the browser is disposed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Sofang
{
    public class GanjiScraper
    {
        private mainset MyAdd = new mainset();
        private WebBrowser Curweb;

        /// <summary>
        /// Relative, lowercased hrefs from the list page, consumed from the end through rotnum.
        /// </summary>
        private string[] NewArr;

        private string CurTitle = ""; //定义当前页标题
        private string CurStatus = ""; //定义当前页状态
        private string CurDocument = ""; //定义当前文档树 
        /// <summary>
        /// Consecutive unchanged ready ticks; ListTick and ViewTick act once it exceeds 5 and then
        /// reset it.
        /// </summary>
        private int times;
        /// <summary>
        /// The list address, from which urlstr takes the host that makes each href absolute.
        /// </summary>
        private string cururl = "";
        public void PubSofa(string newurl)
        {
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            System.Windows.Forms.Timer MyListTimer = MyAdd.AddTimer(200, ListTick);
            MyListTimer.Start();
        }

        /// <summary>
        /// Next NewArr index to try; it counts down to -1, and once a page is opened it sits one
        /// below that page.
        /// </summary>
        private int rotnum;

        private void ListTick(object sender, EventArgs e)
        {
            // Acts on the tick after times reaches 6, that is, after six successive ready ticks
            // have matched the previous snapshot.
            if (times > 5)
            {
                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                times = 0;
                ViewClick();
                if (Utils.IsArrays(NewArr))
                {
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
                   // No links: move the site counter on and release the browser.
                   mainset.CurSite = mainset.CurSite + 1;
                    Curweb.Controls.Clear();
                    Curweb.Dispose();
                }
            }
            else
            {
                WebNav();
            }
        }


        /// <summary>
        /// Reads the page as UTF-8, lowercases it and strips quotes and line breaks, which is why
        /// the markers below are written without quotes. The list is the text between the list div
        /// and the fenye div, and each href follows list_title and ends before target=_blank.
        /// </summary>
        private void ViewClick()
        {
            try
            {
                StreamReader reader = new StreamReader(Curweb.DocumentStream, System.Text.Encoding.GetEncoding("utf-8"));
                string htmlcon = reader.ReadToEnd().ToLower();
                StringBuilder newhtml = new StringBuilder(htmlcon);
                newhtml.Replace("\"", "");
                newhtml.Replace("\r\n", "");
                newhtml.Replace("\r", "");
                newhtml.Replace("\n", "");
                string[] ClassArr = Utils.SplitString(newhtml.ToString(), "<div class=list>");
                if (ClassArr.Length > 1)
                {
                    string[] ClassArr2 = Utils.SplitString(ClassArr[1], "<div class=fenye>");
                    if (ClassArr2.Length > 1)
                    {
                        string[] LiArr = Utils.SplitString(ClassArr2[0], "class=list_title href=");
                        
                        if (LiArr.Length > 1)
                        {
                            // Piece 0 is the text before the first link marker, so slot i - 1
                            // holds link i.
                            NewArr = new string[LiArr.Length - 1];
                            for (int i = 1; i < LiArr.Length; i++)
                            {
                                string[] arr = Utils.SplitString(LiArr[i], " target=_blank");
                                if (arr.Length > 0)
                                {
                                    NewArr[i - 1] = arr[0].ToLower();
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

        /// <summary>
        /// 特殊字符处理
        /// </summary>
        /// <param name="str">需要处理的字符串</param>
        /// <returns>处理后的字符串</returns>
        private string mystr(string str)
        {
            if (str != "")
            {
                StringBuilder strtmp = new StringBuilder(str);
                strtmp.Replace("\"", "");
                strtmp.Replace(" ", "");
                return strtmp.ToString().ToUpper();
            }
            else
            {
                return "";
            }
        }

        private void ViewNav()
        {

            // Stops once rotnum drops below 0. Entries that are empty, 100 characters or longer,
            // or already stored under the same encrypted address are skipped by stepping rotnum
            // down and recursing, one frame per skipped entry.
            if (rotnum >= 0 && !Utils.isNull(urlstr()))
            {
                if (!Utils.isNull(NewArr[rotnum]) && NewArr[rotnum].Length < 100)
                {
                    // The key is the encrypted host plus the lowercased href, the same form
                    // CopyView stores in the url field.
                    if (!Sqlser.InXml("SoText", "url", Utils.Encrypt(urlstr() + NewArr[rotnum].ToLower())))
                    {
                        Curweb.Url = new Uri(urlstr() + NewArr[rotnum].ToLower(), UriKind.Absolute);
                        Curweb.Navigate(urlstr() + NewArr[rotnum].ToLower());
                        // Stepped before loading, so CopyView reads this link at rotnum + 1.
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
               // Done, or no host available: move the site counter on and release the browser.
               mainset.CurSite = mainset.CurSite + 1;
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }
            
        }

        private string urlstr()
        {
            string[] strarr = Utils.SplitString(cururl, "/");
            if (strarr.Length > 3)
            {
                return strarr[0] + "//" + strarr[2];
            }
            return "http://leshan.ganji.com";
        }

        /// <summary>
        /// Same settle test, applied to a listing page, followed by one CopyView.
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

        private void CopyView()
        {
            try
            {
                // The page is lowercased and stripped of quotes, line breaks and also spaces, so
                // the markers here are written with no spaces, as in <divclass=detail_infobox>.
                StreamReader reader = new StreamReader(Curweb.DocumentStream, System.Text.Encoding.GetEncoding("utf-8"));
                string htmlcon = reader.ReadToEnd().ToLower();
                StringBuilder newhtml = new StringBuilder(htmlcon);
                newhtml.Replace("\"", "");
                newhtml.Replace("\r\n", "");
                newhtml.Replace("\r", "");
                newhtml.Replace("\n", "");
                newhtml.Replace(" ", "");
                string[] ViewArr = Utils.SplitString(newhtml.ToString(), "<divclass=detail_infobox>");
                if (ViewArr.Length > 1)
                {
                    // Fields come only from the text between the detail box and the comment
                    // anchor; without the detail box nothing is saved and ViewNav moves on.
                    string[] ViewArr2 = Utils.SplitString(ViewArr[1], "<aname=comment></a>");
                    if (ViewArr2.Length > 0)
                    {

                        string rowstr = Utils.Sfstr(mainset.SplitStr(ViewArr2[0], "<h1>", "</h1>"));
                        string time = mainset.SplitStr(ViewArr2[0], "<spanclass=pub_time>", "</span>");
                        string infostr = mainset.SplitStr(ViewArr2[0], "<ulclass=d_i>", "<liid=detail_page_sms_button></li>");
                        string lianxiren = Utils.Sfstr(Utils.Sfstr(mainset.SplitStr(ViewArr2[0], "<spanclass=dname>", "</span>")));
                        // The phone comes from an image tag: telstr strips its align and src text,
                        // the site host is put in front, and the result is filtered and encrypted,
                        // so tel holds an image address built on the host.
                        string tel = Utils.Encrypt(Utils.FilterXml(urlstr()+telstr(Utils.Sfstr(mainset.SplitStr(ViewArr2[0], "<spanclass=ganji_phone_call_class><img", "></span></p>")))));
                        string neic = Utils.Encrypt(Utils.FilterXml(Ubb.Sofan(mainset.SplitStr(ViewArr2[0], "class=text>", "</p>"))));
                        string str = "<String name=\"title\">" + Utils.FilterXml(rowstr) + "</String>";
                        str = str + "<String name=\"times\">" + Utils.FilterXml(time) + "</String>";
                        // The info list is split into its li items and read by fixed position 0 to
                        // 9; with fewer than ten items the indexing throws, the catch skips the
                        // record and ViewNav moves on.
                        string[] infostrarr = mainset.SplitArr(infostr, "<li>", "</li>");
                        string cq = "";
                        string jiage = Utils.Sfstr(mainset.SplitStr(infostrarr[0], "售价:<span>", "</span>万"));
                        string mianji = Utils.Sfstr(mainset.SplitStr(infostrarr[1], "面积:", ""));
                        string xiaoq = Utils.Sfstr(mainset.SplitStr(infostrarr[2], "小区:", "）"));
                        string quy = Utils.Sfstr(mainset.SplitStr(infostrarr[3], "/>", "</a>"));
                        string fx = Utils.Sfstr(mainset.SplitStr(infostrarr[4], "房型:", ""));
                        // Floor text such as 第5层/总18层 yields cl 5 and al 18.
                        string cl = Utils.Sfstr(mainset.SplitStr(infostrarr[5], "第", "层/"));
                        string al = Utils.Sfstr(mainset.SplitStr(infostrarr[5], "/总", "层"));

                        string cx = Utils.Sfstr(mainset.SplitStr(infostrarr[6], "朝向:", ""));
                        string zhuw = Utils.Sfstr(mainset.SplitStr(infostrarr[7], "装修:", ""));
                        string fangl = Utils.Sfstr(mainset.SplitStr(infostrarr[8], "房龄:", ""));
                        string leix = Utils.Sfstr(mainset.SplitStr(infostrarr[9], "类型:", ""));

                        string nei =neic;

                        str = str + "<String name=\"xingm\">" + Utils.FilterXml(lianxiren) + "</String>";
                        str = str + "<String name=\"tel\">" + tel + "</String>";
                        str = str + "<String name=\"jiage\">" + Utils.FilterXml(jiage) + "</String>";
                        str = str + "<String name=\"mianji\">" + Utils.FilterXml(mianji) + "</String>";
                        str = str + "<String name=\"hux\">" + Utils.FilterXml(fx) + "</String>";
                        str = str + "<String name=\"lc\">" + Utils.FilterXml(cl) + "</String>";
                        str = str + "<String name=\"zlc\">" + Utils.FilterXml(al) + "</String>";
                        str = str + "<String name=\"zhxiu\">" + Utils.FilterXml(zhuw) + "</String>";
                        str = str + "<String name=\"chaox\">" + Utils.FilterXml(cx) + "</String>";
                        str = str + "<String name=\"cq\">" + Utils.FilterXml(cq) + "</String>";
                        str = str + "<String name=\"quy\">" + Utils.FilterXml(quy) + "</String>";
                        str = str + "<String name=\"xiaoq\">" + Utils.FilterXml(xiaoq) + "</String>";
                        str = str + "<String name=\"fangl\">" + Utils.FilterXml(fangl) + "</String>";
                        str = str + "<String name=\"leixin\">" + Utils.FilterXml(leix) + "</String>";
                        str = str + "<String name=\"view\">" + nei + "</String>";
                        str = str + "<String name=\"tianjia\">0</String>";
                        // The encrypted link ViewNav checked and opened (it has already stepped
                        // rotnum on) is stored for later duplicate checks.
                        str = str + "<String name=\"url\">" + Utils.Encrypt(urlstr() + NewArr[rotnum + 1].ToLower()) + "</String>";
                        // After saving, continue with the next link; any exception above also ends
                        // in ViewNav, so one page that fails does not stop the walk.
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
        /// Removes the align and src attribute text in upper and lower case and lowercases the
        /// rest, leaving the image path; empty input returns empty.
        /// </summary>
        private string telstr(string str)
        {
            if (str != "")
            {
                StringBuilder strtmp = new StringBuilder(str);
                strtmp.Replace("ALIGN=ABSMIDDLE", "");
                strtmp.Replace("align=absmiddle", "");
                strtmp.Replace("SRC=", "");
                strtmp.Replace("src=", "");
                return strtmp.ToString().ToLower();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Samples the browser each tick: it counts ticks on which the page is complete, idle and
        /// unchanged in status, title and document, and resets on any change or while the page is
        /// loading.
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
                    // A read that throws resets the count, so the wait goes on until a read
                    // succeeds and stays unchanged.
                    times = 0;
                }
            }
            else
            {
                times = 0;
            }
        }
    }
}
