namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The glyph tests of the contextual lookups (DatabaseUtils.cs, DialogConverter.cs): a rule
	/// value is tested against the glyph at a position. Coverage and class tests are
	/// DatabaseCollection.ComponentSerializer and DomainInfo.
	/// </summary>
	public static class ConditionStream
	{
		/// <summary>
		/// Matches a rule's input sequence from the current glyph and the windowAvailable glyphs
		/// after it, whose values are in firstCategory from lastHandler on. On success
		/// uriSet[i] holds the position of the i-th glyph, previousLock the end of the match and
		/// urlCollection[0] (when given) the ligature components the matched glyphs hold; on
		/// failure previousLock is where the range to flag ends.
		/// </summary>
		internal static bool JoinStub(DiskSite keywordsID, int windowAvailable, int[] firstCategory, int lastHandler, SelectionResolver matcher, object data, ref int previousLock, int[] uriSet, int[] urlCollection)
		{
			GlyphBuffer scope = keywordsID.FormatTextFile;
			SkippingCursor iter = keywordsID.PublishReference;
			iter.IncreaseXmlFile(scope.SelectResource);
			iter.LoadOutline(matcher, data);
			iter.ToggleBitmap(firstCategory, lastHandler);
			PcitureHelper first = scope.RegisterConfig();
			int firstId = first.TestCondition(), firstComp = first.DisposeDockingPane();
			int total = 0;
			int[] unsafeTo = new int[1];
			for (int i = 1; i <= windowAvailable; i++)
			{
				if (!iter.ResolvePane(unsafeTo))
				{
					previousLock = unsafeTo[0];
					return false;
				}
				uriSet[i] = iter.DeleteDomain;
				PcitureHelper g = scope.NavigateAssembly[iter.DeleteDomain];
				int id = g.TestCondition(), comp = g.DisposeDockingPane();
				// A glyph attached to a ligature's component matches only glyphs attached to the same one.
				if (firstId != 0 && firstComp != 0 ? id != firstId || comp != firstComp : id != 0 && comp != 0 && id != firstId)
					return false;
				total += g.SearchNode();
			}
			previousLock = iter.DeleteDomain + 1;
			if (urlCollection != null)
				urlCollection[0] = total + first.SearchNode();
			uriSet[0] = scope.SelectResource;
			return true;
		}

		public abstract class SelectionResolver
		{
			internal abstract bool SearchFile(PcitureHelper keywordsID, int windowAvailable, object firstCategory);
		}

		/// <summary>The rule value is a glyph id, and the glyph must be that one.</summary>
		public class BuilderSettings : SelectionResolver
		{
			internal override bool SearchFile(PcitureHelper keywordsID, int windowAvailable, object firstCategory)
			{
				return keywordsID.AttachView == windowAvailable;
			}
		}
	}
}
