using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ProcessFactory : ConfigTable
    {
        /// <summary>
        /// Neither field is checked or clamped; null and any number are accepted.
        /// </summary>
        private double[] _UserLoaded;
        private double _MsgLength;
        public ProcessFactory()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654493))
        {
        }

        public ProcessFactory(double[] keywordsID, double windowAvailable)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654497))
        {
            _UserLoaded = keywordsID;
            _MsgLength = windowAvailable;
        }

        public double[] ExitMenuItem
        {
            get
            {
                return _UserLoaded;
            }
            set
            {
                _UserLoaded = value;
            }
        }

        public double DeleteCondition
        {
            get
            {
                return _MsgLength;
            }
            set
            {
                _MsgLength = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            // This byte always comes first, ahead of the array contents.
            keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654473));

            if (_UserLoaded != null)
            {
                // Skipped when null, leaving the first byte directly followed by the next two.
                PaneSerializer.RebuildToolbar(keywordsID, _UserLoaded);
            }

            // Both bytes are always written, right after the array part.
            keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654477));
            keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654481));
            Stream dev = keywordsID;
            // _MsgLength is wrapped in a fresh array so it goes through the same number writer as
            // the list.
            double[] ret = new double[QueueHelper.SearchFile(1654485)];
            ret[QueueHelper.SearchFile(1654489)] = _MsgLength;
            PaneSerializer.RebuildToolbar(dev, ret);
            // Base output comes after everything above.
            base.PublishSolution(keywordsID);
        }
    }
}
