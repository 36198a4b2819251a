using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Destinations;
using Xunit;

namespace PDF4NET.Tests
{
    public class Issue54DocumentTests
    {
        [Fact]
        public void RemovingAPageReleasesANestedBookmarkDestination()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add();
            PDFPage second = document.Pages.Add();
            PDFPageDirectDestination destination = new PDFPageDirectDestination();
            destination.Page = second;
            PDFOutlineItem child = new PDFOutlineItem();
            child.Title = "Second page";
            child.Destination = destination;
            PDFOutlineItem top = new PDFOutlineItem();
            top.Title = "Chapter";
            document.Outline.Add(top);
            top.Items.Add(child);

            document.Pages.RemoveAt(1);

            Assert.Null(destination.Page);
        }
    }
}
