namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	[System.Flags]
	public enum PDFFlipDirection
	{
		NoFlip = 0,
		HorizontalFlip = 1,
		VerticalFlip = 2
	}
}
