namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFVisualObjectType
	{
		FormXObject,
		Shading,
		Text,
		Image,
		Path
	}
}
