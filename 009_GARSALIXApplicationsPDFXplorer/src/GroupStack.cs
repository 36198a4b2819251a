/*
 * Holds nine values behind plain get/set properties: two double arrays, two doubles, an int, an
 * affine transform and three other references. It builds a new double array from them in
 * OpenOutline. OpenOutline reads only the LoadOutline array and the DomainDesigner it is given;
 * every other field is just stored and returned. The array field starts null and OpenOutline
 * indexes it, so LoadOutline must be set before that call. TreeNodeScope alongside is a separate
 * pair of doubles with accessors.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GroupStack
    {

        #region Fields (9) 
        /// <summary>
        /// Backing array for LoadOutline. It is the only stored field that OpenOutline reads, and
        /// OpenOutline never writes to it.
        /// </summary>
        private double[] keywordsID;
        private double[] windowAvailable;
        private ActivatorFactory firstCategory;
        private object lastHandler;
        private ServerType previousLock;
        private double uriSet;
        private double urlCollection;
        private AffineTransform urlLength;
        private int firstPropStore;

        /// <summary>
        /// Internal, so instances are created only inside this assembly. Every field starts at its
        /// default: null for the arrays and references, zero for the numbers.
        /// </summary>
        internal GroupStack()
            : base()
        {
        }
        #endregion Fields 

        #region Properties (9) 

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] LoadOutline
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] ToggleBitmap
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActivatorFactory IncreaseXmlFile
        {
            get { return firstCategory; }
            set { firstCategory = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public object OpenNetwork
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ServerType ListActivity
        {
            get { return previousLock; }
            set { previousLock = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double AttachView
        {
            get { return uriSet; }
            set { uriSet = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double ExitProject
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public AffineTransform CheckBookmark
        {
            get { return urlLength; }
            set { urlLength = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ResolvePane
        {
            get { return firstPropStore; }
            set { firstPropStore = value; }
        }

        #endregion Properties 

        /// <summary>
        /// Allocates an array whose length comes from a looked-up count and copies entries of the
        /// stored LoadOutline array into looked-up slots. It then twice compares a slot with a
        /// scaled property of the argument, first ToggleAssistant and then BuildFile. When the slot
        /// is larger, a slot is overwritten with that scaled value. Any slot not written stays 0.0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] OpenOutline(DomainDesigner keywordsID)
        {
            double[] returnArray = new double[QueueHelper.SearchFile(82901)];
            // The parameter shares the field's name, so this. is what selects the stored array;
            // without it the index would apply to the DomainDesigner argument.
            returnArray[QueueHelper.SearchFile(82905)] = this.keywordsID[QueueHelper.SearchFile(82909)];
            returnArray[QueueHelper.SearchFile(82913)] = this.keywordsID[QueueHelper.SearchFile(82917)];
            returnArray[QueueHelper.SearchFile(82921)] = this.keywordsID[QueueHelper.SearchFile(82925)];           
            // Acts as an upper bound. A copied entry of 12 against a scaled limit of 10 passes the
            // test and 10 is written; an entry of 8 leaves the slot unchanged.
            if (returnArray[QueueHelper.SearchFile(82929)] > QueueHelper.ToggleAssistant(82933) * keywordsID.ToggleAssistant)
            {
                returnArray[QueueHelper.SearchFile(82941)] = QueueHelper.ToggleAssistant(82945) * keywordsID.ToggleAssistant;
            }
            returnArray[QueueHelper.SearchFile(82953)] = this.keywordsID[QueueHelper.SearchFile(82957)];           
            if (returnArray[QueueHelper.SearchFile(82961)] > QueueHelper.ToggleAssistant(82965) * keywordsID.BuildFile)
            {
                returnArray[QueueHelper.SearchFile(82973)] = QueueHelper.ToggleAssistant(82977) * keywordsID.BuildFile;
            }            
            return returnArray;
        }
    }

    /// <summary>
    /// Plain pair of doubles. The parameterless constructor leaves both at 0.0, and the properties
    /// read and write them without any checks.
    /// </summary>
    internal class TreeNodeScope
    {
        private double keywordsID;
        private double windowAvailable;

        internal TreeNodeScope() { }

        internal TreeNodeScope(double keywordsID, double windowAvailable)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
        }

        internal double SearchFile
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }

        internal double RebuildToolbar
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }
    }    
}
