using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class SymbolHelper : ConfigTable
    {
        private double _SegmentControl;
        public SymbolHelper()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654525))
        {
        }

        public SymbolHelper(double keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654529))
        {
            // No range check is applied here or in the setter.
            _SegmentControl = keywordsID;
        }

        public double ExitTextFile
        {
            get
            {
                return _SegmentControl;
            }
            set
            {
                _SegmentControl = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // Built fresh from the current field on every publish; its length and slot come from
            // lookups.
            double[] ret = new double[QueueHelper.SearchFile(1654517)];
            ret[QueueHelper.SearchFile(1654521)] = _SegmentControl;
            PaneSerializer.RebuildToolbar(dev, ret);
            // The base writes after the operand.
            base.PublishSolution(keywordsID);
        }
    }
}
