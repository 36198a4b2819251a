using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class MemoryInvoker : ConfigTable
    {
        private double _ActivityMethod;
        public MemoryInvoker()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654449))
        {
        }

        public MemoryInvoker(double keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654453))
        {
            // Uses the property, so the constructor argument is clamped like any later assignment.
            CloneIcon = keywordsID;
        }

        public double CloneIcon
        {
            get
            {
                return _ActivityMethod;
            }
            set
            {
                // Values under the first bound become one replacement constant, values over the
                // second bound another, and the rest are kept. NaN slips through because both
                // comparisons are false.
                _ActivityMethod = value < QueueHelper.ToggleAssistant(1654409) ? QueueHelper.ToggleAssistant(1654433) : value > QueueHelper.ToggleAssistant(1654417) ? QueueHelper.ToggleAssistant(1654425) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // Built fresh on every call; the length and slot come from lookups.
            double[] ret = new double[QueueHelper.SearchFile(1654441)];
            ret[QueueHelper.SearchFile(1654445)] = _ActivityMethod;
            PaneSerializer.RebuildToolbar(dev, ret);
            // Base output follows the operand.
            base.PublishSolution(keywordsID);
        }
    }
}
