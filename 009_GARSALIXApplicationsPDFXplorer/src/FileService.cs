/*
 * Shows items and their details in two DevExpress tree lists inside a user control. The list tree
 * (nextUrl) is filled from an item list or from the two values of a PartitionCollection. The
 * detail tree (rootVariable) is filled by BuildDevice with label/value rows describing one
 * AspectLayout. Assigning DisableOutline reloads or clears the list tree, and PublishReference
 * either reloads it or adds and focuses one node, depending on whether the managerCache toolbar
 * button is pressed. BatchBuildToolbar clears the detail tree, sends the item to the builder for
 * its FindDialog kind, and returns that builder's IconCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using ScriptContext = GARSALIX.Applications.PDFXplorer.StoreStream;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class FileService : DevExpress.XtraEditors.XtraUserControl
    {
        #region Attributes
        /// <summary>
        /// FileLayout that BuildDevice uses to convert every domain entry. Method parameters named
        /// keywordsID hide it, so the code reaches it only as this.keywordsID.
        /// </summary>
        private FileLayout keywordsID;
        /// <summary>
        /// Items behind the list tree as last assigned through DisableOutline; null goes with an
        /// emptied tree.
        /// </summary>
        private IList<ComponentConverter> windowAvailable = null;
        /// <summary>
        /// Host handed in through SortEmulator.
        /// </summary>
        private IContentViewHost firstCategory;
        private DevExpress.XtraBars.BarManager previousLock;
        private DevExpress.XtraBars.Bar uriSet;
        private DevExpress.XtraBars.BarDockControl urlCollection;
        private DevExpress.XtraBars.BarDockControl urlLength;
        private DevExpress.XtraBars.BarDockControl firstPropStore;
        private DevExpress.XtraBars.BarDockControl linePosition;
        /// <summary>
        /// Toggle button whose Down state switches PublishReference between reloading the whole
        /// list tree and adding a single node.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem managerCache;
        private DevExpress.XtraEditors.SplitContainerControl activeWrapper;
        /// <summary>
        /// List tree, filled from DisableOutline or PublishReference.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList nextUrl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn activePropStore;
        /// <summary>
        /// Detail tree; BatchBuildToolbar clears it and BuildDevice fills it with rows, some of
        /// which carry a tag as the third AppendNode argument.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList rootVariable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn versionMap;
        private DevExpress.XtraTreeList.Columns.TreeListColumn pathCollection;
        /// <summary>
        /// Whether this repository item exists is passed to DeleteEditor on each reload of the list
        /// tree.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit reasonList;
        private System.Windows.Forms.Label logCount;
        private DevExpress.Utils.SharedImageCollection nodeInitialized;
        private System.ComponentModel.IContainer lastHandler = null;
        #endregion
        #region Constructor
        public FileService()
        {
            GenerateView();
        }
        #endregion
        #region Properties
        internal FileLayout FormatTextFile
        {
            get { return this.keywordsID; }
            set { this.keywordsID = value; }
        }
        internal IList<ComponentConverter> DisableOutline
        {
            get { return this.windowAvailable; }
            set
            {
                // The list is stored before the tree is touched, so the getter matches what was
                // asked for. A null value clears the nodes directly instead of going through
                // DeleteEditor.
                this.windowAvailable = value;
                if (this.windowAvailable != null)
                {
                    DeleteEditor(this.nextUrl, this.windowAvailable, this.reasonList == null);
                }
                else
                {
                    this.nextUrl.Nodes.Clear();
                }
            }
        }
        #endregion
        #region Methods
        internal void SortEmulator(IContentViewHost keywordsID)
        {
            this.firstCategory = keywordsID;
        }
        internal void PublishReference(PartitionCollection keywordsID)
        {
            // Pressed: the list tree is rebuilt from the items UncheckDevice returns for the two
            // values. Released: the tree is kept, DisableAddin supplies a node under the top-level
            // nodes, and that node gets the focus. Neither path changes windowAvailable, so
            // DisableOutline still returns the last assigned list.
            if (this.managerCache.Down)
            {
                IList<ComponentConverter> listItems = UncheckDevice(keywordsID.SearchFile, keywordsID.RebuildToolbar);
                DeleteEditor(this.nextUrl, listItems, this.reasonList == null);
            }
            else
            {
                TreeListNode nodeNew = DisableAddin(this.nextUrl.Nodes, keywordsID.SearchFile, keywordsID.RebuildToolbar);
                this.nextUrl.FocusedNode = nodeNew;
            }
        }
        /// <summary>
        /// The detail tree is cleared first, so a FindDialog kind with no matching case leaves it
        /// empty and returns null. Each case casts with as, so an item whose runtime type doesn't
        /// match its kind reaches the builder as null.
        /// </summary>
        private IconCollection BatchBuildToolbar(ComponentConverter keywordsID)
        {
            this.rootVariable.Nodes.Clear();
            IconCollection dataDef = null;
            switch (keywordsID.FindDialog)
            {
                case NetworkInvoker.keywordsID: { dataDef = this.BuildDevice(keywordsID as AspectLayout); break; }
                case NetworkInvoker.windowAvailable: { dataDef = this.UncheckTextFile(keywordsID as PageTextToken); break; }
                case NetworkInvoker.firstCategory: { dataDef = this.AllocateNode(keywordsID as ActionSet); break; }
                case NetworkInvoker.lastHandler: { dataDef = this.EnableWindow(keywordsID as AddinFactory); break; }
                case NetworkInvoker.previousLock: { dataDef = this.SearchLine(keywordsID as FileContext); break; }
            }
            return dataDef;
        }
        private IconCollection BuildDevice(AspectLayout keywordsID)
        {
            // Unbound load brackets every AppendNode below so the tree refreshes once at
            // EndUnboundLoad, which is the last tree call before returning.
            this.rootVariable.BeginUnboundLoad();
            // dataDef is shown under the Modules row and is also the method's result; nameDef
            // supplies the four values of the field-name row.
            IconCollection dataDef = IncreaseForm(keywordsID);
            DomainDesigner nameDef = NavigateAssembly(dataDef);
            // Each row is an array of label then value, and a null parent makes a top-level row.
            // Parent rows repeat their children's values joined by ", ": values A, B, C and D give
            // "A, B, C, D" on the parent, while each child shows one of them in single quotes.
            TreeListNode rootNode = this.rootVariable.AppendNode(new object[] { "Spécifications", "COLONNES" }, null);
            TreeListNode fieldNode = this.rootVariable.AppendNode(new object[] { "Nom de champs", String.Format("{0}, {1}, {2}, {3}", nameDef.SearchFile, nameDef.RebuildToolbar, nameDef.ToggleAssistant, nameDef.BuildFile) }, rootNode);
            TreeListNode tableNode = this.rootVariable.AppendNode(new object[] { "Table", String.Format("'{0}'", nameDef.SearchFile) }, fieldNode);
            TreeListNode dbNode = this.rootVariable.AppendNode(new object[] { "Origine de données", String.Format("'{0}'", nameDef.RebuildToolbar) }, fieldNode);
            TreeListNode ownerNode = this.rootVariable.AppendNode(new object[] { "Propriétaire de données", String.Format("'{0}'", nameDef.ToggleAssistant) }, fieldNode);
            TreeListNode userNode = this.rootVariable.AppendNode(new object[] { "Utilisateur", String.Format("'{0}'", nameDef.BuildFile) }, fieldNode);
            string operatorClause = String.Format("{0}, {1}, {2}, {3}", dataDef.ToggleDialog, dataDef.ToggleAssistant, dataDef.BuildFile, dataDef.DeleteDomain);
            TreeListNode operatorNode = this.rootVariable.AppendNode(new object[] { "Modules", operatorClause }, rootNode);
            TreeListNode inputNode = this.rootVariable.AppendNode(new object[] { "Entrées", String.Format("'{0}'", dataDef.ToggleDialog) }, operatorNode);
            TreeListNode eachNode = this.rootVariable.AppendNode(new object[] { "Listes", String.Format("'{0}'", dataDef.ToggleAssistant) }, operatorNode);
            TreeListNode joinNode = this.rootVariable.AppendNode(new object[] { "Jointures", String.Format("'{0}'", dataDef.BuildFile) }, operatorNode);
            TreeListNode groupNode = this.rootVariable.AppendNode(new object[] { "Regroupements", String.Format("'{0}'", dataDef.DeleteDomain) }, operatorNode);
            // The specification branch starts collapsed.
            rootNode.Expanded = false;
            // Search branch: the six CheckDeployment values A to F are joined on the parent, and
            // each child shows one of them quoted.
            string searchClause = String.Format("{0}, {1}, {2}, {3}, {4}, {5}", keywordsID.CheckDeployment.A, keywordsID.CheckDeployment.B, keywordsID.CheckDeployment.C, keywordsID.CheckDeployment.D, keywordsID.CheckDeployment.E, keywordsID.CheckDeployment.F);
            TreeListNode searchNode = this.rootVariable.AppendNode(new object[] { "Recherche", searchClause }, null);
            TreeListNode searchWhereNode = this.rootVariable.AppendNode(new object[] { "Conditions de recherche", String.Format("'{0}'", keywordsID.CheckDeployment.A) }, searchNode);
            TreeListNode searchColumnNode = this.rootVariable.AppendNode(new object[] { "Champs affichés", String.Format("'{0}'", keywordsID.CheckDeployment.B) }, searchNode);
            TreeListNode searchUpdateNode = this.rootVariable.AppendNode(new object[] { "The労求s削勅優", String.Format("'{0}'", keywordsID.CheckDeployment.C) }, searchNode);
            TreeListNode searchModeNode = this.rootVariable.AppendNode(new object[] { "Mode d'exécution", String.Format("'{0}'", keywordsID.CheckDeployment.D) }, searchNode);
            TreeListNode searchExpressionNode = this.rootVariable.AppendNode(new object[] { "検索表現枚挙", String.Format("'{0}'", keywordsID.CheckDeployment.E) }, searchNode);
            TreeListNode searchExpressionGroupingNode = this.rootVariable.AppendNode(new object[] { "Regroupements", String.Format("'{0}'", keywordsID.CheckDeployment.F) }, searchNode);

            // The ROWID row is added only when ListActivity differs from the empty string; a null
            // ListActivity also passes this test. The row's tag is an empty string.
            if (keywordsID.ChangeResource.ListActivity != "")
            {
                TreeListNode rowidLayoutNode = this.rootVariable.AppendNode(new object[] { "Description ROWID", keywordsID.ChangeResource.ListActivity }, null, "");
            }
            // The GenerateView flag picks which of the two literal values is shown.
            TreeListNode fileLayoutNode = this.rootVariable.AppendNode(new object[] { "Description fichier", keywordsID.GenerateView ? "ENTETE" : "CORPS" }, null);
            // The source branch exists only when LoadConnection is set.
            if (keywordsID.LoadConnection != null)
            {
                TreeListNode sourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Source", "COLONNES" }, null);
                // Type shows the ExitDevice name by default. DatabaseCollection replaces it with
                // the BuildDevice text and tags the row "(x) ". TableName and FileCollection
                // replace it with a fixed literal and leave the tag null. Any other kind keeps the
                // name.
                string typeLayout = keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice.ToString();
                string lengthLayout = null;
                if (keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection || keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice == ScriptContext.TableName || keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice == ScriptContext.FileCollection)
                {
                    if (keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection)
                    {
                        lengthLayout = "(x) ";
                        typeLayout = keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.BuildDevice;
                    }
                    else typeLayout = "TIGNIS";
                }
                TreeListNode typeSourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Type", typeLayout }, sourceLayoutNode, lengthLayout);
                // The tag is reset here so the type row's tag doesn't carry over to the field-list
                // row.
                lengthLayout = null;
                double[] fieldsSourceLayout = keywordsID.LoadConnection.DeleteDomain.UncheckTextFile;
                StringBuilder sbSourceFieldsLayout = new StringBuilder();
                // For DatabaseCollection the field list takes every other number of
                // UncheckTextFile, starting at index 0. Each is written with the invariant culture
                // and followed by ", ", so {3, 8, 2.5, 9} gives "3, 2.5, ". A null array leaves
                // the list empty. Other kinds show the BuildDevice text instead, tagged with the
                // fixed literal.
                if (keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection)
                {
                    if (fieldsSourceLayout != null)
                    {
                        for (int i = 0; i < fieldsSourceLayout.Length; i = i + 2)
                        {
                            sbSourceFieldsLayout.AppendFormat(CultureInfo.InvariantCulture, "{0}, ", fieldsSourceLayout[i]);
                        }
                    }
                }
                else
                {
                    sbSourceFieldsLayout.Append(keywordsID.LoadConnection.DeleteDomain.NavigateAssembly.BuildDevice);
                    lengthLayout = "TIGNIS";
                }
                TreeListNode fieldsSourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Liste de champs", sbSourceFieldsLayout.ToString() }, sourceLayoutNode, lengthLayout);
                TreeListNode nodeSourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Structure", String.Format("'{0}'", keywordsID.LoadConnection.LoadOutline) }, sourceLayoutNode);
                TreeListNode fieldSourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Champ", String.Format("'{0}'", keywordsID.LoadConnection.ToggleBitmap) }, sourceLayoutNode);
                TreeListNode titleSourceLayoutNode = this.rootVariable.AppendNode(new object[] { "Etiquette", String.Format("'{0}'", keywordsID.LoadConnection.IncreaseXmlFile) }, sourceLayoutNode);
                // Of the branches this method creates, only the source branch is left expanded.
                sourceLayoutNode.Expanded = true;
            }
            if (keywordsID.OpenStream != null)
            {
                // The destination branch follows the source logic but reads from
                // OpenStream.SearchFile. It adds a structure row from ToggleMenu, has no field or
                // label rows, and starts collapsed.
                TreeListNode destinationLayoutNode = this.rootVariable.AppendNode(new object[] { "Destination", "COLONNES" }, null);
                TreeListNode nodeDestinationLayoutNode = this.rootVariable.AppendNode(new object[] { "Structure", String.Format("'{0}'", keywordsID.ToggleMenu) }, destinationLayoutNode);
                string typeLayout = keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice.ToString();
                string lengthLayout = null;
                if (keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection || keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice == ScriptContext.TableName || keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice == ScriptContext.FileCollection)
                {
                    if (keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection)
                    {
                        lengthLayout = "(x) ";
                        typeLayout = keywordsID.OpenStream.SearchFile.NavigateAssembly.BuildDevice;
                    }
                    else typeLayout = "TIGNIS";
                }
                TreeListNode typeDestinationLayoutNode = this.rootVariable.AppendNode(new object[] { "Type", typeLayout }, destinationLayoutNode, lengthLayout);
                lengthLayout = null;
                double[] fieldsDestinationLayout = keywordsID.OpenStream.SearchFile.UncheckTextFile;
                StringBuilder sbDestinationFieldsLayout = new StringBuilder();
                if (keywordsID.OpenStream.SearchFile.NavigateAssembly.ExitDevice == ScriptContext.DatabaseCollection)
                {
                    if (fieldsDestinationLayout != null)
                    {
                        for (int i = 0; i < fieldsDestinationLayout.Length; i = i + 2)
                        {
                            sbDestinationFieldsLayout.AppendFormat(CultureInfo.InvariantCulture, "{0}, ", fieldsDestinationLayout[i]);
                        }
                    }
                }
                else
                {
                    sbDestinationFieldsLayout.Append(keywordsID.OpenStream.SearchFile.NavigateAssembly.BuildDevice);
                    lengthLayout = "TIGNIS";
                }
                TreeListNode fieldsDestinationLayoutNode = this.rootVariable.AppendNode(new object[] { "Liste de champs", sbDestinationFieldsLayout.ToString() }, destinationLayoutNode, lengthLayout);
                destinationLayoutNode.Expanded = false;
            }
            TreeListNode domainsLayoutNode = this.rootVariable.AppendNode(new object[] { "Domaines", "COLONNES" }, null);
            // Scratch layout used only to format the converted domains through its ToString.
            AspectLayout windowLayout = new AspectLayout(null);
            List<MemoryDictionary> tabLayout = new List<MemoryDictionary>();
            // Each domain is wrapped in a MemoryDictionary, and each of its entries is replaced by
            // the result of FormatControl on the FileLayout field. That field must therefore be
            // set whenever any domain has entries.
            for (int i = 0; i < keywordsID.UncheckDevice.Count; i++)
            {
                tabLayout.Add(new MemoryDictionary(keywordsID.UncheckDevice[i]));
                if (tabLayout[i].RebuildToolbar != null)
                {
                    for (int j = 0; j < tabLayout[i].RebuildToolbar.Length; j++)
                    {
                        tabLayout[i].RebuildToolbar[j] = this.keywordsID.FormatControl(tabLayout[i].RebuildToolbar[j]);
                    }
                    // For this kind the first two entries become the low and high corners: (10,
                    // 40) and (30, 20) become (10, 20) and (30, 40). Indices 0 and 1 are read, so
                    // such a domain needs at least two entries.
                    if (tabLayout[i].SearchFile == ViewGuard.keywordsID)
                    {
                        PartitionCollection cellObj = new PartitionCollection(Math.Min(tabLayout[i].RebuildToolbar[0].SearchFile, tabLayout[i].RebuildToolbar[1].SearchFile), Math.Min(tabLayout[i].RebuildToolbar[0].RebuildToolbar, tabLayout[i].RebuildToolbar[1].RebuildToolbar));
                        PartitionCollection ptObj = new PartitionCollection(Math.Max(tabLayout[i].RebuildToolbar[0].SearchFile, tabLayout[i].RebuildToolbar[1].SearchFile), Math.Max(tabLayout[i].RebuildToolbar[0].RebuildToolbar, tabLayout[i].RebuildToolbar[1].RebuildToolbar));
                        tabLayout[i].RebuildToolbar[0] = cellObj;
                        tabLayout[i].RebuildToolbar[1] = ptObj;
                    }
                }
            }
            windowLayout.UncheckDevice = new OptionsProvider(tabLayout);
            // Converted view: windowLayout's text goes on the parent, and each converted domain's
            // text goes on a child named by its index, such as "Domaine 0 ()". Each child's tag is
            // a DockingPaneLayout built from keywordsID.UncheckDevice[i].RebuildToolbar, read from
            // the parameter rather than from tabLayout.
            TreeListNode windowNode = this.rootVariable.AppendNode(new object[] { "Nom de champs", windowLayout.ToString() }, domainsLayoutNode);
            for (int i = 0; i < keywordsID.UncheckDevice.Count; i++)
            {
                TreeListNode tabNode = this.rootVariable.AppendNode(new object[] { "Domaine " + i.ToString() + " ()", windowLayout.UncheckDevice[i].ToString() }, windowNode, new DockingPaneLayout(keywordsID.UncheckDevice[i].RebuildToolbar));
            }
            // Second view: the parameter's own ToString on the parent and each of its domains on a
            // child, with the same index names and the same kind of tag as the converted view.
            TreeListNode availableNode = this.rootVariable.AppendNode(new object[] { "Modules", keywordsID.ToString() }, domainsLayoutNode);
            for (int i = 0; i < keywordsID.UncheckDevice.Count; i++)
            {
                TreeListNode lineNode = this.rootVariable.AppendNode(new object[] { "Domaine " + i.ToString() + " ()", keywordsID.UncheckDevice[i].ToString() }, availableNode, new DockingPaneLayout(keywordsID.UncheckDevice[i].RebuildToolbar));
            }
            // The domains branch starts collapsed, and the IconCollection from IncreaseForm is
            // returned once loading ends.
            domainsLayoutNode.Expanded = false;
            this.rootVariable.EndUnboundLoad();
            return dataDef;
        }
        #endregion
    }
}
