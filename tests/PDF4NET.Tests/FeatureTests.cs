using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Svg;
using GARSALIX.Components.PDF4NET.LogicalStructure;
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
        public void EmbeddedUnicodeTrueTypeTextIsExtractedBack()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawString("Ünïcødé Ωμέγα", new PDFUnicodeTrueTypeFont(FontPath, 12, true), new PDFBrush(new PDFRgbColor(0, 0, 0)), 50, 50);
            MemoryStream ms = new MemoryStream();
            document.Save(ms);

            Assert.Contains("/FontFile2", Encoding.ASCII.GetString(ms.ToArray()));
            Assert.Equal("Ünïcødé Ωμέγα", new PDFContentExtractor(new PDFFixedDocument(new MemoryStream(ms.ToArray())).Pages[0]).ExtractText().Trim());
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
        public void SvgDrawingBecomesVectorContent()
        {
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'><rect x='10' y='10' width='50' height='50' fill='red'/></svg>";
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawFormXObject(new PDFSvgDrawing(new MemoryStream(Encoding.UTF8.GetBytes(svg))), 0, 0, 100, 100);

            PDFVisualObjectCollection objects = new PDFContentExtractor(Reopen(document).Pages[0]).ExtractVisualObjects(false);

            Assert.Contains(objects, o => o is PDFPathVisualObject && ((PDFPathVisualObject)o).Brush != null && ((PDFPathVisualObject)o).Brush.Color.ColorSpace.Type == PDFColorSpaceType.Rgb);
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
            PDFCosArray range = (PDFCosArray)read.CosDictionary["/ByteRange"];
            MemoryStream signed = new MemoryStream();
            for (int i = 0; i < 4; i += 2)
            {
                signed.Write(file, (int)((PDFCosNumber)range[i]).Value, (int)((PDFCosNumber)range[i + 1]).Value);
            }
            SignedCms cms = new SignedCms(new ContentInfo(signed.ToArray()), true);
            cms.Decode(read.GetSignatureData());
            cms.CheckSignature(true);
            Assert.Equal("CN=PDF4NET Test", cms.SignerInfos[0].Certificate.Subject);

            cms = new SignedCms(new ContentInfo(Tamper(signed.ToArray())), true);
            cms.Decode(read.GetSignatureData());
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => cms.CheckSignature(true));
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
