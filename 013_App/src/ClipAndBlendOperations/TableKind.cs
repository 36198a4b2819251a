namespace ClipAndBlendOperations
{
    /// <summary>
    /// Literal is zero and so the default table kind.
    /// </summary>
    internal enum CipherKind : int
    {
        Aes = 0,
        AesRevision6 = 1,
        Rc4 = 2
    }
}
