namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The skipping cursor of a lookup (written from its callers in AddinGuidance.cs and
	/// DatabaseUtils.cs): steps over the glyphs the lookup ignores and tests the others against
	/// a rule's values. ResolvePane moves forward over the input, CheckBookmark backward over the
	/// output run; DeleteDomain is the position reached.
	/// </summary>
	public class SkippingCursor
	{
		private DiskSite keywordsID;
		private bool windowAvailable;
		private ConditionStream.SelectionResolver firstCategory;
		private object lastHandler;
		private int[] previousLock;
		private int uriSet, urlCollection;

		/// <summary>A context match tests every glyph whatever its mask.</summary>
		internal void BuildFile(DiskSite keywordsID, bool windowAvailable)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			firstCategory = null;
			lastHandler = null;
			previousLock = null;
		}

		internal int DeleteDomain { get; private set; }

		internal void IncreaseXmlFile(int keywordsID)
		{
			DeleteDomain = keywordsID;
			urlCollection = uriSet;
		}

		internal void LoadOutline(ConditionStream.SelectionResolver keywordsID, object windowAvailable)
		{
			firstCategory = keywordsID;
			lastHandler = windowAvailable;
		}

		/// <summary>The rule values, the first of them at windowAvailable.</summary>
		internal void ToggleBitmap(int[] keywordsID, int windowAvailable)
		{
			previousLock = keywordsID;
			uriSet = urlCollection = windowAvailable;
		}

		/// <summary>Next glyph forward; on a mismatch keywordsID[0] is where the range to flag ends.</summary>
		internal bool ResolvePane(int[] keywordsID)
		{
			GlyphBuffer scope = this.keywordsID.FormatTextFile;
			while (DeleteDomain < scope.UncheckTextFile - 1)
			{
				DeleteDomain++;
				int m = Match(scope.NavigateAssembly[DeleteDomain]);
				if (m > 0)
					return true;
				if (m < 0)
				{
					keywordsID[0] = DeleteDomain + 1;
					return false;
				}
			}
			keywordsID[0] = scope.UncheckTextFile;
			return false;
		}

		/// <summary>Previous glyph of the output run; on a mismatch keywordsID[0] is where the range to flag starts.</summary>
		internal bool CheckBookmark(int[] keywordsID)
		{
			PcitureHelper[] output = this.keywordsID.FormatTextFile.OutInfo;
			while (DeleteDomain > 0)
			{
				DeleteDomain--;
				int m = Match(output[DeleteDomain]);
				if (m > 0)
					return true;
				if (m < 0)
				{
					keywordsID[0] = System.Math.Max(1, DeleteDomain) - 1;
					return false;
				}
			}
			keywordsID[0] = 0;
			return false;
		}

		/// <summary>1 matches, -1 fails, 0 is skipped.</summary>
		private int Match(PcitureHelper keywordsID)
		{
			if (!this.keywordsID.LoadConnection(keywordsID, this.keywordsID.NavigateAssembly))
				return 0;
			if (!windowAvailable && (keywordsID.CheckBookmark & this.keywordsID.SaveComponent) == 0)
				return -1;
			if (firstCategory != null && !firstCategory.SearchFile(keywordsID, previousLock[urlCollection], lastHandler))
				return -1;
			urlCollection++;
			return 1;
		}
	}
}
