namespace Fonts.Parsing
{
	/// <summary>
	/// A font's bounding box in font units (the 'head' table's xMin, yMin, xMax, yMax).
	/// </summary>
	internal class BoundingBox
	{
		internal BoundingBox(double xMin, double yMin, double xMax, double yMax)
		{
			this.XMin = xMin;
			this.YMin = yMin;
			this.XMax = xMax;
			this.YMax = yMax;
		}

		internal double XMin { get; }

		internal double YMin { get; }

		internal double XMax { get; }

		internal double YMax { get; }
	}
}
