namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFPushButtonIconLayout
	{
		NoIcon = 0,
		IconOnly = 1,
		IconTop = 2,
		IconBottom = 3,
		IconLeft = 4,
		IconRight = 5,
		IconOverlay = 6
	}
}
