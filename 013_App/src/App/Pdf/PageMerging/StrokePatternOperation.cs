/*
 * Holds a pattern together with the graphics state it is painted under, as a content operator
 * whose kind is set to FillWithPattern. The constructor stores both references as given, and the
 * properties let either be replaced afterwards.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace App.Pdf.PageMerging {
    internal class StrokePatternOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private App.Graphics.PdfGraphicsState graphicState;
        private PdfCMaps.PatternData currentPattern; 
        #endregion
		#region Constructor
        internal StrokePatternOperation(App.Graphics.PdfGraphicsState gstate, PdfCMaps.PatternData pattern)
        {
            // The kind is fixed here; neither property changes it, so a reader of OperatorType
            // sees FillWithPattern whatever pattern is later assigned.
            this.OperatorType = App.Forms.OperatorKind.FillWithPattern;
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
