using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class TreeNodeCollection : ConfigTable
    {
        private ServerDesigner _TextDisposed;
        public TreeNodeCollection()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654465))
        {
        }

        public TreeNodeCollection(ServerDesigner keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654469))
        {
            // Stored unchanged; the value is not checked.
            _TextDisposed = keywordsID;
        }

        public ServerDesigner CloseVector
        {
            get
            {
                return _TextDisposed;
            }
            set
            {
                _TextDisposed = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            long[] ret = new long[QueueHelper.SearchFile(1654457)];
            // Converted to int first, then widened to long when stored in the slot.
            ret[QueueHelper.SearchFile(1654461)] = (int)_TextDisposed;
            PaneSerializer.ToggleDialog(dev, ret);
            // The base runs after the operand.
            base.PublishSolution(keywordsID);
        }
    }
}
