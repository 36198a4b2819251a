using System.IO;
using System.Text;
using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class Issue56XplorerTests
{
    // A collection file opened by its name is read from a stream opened for it; when reading
    // fails, that stream must still be closed, so the file is not left locked.
    [Fact]
    public void AFileThatFailsToParseIsClosed()
    {
        MemoryStream file = new MemoryStream(Encoding.ASCII.GetBytes("not a PDF"));

        Assert.ThrowsAny<System.Exception>(() => PartitionInvoker.LoadOutline("broken.pdf", file));

        Assert.False(file.CanRead);
    }
}
