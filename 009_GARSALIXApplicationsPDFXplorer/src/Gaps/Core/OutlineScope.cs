namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// An entry of a profile node's groups store (Disk in pdfxplorer.3.cs), held with its
	/// dictionary, which DisableQueue writes back under the entry's key. Written from its callers
	/// in pdfxplorer.3.cs.
	/// </summary>
	public class DirectoryEventArgs
	{
		private readonly ConnectionList dictionary;

		protected DirectoryEventArgs(ConnectionList dictionary)
		{
			this.dictionary = dictionary;
		}

		internal ConnectionList ResolveControl
		{
			get { return dictionary; }
		}
	}

	/// <summary>One of the four group slots of a profile node (Disk), read from its dictionary.</summary>
	public class OutlineScope : DirectoryEventArgs
	{
		internal OutlineScope(ConnectionList dictionary) : base(dictionary)
		{
		}
	}
}
