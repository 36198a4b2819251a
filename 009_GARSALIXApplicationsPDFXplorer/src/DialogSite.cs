/*
 * Exception that XmlFileToken.DeployEditor throws when the header or global palette fails.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DialogSite : IconOptions	
	{
		public DialogSite (string message) : base(message)
		{
		}
	}	
}
