namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// XML attribute names and number format that DatabaseDesigner writes (ToggleMemory) and reads back (Detach).
    /// </summary>
    internal static class MapHandling
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string AssemblyReporting;
    }

    internal static class StyleController
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string HasSeparators;
    }

    internal static class ExpressionUtil
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string POST;
    }

    internal static class XRGanttBuilder
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string HandleSession;
    }

    /// <summary>
    /// The settings-table key under which DatabaseDesigner.Detach stores the parent key.
    /// </summary>
    internal static class FlowController
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly string PrintFile;
    }
}
