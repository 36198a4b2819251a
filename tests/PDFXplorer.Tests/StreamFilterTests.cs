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

    // Opening a stream runs its data through the decoders of its /Filter entry. Run-length data
    // holds literal runs (length byte n < 128, n + 1 bytes) and repeats (257 - n copies), ended
    // by 128; ASCII85 data holds groups of five digits, 'z' for four zero bytes and a short last
    // group before "~>".
    [Fact]
    public void TheRunLengthAndAscii85DecodersReadTheirEncodings()
    {
        byte[] runLength = { 2, (byte)'a', (byte)'b', (byte)'c', 254, (byte)'x', 128, (byte)'q' };
        Assert.Equal("abcxxx", Encoding.ASCII.GetString(TemplateResolver.ToggleDialog(new MemoryStream(runLength)).ToArray()));

        byte[] ascii85 = Encoding.ASCII.GetBytes("87cURzD]o~>");
        Assert.Equal(new byte[] { 72, 101, 108, 108, 0, 0, 0, 0, 111, 33 },
            TemplateResolver.BuildFile(new MemoryStream(ascii85)).ToArray());
    }
}
