/*
 * Wraps a Selection held by the ComponentStack base and exposes four of its settings as
 * properties. The ToggleDialog and AllocateNode setters store the value and then call BuildDevice
 * with a PackageSite value from QueueHelper.SearchFile. CopyProcess and DisableAddin store the
 * value without that call.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ActivatorDictionary : ComponentStack
    {
        public ActivatorDictionary(Selection keywordID) : base(keywordID)
		{
		}

        public Selection DeleteEditor
		{
			// The explicit cast throws InvalidCastException if keywordsID holds something other
			// than a Selection.
			get	{ return (Selection)keywordsID; }
		}

		public bool ToggleDialog
		{
			get	
			{
				return DeleteEditor.EnableWindow;
			}

			set
			{
				DeleteEditor.EnableWindow = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59801), null);
            }
		}

		public int AllocateNode
		{
			get	{ return DeleteEditor.QuoteAssembly; }
			set
			{
				DeleteEditor.QuoteAssembly = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59805), null);
            }
		}

		public bool CopyProcess
		{
			get	{ return DeleteEditor.TestNetwork; }
			set	{ DeleteEditor.TestNetwork = value; }
		}

		public bool DisableAddin
		{
			get	{ return DeleteEditor.IncreaseDomain; }
			set	{ DeleteEditor.IncreaseDomain = value; }
		}
    }
}
