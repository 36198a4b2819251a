using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class Emulator : ConfigTable
    {
        private double _ContentInitiator;
        public Emulator()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654541))
        {
        }

        public Emulator(double keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654545))
        {
            // Stored directly; nothing in this class checks the range.
            _ContentInitiator = keywordsID;
        }

        public double UnregisterActivator
        {
            get
            {
                return _ContentInitiator;
            }
            set
            {
                _ContentInitiator = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // The array is new on each call, with its length and slot read from lookups, so the
            // current field value is always the one written.
            double[] ret = new double[QueueHelper.SearchFile(1654533)];
            ret[QueueHelper.SearchFile(1654537)] = _ContentInitiator;
            PaneSerializer.RebuildToolbar(dev, ret);
            // Called after the operand has been written.
            base.PublishSolution(keywordsID);
        }
    }
}
