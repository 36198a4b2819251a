/*
 * Lists the standard stamp names as string constants. The private constructor blocks
 * instantiation. ShowPane tests whether a name equals any of fourteen strings from
 * TreeNodeStack.SortEmulator. PDFRubberStampAnnotation uses this test to decide whether changing
 * the name, opacity or rectangle regenerates the stamp's appearance.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
	using GARSALIX.Components.PDF4NET.Win;

	public class PDFRubberStampAnnotationName
	{
		public const string Approved = "Approved";

		public const string AsIs = "AsIs";

		public const string Confidential = "Confidential";

		public const string Departmental = "Departmental";

		public const string Draft = "Draft";

		public const string Experimental = "Experimental";

		public const string Expired = "Expired";

		public const string Final = "Final";

		public const string ForComment = "ForComment";

		public const string ForPublicRelease = "ForPublicRelease";

		public const string NotApproved = "NotApproved";

		public const string NotForPublicRelease = "NotForPublicRelease";

		public const string Sold = "Sold";

		public const string TopSecret = "TopSecret";

		private PDFRubberStampAnnotationName()
		{
		}

		/// <summary>
		/// Uses case-sensitive string equality, so a null or differently cased name returns false.
		/// </summary>
		internal static bool ShowPane(string _name)
		{
			return _name == TreeNodeStack.SortEmulator(579390) || _name == TreeNodeStack.SortEmulator(579407) || _name == TreeNodeStack.SortEmulator(579416) || _name == TreeNodeStack.SortEmulator(579441) || _name == TreeNodeStack.SortEmulator(579466) || _name == TreeNodeStack.SortEmulator(579477) || _name == TreeNodeStack.SortEmulator(579502) || _name == TreeNodeStack.SortEmulator(579517) || _name == TreeNodeStack.SortEmulator(579528) || _name == TreeNodeStack.SortEmulator(579549) || _name == TreeNodeStack.SortEmulator(579582) || _name == TreeNodeStack.SortEmulator(579605) || _name == TreeNodeStack.SortEmulator(579644) || _name == TreeNodeStack.SortEmulator(579653);
		}
	}
}
