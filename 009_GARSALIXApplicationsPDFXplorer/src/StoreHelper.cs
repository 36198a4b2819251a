/*
 * Shows a list of EditorSettings items in one DevExpress tree (outputHandle) and the details of a
 * chosen item in a second tree (messageMap). Assigning GenerateDialog passes the list to
 * ToggleCommand for outputHandle, or clears that tree when the list is null. EnableCommand reacts
 * to a point in one of two ways, chosen by whether the syncObjectEnabled bar button is pressed: it
 * rebuilds the list from PrintNode's result, or it focuses the node found by DisableDisk.
 * NavigateOptions clears the detail tree and picks a builder by the item's InsertFile kind.
 * EditDockingPane is the builder for EditorTable items and adds nodes for derived summaries, queue
 * values, print and partition data, and the original and point-mapped forms. The point mapping
 * uses the DialogFactory held in FormatConfig, so that property has to be set before an
 * EditorTable with form points is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class StoreHelper : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// EditDockingPane converts each form point through this object's SelectNode. It is null
        /// until FormatConfig is assigned, and EditDockingPane dereferences it whenever a table has
        /// a form with points.
        /// </summary>
        private DialogFactory wrapperSet;
        /// <summary>
        /// Backing list for GenerateDialog; when it is set to null the list tree is cleared rather
        /// than refilled.
        /// </summary>
        private IList<EditorSettings> colorInitialized;
        /// <summary>
        /// Stored by SaveClient.
        /// </summary>
        private StubStack childCaption;

#region Designer Generated Code
        private BarManager currentCategory;
        private Bar containerHandle;
        private BarDockControl outputInitialized;
        private BarDockControl rootName;
        private BarDockControl managerID;
        private BarDockControl propStoreCount;
        /// <summary>
        /// EnableCommand reads this toggle's state: pressed means rebuild the list from a point,
        /// released means only move the focus.
        /// </summary>
        private BarButtonItem syncObjectEnabled;
        private SplitContainerControl activeCancel;
        /// <summary>
        /// List tree fed by the GenerateDialog setter and by EnableCommand.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList outputHandle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn captionToken;
        /// <summary>
        /// Detail tree rebuilt by NavigateOptions for the selected settings item. Each node's first
        /// value is a caption and its second is the value text, and some nodes carry a tag object.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList messageMap;
        private DevExpress.XtraTreeList.Columns.TreeListColumn valuesCount;
        private DevExpress.XtraTreeList.Columns.TreeListColumn queryHeader;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit propStoreAvailable;
        private System.Windows.Forms.Label currentColor;
        private DevExpress.Utils.SharedImageCollection activeLog;
        private System.ComponentModel.IContainer idInstance = null;
#endregion
  
        public StoreHelper()
        {
            DisposeOptions();
        }

        /// <summary>
        /// Must be set before EditDockingPane runs on a table whose forms hold points, because each
        /// point is passed to its SelectNode.
        /// </summary>
        internal DialogFactory FormatConfig
        {
            get
            {
                return wrapperSet;
            }
            set
            {
                wrapperSet = value;
            }
        }

        /// <summary>
        /// Setting this refreshes the list tree at once, so assigning the same list again rebuilds
        /// it again.
        /// </summary>
        internal System.Collections.Generic.IList<EditorSettings> GenerateDialog
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
                // A null list never reaches ToggleCommand; the tree's nodes are removed instead,
                // so the view does not keep showing the previous list.
                if(colorInitialized != null)
                {
                    ToggleCommand(outputHandle, colorInitialized, true);
                }
                else
                {
                    outputHandle.Nodes.Clear();
                }
            }
        }

        internal void SaveClient(StubStack stubStack)
        {
            childCaption = stubStack;
        }

        internal void EnableCommand(EditorAttribute point)
        {
            // Down is the pressed state of the check-style bar button.
            if(syncObjectEnabled.Down)
            {
                // The point's two coordinates (ProcessOutline, DetachSolution) go to PrintNode,
                // and its list replaces the tree contents. colorInitialized is not updated here,
                // so GenerateDialog still returns the earlier list.
                List<EditorSettings> items = PrintNode(point.ProcessOutline, point.DetachSolution);
                ToggleCommand(outputHandle, items, true);       
            }
            else
            {
                // Only the focus changes here; whatever DisableDisk returns becomes the focused
                // node.
                TreeListNode node = DisableDisk(outputHandle.Nodes, point.ProcessOutline, point.DetachSolution);
                outputHandle.FocusedNode = node;
            }
        }
        
        /// <summary>
        /// Clears the detail tree first so every builder starts from an empty tree, then casts the
        /// settings to the class that matches its InsertFile kind. A kind not listed leaves the
        /// tree empty and returns null. An as-cast also yields null when the object's runtime type
        /// does not match its kind.
        /// </summary>
        private OptionsCollection NavigateOptions(EditorSettings settings)
        {
            messageMap.Nodes.Clear();
            OptionsCollection result = null;
            switch(settings.InsertFile)
            {
                case MenuSite.wrapperSet:
                    result = EditDockingPane(settings as EditorTable);
                    break;
                case MenuSite.colorInitialized:
                    result = QuoteServer(settings as GroupTree);
                    break;
                case MenuSite.childCaption:
                    result = ListDatabase(settings as VectorToken);
                    break;
                case MenuSite.idInstance:
                    result = AttachWindow(settings as ResourceToken);
                    break;
                case MenuSite.currentCategory:
                    result = ReplaceWindow(settings as ClientQueue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills the detail tree for one EditorTable and returns the OptionsCollection that
        /// ClearPage derived from it. It expects NavigateOptions to have cleared the tree already.
        /// All nodes are added between BeginUnboundLoad and EndUnboundLoad, so the tree is
        /// refreshed once at the end.
        /// </summary>
        private OptionsCollection EditDockingPane(EditorTable table)
        {
            messageMap.BeginUnboundLoad();
            OptionsCollection options = ClearPage(table);         

            // The disk queue is computed from the options, so ClearPage must run before this call.
            DiskQueue diskQueue = CheckMenuItem(options);            
            
            // Top-level group for the two four-value summaries. It is expanded below, while the
            // print, partition and form groups are left collapsed.
            TreeListNode rootNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(24749), DeploymentProvider.FindCondition(435501) }, null, null);             
     
            // One format string serves both summaries and takes four arguments in order. Each
            // child row below shows one of those values through the single-argument format.
            string firstSummary = string.Format(DeploymentProvider.FindCondition(590323), diskQueue.ProcessOutline, diskQueue.DetachSolution, diskQueue.AllocateMenu, diskQueue.GenerateLine);
            TreeListNode firstNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590430), firstSummary}, rootNode, null);
            TreeListNode firstItem0 = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590437), string.Format(DeploymentProvider.FindCondition(344289), diskQueue.ProcessOutline)}, firstNode, null);
            TreeListNode firstItem1 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590444), string.Format(DeploymentProvider.FindCondition(344289), diskQueue.DetachSolution)}, firstNode, null);
            TreeListNode firstItem2 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590451), string.Format(DeploymentProvider.FindCondition(344289), diskQueue.AllocateMenu)}, firstNode, null);
            TreeListNode firstItem3 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590458), string.Format(DeploymentProvider.FindCondition(344289), diskQueue.GenerateLine)}, firstNode, null);

            string secondSummary = string.Format(DeploymentProvider.FindCondition(590323), options.AllocateStub, options.AllocateMenu, options.GenerateLine, options.ReplaceFunction);
            TreeListNode secondNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590465), secondSummary}, rootNode, null);
            TreeListNode secondItem0 = messageMap.AppendNode(new object[] {DeploymentProvider.FindCondition(560018), string.Format(DeploymentProvider.FindCondition(344289), options.AllocateStub)}, secondNode, null);
            TreeListNode secondItem1 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(560027), string.Format(DeploymentProvider.FindCondition(344289), options.AllocateMenu)}, secondNode, null);
            TreeListNode secondItem2 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(14901), string.Format(DeploymentProvider.FindCondition(344289), options.GenerateLine)}, secondNode, null);
            TreeListNode secondItem3 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(14912), string.Format(DeploymentProvider.FindCondition(344289), options.ReplaceFunction)}, secondNode, null);
            
            rootNode.Expanded = true;
        
            // The queue summary takes six values, in the same order as the six child rows below.
            string queueSummary = string.Format(DeploymentProvider.FindCondition(590480), table.DisableQueue.GenerateLine, table.DisableQueue.ReplaceFunction, table.DisableQueue.ResolveControl, table.DisableQueue.AddPage, table.DisableQueue.DisableVector, table.DisableQueue.FindStore);
            TreeListNode queueNode = messageMap.AppendNode(new object[]{DeploymentProvider.FindCondition(590640), queueSummary}, null, null);
            TreeListNode queueItem0 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(346120), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.GenerateLine)}, queueNode, null);
            TreeListNode queueItem1 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(346123), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.ReplaceFunction)}, queueNode, null);
            TreeListNode queueItem2 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(345369), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.ResolveControl)}, queueNode, null);
            TreeListNode queueItem3 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(344181), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.AddPage)}, queueNode, null);
            TreeListNode queueItem4 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(346126), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.DisableVector)}, queueNode, null);
            TreeListNode queueItem5 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(31440), string.Format(DeploymentProvider.FindCondition(344289), table.DisableQueue.FindStore)}, queueNode, null);

            // The value is compared only with the empty string, so a null AttachControl still adds
            // the row. This node passes a tag object as its third argument.
            if(table.LoadGroup.AttachControl != "")
            {
                TreeListNode groupNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590647), table.LoadGroup.AttachControl}, null, DeploymentProvider.FindCondition(590694));
            }

            // The boolean SortOutline picks between two fixed display strings.
            TreeListNode sortNode = messageMap.AppendNode(new object[] {DeploymentProvider.FindCondition(590707), table.SortOutline ? DeploymentProvider.FindCondition(28882) : DeploymentProvider.FindCondition(435624)}, null, null);

            // Print details are added only when PrintNode is present.
            if(table.PrintNode != null)
            { 
                TreeListNode printNode = messageMap.AppendNode(new object[] {DeploymentProvider.FindCondition(590734), DeploymentProvider.FindCondition(435501)}, null, null);

                // The default text is the enum name of RebuildMethod. It is replaced only for
                // values whose enum order falls between SaveSettings9118Days and
                // ReleaseSettings22360Days inclusive.
                string methodText = table.PrintNode.ReplaceFunction.CheckMenuItem.RebuildMethod.ToString();
                string printTag = null;
                if(table.PrintNode.ReplaceFunction.CheckMenuItem.RebuildMethod >= DecisionClient.SaveSettings9118Days && table.PrintNode.ReplaceFunction.CheckMenuItem.RebuildMethod <= DecisionClient.ReleaseSettings22360Days)
                {
                    // Inside that range, ReplaceSettings shows the method's own EditDockingPane
                    // text and tags the row; any other value in the range shows one fixed string
                    // and no tag.
                    if(table.PrintNode.ReplaceFunction.CheckMenuItem.RebuildMethod == DecisionClient.ReplaceSettings)
                    {
                        printTag = DeploymentProvider.FindCondition(3031);
                        methodText = table.PrintNode.ReplaceFunction.CheckMenuItem.EditDockingPane;
                    }
                    else
                    {
                        methodText = DeploymentProvider.FindCondition(15931); 
                    }
                }

                TreeListNode methodNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(410426), methodText}, printNode, printTag);
                // Reset so the tag for the values row is decided independently of the method row.
                printTag = null;
    
                double[] values = table.PrintNode.ReplaceFunction.QuoteServer;
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                // For CurateData each number is appended with the invariant culture, so decimal
                // separators do not depend on the user's locale, and a null array gives an empty
                // value text. For any other method the method text is shown instead and the row is
                // tagged.
                if(table.PrintNode.ReplaceFunction.CheckMenuItem.RebuildMethod == DecisionClient.CurateData)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i += 1)
                        {
                            builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), values[i]);
                        }
                    }
                }
                else
                {
                    builder.Append(table.PrintNode.ReplaceFunction.CheckMenuItem.EditDockingPane);
                    printTag = DeploymentProvider.FindCondition(15931);
                }
                
                TreeListNode valuesNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(408164), builder.ToString()}, printNode, printTag);

                // The AddPage row uses the same single-argument format as the summaries, while the
                // next two rows use a different format string.
                TreeListNode printItem0 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590747), string.Format(DeploymentProvider.FindCondition(344289), table.PrintNode.AddPage)}, printNode, null);
                TreeListNode printItem1 = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590768), string.Format(DeploymentProvider.FindCondition(32480), table.PrintNode.DisableVector)}, printNode, null);
                TreeListNode printItem2 = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590787), string.Format(DeploymentProvider.FindCondition(32480), table.PrintNode.FindStore)}, printNode, null);
                
                printNode.Expanded = false;
            }
            
            // Mirrors the print block's method and values logic but reads OpenPartition's
            // ProcessOutline, and it adds a DisableDisk row first.
            if(table.OpenPartition != null)
            {
                TreeListNode partitionNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590804), DeploymentProvider.FindCondition(435501)}, null, null);            
                TreeListNode diskNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590813), string.Format(DeploymentProvider.FindCondition(32480), table.DisableDisk)}, partitionNode, null);    

                string partitionMethodText = table.OpenPartition.ProcessOutline.CheckMenuItem.RebuildMethod.ToString();
                string partitionTag = null;
                if(table.OpenPartition.ProcessOutline.CheckMenuItem.RebuildMethod >= DecisionClient.SaveSettings9118Days && table.OpenPartition.ProcessOutline.CheckMenuItem.RebuildMethod <= DecisionClient.ReleaseSettings22360Days)
                {
                    if(table.OpenPartition.ProcessOutline.CheckMenuItem.RebuildMethod == DecisionClient.ReplaceSettings)
                    {
                        partitionTag = DeploymentProvider.FindCondition(3031);
                        partitionMethodText = table.OpenPartition.ProcessOutline.CheckMenuItem.EditDockingPane;
                    }
                    else
                    {
                        partitionMethodText = DeploymentProvider.FindCondition(15931); 
                    }
                }

                // The same tag rule as the print method row applies: only ReplaceSettings tags it.
                TreeListNode partitionMethodNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(410426), partitionMethodText}, partitionNode, partitionTag);
                partitionTag = null;
    
                double[] partitionValues = table.OpenPartition.ProcessOutline.QuoteServer;
                System.Text.StringBuilder partitionBuilder = new System.Text.StringBuilder();
                if(table.OpenPartition.ProcessOutline.CheckMenuItem.RebuildMethod == DecisionClient.CurateData)
                {
                    if (partitionValues != null)
                    {
                        for (int j = 0; j < partitionValues.Length; j += 1)
                        {
                            partitionBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), partitionValues[j]);
                        }
                    }
                }
                else
                {
                    partitionBuilder.Append(table.OpenPartition.ProcessOutline.CheckMenuItem.EditDockingPane);
                    partitionTag = DeploymentProvider.FindCondition(15931);
                }
                
                TreeListNode partitionValuesNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(408164), partitionBuilder.ToString()}, partitionNode, partitionTag);
 
                // Collapsed like the print group, so only its caption row is visible at first.
                partitionNode.Expanded = false;
            }

            // Groups two views of the table's forms: mapped and normalized first, then the
            // original.
            TreeListNode formNode = messageMap.AppendNode(new object[] {DeploymentProvider.FindCondition(590822), DeploymentProvider.FindCondition(435501)}, null, null);
            // Holds only the mapped forms, so its ToString can be shown next to the original
            // table's ToString.
            EditorTable normalizedTable = new EditorTable(null);

            List<AssemblyType> forms = new List<AssemblyType>();
            for(int k = 0; k < table.UnregisterForm.Count; k += 1)
            {
                // Index k of forms lines up with index k of UnregisterForm because each entry is
                // added before it is used.
                forms.Add(new AssemblyType(table.UnregisterForm[k]));
                if(forms[k].DetachSolution != null)
                {
                    for(int n = 0; n < forms[k].DetachSolution.Length; n += 1)
                    {
                        // Each point is replaced in place on the new AssemblyType by the result of
                        // wrapperSet.SelectNode.
                        forms[k].DetachSolution[n] = this.wrapperSet.SelectNode(forms[k].DetachSolution[n]);
                    }
                    // For this kind of form the first two points are rewritten as lower and upper
                    // corners, using the coordinate-wise minimum and maximum. For example, (5, 10)
                    // and (2, 20) become (2, 10) and (5, 20). Such a form needs at least two
                    // points.
                    if(forms[k].ProcessOutline == SBSDataStorageFileType2017.ExtentOptions15723)
                    {
                        EditorAttribute lowerPoint = new EditorAttribute(Math.Min(forms[k].DetachSolution[0].ProcessOutline, forms[k].DetachSolution[1].ProcessOutline), Math.Min(forms[k].DetachSolution[0].DetachSolution, forms[k].DetachSolution[1].DetachSolution));
                        EditorAttribute upperPoint = new EditorAttribute(Math.Max(forms[k].DetachSolution[0].ProcessOutline, forms[k].DetachSolution[1].ProcessOutline), Math.Max(forms[k].DetachSolution[0].DetachSolution, forms[k].DetachSolution[1].DetachSolution));
                        forms[k].DetachSolution[0] = lowerPoint;
                        
                        forms[k].DetachSolution[1] = upperPoint;
                    }
                }
            }
            
            normalizedTable.UnregisterForm = new ViewTree(forms);
        
            TreeListNode normalizedNode = messageMap.AppendNode(new object[] {DeploymentProvider.FindCondition(590430), normalizedTable.ToString()}, formNode, null);
            for(int index = 0; index < table.UnregisterForm.Count; index += 1)
            {
                // Row captions join a prefix, the index and a suffix. The tag wraps the points of
                // the original form, not the mapped ones.
                TreeListNode normalizedItem = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(342112)+index.ToString()+DeploymentProvider.FindCondition(443935), normalizedTable.UnregisterForm[index].ToString()}, normalizedNode, new ProcessTable(table.UnregisterForm[index].DetachSolution));
            }
       
            // The original forms follow with the same captions, so rows in the two lists can be
            // matched by index.
            TreeListNode originalNode = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(590465), table.ToString()}, formNode, null);
            for(int index = 0; index < table.UnregisterForm.Count; index += 1)
            {
                TreeListNode originalItem = messageMap.AppendNode(new object[]{ DeploymentProvider.FindCondition(342112)+index.ToString()+DeploymentProvider.FindCondition(443935), table.UnregisterForm[index].ToString()}, originalNode, new ProcessTable(table.UnregisterForm[index].DetachSolution));
            }

            formNode.Expanded = false;
            
            // Must stay paired with the BeginUnboundLoad call at the top, after every node has
            // been added.
            messageMap.EndUnboundLoad();

            return options;
        }
    }
}
