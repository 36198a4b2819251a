using GARSALIX.Components.PDFEngine;
namespace ClipAndBlendOperations {
	/// <summary>
	/// Sets the current blend mode as an element of the graphics state
	/// </summary>
    internal class BlendModeOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private string mode;
		#endregion
		#region Constructor
		internal BlendModeOperation(string blendMode) {
			OperatorType = App.Forms.OperatorKind.BlendMode;
			mode = blendMode;
		}
		#endregion
		#region Properties
		internal string BlendMode {
			get { return mode; }
			set { mode = value; }
		}
        #endregion
    }
}
