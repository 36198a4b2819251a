using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>
	/// Text extraction options set.
	/// </summary>
	public class PDFTextExtractionOptions
	{
		/// <summary>
		/// Null means no visual bounds, so no area filter applies.
		/// </summary>
		PDFDisplayRectangle lastHandler;
		PDFStandardRectangle managerMap;
		bool messageCount;
        bool managerPosition;
        
		/// <summary>
		/// Creates a new text extraction options instance.
		/// </summary>
		public PDFTextExtractionOptions()
		{
			// Both defaults are true, matching the documented defaults of IncludePartialMatches
			// and EnableExtendedInformation.
			messageCount = true;
            managerPosition = true;
		}

		/// <summary>
		/// Creates a new text extraction options instance.
		/// </summary>
		/// <param name="visualExtractionBounds">The visual extraction bounds.</param>
		public PDFTextExtractionOptions(
			PDFDisplayRectangle visualExtractionBounds)
			: this()
		{
			lastHandler = visualExtractionBounds;
		}

		/// <summary>
		/// If set, text extraction will filter text objects
		/// that intersect the specified area.
		/// </summary>
		public PDFDisplayRectangle VisualExtractionBounds
		{
			get { return lastHandler; }
			set { lastHandler = value; }
		}

		/// <summary>
		/// Internal rectangle kept next to the public display bounds; it is set from outside this
		/// class and not derived here.
		/// </summary>
		internal PDFStandardRectangle SaveConfig
		{
			get { return managerMap; }
			set { managerMap = value; }
		}

		/// <summary>
		/// If set, partial intersections of text objects with
		/// visual extraction area are handled, otherwise text objects
		/// are filtered according to the full containment rule.
		/// The default value is true.
		/// </summary>
		public bool IncludePartialMatches
		{
			get { return messageCount; }
			set { messageCount = value; }
		}

		/// <summary>
		/// When set, all text information is added to
		/// the extraction instead of simple structural text.
		/// The default value is true.
		/// </summary>
		public bool EnableExtendedInformation
		{
			get { return managerPosition; }
			set { managerPosition = value; }
		}
	}
}
