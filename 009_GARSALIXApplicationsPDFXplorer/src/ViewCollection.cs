using System;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds either a pattern name or a shading object, never both; setting one clears the other.
    /// </summary>
    public class ViewCollection
    {
        #region member variables

        private String _name;
        private StubSettings _spotColor;
        private ReferenceService _colorComponents;

        #endregion
        #region constructor, destructor functions

        /// <summary>
        /// Creates a new instance of the ViewCollection class. This constructor
        /// will use the given shading object for the shading pattern...
        /// </summary>
        public ViewCollection(StubSettings shading)
        {
            // This sets _spotColor and clears _name, so the following assignment only restates
            // that.
            AllocateStub = shading;
            this._name = null;
            _colorComponents = new ReferenceService();
        }

        /// <summary>
        /// Creates a new instance of the ViewCollection class...
        /// </summary>
        public ViewCollection(String name)
        {
            DetachSolution = name;
            this._spotColor = null;
            _colorComponents = new ReferenceService();
        }
        #endregion

        #region public functions and properties

        /// <summary>
        /// This method returns the name of the pattern - or null if a shading
        /// object is being used...
        /// </summary>
        public String DetachSolution
        {
            get { return _name; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
                _name = value;
                _spotColor = null;
            }
        }

        /// <summary>
        /// This method returns the shading object that is being used with this
        /// pattern object...
        /// </summary>
        public StubSettings AllocateStub
        {
            get { return _spotColor; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
                _spotColor = value;
                _name = null;
            }
        }

        /// <summary>
        /// This property returns a collection of color components that were
        /// background to the pattern color space before this object was created...
        /// </summary>
        public ReferenceService AllocateMenu
        {
            get { return _colorComponents; }
            internal set { _colorComponents = value; }
        }
        #endregion

        #region internal functions and properties
        internal AspectFactory GenerateLine()
        {
            AspectFactory cs = new AspectFactory();
            // A shading object writes its own name, followed by the component list if there is
            // one.
            if(_spotColor != null)
            {
                // write the object name to the collection...
                cs.DisableQueue(_spotColor.DetachSolution);
                if(_colorComponents.Count > 0)
                {
                    cs.DisableQueue(_colorComponents.DisconnectBookmark());
                }
            }
            else
            {
                // A named pattern with components writes a nested array, the name and then each
                // component, so they form a single operand.
                if(_colorComponents.Count > 0)
                {
                    AspectFactory csName = new AspectFactory();
                    csName.DisableQueue(new QueueDictionary(_name));
                    AspectFactory ops = _colorComponents.DisconnectBookmark();
                    for(int index = 0; index < ops.GeneratePlugin; ++index)
                    {
                        csName.DisableQueue(ops[index]);
                    }
                    cs.DisableQueue(csName);
                }
                else
                {
                    // With no components, only the name operand is written.
                    cs.DisableQueue(new QueueDictionary(_name));
                }
            }
            return cs;
        }
        #endregion
    }
}
