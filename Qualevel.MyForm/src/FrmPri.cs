/*
 * Loads HTML into a browser control and waits for the page to settle before acting on it. The
 * print path then opens a print preview, and the share path shows the text of the page's "isok"
 * element. Each path starts a 200 ms timer whose tick calls WebNav, which counts consecutive
 * readings where the page is complete, idle and unchanged. Both paths share that counter, the
 * snapshot fields and Curweb.
 */
using System;

using System.Windows.Forms;

using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm
{
    public class FrmPri
    {
        private string CurTitle = "";
        private string CurStatus = "";
        private string CurDocument = "";
        private int times = 0;

        private AddControl MyAdd = new AddControl();
        private WebBrowser Curweb;

        public void PubPrint(string NewInfo)
        {
            Curweb = MyAdd.AddWeb("webb", NewInfo, 500, 700, true, true);
            MyAdd.AddTimer(200, PrintTick).Start();
        }

        void PrintTick(object sender, EventArgs e)
        {
            // Acts only once times reaches 6, that is, after six ticks in a row found the page
            // unchanged since the tick before. The timer stops first so that later ticks cannot
            // open the dialog again.
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;

                times = 0;
                Curweb.ShowPrintPreviewDialog();
            }
            else
            {
                WebNav();
            }
        }

        public void PubShar(string NewInfo)
        {
            Curweb = MyAdd.AddWeb("webb", NewInfo, 0, 0, true, true);
            MyAdd.AddTimer(200, SharTick).Start();
        }

        void SharTick(object sender, EventArgs e)
        {
            if (times > 5)
            {
                ((Timer)sender).Stop();
                ((Timer)sender).Enabled = false;

                times = 0;
                // Reads the result of the submitted page from the element with id "isok". If the
                // page has no such element, GetElementById returns null and nothing is shown.
                HtmlElement isok = Curweb.Document.GetElementById("isok");
                if (isok != null) MessageBox.Show(isok.InnerText);
            }
            else
            {
                WebNav();
            }
        }

        private void WebNav()
        {
            if (Curweb.ReadyState == WebBrowserReadyState.Complete && !Curweb.IsBusy)
            {
                // A reading is stable only if the status text, the title and the full document
                // text all match the previous tick's snapshot. Every branch refreshes the
                // snapshot, so the next tick compares against this one.
                if (CurStatus == Curweb.StatusText && CurTitle == Curweb.DocumentTitle && CurDocument == Curweb.DocumentText)
                {
                    times = times + 1; CurStatus = Curweb.StatusText; CurTitle = Curweb.DocumentTitle; CurDocument = Curweb.DocumentText;
                }
                else
                {
                    times = 0; CurStatus = Curweb.StatusText; CurTitle = Curweb.DocumentTitle; CurDocument = Curweb.DocumentText;
                }
            }
            else
            {
                times = 0; CurStatus = Curweb.StatusText; CurTitle = Curweb.DocumentTitle; CurDocument = Curweb.DocumentText;
            }
        }
    }
}
