namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents the DirectoryFactory class.
	/// </summary>
	internal class DirectoryFactory
	{
		/// <summary>Represents the keywordsID field.</summary>
		internal const int keywordsID = 1;
		/// <summary>Represents the windowAvailable field.</summary>
		internal const int windowAvailable = 2;
		/// <summary>Represents the firstCategory field.</summary>
		internal const int firstCategory = 4;
		/// <summary>Represents the lastHandler field.</summary>
		internal const int lastHandler = 8;
		/// <summary>Represents the previousLock field.</summary>
		internal const int previousLock = 14;
		/// <summary>Represents the uriSet field.</summary>
		internal const int uriSet = 16;
		/// <summary>Represents the urlCollection field.</summary>
		internal const int urlCollection = 224;
		/// <summary>Represents the urlLength field.</summary>
		internal const int urlLength = 65280;
		/// <summary>Initializes a new instance of the <see cref="DirectoryFactory"/> class.</summary>
		public DirectoryFactory()
		{
			return;
		}
	}
}
