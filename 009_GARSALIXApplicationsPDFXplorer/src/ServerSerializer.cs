/*
 * Wraps a ContextProvider held by the ComponentStack base. Setting ToggleMenu stores the value in
 * EditPage and calls BuildDevice with a QueueHelper.SearchFile value. LoadConnection is stored in
 * SaveConnection without that call.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for ServerSerializer.
	/// </summary>
	public class ServerSerializer : ComponentStack
	{
		public	ServerSerializer(ContextProvider keywordID) : base(keywordID)
		{
		}

		public ContextProvider UncheckDevice
		{
			get	
			{ 
				return (ContextProvider)keywordsID; 
			}
		}
						
		public ResourceEditor ToggleMenu
		{
			get
			{
                return UncheckDevice.EditPage;
			}

			set
			{
                UncheckDevice.EditPage = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59837), null);
            }
		}

		public RegistryInvoker LoadConnection
		{
			get
			{
                return UncheckDevice.SaveConnection;
			}

			set
			{
                UncheckDevice.SaveConnection = value;
            }
		}
	}
}
