/*
 * A base that keeps a ContextSet, a PageHelper and a byte for subclasses, with no-op virtual
 * InsertGroup and ReplaceWindow for them to override. The constructor stores all three and sets
 * queryHeader and propStoreAvailable to one tabled value, and messageMap and valuesCount to
 * another. IncreaseStub lets the PageHelper be replaced later, while RegisterSymbol only reads the
 * ContextSet.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace GARSALIX.Applications.PDFXplorer {
    internal class SolutionManager
    {
        internal SolutionManager(ContextSet wrapperSet, PageHelper colorInitialized, byte childCaption)
        {
            captionToken = wrapperSet;
            outputHandle = colorInitialized;
            this.activeLog = childCaption;
            // Both doubles start equal, as do both ints on the next line; subclasses may change
            // them separately afterwards.
            queryHeader = propStoreAvailable = FileStream.AllocateMenu(71749);
            messageMap = valuesCount = FileStream.ProcessOutline(71757);
        }

        // Private and protected fields
        protected const int propStoreCount = 256;
        protected const int syncObjectEnabled = 0x08;
        protected const int activeCancel = 255;
        protected ContextSet captionToken;
        protected PageHelper outputHandle;
        protected int messageMap, valuesCount;
        protected double queryHeader, propStoreAvailable;
        protected int currentColor;
        protected byte activeLog;
        

        internal PageHelper IncreaseStub
        {
            set { outputHandle = value;  }
            get { return outputHandle; }
        }

        internal ContextSet RegisterSymbol {
            get
            {
                return captionToken;
            }   
        } 


        // Public methods
        internal virtual void InsertGroup() { }

        /// <summary>
        /// Empty by default, so calling it on a subclass that does not override it does nothing.
        /// </summary>
        internal virtual void ReplaceWindow(int[] wrapperSet, 
                                            int colorInitialized, int childCaption,
                                            int idInstance, int currentCategory) { }
    }
}
