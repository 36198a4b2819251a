namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Start-up step called by the entry point before any form exists. Its callers give it no
	/// input and take no result, and nothing else in the program refers to it, so it has nothing
	/// to set up here.
	/// </summary>
	internal static class PartitionContext
	{
		internal static void OpenOutline()
		{
		}
	}
}
