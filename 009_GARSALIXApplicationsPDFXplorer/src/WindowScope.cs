using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class WindowScope : ConfigTable
    {
        private NetworkSerializer _StartReason;
        public WindowScope()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654509))
        {
        }

        public WindowScope(NetworkSerializer keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654513))
        {
            // Stored as given, with no validation.
            _StartReason = keywordsID;
        }

        public NetworkSerializer ShowWindow
        {
            get
            {
                return _StartReason;
            }
            set
            {
                _StartReason = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            long[] ret = new long[QueueHelper.SearchFile(1654501)];
            // Converted to int and then widened to long in the array slot.
            ret[QueueHelper.SearchFile(1654505)] = (int)_StartReason;
            PaneSerializer.ToggleDialog(dev, ret);
            // The base runs after the operand.
            base.PublishSolution(keywordsID);
        }
    }
}
