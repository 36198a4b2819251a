namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Wraps the attributes dictionary of a colourant colour space.
	/// </summary>
	public class BookmarkInfo
	{
		private ConnectionList dictionary;

		internal BookmarkInfo(ConnectionList dictionary)
		{
			this.dictionary = dictionary;
		}

		public BookmarkInfo() : this(new ReferenceManager())
		{
		}

		internal ConnectionList ExtractControl
		{
			get
			{
				return dictionary;
			}
			set
			{
				dictionary = value;
			}
		}
	}
}
