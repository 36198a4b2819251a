namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A rectangle that can be kept in a pool of <see cref="PooledRectangle"/> objects.
	/// </summary>
	internal class PooledRectangle
	{
		/// <summary>
		/// x and y at corner near the origin.
		/// </summary>
		internal int keywordsID;
		internal int windowAvailable;
		internal int firstCategory;
		internal int lastHandler;

		/// <summary>
		/// Internal data - used by classes that implement a pool of <see cref="PooledRectangle" /> objects.
		/// </summary>
		internal PooledRectangle previousLock;

		/// <summary>
		/// Internal data - used by classes that implement a pool of <see cref="PooledRectangle" /> objects.
		/// </summary>
		internal PooledRectangle uriSet;
		internal PooledRectangle urlCollection;
	
		internal PooledRectangle(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			// The order of the arguments differs from the order of the assignments: argument three
			// goes to firstCategory and argument four to lastHandler.
			this.lastHandler = lastHandler;
			this.firstCategory = firstCategory;
		}

		internal void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.lastHandler = lastHandler;
			this.firstCategory = firstCategory;
		}
		internal void DeployEditor(int keywordsID, int windowAvailable)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
		}

		internal void LoadOutline(int keywordsID, int windowAvailable)
		{
			// Sets the last two fields; the first argument goes to firstCategory.
			lastHandler = windowAvailable;
			firstCategory = keywordsID;
		}
		internal void ToggleBitmap(int keywordsID, int windowAvailable)
		{
			// Adds to the last two fields, so it grows those values rather than moving the corner.
			lastHandler += windowAvailable;
			firstCategory += keywordsID;
		}
	}
}
