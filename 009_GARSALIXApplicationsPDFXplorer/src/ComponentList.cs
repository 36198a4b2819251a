/*
 * Read-only view over a list of BitmapInvoker items. Only code in this assembly can create one.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ComponentList : System.Collections.ObjectModel.ReadOnlyCollection<BitmapInvoker>
	{
		internal ComponentList(System.Collections.Generic.IList<BitmapInvoker> items) : base(items)
		{
		}
	}
}
