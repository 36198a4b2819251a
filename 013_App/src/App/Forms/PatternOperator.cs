namespace App.Forms
{
	/// <summary>
	/// Starts drawing the cell of a tiling pattern (the operations up to the matching end draw the tile).
	/// </summary>
	internal class PatternOperator : App.Primitives.ContentOperator
	{
		internal PdfCMaps.PatternData Pattern { get; set; }
	}
}
