/*
 * A MenuInvoker whose only constructor sets its type entry and stores a new ToolboxEventArgs's
 * dictionary under versionMap. The other properties map numbers, a named value and a string onto
 * dictionary entries.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class StoreSerializer : MenuInvoker
	{
		private ToolboxEventArgs keywordsID;

		public StoreSerializer()
		{
			JoinEmulator[AspectSettings.userDataList] = AspectSettings.addressHandle;

			keywordsID = new ToolboxEventArgs();
			JoinEmulator[AspectSettings.versionMap] = keywordsID.ExtractControl;
		}

		public int OpenStream
		{
			get { return (int)JoinEmulator.ToggleMemory(AspectSettings.reasonList, 0); }
			// Zero or negative removes the entry, and the getter supplies 0 as its default;
			// GenerateView behaves the same way.
			set { JoinEmulator[AspectSettings.reasonList] = value > 0 ? new PdfNumber(value) : null; }
		}

		public int GenerateView
		{
			get { return (int)JoinEmulator.ToggleMemory(AspectSettings.logCount, 0); }
			set { JoinEmulator[AspectSettings.logCount] = value > 0 ? new PdfNumber(value) : null; }
		}

		public ToolboxEventArgs AllocateTemplate
		{
			get { return keywordsID; }
		}

		public XmlFileDesigner ReplaceFunction
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<XmlFileDesigner>
					(JoinEmulator.BuildEmulator(AspectSettings.rootVariable, ""), default(XmlFileDesigner));
			}
			set
			{
				// The value is stored as a name with a leading #; the getter hands the raw stored
				// string to ToggleBitmap with default(XmlFileDesigner) as the fallback.
				JoinEmulator[AspectSettings.rootVariable] = new GroupEditor("#" + value.ToString());
			}
		}

		public string AttachProcess
		{
			get { return JoinEmulator.BuildEmulator(AspectSettings.pathCollection, ""); }
			set { JoinEmulator[AspectSettings.pathCollection] = value != null ? new SolutionService(value) : null; }
		}
	}
}
