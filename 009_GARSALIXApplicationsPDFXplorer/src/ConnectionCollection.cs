/*
 * Operator object with two double operands. Its two constructors pass different fixed type codes
 * to the base class. PublishSolution writes both values as a double array through
 * PaneSerializer.RebuildToolbar and then lets the base class append the mapped string.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    public class ConnectionCollection : ConfigTable
    {
        private double captionPosition;
        private double propStoreInitialized;
        /// <summary>
        /// Leaves both operands at 0.0 and passes a different type constant than the two-argument
        /// constructor does.
        /// </summary>
        public ConnectionCollection() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653837))
        {
        }
        public ConnectionCollection(double keywordsID, double windowAvailable) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653841))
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
        /// Puts each field into its slot of a freshly sized array, writes the array, then calls the
        /// base version so the mapped string follows the values.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653825)];
            handlerEnabled[QueueHelper.SearchFile(1653829)] = captionPosition;
            handlerEnabled[QueueHelper.SearchFile(1653833)] = propStoreInitialized;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
}
