using System;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;

namespace PDF4NET.Example
{
    // Usage: mono PDF4NET.Example.exe [output.pdf]
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "example.pdf";
            const string password = "secret";

            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 16);
            PDFBrush black = new PDFBrush(new PDFRgbColor(0, 0, 0));
            page.Canvas.DrawString("Hello from the PDF library", font, black, 50, 50);
            page.Canvas.DrawRectangle(new PDFPen(new PDFRgbColor(0, 0, 255), 2), 50, 80, 200, 60);

            // A 2x2 image: red, green, blue and white pixels, as a BMP built in memory.
            page.Canvas.DrawImage(new PDFBmpImage(new MemoryStream(Bmp2x2())), 300, 80, 60, 60);

            PDFCode128Barcode barcode = new PDFCode128Barcode("PDF4NET-12");
            page.Canvas.DrawBarcode(barcode, 50, 160);

            PDFTextBoxField field = new PDFTextBoxField("name");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(50, 260, 200, 20);
            page.Fields.Add(field);
            field.Text = "Jane Doe";

            PDFAesSecurityHandler security = new PDFAesSecurityHandler();
            security.UserPassword = password;
            security.OwnerPassword = "owner";
            using (FileStream output = File.Create(path))
            {
                document.Save(output, security);
            }
            Console.WriteLine("Saved " + path + " (AES, user password '" + password + "').");

            using (FileStream input = File.OpenRead(path))
            {
                PDFFixedDocument reopened = new PDFFixedDocument(input, password);
                Console.WriteLine("Pages: " + reopened.Pages.Count);
                PDFContentExtractor extractor = new PDFContentExtractor(reopened.Pages[0]);
                Console.WriteLine("Text: " + extractor.ExtractText().Trim());
                Console.WriteLine("Images: " + extractor.ExtractImages(false).Count);
                PDFTextBoxField name = reopened.Form.Fields["name"] as PDFTextBoxField;
                Console.WriteLine("Field 'name': " + (name == null ? "(missing)" : name.Text));
            }
            return 0;
        }

        private static byte[] Bmp2x2()
        {
            byte[] pixels = { 0, 0, 255, 0, 255, 0, 0, 0, 255, 0, 0, 255, 255, 255, 0, 0 }; // BGR rows of 2 pixels, padded to 8 bytes
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + pixels.Length); w.Write(0); w.Write(54);
            w.Write(40); w.Write(2); w.Write(2); w.Write((short)1); w.Write((short)24); w.Write(0); w.Write(pixels.Length);
            w.Write(2835); w.Write(2835); w.Write(0); w.Write(0);
            w.Write(pixels);
            return ms.ToArray();
        }
    }
}
