/*
 * Groups the state for one content extraction: a FunctionTable that holds the text extraction
 * options, a TemplateConverter, and a 1 MiB byte buffer, each created fresh in the constructor.
 */
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET;
namespace GARSALIX.Components.PDF4NET.Content
{
	public class PDFContentExtractionContext
	{
		private FunctionTable functionTable;
		private TemplateConverter templateConverter;
		internal byte[] messageCount;
		public PDFContentExtractionContext()
		{
			this.functionTable = new FunctionTable(null);
			this.templateConverter = new TemplateConverter(null);
			this.messageCount = new byte[1048576];
			this.TextExtractionOptions = new PDFTextExtractionOptions();
		}
		internal FunctionTable ToggleFunction
		{
			get
			{
				return this.functionTable;
			}
		}
		/// <summary>
		/// No field backs this property; the options live in the function table's FormatActivity,
		/// so reads and writes go straight to it.
		/// </summary>
		public PDFTextExtractionOptions TextExtractionOptions
		{
			get
			{
				return this.functionTable.FormatActivity;
			}
			set
			{
				this.functionTable.FormatActivity = value;
			}
		}
		internal TemplateConverter SaveConfig
		{
			get
			{
				return this.templateConverter;
			}
		}
	}
}
