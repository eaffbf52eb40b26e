/*
 * Builds a right-click menu for one property listing, attaches it to a control, and carries out
 * whichever action the user picks for that listing. LoadMenustrip stores the listing id as the
 * strip's Name, and every handler reads it back from ms.Name, so that call must come before any
 * click. Utils.Module selects the listing kind: 1 and 2 are house sale and rent, and 3 and 4 are
 * retail sale and rent, as the page paths in domstr and PrintStr show. Clicks on top-level items
 * all go to ItemClick, which picks the action by the item's Text, while site subitems go to
 * Relfrm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.RelHou;
namespace Qualevel.MyForm
{
    /// <summary>
    /// One instance serves one listing; its menu strip is assigned to a single control by
    /// LoadMenustrip.
    /// </summary>
    public class ConMenu
    {
        /// <summary>
        /// Shared by every ConMenu, and read only when LoadMenustrip builds the site submenu. It
        /// must already hold rows with "module" and "domname" columns by then. Rows added later
        /// appear only in menus built afterwards. It starts as the ReSite sites of the user's
        /// data.db, which login has loaded before any list row is built; release refills it when
        /// a site is ticked or unticked.
        /// </summary>
        public static DataTable Sitetable = Sqlser.XmlTable("ReSite", 1, Sqlser.ReadXmlNumber("ReSite"));
        /// <summary>
        /// Holds the items for one listing; its Name is the listing id that domstr, PrintStr and
        /// the click handlers use.
        /// </summary>
        private ContextMenuStrip ms = new ContextMenuStrip();

        public ConMenu()
        { }

        /// <summary>
        /// Appends the action items in a fixed order and sets the control's ContextMenuStrip. The
        /// Text strings here are the keys ItemClick matches on, so changing one here needs the same
        /// change there. The site submenu and 加入发房库 are added only when Utils.Module is 1.
        /// </summary>
        public void LoadMenustrip(Control Control, String name)
        {
            ms.Name = name;
            ms.Items.Add(AddItem("", "打开前台", ItemClick));
            ms.Items.Add(AddItem("", "直接打印", ItemClick));
            ms.Items.Add(AddItem("", "快速写跟进", ItemClick));
            if (Utils.Module == 1)
            {
                ms.Items.Add(RelTool("发送到网站"));
                ms.Items.Add(AddItem("", "加入发房库", ItemClick));
            }
            ms.Items.Add(AddItem("", "加入聚房库", ItemClick));
            ms.Items.Add(AddItem("", "加入收藏夹", ItemClick));
            Control.ContextMenuStrip = ms;
        }

        /// <summary>
        /// The parent item has no Click handler of its own; its dropdown holds one entry per
        /// Sitetable row, each routed to Relfrm.
        /// </summary>
        private ToolStripMenuItem RelTool(string text)
        {
            ToolStripMenuItem relT = new ToolStripMenuItem();
            relT.Text = text;
            relT.DropDownItems.AddRange(this.AddTsItem(1, new EventHandler(this.Relfrm)));
            return relT;
        }

        /// <summary>
        /// Builds one item per Sitetable row in row order, using the row's module as the item Name
        /// and domname as its Text. An empty table yields an empty array and so an empty dropdown.
        /// </summary>
        private ToolStripItem[] AddTsItem(int Types, EventHandler MyClicked)
        {
            ToolStripItem[] getitems = new ToolStripItem[0];
            int i = 0;
            // The array is sized from the row count read here, so the loop fills every slot
            // exactly once.
            getitems = new ToolStripItem[Sitetable.Rows.Count];
            foreach (DataRow dr in Sitetable.Rows)
            {
                getitems[i] = AddItem(dr["module"].ToString(), dr["domname"].ToString(), MyClicked);
                i++;

            }

            return getitems;
        }

        /// <summary>
        /// Each item is fixed at 152 by 21 pixels; AutoSize is turned off so those sizes are kept
        /// rather than recomputed from the text.
        /// </summary>
        private ToolStripMenuItem AddItem(string name, string text, EventHandler MyClicked)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Width = 152;
            item.Height = 21;
            item.Name = name;
            item.Text = text;
            item.AutoSize = false;
            item.Margin = new Padding(0, 0, 0, 0);
            item.Padding = new Padding(0, 0, 0, 0);
            item.TextAlign = ContentAlignment.MiddleCenter;
            // The click goes to the given handler with the item as sender, which lets handlers
            // read the item's Text or Name.
            item.Click += new EventHandler(MyClicked.Invoke);
            return item;
        }

        /// <summary>
        /// The clicked subitem's Name carries the site's module value from Sitetable, and it is
        /// passed to allset.Setload together with the current module and the listing id.
        /// </summary>
        private void Relfrm(Object sender, EventArgs e)
        {
            allset Form = new allset();
            Form.Setload(((ToolStripMenuItem)sender).Name, Utils.Module, Utils.Maths(ms.Name));
        }

        private void Smsfrm(Object sender, EventArgs e)
        {
            MessageBox.Show("短信接口错误！");
        }

        private void ItemClick(Object sender, EventArgs e)
        {
            // Dispatch is by exact Text match; an item whose Text matches no branch does nothing.
            if (((ToolStripMenuItem)sender).Text == "打开前台")
            {
                // Opening and printing both need the user to have a website (Utils.isdomain),
                // because each goes to a page on Struser.Config.domain.
                if (Utils.isdomain == true)
                {
                    Process.Start(domstr());
                }
                else
                {
                    MessageBox.Show("非网站用户，无法直接打开前台！");
                }
            }
            else if (((ToolStripMenuItem)sender).Text == "直接打印")
            {
                if (Utils.isdomain == true)
                {
                    FrmPri frm = new FrmPri();
                    frm.PubPrint(PrintStr());
                }
                else
                {
                    MessageBox.Show("非网站用户，无法直接导出打印！");
                }
            }
            else if (((ToolStripMenuItem)sender).Text == "快速写跟进")
            {
                TanChu frm = new TanChu();
                // Retail modules 3 and 4 pass 1 as the first argument; house modules and any other
                // value pass 0.
                if (Utils.Module == 3 || Utils.Module == 4)
                {
                    frm.opencomm(1, Utils.Maths(ms.Name));
                }
                else
                {
                    frm.opencomm(0, Utils.Maths(ms.Name));
                }
            }
            else if (((ToolStripMenuItem)sender).Text == "加入收藏夹")
            {
                string infos = "";
                // House modules read the houser table and all others read the retail table. Either
                // way the favourite text is the listing number, a comma, the Strtext.secname
                // result, then a summary: rooms, halls and decor for houses, or the commer field
                // for retail.
                if (Utils.Module == 1 || Utils.Module == 2)
                {
                    DataTable tables = Xmldata.XmlTable("houser", "[id]=" + Utils.Maths(ms.Name));
                    if (tables.Rows.Count > 0)
                    {

                        DataRowView dr = tables.DefaultView[0];
                        infos = dr["house_thisno"].ToString() + "," +
                          Strtext.secname(dr["house_scid"].ToString()) +
                           dr["house_spartroom"].ToString() + "室" + dr["house_sparthall"].ToString() + "厅" + dr["house_decor"].ToString() + "";
                    }
                }
                else
                {
                    DataTable tables = Xmldata.XmlTable("retail", "[id]=" + Utils.Maths(ms.Name));
                    if (tables.Rows.Count > 0)
                    {

                        DataRowView dr = tables.DefaultView[0];
                        infos = dr["retail_thisno"].ToString() + "," +
                          Strtext.secname(dr["retail_scid"].ToString()) +
                           dr["retail_commer"].ToString();
                    }
                }
                // Runs even when no row matched, in which case infos stays empty.
                DbInsert.Insertfavori(infos, Utils.Module, Utils.Maths(ms.Name), Utils.myid);
            }
            else if (((ToolStripMenuItem)sender).Text == "加入聚房库")
            {
                // Sharing hands over the listing's web page, and only for a purchased sharing
                // service (Utils.issharin).
                if (Utils.issharin == true)
                {
                    FrmPri frm = new FrmPri();
                    // PubShar receives the same public page URL that 打开前台 opens.
                    frm.PubShar(domstr());
                }
                else
                {
                    MessageBox.Show("非聚房用户，无法加入聚房库！");
                }
            }
            else if (((ToolStripMenuItem)sender).Text == "加入发房库")
            {
                // Skips the whole build when ReInfo already has a row whose tableid equals this
                // listing id, so a second click adds no duplicate.
                if (!Sqlser.InXml("ReInfo", "tableid", ms.Name))
                {
                    DataTable tables = Xmldata.XmlTable("houser", "[id]=" + Utils.Maths(ms.Name));
                    if (tables.Rows.Count > 0)
                    {
                        string rentprice = "10";
                        DataRowView dr = tables.DefaultView[0];
                        // A per-square-metre price is turned into a total by multiplying by area
                        // and dividing by 10000. For example, price 12000 and area 85 give
                        // 1,020,000 / 10000 = 102. Otherwise the price is taken as stored.
                        if (dr["house_pricetype"].ToString() == "元/㎡")
                        {

                            rentprice = Utils.newstr(Convert.ToString(Utils.Maths(dr["house_price"].ToString()) * Utils.Maths(dr["house_area"].ToString()) / 10000));
                        }
                        else
                        {
                            rentprice = Utils.newstr(dr["house_price"].ToString());
                        }

                        // Each field is a String element named after its target column; the
                        // elements are concatenated into one fragment that Sqlser.AddXml stores as
                        // a ReInfo entry.
                        String infos = "<String name=\"tableid\">" + dr["id"].ToString() + "</String>";
                        infos += "<String name=\"title\">" + Utils.FilterXml(dr["house_title"].ToString()) + "</String>";
                        infos += "<String name=\"thisno\">" + Utils.FilterXml(dr["house_thisno"].ToString()) + "</String>";
                        infos += "<String name=\"spartroom\">" + Utils.FilterXml(dr["house_spartroom"].ToString()) + "</String>";

                        infos += "<String name=\"sparthall\">" + Utils.FilterXml(dr["house_sparthall"].ToString()) + "</String>";
                        infos += "<String name=\"bath\">" + Utils.FilterXml(dr["house_bath"].ToString()) + "</String>";
                        infos += "<String name=\"decor\">" + Utils.FilterXml(dr["house_decor"].ToString()) + "</String>";
                        infos += "<String name=\"section\">" + Utils.FilterXml(Strtext.secname(dr["house_scid"].ToString())) + "</String>";
                        // film is the Strtext.filmname result followed by the section name,
                        // filtered as one string.
                        infos += "<String name=\"film\">" + Utils.FilterXml(Strtext.filmname(Utils.Maths(dr["house_fiid"].ToString())) + Strtext.secname(dr["house_scid"].ToString())) + "</String>";
                        infos += "<String name=\"floor\">" + Utils.FilterXml(dr["house_floor"].ToString()) + "</String>";
                        infos += "<String name=\"allfloor\">" + Utils.FilterXml(dr["house_allfloor"].ToString()) + "</String>";
                        infos += "<String name=\"price\">" + rentprice + "</String>";
                        infos += "<String name=\"area\">" + Utils.newstr(dr["house_area"].ToString()) + "</String>";
                        // time is the current year from Utils.GetDateTime minus house_addate read
                        // as a number.
                        infos += "<String name=\"time\">" + (DateTime.Parse(Utils.GetDateTime()).Year - Utils.Maths(dr["house_addate"].ToString())) + "</String>";
                        // The detail text goes through Utils.Encrypt before storage; the other
                        // text fields go through Utils.FilterXml.
                        infos += "<String name=\"detail\">" + Utils.Encrypt(dr["house_detail"].ToString()) + "</String>";
                        // Contact name and phone come from the logged-in user's Struser.userinfo,
                        // not from the listing.
                        infos += "<String name=\"myname\">" + Utils.FilterXml(Struser.userinfo.myname) + "</String>";
                        infos += "<String name=\"tel\">" + Utils.FilterXml(Struser.userinfo.tel) + "</String>";
                        infos += "<String name=\"pronat\">" + Utils.FilterXml(dr["house_pronat"].ToString()) + "</String>";
                        infos += "<String name=\"protype\">" + Utils.FilterXml(dr["house_protype"].ToString()) + "</String>";
                        infos += "<String name=\"toward\">" + Utils.FilterXml(dr["house_toward"].ToString()) + "</String>";
                        infos += "<String name=\"times\">" + Utils.GetDateTime() + "</String>";
                        Sqlser.AddXml("ReInfo", infos);
                    }
                }

            }
        }

        /// <summary>
        /// Builds the listing's public page URL from the domain, a section path chosen by module,
        /// and the listing id. Modules outside 1 to 4 get the bare domain, with no scheme or page.
        /// </summary>
        private string domstr()
        {
            if (Utils.Module == 1)
            {
                return "http://" + Struser.Config.domain + "/House/sale-" + ms.Name + ".html";
            }
            else if (Utils.Module == 2)
            {
                return "http://" + Struser.Config.domain + "/House/rent-" + ms.Name + ".html";
            }
            else if (Utils.Module == 3)
            {
                return "http://" + Struser.Config.domain + "/Retail/sale-" + ms.Name + ".html";
            }
            else if (Utils.Module == 4)
            {
                return "http://" + Struser.Config.domain + "/Retail/rent-" + ms.Name + ".html";
            }
            else
            {
                return Struser.Config.domain;
            }
        }

        /// <summary>
        /// Follows the same pattern as domstr but points at the print page (saleprint or
        /// rentprint), which FrmPri.PubPrint receives.
        /// </summary>
        private string PrintStr()
        {
            if (Utils.Module == 1)
            {
                return "http://" + Struser.Config.domain + "/House/saleprint-" + ms.Name + ".html";
            }
            else if (Utils.Module == 2)
            {
                return "http://" + Struser.Config.domain + "/House/rentprint-" + ms.Name + ".html";
            }
            else if (Utils.Module == 3)
            {
                return "http://" + Struser.Config.domain + "/Retail/saleprint-" + ms.Name + ".html";
            }
            else if (Utils.Module == 4)
            {
                return "http://" + Struser.Config.domain + "/Retail/rentprint-" + ms.Name + ".html";
            }
            else
            {
                return Struser.Config.domain;
            }
        }
    }
}
