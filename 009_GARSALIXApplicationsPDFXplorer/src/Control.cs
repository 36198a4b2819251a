/*
 * Tracks a combined TextFileSite in windowAvailable, built from a base site in firstCategory and
 * an overlay site in previousLock, together with the ReferenceInfo values they depend on.
 * BuildFile either extends firstCategory through DeployEditor or folds the new reference into
 * lastHandler and picks a new firstCategory. DeleteDomain replaces the overlay. Both may then call
 * LoadOutline, which rebuilds windowAvailable and keywordsID from firstCategory and previousLock.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class Control
	{
		internal ReferenceInfo keywordsID;
		internal TextFileSite windowAvailable;
		internal TextFileSite firstCategory;
		internal ReferenceInfo lastHandler;
		internal TextFileSite previousLock;
		internal bool uriSet;
		internal Control()
		{
		}
		internal Control(Control other)
		{
			this.keywordsID = other.keywordsID;
			this.windowAvailable = other.windowAvailable;
			this.firstCategory = other.firstCategory;
			this.lastHandler = other.lastHandler;
			this.previousLock = other.previousLock;
			this.uriSet = other.uriSet;
		}

		internal void BuildFile(TextFileSite site, ReferenceInfo reference, bool incremental)
		{
			bool refresh = QueueHelper.SearchFile(92770) != 0;
			// uriSet holds the incremental flag of the previous call, so the site is merged into
			// firstCategory only when two incremental calls come in a row.
			if (this.uriSet && incremental)
			{
				this.DeployEditor(site);
			}
			else
			{
				this.lastHandler = ReferenceInfo.ListActivity(this.lastHandler, reference);

				this.firstCategory = ((this.lastHandler.firstCategory <= this.lastHandler.keywordsID ? QueueHelper.SearchFile(92774) : (this.lastHandler.lastHandler > this.lastHandler.windowAvailable ? 1 : 0)) != 0) ? site : null;

				if ((this.firstCategory != null ? QueueHelper.SearchFile(92778) : (this.windowAvailable != null ? 1 : 0)) != 0)
				{
					this.windowAvailable = this.windowAvailable.DisableOutline(this.lastHandler);
					this.keywordsID = this.lastHandler;
					refresh = QueueHelper.SearchFile(92782) != 0;
				}
			}

			this.uriSet = incremental;

			if (refresh)
			{
				LoadOutline();
			}
		}
		internal void DeleteDomain(TextFileSite overlay)
		{
			bool refresh = (this.previousLock != null ? QueueHelper.SearchFile(92786) : (overlay != null ? 1 : 0)) != 0;
			this.previousLock = overlay;
			
			if (refresh)
			{
				LoadOutline();
			}
		}
		internal void DeployEditor(TextFileSite site)
		{
			if (this.firstCategory != null)
			{
				// The merged result must be an ActivatorFactory, because managerCache is read from
				// the as-cast without a null check.
				this.firstCategory = this.firstCategory.BatchBuildToolbar(this.firstCategory, site);
				this.lastHandler = (this.firstCategory as ActivatorFactory).managerCache;
			}
		}

		private void LoadOutline()
		{
			// Each branch below leaves keywordsID equal to lastHandler.
			if ((this.firstCategory == null ? QueueHelper.SearchFile(92790) : (this.previousLock != null ? 1 : 0)) != 0)
			{
				// Combines lastHandler with the overlay's managerCache, so previousLock must also
				// be an ActivatorFactory here.
				ReferenceInfo difference = ReferenceInfo.ListActivity(this.lastHandler, (this.previousLock as ActivatorFactory).managerCache);

				if ((difference.ToggleDialog <= QueueHelper.SearchFile(92794) ? QueueHelper.SearchFile(92802) : (difference.ToggleAssistant > QueueHelper.SearchFile(92798) ? 1 : 0)) != 0)
				{
					this.windowAvailable = this.firstCategory.PublishReference(this.previousLock, difference);
				}
				else
				{
					this.windowAvailable = this.firstCategory;
				}
				this.keywordsID = this.lastHandler;
			}
			else if (this.firstCategory != null)
			{
				this.windowAvailable = this.firstCategory;
				this.keywordsID = this.lastHandler;
			}
			else if (this.previousLock != null)
			{
				this.keywordsID = this.lastHandler;
				// With no firstCategory, the result comes from the overlay alone, keyed by
				// keywordsID, which is why keywordsID is updated on the line before.
				this.windowAvailable = this.previousLock.SortEmulator(this.keywordsID);
			}
			else
			{
				this.keywordsID = this.lastHandler;
				this.windowAvailable = null;
			}
		}
	}
}
