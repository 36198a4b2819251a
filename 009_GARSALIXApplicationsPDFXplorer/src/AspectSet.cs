/*
 * Specializes PluginScope for a wrapped XmlFileStream. It reports a fixed OpenStream value, sets
 * up an array of long-keyed ConfigResolver dictionaries, and picks one of two looked-up values
 * from the stream's IncreaseForm flag. Every constant comes from QueueHelper.SearchFile by numeric
 * key.
 */
using DevExpress.XtraTreeList.Nodes;
using System.Xml.Serialization;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> PluginScope --> AspectSet ]
    /// </summary>
    class AspectSet : PluginScope {
        internal AspectSet(
            XmlFileStream                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        internal override int OpenStream {
            get { return QueueHelper.SearchFile(57001); }
        }
        protected override void AllocateTemplate() {
            // Only the two indexed slots receive dictionaries; any other slot of the array stays
            // null.
            rootVariable = new Dictionary<long, ConfigResolver>[QueueHelper.SearchFile(57005)];

            rootVariable[QueueHelper.SearchFile(57009)] = new Dictionary<long, ConfigResolver>();

            rootVariable[QueueHelper.SearchFile(57013)] = new Dictionary<long, ConfigResolver>();
        }
        internal override int ReplaceFunction() {
            // wrapperInitialized must hold an XmlFileStream; with any other type the as-cast
            // yields null and reading IncreaseForm throws.
            XmlFileStream stream = (wrapperInitialized as XmlFileStream);
            return (stream.IncreaseForm ? QueueHelper.SearchFile(57021) : QueueHelper.SearchFile(57017));
        }
    }
}
