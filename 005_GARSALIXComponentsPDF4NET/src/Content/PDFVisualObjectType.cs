namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>Written from its uses in this library (no part holds it). Path is the default: a path
	/// visual object sets no type of its own.</summary>
	public enum PDFVisualObjectType
	{
		Path,
		FormXObject,
		Shading,
		Text,
		Image
	}
}
