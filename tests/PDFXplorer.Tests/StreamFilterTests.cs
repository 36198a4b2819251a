using System.IO;
using System.Text;
using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class StreamFilterTests
{
    // Saving and exporting a changed stream encode it with ToggleBitmap and set /FlateDecode;
    // opening it again decodes it with DeployEditor. Every byte must come back, from the first.
    [Fact]
    public void AStreamSavedWithFlateDecodesBackToTheSameBytes()
    {
        byte[] content = Encoding.ASCII.GetBytes("BT /F1 12 Tf 72 712 Td (Hello, world) Tj ET\n");

        byte[] saved = TemplateResolver.ToggleBitmap(new MemoryStream(content)).ToArray();
        byte[] opened = TemplateResolver.DeployEditor(new MemoryStream(saved)).ToArray();

        Assert.Equal(0x78, saved[0]);
        Assert.Equal(content, opened);
    }
}
