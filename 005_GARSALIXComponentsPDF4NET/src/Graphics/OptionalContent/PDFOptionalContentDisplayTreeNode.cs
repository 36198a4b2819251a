/*
 * Models one entry of an optional content display tree, which holds either an optional content
 * group or a text label, plus a collection of child nodes. Setting Label drops the group and
 * setting Group drops the label, so the node switches kind. Both constructors go through these
 * setters, so a null group or label throws. ResolvePartition writes the node as cos entries, and
 * the collection's GenerateContext joins those entries for every child, so the two methods call
 * each other down the tree.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents the optional content display tree node. 
    /// </summary>
    public class PDFOptionalContentDisplayTreeNode
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PDFOptionalContentDisplayTreeNode(PDFOptionalContentGroup group)
        {
            // ------------------------------------
            this.Group = group;
            this.groupLabel = null;
            // Every node starts with an empty, non-null child collection, so ResolvePartition can
            // read Count without a null check.
            this.nodes = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PDFOptionalContentDisplayTreeNode(string label)
        {
            // ------------------------------------
            this.Label = label;
            this.group = null;
            this.nodes = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public string Label
        {
            get => this.groupLabel;
            set
            {
                // ------------------------------------
                if (value == null)
                {
                    // Null is rejected here. The label constructor goes through this setter, so a
                    // label node never holds a null label.
                    throw new ArgumentNullException(nameof(Label));
                }

                // ------------------------------------
                this.groupLabel = value;
                // Assigning a label turns the node into a caption node, so the group is dropped.
                this.group = null;
            }
        }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        public PDFOptionalContentGroup Group
        {
            get => this.group;
            set
            {
                // ------------------------------------
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(Group));
                }

                // ------------------------------------
                this.group = value;
                this.groupLabel = null;
            }
        }

        /// <summary>
        /// Gets or sets the node collection.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection Nodes
        {
            // The setter is internal, so only parsing code can swap in a collection built from a
            // nested cos array. Other callers edit the existing collection.
            get => this.nodes; internal set => this.nodes = value;
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Build the cos object.
        /// </summary>
        internal PDFCosArray ResolvePartition()
        {
            // -------------------------------
            var returnValue = new PDFCosArray();

            // -------------------------------
            if (this.group != null)
            {
                // -------------------------------------------------
                returnValue.Add(this.group.OpenIcon);

                // -------------------------------
                if (this.nodes.Count > 0)
                {
                    // A group with children yields two entries: its dictionary, then one nested
                    // array. For example, group G with children A and B gives G, [A B].
                    returnValue.Add(this.nodes.GenerateContext());
                }
            }
            else if (this.nodes.Count > 0)
            {
                // A captioned subtree is written as a single nested array whose first element is
                // the label string. For example, label L over group A gives [(L) A]. The
                // collection parser reads a leading string in this form.
                var nodesCosArray = new PDFCosArray();
                nodesCosArray.Add(new PDFCosString(this.groupLabel));

                var gentCosArray = this.nodes.GenerateContext();
                for (int i = 0; i < gentCosArray.Length; i++)
                {
                    nodesCosArray.Add(gentCosArray[i]);
                }

                returnValue.Add(nodesCosArray);
            }
            else
            {
                // A label with no children is written as a bare string entry.
                returnValue.Add(new PDFCosString(this.groupLabel));
            }

            // -------------------------------
            return returnValue;
        }

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// The label of the node.
        /// </summary>
        private string groupLabel;

        /// <summary>
        /// The optional content group of the node.
        /// </summary>
        private PDFOptionalContentGroup group;

        /// <summary>
        /// The nodes collection.
        /// </summary>
        private PDFOptionalContentDisplayTreeNodeCollection nodes;

        #endregion
    }
}
