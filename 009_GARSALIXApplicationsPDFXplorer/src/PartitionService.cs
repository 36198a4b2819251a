using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A colour space describes the interpretation of the values of a tiles image data. 
    /// </summary>
    public class PartitionService
    {
        protected BookmarkSerializer colorInitialized;

        private double childCaption;

        private LineLayout idInstance;
        
        private ComponentType currentCategory;
        
        private double containerHandle;

        private double[] outputInitialized;

        /// <summary>
        /// Constructor taking a colour space and a value.
        /// </summary>
        /// <param name="wrapperSet">the colour space</param>
        /// <param name="colorInitialized">the value stored in AddPage</param>
        public PartitionService(BookmarkSerializer wrapperSet, double colorInitialized)
        {
            // Setting these through the properties means the ControlQueue check on ReplaceFunction
            // applies. Assigning null to AttachControl last also sets DetachEmulator to 792 again.
            ReplaceFunction = wrapperSet;
            AddPage = colorInitialized;
            DisableVector = LineLayout.Right;
            FindStore = ComponentType.Layout;
            DetachEmulator = 792;
            AttachControl = null;
        }

        /// <summary>
        /// Default constructor, using a new default colour space.
        /// </summary>
        public PartitionService() : this(new VectorService(), 612)
        {
        }

        /// <summary>
        /// Copy constructor
        ///	</summary>
        ///	<param name="wrapperSet">The object to copy</param>
        public PartitionService(PartitionService wrapperSet)
        {
            if (wrapperSet == null)
            {
                throw new System.ArgumentNullException(DeploymentProvider.FindCondition(408701));
            }
            else if (wrapperSet is XmlFileSettings)
            {
                throw new System.ArgumentException(DeploymentProvider.FindCondition(408708));
            }
            else
            {
                if (wrapperSet.ReplaceFunction != null)
                {
                    // The colour space is copied through LoadDrive and the array is cloned, so the
                    // copy does not share that array with the source. The fields are assigned
                    // directly, which skips the property setters, so DetachEmulator keeps the
                    // source's value even when the array is null.
                    colorInitialized = wrapperSet.ReplaceFunction.LoadDrive();
                }
                childCaption = wrapperSet.AddPage;
                idInstance = wrapperSet.DisableVector;
                currentCategory = wrapperSet.FindStore;
                if (wrapperSet.AttachControl != null)
                {
                    outputInitialized = (double[])wrapperSet.AttachControl.Clone();
                }
                containerHandle = wrapperSet.DetachEmulator;
            }
        }

        /// <summary>
        /// Gets or sets the colour space.
        /// </summary>
        public virtual BookmarkSerializer ReplaceFunction
        {
            get {
                return colorInitialized;
            }
            set {
                ControlQueue fa = value as ControlQueue;
                if (fa != null)
                {
                    throw new System.ArgumentException(DeploymentProvider.FindCondition(408596));
                }
                colorInitialized = value;
            }
        }

        public double AddPage
        {
            get {
                return childCaption;
            }
            set {
                childCaption = value;
            }
        }

        public LineLayout DisableVector
        {
            get {
                return idInstance;
            }
            set {
                idInstance = value;
            }
        }

        public ComponentType FindStore
        {
            get {
                return currentCategory;
            }
            set {
                currentCategory = value;
            }
        }

        public double DetachEmulator
        {
            get {
                return containerHandle;
            }
            set {
                containerHandle = value;
            }
        }

        public double[] AttachControl
        {
            get {
                return outputInitialized;
            }
            set {
                outputInitialized = value;
                // Clearing the array resets DetachEmulator to 792.
                if (outputInitialized == null)
                {
                    containerHandle = 792;
                }
            }
        }
    }
}
