using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Portfolios;
using Xunit;

namespace PDF4NET.Tests
{
    public class ImageAndMarkupTests
    {
        private static PDFFixedDocument Reopen(PDFFixedDocument document)
        {
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray()));
        }

        [Theory]
        [InlineData("png")]
        [InlineData("jpeg")]
        [InlineData("gif")]
        public void EncodedImagesAreDecodedAndDrawn(string format)
        {
            Bitmap bitmap = new Bitmap(4, 3);
            for (int x = 0; x < 4; x++)
                for (int y = 0; y < 3; y++)
                    bitmap.SetPixel(x, y, Color.FromArgb(255, x * 60, y * 80, 100));
            MemoryStream file = new MemoryStream();
            bitmap.Save(file, format == "png" ? ImageFormat.Png : format == "jpeg" ? ImageFormat.Jpeg : ImageFormat.Gif);
            file.Position = 0;
            PDFImage image = format == "png" ? new PDFPngImage(file) : format == "jpeg" ? new PDFJpegImage(file) : new PDFGifImage(file);
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(image, 10, 10, 40, 30);

            PDFVisualImage drawn = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.Equal(4, drawn.Width);
            Assert.Equal(3, drawn.Height);
        }

        [Fact]
        public void SmallInterlacedPngIsDecodedInPixelOrder()
        {
            // A 2x2 8-bit grey interlaced PNG with pixels 10, 20 / 30, 40: passes 2 to 5 are empty.
            byte[] png = {
                0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
                0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0x00, 0x02, 0x08, 0x00, 0x00, 0x00, 0x01, 0x20, 0xDA, 0x62,
                0x6E, 0x00, 0x00, 0x00, 0x0F, 0x49, 0x44, 0x41, 0x54, 0x78, 0x9C, 0x63, 0xE0, 0x62, 0x10, 0x61,
                0x90, 0xD3, 0x00, 0x00, 0x00, 0xF7, 0x00, 0x65, 0x9F, 0x55, 0xB2, 0x05, 0x00, 0x00, 0x00, 0x00,
                0x49, 0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82 };
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFPngImage(new MemoryStream(png)), 10, 10, 20, 20);

            PDFVisualImage drawn = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            byte[] pixels = new byte[4];
            drawn.ImageStream.Position = 0;
            Assert.Equal(4, drawn.ImageStream.Read(pixels, 0, 4));
            Assert.Equal(new byte[] { 10, 20, 30, 40 }, pixels);
        }

        [Fact]
        public void GifWithCommentAndApplicationExtensionsIsDecoded()
        {
            Bitmap bitmap = new Bitmap(4, 3);
            MemoryStream plain = new MemoryStream();
            bitmap.Save(plain, ImageFormat.Gif);
            byte[] gif = plain.ToArray();
            // The extensions go after the header, the screen descriptor and the global colour table.
            int at = 13 + ((gif[10] & 0x80) != 0 ? 3 << ((gif[10] & 7) + 1) : 0);
            byte[] extensions = { 0x21, 0xFE, 2, (byte)';', (byte)',', 0, 0x21, 0xFF, 11, (byte)'N', (byte)'E', (byte)'T', (byte)'S', (byte)'C', (byte)'A', (byte)'P', (byte)'E', (byte)'2', (byte)'.', (byte)'0', 3, 1, 0, 0, 0 };
            MemoryStream file = new MemoryStream();
            file.Write(gif, 0, at);
            file.Write(extensions, 0, extensions.Length);
            file.Write(gif, at, gif.Length - at);
            file.Position = 0;
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFGifImage(file), 10, 10, 40, 30);

            PDFVisualImage drawn = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.Equal(4, drawn.Width);
            Assert.Equal(3, drawn.Height);
        }

        [Fact]
        public void IndexedBmpTakesItsPaletteFromAfterALargerInfoHeader()
        {
            // A 4x1 8-bit BMP with a 124-byte info header and a two-colour palette: red, blue.
            MemoryStream file = new MemoryStream();
            BinaryWriter w = new BinaryWriter(file);
            w.Write((byte)'B'); w.Write((byte)'M'); w.Write(14 + 124 + 8 + 4); w.Write(0); w.Write(14 + 124 + 8);
            w.Write(124); w.Write(4); w.Write(1); w.Write((short)1); w.Write((short)8); w.Write(0); w.Write(4);
            w.Write(2835); w.Write(2835); w.Write(2); w.Write(0); w.Write(new byte[124 - 40]);
            w.Write(new byte[] { 0, 0, 255, 0, 255, 0, 0, 0 });
            w.Write(new byte[] { 0, 1, 0, 1 });

            PDFBmpImage image = new PDFBmpImage(new MemoryStream(file.ToArray()));

            byte[] table = ((PDFIndexedColorSpace)image.ColorSpace).ColorTable;
            Assert.Equal(new byte[] { 255, 0, 0, 0, 0, 255 }, new byte[] { table[0], table[1], table[2], table[3], table[4], table[5] });
        }

        [Theory]
        [InlineData(1, false)] // 8-bit grey
        [InlineData(3, false)] // RGB
        [InlineData(3, true)]  // RGB, LZW
        [InlineData(4, false)] // RGBA
        public void EightBitTiffImagesAreDecodedAndDrawn(int samples, bool lzw)
        {
            // A 4x2 TIFF whose sample i holds i * 7.
            MemoryStream file = new MemoryStream();
            using (Tiff tif = Tiff.ClientOpen("t", "w", file, new TiffStream()))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, 4);
                tif.SetField(TiffTag.IMAGELENGTH, 2);
                tif.SetField(TiffTag.BITSPERSAMPLE, 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, samples);
                tif.SetField(TiffTag.ROWSPERSTRIP, 2);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.PHOTOMETRIC, samples == 1 ? Photometric.MINISBLACK : Photometric.RGB);
                tif.SetField(TiffTag.COMPRESSION, lzw ? Compression.LZW : Compression.NONE);
                if (samples == 4) tif.SetField(TiffTag.EXTRASAMPLES, 1, new short[] { (short)ExtraSample.UNASSALPHA });
                byte[] data = new byte[8 * samples];
                for (int i = 0; i < data.Length; i++) data[i] = (byte)(i * 7);
                tif.WriteEncodedStrip(0, data, data.Length);
            }
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            page.Canvas.DrawImage(new PDFTiffImage(new MemoryStream(file.ToArray())), 10, 10, 40, 20);
            page.Canvas.DrawImage(new PDFXLTiffImage(new MemoryStream(file.ToArray())), 60, 10, 40, 20);

            PDFVisualImageCollection drawn = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true);

            Assert.Equal(2, drawn.Count);
            int colours = samples == 4 ? 3 : samples; // the alpha sample goes to the soft mask
            foreach (PDFVisualImage image in drawn)
            {
                Assert.Equal(4, image.Width);
                Assert.Equal(2, image.Height);
                Assert.Equal(samples == 4, image.Mask != null);
                byte[] pixels = new byte[8 * colours];
                image.ImageStream.Position = 0;
                Assert.Equal(pixels.Length, image.ImageStream.Read(pixels, 0, pixels.Length));
                for (int i = 0; i < pixels.Length; i++) Assert.Equal((byte)((i / colours * samples + i % colours) * 7), pixels[i]);
            }
        }

        [Fact]
        public void InlineImageDataKeepsALeadingLineFeed()
        {
            // One separator byte follows ID; the four samples start with a line feed (0x0A).
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf(
                "q 40 0 0 10 50 50 cm BI /W 4 /H 1 /CS /G /BPC 8 ID \n 0@ EI Q")));

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(document.Pages[0]).ExtractImages(true));

            byte[] samples = new byte[4];
            image.ImageStream.Position = 0;
            Assert.Equal(4, image.ImageStream.Read(samples, 0, 4));
            Assert.Equal(new byte[] { 0x0A, 0x20, 0x30, 0x40 }, samples);
        }

        [Fact]
        public void GreyLzwTiffWithHorizontalPredictorIsDecodedAndDrawn()
        {
            byte[] data = { 10, 20, 30, 40, 50, 60, 70, 80 };
            MemoryStream file = new MemoryStream();
            using (Tiff tif = Tiff.ClientOpen("t", "w", file, new TiffStream()))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, 4);
                tif.SetField(TiffTag.IMAGELENGTH, 2);
                tif.SetField(TiffTag.BITSPERSAMPLE, 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tif.SetField(TiffTag.ROWSPERSTRIP, 2);
                tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tif.SetField(TiffTag.COMPRESSION, Compression.LZW);
                tif.SetField(TiffTag.PREDICTOR, Predictor.HORIZONTAL);
                tif.WriteEncodedStrip(0, (byte[])data.Clone(), data.Length);
            }
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            page.Canvas.DrawImage(new PDFTiffImage(new MemoryStream(file.ToArray())), 10, 10, 40, 20);
            page.Canvas.DrawImage(new PDFXLTiffImage(new MemoryStream(file.ToArray())), 60, 10, 40, 20);

            PDFVisualImageCollection drawn = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true);

            Assert.Equal(2, drawn.Count);
            foreach (PDFVisualImage image in drawn)
            {
                byte[] pixels = new byte[data.Length];
                image.ImageStream.Position = 0;
                Assert.Equal(pixels.Length, image.ImageStream.Read(pixels, 0, pixels.Length));
                Assert.Equal(data, pixels);
            }
        }

        [Fact]
        public void GreyTiffWithAlphaKeepsItsGreyAndItsMask()
        {
            // A 4x2 grey TIFF with an alpha sample: grey i * 10, alpha 100.
            MemoryStream file = new MemoryStream();
            using (Tiff tif = Tiff.ClientOpen("t", "w", file, new TiffStream()))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, 4);
                tif.SetField(TiffTag.IMAGELENGTH, 2);
                tif.SetField(TiffTag.BITSPERSAMPLE, 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, 2);
                tif.SetField(TiffTag.ROWSPERSTRIP, 2);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tif.SetField(TiffTag.COMPRESSION, Compression.NONE);
                tif.SetField(TiffTag.EXTRASAMPLES, 1, new short[] { (short)ExtraSample.UNASSALPHA });
                byte[] data = new byte[16];
                for (int i = 0; i < 8; i++) { data[2 * i] = (byte)(i * 10); data[2 * i + 1] = 100; }
                tif.WriteEncodedStrip(0, data, data.Length);
            }
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFTiffImage(new MemoryStream(file.ToArray())), 10, 10, 40, 20);

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.NotNull(image.Mask);
            byte[] pixels = new byte[8];
            image.ImageStream.Position = 0;
            Assert.Equal(8, image.ImageStream.Read(pixels, 0, 8));
            for (int i = 0; i < 8; i++) Assert.Equal((byte)(i * 10), pixels[i]);
        }

        [Fact]
        public void FourBitPalettePngWithOddWidthKeepsItsMaskInRows()
        {
            // A 3x2 4-bit palette PNG, indices 0 1 0 / 1 0 1, where index 0 is transparent.
            byte[] png = {
                0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
                0x00, 0x00, 0x00, 0x03, 0x00, 0x00, 0x00, 0x02, 0x04, 0x03, 0x00, 0x00, 0x00, 0x6F, 0x5A, 0x7B,
                0x29, 0x00, 0x00, 0x00, 0x06, 0x50, 0x4C, 0x54, 0x45, 0xFF, 0x00, 0x00, 0x00, 0x00, 0xFF, 0x6C,
                0xA1, 0xFD, 0x8E, 0x00, 0x00, 0x00, 0x02, 0x74, 0x52, 0x4E, 0x53, 0x00, 0xFF, 0x5B, 0x91, 0x22,
                0xB5, 0x00, 0x00, 0x00, 0x0E, 0x49, 0x44, 0x41, 0x54, 0x78, 0xDA, 0x63, 0x60, 0x64, 0x60, 0x10,
                0x10, 0x00, 0x00, 0x00, 0x3B, 0x00, 0x22, 0xA8, 0xED, 0x31, 0xEC, 0x00, 0x00, 0x00, 0x00, 0x49,
                0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82 };
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFPngImage(new MemoryStream(png)), 10, 10, 30, 20);

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            byte[] alpha = new byte[6];
            image.Mask.ImageStream.Position = 0;
            Assert.Equal(6, image.Mask.ImageStream.Read(alpha, 0, 6));
            Assert.Equal(new byte[] { 0, 255, 0, 255, 0, 255 }, alpha);
        }

        [Fact]
        public void LargeRgbaLzwTiffIsWrittenWhole()
        {
            // A 512x1024 RGBA LZW TIFF in one strip: its colour samples exceed the 1 MB row buffer.
            MemoryStream file = new MemoryStream();
            using (Tiff tif = Tiff.ClientOpen("t", "w", file, new TiffStream()))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, 512);
                tif.SetField(TiffTag.IMAGELENGTH, 1024);
                tif.SetField(TiffTag.BITSPERSAMPLE, 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, 4);
                tif.SetField(TiffTag.ROWSPERSTRIP, 1024);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                tif.SetField(TiffTag.COMPRESSION, Compression.LZW);
                tif.SetField(TiffTag.EXTRASAMPLES, 1, new short[] { (short)ExtraSample.UNASSALPHA });
                byte[] data = new byte[512 * 1024 * 4];
                for (int i = 0; i < data.Length; i++) data[i] = (byte)(i % 4 == 3 ? 100 : 50);
                tif.WriteEncodedStrip(0, data, data.Length);
            }
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFXLTiffImage(new MemoryStream(file.ToArray())), 10, 10, 40, 80);

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.Equal(512, image.Width);
            Assert.Equal(1024, image.Height);
            byte[] pixels = new byte[3 * 512 * 1024];
            image.ImageStream.Position = 0;
            Assert.Equal(pixels.Length, image.ImageStream.Read(pixels, 0, pixels.Length));
            Assert.True(System.Array.TrueForAll(pixels, b => b == 50));
        }

        [Fact]
        public void Jpeg2000ImagesStopAtTheCodecLicenceCheck()
        {
            // A 16x16 RGB JPEG 2000 codestream. The codec refuses the library's licence key before it reads
            // the header, and the library keeps its defaults for what it could not read: 0 x 0.
            byte[] codestream = System.Convert.FromBase64String(
                "/0//UQAvAAAAAAAQAAAAEAAAAAAAAAAAAAAAEAAAABAAAAAAAAAAAAADBwEBBwEBBwEB/1IADAAAAAEAAgQEAAH/XAAKQEBISFBISFD/kAAKAAAAAABnAAH/k9+AkBfVgIThmQc86DzIjAR6+S+tp9+AIBFQSZ/fgJART4Uh26pe/rfsVlGzjIltdX/PwBwX2KqIKEQ/gM/AJBcsqIk6JhZXrc/AFCIaDyg/gMfaCAAhbgf6/9k=");
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawImage(new PDFJpeg2000Image(new MemoryStream(codestream)), 10, 10, 40, 40);

            PDFVisualImage drawn = Assert.Single(new PDFContentExtractor(Reopen(document).Pages[0]).ExtractImages(true));

            Assert.Equal(0, drawn.Width);
            Assert.Equal(0, drawn.Height);
        }

        [Fact]
        public void BatesNumbersAreWrittenAndReadPerPage()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            document.Pages.Add();
            PDFBatesNumberProvider provider = new PDFBatesNumberProvider();
            provider.Prefix = "DOC";
            provider.StartNumber = 7;
            provider.NumberOfDigits = 4;
            PDFBatesNumberAppearance appearance = new PDFBatesNumberAppearance();
            appearance.Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 8);
            appearance.Brush = new PDFBrush(new PDFRgbColor(0, 0, 0));
            appearance.Location = new PDFPoint(20, 20);

            PDFBatesNumber.WriteBatesNumber(document, provider, appearance);
            PDFFixedDocument reopened = Reopen(document);

            Assert.Equal("DOC0007", PDFBatesNumber.ReadBatesNumber(reopened.Pages[0]));
            Assert.Equal("DOC0008", PDFBatesNumber.ReadBatesNumber(reopened.Pages[1]));
            PDFBatesNumber.RemoveBatesNumber(reopened.Pages[1]);
            Assert.DoesNotContain("DOC0008", new PDFContentExtractor(reopened.Pages[1]).ExtractText());
        }

        [Fact]
        public void BatesNumberRemovalKeepsAnInlineImage()
        {
            // The four samples of the inline image start with "(", which is not an operand there.
            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(TestImages.OnePagePdf(
                "q 40 0 0 10 50 50 cm BI /W 4 /H 1 /CS /G /BPC 8 ID ( 0@ EI Q")));
            PDFBatesNumberProvider provider = new PDFBatesNumberProvider();
            provider.Prefix = "DOC";
            PDFBatesNumberAppearance appearance = new PDFBatesNumberAppearance();
            appearance.Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 8);
            appearance.Brush = new PDFBrush(new PDFRgbColor(0, 0, 0));
            appearance.Location = new PDFPoint(20, 20);

            PDFBatesNumber.WriteBatesNumber(document, provider, appearance);
            PDFBatesNumber.RemoveBatesNumber(document.Pages[0]);

            PDFVisualImage image = Assert.Single(new PDFContentExtractor(document.Pages[0]).ExtractImages(true));
            byte[] samples = new byte[4];
            image.ImageStream.Position = 0;
            Assert.Equal(4, image.ImageStream.Read(samples, 0, 4));
            Assert.Equal(new byte[] { 0x28, 0x20, 0x30, 0x40 }, samples);
        }

        [Fact]
        public void BatesNumberAddedToALoadedDocumentIsRemoved()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            document = Reopen(document);
            PDFBatesNumberProvider provider = new PDFBatesNumberProvider();
            provider.Prefix = "DOC";
            PDFBatesNumberAppearance appearance = new PDFBatesNumberAppearance();
            appearance.Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 8);
            appearance.Brush = new PDFBrush(new PDFRgbColor(0, 0, 0));
            appearance.Location = new PDFPoint(20, 20);

            PDFBatesNumber.WriteBatesNumber(document, provider, appearance);
            PDFBatesNumber.RemoveBatesNumber(document.Pages[0]);

            Assert.DoesNotContain("DOC", new PDFContentExtractor(document.Pages[0]).ExtractText());
        }

        [Fact]
        public void XmpElementInADefaultNamespaceSurvivesTheInformationUpdate()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            document.DocumentInformation = new PDFDocumentInformation();
            document.DocumentInformation.Title = "Report";
            PDFXmpMetadata metadata = new PDFXmpMetadata();
            metadata.Metadata = "<x:xmpmeta xmlns:x='adobe:ns:meta/'><rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#'>" +
                "<rdf:Description rdf:about=''><note xmlns='http://example.org/ns/'>kept</note></rdf:Description></rdf:RDF></x:xmpmeta>";
            document.XmpMetadata = metadata;

            string xmp = Reopen(document).XmpMetadata.Metadata;

            Assert.Contains("<note xmlns=\"http://example.org/ns/\">kept</note>", xmp);
            Assert.Contains(">Report<", xmp);
        }

        [Fact]
        public void PortfolioKeepsItsItems()
        {
            PDFPortfolio portfolio = new PDFPortfolio();
            PDFPortfolioItem item = new PDFPortfolioItem();
            item.FileName = "notes.txt";
            item.Payload = new byte[] { 1, 2, 3 };
            portfolio.Items.Add(item);
            MemoryStream ms = new MemoryStream();
            portfolio.Save(ms);

            PDFPortfolio reopened = new PDFPortfolio(new MemoryStream(ms.ToArray()));

            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(reopened.Items).Payload);
            Assert.Equal("notes.txt", reopened.Items[0].FileName);
            Assert.NotNull(reopened.CoverPage);
        }

        [Fact]
        public void XmpMetadataAndLayerSurviveSaving()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.OptionalContentProperties = new PDFOptionalContentProperties();
            PDFPage page = document.Pages.Add();
            PDFOptionalContentGroup layer = new PDFOptionalContentGroup();
            layer.Name = "Notes";
            page.Canvas.BeginOptionalContentGroup(layer);
            page.Canvas.DrawString("In layer", new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), new PDFBrush(new PDFRgbColor(0, 0, 0)), 10, 10);
            page.Canvas.EndOptionalContentGroup();
            string xmp = "<x:xmpmeta xmlns:x='adobe:ns:meta/'><rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#'/></x:xmpmeta>";
            PDFXmpMetadata metadata = new PDFXmpMetadata();
            metadata.Metadata = xmp;
            document.XmpMetadata = metadata;

            PDFFixedDocument reopened = Reopen(document);

            Assert.Equal(xmp, reopened.XmpMetadata.Metadata);
            Assert.NotNull(new PDFContentExtractor(reopened.Pages[0]).ExtractOptionalContentGroup("Notes"));
        }
    }
}
