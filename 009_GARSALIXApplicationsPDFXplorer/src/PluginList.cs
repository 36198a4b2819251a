/*
 * Read-only view over MenuDesigner results. ReadOnlyCollection wraps the list it is given rather
 * than copying it, so later changes to that list show through.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Summary description for PluginList.
	/// </summary>
	public class PluginList : ReadOnlyCollection<MenuDesigner>
	{
		internal PluginList(IList<MenuDesigner> keywordID) : base(keywordID)
		{
		}
	}
}
