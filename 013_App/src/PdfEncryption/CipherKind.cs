namespace PdfEncryption
{
    /// <summary>
    /// Aes is zero and so the default cipher.
    /// </summary>
    internal enum CipherKind : int
    {
        Aes = 0,
        AesRevision6 = 1,
        Rc4 = 2
    }
}
