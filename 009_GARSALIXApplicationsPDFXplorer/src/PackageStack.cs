namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Colourant names kept in step with the underlying names array; every edit is mirrored there.
	/// </summary>
	public class PackageStack : System.Collections.ObjectModel.Collection<string>
	{
		private ReferenceType names;

		internal PackageStack(ReferenceType names)
		{
			this.names = names;
			int index = QueueHelper.SearchFile(1336829);
			for (int i = QueueHelper.SearchFile(1336833); i < names.JoinTextFile; i += QueueHelper.SearchFile(1336845))
			{
				GroupEditor name = names.QuoteAssembly(i) as GroupEditor;
				if (name != null)
				{
					// Strips the name prefix and converts the stored form back to text.
					string text = ToolboxSettings.BuildFile(name.EditPage.Substring(QueueHelper.SearchFile(1336837)));
					base.InsertItem(index, text);
					index += QueueHelper.SearchFile(1336841);
				}
			}
		}

		protected override void InsertItem(int index, string newItem)
		{
			base.InsertItem(index, newItem);
			// Each name is stored with a prefix in the underlying array, at the same index as the
			// list entry.
			names.TestCondition(index, new GroupEditor(LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(newItem)));
		}

		protected override void SetItem(int index, string newItem)
		{
			base.SetItem(index, newItem);
			names[index] = new GroupEditor(LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(newItem));
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			names.DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			names.SearchNode();
		}
	}
}
