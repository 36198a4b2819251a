namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// Determines the alignment of the text or image within its bounding box
	/// </summary>
	public enum TextAlign
	{
		/// <summary>
		/// Each value is one vertical bit (1 top, 2 middle, 4 bottom) plus one horizontal bit (8
		/// left, 16 center, 32 right, 64 justified). For example, MiddleCenter is 2+16=18, and
		/// TopJustified is 1+8+64=73. No member is 0.
		/// </summary>
		TopLeft = 9,
		TopCenter = 17,
		TopRight = 33,
		MiddleLeft = 10,
		MiddleCenter = 18,
		MiddleRight = 34,
		BottomLeft = 12,
		BottomCenter = 20,
		BottomRight = 36,
		TopJustified = 73,
		MiddleJustified = 74,
		BottomJustified = 76
	}
}
