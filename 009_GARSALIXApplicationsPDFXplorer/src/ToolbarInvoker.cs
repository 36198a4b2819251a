/*
 * SelectionType variant built from an AddinCollection whose ExitTemplate returns one fixed
 * looked-up code.
 */
using DevExpress.XtraBars;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ToolbarInvoker : SelectionType
    {
        internal ToolbarInvoker(AddinCollection keywordsID, MenuItemEventArgs windowAvailable) : base(keywordsID, windowAvailable)
        { }

        protected override int ExitTemplate() => QueueHelper.SearchFile(57313);
    }
}
