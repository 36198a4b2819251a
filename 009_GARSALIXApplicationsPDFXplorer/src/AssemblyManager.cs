/*
 * Binds SelectionType to a PackageManager. ExitTemplate depends only on the wrapped object's
 * ExitTemplate.UnregisterSymbol flag, which picks between the values looked up for keys 57029 and
 * 57025.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> AssemblyManager ]
    /// </summary>
    class AssemblyManager : SelectionType {
        internal AssemblyManager(
            PackageManager                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        protected override int ExitTemplate() {
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57029) : QueueHelper.SearchFile(57025));
        }
    }
}
