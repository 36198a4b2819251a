using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DriveFactory : ConfigTable
    {
        /// <summary>
        /// All four fields are collected into one array by PublishSolution, each at its own
        /// looked-up slot.
        /// </summary>
        private double _SettingContainer;
        private double _ContentInitiator;
        private double _StreamElement;
        private double _MsgLength;
        public DriveFactory()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654253))
        {
        }

        public DriveFactory(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654257))
        {
            // Assigning through properties applies each clamp. A value below a property's lower
            // bound, for instance, is stored as that property's lower replacement value.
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
                // Clamp pattern shared by all four properties: under the first bound it gives one
                // replacement, over the second bound another, and otherwise the input. NaN is kept
                // because both comparisons are false for it.
                _SettingContainer = value < QueueHelper.ToggleAssistant(1654105) ? QueueHelper.ToggleAssistant(1654129) : value > QueueHelper.ToggleAssistant(1654113) ? QueueHelper.ToggleAssistant(1654121) : value;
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
                // Each property reads its bounds and replacements from its own set of lookup keys,
                // so the ranges can differ.
                _ContentInitiator = value < QueueHelper.ToggleAssistant(1654137) ? QueueHelper.ToggleAssistant(1654161) : value > QueueHelper.ToggleAssistant(1654145) ? QueueHelper.ToggleAssistant(1654153) : value;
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
                _StreamElement = value < QueueHelper.ToggleAssistant(1654169) ? QueueHelper.ToggleAssistant(1654193) : value > QueueHelper.ToggleAssistant(1654177) ? QueueHelper.ToggleAssistant(1654185) : value;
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
                _MsgLength = value < QueueHelper.ToggleAssistant(1654201) ? QueueHelper.ToggleAssistant(1654225) : value > QueueHelper.ToggleAssistant(1654209) ? QueueHelper.ToggleAssistant(1654217) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // A new array is filled on each call, so the output always reflects the latest
            // property values.
            double[] ret = new double[QueueHelper.SearchFile(1654233)];
            ret[QueueHelper.SearchFile(1654237)] = _SettingContainer;
            ret[QueueHelper.SearchFile(1654241)] = _ContentInitiator;
            ret[QueueHelper.SearchFile(1654245)] = _StreamElement;
            ret[QueueHelper.SearchFile(1654249)] = _MsgLength;
            PaneSerializer.RebuildToolbar(dev, ret);
            // The base runs after the operands have been written.
            base.PublishSolution(keywordsID);
        }
    }
}
