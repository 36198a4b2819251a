/*
 * Fills the messageMap tree list with a two-column hierarchy of label and value rows that
 * describes a GroupTree. All labels and format patterns come from
 * DeploymentProvider.FindCondition. QuoteServer first derives an OptionsCollection from
 * RemoveReference.SaveClient with InsertGroup, then derives a DiskQueue from that with
 * CheckMenuItem, and shows both as summary rows with one child row per value. It then adds root
 * groups for the four SaveClient entries (raw and mapped through wrapperSet.SelectNode),
 * DisableQueue, an optional AttachControl row, general settings, and the optional SortToolbar and
 * CheckMenuItem blocks. Last, it adds one node per ClearPage entry that repeats the first two
 * groups for that entry's ResolveControl. All appends happen inside one
 * BeginUnboundLoad/EndUnboundLoad pair, and the OptionsCollection built from SaveClient is
 * returned to the caller.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class StoreHelper : DevExpress.XtraEditors.XtraUserControl
    {
      private OptionsCollection QuoteServer(GroupTree goWrapper)
      {
        // Opens the tree list's unbound load; every AppendNode below runs before the matching
        // EndUnboundLoad at the end of the method.
        messageMap.BeginUnboundLoad();

        // The order matters here: goGenerate on the next line is computed from goAttach, so
        // InsertGroup must run first. goAttach is also the method's return value.
        OptionsCollection goAttach = InsertGroup(goWrapper.RemoveReference.SaveClient);

        DiskQueue goGenerate = CheckMenuItem(goAttach);

        // Root row (null parent) that shows BuildLine. The same value is shown again on the
        // goBuild root near the end.
        TreeListNode ldpGenerate = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(13137), goWrapper.RemoveReference.BuildLine }, null, null);

        // Group heading row. Like every heading in this method, its value column is the
        // FindCondition(435501) text, and its detail rows are appended with this node as parent.
        TreeListNode restGenerate = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(24749),
          DeploymentProvider.FindCondition(435501) }, null, null);
        
        // lsSerialNode is a scratch string that is overwritten before each summary row. It holds
        // the four goGenerate values in the 590323 pattern. The four child rows below repeat the
        // same values one by one with the 344289 pattern, in the same argument order.
        string lsSerialNode = string.Format(DeploymentProvider.FindCondition(590323), goGenerate.ProcessOutline,
          goGenerate.DetachSolution, goGenerate.AllocateMenu, goGenerate.GenerateLine);
        // Summary row under restGenerate. The next four rows use it as their parent, so the
        // summary sits one level above its details.
        TreeListNode restGenerateAdd = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590430), 
          lsSerialNode }, restGenerate, null);

        TreeListNode restGenerateAdd1 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590437), 
          string.Format(DeploymentProvider.FindCondition(344289), goGenerate.ProcessOutline) }, restGenerateAdd, null);

        TreeListNode restGenerateAdd2 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590444), 
          string.Format(DeploymentProvider.FindCondition(344289), goGenerate.DetachSolution) }, restGenerateAdd, null);

        TreeListNode restGenerateAdd3 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590451), 
          string.Format(DeploymentProvider.FindCondition(344289), goGenerate.AllocateMenu) }, restGenerateAdd, null);

        TreeListNode restGenerateAdd4 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590458), 
          string.Format(DeploymentProvider.FindCondition(344289), goGenerate.GenerateLine) }, restGenerateAdd, null);

        // Same four-value pattern, here for goAttach. The argument order AllocateStub,
        // AllocateMenu, GenerateLine, ReplaceFunction matches the order of the child rows 66 to
        // 81.
        lsSerialNode = string.Format(DeploymentProvider.FindCondition(590323), goAttach.AllocateStub,
          goAttach.AllocateMenu, goAttach.GenerateLine, goAttach.ReplaceFunction);
        TreeListNode restGenerateBind = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590465), 
          lsSerialNode }, restGenerate, null);

        TreeListNode restGenerateBindStub = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(560018), 
          string.Format(DeploymentProvider.FindCondition(344289), goAttach.AllocateStub) }, restGenerateBind, null);

        TreeListNode restGenerateBindContents = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(560027), 
          string.Format(DeploymentProvider.FindCondition(344289), goAttach.AllocateMenu) }, restGenerateBind, null);

        TreeListNode restGenerateBindSubtitle = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(14901), 
          string.Format(DeploymentProvider.FindCondition(344289), goAttach.GenerateLine) }, restGenerateBind, null);

        TreeListNode restGenerateBindClient = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(14912), 
          string.Format(DeploymentProvider.FindCondition(344289), goAttach.ReplaceFunction) }, restGenerateBind, null);

        // Only this first group is expanded. The SaveClient group below is collapsed after it is
        // built.
        restGenerate.Expanded = true;

        // laPresent is indexed 0 to 3 with no length check, so SaveClient must hold at least four
        // entries or an IndexOutOfRangeException is thrown. Each entry is paired with the
        // EditorAttribute that wrapperSet.SelectNode returns for it.
        EditorAttribute[] laPresent = goWrapper.RemoveReference.SaveClient;
        EditorAttribute locRegenerate = wrapperSet.SelectNode(laPresent[0]);
        EditorAttribute locRebuild = wrapperSet.SelectNode(laPresent[1]);
        EditorAttribute optRegenerate = wrapperSet.SelectNode(laPresent[2]);
        EditorAttribute optRebuild = wrapperSet.SelectNode(laPresent[3]);

        TreeListNode lquerGenerate = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590835), 
          DeploymentProvider.FindCondition(435501) }, null, null);

        // The 590850 pattern receives eight arguments: the ProcessOutline and DetachSolution pair
        // of each mapped entry, taken in index order 0, 1, 2, 3.
        lsSerialNode = string.Format(DeploymentProvider.FindCondition(590850),
          locRegenerate.ProcessOutline, locRegenerate.DetachSolution, locRebuild.ProcessOutline, locRebuild.DetachSolution,
          optRegenerate.ProcessOutline, optRegenerate.DetachSolution, optRebuild.ProcessOutline, optRebuild.DetachSolution);
        // This summary row's tag is a ProcessTable over the whole laPresent array, while each
        // child row's tag wraps a single entry. Code that reads node tags therefore gets the array
        // for the parent and one entry for each child.
        TreeListNode restGenerateLoad = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590430),
          lsSerialNode }, lquerGenerate, new ProcessTable(laPresent));

        // The displayed values come from the SelectNode result, but the tag wraps the raw
        // laPresent entry, not the mapped one.
        TreeListNode restGenerateLoad1 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(581811),
          string.Format(DeploymentProvider.FindCondition(591078), locRegenerate.ProcessOutline, locRegenerate.DetachSolution) }, restGenerateLoad, new ProcessTable(laPresent[0]));

        TreeListNode restGenerateLoad2 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591133),
          string.Format(DeploymentProvider.FindCondition(591078), locRebuild.ProcessOutline, locRebuild.DetachSolution) }, restGenerateLoad, new ProcessTable(laPresent[1]));

        TreeListNode restGenerateLoad3 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591140),
          string.Format(DeploymentProvider.FindCondition(591078), optRegenerate.ProcessOutline, optRegenerate.DetachSolution) }, restGenerateLoad, new ProcessTable(laPresent[2]));

        TreeListNode restGenerateLoad4 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591147),
          string.Format(DeploymentProvider.FindCondition(591078), optRebuild.ProcessOutline, optRebuild.DetachSolution) }, restGenerateLoad, new ProcessTable(laPresent[3]));

        // The second subgroup repeats the first with the same child labels (581811, 591133,
        // 591140, 591147) and the same tags. The only differences are its heading label (590465
        // instead of 590430) and that its values come from the raw laPresent entries rather than
        // their wrapperSet mappings.
        lsSerialNode = string.Format(DeploymentProvider.FindCondition(590850),
          laPresent[0].ProcessOutline, laPresent[0].DetachSolution, laPresent[1].ProcessOutline, laPresent[1].DetachSolution,
          laPresent[2].ProcessOutline, laPresent[2].DetachSolution, laPresent[3].ProcessOutline, laPresent[3].DetachSolution);
        TreeListNode restGenerateMerge = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590465),
          lsSerialNode }, lquerGenerate, new ProcessTable(laPresent));

        TreeListNode restGenerateMerge1 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(581811), 
          string.Format(DeploymentProvider.FindCondition(591078), laPresent[0].ProcessOutline, laPresent[0].DetachSolution) }, restGenerateMerge, new ProcessTable(laPresent[0]));

        TreeListNode restGenerateMerge2 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591133), 
          string.Format(DeploymentProvider.FindCondition(591078), laPresent[1].ProcessOutline, laPresent[1].DetachSolution) }, restGenerateMerge, new ProcessTable(laPresent[1]));

        TreeListNode restGenerateMerge3 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591140), 
          string.Format(DeploymentProvider.FindCondition(591078), laPresent[2].ProcessOutline, laPresent[2].DetachSolution) }, restGenerateMerge, new ProcessTable(laPresent[2]));

        TreeListNode restGenerateMerge4 = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591147), 
          string.Format(DeploymentProvider.FindCondition(591078), laPresent[3].ProcessOutline, laPresent[3].DetachSolution) }, restGenerateMerge, new ProcessTable(laPresent[3]));

        // Leaves the SaveClient group collapsed, unlike restGenerate above, which is expanded.
        lquerGenerate.Expanded = false;

        // Summary of six DisableQueue values in the 590480 pattern. The six child rows that follow
        // repeat them one by one with 344289, in the same order.
        string lsDeadNode = string.Format(DeploymentProvider.FindCondition(590480), goWrapper.DisableQueue.GenerateLine, goWrapper.DisableQueue.ReplaceFunction,
          goWrapper.DisableQueue.ResolveControl, goWrapper.DisableQueue.AddPage,
          goWrapper.DisableQueue.DisableVector, goWrapper.DisableQueue.FindStore);

        TreeListNode restDisable = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(590640),
          lsDeadNode }, null, null);

        TreeListNode restDisableToolbars = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(346120), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.GenerateLine) }, restDisable, null);

        TreeListNode restDisableMenus = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(346123), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.ReplaceFunction) }, restDisable, null);

        TreeListNode restDisableCodeSets = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(345369), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.ResolveControl) }, restDisable, null);

        TreeListNode restDisableStatusbars = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(344181), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.AddPage) }, restDisable, null);

        TreeListNode restDisableBars = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(346126), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.DisableVector) }, restDisable, null);

        TreeListNode restDisableBitmaps = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(31440), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.DisableQueue.FindStore) }, restDisable, null);

        // The row is added only when AttachControl differs from the empty string. A null
        // AttachControl also passes this test, giving a row with a null value. The row's tag is
        // the FindCondition(590694) string.
        if (goWrapper.LoadGroup.AttachControl != "")
        {
          TreeListNode restDebug = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590647), 
            goWrapper.LoadGroup.AttachControl }, null, DeploymentProvider.FindCondition(590694));
        }

        // General settings group. Its expanded state is not set here.
        TreeListNode restGeneral = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(415359),
          DeploymentProvider.FindCondition(435501) }, null, null);

        // CloneQueue is placed in the value column as is, without a format pattern, and the row is
        // tagged with the FindCondition(342488) string.
        TreeListNode restGeneralClones = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591154),
          goWrapper.CloneQueue }, restGeneral, DeploymentProvider.FindCondition(342488));

        TreeListNode restGeneralUpdate = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(26724), 
          string.Format(DeploymentProvider.FindCondition(344289), goWrapper.RemoveReference.UpdateAction) }, restGeneral, null);

        TreeListNode restGeneralPriority = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(2379), 
          goWrapper.RemoveReference.OrderClient }, restGeneral, null);

        // Substring(12) drops the first 12 characters of the ClearProject result; for example, a
        // 20-character result shows only its last 8 characters. A result shorter than 12
        // characters makes Substring throw ArgumentOutOfRangeException.
        TreeListNode restGeneralRun = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(2519),
          goWrapper.GeneratePlugin.ClearProject(ActivitySite.activeWindow,
          DeploymentProvider.FindCondition(2002)).Substring(12) }, restGeneral, null);

        // lsMask starts as the 2778 text and is replaced by the first matching case. If the
        // cancelID entry is a MethodStack, lsMask is its ClearProject text minus the first 12
        // characters, plus the 591177 text when the addressLength entry is non-null. Otherwise, if
        // the entry is a ConditionCollection, lsMask is its CopyComponent minus the first 12
        // characters. In any other case the default stays.
        string lsMask = DeploymentProvider.FindCondition(2778);
        MethodStack laCode = goWrapper.GeneratePlugin[ActivitySite.cancelID] as MethodStack;
        if (laCode != null)
        {
          string loMask = laCode.ClearProject(ActivitySite.cancelList, DeploymentProvider.FindCondition(351937));
          lsMask = loMask.Substring(12);

          if (laCode[ActivitySite.addressLength] != null)
            lsMask += DeploymentProvider.FindCondition(591177);
        }
        else
        {
          ConditionCollection laSophisticated = goWrapper.GeneratePlugin[ActivitySite.cancelID] as ConditionCollection;
          if (laSophisticated != null)
            lsMask = laSophisticated.CopyComponent.Substring(12);
        }

        TreeListNode restGeneralCancel = messageMap.AppendNode(
          new object[] 
          { 
            DeploymentProvider.FindCondition(591216), 
            lsMask }, restGeneral, null);

        // The delay row shows the 26676 text when the ClearProject result (called with an empty
        // second argument) contains the 342485 text, and the 15784 text otherwise. This is the
        // same pair of values the filter row below switches between.
        string lsFilterCommands = goWrapper.GeneratePlugin.ClearProject(ActivitySite.timerSet, "");
        TreeListNode restGeneralDelay = messageMap.AppendNode(
          new object[] 
          { 
            DeploymentProvider.FindCondition(591233), 
            lsFilterCommands.IndexOf(DeploymentProvider.FindCondition(342485)) != -1 ? DeploymentProvider.FindCondition(26676) : DeploymentProvider.FindCondition(15784) }, 
          restGeneral, null);

        // The filter row defaults to the 15784 text. The object to inspect starts as
        // GeneratePlugin; if its handlerInitialized entry is an AspectFactory, that factory's
        // element 2 is used instead. A non-MethodStack element there makes goWarranty null, which
        // skips the check and keeps the default.
        string lsFilterValue = DeploymentProvider.FindCondition(15784);
        MethodStack goWarranty = goWrapper.GeneratePlugin;
        AspectFactory laFactory = goWarranty[ActivitySite.handlerInitialized] as AspectFactory;
        if (laFactory != null)
        {
          goWarranty = laFactory[2] as MethodStack;
        }

        if (goWarranty != null)
        {
          MethodStack laReady = goWarranty[ActivitySite.parentKeywords] as MethodStack;
          // The text switches to 26676 only when the parentKeywords entry is a MethodStack and at
          // least one of its cancelDisposed, previousGenerator or containerLength entries is
          // non-null.
          if (laReady != null && (laReady[ActivitySite.cancelDisposed] != null ||
            laReady[ActivitySite.previousGenerator] != null || 
            laReady[ActivitySite.containerLength] != null))
          {
            lsFilterValue = DeploymentProvider.FindCondition(26676);
          }
        }

        TreeListNode restGeneralFilter = messageMap.AppendNode(new object[] 
        { 
          DeploymentProvider.FindCondition(591246), 
          lsFilterValue }, restGeneral, null);

        // This group appears only when SortToolbar is set. Every row in it reads through
        // SortToolbar.ReplaceFunction.
        if (goWrapper.RemoveReference.SortToolbar != null)
        {     
          TreeListNode restSortload = messageMap.AppendNode(
            new object[] 
            { 
              DeploymentProvider.FindCondition(590734), 
              DeploymentProvider.FindCondition(435501) }, null, null);

          // The mode text defaults to the RebuildMethod enum name with a null tag. Automatic
          // replaces it with EditDockingPane and tags the row with the 3031 string. ManualRecalc
          // and NoRecalc replace it with the 15931 text. Any other enum value keeps its name.
          string lsRecalcMethod = goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod.ToString();
          string lsTableName = null;

          if (goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod == RecalcOptions.ManualRecalc ||
            goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod == RecalcOptions.NoRecalc ||
            goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod == RecalcOptions.Automatic)
          {
            if (goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod == RecalcOptions.Automatic)
            {
              lsTableName = DeploymentProvider.FindCondition(3031);
              lsRecalcMethod = goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.EditDockingPane;
            }
            else
            {
              lsRecalcMethod = DeploymentProvider.FindCondition(15931);
            }
          }

          TreeListNode restSortloadMode = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(410426), 
            lsRecalcMethod }, restSortload, lsTableName);
          // Resets the tag so that the mode row's tag does not carry over to the next row. Only
          // the non-manual branch below sets a new tag.
          lsTableName = null;

          // In ManualRecalc mode, the QuoteServer array is appended value by value with the 345339
          // pattern under the invariant culture, so the decimal separator does not depend on the
          // user's locale. For example, two values give two formatted pieces back to back, and a
          // null array gives an empty string. Any other mode shows EditDockingPane instead, tagged
          // with the 15931 string.
          double[] laMissingValues = goWrapper.RemoveReference.SortToolbar.ReplaceFunction.QuoteServer;
          StringBuilder loMissingString = new StringBuilder();
          if (goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.RebuildMethod == RecalcOptions.ManualRecalc)
          {
            if (laMissingValues != null)
            {
              for (int lnI = 0; lnI < laMissingValues.Length; lnI++)
                loMissingString.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), laMissingValues[lnI]);
            }
          }
          else
          {
            loMissingString.Append(goWrapper.RemoveReference.SortToolbar.ReplaceFunction.CheckMenuItem.EditDockingPane);
            lsTableName = DeploymentProvider.FindCondition(15931);
          }

          TreeListNode restSortloadMissing = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(408164), 
            loMissingString.ToString() }, restSortload, lsTableName);

          TreeListNode restSortloadKeep = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590747), 
            string.Format(DeploymentProvider.FindCondition(344289), goWrapper.RemoveReference.SortToolbar.AddPage) }, restSortload, null);

          // DisableVector and FindStore use the 32480 pattern rather than the 344289 pattern used
          // by the row just above.
          TreeListNode restSortloadHold = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590768), 
            string.Format(DeploymentProvider.FindCondition(32480), goWrapper.RemoveReference.SortToolbar.DisableVector) }, restSortload, null);

          TreeListNode restSortloadUpdate = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590787), 
            string.Format(DeploymentProvider.FindCondition(32480), goWrapper.RemoveReference.SortToolbar.FindStore) }, restSortload, null);

          restSortload.Expanded = true;
        }

        // Mirrors the SortToolbar block, but reads through CheckMenuItem.ProcessOutline and has
        // only the mode and missing-values rows, with no further child rows.
        if (goWrapper.RemoveReference.CheckMenuItem != null)
        {
          TreeListNode restGlobalUpdate = messageMap.AppendNode(
            new object[] { DeploymentProvider.FindCondition(590804), DeploymentProvider.FindCondition(435501) }, null, null);

          string lsRecalcMethod = goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod.ToString();
          string lsTableName = null;

          if (goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod == RecalcOptions.ManualRecalc ||
            goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod == RecalcOptions.NoRecalc ||
            goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod == RecalcOptions.Automatic)
          {
            if (goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod == RecalcOptions.Automatic)
            {
              lsTableName = DeploymentProvider.FindCondition(3031);
              lsRecalcMethod = goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.EditDockingPane;
            }
            else
            {
              lsRecalcMethod = DeploymentProvider.FindCondition(15931);
            }
          }

          TreeListNode restGlobalUpdateMode = messageMap.AppendNode(
            new object[] 
            { 
              DeploymentProvider.FindCondition(410426), 
              lsRecalcMethod }, restGlobalUpdate, lsTableName);
          // Cleared for the same reason as in the SortToolbar block: the missing-values row gets a
          // tag only from the non-manual branch.
          lsTableName = null;

          double[] laMissingValues = goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.QuoteServer;
          StringBuilder loMissingString = new StringBuilder();
          if (goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.RebuildMethod == RecalcOptions.ManualRecalc)
          {
            if (laMissingValues != null)
            {
              for (int lnI = 0; lnI < laMissingValues.Length; lnI++)
                loMissingString.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), laMissingValues[lnI]);
            }
          }
          else
          {
            loMissingString.Append(goWrapper.RemoveReference.CheckMenuItem.ProcessOutline.CheckMenuItem.EditDockingPane);
            lsTableName = DeploymentProvider.FindCondition(15931);
          }

          TreeListNode restGlobalUpdateMissing = messageMap.AppendNode(
            new object[] 
            { 
              DeploymentProvider.FindCondition(408164), 
              loMissingString.ToString() }, restGlobalUpdate, lsTableName);

          restGlobalUpdate.Expanded = true;
        }

        // Root that holds one child per ClearPage entry. An empty ClearPage leaves it with no
        // children.
        TreeListNode goBuild = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591263), goWrapper.RemoveReference.BuildLine }, null, null);

        // Each entry's label is the 342112 text, the zero-based index, then the 443935 text; the
        // first entry shows 0. Its value joins ReplaceFunction, the 580422 text, AllocateMenu and
        // the 344609 text. The row's tag is the ClearPage entry itself.
        for (int lnI = 0; lnI < goWrapper.RemoveReference.ClearPage.Count; lnI++)
        {
          TreeListNode loCode = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(342112) + lnI.ToString() + DeploymentProvider.FindCondition(443935), 
            goWrapper.RemoveReference.ClearPage[lnI].ReplaceFunction + DeploymentProvider.FindCondition(580422) + 
            goWrapper.RemoveReference.ClearPage[lnI].AllocateMenu.ToString() + DeploymentProvider.FindCondition(344609) 
          }, goBuild, goWrapper.RemoveReference.ClearPage[lnI]);

          // Rebuilds the first two groups for this entry's ResolveControl instead of SaveClient,
          // nested under loCode. laGenerate and regenerate are local to the loop, so they do not
          // affect the returned goAttach.
          OptionsCollection laGenerate = InsertGroup(goWrapper.RemoveReference.ClearPage[lnI].ResolveControl);

          DiskQueue regenerate = CheckMenuItem(laGenerate);

          TreeListNode ldpGen = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(24749),
            DeploymentProvider.FindCondition(435501) }, loCode, null);

          lsSerialNode = string.Format(DeploymentProvider.FindCondition(590323), regenerate.ProcessOutline,
            regenerate.DetachSolution, regenerate.AllocateMenu, regenerate.GenerateLine);
          TreeListNode lqrpGenAdd = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590430),
            lsSerialNode }, ldpGen, null);

          TreeListNode lqrpGenAdd1 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590437),
            string.Format(DeploymentProvider.FindCondition(344289), regenerate.ProcessOutline) }, lqrpGenAdd, null);

          TreeListNode lqrpGenAdd2 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590444),
            string.Format(DeploymentProvider.FindCondition(344289), regenerate.DetachSolution) }, lqrpGenAdd, null);

          TreeListNode lqrpGenAdd3 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590451),
            string.Format(DeploymentProvider.FindCondition(344289), regenerate.AllocateMenu) }, lqrpGenAdd, null);

          TreeListNode lqrpGenAdd4 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590458),
            string.Format(DeploymentProvider.FindCondition(344289), regenerate.GenerateLine) }, lqrpGenAdd, null);

          lsSerialNode = string.Format(DeploymentProvider.FindCondition(590323), laGenerate.AllocateStub,
            laGenerate.AllocateMenu, laGenerate.GenerateLine, laGenerate.ReplaceFunction);
          TreeListNode lqrpBind = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590465),
            lsSerialNode }, ldpGen, null);

          TreeListNode lqrpBindStub = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(560018),
            string.Format(DeploymentProvider.FindCondition(344289), laGenerate.AllocateStub) }, lqrpBind, null);

          TreeListNode lqrpBindContents = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(560027),
            string.Format(DeploymentProvider.FindCondition(344289), laGenerate.AllocateMenu) }, lqrpBind, null);

          TreeListNode lqrpBindSubtitle = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(14901),
            string.Format(DeploymentProvider.FindCondition(344289), laGenerate.GenerateLine) }, lqrpBind, null);

          TreeListNode lqrpBindClient = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(14912),
            string.Format(DeploymentProvider.FindCondition(344289), laGenerate.ReplaceFunction) }, lqrpBind, null);

          // Overwrites laPresent and the four mapped locals that were set before the loop.
          // ResolveControl must hold at least four entries, because indexes 0 to 3 are read
          // without a check.
          laPresent = goWrapper.RemoveReference.ClearPage[lnI].ResolveControl;
          locRegenerate = wrapperSet.SelectNode(laPresent[0]);
          locRebuild = wrapperSet.SelectNode(laPresent[1]);
          optRegenerate = wrapperSet.SelectNode(laPresent[2]);
          optRebuild = wrapperSet.SelectNode(laPresent[3]);

          // Entry-level counterpart of the SaveClient group. Unlike that group, its expanded state
          // is not set here.
          TreeListNode qrpGen = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590835),
            DeploymentProvider.FindCondition(435501) }, loCode, null);

          lsSerialNode = string.Format(DeploymentProvider.FindCondition(590850),
            locRegenerate.ProcessOutline, locRegenerate.DetachSolution, locRebuild.ProcessOutline, locRebuild.DetachSolution,
            optRegenerate.ProcessOutline, optRegenerate.DetachSolution, optRebuild.ProcessOutline, optRebuild.DetachSolution);
          TreeListNode qrpGenLoad = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590430),
            lsSerialNode }, qrpGen, new ProcessTable(laPresent));

          TreeListNode qrpGenLoad1 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(581811),
            string.Format(DeploymentProvider.FindCondition(591078), locRegenerate.ProcessOutline, locRegenerate.DetachSolution) }, qrpGenLoad, new ProcessTable(laPresent[0]));

          TreeListNode qrpGenLoad2 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591133),
            string.Format(DeploymentProvider.FindCondition(591078), locRebuild.ProcessOutline, locRebuild.DetachSolution) }, qrpGenLoad, new ProcessTable(laPresent[1]));

          TreeListNode qrpGenLoad3 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591140),
            string.Format(DeploymentProvider.FindCondition(591078), optRegenerate.ProcessOutline, optRegenerate.DetachSolution) }, qrpGenLoad, new ProcessTable(laPresent[2]));

          TreeListNode qrpGenLoad4 = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591147),
            string.Format(DeploymentProvider.FindCondition(591078), optRebuild.ProcessOutline, optRebuild.DetachSolution) }, qrpGenLoad, new ProcessTable(laPresent[3]));

          lsSerialNode = string.Format(DeploymentProvider.FindCondition(590850),
            laPresent[0].ProcessOutline, laPresent[0].DetachSolution, laPresent[1].ProcessOutline, laPresent[1].DetachSolution,
            laPresent[2].ProcessOutline, laPresent[2].DetachSolution, laPresent[3].ProcessOutline, laPresent[3].DetachSolution);

          TreeListNode qrpGenMerge = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(590465),
            lsSerialNode }, qrpGen, new ProcessTable(laPresent));

          TreeListNode qrpGenMergeRead = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(581811), 
            string.Format(DeploymentProvider.FindCondition(591078), laPresent[0].ProcessOutline, laPresent[0].DetachSolution) }, qrpGenMerge, new ProcessTable(laPresent[0]));

          TreeListNode qrpGenMergeCells = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591133),
            string.Format(DeploymentProvider.FindCondition(591078), laPresent[1].ProcessOutline, laPresent[1].DetachSolution) }, qrpGenMerge, new ProcessTable(laPresent[1]));

          TreeListNode qrpGenMergeService = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591140),
            string.Format(DeploymentProvider.FindCondition(591078), laPresent[2].ProcessOutline, laPresent[2].DetachSolution) }, qrpGenMerge, new ProcessTable(laPresent[2]));

          TreeListNode qrpGenMergeContents = messageMap.AppendNode(new object[] 
          { 
            DeploymentProvider.FindCondition(591147),
            string.Format(DeploymentProvider.FindCondition(591078), laPresent[3].ProcessOutline, laPresent[3].DetachSolution) }, qrpGenMerge, new ProcessTable(laPresent[3]));
        }

        // Closes the unbound load opened at the top of the method, after the last node is
        // appended.
        messageMap.EndUnboundLoad();

        // Returns the OptionsCollection built from SaveClient at the start, not any of the
        // per-entry ones built in the loop.
        return goAttach;
      }
    }
}
