using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Svg;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.Standards;
using Xunit;

namespace PDF4NET.Tests
{
    public class FeatureTests
    {
        private const string FontPath = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        private static PDFFixedDocument Reopen(PDFFixedDocument document)
        {
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray()));
        }

        [Fact]
        public void PfmMetricsGiveAProportionalFontWithANegativeDescent()
        {
            // A PFM whose pitch byte has bit 0 set (variable pitch), lower-case descent 210 and one width.
            byte[] pfm = new byte[700];
            pfm[90] = 0x21;
            BitConverter.GetBytes((ushort)500).CopyTo(pfm, 91);
            BitConverter.GetBytes((ushort)900).CopyTo(pfm, 93);
            pfm[95] = pfm[96] = 32;
            BitConverter.GetBytes(200).CopyTo(pfm, 119);
            BitConverter.GetBytes(300).CopyTo(pfm, 123);
            BitConverter.GetBytes(400).CopyTo(pfm, 139);
            BitConverter.GetBytes((ushort)210).CopyTo(pfm, 220);
            BitConverter.GetBytes((ushort)250).CopyTo(pfm, 300);
            Encoding.ASCII.GetBytes("TestSans").CopyTo(pfm, 400);
            PDFFontMetrics metrics = PDFType1Font.CreateWithPfmMetrics(new MemoryStream(pfm), null, 10, false).Metrics;
            Assert.Equal(-210, metrics.Descent);
            Assert.Equal(-100, metrics.BoundingBox.LLX);
        }

        [Fact]
        public void EmbeddedUnicodeTrueTypeTextIsExtractedBack()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawString("Ünïcødé Ωμέγα", new PDFUnicodeTrueTypeFont(FontPath, 12, true), new PDFBrush(new PDFRgbColor(0, 0, 0)), 50, 50);
            MemoryStream ms = new MemoryStream();
            document.Save(ms);

            Assert.Contains("/FontFile2", Encoding.ASCII.GetString(ms.ToArray()));
            PDFFixedDocument reopened = new PDFFixedDocument(new MemoryStream(ms.ToArray()));
            Assert.Equal("Ünïcødé Ωμέγα", new PDFContentExtractor(reopened.Pages[0]).ExtractText().Trim());

            // The embedded font is a subset: of DejaVu Sans' 6253 glyphs only .notdef, the 12 drawn
            // ones and the 9 components of its composite (accented) glyphs keep their outlines.
            PDFCosDictionary fonts = (PDFCosDictionary)((PDFCosDictionary)reopened.Pages[0].CosDictionary["/Resources"])["/Font"];
            PDFCosDictionary font = (PDFCosDictionary)((PDFCosArray)((PDFCosDictionary)fonts[fonts.Keys[0]])["/DescendantFonts"])[0];
            byte[] program = ((PDFCosStream)((PDFCosDictionary)font["/FontDescriptor"])["/FontFile2"]).DecodedStream.ToArray();
            Func<int, int> u32 = at => program[at] << 24 | program[at + 1] << 16 | program[at + 2] << 8 | program[at + 3];
            int loca = 0, locaLength = 0;
            for (int i = 0; i < (program[4] << 8 | program[5]); i++)
                if (u32(12 + 16 * i) == 0x6C6F6361)
                {
                    loca = u32(20 + 16 * i);
                    locaLength = u32(24 + 16 * i);
                }
            int outlines = 0;
            for (int at = loca; at + 4 < loca + locaLength; at += 4)
                if (u32(at + 4) > u32(at))
                    outlines++;
            Assert.Equal(6253, locaLength / 4 - 1);
            Assert.Equal(22, outlines);
            // Its CIDSet marks those 22 glyphs and the space.
            byte[] cidSet = ((PDFCosStream)((PDFCosDictionary)font["/FontDescriptor"])["/CIDSet"]).DecodedStream.ToArray();
            Assert.Equal(23, cidSet.Sum(b => Convert.ToString(b, 2).Count(c => c == '1')));
        }

        [Fact]
        public void FlowDocumentLaysOutText()
        {
            PDFFlowDocument flow = new PDFFlowDocument();
            flow.AddContent(new PDFFlowTextContent(new PDFFormattedContent("Flowing paragraph")));
            MemoryStream ms = new MemoryStream();
            flow.Save(ms);

            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(ms.ToArray()));
            Assert.Equal("Flowing paragraph", new PDFContentExtractor(document.Pages[0]).ExtractText().Trim());
        }

        [Fact]
        public void EmptyFlowDocumentIsSaved()
        {
            MemoryStream ms = new MemoryStream();
            new PDFFlowDocument().Save(ms);

            Assert.Empty(new PDFFixedDocument(new MemoryStream(ms.ToArray())).Pages);
        }

        [Fact]
        public void FlowDocumentLaysOutTableAndTableOfContents()
        {
            PDFFlowDocument flow = new PDFFlowDocument();
            PDFFlowHeadingContent heading = new PDFFlowHeadingContent(new PDFFormattedContent("Prices"));
            heading.Level = 1;
            flow.AddContent(heading);
            PDFFlowTableContent table = new PDFFlowTableContent(2);
            table.Rows.AddRowWithCells("Apple", "3");
            table.Rows.AddRowWithCells("Pear", "5");
            flow.AddContent(table);
            PDFFlowDocumentTOCSettings toc = new PDFFlowDocumentTOCSettings();
            toc.GenerateContentsPage = true;
            flow.GenerateTableOfContents(toc);
            MemoryStream ms = new MemoryStream();
            flow.Save(ms);

            PDFFixedDocument document = new PDFFixedDocument(new MemoryStream(ms.ToArray()));
            Assert.Equal("Prices 2", new PDFContentExtractor(document.Pages[0]).ExtractText().Trim());
            Assert.Equal("Prices\nApple 3\nPear 5", new PDFContentExtractor(document.Pages[1]).ExtractText().Trim().Replace("\r", ""));
            Assert.Equal("Prices", document.Outline[0].Title);
        }

        [Fact]
        public void TaggedContentsPageTakesAHeadingThatSkipsALevel()
        {
            PDFFlowDocumentDefaults defaults = new PDFFlowDocumentDefaults();
            defaults.EnableAutomaticTagging = true;
            PDFFlowDocument flow = new PDFFlowDocument(defaults);
            foreach (int level in new[] { 1, 3, 1 })
            {
                PDFFlowHeadingContent heading = new PDFFlowHeadingContent(new PDFFormattedContent("Level " + level));
                heading.Level = level;
                flow.AddContent(heading);
            }
            PDFFlowDocumentTOCSettings toc = new PDFFlowDocumentTOCSettings();
            toc.GenerateContentsPage = true;
            flow.GenerateTableOfContents(toc);
            MemoryStream ms = new MemoryStream();
            flow.Save(ms);

            Assert.StartsWith("Level 1", new PDFContentExtractor(new PDFFixedDocument(new MemoryStream(ms.ToArray())).Pages[0]).ExtractText().Trim());
        }

        [Fact]
        public void SvgDrawingBecomesVectorContent()
        {
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'><rect x='10' y='10' width='50' height='50' fill='red'/></svg>";
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawFormXObject(new PDFSvgDrawing(new MemoryStream(Encoding.UTF8.GetBytes(svg))), 0, 0, 100, 100);

            PDFVisualObjectCollection objects = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractVisualObjects(false);

            Assert.Contains(objects, o => o is PDFPathVisualObject && ((PDFPathVisualObject)o).Brush != null && ((PDFPathVisualObject)o).Brush.Color.ColorSpace.Type == PDFColorSpaceType.Rgb);
        }

        [Fact]
        public void SvgPolylineTakesSpaceSeparatedPointsInPairs()
        {
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'><polyline points='10 10 90 10 90 90' stroke='red' fill='none'/></svg>";
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawFormXObject(new PDFSvgDrawing(new MemoryStream(Encoding.UTF8.GetBytes(svg))), 0, 0, 100, 100);

            PDFPathVisualObject line = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractVisualObjects(false).OfType<PDFPathVisualObject>().Single(o => o.Pen != null);

            Assert.Equal("10,10 90,10 90,90", string.Join(" ", line.PathItems.Cast<PDFPathItem>().SelectMany(i => i.Points).Select(p => p.X + "," + p.Y)));
        }

        [Fact]
        public void PostScriptCviTruncatesItsOperand()
        {
            PDFPostScriptFunction function = new PDFPostScriptFunction(Encoding.ASCII.GetBytes("{ 10 mul cvi 10 div }"));
            function.Domain = new double[] { 0, 1 };
            function.Range = new double[] { 0, 1 };

            Assert.Equal(0.5, function.Calculate(new double[] { 0.57 })[0], 6);
        }

        [Fact]
        public void SplitContentReportsItsParagraphHeights()
        {
            PDFFormattedContent content = new PDFFormattedContent("one two three four five six seven eight nine ten");
            PDFFormattedContent part = content.SplitByBox(40, 30);

            Assert.Equal(part.Height, part.ParagraphHeights.Sum());
        }

        [Theory]
        // Radial: focus and centre both default to the middle of the rectangle; the radius is half its width.
        [InlineData("radialGradient", "fill='url(#g)'", new[] { 50.0, 30.0, 0.0, 50.0, 30.0, 30.0 })]
        // Linear, named in the style: with no x1, y1, x2 or y2 the gradient runs from the left edge to the right edge.
        [InlineData("linearGradient", "style='fill:url(#g)'", new[] { 20.0, 10.0, 80.0, 10.0 })]
        public void GradientWithDefaultsIsPaintedAcrossItsShape(string gradient, string fill, double[] expected)
        {
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'><defs><" + gradient + " id='g'><stop offset='0' stop-color='red'/><stop offset='1' stop-color='blue'/></" + gradient + "></defs>"
                + "<rect x='20' y='10' width='60' height='40' " + fill + "/></svg>";
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawFormXObject(new PDFSvgDrawing(new MemoryStream(Encoding.UTF8.GetBytes(svg))), 0, 0, 100, 100);
            MemoryStream ms = new MemoryStream();
            document.Save(ms);

            string coords = System.Text.RegularExpressions.Regex.Match(Encoding.ASCII.GetString(ms.ToArray()), @"/Coords\s*\[([^\]]*)\]").Groups[1].Value;
            double[] c = coords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(expected, c);
        }

        [Fact]
        public void PdfAFormatterRejectsRgbWithoutMetadataOrOutputIntent()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawRectangle(new PDFBrush(new PDFRgbColor(255, 0, 0)), 10, 10, 50, 50);

            PDFAAggregateException error = Assert.Throws<PDFAAggregateException>(() => PDFAFormatter.Save(document, new MemoryStream(), PDFAFormat.PDFA1b));

            Assert.Contains(error.InnerExceptions, e => e.ErrorCode == PDFAError.DocumentMetadataIsMissing);
            Assert.Contains(error.InnerExceptions, e => e.ErrorCode == PDFAError.RgbCmykMixIsNotAllowed);
        }

        [Fact]
        public void PdfAFormatterAcceptsRgbUnderAnSrgbOutputIntent()
        {
            // The caller hands in the ICC profile; Debian's colord-data ships this sRGB one.
            byte[] profile = File.ReadAllBytes("/usr/share/color/icc/colord/sRGB.icc");
            PDFFixedDocument document = new PDFFixedDocument();
            document.XmpMetadata = new PDFXmpMetadata();
            document.DocumentInformation = new PDFDocumentInformation();
            document.Pages.Add().Canvas.DrawRectangle(new PDFBrush(new PDFRgbColor(255, 0, 0)), 10, 10, 50, 50);
            PDFOutputIntent intent = new PDFOutputIntent();
            intent.Type = PDFOutputIntentType.PDFA1;
            intent.OutputConditionIdentifier = "sRGB IEC61966-2.1";
            intent.DestinationOutputProfile = new PDFIccColorSpace();
            intent.DestinationOutputProfile.IccProfile = profile;
            document.OutputIntents = new PDFOutputIntentCollection();
            document.OutputIntents.Add(intent);
            MemoryStream ms = new MemoryStream();

            PDFAFormatter.Save(document, ms, PDFAFormat.PDFA1b);

            PDFFixedDocument reopened = new PDFFixedDocument(new MemoryStream(ms.ToArray()));
            Assert.Equal(profile, Assert.Single(reopened.OutputIntents).DestinationOutputProfile.IccProfile);
            Assert.Contains("pdfaid:part", reopened.XmpMetadata.Metadata);
        }

        [Fact]
        public void PdfUaFormatterMarksTheXmpMetadata()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.XmpMetadata = new PDFXmpMetadata();
            document.DocumentInformation = new PDFDocumentInformation();
            document.DocumentInformation.Title = "Accessible";
            document.Pages.Add();
            MemoryStream ms = new MemoryStream();

            PDFUAFormatter.Save(document, ms, PDFUAFormat.PDFUA1);

            string xmp = new PDFFixedDocument(new MemoryStream(ms.ToArray())).XmpMetadata.Metadata;
            Assert.Contains("pdfuaid:part", xmp);
            Assert.Contains("Accessible", xmp);
        }

        [Fact]
        public void TaggedTextKeepsItsStructureElements()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.StructureTree = new PDFStructureTree();
            PDFStructureElement root = new PDFStructureElement(PDFStandardStructureTypes.Document);
            document.StructureTree.StructureElements = root;
            PDFStructureElement paragraph = new PDFStructureElement(PDFStandardStructureTypes.Paragraph);
            root.AppendChild(paragraph);
            document.Pages.Add().Canvas.DrawString("Tagged", new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), new PDFBrush(new PDFRgbColor(0, 0, 0)), 50, 50, paragraph);

            PDFFixedDocument reopened = Reopen(document);

            PDFStructureElement readRoot = Assert.IsType<PDFStructureElement>(reopened.StructureTree.StructureElements);
            Assert.Equal("Document", readRoot.Type);
            PDFStructureElement readParagraph = Assert.IsType<PDFStructureElement>(readRoot.Children);
            Assert.Equal("P", readParagraph.Type);
            Assert.NotNull(readParagraph.Children);
            Assert.Equal("Tagged", new PDFContentExtractor(reopened.Pages[0]).ExtractText().Trim());
            Assert.Equal("Document", ((PDFStructureElement)Reopen(reopened).StructureTree.StructureElements).Type);
        }

        [Fact]
        public void TextInsideAFormXObjectHasNoStructureElement()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFFormXObject form = new PDFFormXObject(100, 50);
            form.Canvas.DrawString("In form", new PDFStandardFont(PDFStandardFontFace.Helvetica, 12), new PDFBrush(new PDFRgbColor(0, 0, 0)), 5, 5);
            document.Pages.Add().Canvas.DrawFormXObject(form, 50, 50, 100, 50);

            PDFVisualObjectCollection objects = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractVisualObjects(false);

            PDFVisualObject text = Assert.Single(objects.OfType<PDFTextVisualObject>());
            Assert.Null(text.StructureElement);
        }

        [Fact]
        public void LoadedStructureAttributesAreListedAndEditedAtTheirIndexes()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.StructureTree = new PDFStructureTree();
            PDFStructureElement root = new PDFStructureElement(PDFStandardStructureTypes.Document);
            document.StructureTree.StructureElements = root;
            root.Attributes = new PDFStructureElementAttributeCollection();
            root.Attributes.Add(new PDFStandardLayoutAttribute());
            root.Attributes.Add(new PDFStandardListAttribute());
            document.Pages.Add();

            PDFStructureElement read = (PDFStructureElement)Reopen(document).StructureTree.StructureElements;
            Assert.Equal(2, read.Attributes.Count);
            read.Attributes.RemoveAt(0);
            read.Attributes.Add(new PDFStandardTableAttribute());
            PDFCosArray stored = (PDFCosArray)read.CosDictionary["/A"];
            Assert.Equal(new[] { "/List", "/Table" }, Enumerable.Range(0, stored.Length).Select(i => ((PDFCosDictionary)stored[i])["/O"].ToString()));
        }

        [Fact]
        public void FunctionShadingKeepsAPageSizedDomain()
        {
            double[] domain = { 0, 600, 0, 800 };
            PDFFunctionShading shading = new PDFFunctionShading();
            shading.Domain = domain;
            Assert.Equal(new double[] { 0, 600, 0, 800 }, shading.Domain);
            Assert.Equal(600, domain[1]);
        }

        [Fact]
        public void LoadedReplyReadsAndClearsItsInReplyToLink()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFPage page = document.Pages.Add();
            PDFTextAnnotation note = new PDFTextAnnotation();
            note.Author = "Tester";
            page.Annotations.Add(note);
            PDFTextAnnotation reply = new PDFTextAnnotation();
            page.Annotations.Add(reply);
            reply.InReplyTo = note;

            PDFTextAnnotation read = (PDFTextAnnotation)Reopen(document).Pages[0].Annotations[1];
            Assert.Equal("Tester", ((PDFMarkupAnnotation)read.InReplyTo).Author);
            read.InReplyTo = null;
            Assert.Null(read.CosDictionary["/IRT"]);
            Assert.Null(read.CosDictionary["/RT"]);
        }

        [Fact]
        public void CheckBoxAndRadioDefaultValueIsWrittenAsAName()
        {
            PDFCheckBoxField box = new PDFCheckBoxField("agree");
            box.Checked = true;
            box.DefaultValue = box.Value;
            PDFRadioButtonField radio = new PDFRadioButtonField("size");
            PDFRadioButtonWidget widget = new PDFRadioButtonWidget();
            widget.ExportValue = "small";
            radio.Widgets.Add(widget);
            radio.Value = "small";
            radio.DefaultValue = radio.Value;
            Assert.Equal(new[] { "/Yes", "/small" }, new[] { box.DefaultValue, radio.DefaultValue });
        }

        [Fact]
        public void New3DBackgroundIsWhite()
        {
            PDFRgbColor color = new PDF3DBackground().Color;
            Assert.Equal(new[] { 255, 255, 255 }, new int[] { color.R, color.G, color.B });
        }

        [Fact]
        public void CmsSignatureVerifiesOverTheSignedByteRange()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFSignatureField field = new PDFSignatureField("signature");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(10, 10, 100, 40);
            document.Pages.Add().Fields.Add(field);
            PDFCmsDigitalSignature signature = new PDFCmsDigitalSignature();
            signature.Certificate = new X509Certificate2(Convert.FromBase64String(TestPfx), "test", X509KeyStorageFlags.Exportable);
            signature.SignatureDigestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha256;
            field.Signature = signature;
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            byte[] file = ms.ToArray();

            PDFFixedDocument reopened = new PDFFixedDocument(new MemoryStream(file));
            PDFComputedDigitalSignature read = Assert.IsType<PDFComputedDigitalSignature>(((PDFSignatureField)reopened.Form.Fields["signature"]).Signature);
            byte[] signed = SignedBytes(file, read);
            SignedCms cms = new SignedCms(new ContentInfo(signed), true);
            cms.Decode(read.GetSignatureData());
            cms.CheckSignature(true);
            Assert.Equal("CN=PDF4NET Test", cms.SignerInfos[0].Certificate.Subject);

            cms = new SignedCms(new ContentInfo(Tamper(signed)), true);
            cms.Decode(read.GetSignatureData());
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => cms.CheckSignature(true));
        }

        [Fact]
        public void TimestampAndOcspAnswersOfTheEventsAreEmbedded()
        {
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(TestPfx), "test", X509KeyStorageFlags.Exportable);
            byte[] ocspResponse = { 0x30, 0x03, 0x0A, 0x01, 0x03 };   // an OCSPResponse with status tryLater
            byte[] ocspRequest = null, digest = null, token = null;
            int ocspCalls = 0;
            PDFFixedDocument document = new PDFFixedDocument();
            PDFSignatureField field = new PDFSignatureField("signature");
            field.Widgets[0].DisplayRectangle = new PDFDisplayRectangle(10, 10, 100, 40);
            document.Pages.Add().Fields.Add(field);
            PDFCmsDigitalSignature signature = new PDFCmsDigitalSignature();
            signature.Certificate = certificate;
            // The test certificate is self-signed, so it is its own issuer in the chain.
            signature.CertificateChain = new X509Certificate2[] { certificate };
            signature.OnOcspInformationNeeded = e => { ocspCalls++; ocspRequest = e.OcspRequest; e.OcspResponse = ocspResponse; };
            signature.OnSignatureTimestampNeeded = e =>
            {
                // The test plays the time-stamp authority: a CMS signed with the test certificate over the digest.
                digest = e.Digest;
                SignedCms tsa = new SignedCms(new ContentInfo(new Oid("1.2.840.113549.1.9.16.1.4"), e.Digest));
                tsa.ComputeSignature(new CmsSigner(certificate));
                e.TimeStampToken = token = tsa.Encode();
            };
            field.Signature = signature;
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            byte[] file = ms.ToArray();

            PDFComputedDigitalSignature read = (PDFComputedDigitalSignature)((PDFSignatureField)new PDFFixedDocument(new MemoryStream(file)).Form.Fields["signature"]).Signature;
            byte[] contents = read.GetSignatureData();
            Assert.Equal(1, ocspCalls);
            using (SHA1 sha1 = SHA1.Create())
                Assert.True(IndexOf(ocspRequest, sha1.ComputeHash(certificate.SubjectName.RawData)) > 0);
            Assert.True(IndexOf(contents, ocspResponse) > 0);
            Assert.Equal(32, digest.Length);
            // The token sits under the timeStampToken attribute (1.2.840.113549.1.9.16.2.14).
            Assert.True(IndexOf(contents, new byte[] { 0x06, 0x0B, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x09, 0x10, 0x02, 0x0E }) > 0);
            Assert.True(IndexOf(contents, token) > 0);
            SignedCms cms = new SignedCms(new ContentInfo(SignedBytes(file, read)), true);
            cms.Decode(contents);
            cms.CheckSignature(true);
        }

        private static byte[] SignedBytes(byte[] file, PDFComputedDigitalSignature signature)
        {
            PDFCosArray range = (PDFCosArray)signature.CosDictionary["/ByteRange"];
            MemoryStream signed = new MemoryStream();
            for (int i = 0; i < 4; i += 2)
                signed.Write(file, (int)((PDFCosNumber)range[i]).Value, (int)((PDFCosNumber)range[i + 1]).Value);
            return signed.ToArray();
        }

        private static int IndexOf(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                    return i;
            return -1;
        }

        private static byte[] Tamper(byte[] data)
        {
            data[data.Length / 2] ^= 1;
            return data;
        }

        // Self-signed test certificate (CN=PDF4NET Test) with its key; password "test".
        private const string TestPfx = ""
            + "MIIJUQIBAzCCCRcGCSqGSIb3DQEHAaCCCQgEggkEMIIJADCCA7cGCSqGSIb3DQEHBqCCA6gwggOkAgEAMIIDnQYJKoZIhvcNAQcB"
            + "MBwGCiqGSIb3DQEMAQMwDgQIlJDb+8soCI0CAggAgIIDcA+r6+bH1QwD7U/N8GiTzX4MkDVj7gezKMVjmytASL2gSyHgRZUxjBGk"
            + "/gtwV06Mi/vdQjvxIWw4EJL0FkMHApZRr4XUeRdQj4WZyHsKCFjCGBOj05LbItuw/z7g5dVGZAnE//HFTM9HvXx5xF1zCa76ECe/"
            + "kUIOaJaaaBO2R3MSlscAnn4z6iF04zHCI5ULkS3R2eRg/MFF/Z9ppUB5uF/DuPY4HNIe3nVmuHPSrpTeANOSxX2nyKSSlESmTGLC"
            + "ye8PIKuKGURz5pMhSLsdEX4/8iISx2Jmid0x21xbkh/YqvyHyzhbj1tzn5fkiZmu4WkBUffwYicI5wN4QD7z5l2iyvi7aySKIw50"
            + "FP7RtGt3ftCsUpI1HOjR7tIGAKA53TiQLXLnb3gfymw4jI9Z7GRcKOw1rq7eQK/FfR2R2PrEWwzmhO2EebxiOlZBhEbyoR8KiKRX"
            + "uFle/jrWp5AeO/o084GSMnHaPBP4Lj/F/h0/rX1rIuPuGG+41vPFGUrJNWBlYXhkc683HFIm2I1IqQTQyWDbdMcsJzB6uAFbKPaa"
            + "yaiX49X3Krd0gpFyJk18lSn54YAZ8gVPfONOP9I12i4exAMA8EnViuKLSYz/93FHc7I3qtbMPDDkvf41MLB9M5iWqaBl2o4hUgPG"
            + "7YSL7rAfgFWOASDizBGCDzRQh8uDZFCwG73/VhWBGky9QcfIYHAqJnvSs0usPKrnnOockbdLy+uNQt25KK75bIlPmWZryaMzpEUT"
            + "h+DoPpTC0hRHCtG6hOsy2Jae7Ztnq7MFk4iLM9yTvLqaYyx5AReLDx7RMr8xeP/xQcfb8RijgBAYofaZq+r/aUFmLmXyVFcoIavS"
            + "8QSabDPYYiPeNUBndio2uxuXXdIS24KzEZM6BplLxm3tEZFSt9zFqJ6vwpi6UoQdAAxM/Fy7UeKExAylxWrtmvPUz9I1m/nGXXdc"
            + "8RzNFWxrV6unAW8ULCuq2uRQy6ffOJZXpoMTJBfSyZXF3niqQVtLjNoIiZ5mFIm797FvFNht58eG3tSWp0wNjqcafMb/MN4nuDZC"
            + "oyJew12mhgXyig7NCNOtFF3MmqxjOs8NuhDZflFipAzAIAg0X9aku5t9ksGgie1+ln9lIXCLtRUQBySoL2E9ApGnCZwnMMR4HSAp"
            + "XpaojdHic/mVTpR8zm8wggVBBgkqhkiG9w0BBwGgggUyBIIFLjCCBSowggUmBgsqhkiG9w0BDAoBAqCCBO4wggTqMBwGCiqGSIb3"
            + "DQEMAQMwDgQIkqov2b8IZJYCAggABIIEyIUPVmsh/wP42K1LT1FN4pTp3IqECya9taDQ7VzRRMHcU0cUrnUL5CihlvHpJWT05jcf"
            + "j/kcm3ChoKYJpU4lUspPXuwgRvoHoNQw8UIDbbf5zRlbZfqEJhfnteu0uURpMJjt6mm61y5M9afj4ub4P/81o0qae51iiYf/sVYH"
            + "CHJdInEtQyFtvuP9szIo0mS4I6Tl6PJVOnqhfP/K+FOzOUXO0rRgH3EICXY/nvMCiYZWGWfsXdfCy5H3qglmWLhGPfbnnckxwoi/"
            + "QnIu6kWUKexG3tcXcbk81Dn3LNjozNxgADJ7fWueCNb+EEbXKz73xfZFX65yglCuvyiajRYETgcZASQqRA6Zu7HGlMPym+n0RkRo"
            + "2bTOtmZdHfOFHv7C05u0bpFDdtINNoO8caNBM1IAs4icGyQt5voG1zaYl4amM3UTGR0r3LZwuU+CzyV9V0sDzUimk5K9bTHRn32v"
            + "KVdsWALzg+tGMCUXQK8owB+xqAE8BA4IuXWjCIOKQpk4EWslYpMBPTQp5PX+mMWkc7dDQwdirwook4C81Hc19gw5a2LwAguctKHg"
            + "ZdC5m7r4e9pAbnnPgoMc4RqUbBa44Q3poA48l3dNplnbeoVV9hPvxc1JgbOnk1KvXvl81o63xWAAuNLeBzQAdaljSKgcSliszDed"
            + "7qeXJL7sZ6BCnBcLYQovKOWixKS59a9ih4B+7gyopId/qGRFpzhlEGofexRIBApVC1DnZ8bk/q6qnJEnezLcAwmH+tdwGCplzvfS"
            + "xTrIZtl72q6La3TWH6VwObHdL3fIUxWHEaOSibDRaVtZHIWsWXOUBP8NKiHlsvC+UfW1WVPTUWmgjuz4V7fUf5MX018TS466fn69"
            + "T1GOFwg9Pz6veOhtD0YdyVvj9poAWOMkw91BCnnFHPfXz0vjBnui4SH2DJhcyMiwF+fu3+W3XfXQ5SEBESWkgKvVPPaW53rv+jeD"
            + "7Uhe33oXnGgDWBSOT5sCuObLF5iWzq9myubyCNbcyT56ITNVyxqW73RGFQSzECCdBQ/ebvps21kyEoIT0jzIdneKYXvMO1tLKGhC"
            + "A6rJua05HIxW+BTzQ4U5TUxV9LFqlwiem3gMXsyzz2ZxmgSvV9RE3h3D2UnMJhzQLDNHeBFciwdrA9GuKjaJJcMDlntNBT1N5E5s"
            + "lAxTktss2egOvHLGhEWKham/Pj/3wW5TFqCDiyJ1LAwI+3C2AbRJXgeCYLUjPA5XbSG5eOTRd6R11GxPdxo38UzrBoFUxJmEuDtC"
            + "Vc2o9mXefBtFGvcInvdcnklFXKrLcTpQN03hFRbG4UyK5GrSI3RdyMXIt2Ygr/mIOgN03V9+phGHXx3akFNGqQzkbtYlNTzNSC5a"
            + "GX17fSrlS4eQsFuM14+NZq3WI9VRVjM9Gy6+ZLTNaa45YWPKEqCJU/hu5uzYqe29GkZIfktnNzmHCMg3SsLWPWHGHIwK8UjRdpaQ"
            + "5EajaBkaIVQT6tIO/TkwC3t6jX1hUkeMj681lXhBuJk9gPKl71mpy/utun+/UJ0/GX07e+h1GKImoObiYruCj5MjQhU2BsfGnpsE"
            + "3AFYu8qMSAvryAVroynraEuhvRWjDZTKDmays+EjNZzLBoHeWPOJ5PvLxTrm+fmZvTElMCMGCSqGSIb3DQEJFTEWBBTB+Axomvxh"
            + "J8fo9+i95eIQHjK2wjAxMCEwCQYFKw4DAhoFAAQUUGu7dT8p6YsDAWytyyFp5tBnO3YECBIas5PeAmvsAgIIAA==";
    }
}
