using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using Xunit;

namespace PDF4NET.Tests
{
    public class Issue54CoreTests
    {
        [Fact]
        public void SignerNameIsTheCertificateSubjectName()
        {
            // FeatureTests' test certificate, subject "CN=PDF4NET Test" without an e-mail address.
            string pfx = (string)typeof(FeatureTests).GetField("TestPfx", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            PDFCmsDigitalSignature signature = new PDFCmsDigitalSignature();
            signature.Certificate = new X509Certificate2(Convert.FromBase64String(pfx), "test");
            Assert.Equal("PDF4NET Test", signature.Name);
        }

        [Fact]
        public void PatternPenIsCopied()
        {
            PDFPatternColor color = new PDFPatternColor(new PDFPatternColorSpace(new PDFUncoloredTilingPattern(10, 10)));
            PDFPatternPen pen = new PDFPatternPen(color, 2) { UncoloredPatternPaintColor = new PDFRgbColor(255, 0, 0) };
            PDFPatternPen copy = new PDFPatternPen(pen);
            Assert.Equal(color, copy.Color);
            Assert.Equal(2, copy.Width);
            Assert.Equal(pen.UncoloredPatternPaintColor, copy.UncoloredPatternPaintColor);
        }

        [Fact]
        public void LoadedIdMapFindsTheStoredElements()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.StructureTree = new PDFStructureTree();
            PDFStructureElement root = new PDFStructureElement(PDFStandardStructureTypes.Document);
            document.StructureTree.StructureElements = root;
            document.StructureTree.IdentifierMap = new PDFIdMap();
            document.StructureTree.IdentifierMap["root"] = root;
            document.Pages.Add();
            MemoryStream ms = new MemoryStream();
            document.Save(ms);

            PDFStructureTree read = new PDFFixedDocument(new MemoryStream(ms.ToArray())).StructureTree;
            Assert.Same(read.StructureElements, read.IdentifierMap["root"]);
        }

        [Fact]
        public void ArgbStreamSeeksBackFromTheEnd()
        {
            GARSALIX.Components.PDF4NET.Core.PDFArgbStream stream = new GARSALIX.Components.PDF4NET.Core.PDFArgbStream(new int[] { 1, 2 });
            Assert.Equal(4, stream.Seek(-4, SeekOrigin.End));
        }
    }
}
