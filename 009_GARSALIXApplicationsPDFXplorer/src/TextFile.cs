namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A list of field names that is kept in sync with a descriptor list.
    /// </summary>
    public class TextFile : System.Collections.ObjectModel.Collection<string>
    {
        private AspectFactory m_descriptor;

        internal TextFile(AspectFactory descriptor)
        {
            this.m_descriptor = descriptor;

            int index = 0;

            // Only GroupEditor entries become names, so name positions differ from
            // descriptor positions when other entries are mixed in.
            for (int i = 0; i < descriptor.GeneratePlugin; i++)
            {
                GroupEditor condition = descriptor.BuildDialog(i) as GroupEditor;

                if (condition != null)
                {
                    string name = ToolboxSettings.BuildFile(condition.EditPage.Substring(FileStream.ProcessOutline(1320513)));
                    // base.InsertItem avoids the override, which would insert a duplicate
                    // descriptor entry while the list is being read.
                    base.InsertItem(index, name);
                    index++;
                }
            }
        }

        protected override void InsertItem(int index, string newItem)
        {
            base.InsertItem(index, newItem);
            // Each name change is mirrored into the descriptor at the same index, which assumes
            // names and descriptor entries line up one to one.
            m_descriptor.IncreaseControl(index, new GroupEditor(DeploymentProvider.FindCondition(2002) + ToolboxSettings.ToggleAssistant(newItem)));
        }

        protected override void SetItem(int index, string newItem)
        {
            base.SetItem(index, newItem);
            m_descriptor[index] = new GroupEditor(DeploymentProvider.FindCondition(2002) + ToolboxSettings.ToggleAssistant(newItem));
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_descriptor.DisposeDockingPane(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // Clearing the names also clears the whole descriptor, including any entries that are
            // not names.
            m_descriptor.SelectStore();
        }
    }
}
