using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents the optional content display tree. 
    /// </summary>
    public class PDFOptionalContentDisplayTree
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PDFOptionalContentDisplayTree()
        {
            // ----------------------------
            this.nodesArray = new PDFOptionalContentDisplayTreeNodeCollection();
        }

        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        internal PDFOptionalContentDisplayTree(PDFCosArray cosOrderArray, PDFOptionalContentGroupList parentOCGroupList)
            : this()
        {
            // Holds the most recent group or caption node, so that a following array becomes that
            // node's children.
            PDFOptionalContentDisplayTreeNode node = null;

            // Elements that are neither a group, a caption nor an array are skipped.
            for (int i = 0; i < cosOrderArray.Length; i++)
            {
                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS AN OPTIONAL CONTENT GROUP.
                // --------------------------------------------------------
                if (cosOrderArray[i] is PDFCosDictionaryContainer cosOCG)
                {
                    // A dictionary not found in the document's group list gives null and adds no
                    // node.
                    PDFOptionalContentGroup group = parentOCGroupList.GetOptionalContentGroupForCosObject(cosOCG);
                    if (group != null)
                    {
                        // Reassigned only when a node is added, so an unknown group leaves the
                        // previous node as the parent of the next array.
                        node = new PDFOptionalContentDisplayTreeNode(group);
                        this.nodesArray.Add(node);
                    }
                }

                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS A STRING: A CAPTION.
                // --------------------------------------------------------
                if (cosOrderArray[i] is PDFCosString captionCosString)
                {
                    // A caption node is added at the top level just like a group node.
                    node = new PDFOptionalContentDisplayTreeNode(captionCosString.Value);
                    this.nodesArray.Add(node);
                }

                // DETERMINE IF THE CURRENT ELEMENT OF THE COS ARRAY IS AN ARRAY: THE CHILD NODES.
                // --------------------------------------------------------
                if (cosOrderArray[i] is PDFCosArray cosNodesArray)
                {
                    // The array replaces the whole child collection of the preceding node, so a
                    // second array after the same node overwrites the first.
                    if (node != null)
                    {
                        // The nested collection keeps its own list of ancestor arrays, which stops
                        // self-referencing arrays below this level.
                        node.Nodes = new PDFOptionalContentDisplayTreeNodeCollection(cosNodesArray, parentOCGroupList);
                    }
                    else
                    {
                        // AN ARRAY WITH NO PRECEDING NODE.
                        // --------------------------------------------------------
                        PDFOptionalContentDisplayTreeNodeCollection nodeArray = new PDFOptionalContentDisplayTreeNodeCollection(cosNodesArray, parentOCGroupList);
                        // Every node of a leading array is kept at the top level.
                        for (int j = 0; j < nodeArray.Count; j++)
                        {
                            // EACH NODE
                            // --------------------------------------------------------
                            this.nodesArray.Add(nodeArray[j]);
                        }
                    }
                }
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets the optional content display tree nodes.
        /// </summary>
        public PDFOptionalContentDisplayTreeNodeCollection Nodes => this.nodesArray;

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// The top level nodes of the tree.
        /// </summary>
        private PDFOptionalContentDisplayTreeNodeCollection nodesArray;

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Builds the cos array for the display tree.
        /// </summary>
        internal PDFCosArray CloneServer()
        {
            // ------------------------------------
            return this.nodesArray.GenerateContext();
        }

        #endregion
    }
}
