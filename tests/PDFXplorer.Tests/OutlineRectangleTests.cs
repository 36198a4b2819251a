using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class OutlineRectangleTests
{
    // An outline made from a rectangle (ToolbarStream.ReplaceFunction) is a closed four-corner
    // path, so the rectangle test must give back the same bounds.
    [Fact]
    public void AnOutlineMadeFromARectangleIsFoundAsThatRectangle()
    {
        double[] bounds = new double[] { 10, 20, 110, 70 };
        Assert.Equal(bounds, ToolbarStream.ReplaceFunction(bounds).AllocateTemplate());
    }
}
