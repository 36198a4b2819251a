namespace GARSALIX.Applications.PDFXplorer
{
	public partial class GroupQueue
	{
		/// <summary>
		/// The kind CloseVector gives and stores as a number. GroupQueue names it AddinStack, which
		/// elsewhere in 009 is a dictionary class, so the enum is nested here.
		/// </summary>
		// No caller names a member; the values are cast from the hidden tables.
		public enum AddinStack
		{
		}
	}
}
