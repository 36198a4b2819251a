namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The two origin getters that ReferenceContext's add/subtract helpers (ExitTemplate, EditMenu,
	/// NavigateStub, SaveSymbol) call. Written from those callers and TestCondition.
	/// </summary>
	public partial class ReferenceContext
	{
		/// <summary>
		/// Horizontal origin of a glyph: glyphs are laid out from their horizontal origin, so the
		/// offset pair stays as the caller set it.
		/// </summary>
		internal void JoinTextFile(int index, ref int x, ref int y)
		{
		}

		/// <summary>
		/// Vertical origin of a glyph, as TestCondition gives it: half the advance across and the
		/// ascent up.
		/// </summary>
		internal void FindDialog(int index, ref int x, ref int y)
		{
			TestCondition(index, ref x, ref y);
		}
	}
}
