namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ReferenceStream
	{
		/// <summary>
		/// The colour space kind the ProcessOutline setter refuses (the left-out subclass EditorResolver
		/// requires exactly it). ReferenceStream names it ControlQueue, which elsewhere in 009 is a
		/// command class, so it is nested here. No file creates one.
		/// </summary>
		public class ControlQueue : BookmarkSerializer
		{
			public ControlQueue(DatabaseEditor serializer) : base(serializer)
			{
			}
		}
	}
}
