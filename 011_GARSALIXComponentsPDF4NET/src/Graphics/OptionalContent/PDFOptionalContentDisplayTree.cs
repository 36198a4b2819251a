namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents the optional content display tree.
    /// </summary>
    public class PDFOptionalContentDisplayTree
    {
        /// <summary>
        /// Keeps the display tree nodes.
        /// </summary>
        private PDFOptionalContentDisplayTreeNodeCollection treeNodes;

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        public PDFOptionalContentDisplayTree()
        {
            this.treeNodes = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="cosOrder">Display tree for optional content group references.</param>
        /// <param name="ocgList">All optional content group of the content.</param>
        internal PDFOptionalContentDisplayTree(PDFCosArray cosOrder, PDFOptionalContentGroupList ocgList)
            : this()
        {
            // Declared outside the loop so a nested array attaches to whichever node was built
            // last, even from an earlier element.
            PDFOptionalContentDisplayTreeNode node = null;
            PDFOptionalContentGroup group;
            PDFOptionalContentDisplayTreeNodeCollection newNodes;

            for (int index = 0; index < cosOrder.Length; ++index)
            {
                PDFCosDictionaryContainer cosOCG = cosOrder[index] as PDFCosDictionaryContainer;
                if (cosOCG != null)
                {
                    group = ocgList.GetOptionalContentGroupForCosObject(cosOCG);
                    if (group != null)
                    {
                        node = new PDFOptionalContentDisplayTreeNode(group);
                        this.treeNodes.Add(node);
                    }
                }

                PDFCosString str = cosOrder[index] as PDFCosString;
                if (str != null)
                {
                    node = new PDFOptionalContentDisplayTreeNode(str.Value);
                    this.treeNodes.Add(node);
                }

                // An element is tested against group, string and array in turn; an element
                // matching none is skipped.
                PDFCosArray newOrder = cosOrder[index] as PDFCosArray;
                if (newOrder != null)
                {
                    // A nested array following a group or label becomes that node's children. If a
                    // later element's group is not found, node still points at the previous node,
                    // which then receives the array.
                    if (node != null)
                    {
                        node.Nodes = new PDFOptionalContentDisplayTreeNodeCollection(newOrder, ocgList);
                    }
                    else
                    {
                        // With no preceding node, every child of the nested array is added
                        // as a sibling at this level.
                        newNodes = new PDFOptionalContentDisplayTreeNodeCollection(newOrder, ocgList);

                        // Embed an array inside an array with no leading name should have a parent name to be a child of.
                        // Else we are breaking the epmbedment and treat every name as peer sibbling node in display tree.
                        for (int i = 0; i < newNodes.Count; ++i)
                        {
                            this.treeNodes.Add(newNodes[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the display tree nodes.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection Nodes
        {
            get { return this.treeNodes; }
        }

        /// <summary>
        /// Gets the display tree corresponding array object.
        /// </summary>
        /// <returns>Returns the corresponding Cos array object.</returns>
        internal PDFCosArray GetCosOrderArray()
        {
            return this.treeNodes.GetCosOrderArray();
        }
    }
}
