/*
 * Two operator classes that follow one pattern: each stores double operands and passes a fixed
 * type code to ConfigTable. Addin stores four values and SelectionContext stores one. Each
 * PublishSolution copies its values into a new double array, writes it with
 * PaneSerializer.RebuildToolbar, then calls the base version so the mapped string follows.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Operator object with four double operands, reached through ToggleXmlFile, LoadGroup,
    /// DeleteProject and OpenVector.
    /// </summary>
    public class Addin : ConfigTable
    {
        private double captionPosition;
        private double propStoreInitialized;
        private double handlerEnabled;
        private double address;
        /// <summary>
        /// All four operands start at 0.0, and the type code passed to the base differs from the
        /// one the four-argument constructor uses.
        /// </summary>
        public Addin() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653925))
        {
        }
        public Addin(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653929))
        {
            captionPosition = keywordsID;
            propStoreInitialized = windowAvailable;
            handlerEnabled = firstCategory;
            address = lastHandler;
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
        public double DeleteProject
        {
            get
            {
                return handlerEnabled;
            }
            set
            {
                handlerEnabled = value;
            }
        }
        public double OpenVector
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }
        /// <summary>
        /// The local array shadows the handlerEnabled field, so the field is reached as
        /// this.handlerEnabled. Renaming either of them without care would write the wrong value.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653905)];
            handlerEnabled[QueueHelper.SearchFile(1653909)] = captionPosition;
            handlerEnabled[QueueHelper.SearchFile(1653913)] = propStoreInitialized;
            handlerEnabled[QueueHelper.SearchFile(1653917)] = this.handlerEnabled;
            handlerEnabled[QueueHelper.SearchFile(1653921)] = address;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
    /// <summary>
    /// Operator object with one double operand, exposed as AllocateCondition.
    /// </summary>
    public class SelectionContext : ConfigTable
    {
        private double captionCache;
        /// <summary>
        /// The operand stays at 0.0, and this constructor passes its own type code.
        /// </summary>
        public SelectionContext() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653941))
        {
        }
        public SelectionContext(double keywordsID) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653945))
        {
            captionCache = keywordsID;
        }
        public double AllocateCondition
        {
            get
            {
                return captionCache;
            }
            set
            {
                captionCache = value;
            }
        }
        /// <summary>
        /// Writes the single value as a one-slot-per-value array, then the base class writes the
        /// mapped string.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            Stream firstCategory = keywordsID;
            double[] handlerEnabled = new double[QueueHelper.SearchFile(1653933)];
            handlerEnabled[QueueHelper.SearchFile(1653937)] = captionCache;
            PaneSerializer.RebuildToolbar(firstCategory, handlerEnabled);
            base.PublishSolution(keywordsID);
        }
    }
}
