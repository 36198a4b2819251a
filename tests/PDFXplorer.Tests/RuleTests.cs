using System.IO;
using System.Security.Cryptography;
using System.Text;
using GARSALIX.Applications.PDFXplorer;
using Xunit;

// Under Mono on this machine the test host crashed now and then in native code while several test
// classes started at once; the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    // The RC4 handler (Rc4SecurityHandler) encrypts a saved stream in chunks with DisconnectBitmap, one
    // keystream running on over the calls, and decrypts an opened stream with SelectResource,
    // which starts a fresh keystream from the object's key: MD5 of the file key, three bytes of
    // the object number and two of the generation, cut to the file key's length + 5 (here no file
    // key is set yet, so 5 bytes).
    [Fact]
    public void TheRc4HandlerEncryptsInChunksAndDecryptsEachObjectWithItsOwnKey()
    {
        Rc4SecurityHandler cipher = new Rc4SecurityHandler();
        cipher.OrderTreeNode(Encoding.ASCII.GetBytes("Key"), 0, 3);
        byte[] plain = Encoding.ASCII.GetBytes("Plaintext");
        MemoryStream encrypted = new MemoryStream();
        cipher.DisconnectBitmap(plain, 0, 4, encrypted);
        cipher.DisconnectBitmap(plain, 4, 5, encrypted);
        Assert.Equal(new byte[] { 0xBB, 0xF3, 0x16, 0xE8, 0xD9, 0x40, 0xAF, 0x0A, 0xD3 }, encrypted.ToArray());

        byte[] objectKey;
        using (MD5 md5 = MD5.Create())
        {
            objectKey = md5.ComputeHash(new byte[] { 0x2C, 0x01, 0x00, 0x02, 0x00 }); // object 300, generation 2
        }
        Rc4SecurityHandler reference = new Rc4SecurityHandler();
        reference.OrderTreeNode(objectKey, 0, 5);
        byte[] content = Encoding.ASCII.GetBytes("BT /F1 12 Tf (Secret) Tj ET");
        MemoryStream stored = new MemoryStream();
        reference.DisconnectBitmap(content, 0, content.Length, stored);

        Stream opened = cipher.SelectResource(new MemoryStream(stored.ToArray()), 300, 2);
        Assert.Equal(content, ((MemoryStream)opened).ToArray());
    }

    // Rendering maps user space to the page through the current matrix [a b c d e f]: "cm"
    // prepends its matrix (CTM' = M x CTM), a translation is appended after it, points map to
    // (a x + c y + e, b x + d y + f), patterns and shadings map back through the inverse, and a box
    // maps to the bounds of its four corners. Expected values are worked by hand.
    [Fact]
    public void TheTransformationMatrixConcatenatesInvertsAndMapsPointsAndBoxes()
    {
        AffineTransform ctm = new AffineTransform();
        ctm.Multiply(new AffineTransform(2, 0, 0, 2, 100, 50));
        ctm.Multiply(new AffineTransform(0, 1, -1, 0, 0, 0));
        ctm.Translate(10, 20);
        Assert.Equal(new double[] { 0, 2, -2, 0, 110, 70 },
            new[] { ctm.A, ctm.B, ctm.C, ctm.D, ctm.E, ctm.F });

        double[] points = { 1, 0, 3, 4 };
        ctm.TransformPoints(points);
        Assert.Equal(new double[] { 110, 72, 102, 76 }, points);
        Assert.Equal(new double[] { 100, 70, 110, 90 }, ctm.TransformBox(0, 0, 10, 5));

        AffineTransform inverse = new AffineTransform(ctm);
        inverse.Invert();
        Assert.Equal(new double[] { 0, -0.5, 0.5, 0, -35, 55 },
            new[] { inverse.A, inverse.B, inverse.C, inverse.D, inverse.E, inverse.F });
    }
}
