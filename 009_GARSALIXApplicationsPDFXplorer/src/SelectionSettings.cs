using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class allows you to select the shading color space used for the shading
    /// pattern
    /// </summary>
    public class SelectionSettings : ToolbarSet
    {
        #region member variables

        private ConditionCollection _pattern;
        #endregion

        #region constructor, destructor functions

        public SelectionSettings()
            : base(PDFContentStreamOperatorType.ShadingPatternColor)
        {
        }

        /// <summary>
        /// Creates a new instance of the SelectionSettings class...
        /// </summary>
        public SelectionSettings(ConditionCollection prevColorSpace)
            : base(PDFContentStreamOperatorType.ShadingPatternColor)
        {
            // The earlier colour space may be null, and in that case nothing is written before the
            // base operator.
            _pattern = prevColorSpace;
        }
        #endregion

        #region public functions and properties

        /// <summary>
        /// This property allows us to set the operand set used to define the shading
        /// pattern
        /// </summary>
        public ConditionCollection ResolveIcon
        {
            get { return _pattern; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
                _pattern = value;
            }
        }
        #endregion

        #region internal functions and properties

        /// <summary>
        /// This method writes this data to the content stream...
        /// </summary>
        internal override void InsertPath(System.IO.Stream stream)
        {
            if(_pattern != null)
            {
                // The colour space name goes out first, on its own line, and the base operator is
                // written after it.
                BitmapHelper.FindCondition(stream, _pattern.CopyComponent);
                stream.WriteByte((byte)'\n');
            }

            // create the shading pattern graphics stack operator...
            base.InsertPath(stream);
        }
        #endregion
    }
}
