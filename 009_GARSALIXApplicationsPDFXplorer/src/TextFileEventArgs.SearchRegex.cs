namespace GARSALIX.Applications.PDFXplorer
{
	public partial class TextFileEventArgs
	{
		/// <summary>Which end of a line is dragged (EditorService.SearchNode).</summary>
		// The member names come from the callers; no file shows their values.
		public enum SearchRegex
		{
			UpdateVar
		}
	}
}
