using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using Xunit;

// Under Mono the test host once crashed in native code while two test classes built barcodes at
// once; the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvmeLix.Tests
{
    public class EvmeLixTests
    {
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        private static PDFDocument Open(string name)
        {
            PDFDocument document = new PDFDocument();
            document.Load(Data(name));
            return document;
        }

        private static byte[] Save(PDFDocument document)
        {
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            return stream.ToArray();
        }

        private static PDFDocument Reload(byte[] data, string password = null)
        {
            PDFDocument document = new PDFDocument();
            if (password == null)
            {
                document.Load(new MemoryStream(data));
            }
            else
            {
                document.Load(new MemoryStream(data), Encoding.ASCII.GetBytes(password));
            }
            return document;
        }

        [Fact]
        public void Load_ReadsPagesOutlineAndInformation()
        {
            PDFDocument document = Open("doc.pdf");
            Assert.Equal(2, document.PageCount);
            Assert.Equal(2, document.Bookmarks.Count);
            Assert.Equal("Chapter One", document.Bookmarks[0].Title);
            Assert.Equal("EvmeLix test", document.DocumentInformation.Title);
            Assert.Contains(document.Pages[0].Annotations, a => a is PDFLinkAnnotation);
        }

        [Fact]
        public void Load_WithPassword_OpensOnlyWithTheRightOne()
        {
            PDFDocument document = new PDFDocument();
            document.Load(Data("locked.pdf"), Encoding.ASCII.GetBytes("secret"));
            Assert.StartsWith("Hello EvmeLix page one", document.Pages[0].ExtractText());
            Assert.Throws<InvalidPasswordException>(() => new PDFDocument().Load(Data("locked.pdf"), Encoding.ASCII.GetBytes("wrong")));
        }

        [Fact]
        public void Text_IsExtractedAndSearched()
        {
            PDFPage page = Open("doc.pdf").Pages[0];
            Assert.Contains("Searchable quick brown fox", page.ExtractText());
            Assert.Single(page.SearchText("brown"));
            // No hit gives no collection.
            Assert.Null(page.SearchText("absent"));
        }

        [Fact]
        public void ConvertToImage_DrawsTheTextAndTheEvaluationNotice()
        {
            Bitmap bitmap = Open("doc.pdf").Pages[0].ConvertToImage(72);
            // An A4 page at 72 dpi is 595 x 842 pixels.
            Assert.Equal(595, bitmap.Width);
            Assert.Equal(842, bitmap.Height);
            // Helvetica 24 pt text from x 72 on the baseline y 700 (142 from the top).
            Assert.True(CountPixels(bitmap, new Rectangle(72, 122, 250, 22), c => c.R < 100 && c.G < 100 && c.B < 100) > 100);
            // Without a licence the evaluation notice is drawn in red at the top left.
            Assert.True(CountPixels(bitmap, new Rectangle(0, 0, 300, 16), c => c.R > 200 && c.G < 80 && c.B < 80) > 50);
        }

        [Fact]
        public void ConvertToImage_PlacesRasterImages()
        {
            // The renderer sample's page: an 8 x 8 RGB inline image drawn upside down (160 x 120 pt at x 56, y 40..160).
            Bitmap bitmap = Open("multicolumntextandimages.pdf").Pages[0].ConvertToImage(72);
            // Its last row (red first) shows at the top, its first row (yellow third) at the bottom.
            Color top = bitmap.GetPixel(66, 639), bottom = bitmap.GetPixel(106, 744);
            Assert.True(top.R > 200 && top.G < 60 && top.B < 60, top.ToString());
            Assert.True(bottom.R > 200 && bottom.G > 200 && bottom.B < 60, bottom.ToString());
            // A 2 x 2 RGB image (red, green / blue, yellow): its padded rows are as long as 32-bit ones.
            bitmap = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 100 100] /Resources << /XObject << /Im1 4 0 R >> >> /Contents 5 0 R >>",
                Stream("/Type /XObject /Subtype /Image /Width 2 /Height 2 /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /ASCIIHexDecode", "FF000000FF000000FFFFFF00>"),
                Stream("", "100 0 0 100 0 0 cm /Im1 Do"))).Pages[0].ConvertToImage(72);
            Func<Color, string> rgb = c => (c.R > 200 ? "R" : "") + (c.G > 200 ? "G" : "") + (c.B > 200 ? "B" : "");
            Assert.Equal(new[] { "R", "G", "B", "RG" }, new[] { bitmap.GetPixel(25, 25), bitmap.GetPixel(75, 25), bitmap.GetPixel(25, 75), bitmap.GetPixel(75, 75) }.Select(rgb));
        }

        [Fact]
        public void ConvertToImage_AppliesTheCalGrayGamma()
        {
            // [/CalGray dict] with gamma 2.2: grey 0.5 gives Y = 0.5^2.2, about sRGB 128 (not 188, as with gamma 1).
            Bitmap bitmap = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 100 100] /Resources << /ColorSpace << /CS0 [/CalGray << /WhitePoint [0.9505 1 1.089] /Gamma 2.2 >>] >> >> /Contents 4 0 R >>",
                Stream("", "/CS0 cs 0.5 sc 0 0 100 100 re f"))).Pages[0].ConvertToImage(72);
            Assert.InRange(bitmap.GetPixel(50, 50).G, 118, 140);
        }

        [Fact]
        public void ConvertToImage_DrawsAFormWhoseOptionalContentListsADirectGroup()
        {
            // The /OCMD's /OCGs array holds a plain group dictionary, not a reference.
            Bitmap bitmap = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 100 100] /Resources << /XObject << /Fm1 4 0 R >> >> /Contents 5 0 R >>",
                Stream("/Type /XObject /Subtype /Form /BBox [0 0 100 100] /OC << /Type /OCMD /OCGs [<< /Type /OCG /Name (L) >>] >>", "1 0 0 rg 0 0 100 100 re f"),
                Stream("", "/Fm1 Do"))).Pages[0].ConvertToImage(72);
            Color color = bitmap.GetPixel(50, 50);
            Assert.True(color.R > 200 && color.G < 60 && color.B < 60, color.ToString());
        }

        [Fact]
        public void ExtractText_ReadsOnAfterAnInlineImageEndedByASpace()
        {
            // Unfiltered image data followed by a single space before EI.
            PDFPage page = Reload(PdfWithText("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>", "BI /W 1 /H 1 /BPC 8 /CS /G ID x EI BT /F1 12 Tf 10 50 Td (After) Tj ET")).Pages[0];
            Assert.Contains("After", page.ExtractText());
        }

        private static int CountPixels(Bitmap bitmap, Rectangle area, Func<Color, bool> test)
        {
            int count = 0;
            for (int y = area.Top; y < area.Bottom; y++)
            {
                for (int x = area.Left; x < area.Right; x++)
                {
                    if (test(bitmap.GetPixel(x, y)))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        // A one-page PDF (300 x 100) whose /F1 is the given font dictionary.
        private static byte[] PdfWithText(string font, string content)
        {
            return Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 100] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                font, Stream("", content));
        }

        // A PDF of the given objects (numbered from 1; the first is the catalog).
        private static byte[] Pdf(params string[] objects)
        {
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.AppendFormat("{0:D10} 00000 n \n", pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            return Encoding.ASCII.GetBytes(pdf.ToString() + xref + "trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
        }

        private static string Stream(string entries, string content)
        {
            return "<< " + entries + " /Length " + content.Length + " >>\nstream\n" + content + "\nendstream";
        }

        [Fact]
        public void Fonts_TakeTheWidthsOfTheirPrograms()
        {
            // Without /Widths or a descriptor, Helvetica's widths come from its substitute's CFF charstrings: r is 333/1000 em.
            Bitmap bitmap = Reload(PdfWithText("<< /Type /Font /Subtype /TrueType /BaseFont /Helvetica >>", "BT /F1 20 Tf 10 60 Td (I) Tj 0 -40 Td (rrrrrrrrrrI) Tj ET")).Pages[0].ConvertToImage(72);
            Func<int, int> rightEdge = top => Enumerable.Range(0, 300).Last(x => CountPixels(bitmap, new Rectangle(x, top, 1, 16), c => c.R < 128) > 0);
            Assert.InRange(rightEdge(64) - rightEdge(24), 65, 68);
            // A TrueType font file's widths come from its hmtx: DejaVu Sans M is 1767 and i 569 of 2048 units.
            GARSALIX.Components.EvmeLix.Graphics.Fonts.TrueTypeFont dejaVu = new GARSALIX.Components.EvmeLix.Graphics.Fonts.TrueTypeFont("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", 10, true);
            Assert.Equal(11.41, dejaVu.MeasureString("Mi"), 2);
        }

        [Fact]
        public void Save_WithoutLicence_StampsEveryPage()
        {
            PDFDocument saved = Reload(Save(Open("doc.pdf")));
            Assert.Contains("Created with EvmeLix evaluation version", saved.Pages[1].ExtractText());
        }

        [Fact]
        public void XfdfFile_ReadsFieldValues()
        {
            XFDFFile xfdf = XFDFFile.FromFile(Data("data.xfdf"));
            Assert.Equal("name", xfdf.Fields[0].Name);
            Assert.Equal("Dora", xfdf.Fields[0].Value);
        }

        [Fact]
        public void XfdfFile_FromStreamLeavesTheStreamOpen()
        {
            MemoryStream stream = new MemoryStream(File.ReadAllBytes(Data("data.xfdf")));
            XFDFFile.FromStream(stream);
            // The caller's stream can be read again.
            stream.Position = 0;
            Assert.Equal("Dora", XFDFFile.FromStream(stream).Fields[0].Value);
        }

        [Fact]
        public void FormField_FilledFromFdfIsSaved()
        {
            PDFDocument document = Open("form.pdf");
            PDFTextBoxField field = Assert.IsType<PDFTextBoxField>(document.Form.Fields[0]);
            Assert.Equal("Alice", field.Text);
            FDFFile fdf = FDFFile.FromFile(Data("data.fdf"));
            Assert.Equal("name", fdf.Fields[0].Name);
            field.Text = fdf.Fields[0].Value;
            // The value is drawn in the font of the field's /DA (Helvetica 12) inside its box
            // (130..400 x 710..735, 107..132 from the top at 72 dpi).
            Assert.True(CountPixels(document.Pages[0].ConvertToImage(72), new Rectangle(130, 107, 270, 25), c => c.R < 100) > 20);
            byte[] data = Save(document);
            // The form has no appearance streams of its own; the one made for the value is saved.
            Assert.Contains("/AP", Encoding.GetEncoding(28591).GetString(data));
            PDFDocument saved = Reload(data);
            Assert.Equal("Bob", ((PDFTextBoxField)saved.Form.Fields[0]).Text);
            Assert.Same(saved.Form.Fields[0].Widgets[0], Assert.Single(saved.Pages[0].Annotations));
            // The page view shows the value too, inside the clip its appearance begins with.
            Assert.True(DarkInView(saved, InView(130, 735, 270, 25))[0] > 20);
        }

        [Fact]
        public void FormFields_CreatedOnAPageAreDrawnAndKeepTheirFont()
        {
            PDFDocument document = Open("doc.pdf");
            PDFCheckBoxField check = new PDFCheckBoxField("check");
            document.Pages[0].Fields.Add(check);
            check.Widgets[0].PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(100, 200, 120, 220);
            // A new check box starts unchecked; it is checked here so that its mark shows.
            check.Checked = true;
            PDFListBoxField list = new PDFListBoxField("list");
            document.Pages[0].Fields.Add(list);
            list.Widgets[0].PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(100, 400, 300, 460);
            list.Items.Add(new PDFListItem("One", "1"));
            list.Items.Add(new PDFListItem("Two", "2"));
            // The check mark is drawn, scaled to the box (622..642 from the top at 72 dpi).
            Assert.True(CountPixels(document.Pages[0].ConvertToImage(72), new Rectangle(100, 622, 20, 20), c => c.R < 100) > 20);
            PDFDocument saved = Reload(Save(document));
            // The list box keeps its font and colour in /DA, so a new selection is drawn with its items.
            ((PDFListBoxField)saved.Form.Fields["list"]).SelectedIndex = 1;
            Assert.True(CountPixels(saved.Pages[0].ConvertToImage(72), new Rectangle(100, 382, 200, 60), c => c.R < 100) > 20);
            // The page view shows the mark of the state /AS names and the list's items.
            int[] dark = DarkInView(saved, InView(100, 220, 20, 20), InView(100, 460, 200, 60));
            Assert.True(dark[0] > 20 && dark[1] > 20, dark[0] + " " + dark[1]);
        }

        [Fact]
        public void ListField_RemovingTheSelectedItemClearsTheSelection()
        {
            PDFDocument document = Open("doc.pdf");
            PDFListBoxField list = new PDFListBoxField("list");
            document.Pages[0].Fields.Add(list);
            list.Items.Add(new PDFListItem("One", "1"));
            list.Items.Add(new PDFListItem("Two", "2"));
            list.SelectedIndex = 1;
            list.Items.RemoveAt(1);
            Assert.Equal(-1, list.SelectedIndex);
            Assert.Null(list.SelectedItem);
        }

        // A page area (left, top, width, height in points) where the page view shows page 0.
        private static Rectangle InView(double left, double top, double width, double height)
        {
            int spacing = System.Windows.Forms.SystemInformation.VerticalScrollBarArrowHeight;
            return new Rectangle(spacing + (int)(left * 96 / 72), spacing + (int)((842 - top) * 96 / 72), (int)(width * 96 / 72), (int)(height * 96 / 72));
        }

        // Dark pixels in each area of the page view, painted until every area has some.
        private static int[] DarkInView(PDFDocument document, params Rectangle[] areas)
        {
            using (PDFPageView view = new PDFPageView { Width = 800, Height = 1200 })
            {
                IntPtr handle = view.Handle;
                view.Document = document;
                Func<Bitmap, int[]> dark = bitmap => areas.Select(area => CountPixels(bitmap, area, c => c.R < 100)).ToArray();
                using (Bitmap bitmap = Painted(view, b => dark(b).Min() > 20))
                {
                    return dark(bitmap);
                }
            }
        }

        // The control as it is painted once done holds or 5 s pass: worker threads draw pages
        // and thumbnails and report to the control's window.
        private static Bitmap Painted(System.Windows.Forms.Control control, Func<Bitmap, bool> done)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            for (int i = 0; i < 100; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                if (done(bitmap))
                {
                    break;
                }
            }
            return bitmap;
        }

        [Fact]
        public void Annotation_AddedToAPageIsSaved()
        {
            PDFDocument document = Open("doc.pdf");
            PDFTextAnnotation note = new PDFTextAnnotation();
            note.Contents = "a note";
            document.Pages[1].Annotations.Add(note);
            PDFDocument saved = Reload(Save(document));
            PDFTextAnnotation read = Assert.IsType<PDFTextAnnotation>(Assert.Single(saved.Pages[1].Annotations));
            Assert.Equal("a note", read.Contents);
        }

        [Fact]
        public void FileAttachment_AddedIsSaved()
        {
            PDFDocument document = Open("doc.pdf");
            document.FileAttachments.Add(new PDFFileAttachment { FileName = "notes.txt", Data = Encoding.ASCII.GetBytes("attached") });
            PDFDocument saved = Reload(Save(document));
            Assert.Equal("notes.txt", Assert.Single(saved.FileAttachments).FileName);
            Assert.Equal("attached", Encoding.ASCII.GetString(saved.FileAttachments[0].Data));
        }

        [Theory]
        [InlineData(EncryptionKeySize.Use128BitKey, true)]
        // Unencrypted metadata needs V4/R4, whose key is 128 bits.
        [InlineData(EncryptionKeySize.Use40BitKey, false)]
        public void Save_WithEncryption_NeedsTheUserPassword(EncryptionKeySize keySize, bool encryptMetadata)
        {
            PDFDocument document = Open("doc.pdf");
            document.SecurityManager = new PDFSecurityManager { UserPassword = "user", OwnerPassword = "owner", KeySize = keySize, EncryptMetadata = encryptMetadata };
            byte[] data = Save(document);
            Assert.Throws<InvalidPasswordException>(() => Reload(data, "other"));
            Assert.StartsWith("Hello EvmeLix page one", Reload(data, "user").Pages[0].ExtractText());
        }

        [Fact]
        public void Save_AgainWithoutEncryption_WritesOneXrefEntryPerObject()
        {
            PDFDocument document = Open("doc.pdf");
            document.SecurityManager = new PDFSecurityManager { UserPassword = "user", OwnerPassword = "owner" };
            Save(document);
            document.SecurityManager = null;
            byte[] data = Save(document);
            Match xref = Regex.Match(Encoding.ASCII.GetString(data), @"xref\n0 (\d+)\n((?:\d{10} \d{5} [fn] \n)*)");
            Assert.Equal(int.Parse(xref.Groups[1].Value), Regex.Matches(xref.Groups[2].Value, "\n").Count);
            Assert.StartsWith("Hello EvmeLix page one", Reload(data).Pages[0].ExtractText());
        }

        [Fact]
        public void Save_WithSignature_SignsTheByteRange()
        {
            PDFDocument document = Open("doc.pdf");
            PDFSignatureField field = new PDFSignatureField("signature");
            document.Pages[0].Fields.Add(field);
            field.Signature = new PDFDigitalSignature { Certificate = new X509Certificate2(Data("test.pfx"), "test"), Reason = "approved" };
            byte[] data = Save(document);
            string text = Encoding.GetEncoding(28591).GetString(data);
            Match range = Regex.Match(text, @"/ByteRange \[0 (\d+) (\d+) (\d+)\]");
            Assert.True(range.Success);
            int length1 = int.Parse(range.Groups[1].Value), start2 = int.Parse(range.Groups[2].Value), length2 = int.Parse(range.Groups[3].Value);
            Assert.Equal(data.Length, start2 + length2);
            byte[] signedBytes = new byte[length1 + length2];
            Array.Copy(data, 0, signedBytes, 0, length1);
            Array.Copy(data, start2, signedBytes, length1, length2);
            // /Contents holds <hex> of the DER signature, padded with zeros.
            Assert.Equal('<', text[length1]);
            byte[] padded = new byte[(start2 - length1 - 2) / 2];
            for (int i = 0; i < padded.Length; i++)
            {
                padded[i] = Convert.ToByte(text.Substring(length1 + 1 + 2 * i, 2), 16);
            }
            int derLength = padded[1] < 0x80 ? padded[1] + 2 : (padded[1] == 0x81 ? padded[2] + 3 : (padded[2] << 8 | padded[3]) + 4);
            byte[] cms = new byte[derLength];
            Array.Copy(padded, cms, derLength);
            // adbe.pkcs7.sha1: the signed content is the SHA-1 digest of the byte range.
            SignedCms signedCms = new SignedCms();
            signedCms.Decode(cms);
            signedCms.CheckSignature(true);
            Assert.Equal(new System.Security.Cryptography.SHA1Managed().ComputeHash(signedBytes), signedCms.ContentInfo.Content);
            Assert.Equal("CN=EvmeLix Test", signedCms.Certificates[0].Subject);
        }

        [Fact]
        public void BarcodeAnnotation_IsDrawnAndSaved()
        {
            PDFDocument document = Open("doc.pdf");
            PDFBarcodeAnnotation annotation = new PDFBarcodeAnnotation();
            document.Pages[1].Annotations.Add(annotation);
            annotation.Barcode = new PDFQRBarcode { Data = "hello", XDimension = 4 };
            annotation.PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(100, 400, 184, 484);
            // At 72 dpi the 84-point symbol covers x 100-184 and y 358-442 from the top.
            Bitmap bitmap = document.Pages[1].ConvertToImage(72);
            int dark = CountPixels(bitmap, new Rectangle(100, 358, 84, 84), c => c.R < 100);
            Assert.InRange(dark, 84 * 84 / 4, 84 * 84 * 3 / 4);
            Assert.IsType<PDFBarcodeAnnotation>(Assert.Single(Reload(Save(document)).Pages[1].Annotations));
        }

        [Fact]
        public void QRBarcode_EncodesItsData()
        {
            PDFQRBarcode small = new PDFQRBarcode { Data = "hello" };
            PDFQRBarcode large = new PDFQRBarcode { Data = new string('x', 100) };
            // Version 1 is 21 modules wide; 100 bytes at level L need version 5 (37 modules).
            Assert.Equal(21, (int)Math.Round(small.Width / small.XDimension));
            Assert.Equal(37, (int)Math.Round(large.Width / large.XDimension));
        }

        [Fact]
        public void Barcodes_AreReadBack()
        {
            PDFDocument document = Open("doc.pdf");
            PDFBarcodeAnnotation annotation = new PDFBarcodeAnnotation(), ean = new PDFBarcodeAnnotation();
            document.Pages[1].Annotations.Add(annotation);
            document.Pages[1].Annotations.Add(ean);
            annotation.Barcode = new PDFDataMatrixBarcode { Data = "EvmeLix 2026", XDimension = 6 };
            annotation.PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(100, 400, 300, 600);
            // EAN-13 with its guard bars and a two-digit add-on, below the Data Matrix symbol.
            PDFEAN13Barcode code = new PDFEAN13Barcode("590123412345") { XDimension = 3, Supplement = "12", SupplementYDimension = 32 };
            ean.Barcode = code;
            ean.PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(50, 100, 50 + code.Width, 100 + code.Height);
            Bitmap page = document.Pages[1].ConvertToImage(72);
            Bitmap symbol = page.Clone(new Rectangle(60, 202, 300, 300), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            ZXing.Result result = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.DATA_MATRIX } } }.Decode(symbol);
            Assert.Equal("EvmeLix 2026", result?.Text);
            result = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.EAN_13 } } }.Decode(page.Clone(new Rectangle(0, 600, 595, 242), page.PixelFormat));
            Assert.Equal("5901234123457", result?.Text);
            Assert.Equal("12", result.ResultMetadata[ZXing.ResultMetadataType.UPC_EAN_EXTENSION]);
        }

        [Fact]
        public void Code128Barcode_OfOneCharacterIsReadBack()
        {
            PDFDocument document = Open("doc.pdf");
            PDFBarcodeAnnotation annotation = new PDFBarcodeAnnotation();
            document.Pages[1].Annotations.Add(annotation);
            // One character takes the short path, which must still store its check symbol.
            PDFCode128Barcode code = new PDFCode128Barcode("A") { XDimension = 3 };
            annotation.Barcode = code;
            annotation.PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(50, 100, 50 + code.Width, 100 + code.Height);
            Bitmap page = document.Pages[1].ConvertToImage(72);
            ZXing.Result result = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.CODE_128 } } }.Decode(page.Clone(new Rectangle(0, 600, 595, 242), page.PixelFormat));
            Assert.Equal("A", result?.Text);
        }

        [Fact]
        public void Render_DrawsThePageOnAGraphics()
        {
            // Printing draws each page this way on the printer's Graphics.
            PDFDocument document = Open("doc.pdf");
            using (Bitmap bitmap = new Bitmap(595, 842))
            {
                // At 72 dpi a point is a pixel.
                bitmap.SetResolution(72f, 72f);
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.PageUnit = GraphicsUnit.Pixel;
                    document.Pages[1].Render(graphics, 0, 0);
                }
                // Times 20 pt text on the baseline y 700 of the second page.
                Assert.True(CountPixels(bitmap, new Rectangle(72, 125, 200, 20), c => c.R < 100) > 0);
            }
        }

        [Fact]
        public void Print_SendsEveryPageToThePrinter()
        {
            string output = Path.Combine(Path.GetTempPath(), "EvmeLix.Tests.print.ps");
            PDFDocument document = Open("doc.pdf");
            PrinterSettings printer = new PrinterSettings { PrintToFile = true, PrintFileName = output };
            document.Print(new GARSALIX.Components.EvmeLix.Printing.PDFPrintSettings(printer) { PaperSize = new PaperSize("A4", 827, 1169) });
            string[] lines = File.ReadAllLines(output);
            File.Delete(output);
            Assert.Equal(2, lines.Count(line => line.StartsWith("%%Page:")));
        }

        [Fact]
        public void PageView_ShowsZoomsAndNavigates()
        {
            PDFDocument document = new PDFDocument();
            using (PDFPageView view = new PDFPageView { Width = 600, Height = 500 })
            using (PDFPageThumbnailView thumbnails = new PDFPageThumbnailView { Width = 150, Height = 500 })
            {
                int pageChanges = 0, zoomChanges = 0;
                view.PageNumberChanged += delegate { pageChanges++; };
                view.ZoomChanged += delegate { zoomChanges++; };
                // Views joined to a document show what it loads.
                view.Document = document;
                thumbnails.Document = document;
                document.Load(Data("doc.pdf"));
                Assert.Same(view, Assert.Single(document.PDFPageViews));
                Size atHundred = view.AutoScrollMinSize;
                Assert.True(atHundred.Height > 2 * 842 * 96 / 72);
                Assert.True(thumbnails.AutoScrollMinSize.Height > 2 * 80);
                view.Zoom = 200;
                Assert.Equal(1, zoomChanges);
                // The pages double; the spacing between them does not.
                Assert.InRange(view.AutoScrollMinSize.Height, 2 * atHundred.Height - 100, 2 * atHundred.Height - 1);
                view.PageNumber = 1;
                Assert.Equal(1, view.PageNumber);
                Assert.Equal(1, pageChanges);
                // Out-of-range page numbers stop at the last page.
                view.PageNumber = 5;
                Assert.Equal(1, view.PageNumber);
            }
        }

        // The mouse as a user drives it, on a view whose page 0 has its top left corner at
        // (spacing, spacing) at 96 dpi and 100% zoom.
        private sealed class MouseView : PDFPageView
        {
            internal Point ToScreen(double x, double y, int page = 0)
            {
                int spacing = System.Windows.Forms.SystemInformation.VerticalScrollBarArrowHeight;
                return new Point(spacing + (int)(x * 96 / 72), spacing + page * (1123 + spacing) + (int)((842 - y) * 96 / 72));
            }

            internal void Drag(Point from, Point to)
            {
                this.OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, from.X, from.Y, 0));
                this.OnMouseMove(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 0, to.X, to.Y, 0));
                this.OnMouseUp(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, to.X, to.Y, 0));
            }

            // The page point under a client point, as PageClick reports it.
            internal PDFPoint PointAt(Point location)
            {
                PDFPoint point = null;
                EventHandler<PageClickEventArgs> handler = (sender, e) => point = e.PDFPoint;
                this.PageClick += handler;
                this.OnMouseClick(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, location.X, location.Y, 0));
                this.PageClick -= handler;
                return point;
            }
        }

        [Fact]
        public void PageView_SelectsTextAndDrawsAnnotationsWithTheMouse()
        {
            PDFDocument document = Open("doc.pdf");
            using (MouseView view = new MouseView { Width = 800, Height = 1200 })
            {
                view.Document = document;
                string selected = null;
                view.AfterTextSelect += delegate { selected = view.TextSelection.Text; };
                view.WorkMode = UserInteractiveWorkMode.TextSelect;
                // Across "Searchable quick brown fox" (Helvetica 24 pt on the baseline y 650).
                view.Drag(view.ToScreen(75, 657), view.ToScreen(330, 657));
                Assert.Contains("quick brown", selected);
                view.WorkMode = UserInteractiveWorkMode.AddRectangleAnnotation;
                view.Drag(view.ToScreen(100, 300), view.ToScreen(200, 200));
                PDFRectangleAnnotation rectangle = Assert.IsType<PDFRectangleAnnotation>(document.Pages[0].Annotations[1]);
                // Within a pixel (0.75 pt) of the drag's corners.
                Assert.InRange(rectangle.PDFRectangle.LLX, 99, 101);
                Assert.InRange(rectangle.PDFRectangle.URY, 299, 301);
                Assert.InRange(rectangle.PDFRectangle.URX, 199, 201);
            }
        }

        [Fact]
        public void PageView_AddsFieldsZoomsAndPansWithTheMouse()
        {
            PDFDocument document = Open("doc.pdf");
            using (MouseView view = new MouseView { Width = 800, Height = 1200 })
            {
                view.Document = document;
                PDFField before = null, after = null;
                view.BeforeFieldAdd += (sender, e) => before = e.Field;
                view.AfterFieldAdd += (sender, e) => after = e.Field;
                view.WorkMode = UserInteractiveWorkMode.AddTextBoxField;
                view.Drag(view.ToScreen(100, 300), view.ToScreen(200, 250));
                PDFTextBoxField field = Assert.IsType<PDFTextBoxField>(Assert.Single(document.Form.Fields));
                Assert.Same(field, before);
                Assert.Same(field, after);
                Assert.Same(field.Widgets[0], document.Pages[0].Annotations[1]);
                Assert.InRange(field.Widgets[0].PDFRectangle.LLX, 99, 101);
                Assert.InRange(field.Widgets[0].PDFRectangle.URY, 299, 301);
                // A pan drag 100 pixels up scrolls the view 100 pixels down.
                view.WorkMode = UserInteractiveWorkMode.PanAndScan;
                view.Drag(new Point(400, 600), new Point(400, 500));
                Assert.Equal(-100, view.AutoScrollPosition.Y);
                // A zoom click takes the next step and keeps the clicked page point under the mouse.
                Point location = new Point(300, 400);
                PDFPoint clicked = view.PointAt(location);
                view.WorkMode = UserInteractiveWorkMode.ZoomIn;
                view.Drag(location, location);
                Assert.Equal(125, view.Zoom);
                Assert.InRange(view.PointAt(location).X, clicked.X - 1, clicked.X + 1);
                Assert.InRange(view.PointAt(location).Y, clicked.Y - 1, clicked.Y + 1);
                view.WorkMode = UserInteractiveWorkMode.ZoomOut;
                view.Drag(location, location);
                Assert.Equal(100, view.Zoom);
                // A marquee 200 x 100 pt fills the 800 pixel wide view: 800 * 72 / (200 * 96) is 300%.
                view.WorkMode = UserInteractiveWorkMode.ZoomMarquee;
                view.Drag(new Point(100, 300), new Point(100 + 200 * 96 / 72, 300 + 100 * 96 / 72));
                Assert.InRange(view.Zoom, 295, 305);
            }
        }

        [Fact]
        public void PageView_MovesAndResizesAnnotationsWithTheMouse()
        {
            PDFDocument document = Open("doc.pdf");
            document.Pages[0].Annotations.Add(new PDFRectangleAnnotation { PDFRectangle = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(100, 200, 200, 300) });
            using (MouseView view = new MouseView { Width = 800, Height = 1200 })
            {
                view.Document = document;
                int moves = 0, resizes = 0;
                view.AfterAnnotationMove += delegate { moves++; };
                view.AfterAnnotationResize += delegate { resizes++; };
                view.WorkMode = UserInteractiveWorkMode.EditAnnotations;
                PDFAnnotation rectangle = document.Pages[0].Annotations[1];
                // A drag from inside moves it 30 pt right and down.
                view.Drag(view.ToScreen(150, 250), view.ToScreen(180, 220));
                Assert.Equal(1, moves);
                Assert.InRange(rectangle.PDFRectangle.LLX, 129, 131);
                Assert.InRange(rectangle.PDFRectangle.URY, 269, 271);
                // A drag from the bottom right handle (130..230 x 170..270 now) widens and lowers it.
                view.Drag(view.ToScreen(227, 173), view.ToScreen(257, 143));
                Assert.Equal(1, resizes);
                Assert.InRange(rectangle.PDFRectangle.LLX, 129, 131);
                Assert.InRange(rectangle.PDFRectangle.URX, 259, 261);
                Assert.InRange(rectangle.PDFRectangle.LLY, 139, 141);
                Assert.InRange(rectangle.PDFRectangle.URY, 269, 271);
            }
        }

        [Fact]
        public void ThumbnailView_DrawsThePages()
        {
            using (PDFPageThumbnailView thumbnails = new PDFPageThumbnailView { Width = 150, Height = 300 })
            {
                IntPtr handle = thumbnails.Handle;
                PDFDocument document = new PDFDocument();
                thumbnails.Document = document;
                document.Load(Data("doc.pdf"));
                // The first page's text, inside the first thumbnail (80 pixels high, 5 from the top, centred).
                Rectangle text = new Rectangle(50, 10, 20, 30);
                using (Bitmap bitmap = Painted(thumbnails, b => CountPixels(b, text, c => c.R < 220) > 5))
                {
                    Assert.True(CountPixels(bitmap, text, c => c.R < 220) > 5);
                }
            }
        }

        // A left click as a user makes it, on the rows the control has painted.
        private static void Click(System.Windows.Forms.Control control, int x, int y)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            }
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void BookmarksAndAnnotationsViews_ShowTheirRowsAndTakeClicks()
        {
            PDFDocument document = Open("doc.pdf");
            using (PDFPageView view = new PDFPageView { Width = 600, Height = 500 })
            using (PDFBookmarksView bookmarks = new PDFBookmarksView { Width = 200, Height = 200, PageView = view })
            using (PDFAnnotationsView annotations = new PDFAnnotationsView { Width = 200, Height = 200 })
            {
                view.Document = document;
                bookmarks.Document = document;
                annotations.Document = document;
                PDFBookmark bookmark = null;
                PDFAnnotation annotation = null;
                bookmarks.BookmarkClick += (sender, e) => bookmark = e.Bookmark;
                annotations.AnnotationClick += (sender, e) => annotation = e.Annotation;
                // Rows are 16 pixels high: the second bookmark ("Chapter Two", to page 2) and, under
                // "Page 1", its link.
                Click(bookmarks, 40, 24);
                Click(annotations, 40, 24);
                Assert.Same(document.Bookmarks[1], bookmark);
                Assert.Equal(1, view.PageNumber);
                Assert.IsType<PDFLinkAnnotation>(annotation);
            }
        }

        [Fact]
        public void Save_WithAes256_OpensWithEitherPassword()
        {
            PDFDocument document = Open("doc.pdf");
            document.SecurityManager = new PDFSecurityManager { UserPassword = "user", OwnerPassword = "owner", EncryptionAlgorithm = EncryptionAlgorithm.Aes, KeySize = EncryptionKeySize.Use256BitKey };
            byte[] data = Save(document);
            Assert.Contains("/AESV3", Encoding.GetEncoding(28591).GetString(data));
            Assert.StartsWith("Hello EvmeLix page one", Reload(data, "user").Pages[0].ExtractText());
            Assert.StartsWith("Hello EvmeLix page one", Reload(data, "owner").Pages[0].ExtractText());
            Assert.Throws<InvalidPasswordException>(() => Reload(data, "other"));
        }

        [Fact]
        public void ConvertToImage_HighlightsTheSearchHitItself()
        {
            PDFPage page = Open("doc.pdf").Pages[0];
            Bitmap bitmap = page.ConvertToImage(72, page.SearchText("brown"), Color.FromArgb(0, 255, 0));
            // "Searchable quick brown fox", Helvetica 24 pt from x 72 on the baseline y 650 (192 from the top):
            // "brown" stands at x 262..330, "Searchable" at x 72..190.
            Func<Rectangle, int> green = area => CountPixels(bitmap, area, c => c.G > 200 && c.R < 100);
            Assert.True(green(new Rectangle(262, 172, 68, 20)) > 500);
            Assert.Equal(0, green(new Rectangle(72, 172, 118, 20)));
        }

        [Fact]
        public void SymbolAndZapfDingbatsText_IsDrawn()
        {
            foreach (string font in new[] { "Symbol", "ZapfDingbats" })
            {
                // "abc" is alpha beta chi in Symbol and three flowers in ZapfDingbats.
                Bitmap bitmap = Reload(PdfWithText("<< /Type /Font /Subtype /Type1 /BaseFont /" + font + " >>", "BT /F1 40 Tf 20 40 Td (abc) Tj ET")).Pages[0].ConvertToImage(72);
                Assert.True(CountPixels(bitmap, new Rectangle(20, 20, 150, 45), c => c.R < 100) > 200, font);
            }
        }

        [Fact]
        public void PageView_DrawsATextSelectionOnItsOwnPageOnly()
        {
            using (MouseView view = new MouseView { Width = 800, Height = 2400 })
            {
                IntPtr handle = view.Handle;
                view.Document = Open("doc.pdf");
                view.WorkMode = UserInteractiveWorkMode.TextSelect;
                view.Drag(view.ToScreen(75, 657), view.ToScreen(330, 657));
                // The selection greys the words on page 1; on page 2 the same place is blank.
                Point words = view.ToScreen(100, 670), blank = view.ToScreen(100, 670, 1), text = view.ToScreen(72, 720, 1);
                Func<Color, bool> grey = c => c.R > 120 && c.R < 200 && c.G == c.R;
                using (Bitmap bitmap = Painted(view, b => CountPixels(b, new Rectangle(text, new Size(200, 30)), c => c.R < 100) > 20))
                {
                    Assert.True(CountPixels(bitmap, new Rectangle(words, new Size(100, 20)), grey) > 500);
                    Assert.Equal(0, CountPixels(bitmap, new Rectangle(blank, new Size(100, 20)), grey));
                }
            }
        }

        [Fact]
        public void ShiftJisText_IsExtracted()
        {
            // A font with a Shift-JIS CMap decodes its codes through code page 932: 82A0 82A2 is hiragana A, I.
            PDFDocument document = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 100] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type0 /BaseFont /MS-Mincho /Encoding /90ms-RKSJ-H /DescendantFonts [6 0 R] >>",
                Stream("", "BT /F1 24 Tf 10 40 Td <82A082A2> Tj ET"),
                "<< /Type /Font /Subtype /CIDFontType2 /BaseFont /MS-Mincho /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 2 >> >>"));
            Assert.Equal("\u3042\u3044", document.Pages[0].ExtractText().Trim());
        }

        [Fact]
        public void CodespaceOnlyToUnicode_KeepsTwoByteText()
        {
            // A ToUnicode map with no entries leaves Identity-H codes as they are: 0041 0042 0143 is A, B, N acute.
            PDFDocument document = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 100] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type0 /BaseFont /Arial /Encoding /Identity-H /DescendantFonts [6 0 R] /ToUnicode 7 0 R >>",
                Stream("", "BT /F1 24 Tf 10 40 Td <004100420143> Tj ET"),
                "<< /Type /Font /Subtype /CIDFontType2 /BaseFont /Arial /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> >>",
                Stream("", "1 begincodespacerange <0000> <FFFF> endcodespacerange")));
            Assert.Equal("AB\u0143", document.Pages[0].ExtractText().Trim());
        }

        [Fact]
        public void CalculatorTintTransform_TakesAtanInDegrees()
        {
            // atan of -1 over 0 is 270 degrees, so the grey is 270 / 360 = 0.75.
            Bitmap bitmap = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 100 100] /Resources << /ColorSpace << /CS0 [/Separation /Spot /DeviceRGB 4 0 R] >> >> /Contents 5 0 R >>",
                Stream("/FunctionType 4 /Domain [0 1] /Range [0 1 0 1 0 1]", "{ -1 exch atan 360 div dup dup }"),
                Stream("", "/CS0 cs 0 scn 0 0 100 100 re f"))).Pages[0].ConvertToImage(72);
            Assert.InRange(bitmap.GetPixel(50, 50).R, 185, 197);
        }

        [Fact]
        public void SampledTintTransform_TakesTheMiddleSample()
        {
            // Three RGB samples blue, green, red with the default /Encode [0 2]: tint 0.5 is the green one, as it is.
            Bitmap bitmap = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 100 100] /Resources << /ColorSpace << /CS0 [/Separation /Spot /DeviceRGB 4 0 R] >> >> /Contents 5 0 R >>",
                Stream("/FunctionType 0 /Domain [0 1] /Range [0 1 0 1 0 1] /Size [3] /BitsPerSample 8 /Filter /ASCIIHexDecode", "0000FF00FF00FF0000>"),
                Stream("", "/CS0 cs 0.5 scn 0 0 100 100 re f"))).Pages[0].ConvertToImage(72);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), bitmap.GetPixel(50, 50).ToArgb());
        }

        [Fact]
        public void CheckBox_LoadedAndToggled_SavesWholeAppearances()
        {
            // A check box with its own appearances: a ZapfDingbats check for Yes, a framed box for Off.
            byte[] pdf = Pdf("<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [4 0 R] >> >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Annots [4 0 R] >>",
                "<< /Type /Annot /Subtype /Widget /FT /Btn /T (agree) /Rect [50 50 70 70] /P 3 0 R /V /Off /AS /Off /MK << /BC [0 0 0] >> /DA (/ZaDb 0 Tf 0 g) /AP << /N << /Yes 5 0 R /Off 6 0 R >> >> >>",
                Stream("/Type /XObject /Subtype /Form /BBox [0 0 20 20] /Resources << /Font << /ZaDb 7 0 R >> >>", "q 0 g BT /ZaDb 16 Tf 3 4 Td (4) Tj ET Q"),
                Stream("/Type /XObject /Subtype /Form /BBox [0 0 20 20]", "0 G 1 w 0.5 0.5 19 19 re S"),
                "<< /Type /Font /Subtype /Type1 /BaseFont /ZapfDingbats >>");
            PDFDocument document = Reload(pdf);
            PDFCheckBoxField field = Assert.IsType<PDFCheckBoxField>(document.Form.Fields[0]);
            field.Checked = true;
            field.Checked = false;
            // The box (50..70 x 130..150 from the top at 72 dpi) keeps its frame once saved and reloaded.
            Bitmap bitmap = Reload(Save(document)).Pages[0].ConvertToImage(72);
            Assert.True(CountPixels(bitmap, new Rectangle(48, 128, 24, 24), c => c.R < 100) > 40);
        }

        [Fact]
        public void FreeTextAnnotation_TakesItsFontFromADefaultAppearanceWithLineBreaks()
        {
            // /DA may separate its operators by line breaks, as whitespace in any content.
            PDFDocument document = Reload(Pdf("<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Annots [4 0 R] >>",
                "<< /Type /Annot /Subtype /FreeText /Rect [50 50 150 100] /Contents (note) /DA (/Helv 20 Tf\n0 g) >>"));
            PDFFreeTextAnnotation note = Assert.IsType<PDFFreeTextAnnotation>(Assert.Single(document.Pages[0].Annotations));
            Assert.Equal(20, note.Font.Size);
        }
    }
}
