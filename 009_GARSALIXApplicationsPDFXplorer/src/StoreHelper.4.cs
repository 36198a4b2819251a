/*
 * Builds a tree of setting rows for a VectorToken inside one unbound-load batch on messageMap.
 * Each row is a two-element object array holding a label and a formatted value, and a null parent
 * makes a row a top-level group. InsertGroup turns the token's ReplaceWindow array into the
 * options object, and CheckMenuItem turns that into a queue; these two derived objects feed the
 * first group. The later groups read straight from the token's ToggleCommand, DisableQueue and
 * LoadGroup. The options object is returned after the batch is closed.
 */
namespace GARSALIX.Applications.PDFXplorer {
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using GARSALIX.Applications.PDFXplorer.Components.Utils;

    using ActiproSoftware.SyntaxEditor;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraBars;

	public partial class StoreHelper : DevExpress.XtraEditors.XtraUserControl {
		/// <summary>
		/// Fills the tree list with the details of the given settings.
		/// </summary>
		/// <param name="wrapperSet">The settings to show.</param>
        /// <returns>The options.</returns>
        private OptionsCollection ListDatabase(VectorToken wrapperSet) {
            // Opens a batch of node additions that is closed by the EndUnboundLoad call at the
            // end, so the tree list takes in every row at once instead of after each AppendNode.
            this.messageMap.BeginUnboundLoad();

            // The options are derived from the ReplaceWindow array before any row that uses them
            // is built, and CheckMenuItem needs them as its input, so these two calls must stay in
            // this order.
            OptionsCollection options = InsertGroup(wrapperSet.ToggleCommand.ReplaceWindow);
            DiskQueue queue = CheckMenuItem(options);
            TreeListNode layoutNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_BitmapMenu, AppStrings.ActiproOptions_Layout }, null);
            // The group's summary line packs the four queue values into one string, and the four
            // child rows below repeat the same values one per row with the single-value LoadImage
            // format.
            string layoutSummary = string.Format(AppStrings.ActiproOptions_AttachBitmap, queue.ProcessOutline, queue.DetachSolution, queue.AllocateMenu, queue.GenerateLine);
            TreeListNode layoutSettingsNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Settings, layoutSummary }, layoutNode);
            TreeListNode layoutOutlineNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_DesignData, string.Format(AppStrings.ActiproOptions_LoadImage, queue.ProcessOutline) }, layoutSettingsNode);
            TreeListNode layoutSolutionNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Form, string.Format(AppStrings.ActiproOptions_LoadImage, queue.DetachSolution) }, layoutSettingsNode);
            TreeListNode layoutMenuNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_PerformanceCounter, string.Format(AppStrings.ActiproOptions_LoadImage, queue.AllocateMenu) }, layoutSettingsNode);
            TreeListNode layoutLineNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Data, string.Format(AppStrings.ActiproOptions_LoadImage, queue.GenerateLine) }, layoutSettingsNode);
            // This second branch also hangs under layoutNode, so the layout group ends up with two
            // children: the queue-based settings and the options-based transmission values, each
            // with four rows.
            string transmissionSummary = string.Format(AppStrings.ActiproOptions_AttachBitmap, options.AllocateStub, options.AllocateMenu, options.GenerateLine, options.ReplaceFunction);
            TreeListNode transmissionNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_OutputControl, transmissionSummary }, layoutNode);
            TreeListNode transmissionStubNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_ScopeLexer, string.Format(AppStrings.ActiproOptions_LoadImage, options.AllocateStub) }, transmissionNode);
            TreeListNode transmissionMenuNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Adornment, string.Format(AppStrings.ActiproOptions_LoadImage, options.AllocateMenu) }, transmissionNode);
            TreeListNode transmissionLineNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_WindowHandleToken, string.Format(AppStrings.ActiproOptions_LoadImage, options.GenerateLine) }, transmissionNode);
            TreeListNode transmissionFunctionNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_TokenNode, string.Format(AppStrings.ActiproOptions_LoadImage, options.ReplaceFunction) }, transmissionNode);
            // Expanded is set only after the whole layout subtree is built, so the group opens
            // with all of its rows already in place.
            layoutNode.Expanded = true;
            // Every line below reads indexes 0 to 3 of this array, so it must hold at least four
            // entries or an IndexOutOfRangeException is thrown partway through the batch.
            EditorAttribute[] windows = wrapperSet.ToggleCommand.ReplaceWindow;
            // Each raw entry is passed through the SelectNode of the wrapperSet field, not the
            // parameter, and the result is kept next to the raw entry so both can be shown.
            EditorAttribute selected0 = this.wrapperSet.SelectNode(windows[0]);
            EditorAttribute selected1 = this.wrapperSet.SelectNode(windows[1]);
            EditorAttribute selected2 = this.wrapperSet.SelectNode(windows[2]);
            EditorAttribute selected3 = this.wrapperSet.SelectNode(windows[3]);
            TreeListNode tokenMapNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_PropertyTokenMap, AppStrings.ActiproOptions_Layout }, null);
            // One format call takes eight arguments, a ProcessOutline and DetachSolution pair for
            // each of the four selected entries in index order.
            string selectedSummary = string.Format(AppStrings.ActiproOptions_AttachTokenMap,
                selected0.ProcessOutline, selected0.DetachSolution,
                selected1.ProcessOutline, selected1.DetachSolution,
                selected2.ProcessOutline, selected2.DetachSolution,
                selected3.ProcessOutline, selected3.DetachSolution);
            // This parent carries a ProcessTable built from the raw windows array even though its
            // values come from the selected entries. Each child below carries a ProcessTable for
            // the raw entry at the same index.
            TreeListNode selectedNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Settings, selectedSummary }, tokenMapNode, new ProcessTable(windows));
            TreeListNode selectedNode0 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Palette, string.Format(AppStrings.ActiproOptions_LoadMap, selected0.ProcessOutline, selected0.DetachSolution) }, selectedNode, new ProcessTable(windows[0]));
            TreeListNode selectedNode1 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Tools, string.Format(AppStrings.ActiproOptions_LoadMap, selected1.ProcessOutline, selected1.DetachSolution) }, selectedNode, new ProcessTable(windows[1]));
            TreeListNode selectedNode2 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_SectionsGroup, string.Format(AppStrings.ActiproOptions_LoadMap, selected2.ProcessOutline, selected2.DetachSolution) }, selectedNode, new ProcessTable(windows[2]));
            TreeListNode selectedNode3 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_FormDocking, string.Format(AppStrings.ActiproOptions_LoadMap, selected3.ProcessOutline, selected3.DetachSolution) }, selectedNode, new ProcessTable(windows[3]));
            // Same eight-argument layout as the selected summary, but read from the raw entries,
            // so the token map group shows the selected and the raw values side by side in two
            // parallel branches.
            string windowSummary = string.Format(AppStrings.ActiproOptions_AttachTokenMap,
                windows[0].ProcessOutline, windows[0].DetachSolution,
                windows[1].ProcessOutline, windows[1].DetachSolution,
                windows[2].ProcessOutline, windows[2].DetachSolution,
                windows[3].ProcessOutline, windows[3].DetachSolution);
            // The raw branch gets the same labels, Palette, Tools, SectionsGroup and FormDocking,
            // in the same index order as the selected branch, so the rows line up under the two
            // parents.
            TreeListNode windowNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_OutputControl, windowSummary }, tokenMapNode, new ProcessTable(windows));
            TreeListNode windowNode0 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Palette, string.Format(AppStrings.ActiproOptions_LoadMap, windows[0].ProcessOutline, windows[0].DetachSolution) }, windowNode, new ProcessTable(windows[0]));
            TreeListNode windowNode1 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Tools, string.Format(AppStrings.ActiproOptions_LoadMap, windows[1].ProcessOutline, windows[1].DetachSolution) }, windowNode, new ProcessTable(windows[1]));
            TreeListNode windowNode2 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_SectionsGroup, string.Format(AppStrings.ActiproOptions_LoadMap, windows[2].ProcessOutline, windows[2].DetachSolution) }, windowNode, new ProcessTable(windows[2]));
            TreeListNode windowNode3 = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_FormDocking, string.Format(AppStrings.ActiproOptions_LoadMap, windows[3].ProcessOutline, windows[3].DetachSolution) }, windowNode, new ProcessTable(windows[3]));
            // The token map group is expanded, so both of its branches are visible when the tree
            // is shown.
            tokenMapNode.Expanded = true;
            // The summary takes six DisableQueue values in the same order as the six child rows
            // appended below it. This group is not expanded.
            string upgradeSummary = string.Format(AppStrings.ActiproOptions_AttachTree,
                wrapperSet.DisableQueue.GenerateLine,
                wrapperSet.DisableQueue.ReplaceFunction,
                wrapperSet.DisableQueue.ResolveControl,
                wrapperSet.DisableQueue.AddPage,
                wrapperSet.DisableQueue.DisableVector,
                wrapperSet.DisableQueue.FindStore);
            TreeListNode upgradeNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_ServerSection, upgradeSummary }, null);
            TreeListNode upgradeLineNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_WindowHandle, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.GenerateLine) }, upgradeNode);
            TreeListNode upgradeFunctionNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Form, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.ReplaceFunction) }, upgradeNode);
            TreeListNode upgradeControlNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_LineSequenceCount, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.ResolveControl) }, upgradeNode);
            TreeListNode upgradePageNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_MinimumLength, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.AddPage) }, upgradeNode);
            TreeListNode upgradeVectorNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Canvas, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.DisableVector) }, upgradeNode);
            TreeListNode upgradeStoreNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_UiUpdateManager, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.DisableQueue.FindStore) }, upgradeNode);
            // The row is added only when AttachControl differs from the empty string. It has no
            // parent, so it shows as its own top-level row, with the User string passed as the
            // third argument.
            if (wrapperSet.LoadGroup.AttachControl != "") {
                TreeListNode subscriptionNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_SubscriptionKey, wrapperSet.LoadGroup.AttachControl }, null, AppStrings.ActiproOptions_User);
            }
            TreeListNode updatesNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Auto, AppStrings.ActiproOptions_Layout }, null);
            // The connected row passes the XmlFiles string as its third argument. The rows after
            // it pass none.
            TreeListNode connectedNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Connected, wrapperSet.ToggleCommand.AttachWindow }, updatesNode, AppStrings.ActiproOptions_XmlFiles);
            // The docking pane and clear page values use the StoreTo format, while the disconnect
            // value below uses the plain LoadImage format.
            TreeListNode dockingPaneNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_WindowHandleToken, string.Format(AppStrings.ActiproOptions_StoreTo, wrapperSet.ToggleCommand.EditDockingPane) }, updatesNode);
            TreeListNode clearPageNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_TokenNode, string.Format(AppStrings.ActiproOptions_StoreTo, wrapperSet.ToggleCommand.ClearPage) }, updatesNode);
            TreeListNode disconnectNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_LogVisibility, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.ToggleCommand.DisconnectBitmap) }, updatesNode);
            // The location row is skipped entirely when RebuildMethod is null.
            if (wrapperSet.ToggleCommand.RebuildMethod != null) {
                // By default the row shows the enum member's name and has no tooltip.
                var rebuildMethod = wrapperSet.ToggleCommand.RebuildMethod.RebuildMethod.ToString();
                string toolTip = null;
                // For DockingPane, User, Application and Company the row shows the EditDockingPane
                // string instead of the enum name and gets the folder tooltip. For example, with
                // User the value column holds that string, not the text "User".
                if (wrapperSet.ToggleCommand.RebuildMethod.RebuildMethod == RebuildMethod.DockingPane || wrapperSet.ToggleCommand.RebuildMethod.RebuildMethod == RebuildMethod.User || wrapperSet.ToggleCommand.RebuildMethod.RebuildMethod == RebuildMethod.Application || wrapperSet.ToggleCommand.RebuildMethod.RebuildMethod == RebuildMethod.Company) {
                    toolTip = AppStrings.ActiproOptions_SelectFolderToolTip;
                    rebuildMethod = wrapperSet.ToggleCommand.RebuildMethod.EditDockingPane;
                }
                // toolTip stays null unless one of the four members above matched, and it is
                // passed as the third argument.
                TreeListNode locationNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Location, rebuildMethod }, updatesNode, toolTip);
            }
            // The boolean SaveClient picks one of two fixed texts: true shows the
            // created-by-client-app string and false shows the created-by-service string.
            TreeListNode clientNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Client, wrapperSet.ToggleCommand.SaveClient ? AppStrings.ActiproOptions_CreatedByClientApp : AppStrings.ActiproOptions_CreatedByService }, updatesNode);
            // The updates group is the last group the method expands; the toolbar and operating
            // mode groups below stay collapsed.
            updatesNode.Expanded = true;
            // The parent summary formats SortToolbar and CheckMenuItem together, and each child
            // row below formats one of them with the single-value "To" variant.
            TreeListNode toolbarNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_Button, string.Format(AppStrings.ActiproOptions_Window_RibbonPageCategoryVisibility, wrapperSet.ToggleCommand.SortToolbar, wrapperSet.ToggleCommand.CheckMenuItem) }, null);
            TreeListNode sortToolbarNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_SortToolbar, string.Format(AppStrings.ActiproOptions_Window_RibbonPageCategoryVisibilityTo, wrapperSet.ToggleCommand.SortToolbar) }, toolbarNode, null);
            TreeListNode checkMenuItemNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_CheckMenuItem, string.Format(AppStrings.ActiproOptions_Window_RibbonPageCategoryVisibilityTo, wrapperSet.ToggleCommand.CheckMenuItem) }, toolbarNode, null);
            // Works like the toolbar group: QuoteServer and ListDatabase appear together in the
            // parent's value and then one per child row.
            TreeListNode operatingModeNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_OperatingMode, string.Format(AppStrings.ActiproOptions_Window_ConnectVisibilityTo, wrapperSet.ToggleCommand.QuoteServer, wrapperSet.ToggleCommand.ListDatabase) }, null);
            TreeListNode quoteServerNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_QuoteServer, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.ToggleCommand.QuoteServer) }, operatingModeNode, null);
            TreeListNode listDatabaseNode = this.messageMap.AppendNode(new object[] { AppStrings.ActiproOptions_ListDatabase, string.Format(AppStrings.ActiproOptions_LoadImage, wrapperSet.ToggleCommand.ListDatabase) }, operatingModeNode, null);
            // Closes the batch opened at the start, after the last row has been appended.
            this.messageMap.EndUnboundLoad();
            // The caller gets the same options object that fed the transmission rows and the
            // queue.
            return options;
        }
    }
}
