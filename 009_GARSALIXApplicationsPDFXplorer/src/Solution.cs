/*
 * Subclass of IconOptions that only passes its message to the base.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class Solution : IconOptions	
	{
		public Solution (string message) : base(message)
		{
		}
	}	
}
