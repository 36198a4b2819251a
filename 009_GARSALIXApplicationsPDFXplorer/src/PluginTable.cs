using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Handles the threaded operations
	/// </summary>
	internal class PluginTable
	{
		#region Fields
		/// <summary>
		/// The device independent drawing thread
		/// </summary>
		private Thread firstCategory;
		/// <summary>
		/// queue used to interface to the thread
		/// </summary>
		private ConcurrentQueue<EmulatorStack> lastHandler;
		/// <summary>
		/// Data for handling different forms of error encountered
		/// </summary>
		private AssistantResolver previousLock;
		/// <summary>
		/// This syncronisation object
		/// </summary>
		private Object keywordsID;
		/// <summary>
		/// Set when the thread must stop
		/// </summary>
		private volatile bool uriSet;
		/// <summary>
		/// A queue item for processing bymthe queue
		/// </summary>
		private EmulatorStack urlCollection;
		/// <summary>
		/// Page data
		/// </summary>
		private ConnectionSettings urlLength;
		/// <summary>
		/// The thread owner
		/// </summary>
		private ContextTable windowAvailable;
		/// <summary>
		/// Handles the draw mechanism
		/// </summary>
		private OutlineStack firstPropStore;
		/// <summary>
		/// A sync event allowing the thread to be waited on until it's complete
		/// </summary>
		private ManualResetEventSlim linePosition;
		/// <summary>
		/// Sets where the assistant is processed to
		/// </summary>
		private int managerCache;
		/// <summary>
		/// Event handlers for specific picture events
		/// </summary>
		internal SendOrPostCallback activeWrapper, nextUrl, activePropStore, rootVariable;
		/// <summary>
		/// Use to synchronise writing to the pane on the UI thread
		/// </summary>
		private bool versionMap;
		#endregion
		#region Constructor
		/// <summary>
		/// Creates the thread - only called once
		/// </summary>
		internal PluginTable(ContextTable keywordsID)
		{
			this.keywordsID = new Object();
			this.windowAvailable = keywordsID;
			this.lastHandler = new ConcurrentQueue<EmulatorStack>();
			this.previousLock = new AssistantResolver();

			// One background thread per instance, started here and stopped only through JoinStub.
			this.firstCategory = new Thread(FormatTextFile);
			this.firstCategory.IsBackground = QueueHelper.SearchFile(49993) != 0;
			this.firstCategory.Name = LineManager.ExtractControl(341569);
			this.keywordsID = new Object();
			this.firstCategory.Start();
		}
		#endregion
		#region Properties
		/// <summary>
		/// /moves existing page settings
		/// </summary>
		internal ConnectionSettings CheckBookmark
		{
			get
			{
				return this.urlLength;
			}
			set
			{
				this.urlLength = value;
				if (this.firstPropStore != null)
				{
					if (this.urlLength != null)
					{

						this.firstPropStore.CheckBookmark = urlLength.ExtractControl();
					}
					else
					{
						this.firstPropStore.CheckBookmark = null;
					}
					
				}
			}
		}
		/// <summary>
		/// Sends notification of completion to the pane's UI thread
		/// </summary>
		internal bool ResolvePane
		{
			get
			{
				return this.versionMap;
			}
		}
		#endregion
		#region Internal methods
		/// <summary>
		/// Injects new data into a pool and pulses the thread for async operation
		/// </summary>
		/// <param name="keywordsID">The package containing pages and async settings info</param>
		internal void OpenOutline(EmulatorStack keywordsID)
		{
			// Records the owner of the newest item. The thread skips dequeued items whose owner
			// differs, so only the latest owner's work is drawn.
			this.managerCache = keywordsID.OpenNetwork[QueueHelper.SearchFile(49853)].SaveComponent;
			this.lastHandler.Enqueue(keywordsID);

			bool lockTaken = QueueHelper.SearchFile(49857) != 0;
			try
			{
				// Pulse must happen while holding the same lock the thread waits on, otherwise the
				// wake-up is lost.
				Monitor.Enter(this.keywordsID, ref lockTaken);
				// Sent any event that we want (to test the queue)
				this.versionMap = (QueueHelper.SearchFile(49861) != 0);
				Monitor.Pulse(this.keywordsID);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this.keywordsID);
				}
			}
		}
		/// <summary>
		/// Called at destroy to stop the thread
		/// </summary>
		/// <param name="keywordsID">An event to trigger when the thread stops</param>
		internal void JoinStub(ManualResetEventSlim keywordsID)
		{
			// used to wait until ThreadWork notified 
			this.linePosition = keywordsID;
			// and end the loop
			this.uriSet = QueueHelper.SearchFile(49865) != 0;
			// and pulse the thread to process 
			bool lockTaken = QueueHelper.SearchFile(49869) != 0;
			try
			{
				Monitor.Enter(this.keywordsID, ref lockTaken);
				Monitor.Pulse(this.keywordsID);
			}
			finally
			{
				if (lockTaken) Monitor.Exit(this.keywordsID);
			}
		}
		#endregion
		#region Private methods
		/// <summary>
		/// This is the main threaded operation - where the device independent rendering is processed
		/// </summary>
		internal void FormatTextFile()
		{
			// create the internal proxy for drawing images
			this.firstPropStore = new OutlineStack(QueueHelper.SearchFile(49873),QueueHelper.SearchFile(49877));
			this.firstPropStore.linePosition += new GroupLayout(DisableOutline);
			this.firstPropStore.ResolvePane = new DeploymentDesigner.AddinTable();

			bool result = QueueHelper.SearchFile(49881) != 0;
			SynchronizationContext synchronizationContext = null;
			while (true)
			{
				// The urlCollection field holds the current item and is overwritten on every pass.
				result = this.lastHandler.TryDequeue(out this.urlCollection);

				if (result)
				{
                    synchronizationContext = this.urlCollection.IncreaseXmlFile;
                    // Items from an owner that is no longer the latest are dropped without any
                    // callback.
                    if ((this.managerCache == this.urlCollection.OpenNetwork[QueueHelper.SearchFile(49885)].SaveComponent) == (QueueHelper.SearchFile(49889) != 0))
                    {
                        continue;
                    }

                    // Send blocks until the UI handler returns, so JoinStub is final when read
                    // below.
                    synchronizationContext.Send(this.activeWrapper, (object)this.urlCollection);
                    if (this.urlCollection.JoinStub == (QueueHelper.SearchFile(49893) != 0))
                    {
                        continue;
                    }

                    // The whole item is rendered using the first picture's settings.
                    DatabaseList ptd = (urlCollection.OpenNetwork[QueueHelper.SearchFile(49897)].PublishReference);
                    this.previousLock.AllocateNode = ptd.InsertActivity ? QueueHelper.SearchFile(49905) : QueueHelper.SearchFile(49901);

                    try
                    {
                        this.firstPropStore.JoinStub(QueueHelper.SearchFile(49909),
                            this.urlCollection.ResolvePane,
                            new ReferenceInfo(ptd.BatchBuildEditor, ptd.CheckContext, ptd.BatchBuildEditor + ptd.ClearDisk, ptd.CheckContext + ptd.RemoveFile),
                            ptd.CheckDialog,
                            ptd.ExitDevice,
                            this.urlCollection.AttachView[QueueHelper.SearchFile(49913)],
                            this.urlCollection.AttachView[QueueHelper.SearchFile(49917)],
                            this.urlCollection.AttachView[QueueHelper.SearchFile(49921)] - this.urlCollection.AttachView[QueueHelper.SearchFile(49925)],
                            this.urlCollection.AttachView[QueueHelper.SearchFile(49929)] - this.urlCollection.AttachView[QueueHelper.SearchFile(49933)],
                            this.urlCollection.FormatTextFile, this.urlCollection.DisableOutline, this.urlCollection.CheckBookmark, previousLock);
                    }
                    catch { }


                    // Only the copy path scatters the bitmap into the pictures. Otherwise the UI
                    // thread draws them itself.
                    if (this.urlCollection.ExitProject.DeleteDomain == (QueueHelper.SearchFile(49937) != 0))
				{

						this.SortEmulator(this.urlCollection.ResolvePane, this.urlCollection.OpenNetwork, this.urlCollection.AttachView,
                                          QueueHelper.SearchFile(49941) != 0);
						synchronizationContext.Post(this.nextUrl, this.urlCollection);
						
					}
					else
					{
						synchronizationContext.Send(this.rootVariable, this.urlCollection);
					}
				}

				// Stop is checked after each item. Items still queued are abandoned.
				if (this.uriSet)
					break;

				if (result == (QueueHelper.SearchFile(49945) != 0))
				{
					if (synchronizationContext != null)
					{
						synchronizationContext.Post(this.activePropStore, null);
					}
					// Wait for more work or until the thread must die
					lock (this.keywordsID)
					{
						synchronizationContext = null;
						this.versionMap = QueueHelper.SearchFile(49953) != 0;
						// Wait releases the lock until OpenOutline or JoinStub pulses it.
						if (this.lastHandler.IsEmpty && !this.uriSet)
						{
							bool yy = Monitor.Wait(this.keywordsID);
						}
					}
				}
			}
			// if the thread is destroyed we need to tell the referencing object
			this.firstPropStore.linePosition -= new GroupLayout(DisableOutline);
			// This releases the Dispose caller waiting on the event.
			this.linePosition.Set();
			this.windowAvailable = null;
		}
		/// <summary>
		/// Signals calling object of completion
		/// </summary>
		private void DisableOutline()
		{
		}
		/// <summary>
		/// Resets the data affected by device specific rendering
		/// </summary>
		/// <param name="keywordsID">The device independent bitmap</param>
		/// <param name="windowAvailable">The copied proxies to scale</param>
		/// <param name="firstCategory">The proxy picture page bounds</param>
		/// <param name="lastHandler">A flag to force a redraw</param>
		private void SortEmulator(int[] keywordsID, List<ConfigResolver> windowAvailable, int[] firstCategory, bool lastHandler)
		{
			// source picture page bounds;
			int x1 = firstCategory[QueueHelper.SearchFile(49965)],
				y1 = firstCategory[QueueHelper.SearchFile(49969)],
				w1 = firstCategory[QueueHelper.SearchFile(49973)] - firstCategory[QueueHelper.SearchFile(49977)],
				h1 = firstCategory[QueueHelper.SearchFile(49981)] - firstCategory[QueueHelper.SearchFile(49985)];
			// dest proxy
			foreach (ConfigResolver bk in windowAvailable)
			{
				int x2 = bk.SearchLine,
					y2 = bk.SelectResource,
					w2 = bk.GenerateRegistry,
					h2 = bk.DisconnectBitmap;
				// Offsets are relative to the union bounds, and w1 is the row stride: a union left
				// of 10 and a picture left of 60 give an x offset of 50.
				bk.AllocateTemplate(keywordsID, x2 - x1, y2 - y1, w1);
				// Pictures are left marked for redraw only when lastHandler matches the constant.
				bk.CheckDialog = (lastHandler == (QueueHelper.SearchFile(49989) != 0));
			}
		}
		#endregion
	}
}
