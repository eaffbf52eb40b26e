/*
 * Opens a listing page in a WebBrowser control, clicks the anchors labelled 个人, then gathers
 * listing links and visits each one. The flow runs on timers. ListTick waits for the page to
 * settle and clicks, NewListTick waits again and calls ViewClick, and ViewNav opens links from the
 * last index down with a ViewTick timer for each. That timer's CopyView reads the page and calls
 * ViewNav again. CopyView writes nothing to SoText here, and the walk ends by stepping
 * mainset.CurSite and disposing the browser.
 */
using System;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Sofang
{
    public class Sfbaixing
    {
        private mainset MyAdd = new mainset();
        private WebBrowser Curweb;

        private string[] NewArr;

        private string CurTitle = ""; //定义当前页标题
        private string CurStatus = ""; //定义当前页状态
        private string CurDocument = ""; //定义当前文档树 
        /// <summary>
        /// Consecutive unchanged ready ticks; each tick handler acts once it exceeds 5 and then
        /// resets it.
        /// </summary>
        private int times;
        private string cururl = "";
        public void PubSofa(string newurl)
        {
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            System.Windows.Forms.Timer MyListTimer = MyAdd.AddTimer(200, ListTick);
            MyListTimer.Start();
        }

        private int rotnum;

        private void ListTick(object sender, EventArgs e)
        {
            if (times > 5)
            {
                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                // Each timer is used once: it is stopped and disposed before the next step creates
                // its own.
                ThisTimer.Dispose();
                times = 0;
                // Every anchor whose text is exactly 个人 is clicked; the page that follows is
                // awaited by NewListTick.
                foreach (HtmlElement el in Curweb.Document.GetElementsByTagName("a"))
                {
                    if (el.InnerText == "个人")
                    {
                        el.InvokeMember("click");
                    }
                }
                System.Windows.Forms.Timer MyNewTimer = MyAdd.AddTimer(200, NewListTick);
                MyNewTimer.Start();
            }
            else
            {
                WebNav();
            }
        }

        /// <summary>
        /// A second settle wait, for the page reached after the click, before the links are read.
        /// </summary>
        private void NewListTick(object sender, EventArgs e)
        {
            if (times > 5)
            {
                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                ThisTimer.Dispose();
                times = 0;
                ViewClick();
                if (Utils.IsArrays(NewArr))
                {
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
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

        private void ViewClick()
        {
            try
            {
                // Throws if listingHead is absent; the catch then leaves NewArr as it was.
                string htmlcon = Curweb.Document.GetElementById("listingHead").InnerHtml;

                string[] ClassArr = Utils.SplitString(htmlcon, "<TD colSpan=4>");
                // Links are taken from the part before the first colSpan=4 cell, each running from
                // the topicLink href marker up to the closing quote and bracket.
                string[] LiArr = Utils.SplitString(ClassArr[0], "class=topicLink href=\"");
                if (LiArr.Length > 1)
                {
                    NewArr = new string[LiArr.Length - 1];
                    for (int i = 1; i < LiArr.Length; i++)
                    {
                        NewArr[i - 1] = Utils.SplitString(LiArr[i], "\">")[0];
                    }
                }
                else
                {
                    // No links: the leading text is shown in a modal message box, which holds up
                    // this flow until it is dismissed; NewListTick then moves the site on.
                    MessageBox.Show(LiArr[0]);
                }
            }
            catch
            {
            }
        }

        private void ViewNav()
        {
            
            // Skips entries that are empty, 100 characters or longer, or already stored by
            // stepping rotnum down and recursing; otherwise it opens host plus lowercased href and
            // starts a ViewTick timer.
            if (rotnum >= 0 && !Utils.isNull(urlstr()))
            {
                if (!Utils.isNull(NewArr[rotnum]) && NewArr[rotnum].Length<100)
                {
                    if (!Sqlser.InXml("SoText", "url", Utils.Encrypt(urlstr()+NewArr[rotnum].ToLower())))
                    {
                        Curweb.Url = new Uri(urlstr() + NewArr[rotnum].ToLower(), UriKind.Absolute);
                        Curweb.Navigate(urlstr() + NewArr[rotnum].ToLower());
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
                mainset.CurSite = mainset.CurSite + 1;
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }
            
        }

        private void ViewTick(object sender, EventArgs e)
        {
            if (times > 5)
            {

                System.Windows.Forms.Timer ThisTimer = (System.Windows.Forms.Timer)sender;
                //时钟事件处理程序
                ThisTimer.Stop();
                ThisTimer.Enabled = false;
                ThisTimer.Dispose();
                times = 0;
                CopyView();
            }
            else
            {
                WebNav();
            }
        }

        /// <summary>
        /// Pieces 0 and 2 of the list address, split on slashes, give scheme and host; a fixed host
        /// is used when there are three or fewer pieces.
        /// </summary>
        private string urlstr()
        {
            string[] strarr = Utils.SplitString(cururl, "/");
            if (strarr.Length > 3)
            {
                return strarr[0] + "//" + strarr[2];
            }
            return "http://leshan.baixing.com";
        }

        private void CopyView()
        {
            try
            {
                // Only the first H1 is visited, because the loop breaks after one element.
                foreach (HtmlElement el in Curweb.Document.GetElementsByTagName("H1"))
                {

                    el.InnerText.Replace("举报", "");
                    break;
                }
                // The publish time is the text of the first div with this exact style, with its
                // label removed and cut at the first &nbsp;.
                foreach (HtmlElement el in Curweb.Document.GetElementsByTagName("div"))
                {

                    if (el.GetAttribute("style") == "COLOR: #666; FONT-SIZE: 12px")
                    {
                        string times=Utils.SplitString(el.InnerText.Replace("发布时间：",""),"&nbsp;")[0];
                        break;
                    }
                }
                // Whether reading succeeds or fails, the walk goes on to the next link.
                ViewNav();
            }
            catch
            {
                ViewNav();
            }
        }

        /// <summary>
        /// Counts complete, idle ticks with unchanged status, title and document, and resets on any
        /// change or while loading; a read that throws counts as unchanged.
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
