/*
 * Builds a fixed record in currentCategory: an array of looked-up size that holds the idInstance
 * code as one byte. ReplaceFunction returns a looked-up constant, where NodeCollection returns the
 * array's length.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DockingPaneSite : DirectoryInvoker
	{
		internal DockingPaneSite()
		{
			idInstance = (StoreCollection)FileStream.ProcessOutline(25949);
			byte[] content = new byte[FileStream.ProcessOutline(25953)];
			content[FileStream.ProcessOutline(25957)] = (byte)idInstance;
			currentCategory = content;
			childCaption = (FileStream.ProcessOutline(25961) != 0);
		}

		internal override int ReplaceFunction()
		{
			return FileStream.ProcessOutline(25945);
		}

		public override string ToString()
		{
			return DeploymentProvider.FindCondition(33327);
		}
	}
}
