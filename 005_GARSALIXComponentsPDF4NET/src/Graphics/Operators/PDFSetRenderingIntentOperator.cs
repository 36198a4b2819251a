using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the color rendering intent in the graphics state.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetRenderingIntentOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Any name is accepted; it is not checked against the four listed intents.
        /// </summary>
        private PDFCosName renderingIntent;

        /// <summary>
        /// Initializes a new instance of the PDFSetRenderingIntentOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetRenderingIntentOperator() : base(PDFContentStreamOperatorType.SetRenderingIntent) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetRenderingIntentOperator class.
        /// </summary>
        /// <param name="renderingIntent">The rendering intent. One of AbsoluteColorimetric, RelativeColorimetric, Saturation, or Perceptual.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetRenderingIntentOperator(PDFCosName renderingIntent)
            : base(PDFContentStreamOperatorType.SetRenderingIntent)
        {
            // The constructor allows null, unlike the setter; a null intent makes the operator
            // write nothing.
            this.renderingIntent = renderingIntent;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the rendering intent.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFCosName RenderingIntent
        {
            get
            {
                return this.renderingIntent;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("RenderingIntent");
                }
                this.renderingIntent = value;
            }
        }

        #endregion
        /// <summary>
        /// Emits the name plus a space, then the operator; skipped entirely when no intent is set.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            if (this.renderingIntent != null)
            {
                AspectType.CloneServer(stream, this.renderingIntent.Value);
                stream.WriteByte((byte)' ');
                base.WriteOperator(stream);
            }
        }

    }
}
