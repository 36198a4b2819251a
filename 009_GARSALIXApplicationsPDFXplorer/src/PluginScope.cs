/*
 * Binds SelectionType to an AspectService and serves as the base of AspectSet. ExitTemplate picks
 * the value for key 57037 or 57033 from the wrapped object's ExitTemplate.UnregisterSymbol flag.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> PluginScope ]
    /// </summary>
    class PluginScope : SelectionType {
        internal PluginScope(
            AspectService                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        protected override int ExitTemplate() {
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57037) : QueueHelper.SearchFile(57033));
        }
    }
}
