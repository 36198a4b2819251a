namespace App.Graphics
{
	/// <summary>
	/// One step of a path, linked to the next: ItemCommand 1 move, 2 line, 3 curve (two control
	/// points and the end), 4 curve whose second control point is its end, 5 curve whose first
	/// control point is its start, 6 close; Points holds the step's coordinates.
	/// </summary>
	internal class PathElement
	{
		internal int ItemCommand { get; set; }

		internal double[] Points { get; set; }

		internal PathElement Next { get; set; }
	}
}
