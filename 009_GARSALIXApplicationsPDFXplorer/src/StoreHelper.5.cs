/*
 * Fills the messageMap tree list with a breakdown of one ResourceToken and returns the
 * OptionsCollection it derives along the way. All rows are added inside one unbound-load batch as
 * several top-level groups. The first group holds an OptionsCollection and the DiskQueue computed
 * from it. The second shows four EditorAttribute entries both after SelectNode mapping and as they
 * are. The third holds the six DisableQueue values, and a few single rows follow. Every row has
 * two cells: a caption looked up through DeploymentProvider.FindCondition, and a value, usually
 * built from a looked-up format string, with parent rows combining the values their children show
 * one by one.
 */
using System.Windows.Forms;


using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class StoreHelper : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Appends rows without clearing the tree first, so each call adds another copy of every
        /// group; the OptionsCollection from InsertGroup is what the caller gets back.
        /// </summary>
        private OptionsCollection AttachWindow(ResourceToken wrapperSet)
        {
            // Every AppendNode below runs inside this batch, so the tree does not update per row;
            // EndUnboundLoad closes it just before the return.
            this.messageMap.BeginUnboundLoad();
            // InsertGroup reads the same DisconnectBitmap array that the property section uses
            // further down; its result feeds both CheckMenuItem and the second branch of this
            // group.
            OptionsCollection loadContext = this.InsertGroup(wrapperSet.DisconnectBitmap);
            // The DiskQueue is derived from loadContext, so this call has to follow InsertGroup;
            // its four values fill the first branch.
            DiskQueue minimized = this.CheckMenuItem(loadContext);
            // A null parent makes this a top-level row; the children below hang off the returned
            // node, which is collapsed once they all exist.
            TreeListNode onTreeListNode20 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(24749),
                DeploymentProvider.FindCondition(435501)
            }, null, null);
            // Summary row that combines the four DiskQueue values through one four-argument
            // format; the next four rows show those values one at a time, in the same order,
            // through the shared one-value format 344289.
            TreeListNode onTreeListNode30 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590430),
                string.Format(DeploymentProvider.FindCondition(590323), minimized.ProcessOutline, minimized.DetachSolution, minimized.AllocateMenu, minimized.GenerateLine)
            }, onTreeListNode20, null);
            TreeListNode onTreeListNode40 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590437),
                string.Format(DeploymentProvider.FindCondition(344289), minimized.ProcessOutline)
            }, onTreeListNode30, null);
            TreeListNode onTreeListNode50 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590444),
                string.Format(DeploymentProvider.FindCondition(344289), minimized.DetachSolution)
            }, onTreeListNode30, null);
            TreeListNode onTreeListNode60 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590451),
                string.Format(DeploymentProvider.FindCondition(344289), minimized.AllocateMenu)
            }, onTreeListNode30, null);
            TreeListNode onTreeListNode70 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590458),
                string.Format(DeploymentProvider.FindCondition(344289), minimized.GenerateLine)
            }, onTreeListNode30, null);
            // Second branch under the same root, built the same way from loadContext: a four-value
            // summary followed by one child per value.
            TreeListNode onTreeListNode80 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590465),
                string.Format(DeploymentProvider.FindCondition(590323), loadContext.AllocateStub, loadContext.AllocateMenu, loadContext.GenerateLine, loadContext.ReplaceFunction)
            }, onTreeListNode20, null);
            TreeListNode onTreeListNode90 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(560018),
                string.Format(DeploymentProvider.FindCondition(344289), loadContext.AllocateStub)
            }, onTreeListNode80, null);
            TreeListNode onTreeListNode100 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(560027),
                string.Format(DeploymentProvider.FindCondition(344289), loadContext.AllocateMenu)
            }, onTreeListNode80, null);
            // Caption keys 14901 and 14912 are reused for the standalone InsertGroup and
            // IncreaseStub rows near the end.
            TreeListNode onTreeListNode110 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(14901),
                string.Format(DeploymentProvider.FindCondition(344289), loadContext.GenerateLine)
            }, onTreeListNode80, null);
            TreeListNode onTreeListNode120 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(14912),
                string.Format(DeploymentProvider.FindCondition(344289), loadContext.ReplaceFunction)
            }, onTreeListNode80, null);
            // Collapsing the root hides both branches until the user opens it; the later groups
            // are still appended as separate roots.
            onTreeListNode20.Expanded = false;
            
            //Properties
            EditorAttribute[] dimDet = wrapperSet.DisconnectBitmap;
            // Indexes 0 to 3 are read directly, so DisconnectBitmap must hold at least four
            // entries, or an IndexOutOfRangeException is thrown partway through the batch. Each
            // entry goes through SelectNode on the control's own wrapperSet field, which is a
            // different object from the parameter of the same name.
            EditorAttribute dimDET_Gen = this.wrapperSet.SelectNode(dimDet[0]);
            EditorAttribute dimDET_Gen_SpaceDet = this.wrapperSet.SelectNode(dimDet[1]);
            EditorAttribute dimDET_Sec = this.wrapperSet.SelectNode(dimDet[2]);
            EditorAttribute dimDET_Sec_Pair = this.wrapperSet.SelectNode(dimDet[3]);

            // Second top-level group: its first branch shows the SelectNode results and its second
            // shows the raw array entries, using identical captions and formats.
            TreeListNode onTreeListNode125 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590835),
                DeploymentProvider.FindCondition(435501)
            }, null, null);
            // The eight-argument format takes ProcessOutline and DetachSolution of each mapped
            // entry in pairs, entry 0 first. This row is tagged with a ProcessTable over the whole
            // array. Each child below gets a ProcessTable over the raw entry at its own index,
            // even though the values it displays come from the mapped entry.
            TreeListNode onTreeListNode130 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590430),
                string.Format(DeploymentProvider.FindCondition(590850), dimDET_Gen.ProcessOutline, dimDET_Gen.DetachSolution, dimDET_Gen_SpaceDet.ProcessOutline, dimDET_Gen_SpaceDet.DetachSolution, dimDET_Sec.ProcessOutline, dimDET_Sec.DetachSolution, dimDET_Sec_Pair.ProcessOutline, dimDET_Sec_Pair.DetachSolution)
            }, onTreeListNode125, new ProcessTable(dimDet));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(581811),
                string.Format(DeploymentProvider.FindCondition(591078), dimDET_Gen.ProcessOutline, dimDET_Gen.DetachSolution)
            },  onTreeListNode130, new ProcessTable(dimDet[0]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591133),
                string.Format(DeploymentProvider.FindCondition(591078), dimDET_Gen_SpaceDet.ProcessOutline, dimDET_Gen_SpaceDet.DetachSolution)
            },  onTreeListNode130, new ProcessTable(dimDet[1]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591140),
                string.Format(DeploymentProvider.FindCondition(591078), dimDET_Sec.ProcessOutline, dimDET_Sec.DetachSolution)
            },  onTreeListNode130, new ProcessTable(dimDet[2]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591147),
                string.Format(DeploymentProvider.FindCondition(591078), dimDET_Sec_Pair.ProcessOutline, dimDET_Sec_Pair.DetachSolution)
            },  onTreeListNode130, new ProcessTable(dimDet[3]));

            // Same layout as the branch above, but every value is read from dimDet directly
            // instead of from the SelectNode results; the tags are identical to those of the
            // mapped branch.
            TreeListNode onTreeListNode140 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590465),
                string.Format(DeploymentProvider.FindCondition(590850), dimDet[0].ProcessOutline, dimDet[0].DetachSolution, dimDet[1].ProcessOutline, dimDet[1].DetachSolution, dimDet[2].ProcessOutline, dimDet[2].DetachSolution, dimDet[3].ProcessOutline, dimDet[3].DetachSolution)
            }, onTreeListNode125, new ProcessTable(dimDet));
            // These children share caption keys 581811, 591133, 591140 and 591147 with the mapped
            // branch, so row n here lines up with row n there.
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(581811),
                string.Format(DeploymentProvider.FindCondition(591078), dimDet[0].ProcessOutline, dimDet[0].DetachSolution)
            }, onTreeListNode140, new ProcessTable(dimDet[0]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591133),
                string.Format(DeploymentProvider.FindCondition(591078), dimDet[1].ProcessOutline, dimDet[1].DetachSolution)
            }, onTreeListNode140, new ProcessTable(dimDet[1]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591140),
                string.Format(DeploymentProvider.FindCondition(591078), dimDet[2].ProcessOutline, dimDet[2].DetachSolution)
            }, onTreeListNode140, new ProcessTable(dimDet[2]));
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591147),
                string.Format(DeploymentProvider.FindCondition(591078), dimDet[3].ProcessOutline, dimDet[3].DetachSolution)
            }, onTreeListNode140, new ProcessTable(dimDet[3]));
            // Collapsed like the first group, after all of its children are in place.
            onTreeListNode125.Expanded = false;

            // Third root, made of a six-value summary of DisableQueue followed by one child per
            // value in the same order; unlike the two earlier roots, Expanded is not set here.
            TreeListNode onTreeListNode190 = this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(590640),
                string.Format(DeploymentProvider.FindCondition(590480), wrapperSet.DisableQueue.GenerateLine, wrapperSet.DisableQueue.ReplaceFunction, wrapperSet.DisableQueue.ResolveControl, wrapperSet.DisableQueue.AddPage, wrapperSet.DisableQueue.DisableVector, wrapperSet.DisableQueue.FindStore)
            }, null, null);
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(346120),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.GenerateLine)
            }, onTreeListNode190, null);
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(346123),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.ReplaceFunction)
            }, onTreeListNode190, null);

            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(345369),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.ResolveControl)
            }, onTreeListNode190, null);

            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(344181),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.AddPage)
            }, onTreeListNode190, null);

            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(346126),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.DisableVector)
            }, onTreeListNode190, null);

            // FindStore is the last of the six children and also the last argument of the summary
            // format above.
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(31440),
                string.Format(DeploymentProvider.FindCondition(344289), wrapperSet.DisableQueue.FindStore)
            }, onTreeListNode190, null);

            //Selections
            if (wrapperSet.LoadGroup.AttachControl != "")
                this.messageMap.AppendNode(new object[]
                {
                    DeploymentProvider.FindCondition(590647),
                    wrapperSet.LoadGroup.AttachControl
                }, null, DeploymentProvider.FindCondition(590694));
            // Always appended, unlike the row before it, which is skipped when AttachControl
            // equals the empty string. ReplaceWindow goes into the cell unformatted, and the row
            // is tagged with a looked-up string instead of a ProcessTable.
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(591154),
                wrapperSet.ReplaceWindow
            }, null, DeploymentProvider.FindCondition(342499));
            
            // Standalone root rows for InsertGroup and IncreaseStub, each built through the
            // one-value format 591472 and carrying no tag.
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(14901),
                string.Format(DeploymentProvider.FindCondition(591472), wrapperSet.InsertGroup)
            }, null, null);
            this.messageMap.AppendNode(new object[]
            {
                DeploymentProvider.FindCondition(14912),
                string.Format(DeploymentProvider.FindCondition(591472), wrapperSet.IncreaseStub)
            }, null, null);

            // Closes the batch opened at the top, so the tree takes in all the groups in one
            // update.
            this.messageMap.EndUnboundLoad();
            // Returns the InsertGroup result, not the DiskQueue derived from it; the tree keeps
            // only the displayed strings and the tags.
            return loadContext;
        }
    }
}
