/*
 * Base holder that pairs two PdfObject references, placed into Owner and Data by the constructor,
 * with settable Type and Label values for subclasses to fill.
 */
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ConfigSettings
	{
		public ConfigSettings(PdfObject keywordsID, PdfObject windowAvailable)
		{
			Owner = keywordsID;
			Data = windowAvailable;
		}
		public PdfObject Owner
		{
			get;
			set;
		}
		public PdfObject Data
		{
			get;
			set;
		}
		public char Type
		{
			get;
			set;
		}
		public string Label
		{
			get;
			set;
		}
	}
}
