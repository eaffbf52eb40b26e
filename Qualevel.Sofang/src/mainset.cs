/*
 * Runs a batch search over the configured "SoSite" rows one at a time, and also offers
 * string-slicing helpers plus WinForms browser and timer factories. Setload checks the user flag,
 * sends the first site to SfClick and starts a 10-second timer. On each tick, SfTick sends the
 * next site to SfClick once CurSite has moved past OldSite. SfClick picks a scraper by the row's
 * module value and passes it the row's url. Progress lives in static fields, so all mainset
 * instances share one run.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Qualevel.Sofang
{
    public class mainset
    {
        /// <summary>
        /// 1-based index of the SoSite row to process; once it exceeds the row count the run ends
        /// and it is reset to 1.
        /// </summary>
        public static int CurSite = 1;
        /// <summary>
        /// Index last sent to SfClick by SfTick; a tick where CurSite still equals it does nothing,
        /// so no site is sent twice.
        /// </summary>
        public static int OldSite = 1;
        public static TableLayoutPanel webtab = new System.Windows.Forms.TableLayoutPanel();
        public static string CurAll = "";
        public static string domains = "";
        public void Setload(string Domain)
        {
            if (Qualevel.Common.Utils.issofang)
            {
                // A run needs CurAll empty and at least one site; the else branch tells the cases
                // apart by CurAll alone, so an empty CurAll with zero sites gets the set-up
                // message.
                if (Qualevel.Common.Utils.isNull(CurAll) && Qualevel.Data.Sqlser.ReadXmlNumber("SoSite") > 0)
                {
                    // The first site is sent at once instead of waiting 10 seconds, and Start is
                    // needed because AddTimer returns the timer stopped.
                    SfClick();
                    AddTimer(10000, new EventHandler(SfTick)).Start();
                }
                else
                {
                    if (!Qualevel.Common.Utils.isNull(CurAll)) MessageBox.Show("正在搜索,请稍等！");
                    else MessageBox.Show("您还没有设置常用搜房网站！请先设置常用搜房网站。");
                }
            }
            else
            {
                MessageBox.Show("非搜房用户，无法使用搜房组件！");
            }
        }
        private void SfTick(object sender, EventArgs e)
        {
            // Past the last row the timer is stopped and disposed, and the message reports CurSite
            // - 1 sites: 3 rows leave CurSite at 4, reported as 3. Both indexes then return to 1.
            if (CurSite > Qualevel.Data.Sqlser.ReadXmlNumber("SoSite"))
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                ((System.Windows.Forms.Timer)sender).Dispose();
                MessageBox.Show("重新搜房完成！共搜索了" + (CurSite - 1).ToString() + "个网站！");
                CurSite = 1;
                OldSite = 1;
            }
            else
            {
                // Example: SfClick skipped row 1, so CurSite is 2 and OldSite is 1; this tick sets
                // OldSite to 2 and sends row 2. While a sent row leaves CurSite unchanged, the
                // ticks only wait.
                if (CurSite != OldSite)
                {
                    OldSite = CurSite;
                    SfClick();
                }
            }
        }
        private void SfClick()
        {
            if (CurSite <= Qualevel.Data.Sqlser.ReadXmlNumber("SoSite"))
            {
                // Fetches the single row at position CurSite; a missing row, an unknown module or
                // an empty url each fall through to CurSite++ so the next tick moves on.
                DataTable dt2 = Qualevel.Data.Sqlser.XmlTable("SoSite", CurSite, 1);
                if (dt2.Rows.Count > 0)
                {
                    DataRowView dr = dt2.DefaultView[0];
                    // Module names are compared case-sensitively; after a scraper is started,
                    // CurSite is not changed here.
                    if (dr["module"].ToString() == "sfwb" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        sfwb MyAdd = new sfwb();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else  if (dr["module"].ToString() == "sfgj" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        GanjiScraper MyAdd = new GanjiScraper();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else if (dr["module"].ToString() == "sfls114" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        Fang114Scraper MyAdd = new Fang114Scraper();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else if (dr["module"].ToString() == "Sfbaixing" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        Sfbaixing MyAdd = new Sfbaixing();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else if (dr["module"].ToString() == "Sfsoufun" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        Sfsoufun MyAdd = new Sfsoufun();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else if (dr["module"].ToString() == "Sfsina" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        Sfsina MyAdd = new Sfsina();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else if (dr["module"].ToString() == "Sf51f" && !Qualevel.Common.Utils.isNull(dr["url"].ToString()))
                    {
                        FiftyOneListingScraper MyAdd = new FiftyOneListingScraper();
                        MyAdd.PubSofa(dr["url"].ToString());
                    }
                    else
                    {
                        CurSite++;
                    }
                }
                else
                {
                    CurSite++;
                }
            }
            else
            {
                // Bumping CurSite past the count keeps it above the count, so SfTick ends the run.
                CurSite++;
            }
        }
        public static string SplitStr(string allstr, string starstr, string endstr)
        {
            string value = "";
            // Returns the text between the first starstr and the next endstr: pieces
            // ["x","c</b>d"] split on "</b>" give "c". With an empty endstr the whole second piece
            // goes through sffilstr instead, and if starstr is absent the result is empty.
            string[] sArray = Qualevel.Common.Utils.SplitString(allstr, starstr);
            if (sArray.Length > 1)
            {
                if (Qualevel.Common.Utils.isNull(endstr))
                {
                    value = Qualevel.Common.Utils.sffilstr(sArray[1]);
                }
                else
                {
                    string[] Array = Qualevel.Common.Utils.SplitString(sArray[1], endstr);
                    if (Array.Length > 0)
                    {
                        value = Array[0];
                    }
                }
            }
            return value;
        }
        public static string SpliStr(string allstr, string starstr, string endstr)
        {
            string value = "";
            // Unlike SplitStr, an empty starstr means start from the beginning: with both strings
            // empty it returns allstr, and with only endstr it returns the text before its first
            // occurrence.
            if (Qualevel.Common.Utils.isNull(starstr))
            {
                if (Qualevel.Common.Utils.isNull(endstr))
                {
                    value = allstr;
                }
                else
                {
                    string[] sArray = Qualevel.Common.Utils.SplitString(allstr, endstr);
                    if (sArray.Length > 0)
                    {
                        value = sArray[0];
                    }
                }
            }
            else
            {
                string[] sArray = Qualevel.Common.Utils.SplitString(allstr, starstr);
                if (sArray.Length > 1)
                {
                    if (Qualevel.Common.Utils.isNull(endstr))
                    {
                        value = Qualevel.Common.Utils.sffilstr(sArray[1]);
                    }
                    else
                    {
                        string[] Array = Qualevel.Common.Utils.SplitString(sArray[1], endstr);
                        if (Array.Length > 0)
                        {
                            value = Array[0];
                        }
                    }
                }
            }

            return value;
        }
        public static string[] SplitArr(string allstr, string starstr, string endstr)
        {
            // Returns null, not an empty array, when splitting on starstr gives fewer than two
            // pieces. Otherwise each piece after the first is cut at its first endstr: pieces
            // ["x","a;1","b;2"] with ";" give ["a","b"].
            string[] psArray = null;
            string[] sArray = Qualevel.Common.Utils.SplitString(allstr, starstr);
            if (sArray.Length > 1)
            {
                psArray = new string[sArray.Length - 1];
                for (int i = 1; i < sArray.Length; i++)
                {
                    string[] Array = Qualevel.Common.Utils.SplitString(sArray[i], endstr);
                    if (Array.Length > 0)
                    {
                        psArray[i - 1] = Array[0];
                    }
                }
            }
            return psArray;
        }
        public WebBrowser AddWeb(string name, string url, int width, int height, bool isbor, bool isvis)
        {
            WebBrowser web1 = new WebBrowser();
            web1.Name = name;
            web1.Width = width;
            web1.Height = height;
            web1.Visible = isvis;
            // With Dock set to Fill, the parent layout sizes and places the control, so the Width,
            // Height, Left and Top set here last only until it is added to a container.
            web1.Dock = DockStyle.Fill;
            web1.Margin = new Padding(0);
            web1.Padding = new Padding(0);
            web1.ScrollBarsEnabled = isbor;
            web1.AllowWebBrowserDrop = true;
            web1.ScriptErrorsSuppressed = true;
            // The url must be absolute: a relative or malformed one throws UriFormatException.
            // Setting Url also starts navigation.
            web1.Url = new System.Uri(@url, System.UriKind.Absolute);
            web1.Left = -1;
            web1.Top = -1;
            return web1;
        }
        public Timer AddTimer(int interval, EventHandler MyTick)
        {
            // The WinForms timer is returned stopped, so callers must call Start; its Tick event
            // runs on the UI thread.
            Timer timer1 = new Timer();
            timer1.Interval = interval;
            timer1.Tick += new System.EventHandler(MyTick);
            return timer1;
        }
    }
}
