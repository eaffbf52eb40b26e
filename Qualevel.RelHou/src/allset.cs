using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.RelHou
{
    /// <summary>
    /// 发房组件: posts listings to the ticked posting sites (ReSite) through a hidden WebBrowser
    /// in webtab. Each post opens the site's upload address, waits for the page, fills the form
    /// fields named like the listing's fields, submits the first form and logs the result in
    /// ReText.
    /// </summary>
    public class allset
    {
        /// <summary>
        /// True while the ReInfo queue is being posted; main then hides instead of exiting.
        /// </summary>
        public static bool isMass = false;
        public static TableLayoutPanel webtab = new System.Windows.Forms.TableLayoutPanel();
        WebBrowser Curweb;
        DataTable Sites;
        DataTable Infos;
        int CurSite = 0;
        int CurInfo = 0;
        int Module = 0;
        int times = 0;
        int waits = 0;
        bool mass = false;
        string CurDocument = "";

        /// <summary>
        /// Posts listing artid of module (1-4) to the ReSite site whose module value is site, or,
        /// called with ("", 0, 0), every ReInfo listing to every ReSite site within its daily limit.
        /// </summary>
        public void Setload(string site, int module, int artid)
        {
            if (Utils.isrelhou)
            {
                mass = Utils.isNull(site) && module == 0 && artid == 0;
                Module = module;
                if (mass)
                {
                    Sites = Sqlser.XmlTable("ReSite", 1, Sqlser.ReadXmlNumber("ReSite"));
                    Infos = Sqlser.XmlTable("ReInfo", 1, Sqlser.ReadXmlNumber("ReInfo"));
                    isMass = true;
                }
                else
                {
                    Sites = Sqlser.IdXmlTable("ReSite", "module", site);
                    Infos = Xmldata.XmlTable((module == 3 || module == 4) ? "retail" : "houser", "[id]=" + artid);
                    // house_title becomes title and so on, the names ReInfo uses.
                    foreach (DataColumn col in Infos.Columns)
                        col.ColumnName = col.ColumnName.Substring(col.ColumnName.IndexOf('_') + 1);
                }
                RelClick();
            }
            else
            {
                MessageBox.Show("非发房用户，无法使用发房组件！");
            }
        }

        /// <summary>
        /// Starts the next listing on the current site; a site is left when its listings are done
        /// or its limit (0 = none) is reached. With nothing left the run ends.
        /// </summary>
        private void RelClick()
        {
            while (CurSite < Sites.Rows.Count)
            {
                DataRow site = Sites.Rows[CurSite];
                int limit = Utils.Maths(site["limit"].ToString());
                if (CurInfo < Infos.Rows.Count && (limit <= 0 || Utils.Maths(site["allnum"].ToString()) < limit))
                {
                    // 0 (the queue) and 1 post to the house-sale address, 2-4 to the rent and retail ones.
                    string url = site[new string[] { "uphsadd", "uphsadd", "uphradd", "uprsadd", "uprradd" }[Module]].ToString();
                    try
                    {
                        Curweb = new WebBrowser();
                        Curweb.Visible = false;
                        Curweb.ScriptErrorsSuppressed = true;
                        webtab.Controls.Add(Curweb);
                        Curweb.Navigate(new Uri(url, UriKind.Absolute));
                        times = 0;
                        waits = 0;
                        AddTimer(200, new EventHandler(RelTick)).Start();
                    }
                    catch
                    {
                        RelOver("发布地址错误");
                    }
                    return;
                }
                CurSite++;
                CurInfo = 0;
            }
            if (mass) isMass = false;
        }

        /// <summary>
        /// Waits until the page has stayed complete and unchanged for six ticks, as the search
        /// component does, then fills and submits it; a page still not loaded after 30 seconds
        /// counts as a failed post.
        /// </summary>
        private void RelTick(object sender, EventArgs e)
        {
            waits++;
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy && CurDocument == Curweb.DocumentText)
                times++;
            else
                times = 0;
            if (Curweb.ReadyState == WebBrowserReadyState.Complete)
                CurDocument = Curweb.DocumentText;
            if (times > 5 || waits > 150)
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                ((System.Windows.Forms.Timer)sender).Dispose();
                if (times > 5)
                {
                    try
                    {
                        DataRow info = Infos.Rows[CurInfo];
                        foreach (DataColumn col in Infos.Columns)
                        {
                            foreach (HtmlElement el in Curweb.Document.All.GetElementsByName(col.ColumnName))
                                el.SetAttribute("value", info[col].ToString());
                        }
                        Curweb.Document.Forms[0].InvokeMember("submit");
                        RelOver("已提交");
                    }
                    catch
                    {
                        RelOver("发布失败");
                    }
                }
                else
                {
                    RelOver("网站无法访问");
                }
            }
        }

        /// <summary>
        /// Logs the post in ReText, counts a submitted one in the site's allnum, and goes on.
        /// </summary>
        private void RelOver(string state)
        {
            DataRow site = Sites.Rows[CurSite];
            DataRow info = Infos.Rows[CurInfo];
            if (Curweb != null) Curweb.Dispose();
            if (state == "已提交")
            {
                site["allnum"] = (Utils.Maths(site["allnum"].ToString()) + 1).ToString();
                XmlNode node = Sqlser.DataXml.SelectSingleNode("//ReSite[String[@name='tableid']='" + site["tableid"] + "']/String[@name='allnum']");
                if (node != null) node.InnerText = site["allnum"].ToString();
            }
            string xml = "<String name=\"times\">" + Utils.GetDateTime() + "</String>";
            xml += "<String name=\"domname\">" + Utils.FilterXml(site["domname"].ToString()) + "</String>";
            xml += "<String name=\"state\">" + state + "</String>";
            xml += "<String name=\"thisno\">" + Utils.FilterXml(info["thisno"].ToString()) + "</String>";
            xml += "<String name=\"title\">" + Utils.FilterXml(info["title"].ToString()) + "</String>";
            xml += "<String name=\"username\">" + Utils.FilterXml(Struser.userinfo.username) + "</String>";
            // AddXml saves the whole document, the allnum change above included.
            Sqlser.AddXml("ReText", xml);
            if (!mass) MessageBox.Show(site["domname"] + ":" + state);
            CurInfo++;
            RelClick();
        }

        private Timer AddTimer(int interval, EventHandler MyTick)
        {
            Timer timer1 = new Timer();
            timer1.Interval = interval;
            timer1.Tick += new System.EventHandler(MyTick);
            return timer1;
        }
    }
}
