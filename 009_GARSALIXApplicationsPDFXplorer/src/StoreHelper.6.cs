/*
 * Fills the messageMap tree list with a description of a ClientQueue. The tree gets a root summary
 * row with six DisableQueue values and one child per value, an optional AttachControl row, and a
 * details branch whose rows depend on the runtime type of DisposeOptions. Every label and format
 * string is fetched by number from DeploymentProvider.FindCondition. All rows are appended between
 * BeginUnboundLoad and EndUnboundLoad, so the tree list takes them as one batch. For each
 * referenced entry, the value from DisableQueue.NavigateOptions and the result of
 * wrapperSet.CopyMethod on it are shown side by side and share one ProcessTable as node tag.
 */
using System.Globalization;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer {
    public partial class StoreHelper : XtraUserControl {
        /// <summary>
        /// Adds nodes to messageMap and never removes any, so calling it twice appends a second set
        /// of rows. The returned OptionsCollection is freshly constructed and does not depend on
        /// source or on the nodes added.
        /// </summary>
        private OptionsCollection ReplaceWindow(ClientQueue source) {
            // Starts a DevExpress unbound-load batch, which holds back tree updates until
            // EndUnboundLoad at the end of the method. Every AppendNode below must run inside this
            // pair.
            messageMap.BeginUnboundLoad();

            string summaryFormat = DeploymentProvider.FindCondition(590480);
            // The six values go to string.Format as positional arguments 0 to 5 in this order.
            // Reordering the array changes which value fills which slot of the summary format.
            object[] summaryValues = new object[] {
                source.DisableQueue.GenerateLine,
                source.DisableQueue.ReplaceFunction,
                source.DisableQueue.ResolveControl,
                source.DisableQueue.AddPage,
                source.DisableQueue.DisableVector,
                source.DisableQueue.FindStore
            };
            string summary = string.Format(summaryFormat, summaryValues);

            // With a null parent, AppendNode places the node at the top level. The first column
            // gets a label and the second gets the formatted summary; the node tag is null.
            TreeListNode rootNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590640), summary }, (TreeListNode)null, null);
            // Each of the six children formats one DisableQueue value with the same format string
            // and follows the order of summaryValues, so a child matches the summary slot with the
            // same index.
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(346120), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.GenerateLine) }, rootNode, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(346123), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.ReplaceFunction) }, rootNode, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345369), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.ResolveControl) }, rootNode, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(344181), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.AddPage) }, rootNode, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(346126), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.DisableVector) }, rootNode, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(31440), string.Format(DeploymentProvider.FindCondition(344289), source.DisableQueue.FindStore) }, rootNode, null);

            // Only an exact empty string suppresses this top-level row. A null AttachControl is
            // not equal to "" and would still produce a row with a null value.
            if (source.LoadGroup.AttachControl != "") {
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590647), source.LoadGroup.AttachControl }, (TreeListNode)null, DeploymentProvider.FindCondition(590694));
            }

            // Parent for every type-specific row below. Its second column uses the same
            // FindCondition(435501) text that the group nodes further down use.
            TreeListNode detailsNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591587), DeploymentProvider.FindCondition(435501) }, (TreeListNode)null, null);
            messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591154), source.BatchBuild }, detailsNode, DeploymentProvider.FindCondition(342537));

            // The type tests run in this order and the first match wins. A type that passed more
            // than one test would be shown by the earliest branch, and any other type falls to the
            // final else.
            if ((object)source.DisposeOptions is ToolbarEditor) {
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(2519), DeploymentProvider.FindCondition(409414) }, detailsNode, null);
            } else if ((object)source.DisposeOptions is ConditionType) {
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(2519), DeploymentProvider.FindCondition(591602) }, detailsNode, null);
                // The `is` test above guarantees this `as` cast is not null.
                ConditionType conditionOptions = (object)source.DisposeOptions as ConditionType;

                // Each element is formatted with the same format string under InvariantCulture, so
                // decimal separators do not follow the user's locale. For example, an array of two
                // doubles yields two formatted pieces joined in array order. A null QuoteServer
                // array leaves the builder empty, and the row is still added with an empty value.
                if (conditionOptions.DisableVector != null) {
                    double[] values = conditionOptions.DisableVector.QuoteServer;
                    StringBuilder builder = new StringBuilder();
                    if (values != null) {
                        for (int i = 0; i < values.Length; i++) {
                            builder.AppendFormat(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), values[i]);
                        }
                    }
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591613), builder.ToString() }, detailsNode, null);
                }

                if (conditionOptions.FindStore != null) {
                    double[] values = conditionOptions.FindStore.QuoteServer;
                    StringBuilder builder = new StringBuilder();
                    if (values != null) {
                        for (int i = 0; i < values.Length; i++) {
                            builder.AppendFormat(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), values[i]);
                        }
                    }
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591636), builder.ToString() }, detailsNode, null);
                }

                // The referenced entry is resolved through DisableQueue, then passed to
                // wrapperSet.CopyMethod. One ProcessTable built from the CopyMethod result is the
                // tag of both entry nodes and all four of their children, so the rows share a
                // single instance. The group node itself is untagged.
                if (conditionOptions.ReplaceFunction != null) {
                    EditorAttribute original = source.DisableQueue.NavigateOptions(conditionOptions.ReplaceFunction);
                    EditorAttribute copy = this.wrapperSet.CopyMethod(original);
                    ProcessTable table = new ProcessTable(copy);
                    TreeListNode groupNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591655), DeploymentProvider.FindCondition(435501) }, detailsNode, null);

                    // Entry rows show ProcessOutline and DetachSolution together through format
                    // 591678, and the two child rows then show each of those values on its own
                    // through format 344289.
                    TreeListNode entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590430), string.Format(DeploymentProvider.FindCondition(591678), original.ProcessOutline, original.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), original.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), original.DetachSolution) }, entryNode, table);

                    // Reuses entryNode for the CopyMethod result. Only the row label differs from
                    // the NavigateOptions row, so the same fields can be compared line by line.
                    entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590465), string.Format(DeploymentProvider.FindCondition(591678), copy.ProcessOutline, copy.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), copy.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), copy.DetachSolution) }, entryNode, table);
                }

                // Same layout as the ReplaceFunction group above, under a different group label.
                if (conditionOptions.ResolveControl != null) {
                    EditorAttribute original = source.DisableQueue.NavigateOptions(conditionOptions.ResolveControl);
                    EditorAttribute copy = this.wrapperSet.CopyMethod(original);
                    ProcessTable table = new ProcessTable(copy);
                    TreeListNode groupNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591731), DeploymentProvider.FindCondition(435501) }, detailsNode, null);

                    TreeListNode entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590430), string.Format(DeploymentProvider.FindCondition(591678), original.ProcessOutline, original.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), original.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), original.DetachSolution) }, entryNode, table);

                    entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590465), string.Format(DeploymentProvider.FindCondition(591678), copy.ProcessOutline, copy.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), copy.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), copy.DetachSolution) }, entryNode, table);
                }
            } else if ((object)source.DisposeOptions is DirectoryFactory) {
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(2519), DeploymentProvider.FindCondition(591750) }, detailsNode, null);
                DirectoryFactory directoryOptions = (object)source.DisposeOptions as DirectoryFactory;

                if (directoryOptions.DisableVector != null) {
                    double[] values = directoryOptions.DisableVector.QuoteServer;
                    StringBuilder builder = new StringBuilder();
                    if (values != null) {
                        for (int i = 0; i < values.Length; i++) {
                            builder.AppendFormat(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), values[i]);
                        }
                    }
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591613), builder.ToString() }, detailsNode, null);
                }

                if (directoryOptions.FindStore != null) {
                    double[] values = directoryOptions.FindStore.QuoteServer;
                    StringBuilder builder = new StringBuilder();
                    if (values != null) {
                        for (int i = 0; i < values.Length; i++) {
                            builder.AppendFormat(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(345339), values[i]);
                        }
                    }
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591636), builder.ToString() }, detailsNode, null);
                }

                // Besides the group, this branch adds a BuildLine row directly under detailsNode.
                // That row appears only when ResolveToolbar is non-null.
                if (directoryOptions.ResolveToolbar != null) {
                    EditorAttribute original = source.DisableQueue.NavigateOptions(directoryOptions.ResolveToolbar);
                    EditorAttribute copy = this.wrapperSet.CopyMethod(original);
                    ProcessTable table = new ProcessTable(copy);
                    TreeListNode groupNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591763), DeploymentProvider.FindCondition(435501) }, detailsNode, null);

                    TreeListNode entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590430), string.Format(DeploymentProvider.FindCondition(591678), original.ProcessOutline, original.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), original.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), original.DetachSolution) }, entryNode, table);

                    entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590465), string.Format(DeploymentProvider.FindCondition(591678), copy.ProcessOutline, copy.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), copy.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), copy.DetachSolution) }, entryNode, table);

                    // Appended after the group, so it sits below the group among detailsNode's
                    // children rather than inside the group.
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591802), string.Format(DeploymentProvider.FindCondition(344289), directoryOptions.BuildLine) }, detailsNode, null);
                }

                // Mirrors the ResolveToolbar block. The extra OrderClient row is likewise tied to
                // LoadDrive being non-null.
                if (directoryOptions.LoadDrive != null) {
                    EditorAttribute original = source.DisableQueue.NavigateOptions(directoryOptions.LoadDrive);
                    EditorAttribute copy = this.wrapperSet.CopyMethod(original);
                    ProcessTable table = new ProcessTable(copy);
                    TreeListNode groupNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591841), DeploymentProvider.FindCondition(435501) }, detailsNode, null);

                    TreeListNode entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590430), string.Format(DeploymentProvider.FindCondition(591678), original.ProcessOutline, original.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), original.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), original.DetachSolution) }, entryNode, table);

                    entryNode = messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(590465), string.Format(DeploymentProvider.FindCondition(591678), copy.ProcessOutline, copy.DetachSolution) }, groupNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(1311), string.Format(DeploymentProvider.FindCondition(344289), copy.ProcessOutline) }, entryNode, table);
                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(345987), string.Format(DeploymentProvider.FindCondition(344289), copy.DetachSolution) }, entryNode, table);

                    messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(591876), string.Format(DeploymentProvider.FindCondition(344289), directoryOptions.OrderClient) }, detailsNode, null);
                }
            } else {
                // Fallback for any other DisposeOptions type: only the type row is written, with
                // no further details.
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(2519), DeploymentProvider.FindCondition(591911) }, detailsNode, null);
            }

            // Reached after every type branch, so this row comes last under detailsNode whatever
            // the type. DisposeOptions is dereferenced here without its own null test.
            if (source.DisposeOptions.FormatConfig != null) {
                // By default the row shows the ToString text of RebuildMethod and has no tag.
                string methodText = source.DisposeOptions.FormatConfig.RebuildMethod.ToString();
                string methodTag = null;
                int rebuildMethod = (int)source.DisposeOptions.FormatConfig.RebuildMethod;
                bool useName;
                // If rebuildMethod equals either of the first two returned values, useName is
                // whether the fifth value is non-zero. Otherwise the equality test against the
                // third value is turned into 1 or 0 and compared with the fourth. When the fourth
                // is 1, the name is used exactly when rebuildMethod equals the third; when it is
                // 0, the name is used exactly when it does not.
                if (rebuildMethod != FileStream.ProcessOutline(2436708) && rebuildMethod != FileStream.ProcessOutline(2436712))
                    useName = (rebuildMethod == FileStream.ProcessOutline(2436716) ? 1 : 0) == FileStream.ProcessOutline(2436720);
                else
                    useName = FileStream.ProcessOutline(2436724) != 0;
                // When chosen, EditDockingPane replaces the RebuildMethod text, and the row gets a
                // non-null tag.
                if (useName) {
                    methodTag = DeploymentProvider.FindCondition(3031);
                    methodText = source.DisposeOptions.FormatConfig.EditDockingPane;
                }
                messageMap.AppendNode(new object[] { DeploymentProvider.FindCondition(410426), methodText }, detailsNode, methodTag);
            }

            // Closes the batch opened at the start of the method, which lets the tree list show
            // all appended rows.
            messageMap.EndUnboundLoad();
            return new OptionsCollection();
        }
    }
}
