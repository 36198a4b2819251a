/*
 * Builds and searches a tree of document objects in DevExpress tree lists, and handles the user's
 * navigation in this control. DeleteEditor clears a tree and passes each top-level item to
 * CopyProcess, which labels the item by its kind, stores the item as the node's tag and recurses
 * into containers. UncheckDevice walks the hierarchy held in the windowAvailable field and
 * collects each item whose SelectResource reports a hit at a point. The event handlers read the
 * node tags back to fill the list view and split control, open links in the source document tree,
 * and rebuild the object tree.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class FileService : XtraUserControl
    {
        #region Support methods

        /// <summary>
        /// Populates the tree list with a list of objects.
        /// </summary>
        /// <param name="treeList">Target tree list.</param>
        /// <param name="items">List of objects.</param>
        /// <param name="recursive">Also add the child objects of containers.</param>
        private void DeleteEditor(TreeList treeList, IList<ComponentConverter> items, bool recursive)
        {
            // The clear and all appends sit inside one unbound-load batch, so the tree refreshes
            // once; EndUnboundLoad below must stay paired with this call.
            treeList.BeginUnboundLoad();
            treeList.Nodes.Clear();

            for (int i = 0; i < items.Count; i++)
            {
                CopyProcess(treeList, null, items[i], recursive);
            }

            treeList.EndUnboundLoad();
        }
        
        private void CopyProcess(TreeList treeList, TreeListNode parentNode, ComponentConverter item, bool recursive)
        {
            // These defaults apply when no case matches the kind: the item still gets a node, with
            // empty text and state image 0.
            string text = "";
            int imageIndex = 0;

            TreeListNode node;
            // Each case casts the item to the type its kind code implies, so the kind and the
            // concrete type must agree.
            switch (item.FindDialog)
            {
                case NetworkInvoker.firstCategory:

                    ActionSet page = item as ActionSet;

                    // For example, SearchLine 1, IncreaseForm 612 and SaveComponent 792 give "1 :
                    // 612 x 792 pt".
                    text = String.Format("{0} : {1} x {2} pt", page.DisableAddin.SearchLine,
                        page.DisableAddin.IncreaseForm, page.DisableAddin.SaveComponent);

                    imageIndex = 0;
                    break;

                case NetworkInvoker.windowAvailable:

                    // Fonts keep state image 0, the same image as pages.
                    text = "Font: " + item.ToString();
                    break;

                case NetworkInvoker.keywordsID:

                    AspectLayout image = item as AspectLayout;

                    text = String.Format("Image: {0}", SaveComponent(image));

                    imageIndex = 1;
                    break;

                case NetworkInvoker.previousLock:

                    FileContext stream = item as FileContext;

                    text = String.Format("Content Stream: {0}", stream.AllocateTemplate);

                    imageIndex = 2;
                    break;

                case NetworkInvoker.lastHandler:

                    AddinFactory container = item as AddinFactory;

                    // The count sets the plural: a container named A gives "A (1 item)" with one
                    // child, "A (3 items)" with three and "A (0 items)" with none.
                    string format = "{0} ({1} item";
                    if (container.ExitDevice.Count != 1)
                    {
                        format += "s";
                    }
                    format += ")";

                    text = String.Format(format, container.GenerateRegistry, container.ExitDevice.Count);

                    imageIndex = 3;
                    break;
            }

            // ExitDevice and the other handlers later read the item back from this node's tag.
            node = treeList.AppendNode(new object[] { text }, parentNode, item);
            node.StateImageIndex = imageIndex;

            // Containers are descended into only when recursive is true; otherwise a container
            // shows as a single node with its count.
            AddinFactory addinFactory = item as AddinFactory;
            if (addinFactory != null && recursive)
            {
                for (int i = 0; i < addinFactory.ExitDevice.Count; i++)
                {
                    CopyProcess(treeList, node, addinFactory.ExitDevice[i], recursive);
                }
            }
        }

        private List<ComponentConverter> UncheckDevice(double x, double y)
        {
            // The list stays empty when windowAvailable is null; otherwise hits are added depth
            // first, each parent before its children.
            var result = new List<ComponentConverter>();

            if (windowAvailable != null)
            {
                ToggleMenu(windowAvailable, x, y, result);
            }

            return result;
        }

        private void ToggleMenu(IList<ComponentConverter> items, double x,
            double y, List<ComponentConverter> result)
        {
            for (int i= 0; i< items.Count; i++)
            {
                if (items[i].SelectResource.ToggleBitmap(x, y))
                {
                    result.Add(items[i]);
                }

                // Containers are searched whether or not the container itself was hit, so a child
                // can be returned without its parent.
                if (items[i].FindDialog == NetworkInvoker.lastHandler)
                {
                    this.ToggleMenu((items[i] as AddinFactory).ExitDevice, x, y, result);
                }
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Orders the loading of an entire document when a user clicks a document tree.
        /// </summary>
        private void DisconnectBitmap(object sender, OpenLinkEventArgs e)
        {
            // Nothing is opened unless the focused node has a tag, but the event is still marked
            // handled below.
            if (rootVariable.FocusedNode != null && rootVariable.FocusedNode.Tag != null)
            {
                string key = rootVariable.FocusedNode.Tag.ToString();

                // Get the source document tree

                TreeListNode docTreeNode = PackageContext.ExtractControl.QuoteRegistry(this.keywordsID.GenerateView);
                if (docTreeNode != null)
                {
                    // AttachToolbox receives the source tree node, the focused node's tag text as
                    // the key, and the editor's value as text.
                    TreeListNode newNode = PackageContext.ExtractControl.AttachToolbox(docTreeNode, key, e.EditValue.ToString());
                    if (newNode != null)
                    {
                        newNode.Expanded = false;
                        PackageContext.ExtractControl.TestNetwork(newNode);
                    }
                }
            }

            // This is set on every path, so the editor does not run its default link opening.
            e.Handled = true;
        }

        /// <summary>
        /// Orders the loading of an document node when a user selects a new node in the document tree.
        /// </summary>
        private void CheckDialog(object sender, FocusedNodeChangedEventArgs e)
        {
            this.ExitDevice(e.Node);
        }

        /// <summary>
        /// Loads a document node in the list view.
        /// </summary>
        /// <param name="node">Target node.</param>
        private void ExitDevice(TreeListNode node)
        {
            // A null node leaves the list view unchanged.
            if (node == null) return;
            IconCollection icons = null;
            if (node.Tag != null)
            {
                icons = BatchBuildToolbar(node.Tag as ComponentConverter);
            }
            else
            {
                // An untagged node empties rootVariable, and JoinTextFile then receives null.
                rootVariable.Nodes.Clear();
            }
            firstCategory.JoinTextFile(icons);
        }

        /// <summary>
        /// Reloads the object tree when the button is pressed down.
        /// </summary>
        private void LoadConnection(object sender, ItemClickEventArgs e)
        {
            // The tree is rebuilt only while the button is down, and with recursion, so containers
            // show their full contents.
            if (this.managerCache.Down)
            {
                DeleteEditor(nextUrl, this.windowAvailable, true);
            }
        }

        /// <summary>
        /// Updates the split control as soon as a new node is selected.
        /// </summary>
        private void OpenStream(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null) return;
            // A missing tag, or one that is not a ProjectManager, passes null to FindDialog.
            firstCategory.FindDialog(e.Node.Tag as ProjectManager);
        }

        /// <summary>
        /// Disposes the object (overridden).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // lastHandler is disposed only on explicit disposal, before the base control releases
            // its own resources.
            if (disposing && this.lastHandler != null)
            {
                this.lastHandler.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
