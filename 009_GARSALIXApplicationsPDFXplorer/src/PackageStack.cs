/*
 * Editable list of colorant names kept in step with a PdfArray. Every insert, replace, remove or
 * clear on the list is mirrored into the array. Names pass through ToolboxSettings when read from
 * the array and when written back.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class PackageStack : System.Collections.ObjectModel.Collection<string>
	{
		private PdfArray names;

		internal PackageStack(PdfArray names)
		{
			this.names = names;
			int index = QueueHelper.SearchFile(1336829);
			// Only GroupEditor entries become names, with a looked-up number of leading characters
			// dropped before conversion.
			for (int i = QueueHelper.SearchFile(1336833); i < names.JoinTextFile; i += QueueHelper.SearchFile(1336845))
			{
				GroupEditor name = names.QuoteAssembly(i) as GroupEditor;
				if (name != null)
				{
					string text = ToolboxSettings.BuildFile(name.EditPage.Substring(QueueHelper.SearchFile(1336837)));
					// Calls base.InsertItem directly so that loading does not route through the
					// override and write each name back into the array.
					base.InsertItem(index, text);
					index += QueueHelper.SearchFile(1336841);
				}
			}
		}

		protected override void InsertItem(int index, string newItem)
		{
			base.InsertItem(index, newItem);
			// Each name is stored with a prefix in the underlying array, at the position of the
			// list entry among the array's names.
			names.TestCondition(ArrayIndex(index), new GroupEditor(LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(newItem)));
		}

		/// <summary>
		/// Maps a list index to the array position of the nameIndex-th GroupEditor entry, skipping
		/// other entries. An index past the last name maps to the array length.
		/// </summary>
		private int ArrayIndex(int nameIndex)
		{
			int seen = 0;
			for (int i = 0; i < names.JoinTextFile; i++)
			{
				if (names.QuoteAssembly(i) is GroupEditor)
				{
					if (seen == nameIndex)
						return i;
					seen++;
				}
			}
			return names.JoinTextFile;
		}

		protected override void SetItem(int index, string newItem)
		{
			base.SetItem(index, newItem);
			names[ArrayIndex(index)] = new GroupEditor(LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(newItem));
		}

		protected override void RemoveItem(int index)
		{
			// The array position is taken before the list entry is removed, and then the entry is
			// removed from both.
			int arrayIndex = ArrayIndex(index);
			base.RemoveItem(index);
			names.DisposeDockingPane(arrayIndex);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			names.SearchNode();
		}
	}
}
