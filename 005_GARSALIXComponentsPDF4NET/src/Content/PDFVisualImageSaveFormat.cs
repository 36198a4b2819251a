namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFVisualImageSaveFormat
	{
		Native,
		Raw,
		Tiff,
		TiffZipCompressed,
		TiffLzwCompressed,
		Png
	}
}
