/*
 * Two operator classes of the same shape: ViewSet and DomainProvider each store two doubles,
 * InsertPath and ConnectMethod. They differ only in the type codes their constructors pass to
 * ConfigTable. Each PublishSolution writes the two values as a double array through
 * PaneSerializer.RebuildToolbar and then calls the base version, which appends the mapped string
 * for the instance's type.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Operator object whose two operands are written before its mapped string.
    /// </summary>
    public class ViewSet : ConfigTable
    {
        private double dataMap;
        private double activeLog;
        /// <summary>
        /// Operands stay at 0.0, with a type code different from the two-argument constructor.
        /// </summary>
        public ViewSet() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653857))
        {
        }
        public ViewSet(double keywordsID, double windowAvailable) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653861))
        {
            dataMap = keywordsID;
            activeLog = windowAvailable;
        }
        public double InsertPath
        {
            get
            {
                return dataMap;
            }
            set
            {
                dataMap = value;
            }
        }
        public double ConnectMethod
        {
            get
            {
                return activeLog;
            }
            set
            {
                activeLog = value;
            }
        }
        /// <summary>
        /// Copies dataMap and activeLog into looked-up slots of a new array, writes it, and then
        /// lets the base class write the mapped string.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653845)];
            handlerEnabled[QueueHelper.SearchFile(1653849)] = dataMap;
            handlerEnabled[QueueHelper.SearchFile(1653853)] = activeLog;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
    /// <summary>
    /// Same layout and output as ViewSet; only the type codes given to the base class differ, so
    /// the mapped string written after the values differs too.
    /// </summary>
    public class DomainProvider : ConfigTable
    {
        private double dataMap;
        private double activeLog;
        /// <summary>
        /// Operands stay at 0.0, and this constructor uses its own type code.
        /// </summary>
        public DomainProvider() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653877))
        {
        }
        public DomainProvider(double keywordsID, double windowAvailable) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653881))
        {
            dataMap = keywordsID;
            activeLog = windowAvailable;
        }
        public double InsertPath
        {
            get
            {
                return dataMap;
            }
            set
            {
                dataMap = value;
            }
        }
        public double ConnectMethod
        {
            get
            {
                return activeLog;
            }
            set
            {
                activeLog = value;
            }
        }
        /// <summary>
        /// Writes both values as an array, then the base class's mapped string.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653865)];
            handlerEnabled[QueueHelper.SearchFile(1653869)] = dataMap;
            handlerEnabled[QueueHelper.SearchFile(1653873)] = activeLog;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
}
