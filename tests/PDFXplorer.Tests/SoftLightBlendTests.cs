using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class SoftLightBlendTests
{
    // The soft-light blend (SoftLightBlend) unites the two alphas; an opaque source drawn at full
    // coverage over an opaque pixel must leave it opaque, not wrap its alpha round to 0.
    [Fact]
    public void AnOpaqueSourceOverAnOpaquePixelStaysOpaque()
    {
        int[] destination = new int[] { unchecked((int)0xFF808080) };
        int[] source = new int[] { unchecked((int)0xFF404040) };
        new SoftLightBlend().ExtractControl(destination, 0, 1, source, 0, new byte[] { 255 }, 0);
        Assert.Equal(0xFF, (destination[0] >> 24) & 0xFF);
    }
}
