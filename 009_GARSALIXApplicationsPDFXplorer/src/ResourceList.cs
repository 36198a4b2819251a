using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ResourceList : ConfigTable
    {
        /// <summary>
        /// All three fields are placed into one array in PublishSolution, each at its own looked-up
        /// slot.
        /// </summary>
        private double _CurrentColor;
        private double _ActivityMethod;
        private double _ContentPath;
        public ResourceList()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654673))
        {
        }

        public ResourceList(double keywordsID, double windowAvailable, double firstCategory)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654677))
        {
            // Going through properties means every argument is range-checked. An argument above
            // UnregisterMenu's upper bound, for example, becomes that property's upper replacement
            // value.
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
                // Each setter follows the same pattern: under the first bound gives one
                // replacement, over the second gives another, and otherwise the value is kept. NaN
                // is kept since both comparisons are false.
                _CurrentColor = value < QueueHelper.ToggleAssistant(1654561) ? QueueHelper.ToggleAssistant(1654585) : value > QueueHelper.ToggleAssistant(1654569) ? QueueHelper.ToggleAssistant(1654577) : value;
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
                // Bounds and replacements come from this property's own lookup keys and can differ
                // from the other two.
                _ActivityMethod = value < QueueHelper.ToggleAssistant(1654593) ? QueueHelper.ToggleAssistant(1654617) : value > QueueHelper.ToggleAssistant(1654601) ? QueueHelper.ToggleAssistant(1654609) : value;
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
                _ContentPath = value < QueueHelper.ToggleAssistant(1654625) ? QueueHelper.ToggleAssistant(1654649) : value > QueueHelper.ToggleAssistant(1654633) ? QueueHelper.ToggleAssistant(1654641) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // The array is refilled from the fields on every call, so the latest property values
            // are written.
            double[] ret = new double[QueueHelper.SearchFile(1654657)];
            ret[QueueHelper.SearchFile(1654661)] = _CurrentColor;
            ret[QueueHelper.SearchFile(1654665)] = _ActivityMethod;
            ret[QueueHelper.SearchFile(1654669)] = _ContentPath;
            PaneSerializer.RebuildToolbar(dev, ret);
            // Called after the operands.
            base.PublishSolution(keywordsID);
        }
    }
}
