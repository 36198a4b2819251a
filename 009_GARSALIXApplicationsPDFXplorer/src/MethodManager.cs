/*
 * Binds SelectionType to a SelectionQueue. ExitTemplate chooses between the values for keys 57049
 * and 57045 from the wrapped object's ExitTemplate.UnregisterSymbol flag.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> MethodManager ]
    /// </summary>
    class MethodManager : SelectionType {
        internal MethodManager(
            SelectionQueue                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        protected override int ExitTemplate() {
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57049) : QueueHelper.SearchFile(57045));
        }
    }
}
