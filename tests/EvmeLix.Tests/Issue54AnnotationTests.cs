using System.Collections.Generic;
using GARSALIX.Components.EvmeLix.Actions;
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
    }
}
