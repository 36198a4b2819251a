using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Transforms;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Redaction;
using Xunit;

// Under Mono the test host crashed now and then in native code while several test classes loaded
// and compiled code at once; the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDF4NET.Tests
{
    public class DocumentTests
    {
        private static readonly PDFBrush Black = new PDFBrush(new PDFRgbColor(0, 0, 0));

        private static PDFFixedDocument OneLine(string text)
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            page.Canvas.DrawString(text, new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), Black, 50, 50);
            return document;
        }

        private static PDFFixedDocument Reopen(PDFFixedDocument document, PDFSecurityHandler security, string password)
        {
            MemoryStream ms = new MemoryStream();
            document.Save(ms, security);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray()), password);
        }

        private static string Text(PDFPage page)
        {
            return new PDFContentExtractor(page).ExtractText().Trim();
        }

        [Fact]
        public void Utf8StringIsReadWithoutItsByteOrderMark()
        {
            // /Lang is the UTF-8 text "en-US" after the mark EF BB BF.
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf("", "/Lang <EFBBBF656E2D5553> ")));

            Assert.Equal("en-US", document.Language);
        }

        [Fact]
        public void CreateSaveAndReopenKeepsPagesAndText()
        {
            PDFFixedDocument document = OneLine("First page");
            document.Pages.Add().Canvas.DrawString("Second page", new PDFStandardFont(PDFStandardFontFace.TimesRoman, 10), Black, 20, 20);

            PDFFixedDocument reopened = Reopen(document, null, null);

            Assert.Equal(2, reopened.Pages.Count);
            Assert.Equal("First page", Text(reopened.Pages[0]));
            Assert.Equal("Second page", Text(reopened.Pages[1]));
        }

        [Fact]
        public void DocumentDatesAreGregorianUnderAThaiCulture()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            MemoryStream ms = new MemoryStream();
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
                PDFFixedDocument document = OneLine("Dated");
                document.DocumentInformation = new PDFDocumentInformation();
                document.DocumentInformation.CreationDate = new DateTime(2020, 1, 2, 3, 4, 5);
                document.Save(ms);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            PDFFixedDocument reopened = new PDFFixedDocument(new MemoryStream(ms.ToArray()));

            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), reopened.DocumentInformation.CreationDate);
        }

        [Fact]
        public void DocumentDateZoneMayGiveHoursOnly()
        {
            PDFDocumentInformation information = new PDFDocumentInformation();
            information.CosDictionary[PDFNames.CreationDate] = new PDFCosString("D:20200102030405+02'");
            information.CosDictionary[PDFNames.ModDate] = new PDFCosString("D:20200102030405+03'");

            Assert.Equal(new DateTimeOffset(2020, 1, 2, 3, 4, 5, TimeSpan.FromHours(2)).LocalDateTime, information.CreationDate);
            Assert.Equal(TimeSpan.FromHours(1), information.CreationDate - information.ModifyDate);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void EncryptedDocumentOpensOnlyWithItsPassword(bool aes)
        {
            PDFStandardSecurityHandler security = aes ? new PDFAesSecurityHandler() : new PDFRc4SecurityHandler();
            security.UserPassword = "user";
            security.OwnerPassword = "owner";
            MemoryStream ms = new MemoryStream();
            OneLine("Secret text").Save(ms, security);
            byte[] bytes = ms.ToArray();

            Assert.DoesNotContain("Secret text", System.Text.Encoding.ASCII.GetString(bytes));
            Assert.Equal("Secret text", Text(new PDFFixedDocument(new MemoryStream(bytes), "user").Pages[0]));
            Assert.Equal("Secret text", Text(new PDFFixedDocument(new MemoryStream(bytes), "owner").Pages[0]));
            Assert.ThrowsAny<Exception>(() => new PDFFixedDocument(new MemoryStream(bytes), "wrong"));
        }

        [Fact]
        public void SavingAgainWithoutSecurityWritesAPlainFile()
        {
            PDFFixedDocument document = OneLine("Plain again");
            PDFAesSecurityHandler security = new PDFAesSecurityHandler();
            security.UserPassword = "user";
            document.Save(new MemoryStream(), security);

            Assert.Equal("Plain again", Text(Reopen(document, null, null).Pages[0]));
        }

        [Fact]
        public void Aes256OpensWithDigitEndedPasswordsAndWritesSpecPerms()
        {
            PDFAesSecurityHandler security = new PDFAesSecurityHandler();
            security.KeySize = 256;
            security.UserPassword = "kiwi7";
            security.OwnerPassword = "7kiwi";
            MemoryStream ms = new MemoryStream();
            OneLine("Secret text").Save(ms, security);
            byte[] bytes = ms.ToArray();

            Assert.Equal("Secret text", Text(new PDFFixedDocument(new MemoryStream(bytes), "kiwi7").Pages[0]));
            Assert.Equal("Secret text", Text(new PDFFixedDocument(new MemoryStream(bytes), "7kiwi").Pages[0]));

            // Revision 5: the file key is UE decrypted (AES-256 CBC, zero IV) with SHA-256(password, key salt of U).
            PDFFile file = new PDFFile(new MemoryStream(bytes), "kiwi7");
            PDFCosDictionary encrypt = null;
            for (uint i = 1; encrypt == null || encrypt["/Perms"] == null; i++)
                encrypt = file.GetCosObjectByNumber(i) as PDFCosDictionary;
            Func<string, byte[]> entry = name => ((PDFCosString)encrypt[name]).BinaryValue;
            byte[] salted = System.Text.Encoding.ASCII.GetBytes("kiwi7").Concat(entry("/U").Skip(40).Take(8)).ToArray();
            Aes aes = Aes.Create();
            aes.Padding = PaddingMode.None;
            byte[] fileKey = aes.CreateDecryptor(SHA256.Create().ComputeHash(salted), new byte[16]).TransformFinalBlock(entry("/UE"), 0, 32);
            aes.Mode = CipherMode.ECB;
            byte[] perms = aes.CreateDecryptor(fileKey, new byte[16]).TransformFinalBlock(entry("/Perms"), 0, 16);

            Assert.Equal((int)((PDFCosNumber)encrypt["/P"]).Value, BitConverter.ToInt32(perms, 0));
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, (byte)'T', (byte)'a', (byte)'d', (byte)'b' }, perms.Skip(4).Take(8));
        }

        [Fact]
        public void AppendFileMergesPages()
        {
            MemoryStream second = new MemoryStream();
            OneLine("Appended").Save(second);
            PDFFixedDocument document = OneLine("Original");
            document.AppendFile(new MemoryStream(second.ToArray()));

            PDFFixedDocument reopened = Reopen(document, null, null);

            Assert.Equal(2, reopened.Pages.Count);
            Assert.Equal("Appended", Text(reopened.Pages[1]));
        }

        [Fact]
        public void MergerKeepsDocumentInformationSetBeforeTheFirstFile()
        {
            MemoryStream input = new MemoryStream();
            OneLine("Merged").Save(input);
            GARSALIX.Components.PDF4NET.Utilities.PDFMerger merger = new GARSALIX.Components.PDF4NET.Utilities.PDFMerger();
            merger.DocumentInformation = new PDFDocumentInformation();
            merger.DocumentInformation.Title = "Merged title";
            merger.AppendFile(new MemoryStream(input.ToArray()));
            MemoryStream output = new MemoryStream();
            merger.Save(output);

            PDFFixedDocument reopened = new PDFFixedDocument(new MemoryStream(output.ToArray()));
            Assert.Equal("Merged title", reopened.DocumentInformation.Title);
        }

        [Fact]
        public void TextOfSeveralLinesKeepsEveryLine()
        {
            PDFFixedDocument document = OneLine("First line");
            document.Pages[0].Canvas.DrawString("Second line", new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), Black, 50, 100);

            string[] lines = Text(Reopen(document, null, null).Pages[0]).Split(new[] { "\r\n" }, StringSplitOptions.None);

            Assert.Equal(new[] { "First line", "Second line" }, lines);
        }

        [Fact]
        public void TopAlignedTextIsDrawnInsideItsRectangle()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFCanvas canvas = document.Pages.Add().Canvas;
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 12);
            canvas.DrawString("Rectangle", font, Black, new PDFDisplayRectangle(50, 50, 200, 40));
            PDFStringLayoutOptions layout = new PDFStringLayoutOptions();
            layout.X = 50; layout.Y = 100; layout.Width = 200; layout.Height = 40;
            canvas.DrawString("Options", new PDFStringAppearanceOptions(font, null, Black), layout);
            canvas.DrawTextBox("Box", font, null, Black, 50, 150, 200, 40);

            PDFTextRunCollection runs = new PDFContentExtractor(Reopen(document, null, null).Pages[0]).ExtractTextRuns();

            Assert.Equal(3, runs.Count);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(new[] { "Rectangle", "Options", "Box" }[i], runs[i].Text);
                // The first line hangs from the rectangle's top edge.
                Assert.InRange(runs[i].DisplayBounds.Top, 50 * i + 49.9, 50 * i + 52);
            }
        }

        [Fact]
        public void ForcedWrapNarrowerThanOneCharacterKeepsTheText()
        {
            // A 1-point line is narrower than any Helvetica 12 character: each goes on a line alone.
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 12);

            var lines = GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextEngine.WrapString("WM", font, 1, true);

            Assert.Equal(new[] { "W", "M" }, lines.Select(l => l.Text).ToArray());
        }

        [Fact]
        public void FlowTableTextLiesInsideItsCell()
        {
            PDFFlowDocument flow = new PDFFlowDocument();
            PDFFlowTableContent table = new PDFFlowTableContent(2);
            table.Rows.AddRowWithCells("Apple", "3");
            flow.AddContent(table);
            MemoryStream ms = new MemoryStream();
            flow.Save(ms);

            PDFVisualObjectCollection objects = new PDFContentExtractor(new PDFFixedDocument(new MemoryStream(ms.ToArray())).Pages[0]).ExtractVisualObjects(false);

            int texts = 0;
            foreach (PDFVisualObject o in objects)
            {
                if (!(o is PDFTextVisualObject)) continue;
                texts++;
                // Single-line cells clip their text to the cell.
                PDFDisplayRectangle text = o.DisplayBounds, cell = o.GraphicsState.ClippingPath.DisplayBounds;
                Assert.InRange(text.Top, cell.Top, cell.Top + cell.Height - text.Height);
            }
            Assert.Equal(2, texts);
        }

        [Fact]
        public void TextSearchFindsTheWord()
        {
            PDFFixedDocument document = Reopen(OneLine("The quick brown fox"), null, null);

            PDFTextSearchResultCollection results = new PDFContentExtractor(document.Pages[0]).SearchText("brown");

            Assert.Single(results);
            Assert.Equal("brown", results[0].Text);
        }

        [Fact]
        public void SearchHitInsideALineReadsItsFont()
        {
            PDFFixedDocument document = Reopen(OneLine("The quick brown fox"), null, null);

            PDFTextSearchResultCollection results = new PDFContentExtractor(document.Pages[0]).SearchText("brown");

            // The hit is a part of the drawn run; Helvetica is not embedded.
            Assert.Null(results[0].TextRuns[0].GetEmbeddedFontData());
        }

        [Fact]
        public void ShortScriptAfterALongOneReadsBack()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            PDFJavaScriptBlock block = new PDFJavaScriptBlock("app.alert('A script longer than thirty-two bytes');");
            block.Name = "start";
            document.JavaScriptBlocks.Add(block);
            block.SourceCode = "app.alert(1);";

            PDFFixedDocument reopened = Reopen(document, null, null);

            Assert.Equal("app.alert(1);", reopened.JavaScriptBlocks[0].SourceCode);
        }

        [Fact]
        public void UnnamedScriptKeepsItsKeyWhenSorted()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            PDFJavaScriptBlock block = new PDFJavaScriptBlock("app.alert(1);");
            block.Name = "start";
            document.JavaScriptBlocks.Add(block);
            document.JavaScriptBlocks.Add("app.alert(2);");

            PDFFixedDocument reopened = Reopen(document, null, null);

            Assert.Equal(2, reopened.JavaScriptBlocks.Count);
            Assert.DoesNotContain(reopened.JavaScriptBlocks, b => b.Name == "");
        }

        [Fact]
        public void ShapesAndImagesAreDrawn()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            page.Canvas.DrawRectangle(new PDFPen(new PDFRgbColor(0, 0, 255), 2), 50, 80, 200, 60);
            page.Canvas.DrawImage(new PDFBmpImage(new MemoryStream(TestImages.Bmp2x2())), 300, 80, 60, 60);

            PDFFixedDocument reopened = Reopen(document, null, null);
            PDFVisualObjectCollection objects = new PDFContentExtractor(reopened.Pages[0]).ExtractVisualObjects(true);

            Assert.Contains(objects, o => o is PDFPathVisualObject);
            PDFVisualImage image = Assert.Single(new PDFContentExtractor(reopened.Pages[0]).ExtractImages(true));
            Assert.Equal(2, image.Width);
            Assert.Equal(2, image.Height);
        }

        [Fact]
        public void BarcodesDrawTheirBars()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            page.Canvas.DrawBarcode(new PDFCode128Barcode("PDF4NET-12"), 50, 50);
            PDFQrBarcode qr = new PDFQrBarcode();
            qr.Data = "https://example.org/";
            page.Canvas.DrawBarcode(qr, 50, 200);

            PDFFixedDocument reopened = Reopen(document, null, null);
            PDFVisualObjectCollection objects = new PDFContentExtractor(reopened.Pages[0]).ExtractVisualObjects(false);

            Assert.Contains("PDF4NET-12", Text(reopened.Pages[0]));
            Assert.True(objects.Count > 20);
        }

        [Fact]
        public void UnderlinedTextDrawnWithOnlyAPenGetsItsLines()
        {
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 12);
            font.Underline = true;
            PDFStringAppearanceOptions appearance = new PDFStringAppearanceOptions(font, new PDFPen(new PDFRgbColor(255, 0, 0), 0.5), null);
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFStringLayoutOptions atPoint = new PDFStringLayoutOptions();
            atPoint.X = 50;
            atPoint.Y = 50;
            page.Canvas.DrawString("At a point", appearance, atPoint);
            PDFStringLayoutOptions inBox = new PDFStringLayoutOptions();
            inBox.X = 50;
            inBox.Y = 100;
            inBox.Width = 200;
            page.Canvas.DrawString("In a box", appearance, inBox);

            PDFPage read = Reopen(document, null, null).Pages[0];
            Assert.Equal(2, new PDFContentExtractor(read).ExtractVisualObjects(false).Count(o => o is PDFPathVisualObject && ((PDFPathVisualObject)o).Pen != null));
        }

        [Fact]
        public void Code128CDataWithTheFnc1MarkerIsDrawn()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawBarcode(new PDFCode128CBarcode("\u00F0" + "0101234567890128"), 50, 50);

            Assert.True(new PDFContentExtractor(Reopen(document, null, null).Pages[0]).ExtractVisualObjects(false).Count > 20);
        }

        [Fact]
        public void MsiPlesseyCheckValueTenIsDrawn()
        {
            // 6 * 2 = 12 leaves 1 modulo 11, so the check value is 10.
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawBarcode(new PDFMsiPlesseyBarcode("6"), 50, 50);

            Assert.True(new PDFContentExtractor(Reopen(document, null, null).Pages[0]).ExtractVisualObjects(false).Count > 10);
        }

        [Fact]
        public void FormFieldIsFilledAndExported()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFTextBoxField field = new PDFTextBoxField("name");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(50, 50, 200, 20);
            page.Fields.Add(field);
            field.Text = "Jane Doe";

            PDFFixedDocument reopened = Reopen(document, null, null);
            PDFTextBoxField read = Assert.IsType<PDFTextBoxField>(reopened.Form.Fields["name"]);
            Assert.Equal("Jane Doe", read.Text);

            MemoryStream fdf = new MemoryStream();
            reopened.Form.ExportData(fdf, PDFFormDataFormat.FDF, "form.pdf");
            Assert.Contains("Jane Doe", System.Text.Encoding.ASCII.GetString(fdf.ToArray()));
        }

        private static PDFFixedDocument TextFields(params string[] names)
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            for (int i = 0; i < names.Length; i++)
            {
                PDFTextBoxField field = new PDFTextBoxField(names[i]);
                field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(50, 50 + 30 * i, 200, 20);
                page.Fields.Add(field);
            }
            return document;
        }

        [Fact]
        public void XmlFormDataOfSpacedFieldNamesIsExportedAndImportedBack()
        {
            PDFFixedDocument source = TextFields("city", "First Name");
            ((PDFTextBoxField)source.Form.Fields["city"]).Text = "Lisbon";
            ((PDFTextBoxField)source.Form.Fields["First Name"]).Text = "Jane";
            MemoryStream xml = new MemoryStream();
            source.Form.ExportData(xml, PDFFormDataFormat.XML, "form.pdf");

            PDFFixedDocument target = TextFields("city", "First Name");
            target.Form.ImportData(new MemoryStream(xml.ToArray()), PDFFormDataFormat.XML);
            Assert.Equal("Lisbon", ((PDFTextBoxField)target.Form.Fields["city"]).Text);
            Assert.Equal("Jane", ((PDFTextBoxField)target.Form.Fields["First Name"]).Text);
        }

        [Fact]
        public void FdfClearFlagsClearOnlyTheFlagsTheyName()
        {
            PDFFixedDocument document = TextFields("city");
            PDFTextBoxField field = (PDFTextBoxField)document.Form.Fields["city"];
            field.ReadOnly = true;
            string fdf = "%FDF-1.2\n1 0 obj\n<< /FDF << /Fields [ << /T (city) /V (Lisbon) /ClrFf 1 >> ] >> >>\nendobj\n" +
                "trailer\n<< /Root 1 0 R >>\n%%EOF\n";
            document.Form.ImportData(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(fdf)), PDFFormDataFormat.FDF);

            Assert.Equal("Lisbon", field.Text);
            Assert.False(field.ReadOnly);
            Assert.False(field.Required);
            Assert.False(field.Multiline);
        }

        [Fact]
        public void RadioGroupKeepsItsValueAndSelectsOneButton()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFRadioButtonField field = new PDFRadioButtonField("size");
            page.Fields.Add(field);
            foreach (string value in new[] { "small", "large" })
            {
                PDFRadioButtonWidget widget = new PDFRadioButtonWidget();
                widget.ExportValue = value;
                widget.DisplayRectangle = new PDFDisplayRectangle(50, value == "small" ? 50 : 80, 20, 20);
                field.Widgets.Add(widget);
                page.Annotations.Add(widget);
            }
            field.Value = "large";

            PDFRadioButtonField read = Assert.IsType<PDFRadioButtonField>(Reopen(document, null, null).Form.Fields["size"]);
            Assert.Equal("large", read.Value);
            read.SelectedIndex = 0;
            Assert.True(((PDFRadioButtonWidget)read.Widgets[0]).Checked);
            Assert.False(((PDFRadioButtonWidget)read.Widgets[1]).Checked);
        }

        [Fact]
        public void GrayTransformReplacesRgbColours()
        {
            PDFFixedDocument document = OneRedSquare();
            PDFPage page = document.Pages[0];

            new PDFPageTransformer(page).ApplyTransform(new PDFConvertToGrayTransform());
            PDFFixedDocument reopened = Reopen(document, null, null);

            Assert.Equal(PDFColorSpaceType.Gray, FilledPath(reopened.Pages[0]).Brush.Color.ColorSpace.Type);
            Assert.Equal(PDFColorSpaceType.Rgb, FilledPath(Reopen(OneRedSquare(), null, null).Pages[0]).Brush.Color.ColorSpace.Type);
        }

        [Fact]
        public void CmykTransformReplacesRgbColours()
        {
            PDFFixedDocument document = OneRedSquare();
            new PDFPageTransformer(document.Pages[0]).ApplyTransform(new PDFConvertToCmykTransform());

            PDFColor color = FilledPath(Reopen(document, null, null).Pages[0]).Brush.Color;

            Assert.Equal(new PDFCmykColor(0, 1, 1, 0), color);
        }

        [Fact]
        public void RgbTransformReplacesGrayColours()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawRectangle(new PDFBrush(new PDFGrayColor(0)), 10, 10, 100, 100);
            new PDFPageTransformer(document.Pages[0]).ApplyTransform(new PDFConvertToRgbTransform());

            PDFColor color = FilledPath(Reopen(document, null, null).Pages[0]).Brush.Color;

            Assert.Equal(new PDFRgbColor(0, 0, 0), color);
        }

        [Fact]
        public void RgbTransformAcceptsOneRestoreMoreThanSaves()
        {
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf("q Q Q /DeviceGray cs 0.5 sc 10 10 100 100 re f")));
            new PDFPageTransformer(document.Pages[0]).ApplyTransform(new PDFConvertToRgbTransform());

            PDFColor color = FilledPath(Reopen(document, null, null).Pages[0]).Brush.Color;

            Assert.Equal(PDFColorSpaceType.Rgb, color.ColorSpace.Type);
        }

        private static PDFFixedDocument OneRedSquare()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawRectangle(new PDFBrush(new PDFRgbColor(255, 0, 0)), 10, 10, 100, 100);
            return document;
        }

        private static PDFPathVisualObject FilledPath(PDFPage page)
        {
            PDFVisualObjectCollection objects = new PDFContentExtractor(page).ExtractVisualObjects(false);
            return Assert.Single(objects, o => o is PDFPathVisualObject && ((PDFPathVisualObject)o).Brush != null) as PDFPathVisualObject;
        }
    }

    public class ContentTests
    {
        private static readonly PDFBrush Black = new PDFBrush(new PDFRgbColor(0, 0, 0));

        private static PDFFixedDocument Reopen(PDFFixedDocument document)
        {
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray()));
        }

        [Fact]
        public void WinAnsiTextKeepsItsCharacters()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawString("Café – 20 €", new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), Black, 50, 50);

            Assert.Equal("Café – 20 €", new PDFContentExtractor(Reopen(document).Pages[0]).ExtractText().Trim());
        }

        [Fact]
        public void AnnotationAndOutlineSurviveSaving()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage first = document.Pages.Add();
            PDFPage second = document.Pages.Add();
            PDFTextAnnotation note = new PDFTextAnnotation();
            note.Author = "Tester";
            note.Location = new PDFPoint(50, 50);
            first.Annotations.Add(note);
            PDFPageDirectDestination destination = new PDFPageDirectDestination();
            destination.Page = second;
            PDFGoToAction action = new PDFGoToAction();
            action.Destination = destination;
            PDFOutlineItem item = new PDFOutlineItem();
            item.Title = "Second page";
            item.Action = action;
            document.Outline.Add(item);

            PDFFixedDocument reopened = Reopen(document);

            PDFTextAnnotation read = Assert.IsType<PDFTextAnnotation>(Assert.Single(reopened.Pages[0].Annotations));
            Assert.Equal("Tester", read.Author);
            PDFOutlineItem outline = Assert.Single(reopened.Outline);
            Assert.Equal("Second page", outline.Title);
            PDFGoToAction goTo = Assert.IsType<PDFGoToAction>(outline.Action);
            Assert.Same(reopened.Pages[1], ((PDFPageDirectDestination)goTo.Destination).Page);
        }

        [Fact]
        public void FieldNamesOfNewFormActionsAreSaved()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            PDFSubmitFormAction action = new PDFSubmitFormAction();
            action.Fields = new System.Collections.Generic.List<string> { "name", "city" };
            PDFOutlineItem item = new PDFOutlineItem();
            item.Title = "Send";
            item.Action = action;
            document.Outline.Add(item);
            PDFResetFormAction reset = new PDFResetFormAction();
            reset.Fields = new System.Collections.Generic.List<string> { "city" };
            document.Outline.Add(new PDFOutlineItem { Title = "Reset", Action = reset });

            PDFOutlineItemCollection outline = Reopen(document).Outline;
            Assert.Equal(new[] { "name", "city" }, Assert.IsType<PDFSubmitFormAction>(outline[0].Action).Fields);
            Assert.Equal(new[] { "city" }, Assert.IsType<PDFResetFormAction>(outline[1].Action).Fields);
        }

        [Fact]
        public void LoadedInkStrokeWithAnOddNumberCountTakesANewColor()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFInkAnnotation ink = new PDFInkAnnotation();
            document.Pages.Add().Annotations.Add(ink);
            ink.Points = new[] { new[] { new PDFPoint(50, 50), new PDFPoint(100, 80) } };
            PDFInkAnnotation read = Assert.IsType<PDFInkAnnotation>(Assert.Single(Reopen(document).Pages[0].Annotations));
            ((PDFCosArray)((PDFCosArray)read.CosDictionary["/InkList"])[0]).Add(new PDFCosNumber(120));

            read.InkColor = new PDFRgbColor(0, 0, 255);

            Assert.NotNull(read.CosDictionary["/AP"]);
        }

        [Fact]
        public void StampAndRedactionAnnotationsKeepTheirRectangle()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFRubberStampAnnotation stamp = new PDFRubberStampAnnotation();
            page.Annotations.Add(stamp);
            stamp.DisplayRectangle = new PDFDisplayRectangle(50, 50, 200, 60);
            PDFRedactionAnnotation redaction = new PDFRedactionAnnotation();
            page.Annotations.Add(redaction);
            redaction.DisplayRectangle = new PDFDisplayRectangle(50, 200, 100, 40);

            PDFFixedDocument reopened = Reopen(document);
            Assert.Equal(200, Assert.IsType<PDFRubberStampAnnotation>(reopened.Pages[0].Annotations[0]).DisplayRectangle.Width, 3);
            Assert.Equal(40, Assert.IsType<PDFRedactionAnnotation>(reopened.Pages[0].Annotations[1]).DisplayRectangle.Height, 3);
        }

        [Fact]
        public void CloudAnnotationsDrawBumpsInsideTheirRectangleAndReload()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFCloudSquareAnnotation square = new PDFCloudSquareAnnotation();
            page.Annotations.Add(square);
            square.DisplayRectangle = new PDFDisplayRectangle(100, 100, 200, 100);
            PDFAnnotationBorder border = new PDFAnnotationBorder();
            border.Width = 2;
            border.Style = PDFAnnotationBorderStyle.Dashed;
            square.Border = border;
            PDFCloudPolygonAnnotation polygon = new PDFCloudPolygonAnnotation();
            page.Annotations.Add(polygon);
            polygon.Points = new PDFPoint[] { new PDFPoint(100, 400), new PDFPoint(300, 400), new PDFPoint(200, 550) };
            polygon.LineWidth = 1;

            PDFFixedDocument reopened = Reopen(document);
            PDFCloudSquareAnnotation readSquare = Assert.IsType<PDFCloudSquareAnnotation>(reopened.Pages[0].Annotations[0]);
            Assert.IsType<PDFCloudPolygonAnnotation>(reopened.Pages[0].Annotations[1]);
            Assert.Equal(PDFAnnotationBorderStyle.Dashed, readSquare.Border.Style);
            readSquare.Flatten();

            // The flattened appearance is the one stroked path on the page (the others are clipping rectangles).
            PDFPathVisualObject cloud = (PDFPathVisualObject)Assert.Single(new PDFContentExtractor(reopened.Pages[0]).ExtractVisualObjects(false), o => o is PDFPathVisualObject && ((PDFPathVisualObject)o).Pen != null);
            Assert.NotNull(cloud.Pen.DashPattern);
            double maxX = 0, maxY = 0, minX = 1000, minY = 1000;
            int curves = 0;
            for (int i = 0; i < cloud.PathItems.Count; i++)
            {
                if (cloud.PathItems[i].Type != PDFPathItemType.CCurveTo)
                    continue;
                curves++;
                // The end point of each curve lies on its bump (control points stand off it).
                PDFPoint point = cloud.PathItems[i].Points[cloud.PathItems[i].Points.Length - 1];
                maxX = Math.Max(maxX, point.X); maxY = Math.Max(maxY, point.Y);
                minX = Math.Min(minX, point.X); minY = Math.Min(minY, point.Y);
            }
            Assert.True(curves >= 20, "curves: " + curves);
            // Outward bumps of radius 10 reach the rectangle, less half the border width, on every side.
            Assert.InRange(minX, 100.5, 101.5);
            Assert.InRange(maxX, 298.5, 299.5);
            Assert.InRange(minY, 100.5, 101.5);
            Assert.InRange(maxY, 198.5, 199.5);

            // Border styles are written as /S names and read back.
            foreach (PDFAnnotationBorderStyle style in Enum.GetValues(typeof(PDFAnnotationBorderStyle)))
            {
                border.Style = style;
                Assert.Equal(style, border.Style);
            }
        }

        [Fact]
        public void EmptyAppearanceStreamsAreWholeZlibStreams()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFLinkAnnotation link = new PDFLinkAnnotation();
            page.Annotations.Add(link);
            link.DisplayRectangle = new PDFDisplayRectangle(50, 50, 100, 20);
            PDFCloudSquareAnnotation square = new PDFCloudSquareAnnotation();
            page.Annotations.Add(square);
            square.DisplayRectangle = new PDFDisplayRectangle(100, 100, 200, 100);

            PDFFixedDocument reopened = Reopen(document);

            int empty = 0;
            for (uint i = 1; i < reopened.GetCosObjectCount(); i++)
            {
                PDFCosStream stream = reopened.GetCosObjectByNumber(i) as PDFCosStream;
                if (stream == null || Convert.ToString(stream["/Filter"]) != "/FlateDecode" || stream.DecodedStream.Length > 0) continue;
                empty++;
                // A zlib stream is a 2-byte header, at least one deflate block (even for no data) and a 4-byte checksum.
                Assert.True(stream.Stream.Length > 6, "object " + i + ": " + BitConverter.ToString(stream.Stream));
            }
            Assert.Equal(2, empty);
        }

        [Fact]
        public void RedactionRemovesTheTextUnderTheArea()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 12);
            page.Canvas.DrawString("Keep", font, Black, 50, 50);
            page.Canvas.DrawString("Remove", font, Black, 50, 200);

            PDFContentRedactor redactor = new PDFContentRedactor(page);
            redactor.BeginRedaction();
            redactor.RedactArea(new PDFDisplayRectangle(40, 190, 200, 30));
            redactor.ApplyRedaction();

            string text = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractText();
            Assert.Contains("Keep", text);
            Assert.DoesNotContain("Remove", text);
        }

        [Fact]
        public void RedactionKeepsTheLineMovesOfQuoteOperators()
        {
            // ' moves to the next line; " also sets word and character spacing (Ghostscript writes text so).
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf(
                "BT /F1 12 Tf 20 TL 50 700 Td (First one) Tj (Gone two) ' 2 1 (three Gone) \" (Last four) ' ET")));
            System.Collections.Generic.Dictionary<string, PDFPoint[]> before = new System.Collections.Generic.Dictionary<string, PDFPoint[]>();
            foreach (PDFTextWord word in new PDFContentExtractor(document.Pages[0]).ExtractWords())
                before[word.Text] = word.WordCorners;
            // "three" in Helvetica 12 is 27.348 wide, with 1 of character spacing after each of its first four glyphs.
            Assert.Equal(50 + 27.348 + 4, before["three"][2].X, 2);

            PDFContentRedactor redactor = new PDFContentRedactor(document.Pages[0]);
            redactor.BeginRedaction();
            redactor.RedactArea(new PDFDisplayRectangle(45, 100, 36, 18));
            redactor.RedactArea(new PDFDisplayRectangle(89, 120, 36, 18));
            redactor.ApplyRedaction();

            PDFTextWordCollection after = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractWords();
            Assert.Equal(new[] { "First", "one", "two", "three", "Last", "four" }, after.Select(w => w.Text));
            foreach (PDFTextWord word in after)
            {
                Assert.Equal(before[word.Text][0].Y, word.WordCorners[0].Y, 2);
                Assert.Equal(before[word.Text][0].X, word.WordCorners[0].X, 2);
                Assert.Equal(before[word.Text][2].X, word.WordCorners[2].X, 2);
            }
        }

        [Fact]
        public void FlattenedFieldBecomesPageContent()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFTextBoxField field = new PDFTextBoxField("city");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(50, 50, 200, 20);
            page.Fields.Add(field);
            field.Text = "Lisbon";

            document.Form.FlattenFields();
            PDFFixedDocument reopened = Reopen(document);

            Assert.Empty(reopened.Form.Fields);
            Assert.Contains("Lisbon", new PDFContentExtractor(reopened.Pages[0]).ExtractText());
        }

        [Fact]
        public void FlattenedFieldWithoutPageEntryBecomesPageContent()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFTextBoxField field = new PDFTextBoxField("city");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(50, 50, 200, 20);
            page.Fields.Add(field);
            field.Text = "Lisbon";
            PDFFixedDocument reopened = Reopen(document);
            // /P is optional in a widget annotation.
            reopened.Pages[0].Annotations[0].CosDictionary["/P"] = null;

            reopened.Form.FlattenFields();

            Assert.Contains("Lisbon", new PDFContentExtractor(Reopen(reopened).Pages[0]).ExtractText());
        }

        [Fact]
        public void AnnotationFlattensOnPageWithSingleContentStream()
        {
            // A page whose /Contents is one stream, not an array, loaded without page graphics.
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << >> /Contents 4 0 R /Annots [5 0 R] >>",
                "<< /Length 27 >>\nstream\n0 0 1 rg 50 50 100 100 re f\nendstream",
                "<< /Type /Annot /Subtype /Square /Rect [200 200 300 300] /C [1 0 0] >>",
            };
            System.Text.StringBuilder pdf = new System.Text.StringBuilder("%PDF-1.4\n");
            long[] offsets = new long[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                offsets[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            long xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                pdf.Append(offset.ToString("0000000000")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            PDFDocumentFeatures features = new PDFDocumentFeatures();
            features.EnablePageAnnotations = true;
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(pdf.ToString())), features);
            PDFPage page = document.Pages[0];
            PDFCosObject original = page.ContentStreamContainer[PDFNames.Contents];

            page.Annotations[0].Flatten();

            PDFCosArray contents = Assert.IsType<PDFCosArray>(page.ContentStreamContainer[PDFNames.Contents]);
            Assert.Same(original, contents[0]);
            Assert.Empty(page.Annotations);
            document.Save(new MemoryStream());
        }

        [Fact]
        public void RangeAddedToPageLabelsHeldInKidsIsSaved()
        {
            // The page labels sit in a Kids node of the number tree, not in the root's /Nums.
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf("", "/PageLabels << /Kids [<< /Limits [0 0] /Nums [0 << /S /r >>] >>] >> ")));
            PDFPageLabelingRange range = new PDFPageLabelingRange();
            range.DocumentPageNumber = 1;
            range.Prefix = "A-";
            document.PageLabelingRanges.Add(range);

            PDFPageLabelingRangeCollection ranges = Reopen(document).PageLabelingRanges;

            Assert.Equal(2, ranges.Count);
            Assert.Equal("A-", ranges[1].Prefix);
        }

        [Fact]
        public void BilevelTiffIsCcittCodedAndDecodedBack()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFTiffImage(new MemoryStream(TestImages.Fax16x8())), 50, 50, 160, 80);

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.Equal(16, image.Width);
            Assert.Equal(8, image.Height);
            Assert.Equal(1, image.BitsPerComponent);
            // The file declares BlackIs1, so black pixels decode to 1 bits: each row is FF 00.
            byte[] rows = new byte[16];
            image.ImageStream.Position = 0;
            Assert.Equal(16, image.ImageStream.Read(rows, 0, 16));
            for (int i = 0; i < 16; i++) Assert.Equal(i % 2 == 0 ? 0xFF : 0x00, rows[i]);
        }

        [Fact]
        public void MergeImagesKeepsImagesOfEqualSizeWithOtherPixels()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            byte[] bmp = TestImages.Bmp2x2();
            document.Pages.Add().Canvas.DrawImage(new PDFBmpImage(new MemoryStream(bmp)), 10, 10, 20, 20);
            bmp[57] = 1; // the green pixel gets a little blue: same size and data length, other bytes
            document.Pages.Add().Canvas.DrawImage(new PDFBmpImage(new MemoryStream(bmp)), 10, 10, 20, 20);
            document = Reopen(document);

            new PDFResourceOptimizer(document).MergeImages();

            PDFCosDictionary[] images = document.Pages.Select(p => (p.CosDictionary[PDFNames.Resources] as PDFCosDictionary)[PDFNames.XObject] as PDFCosDictionary).ToArray();
            Assert.NotSame(images[0][images[0].Keys[0]], images[1][images[1].Keys[0]]);
        }
    }

    internal static class TestImages
    {
        /// <summary>A 16x8 bilevel TIFF in CCITT Group 4: the left half black, the right half white.</summary>
        internal static byte[] Fax16x8()
        {
            MemoryStream ms = new MemoryStream();
            using (BitMiracle.LibTiff.Classic.Tiff tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("fax", "w", ms, new BitMiracle.LibTiff.Classic.TiffStream()))
            {
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH, 16);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH, 8);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE, 1);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL, 1);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.ROWSPERSTRIP, 8);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.PHOTOMETRIC, BitMiracle.LibTiff.Classic.Photometric.MINISWHITE);
                tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.COMPRESSION, BitMiracle.LibTiff.Classic.Compression.CCITTFAX4);
                byte[] rows = new byte[16];
                for (int i = 0; i < 16; i += 2) rows[i] = 0xFF;
                tif.WriteEncodedStrip(0, rows, rows.Length);
            }
            return ms.ToArray();
        }

        /// <summary>A one-page PDF (Helvetica as /F1) whose page content is the given text and whose catalog also holds catalogEntries.</summary>
        internal static byte[] OnePagePdf(string content, string catalogEntries = "")
        {
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R " + catalogEntries + ">>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            System.Text.StringBuilder pdf = new System.Text.StringBuilder("%PDF-1.4\n");
            System.Text.StringBuilder xref = new System.Text.StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.Append(pdf.Length.ToString("D10")).Append(" 00000 n \n");
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int start = pdf.Length;
            pdf.Append(xref).Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n").Append(start).Append("\n%%EOF\n");
            return System.Text.Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>A 24-bit 2x2 BMP: red, green / blue, white.</summary>
        internal static byte[] Bmp2x2()
        {
            byte[] pixels = { 0, 0, 255, 0, 255, 0, 0, 0, 255, 0, 0, 255, 255, 255, 0, 0 };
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
