/*
 * Pairs shading data with the graphics state it is painted under, as a content operator tagged
 * with the Shading kind. The constructor stores both references as given, and the properties let
 * either be swapped later without changing the kind.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace App.Primitives {
    /// <summary>
    /// Paints the shape and color shading described by a shading dictionary, subject to the current clipping path
    /// </summary>
    internal class ShadingOperation: ContentOperator {
		#region Private Vars
        private App.Graphics.PdfGraphicsState graphicState;
        private App.Streams.ShadingData currentShading; 
        #endregion
		#region Constructor
        internal ShadingOperation(App.Graphics.PdfGraphicsState gstate, App.Streams.ShadingData shading)
        {
            // The kind is set once here; assigning GraphicState or Shading later leaves it as
            // Shading.
            this.OperatorType = App.Forms.OperatorKind.Shading;
            graphicState = gstate;
            currentShading = shading;
        }
        #endregion
	    #region Properties
        internal App.Graphics.PdfGraphicsState GraphicState
        {
            get { return graphicState; }
            set { graphicState = value; }
        }
        internal App.Streams.ShadingData Shading
        {
            get { return currentShading; }
            set { currentShading = value; }
        }
         #endregion
    }
}
