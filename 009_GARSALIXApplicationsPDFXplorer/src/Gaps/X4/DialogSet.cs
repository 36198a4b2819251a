namespace GARSALIX.Applications.PDFXplorer
{
	public partial class DialogSet
	{
		/// <summary>
		/// The box that encloses the given points (written from its callers, the content items
		/// ResourceToken and GroupTree of ChunkQueue.cs, whose AttachWindow is this box).
		/// </summary>
		internal static WindowSettings ProcessOutline(PartitionCollection[] points)
		{
			double x1 = double.MaxValue, y1 = double.MaxValue, x2 = double.MinValue, y2 = double.MinValue;
			foreach (PartitionCollection point in points)
			{
				x1 = System.Math.Min(x1, point.SearchFile);
				y1 = System.Math.Min(y1, point.RebuildToolbar);
				x2 = System.Math.Max(x2, point.SearchFile);
				y2 = System.Math.Max(y2, point.RebuildToolbar);
			}
			return new WindowSettings(x1, y1, x2 - x1, y2 - y1);
		}
	}
}
