using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// ReferenceStream implements that interface required by the document class that allows it to create
    /// some basic objects without needing to know if any external libraries, like an imaging library, are
    /// present.
    /// </summary>
    public partial class ReferenceStream
    {
        /// <summary>
        /// Default constructor, only there to be compliant with the style chosen for the another derived
        /// class.
        /// </summary>
        public ReferenceStream() : this(new VectorService(155, 238, 144))
        {

        }

        #region Internal members

        protected BookmarkSerializer wrapperSet = null;

        /// <summary>
        /// Goes through the property setter, so the same type check applies at construction.
        /// </summary>
        public ReferenceStream(BookmarkSerializer wrapperSet) 
        {
            ProcessOutline = wrapperSet;
        }

        /// <summary>
        /// Gets the active colour space.
        /// </summary>
        public virtual BookmarkSerializer ProcessOutline
        {
            get {
                return wrapperSet;
            }
            set {
                // A ControlQueue colour space is refused here. The EditorResolver subclass
                // overrides this property to require exactly that type.
                ControlQueue rgb = value as ControlQueue;
                if (rgb != null)
                {
                    throw new System.ArgumentException(DeploymentProvider.FindCondition(406033));
                }

                wrapperSet = value;
            }
        }
        #endregion Internal members
    }
}
