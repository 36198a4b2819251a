namespace GARSALIX.Applications.PDFXplorer
{
    // The member names come from the callers (SymbolDictionary); no file shows their values.
    internal enum GraphicsDevice
    {
        CorePddocs,
        EMF,
    }
}
