/*
 * Defines ActionManager, a ConnectionToken subclass that builds its state in BuildLine and
 * collects every attached ToolbarSet into its own AddinLayout, exposed through QuoteServer.
 * BuildLine pushes a fresh DiskContext, resets propStoreCount and calls LoadDrive. If
 * outputInitialized holds an AspectFactory under optionsEnabled, it hands each BookmarkStack child
 * to one MenuInvoker and finishes with ListEditor. It ends with DisposeControl.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.IO;

	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;

	#endregion

	internal class ActionManager : ConnectionToken
	{
		#region Members

		private AddinLayout			containerHandle;

		#endregion

		internal ActionManager()
		{
			containerHandle = new AddinLayout();
		}

		#region Leaders

		internal AddinLayout QuoteServer
		{
			get
			{
				return containerHandle;
			}
		}

		#endregion

		#region Overrides

		internal override void BuildLine()
		{
			syncObjectEnabled.Push(new DiskContext());

			propStoreCount		 = new List<ToolbarSet>();

			LoadDrive();

			AspectFactory children = outputInitialized.SortOutline[ActivitySite.optionsEnabled] as AspectFactory;

			if (children != null)
			{
				MenuInvoker invoker			 = new MenuInvoker(null, this, rootName);
				invoker.FindAssembly			 = outputInitialized;

				// Start and step come from ProcessOutline, and the bound is the factory's
				// GeneratePlugin count; children that are not BookmarkStack are skipped.
				for (int i = FileStream.ProcessOutline(10996); i < children.GeneratePlugin; i += FileStream.ProcessOutline(11008))
				{
					BookmarkStack item = children[i] as BookmarkStack;

					if (item != null)
					{
						invoker.CleanRegistry(item.InsertLine, FileStream.ProcessOutline(11000) != 0, FileStream.ProcessOutline(11004) != 0);
					}
				}

				invoker.ListEditor();
			}

			DisposeControl();
		}

		protected override void AttachControl(ToolbarSet wrapperSet, List<ToolbarSet> colorInitialized)
		{
			// Every attached set is kept in containerHandle; only those that are also
			// EditorCollection instances go into the caller's list as well.
			containerHandle.Add(wrapperSet);

			EditorCollection editor				 = wrapperSet as EditorCollection;

			if (editor != null)
			{
				colorInitialized.Add(editor);
			}
		}

		#endregion
	}
}
