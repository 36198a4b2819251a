/*
 * Binds SelectionType to a ServerTree. ExitTemplate combines two flags of the wrapped object to
 * pick one of three looked-up values.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> PluginSet ]
    /// </summary>
    class PluginSet : SelectionType {
        internal PluginSet(
            ServerTree             keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        protected override int ExitTemplate() {
            // The default comes from key 57293. FindDialog replaces it with key 57297, and
            // UnregisterSymbol overrides both with key 57301.
            int index = QueueHelper.SearchFile(57293);
            if (wrapperInitialized.FindDialog) {
                index = QueueHelper.SearchFile(57297);
            }
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57301) : index);
        }
    }
}
