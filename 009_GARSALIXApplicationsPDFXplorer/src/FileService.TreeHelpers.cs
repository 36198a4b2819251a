using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Members of the item view FileService that its other pieces call and no piece holds.
	/// Written from PublishReference, the designer code and DisconnectBitmap.
	/// </summary>
	public partial class FileService
	{
		/// <summary>The innermost node among nodes whose item covers the point (x, y), or null.</summary>
		private TreeListNode DisableAddin(TreeListNodes keywordsID, double windowAvailable, double firstCategory)
		{
			foreach (TreeListNode node in keywordsID)
			{
				TreeListNode inner = DisableAddin(node.Nodes, windowAvailable, firstCategory);
				if (inner != null)
				{
					return inner;
				}
				ComponentConverter item = node.Tag as ComponentConverter;
				if (item != null && item.SelectResource.ToggleBitmap(windowAvailable, firstCategory))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>The value cell of a row tagged with a key edits as a link; DisconnectBitmap
		/// follows it with the tag as the key.</summary>
		private void GenerateRegistry(object sender, GetCustomNodeCellEditEventArgs e)
		{
			if (e.Column == pathCollection && e.Node.Tag is string)
			{
				e.RepositoryItem = reasonList;
			}
		}
	}
}
