/*
 * Binds SelectionType to a MenuList. ExitTemplate returns the constant looked up for key 57289 and
 * does not read the wrapped object.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> VectorDesigner ]
    /// </summary>
    class VectorDesigner : SelectionType
    {
        internal VectorDesigner(
            MenuList             keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable)
        {
        }
        protected override int ExitTemplate()
        {
            return QueueHelper.SearchFile(57289);
        }
    }
}
