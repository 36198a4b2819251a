namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using System;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents an optional content display tree node.
    /// </summary>
    public class PDFOptionalContentDisplayTreeNode
    {
        /// <summary>
        /// Keeps the node label.
        /// </summary>
        private string label;

        /// <summary>
        /// Keeps optional content group associated with the node.
        /// </summary>
        private PDFOptionalContentGroup group;

        /// <summary>
        /// Keeps the child nodes.
        /// </summary>
        private PDFOptionalContentDisplayTreeNodeCollection treeNodes;

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="group">The optional content group.</param>
        public PDFOptionalContentDisplayTreeNode(PDFOptionalContentGroup group)
        {
            // Group and Label each clear the other, so a node always carries exactly one of them.
            this.Group = group;
            this.label = null;
            this.treeNodes = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="label">The node label.</param>
        public PDFOptionalContentDisplayTreeNode(string label)
        {
            this.Label = label;
            this.group = null;
            this.treeNodes = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        /// <summary>
        /// Gets/sets the node label.
        /// </summary>
        public string Label
        {
            get { return this.label; }
            // Null is rejected, so a label node never writes a null string into the order array.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.label = value;
                this.group = null;
            }
        }

        /// <summary>
        /// Gets/sets the node optional content group.
        /// </summary>
        public PDFOptionalContentGroup Group
        {
            get { return this.group; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.group = value;
                this.label = null;
            }
        }

        /// <summary>
        /// Gets the node child nodes.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection Nodes
        {
            get { return this.treeNodes; }
            internal set { this.treeNodes = value; }
        }

        /// <summary>
        /// Gets the display tree corresponding array object.
        /// </summary>
        /// <returns>Returns the corresponding Cos array object.</returns>
        internal PDFCosArray GetCosOrderArray()
        {
            // Returns a list of items for the caller to splice in, not a single wrapped array. A
            // group yields [group, [children]] when it has children. A label with children yields
            // [[label, child...]] so the label heads its own subarray. A bare label yields
            // [label].
            PDFCosArray orderArray = new PDFCosArray();
            if (this.group != null)
            {
                orderArray.Add(this.group.Container);

                if (treeNodes.Count > 0)
                {
                    orderArray.Add(treeNodes.GetCosOrderArray());
                }
            }
            else if (treeNodes.Count > 0)
            {
                // Children are flattened into the same array right after the label, e.g. label "A"
                // with children g1, g2 gives [("A", g1, g2)].
                PDFCosArray localOrderArray = new PDFCosArray();
                localOrderArray.Add(new PDFCosString(this.label));
                PDFCosArray nestedOrderArray = this.treeNodes.GetCosOrderArray();
                for (int i = 0; i < nestedOrderArray.Length; ++i)
                {
                    localOrderArray.Add(nestedOrderArray[i]);
                }

                orderArray.Add(localOrderArray);
            }
            else
            {
                orderArray.Add(new PDFCosString(this.label));
            }

            return orderArray;
        }
    }
}
