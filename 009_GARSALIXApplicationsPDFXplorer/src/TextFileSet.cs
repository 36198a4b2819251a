using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class allows you to add a shading operation to the PDF content
    /// stream
    /// </summary>
    public class TextFileSet : ToolbarSet
    {
        #region member variables

        private ConnectionList _list;
        private GroupEditor _patternColor;
        private ComponentLoader _shading;
        private byte[] _uninterpreted;
        private VectorToken _shadingTransform;

        #endregion

        #region constructor, destructor functions

        public TextFileSet()
            : base(PDFContentStreamOperatorType.ShadingPattern)
        {
        }

        /// <summary>
        /// Creates a new instance of the TextFileSet class. This
        /// constructor allows the new object to useExisting entries from the given
        /// content stream of data...
        /// </summary>
        public TextFileSet(ConnectionList setCollection, byte[] uninterpreted)
            : this(setCollection, uninterpreted, null)
        {
        }

        internal TextFileSet(ConnectionList setCollection, byte[] uninterpreted,
                                     VectorToken shadingTransform)
            : base(PDFContentStreamOperatorType.ShadingPattern)
        {
            this._list = setCollection;
            _uninterpreted = uninterpreted;
            _shadingTransform = shadingTransform;
        }
        #endregion

        #region public functions and properties

        /// <summary>
        /// This property allows us to set the operand set used to define how coordinates
        /// being supplied to the shading operation should be treated.
        /// </summary>
        public ConnectionList SelectToolbar
        {
            get { return _list; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
                _list = value;
            }
        }

        /// <summary>
        /// This property allows us to set the operand set used to define the shading
        /// pattern
        /// </summary>
        public GroupEditor ListClient
        {
            get { return _patternColor; }
            set { _patternColor = value; }
        }

        /// <summary>
        /// This property allows access to the shading object used with this operator...
        /// </summary>
        public ComponentLoader Reduce
        {
            get { return _shading; }
            set { _shading = value; }
        }

        /// <summary>
        /// This method returns the uninterpreted commands used to define the
        /// currently selected pattern color space object...
        /// </summary>
        public byte[] RegisterReference
        {
            get { return _uninterpreted; }
            set { _uninterpreted = value; }
        }

        /// <summary>
        /// Returns the shading transformation matrix object linked to this
        /// shading command - not a copy...
        /// </summary>
        public VectorToken ChangeProcess
        {
            get { return _shadingTransform; }
        }
        #endregion

        #region internal functions and properties
        /// <summary>
        /// This method writes this data to the content stream...
        /// </summary>
        internal override void InsertPath(System.IO.Stream stream)
        {
            // Nothing is written unless an operand list is present.
            if(this._list != null)
            {
                // update the local content stream object if needed
                if(this._list[AspectSettings.uriDisposed] !=
                    this._shading ||
                    this._patternColor != null)
                {
                    this._list[AspectSettings.uriDisposed] =
                        this._patternColor;
                }

                PaneSerializer.SearchFile(stream, "shp ");

                // and now update all shading pattern color spaces...
                MethodStream context = new MethodStream(
                    0,
                    stream, new EditorOptions(), false);
                // Each colour space is written as its key, then either an object number followed
                // by " cs " or the object written inline, then a newline.
                foreach(var entry in _list.QuoteCondition)
                {
                    GroupEditor cs = entry.Key;
                    PaneSerializer.SearchFile(stream, cs.EditPage);
                    stream.WriteByte((byte)' ');

                    ReferenceManager name = (object)entry.Value as
                        ReferenceManager;
                    if(name != null)
                    {
                        PaneSerializer.ToggleDialog(stream, (long) name.BatchBuildEditor);
                        PaneSerializer.SearchFile(stream, " cs ");
                    }
                    else
                    {
                        ComponentLoader obj = (ComponentLoader) entry.Value;
                        obj.NavigateTextFile(context, 0);
                    }

                    stream.WriteByte((byte)'\n');
                }

                // write the shading pattern ' sh' command operand
                PaneSerializer.SearchFile(stream, "sh");

                // write any remaining data...
                stream.Write(_uninterpreted, 0,
                    _uninterpreted.Length);
                stream.WriteByte((byte)'\n');

                // write the shading operator...
                PaneSerializer.SearchFile(stream, "scn ");
            }
        }
        #endregion
    }
}
