/*
 * Adapts a PageDictionary to an ActivityInfo that QuoteCondition creates and loads, and forwards
 * DisconnectAspect, EditReference, DisconnectResource and DisconnectQueue straight to that
 * instance. QuoteCondition must run first, because all members apart from the constructor and
 * ExitMenuItem read _viewMenu, which stays null until then. OpenDatabase and ListDialog build
 * further objects from the loaded instance, using values fetched from AspectSettings.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.IO;

	/// <summary>
	/// Bookmark Layout Class
	/// </summary>
	internal class BookmarkLayout : PageDictionary
	{
		/// <summary>
		/// Null until QuoteCondition assigns it, and each call to QuoteCondition replaces it with a
		/// fresh instance.
		/// </summary>
		private ActivityInfo _viewMenu;

		/// <summary>
		/// Constructor definition
		/// </summary>
		public BookmarkLayout()
		{
		}

        /// <summary>
        /// Overriding of the DisconnectAspect property
        /// </summary>
        internal override TreeNodeQueue[] DisconnectAspect
        {
            get { return _viewMenu.DisconnectAspect;}
        }

		internal DeviceSerializer ExitMenuItem
		{
			get{ return (DeviceSerializer) AspectSettings.DisposeTreeNode(1099998); }
		}

        /// <summary>
        /// Overriding of the EditReference property
        /// </summary>
        internal override TreeNodeQueue EditReference
        {
            get { return _viewMenu.EditReference; }
            set { _viewMenu.EditReference = value; }
        }

        internal bool QuoteCondition(string nextValues)
        {
			this._viewMenu = new ActivityInfo();
			_viewMenu.QuoteCondition(nextValues);
			// Copies state from the newly loaded instance into fields inherited from the base
			// class.
			keywordsAvailable = _viewMenu.TestServer;
            queryHandle = _viewMenu.ConnectSelection;

            // The result depends only on a value from AspectSettings, not on what was just loaded.
            return AspectSettings.DisposeTreeNode(1100002) != 0;
        }

        internal DockingPaneService OpenDatabase()
        {
            DockingPaneService attribute = null;
            DeviceTree pict = _viewMenu.DeployClient.TogglePciture(AspectSettings.DisposeTreeNode(1100006));
            // When the lookup finds nothing, the method returns null rather than an empty service.
            if (pict != null)
            {
				attribute = new DockingPaneService();
				// The second argument is true only when the AspectSettings value is non-zero.
				attribute.QuoteCondition(
					new System.IO.MemoryStream(pict.FindFunction), 
					AspectSettings.DisposeTreeNode(1100010) != 0);
            }

			return attribute;			
        }

		/// <summary>
		/// Overrides the DisconnectResource method
		/// </summary>
        internal override int DisconnectResource(int nextValues)
		{
			return this._viewMenu.DisconnectResource(nextValues);
		}

		/// <summary>
		/// Overrides the ListDialog method
		/// </summary>
		protected override DirectoryStream ListDialog(int nextValues, double keywordsToken)
		{
			SymbolFactory cef = new SymbolFactory(_viewMenu);
			// One particular code is swapped for another before the lookup, and all other codes
			// pass through unchanged.
			if (nextValues == AspectSettings.DisposeTreeNode(1100014))
			{
				nextValues = AspectSettings.DisposeTreeNode(1100018);
			}
						
			DirectoryStream parsestruct = cef.DisposeTreeNode(nextValues, ShowDisk.CloseBuilder, keywordsToken);

			return parsestruct;
		}

		/// <summary>
		/// Overrides the DisconnectQueue Method
		/// </summary>
        internal override int DisconnectQueue(int nextValues)
		{
			return this._viewMenu.DisconnectQueue(nextValues);

		}
	}
}
