namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Start-up step called by the entry point before any form exists. Its callers give it no
	/// input and take no result, and nothing else in the program refers to it; what it sets up
	/// stands in no file.
	/// </summary>
	internal static class PartitionContext
	{
		internal static void OpenOutline()
		{
			throw new System.NotSupportedException("PartitionContext.OpenOutline: the start-up step is in no file.");
		}
	}
}
