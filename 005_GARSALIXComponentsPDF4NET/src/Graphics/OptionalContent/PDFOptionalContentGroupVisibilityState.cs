namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFOptionalContentGroupVisibilityState
	{
		Unchanged,
		VisibleWhenOn,
		AlwaysVisible,
		NeverVisible
	}
}
