/*
 * A DialogLoader subclass that only sets its idInstance tag; AddPage just defers to the base.
 */
using System.IO;
using System.Security.AccessControl;

namespace GARSALIX.Applications.PDFXplorer
{
	public class AddinHelper : DialogLoader
	{
		internal AddinHelper()
		{
			this.idInstance = (StoreCollection)FileStream.ProcessOutline(47985);
		}
		internal override void AddPage(Stream wrapperSet)
		{
			base.AddPage(wrapperSet);
		}
	}
}
