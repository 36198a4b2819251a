/*
 * Holds one number that is clamped into a range when set, and writes it to a stream as a
 * one-element number array before handing the stream to the ConfigTable base writer. The two
 * constructors pass different looked-up operator types to the base.
 */
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ActionLoader : ConfigTable
    {
        private double _ActivityMethod;
        public ActionLoader()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654401))
        {
        }

        public ActionLoader(double keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654405))
        {
            // Assigns through CloneIcon rather than the field, so the constructor argument is
            // clamped the same way as later assignments.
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
                // Below one looked-up bound the value is replaced by one constant, and above a
                // second bound by another; otherwise it is kept. NaN fails both comparisons and is
                // stored unchanged.
                _ActivityMethod = value < QueueHelper.ToggleAssistant(1654361) ? QueueHelper.ToggleAssistant(1654385) : value > QueueHelper.ToggleAssistant(1654369) ? QueueHelper.ToggleAssistant(1654377) : value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            Stream dev = keywordsID;
            // The array is rebuilt from the current field on every call, with its length and slot
            // both read from lookups.
            double[] ret = new double[QueueHelper.SearchFile(1654393)];
            ret[QueueHelper.SearchFile(1654397)] = _ActivityMethod;
            PaneSerializer.RebuildToolbar(dev, ret);
            // The base runs after the operand, so whatever it writes follows the number.
            base.PublishSolution(keywordsID);
        }
    }
}
