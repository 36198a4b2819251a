using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class AlphaRemovalTests
{
    // With alpha removal on, the int buffer (ConditionLoader) blends each partly transparent
    // pixel onto white and makes it opaque; a fully transparent pixel must come out white, not
    // opaque in the colour it hid.
    [Fact]
    public void AFullyTransparentPixelBecomesOpaqueWhite()
    {
        ConditionLoader image = new ConditionLoader(new int[] { 0x00123456 }, 0, 0, 1, 1);
        image.ReplaceFunction = true;
        image.GenerateRegistry();
        Assert.Equal(unchecked((int)0xFFFFFFFF), image.JoinTextFile[0]);
    }
}
