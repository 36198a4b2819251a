using AnnotationAppearance;
namespace PdfRendering
{
	/// <summary>
	/// Drawing item that only changes the graphics state.
	/// </summary>
	internal class StateChangeObject : OperatorToken
	{
		/// <summary>
		/// Carries only the operator kind. The state values live elsewhere.
		/// </summary>
		internal StateChangeObject(GraphicOperator kind)
		{
			this.Kind = kind;
		}
	}
}
