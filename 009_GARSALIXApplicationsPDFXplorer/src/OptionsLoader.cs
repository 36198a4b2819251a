using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class OptionsLoader : ConfigTable
    {
        private double _ReservedActivator;
        public OptionsLoader()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654341))
        {
        }

        public OptionsLoader(double keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654345))
        {
            // Assigned to the field directly, so the one-argument constructor's value is not
            // clamped; only later sets through CloseDisk are.
            _ReservedActivator = keywordsID;
        }

        public double CloseDisk
        {
            get
            {
                return _ReservedActivator;
            }
            set
            {
                // Under the first bound the value is replaced by one constant, over the second by
                // another, and otherwise kept. NaN is kept because both comparisons fail.
                _ReservedActivator = value < QueueHelper.ToggleAssistant(1654301) ? QueueHelper.ToggleAssistant(1654325) : value > QueueHelper.ToggleAssistant(1654309) ? QueueHelper.ToggleAssistant(1654317) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // A new array is built each call from the current field, with its length and slot
            // taken from lookups.
            double[] ret = new double[QueueHelper.SearchFile(1654333)];
            ret[QueueHelper.SearchFile(1654337)] = _ReservedActivator;
            PaneSerializer.RebuildToolbar(dev, ret);
            // Runs after the operand.
            base.PublishSolution(keywordsID);
        }
    }
}
