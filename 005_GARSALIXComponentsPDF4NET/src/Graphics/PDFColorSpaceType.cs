namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFColorSpaceType
	{
		Rgb,
		Cmyk,
		Gray,
		DeviceN,
		IccBased,
		CalGray,
		Pattern,
		CalRgb,
		Separation,
		Indexed,
		Lab,
		Unknown
	}
}
