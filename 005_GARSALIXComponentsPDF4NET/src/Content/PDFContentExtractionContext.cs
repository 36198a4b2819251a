/*
 * Holds the two internal objects used during content extraction, exposed as AddAddin and
 * ResolvePartition. The text extraction options are stored on the first of these objects, not in a
 * field of this class.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>
	/// Contains PDF content extraction informations.
	/// </summary>
	public class PDFContentExtractionContext
	{
		#region Member Variables

		private ImageDesigner extractTextContent;
		private DeviceList extractImageContent;

		#endregion

		#region Construction

		public PDFContentExtractionContext()
		{
			this.extractTextContent = new ImageDesigner(null);
			this.extractImageContent = new DeviceList(null);
			// This runs after extractTextContent is created, because the setter stores the options
			// on that object.
			this.TextExtractionOptions = new PDFTextExtractionOptions();
		}

		#endregion

		#region Properties

		internal ImageDesigner AddAddin
		{
			get { return extractTextContent; }
		}

		/// <summary>
		/// Gets or sets the options that control the text extraction process.
		/// </summary>
        public PDFTextExtractionOptions TextExtractionOptions
        {
            // There is no backing field here: both accessors read and write IncreaseDirectory on
            // extractTextContent.
            get { return extractTextContent.IncreaseDirectory; }
            set { extractTextContent.IncreaseDirectory = value; }
        }

		internal DeviceList ResolvePartition
		{
			get { return this.extractImageContent; }
		}

		#endregion
	}
}
