/*
 * Wraps a ProcessDesigner held by the ComponentStack base. Setting GenerateView stores the string
 * in ClearDomain and then calls BuildDevice with a QueueHelper.SearchFile value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for PathList.
	/// </summary>
	public class PathList : ComponentStack
	{
		public PathList(ProcessDesigner keywordID) : base(keywordID)
		{
		}
	
		public ProcessDesigner OpenStream
		{
			get { return (ProcessDesigner)keywordsID; }
		}

		public string GenerateView
		{
			get
			{
				return OpenStream.ClearDomain;
			}

			set
			{
				OpenStream.ClearDomain = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59841), null);
            }
		}
	}
}
