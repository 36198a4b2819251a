using System;
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Manages a pool pictures to prevent excessive use of cache and to provide the picture
	/// bitmaps for assembling a page image
	/// </summary>
	internal class ContextContext : IDisposable
	{
		#region Fields
		/// <summary>
		/// cache state flag, used to clear the cache only once
		/// </summary>
		private bool mSole;
		/// <summary>
		/// maximum number of cached pictures
		/// </summary>
		private int windowAvailable;
		/// <summary>
		/// returned proxies
		/// </summary>
		private Dictionary<long, ContextContext.AssemblyStream> firstPropStore;
		#endregion


		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		internal ContextContext()
		{
			// This is the capacity: DeleteDomain evicts entries until the count is back within it.
			this.windowAvailable = QueueHelper.SearchFile(49845);
			this.firstPropStore = new Dictionary<long, ContextContext.AssemblyStream>();
            
			this.mSole = QueueHelper.SearchFile(49849) != 0;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Maximum number of pictures held in the cache
		/// </summary>
		internal int ToggleDialog
		{
			get
			{
				return this.windowAvailable;
			}
			set
			{
				this.windowAvailable = value;
			}
		}
		/// <summary>
		/// Current number of pictures in the cache
		/// </summary>
		internal int ToggleAssistant
		{
			get
			{
				return this.firstPropStore.Count;
			}
		}
		#endregion
		#region Internal Methods
		/// <summary>
		/// Stores the pictures for updating during redraw minimising redraw delay
		/// </summary>
		/// <param name="keywordsID"></param>
		internal void BuildFile(List<ConfigResolver> keywordsID)
		{
			// add /update the picture returned to the list
			foreach (ConfigResolver bk in keywordsID)
			{
				this.DeleteDomain(bk);
			}
		}
		/// <summary>
		/// Adds a picture to the cache
		/// </summary>
		/// <param name="keywordsID"></param>
		internal void DeleteDomain(ConfigResolver keywordsID)
		{
			// Deactivated pictures are never cached, so they are not disposed by eviction either.
			if (keywordsID.CopyProcess)
			{
				// we don't want to cache a proxy that's desactivated
				return;
			}
			// reate a new pictures cache data structure
			ContextContext.AssemblyStream cpi = new ContextContext.AssemblyStream(keywordsID);
			// and set it defualt properties
			cpi.windowAvailable = DateTime.Now.Ticks;
			// Entries are keyed by BuildDevice. Adding the same key again replaces the entry and
			// refreshes its time stamp.
			ContextContext.AssemblyStream old;
			if (this.firstPropStore.TryGetValue(keywordsID.BuildDevice, out old) && !object.ReferenceEquals(old.keywordsID, keywordsID))
				old.keywordsID.Dispose();
			this.firstPropStore[keywordsID.BuildDevice] = cpi;
			// if we're storing too many pictures,mlToss out a few
			if (this.firstPropStore.Count > this.windowAvailable)
			{
				// one at a time!
				while (this.firstPropStore.Count > this.windowAvailable)
				{
					// start at the top of the Tick chain - all the proxies will have a smaller
					long discardCount = QueueHelper.RebuildToolbar(49781);
					// we don't have a deafult to discard
					long discard = QueueHelper.SearchFile(49789);
					// search the pool, looking for a possible proxy to toss
					foreach (KeyValuePair<long, ContextContext.AssemblyStream> kvp in this.firstPropStore)
					{
						// we'll toss for oldest frist
						if (kvp.Value.windowAvailable < discardCount)
						{
							// The oldest time stamp wins, so the least recently used picture is
							// evicted first.
							discardCount = kvp.Value.windowAvailable;
							discard = kvp.Key;
						}
					}
					// did we find a proxy?
					if (discard > QueueHelper.SearchFile(49793))
					{
						// OK, see if we can kill the proxy - retire it from being used, Dispose it and so on
						keywordsID = this.firstPropStore[discard].keywordsID;
						// An evicted picture is disposed, so nothing may keep using it after it
						// leaves the cache.
						keywordsID.Dispose();
						bool removed = this.firstPropStore.Remove(discard);
						// back for more cleaning up until the cache limit is reached...
					}
					else
						// There's nothing we can get rid of...so carry on without blowing the cache limit......grumble
						break;
				}
			}
		}
		/// <summary>
		/// Returns the picture that will be displayed into the proxy, taking into account reworking the cache as we go along
		/// </summary>
		/// <param name="keywordsID"></param>
		/// <returns></returns>
		internal ConfigResolver DeployEditor(ConfigResolver keywordsID)
		{

			ConfigResolver bk = null;
			bool useClean = QueueHelper.SearchFile(49797) != 0;

			// A hit only counts as reusable when the use counts match. Otherwise the picture is
			// treated as a miss.
			if (this.firstPropStore.ContainsKey(keywordsID.BuildDevice))
			{
				// we've got the ticks that it was last queried
				ContextContext.AssemblyStream cpi = this.firstPropStore[keywordsID.BuildDevice];
				cpi.windowAvailable = DateTime.Now.Ticks;

				// again look for the image instance we already have
				bk = this.firstPropStore[keywordsID.BuildDevice].keywordsID;

				useClean = bk.BatchBuildToolbar == keywordsID.BatchBuildToolbar;
			}

			// remove our current image from the cache so it will be added to the top and other images dragged upward
			if (useClean)
			{
				// The entry leaves the cache while the picture is in use. BuildFile puts it back
				// when the picture is returned.
				bool removed = this.firstPropStore.Remove(keywordsID.BuildDevice);

			}
			else
			{
				// no instance of the required image-now we get hard!
				bk = null;
				// Before create the requested picture, see if the cache can be bumped up first
				if (this.firstPropStore.Count < this.windowAvailable)
				{
					// positively increase cache size first
					bk = keywordsID;
				}
				else
				{
					// search through the pitures we have to see if any match the required picture
					foreach (KeyValuePair<long, ContextContext.AssemblyStream> kvp in this.firstPropStore)
					{
						// we can't be choosey so we will take the first picture that matches the widht / height
						if (kvp.Value.keywordsID.GenerateRegistry == keywordsID.GenerateRegistry && kvp.Value.keywordsID.DisconnectBitmap == keywordsID.DisconnectBitmap)
						{
							// we'll reuse this picture, so records its ticks
							bk = kvp.Value.keywordsID;
							// This takes the first same-size match in dictionary order, which is
							// not necessarily the oldest.
							break;
						}

					}
					// do we have one to reuse?
					if (bk == null)
					{
						// no, so we're setting it to proxy
						bk = keywordsID;
					}
					else
					{
						// we're reusing a picture instance, so kill it from existence
						bool removed = this.firstPropStore.Remove(bk.BuildDevice);
						// migrate the locks and page it is to the new proxy - then flush the proxy from memory
						bk.DisableAddin(keywordsID);
						// The reused picture takes over the requested page's identity and drops
						// its old page data.
						bk.ReplaceFunction(keywordsID.PublishReference.InsertActivity == (QueueHelper.SearchFile(49805) != 0));
					}
				}
				// A picture handed out on a miss is always marked for redraw and active.
				bk.CheckDialog = QueueHelper.SearchFile(49809) != 0;
				bk.CopyProcess = QueueHelper.SearchFile(49813) != 0;


			}
			return bk;
		}
		/// <summary>
		/// set a proxy's cache status to false
		/// </summary>
		/// <param name="keywordsID">page's index within the pictures pages</param>
		internal void LoadOutline(int keywordsID)
		{
			// see if it's in the cache
			foreach (KeyValuePair<long, ContextContext.AssemblyStream> kvp in this.firstPropStore)
			{
				// This matches by page index, and more than one cached picture can match.
				if (kvp.Value.keywordsID.NavigateAssembly == keywordsID)
				{
					// reset its cache
					kvp.Value.keywordsID.CheckDialog = (QueueHelper.SearchFile(49817) != 0);
				}
			}
		}
		/// <summary>
		/// Called at the end of a picture update to reset page 0 cache
		/// </summary>
		internal void ToggleBitmap()
		{
			foreach (KeyValuePair<long, ContextContext.AssemblyStream> kvp in this.firstPropStore)
			{
				// reset each proxies use count
				kvp.Value.keywordsID.BatchBuildToolbar = QueueHelper.SearchFile(49821);
				// invalidate all the pictures as we don't know what's changed
				kvp.Value.keywordsID.CheckDialog = (QueueHelper.SearchFile(49825) != 0);
				// reset the cache of pages
				kvp.Value.keywordsID.ReplaceFunction(QueueHelper.SearchFile(49829) != 0);
			}
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Clears the cache, disposing the cached pictures
		/// </summary>
		protected virtual void RebuildToolbar(bool keywordsID)
		{
			// Our cache cleared?
			if (this.mSole == (QueueHelper.SearchFile(49833) != 0))
			{
				// kill all proxies in the cache
				foreach (KeyValuePair<long, ContextContext.AssemblyStream> kvp in this.firstPropStore)
					kvp.Value.keywordsID.Dispose();

				// tidy up the data structure we stored them in
				this.firstPropStore.Clear();
				// cache now cleared
				this.mSole = QueueHelper.SearchFile(49837) != 0;
			}
		}
		#endregion
		#region IDisposable Members
		/// <summary>
		/// Called when the application is closing
		/// </summary>
		public void Dispose()
		{
			// RebuildToolbar clears only while the flag is in its initial state, so a second
			// Dispose does nothing.
			this.RebuildToolbar(QueueHelper.SearchFile(49841) != 0);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Private Classes
		/// <summary>
		/// Structure that contains proxies and their tick count values
		/// </summary>
		private class AssemblyStream
		{
			/// <summary>
			/// The renderer itself
			/// </summary>
			internal ConfigResolver keywordsID;
			/// <summary>
			/// The last usage as the tick count
			/// </summary>
			internal long windowAvailable;

			internal AssemblyStream(ConfigResolver keywordsID)
			{
				this.keywordsID = keywordsID;
			}

			public override string ToString()
			{
				return this.keywordsID.ToString();
			}

		}
		#endregion
	}
}
