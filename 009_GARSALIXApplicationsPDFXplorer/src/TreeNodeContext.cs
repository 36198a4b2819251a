/*
 * Wraps a ViewTable held by the ComponentStack base. ExitDevice reads and writes the
 * LoadConnection string of the QueueInvoker found in ToggleBitmap at an index from
 * QueueHelper.SearchFile.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for TreeNodeContext.
	/// </summary>
	public class TreeNodeContext : ComponentStack
	{
		public TreeNodeContext(ViewTable keywordID) : base(keywordID)
		{
		}

		public ViewTable CheckDialog
		{
			get	
			{ 
				return (ViewTable)keywordsID; 
			}
		}
		
		public string ExitDevice
		{
			get
			{
				// The as cast gives null when that entry is not a QueueInvoker, and the property
				// access then throws NullReferenceException.
				return (ToggleBitmap[QueueHelper.SearchFile(59773)] as QueueInvoker).LoadConnection;
			}
			set
			{
				(ToggleBitmap[QueueHelper.SearchFile(59777)] as QueueInvoker).LoadConnection = value;
			}
		}
	}
}
