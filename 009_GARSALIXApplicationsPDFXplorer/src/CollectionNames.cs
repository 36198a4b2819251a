namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Index kinds of the check/radio field's appearance entries (DomainStack's constructor casts them to int).
    /// </summary>
    internal enum FilterType
    {
        // The names come from the callers; no file shows their values.
        Builder,
        Front,
        Back,
        Console,
    }

    /// <summary>
    /// Numbers DomainStack passes to the double parameters of PdfArray, PdfNumber, FileDesigner and LineEditor.
    /// </summary>
    internal static class FilterSource
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly double None, Application, ObjectwithFolder, ObjectwithState, ObjectwithStateandEvent;
    }

    /// <summary>
    /// The prefix DomainStack.BuildDevice strips from the text it is given.
    /// </summary>
    internal static class Utility
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string OuterXml;
    }
}
