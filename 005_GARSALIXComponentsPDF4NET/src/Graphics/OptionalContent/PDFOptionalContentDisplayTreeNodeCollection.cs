using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents a collection of optional content display tree node objects. 
    /// </summary>
    public class PDFOptionalContentDisplayTreeNodeCollection : Collection<PDFOptionalContentDisplayTreeNode>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        internal PDFOptionalContentDisplayTreeNodeCollection(PDFCosArray cosNodesArray, PDFOptionalContentGroupList parentOCGroupList)
            : this(cosNodesArray, parentOCGroupList, new List<PDFCosArray>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the class, given the arrays on the path to the current one.
        /// </summary>
        private PDFOptionalContentDisplayTreeNodeCollection(PDFCosArray cosNodesArray, PDFOptionalContentGroupList parentOCGroupList, List<PDFCosArray> ancestorArrays)
        {
            // -------------------------------
            RuntimeHelpers.EnsureSufficientExecutionStack();
            // The current array is pushed before its children are read, so an array that contains
            // itself, directly or further down, is not read again.
            ancestorArrays.Add(cosNodesArray);

            // -------------------------------
            var currentNodes = this;
            // The last group or caption node; a following array becomes its children.
            PDFOptionalContentDisplayTreeNode node = null;

            // Elements of any other type are skipped.
            for (int i = 0; i < cosNodesArray.Length; i++)
            {
                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS AN OPTIONAL CONTENT GROUP.
                // --------------------------------------------------------
                if (cosNodesArray[i] is PDFCosDictionaryContainer cosOCG)
                {
                    // Unknown dictionaries give null and are not added.
                    var ocGroup = parentOCGroupList.GetOptionalContentGroupForCosObject(cosOCG);
                    if (ocGroup != null)
                    {
                        // -------------------------------
                        node = new PDFOptionalContentDisplayTreeNode(ocGroup);
                        // Add returns without effect when the same node is already in the
                        // collection.
                        currentNodes.Add(node); ;
                    }
                }

                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS A STRING: A CAPTION.
                // --------------------------------------------------------
                if (cosNodesArray[i] is PDFCosString captionCosString)
                {
                    // -------------------------------
                    node = new PDFOptionalContentDisplayTreeNode(captionCosString.Value);
                    // A caption is added to the current level first, even when it opens the array.
                    currentNodes.Add(node);

                    // A string at index 0 is the title of this array: the rest of the elements
                    // become its children, e.g. [(Title) G1 G2] gives Title with G1 and G2 below
                    // it.
                    if (i == 0)
                    {
                        // After this point new nodes go under the caption, not beside it.
                        currentNodes = node.Nodes; // ... NEXT LEVEL SHIFT
                    }
                }

                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS AN ARRAY: THE CHILD NODES.
                // --------------------------------------------------------
                if (cosNodesArray[i] is PDFCosArray cosSubNodesArray &&
                    !ancestorArrays.Exists(a => ReferenceEquals(a, cosSubNodesArray)))
                {
                    // Replaces the node's whole child collection; the nodes of an array with no
                    // preceding node are added to the current level, and an array already on the
                    // path is ignored.
                    var subNodes = new PDFOptionalContentDisplayTreeNodeCollection(cosSubNodesArray, parentOCGroupList, ancestorArrays);
                    if (node != null)
                        node.Nodes = subNodes;
                    else
                        foreach (var subNode in subNodes)
                            currentNodes.Add(subNode);
                }
            }

            // -------------------------------
            ancestorArrays.RemoveAt(ancestorArrays.Count - 1);
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Build the cos object.
        /// </summary>
        internal PDFCosArray GenerateContext()
        {
            // Each node gives one or two entries, which are appended flat into one array.
            var cosNodesArray = new PDFCosArray();

            // ---------------------
            for (int i = 0; i < Count; i++)
            {
                // -------------------------------
                var gentCosArray = this[i].ResolvePartition();

                // -------------------------------
                for (int c = 0; c < gentCosArray.Length; c++)
                {
                    // Flattening keeps a group and its child array as neighbours, the layout the
                    // reader above expects.
                    cosNodesArray.Add(gentCosArray[c]);
                }
            }

            // ---------------------
            return cosNodesArray;
        }

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Inserts the item.
        /// </summary>
        protected override void InsertItem(int index, PDFOptionalContentDisplayTreeNode newItem)
        {
            // ---------------------------
            if (IndexOf(newItem) == -1)
            {
                // ---------------------------
                base.InsertItem(index, newItem);
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        protected override void SetItem(int index, PDFOptionalContentDisplayTreeNode newItem)
        {
            // ---------------------------
            base.SetItem(index, newItem);
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // ---------------------------
            base.RemoveItem(index);
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // ---------------------------
            base.ClearItems();
        }

        #endregion
    }
}
