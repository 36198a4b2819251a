using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ViewInvoker : ConfigTable
    {
        /// <summary>
        /// PublishSolution combines these three fields into one array, each at a looked-up slot.
        /// </summary>
        private double _CurrentColor;
        private double _ActivityMethod;
        private double _ContentPath;
        public ViewInvoker()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654793))
        {
        }

        public ViewInvoker(double keywordsID, double windowAvailable, double firstCategory)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654797))
        {
            // Setters are used so every argument is range-checked. A value below CloneIcon's lower
            // bound, for instance, is stored as its lower replacement.
            UnregisterMenu = keywordsID;
            CloneIcon = windowAvailable;
            NavigateProcess = firstCategory;
        }

        public double UnregisterMenu
        {
            get
            {
                return _CurrentColor;
            }
            set
            {
                // Each property clamps the same way: under the first bound gives one replacement,
                // over the second another, and otherwise the value is kept. NaN is kept because
                // both comparisons are false.
                _CurrentColor = value < QueueHelper.ToggleAssistant(1654681) ? QueueHelper.ToggleAssistant(1654705) : value > QueueHelper.ToggleAssistant(1654689) ? QueueHelper.ToggleAssistant(1654697) : value;
            }
        }

        public double CloneIcon
        {
            get
            {
                return _ActivityMethod;
            }
            set
            {
                // Each property has its own lookup keys for bounds and replacements, so the ranges
                // may differ.
                _ActivityMethod = value < QueueHelper.ToggleAssistant(1654713) ? QueueHelper.ToggleAssistant(1654737) : value > QueueHelper.ToggleAssistant(1654721) ? QueueHelper.ToggleAssistant(1654729) : value;
            }
        }

        public double NavigateProcess
        {
            get
            {
                return _ContentPath;
            }
            set
            {
                _ContentPath = value < QueueHelper.ToggleAssistant(1654745) ? QueueHelper.ToggleAssistant(1654769) : value > QueueHelper.ToggleAssistant(1654753) ? QueueHelper.ToggleAssistant(1654761) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // A new array is filled each call, so later property changes appear in the next
            // publish.
            double[] ret = new double[QueueHelper.SearchFile(1654777)];
            ret[QueueHelper.SearchFile(1654781)] = _CurrentColor;
            ret[QueueHelper.SearchFile(1654785)] = _ActivityMethod;
            ret[QueueHelper.SearchFile(1654789)] = _ContentPath;
            PaneSerializer.RebuildToolbar(dev, ret);
            // The base runs after all three operands.
            base.PublishSolution(keywordsID);
        }
    }
}
