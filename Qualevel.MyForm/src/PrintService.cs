/*
 * Prints one stream, as text or as an image, through a PrintDocument whose PrintPage handler is
 * wired once in the constructor. StartPrint stores the stream and its kind in fields, shows a
 * print dialog and prints only if the user confirms with OK. The handler reads those fields, so
 * they must be set before Print runs.
 */
using System.Drawing.Printing;
using System.IO;
using Qualevel.Data;
using System.Drawing;
using System.Windows.Forms;



namespace Qualevel.MyForm
{
    public class PrintService
    {
        private Stream streamToPrint;
        private string streamType;
        PrintDocument docToPrint = new PrintDocument();
        public PrintService()
        {
            docToPrint.PrintPage += new PrintPageEventHandler(docToPrint_PrintPage);
        }

        public void StartPrint(Stream streamToPrint, string streamType)
        {
            this.streamToPrint = streamToPrint;
            this.streamType = streamType;
            PrintDialog printDialog = new PrintDialog();
            printDialog.AllowSomePages = true;
            printDialog.ShowHelp = true;
            printDialog.Document = docToPrint;
            DialogResult result = printDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                docToPrint.Print();
            }
        }

        private void docToPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Only "txt" and "image" draw anything; any other streamType gives a blank page.
            switch (streamType)
            {
                case "txt":
                    {
                        string streamString = null;
                        Font printFont = new Font("Arial", 35, FontStyle.Regular);
                        // Reads the stream from its current position to the end and draws it at
                        // the top-left of the margin box.
                        StreamReader streamReader = new StreamReader(streamToPrint);
                        streamString = streamReader.ReadToEnd();
                        e.Graphics.DrawString(streamString, printFont, Brushes.Black, e.MarginBounds.X, e.MarginBounds.Y);
                        break;
                    }
                case "image":
                    {
                    Image streamImage;
                    streamImage = Image.FromStream(streamToPrint);

                    int x = e.MarginBounds.X;
                    int y = e.MarginBounds.Y;
                    int width = streamImage.Width;
                    int height = streamImage.Height;

                    // Fits the image into the margin box, up or down, keeping its aspect ratio by
                    // pinning the side with the larger ratio. For example, a 2000×1000 image in a
                    // 600×800 box gives 3.33 > 1.25, so the width becomes 600 and the height
                    // 1000*600/2000 = 300, with integer division truncating.
                    if ((float)width / e.MarginBounds.Width > (float)height / e.MarginBounds.Height)
                    {
                        width = e.MarginBounds.Width;
                        height = (streamImage.Height * e.MarginBounds.Width) / streamImage.Width;
                    }
                    else
                    {
                        height = e.MarginBounds.Height;
                        width = (streamImage.Width * e.MarginBounds.Height) / streamImage.Height;
                    }

                    Rectangle destRect = new Rectangle(x, y, width, height);
                    e.Graphics.DrawImage(streamImage, destRect, 0, 0,
                        streamImage.Width,
                        streamImage.Height,
                        GraphicsUnit.Pixel);
                    break;
                }
            }
        }
    }
}
