/*
 * Wraps a graphics state as a content operator tagged with the GraphicState kind. The constructor
 * stores the reference as given, and the property allows it to be replaced later.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace GraphicStateOperations {
    internal class GraphicStateOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private App.Graphics.PdfGraphicsState graphicState;
        #endregion
		#region Constructor
        internal GraphicStateOperation(App.Graphics.PdfGraphicsState gstate)
        {
            this.OperatorType = App.Forms.OperatorKind.GraphicState;
            graphicState = gstate;
        }
        #endregion
	    #region Properties
        internal App.Graphics.PdfGraphicsState GraphicState {
            get { return graphicState; }
            set { graphicState = value;}
        }
        #endregion
    }
}
