using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// EditorResolver implements that interface required by the document class that allows it to create
    /// some basic objects without needing to know if any external libraries, like an imaging library, are
    /// present.
    /// </summary>
    public  class EditorResolver : ReferenceStream
    {
        #region Internal members

        private BookmarkSerializer colorInitialized;

        /// <summary>
        /// The base constructor calls the overridden setter, so a null value or a value that is not
        /// a ControlQueue is rejected here.
        /// </summary>
        public EditorResolver(ControlQueue wrapperSet) : base(wrapperSet)
        {
        }

        /// <summary>
        /// Gets the active colour space.
        /// </summary>
        public override BookmarkSerializer ProcessOutline
        {
            get {
                return wrapperSet;
            }
            set {
                // This override inverts the base rule: only ControlQueue colour spaces are
                // accepted, and null is refused.
                if (value == null)
                {
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(408164), DeploymentProvider.FindCondition(408175));
                }

                ControlQueue ccs = value as ControlQueue;
                if (ccs == null)
                {
                    throw new System.ArgumentException(DeploymentProvider.FindCondition(408234));
                }

                wrapperSet = value;
            }
        }


        /// <summary>
        /// Get or set the alternate colour space, if any for a DeviceN colour space computational
        /// function.
        /// </summary>
        public BookmarkSerializer DetachSolution
        {
            get {
                return colorInitialized;
            }
            set {
                // The alternate space may be null, but it may not itself be a ControlQueue.
                if (value is ControlQueue)
                {
                    throw new System.ArgumentException(DeploymentProvider.FindCondition(408343));
                }

                colorInitialized = value;
            }
        }

        #endregion Internal members
    }
}
