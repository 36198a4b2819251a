using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class ChunkedBufferTests
{
    // The decoded-image buffer (ToolboxDesigner) keeps its bytes in fixed-size chunks; a copy made
    // with GenerateRegistry shares the chunks and must map positions to them the same way, so
    // data that spans several chunks reads back whole through the copy.
    [Fact]
    public void ACopyReadsBackDataThatSpansSeveralChunks()
    {
        ToolboxDesigner buffer = new ToolboxDesigner(4, 2); // 8-byte chunks
        byte[] data = new byte[20];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = (byte)(i + 1);
        }
        buffer.SetLength(data.Length);
        buffer.Write(data, 0, data.Length);

        StreamBuffer copy = buffer.GenerateRegistry();
        byte[] read = new byte[data.Length];
        Assert.Equal(data.Length, copy.Read(read, 0, read.Length));
        Assert.Equal(data, read);
    }
}
