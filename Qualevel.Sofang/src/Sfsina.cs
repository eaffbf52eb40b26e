/*
 * Walks one site's property listings into the SoText store on timer ticks, using a single
 * WebBrowser. PubSofa loads the list page and ListTick waits for it to settle. ViewClick then
 * gathers detail links from the live DOM, and ViewNav, ViewTick and CopyView visit each link not
 * yet stored, from last to first, adding one record per page. A page counts as settled when its
 * document text has stayed the same over several polls; the times counter is shared by both waits.
 * Running out of links advances mainset.CurSite and disposes the browser.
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
    public class Sfsina
    {
        /// <summary>
        /// Creates the browser and every timer used here.
        /// </summary>
        private mainset MyAdd = new mainset();

        #region 你录函数
        /// <summary>
        /// 公共函数
        /// <summary>
        /// <param name="newurl">转入信息</param>
        public void PubSofa(string newurl)
        {
            cururl = newurl;
            Curweb = MyAdd.AddWeb("webb", cururl, 0, 0, true, true);
            // ListTick keeps polling until the list page has stayed unchanged long enough.
            MyAdd.AddTimer(200, new EventHandler(ListTick)).Start();
        }
        private void ListTick(object sender, EventArgs e)
        {
            // Six unchanged polls after the page first completes are needed, since WebNav raises
            // times by one per unchanged poll.
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;
                ((Timer)sender).Dispose();
                times = 0;

                ViewClick();
                // No links, or a failed DOM read, ends the site without opening any detail page.
                if (Utils.IsArrays(NewArr))
                {
                    // The walk starts at the last link and moves towards index 0.
                    rotnum = NewArr.Length - 1;
                    ViewNav();
                }
                else
                {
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
        private void ViewClick()
        {
            try
            {
                // Links come from the element with id searchmain_c_1; if it is absent,
                // GetElementById yields null, the access throws and the catch leaves NewArr null.
                string strDoctext = Curweb.Document.GetElementById("searchmain_c_1").InnerHtml;
                // These markers follow the DOM's serialized markup (upper-case tags, unquoted
                // attribute values), not the page source, and are matched without lower-casing.
                string[] strzw = Utils.SplitString(strDoctext, "class=item_silde_img_sea_list><A href=\"");
                if (strzw.Length > 1)
                {
                    NewArr = new String[strzw.Length - 1];
                    for (int i = 1; i < strzw.Length; i++)
                    {
                        // Each piece after the first starts with an href value, which ends where
                        // the target attribute starts.
                        NewArr[i - 1] = Utils.SplitString(strzw[i], "\" target=_blank><IMG")[0];
                    }
                }
            }
            catch
            {
                // ListTick finishes this site when no links were collected.
                NewArr = null;
            }
        }
        /// <summary>
        /// Scheme and host of cururl, or the fixed root when cururl splits into fewer than four
        /// pieces.
        /// </summary>
        private string urlstr()
        {
            string[] strlog = Utils.SplitString(cururl, "/");
            if (strlog.Length > 3)
            {
                return strlog[0] + "//" + strlog[2];
            }
            return "http://bj.esf.sina.com.cn";
        }
        private void ViewNav()
        {
            if (rotnum >= 0 && !Utils.isNull(urlstr()))
            {
                // Empty hrefs and those of 100 characters or more are passed over.
                if (!Utils.isNull(NewArr[rotnum]) && NewArr[rotnum].Length < 100)
                {
                    // The encrypted, lower-cased absolute address is the duplicate key; CopyView
                    // writes the same value, so both must keep building it alike.
                    if (!Sqlser.InXml("SoText", "url", Utils.Encrypt(urlstr() + NewArr[rotnum].ToLower())))
                    {
                        Curweb.Url = new Uri(urlstr() + NewArr[rotnum].ToLower(), UriKind.Absolute);
                        Curweb.Navigate(urlstr() + NewArr[rotnum].ToLower());
                        // Stepped before the page loads, which is why CopyView reads NewArr[rotnum
                        // + 1].
                        rotnum -= 1;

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
                // Reached once rotnum drops below 0.
                mainset.CurSite += 1;
                Curweb.Controls.Clear();
                Curweb.Dispose();
            }
        }
        private void ViewTick(object sender, EventArgs e)
        {
            // Once the detail page has settled, the wait ends and CopyView takes over.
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
            // On any exception the listing is skipped, but ViewNav still runs so the walk
            // continues.
            try
            {
                //数据加载
                StreamReader strHtml = new StreamReader(Curweb.DocumentStream, Encoding.GetEncoding("gb2312"));
                // Lower-cased, so the field markers must be lower case; the Chinese text in them
                // is unaffected.
                string strPage = strHtml.ReadToEnd().ToLower();

                // The detail block runs from the title bar to the next container; every field
                // marker is looked up inside it.
                string strMsg = mainset.SplitStr(strPage, "<div class=\"titlebg\">", "<div class=\"container720 container01");
                string title = Utils.FilterXml(mainset.SplitStr(strMsg, "<span>", "</span>"));
                // Namestr strips the whitespace and line breaks around the contact name.
                string xingm = Utils.FilterXml(Namestr(mainset.SplitStr(strMsg, "class=\"tel_n\">", "</span>")));
                string tel = Utils.FilterXml(mainset.SplitStr(strMsg, "class=\"tel_t f12br\">", "</span>"));
                
                #region 时间
                // Local timestamp that hides the times counter field in this method.
                string times = Utils.GetDateTime();
                #endregion

                string jiage = Utils.FilterXml(mainset.SplitStr(strMsg, "f12br hiprice\">", "</span>"));
                string mianji = Utils.FilterXml(mainset.SplitStr(strMsg, "面  积：</span><strong>", "</strong>"));
                string xiaoq = Utils.FilterXml(mainset.SplitStr(strMsg, "小区名称：", "</li>"));
                string quy = "";
                string zhxiu = Utils.FilterXml(mainset.SplitStr(strMsg, "装修情况：<span class=\"hs\">", "<"));
                string fangl = Utils.FilterXml(mainset.SplitStr(strMsg, "建筑年代：<span class=\"hs\">", "<"));
                // Floor number and total floor count are read straight from the text around the
                // floor wording, with no further parsing.
                string lc = Utils.FilterXml(mainset.SplitStr(strMsg, "楼 层</span>：<span class=\"hs\">第", "层")); ;
                string zlc = Utils.FilterXml(mainset.SplitStr(strMsg, "层/共", "层"));
                string chaox = Utils.FilterXml(mainset.SplitStr(strMsg, "朝 向</span>：<span class=\"hs\">", "<"));
                string cq = "";
                string hux = Utils.FilterXml(mainset.SplitStr(strMsg, "户 型</span>：<span class=\"hs\">", "<"));
                string view = Utils.FilterXml(mainset.SplitStr(strMsg, "<div class=\"searlab_box\">", "</div>"));

                string leixin = "";

                #region 写入配置
                //写入配置
                string sqlstr = "";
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
                // The stored key is the link ViewNav checked and opened (it has already stepped
                // rotnum on), whatever address the page ended at.
                sqlstr += "<String name=\"url\">" + Utils.Encrypt(urlstr() + NewArr[rotnum + 1].ToLower()) + "</String>";
                // Saved before moving on, so ViewNav's duplicate check already sees this link.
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
        /// 姓名截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string Namestr(string str)
        {
            // Removes tabs, spaces and line breaks anywhere in the text, so " A B\r\n" becomes
            // "AB"; empty input stays empty.
            if (str != "")
            {
                StringBuilder sb = new StringBuilder(str);
                sb.Replace("\t", "");
                sb.Replace(" ", "");
                sb.Replace("\r\n", "");
                sb.Replace("\r", "");
                sb.Replace("\n", "");
                return sb.ToString();
            }
            return "";
        }
        #endregion

        #region 浏览器函数
        private string CurTitle = "";
        private string CurStatus = "";
        private string CurDocument = "";
        private string cururl = "";

        private void WebNav()
        {
            // A loading or busy browser restarts the count.
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                try
                {
                    // Only the document text is compared; status and title are recorded but play
                    // no part in the test.
                    if (CurDocument == Curweb.DocumentText)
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
                    // A throwing read still counts as unchanged, so the wait cannot last forever
                    // on such a page.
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
        /// Reused for the list page and every detail page.
        /// </summary>
        private WebBrowser Curweb;
        /// <summary>
        /// Detail hrefs, relative to urlstr().
        /// </summary>
        private string[] NewArr;
        /// <summary>
        /// Unchanged-poll counter shared by ListTick and ViewTick.
        /// </summary>
        private int times;
        /// <summary>
        /// Next NewArr index to try; below 0 ends the walk.
        /// </summary>
        private int rotnum;
        #endregion
    }
}
