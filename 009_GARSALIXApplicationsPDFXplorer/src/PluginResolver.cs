/*
 * Exposes three boolean flags of a MethodStack dictionary. Each getter returns a default derived
 * from a constant compared with zero when the key is absent, and each setter stores an
 * ActivityOptions.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class PluginResolver
	{
		MethodStack wrapperSet;

		public PluginResolver()
		{
			wrapperSet = new MethodStack();
		}

		/// <summary>
		/// Wraps an existing dictionary, so flag changes go straight into it.
		/// </summary>
		internal PluginResolver(MethodStack wrapperSet)
		{
			this.wrapperSet = wrapperSet;
		}

		internal MethodStack FindCondition
		{
			get{return wrapperSet;}
		}
	
		public bool ProcessOutline
		{
			get{return wrapperSet.OpenBookmark(ActivitySite.lineToken, FileStream.ProcessOutline(14272) != 0);}
			set{wrapperSet[ActivitySite.lineToken] = new ActivityOptions(value);}
		}

		public bool DetachSolution
		{
			get{return wrapperSet.OpenBookmark(ActivitySite.parentMessage, FileStream.ProcessOutline(14276) != 0);}
			set{wrapperSet[ActivitySite.parentMessage] = new ActivityOptions(value);}
		}
		
		public bool AllocateStub
		{
			get{return wrapperSet.OpenBookmark(ActivitySite.nameAvailable, FileStream.ProcessOutline(14280) != 0);}
			set{wrapperSet[ActivitySite.nameAvailable] = new ActivityOptions(value);}
		}
	}
}
