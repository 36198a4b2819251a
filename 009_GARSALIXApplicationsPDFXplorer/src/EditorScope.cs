/*
 * Holds an OptionsTree, a MenuItemInfo and a PathLoader by reference. The default constructor
 * leaves the first two null and wraps a ConditionContext built from three looked-up bytes in a
 * PathLoader.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class EditorScope
	{
		private OptionsTree
			path_width;

		private MenuItemInfo
			path_form;

		private PathLoader
			path_height;

		public EditorScope()
		{
			path_width = null;
			path_form = null;
			path_height = new PathLoader((MethodSerializer)new ConditionContext((byte)QueueHelper.SearchFile(1434982), (byte)QueueHelper.SearchFile(1434986), (byte)QueueHelper.SearchFile(1434990)));
		}

		/// <summary>
		/// The parameter named path_width lands in the path_form field; the first parameter goes to
		/// the path_width field.
		/// </summary>
		public EditorScope(OptionsTree path, MenuItemInfo path_width, PathLoader path_height)
		{
			this.path_width = path;
			this.path_form = path_width;
			this.path_height = path_height;
		}

		public OptionsTree RebuildToolbar
		{
			get
			{
				return path_width;
			}
			set
			{
				path_width = value;
			}
		}

		public MenuItemInfo ToggleDialog
		{
			get
			{
				return path_form;
			}
			set
			{
				path_form = value;
			}
		}

		public PathLoader ToggleAssistant
		{
			get
			{
				return path_height;
			}
			set
			{
				path_height = value;
			}
		}
	}
}
