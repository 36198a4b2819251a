/*
 * Binds SelectionType to a DialogToken; this is the only public sibling here. ExitTemplate picks
 * key 57285 or 57281 from the wrapped object's ExitTemplate.UnregisterSymbol flag.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> QueueDictionary ]
    /// </summary>
    public class QueueDictionary : SelectionType
    {
        internal QueueDictionary(
            DialogToken                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable)
        {
        }
        protected override int ExitTemplate()
        {
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57285) : QueueHelper.SearchFile(57281));
        }
    }
}
