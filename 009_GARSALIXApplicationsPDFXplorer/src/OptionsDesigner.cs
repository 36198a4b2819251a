/*
 * Binds SelectionType to a ProcessContext. Unlike most siblings, ExitTemplate ignores the wrapped
 * object's state.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> OptionsDesigner ]
    /// </summary>
    class OptionsDesigner : SelectionType
    {
        internal OptionsDesigner(
            ProcessContext             keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable)
        {
        }
        protected override int ExitTemplate()
        {
            // The result is the constant looked up for key 57041, whatever flags the wrapped
            // object has.
            return QueueHelper.SearchFile(57041);
        }
    }
}
