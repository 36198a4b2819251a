namespace GARSALIX.Applications.PDFXplorer{
	/// <summary>
	/// Maintains a pool of <see cref="PooledRectangle"/> instances.
	/// Instantiating large number of rectangle instances
	/// and then discarding them can get expensive.
	/// An AssemblySettings object can help in this situation by giving you a way
	/// to reuse instances.  Recycled instances are not explicitly returned;
	/// instead you ask the AssemblySettings for a new instance, and
	/// <see cref="RebuildToolbar()"/> makes all instances available again.
	/// </summary>
	internal class AssemblySettings
	{
		private PooledRectangle keywordsID;
		private PooledRectangle windowAvailable;


		internal AssemblySettings()

		{
			this.ToggleDialog();
		}


		/// <summary>
		/// Reuses the node after the cursor, or appends a new one when the list ends, then moves
		/// the cursor forward. Instances stay owned by the pool and change on reuse.
		/// </summary>
		internal PooledRectangle SearchFile(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			PooledRectangle retRect = this.windowAvailable .uriSet;
			if (retRect == null)
			{
				retRect = new PooledRectangle(keywordsID, windowAvailable, firstCategory, lastHandler);
				this.windowAvailable .uriSet= retRect;
			}
			else
			{
				// Reset members.
				retRect.keywordsID = keywordsID;
				retRect.windowAvailable = windowAvailable;
				retRect.firstCategory = firstCategory;
				retRect.lastHandler = lastHandler;
				// Clears the link fields of a reused instance; its uriSet link is left as is, so
				// the chain stays intact.
				retRect.previousLock = null;
				retRect.urlCollection = null;
			}
			this.windowAvailable  = this.windowAvailable .uriSet;
			return retRect;
		}
		internal void RebuildToolbar()
		{
			// Resets the cursor to the head sentinel, so every earlier instance can be handed out
			// again.
			windowAvailable = keywordsID;
		}
		internal void ToggleDialog()
		{
			// The head is a fixed sentinel that is never returned; new instances are chained after
			// it.
			this.keywordsID = this.windowAvailable = new PooledRectangle(8,8,8,8);
		}
	}
}
