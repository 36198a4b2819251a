/*
 * Runs a lookup-and-apply step for one IconProvider. It reads the AddinLoader behind the provider
 * and stops early when that loader's flag has the tested value. Otherwise it takes the loader's
 * AssistantList or builds one with AssistantList.LoadOutline and applies it through ExitProject.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class StubService : PaneManager
	{
		public StubService()
		{
		}
		public bool ExtractControl(IconProvider keywordsID, ReferenceContext windowAvailable, AddinScope firstCategory)
		{
			AddinLoader addinLoader = (AddinLoader)keywordsID.AllocateNode;
			if ((addinLoader.ToggleAssistant ? 1 : 0) == QueueHelper.SearchFile(1523216))
			{
				return QueueHelper.SearchFile(1523220) != 0;
			}
			bool pending = QueueHelper.SearchFile(1523224) != 0;
			AssistantList assistantList = null;
			while (pending)
			{
				pending = QueueHelper.SearchFile(1523228) != 0;
				assistantList = addinLoader.BuildFile;
				if (assistantList == null)
				{
					assistantList = AssistantList.LoadOutline(keywordsID, windowAvailable);
					if (assistantList == null)
					{
						return QueueHelper.SearchFile(1523232) != 0;
					}
				}
			}
			assistantList.ExitProject(windowAvailable, firstCategory);
			return QueueHelper.SearchFile(1523236) != 0;
		}
	}
}
