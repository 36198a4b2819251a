/*
 * Extends XmlFileStream with a typed view of its ConditionHelper and an IncreaseForm flag stored
 * in EnableWindow.CloseAssistant. Changing the flag also reports the change through SearchNode.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for PageSettings.
	/// </summary>
	public class PageSettings : XmlFileStream
	{
		public PageSettings(ConditionHelper keywordID) : base(keywordID)
		{
		}

		public ConditionHelper AttachProcess
		{
			get	
			{ 
				// Uses as, so the result is null instead of an exception when previousLock is not
				// a ConditionHelper.
				return previousLock as ConditionHelper; 
			}
		}

		public override bool IncreaseForm
		{
			get
			{
				return EnableWindow.CloseAssistant;
			}

			set
			{
                // The as cast gives null unless UnregisterActivator is a Selection. The true
                // branch reads editForm.QuoteAssembly, so that branch needs a Selection there.
                Selection editForm = EnableWindow.UnregisterActivator as Selection;
                
                // Assigning the value the flag already holds returns here without
                // doing anything.
                if (EnableWindow.CloseAssistant == value)
                {
                    return;
                }

                if (value)
                {
                    AssistantConverter ssec = null;

                    // When QuoteAssembly passes this test, the converter at that index in
                    // UncheckDevice is kept. After the flag is stored, a second SearchNode call
                    // reports on that converter.
                    if ((editForm.QuoteAssembly == QueueHelper.SearchFile(59809) ? 1 : 0) == QueueHelper.SearchFile(59813))
                    {
                        ssec = editForm.UncheckDevice[editForm.QuoteAssembly];
                    }

                    // The flag is stored before SearchNode runs, so the report sees the new state.
                    // Both branches follow this order.
                    EnableWindow.CloseAssistant = QueueHelper.SearchFile(59817) != 0;
                    SearchNode((PackageSite)QueueHelper.SearchFile(59821), null);

                    if (ssec != null)
                    {
                        SearchNode(ssec, (PackageSite)QueueHelper.SearchFile(59825), null);
                    }
                }
                else
                {
                    EnableWindow.CloseAssistant = QueueHelper.SearchFile(59829) != 0;
                    SearchNode((PackageSite)QueueHelper.SearchFile(59833), null);
                }
			}
		}			
	}
}
