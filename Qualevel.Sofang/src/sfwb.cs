/*
 * Crawls one classified-listing site through a WebBrowser from mainset. PubSofa loads a list page
 * and a 200 ms timer runs ListTick, which through WebNav waits until status text, title and
 * document stay the same for several ticks. ViewClick pulls absolute detail links into NewArr;
 * ViewNav walks them from last to first, skipping stored ones and starting ViewTick for each new
 * page. CopyView splits the settled page into listing fields, stores them as an XML fragment with
 * Sqlser.AddXml and then calls ViewNav again. Once no links remain, the static mainset.CurSite is
 * advanced and the browser disposed.
 */
using System;
using System.Windows.Forms;
using Qualevel.Common;

namespace Qualevel.Sofang
{
    public class sfwb
    {
        mainset MyAdd = new mainset();
        WebBrowser Curweb;
        string CurTitle = "";
        string CurStatus = "";
        /// <summary>
        /// Together with CurTitle and CurStatus, the previous tick's snapshot that WebNav compares
        /// against.
        /// </summary>
        string CurDocument = "";
        string cururl = "";
        /// <summary>
        /// Absolute detail links, read from the last index down to 0.
        /// </summary>
        string[] NewArr;
        /// <summary>
        /// Run of consecutive ticks on which a complete page had not changed; above 5 the page
        /// counts as settled.
        /// </summary>
        int times = 0;
        /// <summary>
        /// Next link index; already decremented while a page loads, so the current link is
        /// NewArr[rotnum + 1].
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
            // Six unchanged ticks at 200 ms, at least about 1.2 seconds, before the list page is
            // parsed.
            if (times > 5)
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                ((System.Windows.Forms.Timer)sender).Dispose();
                times = 0;
                ViewClick();
                // No links means the site is done at once.
                if(Qualevel.Common.Utils.IsArrays(NewArr))
                {
                    // Links are visited from the end of the list backwards.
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
                string bstr = Curweb.DocumentText;
                // Restricts the search to the text between the top and bottom ad placeholders; if
                // either marker is missing, NewArr is left as it was.
                string[] s1 = Qualevel.Common.Utils.SplitString(bstr, "<div id=\"top_google_ad\"></div>");
                if (s1.Length > 1)
                {
                    string[] s2 = Qualevel.Common.Utils.SplitString(s1[1], "<div id=\"bottom_google_ad\"></div>");
                    if (s2.Length > 1)
                    {
                        // Each piece after the first begins with the href of an image cell.
                        string[] ss = Qualevel.Common.Utils.SplitString(s2[0], "<td class=\"img\"><a href=\"");
                        if (ss.Length > 1)
                        {
                            NewArr = new string[ss.Length - 1];
                            for (int i = 1; i < ss.Length; i++)
                            {
                                // The address is the text before the closing quote and the img
                                // tag; an entry that gets no value stays null and ViewNav skips
                                // it.
                                string[] s5 = Qualevel.Common.Utils.SplitString(ss[i], "\" target=\"_blank\"><img");
                                if (s5.Length > 0)
                                {
                                    NewArr[i - 1] = s5[0];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void ViewNav()
        {
            // Reaching -1 means every link has been tried, which ends the site.
            if (rotnum >= 0)
            {
                if (!Qualevel.Common.Utils.isNull(NewArr[rotnum]))
                {
                    // Already stored links are recognised by the encrypted URL, the same value
                    // CopyView writes into the url field.
                    if (!Qualevel.Data.Sqlser.InXml("SoText", "url", Qualevel.Common.Utils.Encrypt(NewArr[rotnum])))
                    {
                        // Links are used as they stand, with no host prefix, so they must be
                        // absolute or the Uri constructor throws.
                        Curweb.Url = new System.Uri(NewArr[rotnum], System.UriKind.Absolute);
                        Curweb.Navigate(NewArr[rotnum]);
                        rotnum--;
                        // A new timer per detail page; ViewTick stops it once the page settles.
                        MyAdd.AddTimer(200, new EventHandler(ViewTick)).Start();
                    }
                    else
                    {
                        rotnum--;
                        // Known links are skipped by direct recursion with no browser wait.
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
            if(times>5)
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                // Reset so the next detail page waits from zero; CopyView's own local times does
                // not touch this field.
                times = 0;
                CopyView();
            }
            else
            {
                WebNav();
            }
            
        }
        /// <summary>
        /// 解析58手机号
        /// </summary>
        private string telstr(string str) {
            // Removes span and img wrapper text, tabs and spaces, then lower-cases what remains;
            // empty input returns empty.
            if (str != "") {
                System.Text.StringBuilder stb1 = new System.Text.StringBuilder(str);
                stb1.Replace("<imgsrc='", "");
                stb1.Replace("'/></span>", "");
                stb1.Replace("<span", "");
                stb1.Replace("</span>", "");
                stb1.Replace("\t\t", "");
                stb1.Replace(" ", "");
                return stb1.ToString().ToLower();
            }
            return "";
        }
        /// <summary>
        /// 获得格式化时间
        /// </summary>
        private string timestr(string str) {
            try
            {
                // Any parse failure falls back to today's date as yyyy-MM-dd.
                return Qualevel.Common.Utils.GetStandardDate(str);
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
                string bstr =  Curweb.DocumentText;
                // Listing details are read from the headline block up to the fixed contact
                // sentence that follows them.
                string[] an = Qualevel.Common.Utils.SplitString(bstr,"<div class=\"w headline\">");
                if (an.Length > 1) {
                    string[] ars2 = Qualevel.Common.Utils.SplitString(an[1], "<p>联系我时，请说是在58同城上看到的，谢谢！</p>");
                    if(ars2.Length>0)
                    {
                        int ij = 4;
                        string title = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(ars2[0], "<h1>", "</h1>"));
                        // This local times hides the wait-counter field.
                        string times = timestr(Qualevel.Common.Utils.Sfstr(mainset.SplitStr(ars2[0], "<div class=\"other\">", "浏览<em id=\"totalcount\">")));
                        string firstlist = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(ars2[0],"<ul class=\"info\">","<div class=\"user\">"));
                        string xingm = Qualevel.Common.Utils.Sfstr(mainset.SplitStr(ars2[0], "username:'","tpl:'t"));
                        // The phone element holds an image; stripping the IMG wrapper leaves its
                        // source address, which is stored encrypted.
                        string tel = Qualevel.Common.Utils.Encrypt(Curweb.Document.GetElementById("t_phone").InnerHtml.Replace("<IMG src=\"","").Replace("\">", ""));
                        string view = "";
                        // The description is the inner text of the first div whose name is data_2.
                        foreach (HtmlElement vc in Curweb.Document.GetElementsByTagName("div"))
                        {
                            if (vc.Name == "data_2")
                            {
                                view = vc.InnerText;
                                break;
                            }
                        }
                        // sx holds the list items in page order: 0 price, 1 area, 2 property
                        // rights, 3 building age, then layout, district and estate.
                        string[] sx=mainset.SplitArr(firstlist,"<li><i>","</li>");
                       
                        string jiage = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[0], "<emclass=\"redfont\">", "</em>"));
                        string mianji = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[1], "面积：</i>", ""));
                        string cq = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[2], "产权：</i>", ""));
                        string fangl = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[3], "房龄：</i>", ""));
                        string chaox = "";
                        string zhxiu = "";
                        string leixin = "";
                        string fl = "";
                        if (Qualevel.Common.Utils.isNull(fangl))
                        {
                            // Without a building-age item the later items move up one place, so
                            // layout starts at index 3 instead of 4.
                            ij = 3;
                        }
                        else
                        {
                            // fl keeps the text before 年（; the bracketed part, split on full-width
                            // commas into at least three pieces, gives type, decoration and facing
                            // in that order.
                            fl = mainset.SpliStr(fangl, "", "年（");
                            string[] axz = Qualevel.Common.Utils.SplitString(mainset.SplitStr(fangl, "年（", "）"),"，");
                            if (axz.Length > 2)
                            {
                                chaox = axz[2];
                                zhxiu = axz[1];
                                leixin = axz[0];
                            }
                        }
                        // Layout, district and estate are read at offsets ij, ij + 1 and ij + 2,
                        // following any shift above.
                        string hux = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[ij], "户型：</i>", ""));
                        string quy = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[ij + 1], "/\">", "</a>&nbsp"));
                        string xiaoq = Qualevel.Common.Utils.sffilstr(mainset.SplitStr(sx[ij + 2], "小区：</i>", "）"));
                        string qx = "";
                        string zlc = "";
                        string lc = "";
                        if (!Qualevel.Common.Utils.isNull(hux))
                        {
                            // If SpliStr returns the text between its markers, 3室2厅（第5层，共7层） gives
                            // qx 3室2厅, lc 5 and zlc 7.
                            qx = mainset.SpliStr(hux, "", "（第");
                            zlc = mainset.SpliStr(hux, "共", "层");
                            lc = mainset.SpliStr(hux, "（第", "层，");
                        }
                        string strxml = "<String name=\"title\">" + title + "</String>";
                        strxml+="<String name=\"times\">" + times + "</String>";
                        strxml+="<String name=\"xingm\">" + xingm + "</String>";
                        strxml+="<String name=\"tel\">" + tel + "</String>";
                        strxml+="<String name=\"jiage\">" + jiage + "</String>";
                        strxml+="<String name=\"mianji\">" + mianji + "</String>";
                        // The hux element stores the trimmed layout qx, not the full text.
                        strxml+="<String name=\"hux\">" + qx + "</String>";
                        strxml+="<String name=\"lc\">" + lc + "</String>";
                        strxml+="<String name=\"zlc\">" + zlc + "</String>";
                        strxml+="<String name=\"zhxiu\">" + zhxiu + "</String>";
                        strxml+="<String name=\"chaox\">" + chaox + "</String>";
                        strxml+="<String name=\"cq\">" + cq + "</String>";
                        strxml+="<String name=\"quy\">" + quy + "</String>";
                        strxml+="<String name=\"xiaoq\">" + xiaoq + "</String>";
                        // fangl stores only the year part fl.
                        strxml+="<String name=\"fangl\">" + fl + "</String>";
                        strxml+="<String name=\"leixin\">" + leixin + "</String>";
                        strxml+="<String name=\"view\">" + Qualevel.Common.Utils.Encrypt(view) + "</String>";
                        strxml += "<String name=\"tianjia\">0</String>";
                        // rotnum + 1 is the link now loaded, because ViewNav decremented rotnum
                        // before navigating.
                        strxml+="<String name=\"url\">" + Qualevel.Common.Utils.Encrypt(NewArr[rotnum + 1]) + "</String>";
                        Qualevel.Data.Sqlser.AddXml("SoText", strxml);
                        // Moves on to the next link; the else and catch branches below do the
                        // same, so a page with no headline or a missing list item is skipped.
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
        private void WebNav()
        {
            // A page still loading or busy restarts the count.
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                try
                {
                    // A tick counts as stable only when status text, title and document all match
                    // the previous snapshot.
                    if (CurStatus == Curweb.StatusText && CurTitle == Curweb.DocumentTitle && CurDocument == Curweb.DocumentText)
                    {
                        times ++;
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                    else
                    {
                        times = 0;
                        //否则表示还在加载中, 跳出重新计数
                        CurStatus = Curweb.StatusText;
                        CurTitle = Curweb.DocumentTitle;
                        CurDocument = Curweb.DocumentText;
                    }
                }
                catch
                {
                    // A tick whose property reads throw still counts toward the wait.
                    times ++;
                }
            }
            else
            {
                times = 0;
                //否则表示还在加载中, 跳出重新计数

            }
        }
    }
}
