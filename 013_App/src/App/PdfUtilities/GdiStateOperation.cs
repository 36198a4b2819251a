/*
 * A content operator for a save or restore of graphics state: the kind passed in decides which, an
 * integer ID is carried alongside, and a GDI+ GraphicsState slot holds the saved state.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing.Drawing2D;
namespace App.PdfUtilities {
    /// <summary>
    /// Save/Restore Graphic State
    /// </summary>
    internal class GdiStateOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private int operatorId;
		private GraphicsState gdiState;
        #endregion
		#region Constructors
		internal GdiStateOperation(App.Forms.OperatorKind operatorType, int id) {
			OperatorType = operatorType;
			operatorId = id;
		}
		#endregion
		#region Properties
		internal int ID {
			get { return operatorId; }
			set { operatorId = value; }
		}
		/// <summary>
		/// Left null by the constructor and filled only by assigning this property.
		/// </summary>
		internal GraphicsState GdiGraphicState {
			get { return gdiState; }
			set { gdiState = value; }
		}
        #endregion
    }
}
