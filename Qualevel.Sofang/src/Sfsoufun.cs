/*
 * Crawls one listing site through a WebBrowser from mainset. PubSofa loads a list page and starts
 * a 200 ms timer; ListTick uses WebNav to wait until the loaded page stops changing. ViewClick
 * then collects detail links into NewArr, and ViewNav visits them from last to first, skipping
 * stored ones, with ViewTick waiting on each page. CopyView turns the settled page into an XML
 * fragment stored through Sqlser.AddXml, then asks ViewNav for the next link. When the links run
 * out, the static mainset.CurSite is advanced and the browser disposed.
 */
using System;
using System.Windows.Forms;
using Qualevel.Common;

namespace Qualevel.Sofang
{
    public class Sfsoufun
    {
        mainset MyAdd = new mainset();
        WebBrowser Curweb;
        string CurTitle = "";
        string CurStatus = "";
        /// <summary>
        /// Only CurDocument is compared in WebNav here; CurTitle and CurStatus are recorded but
        /// never compared.
        /// </summary>
        string CurDocument = "";
        string cururl = "";
        /// <summary>
        /// Relative detail links from the list page, filled by ViewClick and read from the end
        /// backwards.
        /// </summary>
        string[] NewArr;
        /// <summary>
        /// Run of consecutive ticks with a complete, unchanged page; above 5 the page counts as
        /// settled.
        /// </summary>
        int times = 0;
        /// <summary>
        /// Index of the next link; ViewNav decrements it before the page loads, so the page being
        /// copied is NewArr[rotnum + 1].
        /// </summary>
        int rotnum = 0;
        public void PubSofa(string newurl)
        {
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            MyAdd.AddTimer(200, new EventHandler(ListTick)).Start();
        }
        private void ListTick(object sender, EventArgs e)
        {
            // At 200 ms per tick, times reaches 6 after six unchanged ticks, so a page waits at
            // least about 1.2 seconds.
            if (times > 5)
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                ((System.Windows.Forms.Timer)sender).Dispose();
                // Reset so the wait for the first detail page starts from zero.
                times = 0;
                ViewClick();
                // Without links there is nothing to visit, so the site is counted as done.
                if (Qualevel.Common.Utils.IsArrays(NewArr))
                {
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
                    mainset.CurSite++;
                    Curweb.Controls.Clear();
                    Curweb.Dispose();
                }
            }
            else
            {
                WebNav();
            }
        }
        private void ViewClick()
        {
            try
            {
                // If the container is missing, the exception is swallowed and NewArr keeps its old
                // value, null on the first call.
                string tiao = (string)Curweb.Document.GetElementById("housesearchlista").InnerHtml;
                // Each piece after the first begins with a link address, cut off before the
                // closing quote and target attribute.
                string[] sArray = Qualevel.Common.Utils.SplitString(tiao, "<STRONG><A href=\"");
                if (sArray.Length > 1)
                {
                    NewArr = new string[sArray.Length - 1];
                    for (int i = 1; i < sArray.Length; i++)
                    {
                        NewArr[i - 1] = Qualevel.Common.Utils.SplitString(sArray[i], "\" target=_blank>")[0];
                    }
                }
            }
            catch {
            }
        }
        private string urlstr()
        {
            string[] ms = Qualevel.Common.Utils.SplitString(cururl, "/");
            if (ms.Length > 3)
            {
                return ms[0] + "//" + ms[2];
            }
            return "http://esf.leshan.soufun.com";
        }
        private void ViewNav()
        {
            if (rotnum >= 0 && !Qualevel.Common.Utils.isNull(urlstr()))
            {
                // Empty links and links of 100 characters or more are skipped.
                if (!Qualevel.Common.Utils.isNull(NewArr[rotnum]) && NewArr[rotnum].Length < 100)
                {
                    // Stored links are matched by the encrypted, lower-cased absolute URL, the
                    // same form CopyView writes into the url field.
                    if (!Qualevel.Data.Sqlser.InXml("SoText", "url", Qualevel.Common.Utils.Encrypt(urlstr() + NewArr[rotnum].ToLower())))
                    {
                        Curweb.Url = new System.Uri(urlstr() + NewArr[rotnum].ToLower(), System.UriKind.Absolute);
                        Curweb.Navigate(urlstr() + NewArr[rotnum].ToLower());
                        rotnum--;
                        // Each detail page gets its own timer, which ViewTick stops once the page
                        // settles.
                        MyAdd.AddTimer(200, new EventHandler(ViewTick)).Start();
                    }
                    else
                    {
                        rotnum--;
                        // Skipping recurses straight to the next link without waiting on the
                        // browser.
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
                mainset.CurSite++;
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }
        }
        private void ViewTick(object sender, EventArgs e)
        {
            if (times > 5)
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Enabled = false;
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
                // The raw stream is decoded as GB2312 and lower-cased, so every marker below is
                // written in lower case.
                System.IO.StreamReader sr = new System.IO.StreamReader(Curweb.DocumentStream, System.Text.Encoding.GetEncoding("gb2312"));
                string str = sr.ReadToEnd().ToLower();
                // All fields are searched only inside the section between these two comment
                // markers.
                string fanyuan = mainset.SplitStr(str, "<!--card -->", "<!--xqpic -->");
                string title = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "<h1><span>", "</span>"));
                string xingm = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "dd>联 系 人：", "<dd>"));
                string tel = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "<strong class=tel14>", "</strong>"));
                string time = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "发布时间：", "("));
                string jiage = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "价：<span class=red20b>", "</span>"));
                string mianji = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "积：<span class=red20b>", "</span>"));
                string xiaoq = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "font-size: 14px\">", "</strong>"));
                // Takes the first link text in the section as the district.
                string quy = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "target=_blank>", "</a>"));
                string zhxiu = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "装　　修：</span>", " </dd>"));
                string fangl = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "建筑年代：</span>", "年"));
                string lc = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "</span>第", "层("));
                string zlc = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "层(共", "层)"));
                string chaox = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "朝　　向：</span>", "</dd>"));
                string leixin = "";
                // spartstr normalises the layout text into digit counts.
                string hux = Qualevel.Common.Utils.FilterXml(spartstr(mainset.SplitStr(fanyuan, "户　　型：</span>", "</dt>")));
                string view = Qualevel.Common.Utils.FilterXml(mainset.SplitStr(fanyuan, "class=beizhu>", "</div>"));
                string cq = "";
                string strxml = "<String name=\"title\">" + title + "</String>";
                strxml += "<String name=\"times\">" + time + "</String>";
                strxml += "<String name=\"xingm\">" + xingm + "</String>";
                strxml += "<String name=\"tel\">" + Qualevel.Common.Utils.Encrypt(tel) + "</String>";
                strxml += "<String name=\"jiage\">" + jiage + "</String>";
                strxml += "<String name=\"mianji\">" + mianji + "</String>";
                strxml += "<String name=\"hux\">" + hux + "</String>";
                strxml += "<String name=\"lc\">" + lc + "</String>";
                strxml += "<String name=\"zlc\">" + zlc + "</String>";
                strxml += "<String name=\"zhxiu\">" + zhxiu + "</String>";
                strxml += "<String name=\"chaox\">" + chaox + "</String>";
                strxml += "<String name=\"cq\">" + cq + "</String>";
                strxml += "<String name=\"quy\">" + quy + "</String>";
                strxml += "<String name=\"xiaoq\">" + xiaoq + "</String>";
                strxml += "<String name=\"fangl\">" + fangl + "</String>";
                strxml += "<String name=\"leixin\">" + leixin + "</String>";
                strxml += "<String name=\"view\">" + Qualevel.Common.Utils.Encrypt(view) + "</String>";
                strxml += "<String name=\"tianjia\">0</String>";
                // rotnum + 1 is the link now loaded, since ViewNav decremented rotnum before
                // navigating.
                strxml += "<String name=\"url\">" + Qualevel.Common.Utils.Encrypt(urlstr() + NewArr[rotnum + 1].ToLower()) + "</String>";
                Qualevel.Data.Sqlser.AddXml("SoText", strxml);
                // The catch also calls ViewNav, so a page that fails to parse is skipped and the
                // crawl goes on.
                ViewNav();
            }
            catch {
                ViewNav();
            }
        }
        /// <summary>
        /// Chinese numerals one to six become digits, then the counts before 室, between 室 and 厅,
        /// and between 厨 and 卫 pass through Utils.Maths; 三室两厅一厨一卫 becomes 3室2厅1厨1卫 and yields
        /// 3室2厅1卫 if Maths keeps the digits.
        /// </summary>
        private string spartstr(string str)
        {
            if (str != "")
            {
                System.Text.StringBuilder stb1 = new System.Text.StringBuilder(str);
                stb1.Replace("一", "1");
                stb1.Replace("两", "2");
                stb1.Replace("三", "3");
                stb1.Replace("四", "4");
                stb1.Replace("五", "5");
                stb1.Replace("六", "6");
                return Qualevel.Common.Utils.Maths(mainset.SplitStr(stb1.ToString(), "", "室")) + "室" + Qualevel.Common.Utils.Maths(mainset.SplitStr(stb1.ToString(), "室", "厅")) + "厅" + Qualevel.Common.Utils.Maths(mainset.SplitStr(stb1.ToString(), "厨", "卫")) + "卫";
            }
            // Empty input yields zero counts.
            return "0室0厅0卫";
        }
        private void WebNav()
        {
            // A page still loading or busy restarts the count.
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                try
                {
                    // An unchanged document extends the stable run; a changed one restarts it and
                    // becomes the new reference.
                    if (CurDocument == Curweb.DocumentText)
                    {
                        times++;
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
                    // A tick whose read throws still counts toward the wait.
                    times++;
                }
            }
            else
            {
                times = 0;
            }
        }
    }
}
