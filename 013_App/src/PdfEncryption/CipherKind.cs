namespace PdfEncryption
{
    /// <summary>
    /// The cipher of the standard security handler, which starts with Rc4.
    /// </summary>
    internal enum CipherKind : int
    {
        Aes = 0,
        AesRevision6 = 1,
        Rc4 = 2
    }
}
