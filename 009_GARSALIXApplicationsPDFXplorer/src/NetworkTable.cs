/*
 * NetworkTable is an operator object with two double operands. The parameterless constructor and
 * the two-argument constructor pass different type codes to ConfigTable. PublishSolution writes
 * both values as a double array through PaneSerializer.RebuildToolbar, then calls the base version
 * so the mapped string comes after them.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    public class NetworkTable : ConfigTable
    {
        private double captionPosition;
        private double propStoreInitialized;
        /// <summary>
        /// Both operands stay at 0.0; the type code differs from the one the other constructor
        /// passes.
        /// </summary>
        public NetworkTable() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653897))
        {
        }
        public NetworkTable(double keywordsID, double windowAvailable) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653901))
        {
            captionPosition = keywordsID;
            propStoreInitialized = windowAvailable;
        }
        public double ToggleXmlFile
        {
            get
            {
                return captionPosition;
            }
            set
            {
                captionPosition = value;
            }
        }
        public double LoadGroup
        {
            get
            {
                return propStoreInitialized;
            }
            set
            {
                propStoreInitialized = value;
            }
        }
        /// <summary>
        /// The array size and the slot indices come from lookups. The base call must stay last so
        /// the values precede the mapped string.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653885)];
            handlerEnabled[QueueHelper.SearchFile(1653889)] = captionPosition;
            handlerEnabled[QueueHelper.SearchFile(1653893)] = propStoreInitialized;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
}
