namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using System.Collections.ObjectModel;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents a collection of <see cref="PDFOptionalContentDisplayTreeNode"/> objects.
    /// </summary>
    public class PDFOptionalContentDisplayTreeNodeCollection : Collection<PDFOptionalContentDisplayTreeNode>
    {
        /// <summary>
        /// Initialize an empty instance of the collection.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection()
            : base()
        {
        }

        /// <summary>
        /// Initialize an instance of the collection.
        /// </summary>
        /// <param name="cosDisplayTreeArray">Array object that corresponding to a node in the display tree.</param>
        /// <param name="ocgList">All optional content group of the content.</param>
        internal PDFOptionalContentDisplayTreeNodeCollection(PDFCosArray cosDisplayTreeArray, PDFOptionalContentGroupList ocgList)
            : base()
        {
            // Once a label at position 0 is read, later entries go under that label, so ("A", g1,
            // g2) nests g1 and g2 beneath "A".
            PDFOptionalContentDisplayTreeNode lastNode = null;
            PDFOptionalContentDisplayTreeNodeCollection activeCollection = this;
            PDFOptionalContentGroup group;

            for (int index = 0; index < cosDisplayTreeArray.Length; ++index)
            {
                PDFCosDictionaryContainer cosOCG = cosDisplayTreeArray[index] as PDFCosDictionaryContainer;
                if (cosOCG != null)
                {
                    group = ocgList.GetOptionalContentGroupForCosObject(cosOCG);
                    if (group != null)
                    {
                        lastNode = new PDFOptionalContentDisplayTreeNode(group);
                        activeCollection.Add(lastNode);
                    }
                }

                PDFCosString label = cosDisplayTreeArray[index] as PDFCosString;
                if (label != null)
                {
                    lastNode = new PDFOptionalContentDisplayTreeNode(label.Value);
                    activeCollection.Add(lastNode);

                    // Treat consecutive labels siblings. Sibling labels are labels at index > 0. 
                    // First label is treated as a root.
                    if (index == 0)
                    {
                        activeCollection = lastNode.Nodes;
                    }
                }

                PDFCosArray nestedArray = cosDisplayTreeArray[index] as PDFCosArray;
                // A nested array before any node has been created is ignored.
                if ((nestedArray != null) && (lastNode != null))
                {
                    lastNode.Nodes = new PDFOptionalContentDisplayTreeNodeCollection(nestedArray, ocgList);
                }
            }
        }

        protected override void InsertItem(int index, PDFOptionalContentDisplayTreeNode newItem)
        {
            // Adding a node that is already in the collection is silently ignored, so one node
            // instance appears at most once per level.
            if (this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
            }
        }

        protected override void SetItem(int index, PDFOptionalContentDisplayTreeNode newItem)
        {
            base.SetItem(index, newItem);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        /// <summary>
        /// Converts the display tree into an array of its corresponding Cos object.
        /// </summary>
        /// <returns>Returns the corresponding Cos array object.</returns>
        internal PDFCosArray GetCosOrderArray()
        {
            // Each node returns a list of items, and they are spliced in flat so the levels keep
            // the order-array layout.
            PDFCosArray orderArray = new PDFCosArray();
            PDFCosArray transformed;
            for (int index = 0; index < Count; ++index)
            {
                transformed = base[index].GetCosOrderArray();

                for (int i = 0; i < transformed.Length; ++i)
                {
                    orderArray.Add(transformed[i]);
                }
            }

            return orderArray;
        }
    }

}
