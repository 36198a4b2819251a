/*
 * Binds SelectionType to a DeploymentCollection. ExitTemplate returns one fixed looked-up value
 * and never reads the wrapped object.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> OutlineEditor ]
    /// </summary>
    class OutlineEditor : SelectionType
    {
        internal OutlineEditor(
            DeploymentCollection                keywordsID,
            MenuItemEventArgs                     windowAvailable)
            : base(keywordsID, windowAvailable)
        {
        }
        protected override int ExitTemplate()
        {
            // Key 57053 gives the same result for every instance.
            return QueueHelper.SearchFile(57053);
        }
    }
}
