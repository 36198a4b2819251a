namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The content-stream operators, the XML element and attribute names and the name separator
    /// that ActionProvider writes under these names (written from its callers).
    /// </summary>
    public partial class ActionProvider
    {
        // Its value is only in the hidden tables, which are absent.
        private static readonly string XSETTING_ALLOCATION, XSETTING_CONVERT, DELTA_VOLUME, TOGGLE_INTOOLS_WINDOW_ADDOIN,
            XSETTING_BUBBLOW, TOGGLE_WORKFLOW_MENU_ADDIN, XSETTING_COMPARISONS, hyphenechn, XSETTING_INVOICEID;
    }
}
