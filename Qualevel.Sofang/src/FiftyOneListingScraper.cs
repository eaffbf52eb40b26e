/*
 * Scrapes property listings from one site into the SoText store, driven entirely by timer ticks on
 * a single WebBrowser. PubSofa opens the list page and starts ListTick. Once WebNav has seen the
 * completed page unchanged for several ticks, ViewClick collects detail links into NewArr, and
 * ViewNav walks them from last to first, skipping links already stored. Each opened detail page is
 * waited for by ViewTick in the same way; CopyView then extracts the fields, stores one record and
 * calls ViewNav for the next link. When the links run out the browser is disposed and
 * mainset.CurSite is advanced; the times counter is shared by both waiting phases and zeroed
 * whenever a phase ends.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Sofang
{
    public class FiftyOneListingScraper
    {
        /// <summary>
        /// Creates the browser and the timers; every detail-page navigation gets a fresh timer from
        /// it.
        /// </summary>
        private mainset MyAdd = new mainset();

        #region 你录函数
        /// <summary>
        /// 公共函数
        /// <summary>
        /// <param name="newurl">转入信息</param>
        public void PubSofa(string newurl)
        {
            // Kept because urlstr rebuilds the site root from it for every detail link.
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            // Polling starts at once; ListTick does nothing but poll through WebNav until WebNav
            // reports a settled page.
            MyAdd.AddTimer(200, new EventHandler(ListTick)).Start();
        }
        private void ListTick(object sender, EventArgs e)
        {
            // times counts consecutive ticks on which WebNav found the completed page unchanged.
            // Example: the first complete tick sets times to 0, the next six unchanged ticks raise
            // it to 6, and the tick after that takes this branch.
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                ((Timer)sender).Dispose();
                // Reset so ViewTick starts its own wait from zero.
                times = 0;

                ViewClick();
                // With no links, or a failed read, the site is finished at once without visiting
                // any detail page.
                if (Utils.IsArrays(NewArr))
                {
                    // Links are visited from the end of NewArr backwards; rotnum is the index of
                    // the next one to try.
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
                    // Advancing mainset.CurSite and disposing the browser is how this object marks
                    // its site as done.
                    mainset.CurSite += 1;
                    Curweb.Controls.Clear();
                    Curweb.Dispose();
                }
            }
            else
            {
                WebNav();
            }
        }
        #endregion

        #region 地址提取
        /// <summary>
        /// Reads the raw list page, cuts out the listing block and takes the href of each image
        /// link inside it.
        /// </summary>
        private void ViewClick()
        {
            try
            {
                // The raw stream is decoded as GB2312 and lower-cased, so every marker searched
                // for below has to be lower case to match.
                StreamReader strHtml = new StreamReader(Curweb.DocumentStream, Encoding.GetEncoding("gb2312"));
                string strPage = strHtml.ReadToEnd().ToLower();
                string strDoctext = mainset.SplitStr(strPage, "<ul class=\"home_list\">", "<!-- /home_list_box -->");
                // Piece 0 is the text before the first image link and is skipped; each later piece
                // starts with an href value. Example: three image links give four pieces and a
                // three-entry NewArr.
                string[] strzw = Utils.SplitString(strDoctext, "<div class=\"img\"><p><a href=\"");
                if (strzw.Length > 1)
                {
                    NewArr = new String[strzw.Length - 1];
                    for (int i = 1; i < strzw.Length; i++)
                    {
                        // The href ends where the target attribute and image tag begin.
                        NewArr[i - 1] = Utils.SplitString(strzw[i], "\" target=\"_blank\"><img")[0];
                    }
                }
            }
            catch
            {
                // ListTick finishes this site when no links were collected.
                NewArr = null;
            }
        }
        private string urlstr()
        {
            string[] strlog = Utils.SplitString(cururl, "/");
            if (strlog.Length > 3)
            {
                return strlog[0] + "//" + strlog[2];
            }
            return "http://cd.51f.com";
        }
        /// <summary>
        /// Tries links from rotnum downwards until one is opened or none remain; each skipped link
        /// recurses straight into the next.
        /// </summary>
        private void ViewNav()
        {
            if (rotnum >= 0 && !Utils.isNull(urlstr()))
            {
                // Empty links and links of 100 characters or more are skipped.
                if (!Utils.isNull(NewArr[rotnum]) && NewArr[rotnum].Length < 100)
                {
                    // A link counts as done if its encrypted, lower-cased absolute address is
                    // already a url in SoText; CopyView stores exactly this value, so both places
                    // must build it the same way.
                    if (!Sqlser.InXml("SoText", "url", Utils.Encrypt(urlstr() + NewArr[rotnum].ToLower())))
                    {
                        Curweb.Url = new Uri(urlstr() + NewArr[rotnum].ToLower(), UriKind.Absolute);
                        Curweb.Navigate(urlstr() + NewArr[rotnum].ToLower());
                        // rotnum moves on before the page loads, so CopyView finds the opened link
                        // at rotnum + 1.
                        rotnum -= 1;

                        // ViewTick waits on this timer until the detail page settles.
                        MyAdd.AddTimer(200, new EventHandler(ViewTick)).Start();
                    }
                    else
                    {
                        rotnum -= 1;
                        ViewNav();
                    }
                }
                else
                {
                    rotnum -= 1;
                    ViewNav();
                }
            }
            else
            {
                // rotnum below 0 means every link has been tried.
                mainset.CurSite += 1;
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }

        }
        /// <summary>
        /// Same settle test as ListTick; once passed, the detail page goes to CopyView.
        /// </summary>
        private void ViewTick(object sender, EventArgs e)
        {
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                times = 0;
                CopyView();
            }
            else
            {
                WebNav();
            }
        }
        #endregion

        #region 文本信息
        /// <summary>
        /// 内容摘取
        /// <summary>
        private void CopyView()
        {
            // Any failure while reading or parsing drops this listing but still moves on to the
            // next link, so one bad page does not stall the walk.
            try
            {
                //数据加载
                StreamReader strHtml = new StreamReader(Curweb.DocumentStream, Encoding.GetEncoding("gb2312"));
                string strPage = strHtml.ReadToEnd().ToLower();

                // All fields are searched only inside the part of the page between the breadcrumb
                // end and the contact section header.
                string strMsg = mainset.SplitStr(strPage, "<!--/crumb-->", "联系人信息");
                string title = Utils.FilterXml(mainset.SplitStr(strMsg, "<h1 class=\"fl\">", "</h1>"));
                string xingm = Utils.FilterXml(mainset.SplitStr(strMsg, "</s>业主<b>：", "</b>"));
                string tel = Utils.FilterXml(mainset.SplitStr(strMsg, "class=\"four\"><span></span><em>", "</em>"));

                #region 时间
                // This local holds the record timestamp and hides the times counter field inside
                // this method.
                string times = Utils.GetDateTime();
                #endregion

                string jiage = Utils.FilterXml(mainset.SplitStr(strMsg, "售价 ：<b class=\"orange\">", "</b>"));
                // Area text up to the square-metre sign, cleaned by Areastr; an empty cut is
                // stored as "0".
                string mianji = Utils.FilterXml(Areastr(mainset.SplitStr(strMsg, "面积 ：<b>", "㎡")));
                string xiaoq = Utils.FilterXml(mainset.SplitStr(strMsg, "class=\"fs_fw\">", "</a>"));
                // quy, cq and leixin are written as empty fields.
                string quy = "";
                string zhxiu = Utils.FilterXml(mainset.SplitStr(strMsg, "装修 ：", "</li>"));
                string fangl = Utils.FilterXml(mainset.SplitStr(strMsg, "建筑年代：</b>", "年"));
                // The floor text is cut twice: Floorstr passes the part before the slash for lc
                // and the part after it for zlc to Utils.Maths, so "5/18" yields "5" and "18".
                string lc = Utils.FilterXml(Floorstr(mainset.SplitStr(strMsg, "楼层 ：", "</li>"), 0)); ;
                string zlc = Utils.FilterXml(Floorstr(mainset.SplitStr(strMsg, "楼层 ：", "</li>"), 1));
                string chaox = Utils.FilterXml(mainset.SplitStr(strMsg, "朝向 ：", "</li>"));
                string cq = "";
                string hux = Utils.FilterXml(mainset.SplitStr(strMsg, "户型 ：<b>", "</b>"));
                string view = Utils.FilterXml(mainset.SplitStr(strMsg, "style=\"overflow:hidden;-moz-user-select:none;\" onselectstart=\"return false;\">", "</dl>"));

                string leixin = "";

                #region 写入配置
                //写入配置
                string sqlstr = "";
                // Each field becomes a String element named after it; only tel and view are
                // encrypted, the rest are stored as filtered text.
                sqlstr = "<String name=\"title\">" + title + "</String>";
                sqlstr += "<String name=\"times\">" + times + "</String>";
                sqlstr += "<String name=\"xingm\">" + xingm + "</String>";
                sqlstr += "<String name=\"tel\">" + Utils.Encrypt(tel) + "</String>";
                sqlstr += "<String name=\"jiage\">" + jiage + "</String>";
                sqlstr += "<String name=\"mianji\">" + mianji + "</String>";
                sqlstr += "<String name=\"hux\">" + hux + "</String>";
                sqlstr += "<String name=\"lc\">" + lc + "</String>";
                sqlstr += "<String name=\"zlc\">" + zlc + "</String>";
                sqlstr += "<String name=\"zhxiu\">" + zhxiu + "</String>";
                sqlstr += "<String name=\"chaox\">" + chaox + "</String>";
                sqlstr += "<String name=\"cq\">" + cq + "</String>";
                sqlstr += "<String name=\"quy\">" + quy + "</String>";
                sqlstr += "<String name=\"xiaoq\">" + xiaoq + "</String>";
                sqlstr += "<String name=\"fangl\">" + fangl + "</String>";
                sqlstr += "<String name=\"leixin\">" + leixin + "</String>";
                sqlstr += "<String name=\"view\">" + Utils.Encrypt(view) + "</String>";
                sqlstr += "<String name=\"tianjia\">" + 0 + "</String>";
                // The key is the link ViewNav checked and opened (it has already stepped rotnum
                // on), whatever address the page ended at.
                sqlstr += "<String name=\"url\">" + Utils.Encrypt(urlstr() + NewArr[rotnum + 1].ToLower()) + "</String>";
                // The record is saved before ViewNav runs, so the next duplicate check already
                // sees this link.
                Sqlser.AddXml("SoText", sqlstr);
                #endregion

                ViewNav();
            }
            catch
            {
                ViewNav();
            }
        }
        /// <summary>
        /// 面积截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string Areastr(string str)
        {
            // An empty cut is returned as "0" so the area field is never blank.
            if (str != "")
            {
                StringBuilder sb = new StringBuilder(str);
                // Strips entity and plain spaces, so "89&nbsp;" becomes "89".
                sb.Replace("&nbsp;", "");
                sb.Replace(" ", "");
                return sb.ToString();
            }
            return "0";
        }
        /// <summary>
        /// 楼层截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string Floorstr(string str,int Types)
        {
            // Types 0 selects the floor number, any other value the total floor count.
            if (Types == 0)
                return Utils.Maths(mainset.SplitStr(str, "", "/")) + "";
            return Utils.Maths(mainset.SplitStr(str, "/", "")) + "";
        }
        #endregion

        #region 浏览器函数
        /// <summary>
        /// Snapshot of the last polled page; WebNav compares the browser against it to tell whether
        /// loading has settled.
        /// </summary>
        private string CurTitle = "";
        private string CurStatus = "";
        private string CurDocument = "";

        private string cururl = "";
        private void WebNav()
        {
            // While the browser is loading or busy the count restarts, so only a completed page
            // that stays the same can pass the times > 5 test.
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                try
                {
                    // Status text, title and document must all match the previous tick to count as
                    // unchanged; any difference restarts the count.
                    if (CurStatus == Curweb.StatusText && CurTitle == Curweb.DocumentTitle && CurDocument == Curweb.DocumentText)
                    {
                        times += 1;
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
                    // If reading the browser throws, the tick still counts as unchanged, so a page
                    // that keeps throwing eventually lets the walk go on.
                    times += 1;
                }
            }
            else
            {
                times = 0;
            }
        }
        #endregion

        #region 缓存池
        /// <summary>
        /// The one browser reused for the list page and every detail page.
        /// </summary>
        private WebBrowser Curweb;
        /// <summary>
        /// Detail-page hrefs from the list, made absolute with urlstr().
        /// </summary>
        private string[] NewArr;
        /// <summary>
        /// Unchanged-tick counter shared by ListTick and ViewTick.
        /// </summary>
        private int times;
        /// <summary>
        /// Index into NewArr of the next link to try; -1 ends the walk.
        /// </summary>
        private int rotnum;
        #endregion
    }
}
