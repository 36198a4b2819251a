using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Actions;
using GARSALIX.Components.EvmeLix.Annotations;
using Xunit;

namespace EvmeLix.Tests
{
    public class Issue54AnnotationTests
    {
        [Fact]
        public void NewResetFormAction_WritesItsFieldList()
        {
            PDFResetFormAction action = new PDFResetFormAction();
            action.Fields = new List<string> { "name" };
            Assert.Contains("name", action.GetRawValue("/Fields"));
        }

        [Fact]
        public void NewPolyMeasureAnnotation_IsSavedWithThePolyLineDimensionIntent()
        {
            PDFDocument document = new PDFDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "doc.pdf"));
            document.Pages[1].Annotations.Add(new PDFPolyMeasureAnnotation { Points = new double[] { 100, 100, 200, 100, 200, 200 } });
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            Assert.Matches(@"/IT\s*/PolyLineDimension", Encoding.ASCII.GetString(stream.ToArray()));
        }
    }
}
