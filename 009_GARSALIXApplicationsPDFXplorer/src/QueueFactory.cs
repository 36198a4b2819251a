/*
 * Declares a TemplateToken subtype that passes its string straight to the base constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class QueueFactory : TemplateToken
	{
		public QueueFactory(string nextValues) : base(nextValues)
		{
		}
	}
}
