/*
 * Holds a list of names read from the ConditionCollection entries of an AspectFactory, and copies
 * each later insert, replace and remove back into that descriptor. The constructor walks the
 * descriptor once and takes names in descriptor order. After that, the overridden Collection hooks
 * use DescriptorIndex to turn a name position into a descriptor position, skipping other entries
 * that sit between conditions.
 */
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

            // Entries that are not conditions are skipped, so name i comes from the i-th
            // ConditionCollection.
            for (int i = 0; i < descriptor.GeneratePlugin; i++)
            {
                ConditionCollection condition = descriptor.BuildDialog(i) as ConditionCollection;

                if (condition != null)
                {
                    string name = ActivatorScope.GenerateLine(condition.CopyComponent.Substring(FileStream.ProcessOutline(1320513)));
                    // Calling base.InsertItem bypasses the override, so these names are not
                    // written back into the descriptor they came from.
                    base.InsertItem(index, name);
                    index++;
                }
            }
        }

        protected override void InsertItem(int index, string newItem)
        {
            base.InsertItem(index, newItem);
            // Each name change is mirrored into the descriptor at the matching descriptor position,
            // since names and descriptor entries need not line up one to one.
            m_descriptor.IncreaseControl(DescriptorIndex(index), new ConditionCollection(DeploymentProvider.FindCondition(2002) + ActivatorScope.AllocateMenu(newItem)));
        }

        /// <summary>
        /// Returns the position of the nameIndex-th ConditionCollection, or the descriptor count if
        /// there are fewer, which makes an insert append. For [Cond, X, Cond], 1 maps to 2 and 2
        /// maps to 3.
        /// </summary>
        private int DescriptorIndex(int nameIndex)
        {
            int seen = 0;
            for (int i = 0; i < m_descriptor.GeneratePlugin; i++)
            {
                if (m_descriptor.BuildDialog(i) is ConditionCollection)
                {
                    if (seen == nameIndex)
                        return i;
                    seen++;
                }
            }
            return m_descriptor.GeneratePlugin;
        }

        protected override void SetItem(int index, string newItem)
        {
            base.SetItem(index, newItem);
            m_descriptor[DescriptorIndex(index)] = new ConditionCollection(DeploymentProvider.FindCondition(2002) + ActivatorScope.AllocateMenu(newItem));
        }

        protected override void RemoveItem(int index)
        {
            int descriptorIndex = DescriptorIndex(index);
            base.RemoveItem(index);
            m_descriptor.ReplaceDevice(descriptorIndex);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_descriptor.SelectStore();
        }
    }
}
