/*
 * Adds no behaviour of its own; both constructors pass straight to PaneHelper.
 */
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public class IconQueue : PaneHelper
    {
        public IconQueue() : base()
        {
        }

        public IconQueue(string wrapperSet)
            : base(wrapperSet)
        {
        }
    }
}
