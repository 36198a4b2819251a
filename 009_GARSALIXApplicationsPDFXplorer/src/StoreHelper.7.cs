/*
 * Part of a user control that shows document items in tree lists and sends the focused item to
 * childCaption. Focus changes in messageMap go through RebuildMethod, which turns the node's Tag
 * into a range for childCaption.SearchAssistant. A link click looks up the focused node's key
 * under the root taken from wrapperSet.SortOutline, then expands and reveals the match.
 * ToggleCommand refills a tree list from colorInitialized by calling UnregisterForm recursively.
 * PrintNode collects every item whose AddPage test accepts a point, searching nested groups too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using DevExpress.Utils;
using DevExpress.Utils.Frames;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class StoreHelper : XtraUserControl
    {
		#region Methods
		/// <summary>
		/// Computes the range that encloses all given items
		/// </summary> 
        private OptionsCollection InsertGroup(EditorAttribute[] items)
        {
            // The bounds start at the opposite Int32 extremes, so the first item replaces all
            // four. An empty array leaves the seeds in place, which gives a negative width and
            // height.
            double minX = Int32.MaxValue;
            double maxX = Int32.MinValue;
            double minY = Int32.MaxValue;
            double maxY = Int32.MinValue;
            // ProcessOutline is treated as X and DetachSolution as Y. For items at (2,5) and (7,1)
            // the result is x=2, y=1, width=5, height=4.
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].ProcessOutline < minX)
                {
                    minX = items[i].ProcessOutline;
                }

                if (items[i].ProcessOutline > maxX)
                {
                    maxX = items[i].ProcessOutline;
                }

                if (items[i].DetachSolution < minY)
                {
                    minY = items[i].DetachSolution;
                }

                if (items[i].DetachSolution > maxY)
                {
                    maxY = items[i].DetachSolution;
                }
            }

            // The last two arguments are extents, each computed as maximum minus minimum.
            return new OptionsCollection(minX, minY, maxX - minX, maxY - minY);

        }
		#endregion
		#region Event Handlers
        private void RegisterSymbol(object sender, OpenLinkEventArgs e)
        {
            // Without a focused node that carries a Tag, nothing is looked up and only Handled is
            // set.
            if ((messageMap.FocusedNode != null) && (messageMap.FocusedNode.Tag != null))
            {
                // The search key is the string form of the focused node's Tag.
                string key = messageMap.FocusedNode.Tag.ToString();


                TreeListNode rootNode = MethodConverter.FindCondition.OrderAssembly(this.wrapperSet.SortOutline);

                if (rootNode != null)
                {
                    // The search runs under rootNode using both the key and the clicked link's
                    // value. A null result means no match, and the tree is left unchanged.
                    TreeListNode targetNode = MethodConverter.FindCondition.ClearOptions(rootNode, key, e.EditValue.ToString());

                    if (targetNode != null)
                    {
                        // The node is expanded before it is passed to DetachBookmark.
                        targetNode.Expanded = true;
                        MethodConverter.FindCondition.DetachBookmark(targetNode);
                    }

                }
            }
            // The event is marked handled, so the editor's default link handling does not run
            // afterwards.
            e.Handled = true;
        }

		/// <summary>
		/// Set Field Values when the FocusedNode changes
		/// </summary>
        private void DisconnectBitmap(object sender, FocusedNodeChangedEventArgs e)
        {
            RebuildMethod(e.Node);

        }
		#endregion

		#region Methods

        private void RebuildMethod(TreeListNode node)
        {
            // A null node sends nothing to childCaption.
            if (node == null)
            {
                return;
            }

            OptionsCollection range = null;
            if (node.Tag != null)
            {
                // The Tag is cast with "as", so a Tag of another type reaches NavigateOptions as
                // null.
                range = NavigateOptions(node.Tag as EditorSettings);
            }
            else
            {
                // A node without a Tag clears messageMap. The range then stays null, and
                // SearchAssistant receives null.
                messageMap.Nodes.Clear();
            }

            childCaption.SearchAssistant(range);
        }

        /// <summary> 
        /// Fills the EditorSettings into a plain Multi Column TreeList
        /// </summary>
        /// <param name="treeList">Reference to the TreeList</param>
        /// <param name="nodes">The item list</param>
        /// <param name="isFlat">Flat or multilevel list</param>
        private void ToggleCommand(TreeList treeList, IList<EditorSettings> nodes, bool isFlat)
        {
            // BeginUnboundLoad and EndUnboundLoad bracket the clear and the refill, so the tree
            // list is updated as one batch.
            treeList.BeginUnboundLoad();        // for better performance
            treeList.Nodes.Clear();
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each top-level item is appended with a null parent, so it becomes a root node.
                // The isFlat flag is forwarded as includeChildren.
                UnregisterForm(treeList, null, nodes[i], isFlat);
            }
            treeList.EndUnboundLoad();
        }


		/// <summary>
		/// Recursive function to insert each node of Multi Column TreeList
		/// </summary>
		/// <param name="trl">Reference to TreeList</param>
		/// <param name="parentNode">Parent of node to be inserted</param>
		/// <param name="node">Node to be inserted</param>
		/// <param name="includeChildren">Whether child items are inserted too</param>
        private void UnregisterForm(TreeList trl, TreeListNode parentNode, EditorSettings node, bool includeChildren)
        {
            // These defaults hold for any InsertFile value that no case matches: empty text and
            // image 11.
            string text = "";
            string caption = node.ToString();
            int imageIndex = 11;
            TreeListNode newNode;
            switch (node.InsertFile)
            {
                case MenuSite.wrapperSet:
                    EditorTable table = node as EditorTable;
                    text = String.Format(DeploymentProvider.FindCondition(591953), SortToolbar(table));
                    imageIndex = 14;
                    break;
                case MenuSite.colorInitialized:
                    text = DeploymentProvider.FindCondition(591986) + node.ToString();
                    imageIndex = 12;
                    break;
                case MenuSite.childCaption:
                    VectorToken vector = node as VectorToken;
                    text = String.Format(DeploymentProvider.FindCondition(591999), vector.ToggleCommand.AttachWindow, vector.ToggleCommand.EditDockingPane, vector.ToggleCommand.ClearPage);
                    imageIndex = 13;
                    break;
                case MenuSite.idInstance:
                    ResourceToken resource = node as ResourceToken;
                    string format = DeploymentProvider.FindCondition(592046);
                    // A group with exactly one child gets an extra format fragment before the
                    // shared suffix. Every other count uses only the prefix and the suffix.
                    if (resource.RegisterSymbol.Count == 1)
                    {
                        format += DeploymentProvider.FindCondition(346147);
                    }

                    format += DeploymentProvider.FindCondition(344609);

                    // In the format, {0} is ReplaceWindow and {1} is the child count.
                    text = String.Format(format, resource.ReplaceWindow, resource.RegisterSymbol.Count);
                    imageIndex = 12;
                    break;
                case MenuSite.currentCategory:
                    ClientQueue queue = node as ClientQueue;
                    text = String.Format(DeploymentProvider.FindCondition(592105), queue.BatchBuild);
                    imageIndex = 16;
                    break;
            }
            // The settings object becomes the new node's Tag. Focus and link handlers later read
            // it back from the Tag.
            newNode = trl.AppendNode(new object[] { text }, parentNode, node);
            newNode.StateImageIndex = imageIndex;
            ResourceToken group = node as ResourceToken;
            // Recursion happens only for ResourceToken groups, and only when includeChildren is
            // true. The children are appended under the node just created.
            if (group != null && includeChildren)
            {
                for (int i = 0; i < group.RegisterSymbol.Count; i++)
                {
                    UnregisterForm(trl, newNode, group.RegisterSymbol[i], includeChildren);
                }
            }
        }

        private List<EditorSettings> PrintNode(double x, double y)
        {
            List<EditorSettings> result = new List<EditorSettings>();
            // If colorInitialized is null, the result is an empty list.
            if (this.colorInitialized != null)
            {
                OpenPartition(this.colorInitialized, x, y, result);
            }
            return result;
        }

        private void OpenPartition(IList<EditorSettings> items, double x, double y, List<EditorSettings> result)
        {

            for (int i = 0; i < items.Count; i++)
            {
                // A group is tested itself and its children are searched as well. Results are
                // therefore in pre-order: a parent comes before its matching children.
                if (items[i].AttachWindow.AddPage(x, y))
                {
                    result.Add(items[i]);
                }
                // Recursion is chosen by the idInstance kind, and the item is then cast to
                // ResourceToken to reach its children.
                if (items[i].InsertFile == MenuSite.idInstance)
                {
                    OpenPartition((items[i] as ResourceToken).RegisterSymbol, x, y, result);
                }
            }
        }
		#endregion
        #region
        private void SortOutline(object sender, ItemClickEventArgs e)
        {
            // The tree list is rebuilt only while syncObjectEnabled is pressed.
            if (this.syncObjectEnabled.Down == true)
            {
                ToggleCommand(outputHandle, this.colorInitialized, true);
            }
        }

        private void BatchBuild(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // Tags that are not SelectionLayout are passed to PublishAddin as null.
            childCaption.PublishAddin(e.Node.Tag as SelectionLayout);
        }

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// idInstance is released only on an explicit dispose, and before the base control
			// disposes.
			if( disposing && (idInstance != null) )
			{
				idInstance.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
    }
}
