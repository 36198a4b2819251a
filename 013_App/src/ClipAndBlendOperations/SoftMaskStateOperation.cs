/*
 * Holds soft mask data together with the graphics state it applies under, as a content operator
 * tagged with the SoftMaskState kind. The constructor stores both references as given, and the
 * properties let either be replaced later without changing the kind.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ClipAndBlendOperations {
    internal class SoftMaskStateOperation: App.Primitives.ContentOperator {
		#region Private Vars
        private App.Graphics.PdfGraphicsState graphicState;
        private PdfEncryption.SoftMaskData currentSoftMask; 
        #endregion
		#region Constructor
        internal SoftMaskStateOperation(App.Graphics.PdfGraphicsState gstate, PdfEncryption.SoftMaskData softMask)
        {
            this.OperatorType = App.Forms.OperatorKind.SoftMaskState;
            graphicState = gstate;
            currentSoftMask = softMask;
        }
        #endregion
	    #region Properties
        internal App.Graphics.PdfGraphicsState GraphicState {
            get { return graphicState; }
            set { graphicState = value; }
        }
        internal PdfEncryption.SoftMaskData SoftMask {
	        get { return currentSoftMask;}
	        set { currentSoftMask = value;}
        }
        #endregion
    }
}
