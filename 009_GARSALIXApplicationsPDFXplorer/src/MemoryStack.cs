/*
 * A MenuInvoker whose public constructor sets its type entry and attaches a new ConfigHelper's
 * array under lockCollection. Parsed instances keep firstCategory null, so NavigateTextFile
 * returns null for them.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class MemoryStack : MenuInvoker
	{
		private ConfigHelper firstCategory;

		public MemoryStack()
		{
			JoinEmulator[AspectSettings.userDataList] = AspectSettings.rootUserData;
			firstCategory = new ConfigHelper();
			JoinEmulator[AspectSettings.lockCollection] = firstCategory.ExtractControl;
		}

		internal MemoryStack(PdfDictionary keywordsID) : base(keywordsID)
		{
		}

		public ConfigHelper NavigateTextFile
		{
			get { return firstCategory; }
		}
	}
}
