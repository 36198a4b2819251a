using System;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix;

namespace EvmeLixViewer
{
    /// <summary>
    /// Opens the PDF named on the command line (and its password, if any) in a PDFPageView, with
    /// the page thumbnails on the left and the file attachments on the right.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: EvmeLixViewer.exe file.pdf [password]");
                return 2;
            }
            // The views are joined to the document first; loading it then fills them.
            PDFDocument document = new PDFDocument();
            Form form = new Form { Text = "EvmeLix - " + args[0], Width = 1100, Height = 800 };
            PDFPageView pageView = new PDFPageView { Dock = DockStyle.Fill };
            PDFPageThumbnailView thumbnails = new PDFPageThumbnailView { Dock = DockStyle.Left, Width = 170 };
            PDFFileAttachmentsView attachments = new PDFFileAttachmentsView { Dock = DockStyle.Right, Width = 220 };
            // The list shows the columns it is given; each column's Tag names the attachment property it shows.
            attachments.Columns.Add(new ColumnHeader { Text = "File", Tag = "FileName", Width = 150 });
            attachments.Columns.Add(new ColumnHeader { Text = "Size", Tag = "Size", Width = 60 });
            form.Controls.Add(pageView);
            form.Controls.Add(thumbnails);
            form.Controls.Add(attachments);
            pageView.Document = document;
            thumbnails.Document = document;
            thumbnails.PageView = pageView;
            attachments.Document = document;
            if (args.Length > 1)
            {
                document.Load(args[0], System.Text.Encoding.UTF8.GetBytes(args[1]));
            }
            else
            {
                document.Load(args[0]);
            }
            pageView.PageNumberChanged += delegate { form.Text = "EvmeLix - " + args[0] + " - page " + (pageView.PageNumber + 1) + " of " + document.PageCount; };
            Application.Run(form);
            return 0;
        }
    }
}
