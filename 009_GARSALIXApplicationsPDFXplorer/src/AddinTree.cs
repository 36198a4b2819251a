using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AddinTree : ConfigTable
    {
        /// <summary>
        /// These four fields feed one array in PublishSolution, each at a slot given by a lookup.
        /// </summary>
        private double _SettingContainer;
        private double _ContentInitiator;
        private double _StreamElement;
        private double _MsgLength;
        public AddinTree()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654097))
        {
        }

        public AddinTree(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654101))
        {
            // Setters are used on purpose, so every argument is range-checked. For example, an
            // argument above a property's upper bound is stored as that property's upper
            // replacement value.
            ExtractOptions = keywordsID;
            UnregisterActivator = windowAvailable;
            LoadGroup = firstCategory;
            Enable = lastHandler;
        }

        public double ExtractOptions
        {
            get
            {
                return _SettingContainer;
            }
            set
            {
                // Each property uses the same clamp pattern: below the first bound yields one
                // replacement, above the second bound yields another, and anything else passes
                // through. NaN passes through because both comparisons are false.
                _SettingContainer = value < QueueHelper.ToggleAssistant(1653949) ? QueueHelper.ToggleAssistant(1653973) : value > QueueHelper.ToggleAssistant(1653957) ? QueueHelper.ToggleAssistant(1653965) : value;
            }
        }

        public double UnregisterActivator
        {
            get
            {
                return _ContentInitiator;
            }
            set
            {
                // Bounds and replacements differ for each property, and each is read from its own
                // lookup keys.
                _ContentInitiator = value < QueueHelper.ToggleAssistant(1653981) ? QueueHelper.ToggleAssistant(1654005) : value > QueueHelper.ToggleAssistant(1653989) ? QueueHelper.ToggleAssistant(1653997) : value;
            }
        }

        public double LoadGroup
        {
            get
            {
                return _StreamElement;
            }
            set
            {
                _StreamElement = value < QueueHelper.ToggleAssistant(1654013) ? QueueHelper.ToggleAssistant(1654037) : value > QueueHelper.ToggleAssistant(1654021) ? QueueHelper.ToggleAssistant(1654029) : value;
            }
        }

        public double Enable
        {
            get
            {
                return _MsgLength;
            }
            set
            {
                _MsgLength = value < QueueHelper.ToggleAssistant(1654045) ? QueueHelper.ToggleAssistant(1654069) : value > QueueHelper.ToggleAssistant(1654053) ? QueueHelper.ToggleAssistant(1654061) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // The array is built fresh from the current field values on every call, so property
            // changes made between publishes appear in the next write.
            double[] ret = new double[QueueHelper.SearchFile(1654077)];
            ret[QueueHelper.SearchFile(1654081)] = _SettingContainer;
            ret[QueueHelper.SearchFile(1654085)] = _ContentInitiator;
            ret[QueueHelper.SearchFile(1654089)] = _StreamElement;
            ret[QueueHelper.SearchFile(1654093)] = _MsgLength;
            PaneSerializer.RebuildToolbar(dev, ret);
            // The base runs last, after all four operands.
            base.PublishSolution(keywordsID);
        }
    }
}
