/*
 * SelectionType variant built from a PartitionLayout, handing it and the menu event arguments to
 * the base.
 */
using DevExpress.XtraBars;

namespace GARSALIX.Applications.PDFXplorer
{
    public class TextFileConverter : SelectionType
    {
        internal TextFileConverter(PartitionLayout keywordsID, MenuItemEventArgs windowAvailable) : base(keywordsID, windowAvailable)
        { }


        /// <summary>
        /// Chooses between two looked-up codes by the wrapped template's UnregisterSymbol flag.
        /// </summary>
        protected override int ExitTemplate() =>
            (this.wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57309) : QueueHelper.SearchFile(57305));
    }
}
