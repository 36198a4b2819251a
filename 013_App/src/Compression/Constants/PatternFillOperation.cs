/*
 * Holds a pattern together with the graphics state it is used under, as a content operator whose
 * kind is set to EndPatternTile. The constructor stores both references as given, and either can
 * be replaced later through the properties.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Compression.Constants {
    internal class PatternFillOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private App.Graphics.PdfGraphicsState graphicState;
        private PdfCMaps.PatternData currentPattern; 
        #endregion
		#region Constructor
        internal PatternFillOperation(App.Graphics.PdfGraphicsState gstate, PdfCMaps.PatternData pattern)
        {
            this.OperatorType = App.Forms.OperatorKind.EndPatternTile;
            graphicState = gstate;
            currentPattern = pattern;
        }
        #endregion
	    #region Properties
        internal App.Graphics.PdfGraphicsState GraphicState {
            get { return graphicState; }
            set { graphicState = value; }
        }
        internal PdfCMaps.PatternData Pattern {
            get { return currentPattern; }
            set { currentPattern = value; }
        }
         #endregion
    }
}
