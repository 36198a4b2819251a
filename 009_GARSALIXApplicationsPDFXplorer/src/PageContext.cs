/*
 * Runs a dialog for choosing an object from a lazily built tree of PDF objects and, in one mode,
 * for naming it. The constructor creates the controls through SortOutline. PrintNode then sets the
 * caption, the mode character and the name field, and BatchBuild seeds the tree with a root tagged
 * by a DatabaseQueue. Each BeforeExpand goes through DisposeOptions, which either adds the root's
 * fixed entries or calls UnregisterLine; its ReplaceGroup and ReducePath calls add one labelled
 * node per entry. Focus changes record the picked PdfDictionary in valuesCount, managerID checks
 * the name, and ToggleMenu returns both afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Implements EmulatorContext on top of a DevExpress form; the mode in colorInitialized and the
	/// pick in valuesCount carry state from the setup calls and tree events to ToggleMenu.
	/// </summary>
	public class PageContext : XtraForm, EmulatorContext
	{
		/// <summary>
		/// Mode character stored by PrintNode; it decides whether the name field is read-only or
		/// prefilled and whether ToggleMenu creates a name entry.
		/// </summary>
		private char colorInitialized;

		/// <summary>
		/// Written by UpdateTextFile on each focus change to a node with a ConfigSettings tag; it
		/// stays null until such a node is focused.
		/// </summary>
		private PdfDictionary valuesCount;

		/// <summary>
		/// Prompt label whose text PrintNode replaces with its second argument.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl currentCategory;

		private DevExpress.XtraEditors.LabelControl containerHandle;

		private DevExpress.XtraEditors.LabelControl outputInitialized;

		/// <summary>
		/// Name entry; OpenPartition keeps the form open while it is blank, and ToggleMenu appends
		/// its text to a fixed prefix.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit rootName;

		/// <summary>
		/// Button wired to OpenPartition in SortOutline; UpdateTextFile enables or disables it for
		/// each focused node.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton managerID;

		/// <summary>
		/// Second button with no click handler; it closes the form through the DialogResult set on
		/// it in SortOutline.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton propStoreCount;

		/// <summary>
		/// Image combo that PrintNode fills with one fixed item and SortOutline makes read-only.
		/// </summary>
		private DevExpress.XtraEditors.ImageComboBoxEdit syncObjectEnabled;

		/// <summary>
		/// Object tree; its BeforeExpand, AfterExpand and FocusedNodeChanged events drive loading,
		/// column sizing and the pick.
		/// </summary>
		private TreeList queryHeader;

		/// <summary>
		/// Caption column; UnregisterLine reads its display text to build indexed captions.
		/// </summary>
		private TreeListColumn propStoreAvailable;

		private string wrapperSet = null;

		private IContainer idInstance = null;

		/// <summary>
		/// Only builds the controls; the tree stays empty and the mode unset until PrintNode and
		/// BatchBuild run.
		/// </summary>
		public PageContext()
		{
			SortOutline();
		}

		/// <summary>
		/// Parameter names shadow the fields here: wrapperSet is the window caption,
		/// colorInitialized the prompt text, childCaption the mode and idInstance the image source.
		/// </summary>
		internal void PrintNode(string wrapperSet, string colorInitialized, char childCaption, DevExpress.Utils.SharedImageCollection idInstance)
		{
			Text = wrapperSet;
			// The this qualifier is required, because the bare name colorInitialized refers to the
			// string parameter, not the char field.
			this.colorInitialized = childCaption;
			// This is the string parameter, not the mode field just assigned.
			currentCategory.Text = colorInitialized;
			// Read-only and prefill are tested against two separate fixed values, so they are not
			// tied to each other.
			rootName.ReadOnly = childCaption == FileStream.ProcessOutline(2441568);
			if (childCaption == FileStream.ProcessOutline(2441572))
			{
				rootName.Text = DeploymentProvider.FindCondition(599694);
			}
			// The single item added next refers to an image in this caller-supplied collection by
			// a fixed index.
			syncObjectEnabled.Properties.SmallImages = idInstance;
			int itemIndex = syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(600388), DeploymentProvider.FindCondition(581101), FileStream.ProcessOutline(2441576));
			syncObjectEnabled.SelectedIndex = FileStream.ProcessOutline(2441580);
		}

		/// <summary>
		/// Clears the tree and adds one root that carries wrapperSet as its tag and
		/// colorInitialized as its caption, flagged as having children so it can be expanded before
		/// any child exists. Expanding it fills the fixed entries through DisposeOptions, and the
		/// loop then expands each of those, which fills them through UnregisterLine.
		/// </summary>
		internal void BatchBuild(DatabaseQueue wrapperSet, string colorInitialized, DevExpress.Utils.SharedImageCollection childCaption)
		{
			// State image indexes set here and in ReducePath and DisposeOptions refer to this
			// collection.
			queryHeader.StateImageList = childCaption;
			// Clearing matters on reuse, since DisposeOptions skips any node that already has
			// children.
			queryHeader.Nodes.Clear();
			TreeList tree = queryHeader;
			object[] values = new object[FileStream.ProcessOutline(2441584)];
			values[FileStream.ProcessOutline(2441588)] = colorInitialized;
			// The DatabaseQueue tag on the root is what sends the first expansion down the
			// fixed-entries branch in DisposeOptions.
			TreeListNode root = tree.AppendNode(values, null, wrapperSet);
			root.StateImageIndex = FileStream.ProcessOutline(2441592);
			root.HasChildren = FileStream.ProcessOutline(2441596) != 0;
			root.Expand(FileStream.ProcessOutline(2441600) != 0);
			// root.Nodes.Count is re-read on each pass but does not grow, because expanding a
			// child appends grandchildren under that child rather than under the root.
			for (int index = FileStream.ProcessOutline(2441604); index < root.Nodes.Count; index += FileStream.ProcessOutline(2441612))
			{
				root.Nodes[index].Expand(FileStream.ProcessOutline(2441608) != 0);
			}
		}

		/// <summary>
		/// Click handler of managerID. A blank or whitespace-only name shows a message box and
		/// leaves the form open; otherwise a fixed DialogResult closes it, after which ToggleMenu
		/// can read the choice.
		/// </summary>
		private void OpenPartition(object wrapperSet, EventArgs colorInitialized)
		{
			if (rootName.Text.Trim() == "")
			{
				DialogResult result = XtraMessageBox.Show(DeploymentProvider.FindCondition(599699), DeploymentProvider.FindCondition(586000), (MessageBoxButtons)FileStream.ProcessOutline(2441616));
			}
			else
			{
				base.DialogResult = (DialogResult)FileStream.ProcessOutline(2441620);
			}
		}

		/// <summary>
		/// Builds the result pair. The name entry is created only when colorInitialized equals a
		/// fixed mode; otherwise that slot stays null. The second slot holds the last focused
		/// PdfDictionary, which may be null.
		/// </summary>
		public PdfObject[] ToggleMenu()
		{
			// Array length and slot positions are fixed values, so callers must index by the same
			// positions and check the name slot for null.
			PdfObject[] result = new PdfObject[FileStream.ProcessOutline(2441624)];
			if (colorInitialized == FileStream.ProcessOutline(2441628))
			{
				// The raw rootName text is used untrimmed, although OpenPartition tested the
				// trimmed text.
				result[FileStream.ProcessOutline(2441632)] = new GroupEditor(DeploymentProvider.FindCondition(2002) + rootName.Text);
			}
			result[FileStream.ProcessOutline(2441636)] = valuesCount;
			return result;
		}

		/// <summary>
		/// BeforeExpand handler that fills a node's children once; a node that already has children
		/// returns at once, so repeated expansions reuse the earlier children instead of
		/// duplicating them.
		/// </summary>
		private void DisposeOptions(object wrapperSet, BeforeExpandEventArgs colorInitialized)
		{
			if (colorInitialized.Node.Nodes.Count > FileStream.ProcessOutline(2441640))
			{
				return;
			}
			// A node whose tag is not a MenuItemLayout, or a MenuItemLayout with no Owner, is checked as a
			// PdfDictionary against a fixed SelectToolbar value and left unexpanded when it matches.
			// A null tag reaches site.Data, so every node built here carries a MenuItemLayout,
			// ClientList or DatabaseQueue tag.
			MenuItemLayout site = colorInitialized.Node.Tag as MenuItemLayout;
			if (site == null ? FileStream.ProcessOutline(2441644) != 0 : site.Owner == null)
			{
				PdfDictionary stack = site.Data as PdfDictionary;
				if (stack.PublishImage == FileStream.ProcessOutline(2441648))
				{
					return;
				}
			}
			// BeginUnboundLoad and EndUnboundLoad bracket every append below so the tree refreshes
			// once per expansion.
			queryHeader.BeginUnboundLoad();
			// The root is the only node tagged with DatabaseQueue (set in BatchBuild). Its
			// children are up to three fixed entries, each added only when its property is
			// non-null. Every other node is filled by UnregisterLine from the object it holds.
			DatabaseQueue options = colorInitialized.Node.Tag as DatabaseQueue;
			if (options != null)
			{
				if (options.DisconnectBitmap != null)
				{
					// The caption formats the object's ProcessActivity and CheckContext with a
					// fixed pattern; the CheckDialog entry uses a different pattern for the same
					// pair of values.
					string text = string.Format(DeploymentProvider.FindCondition(580845), options.DisconnectBitmap.ProcessActivity, options.DisconnectBitmap.CheckContext);
					object[] values = new object[FileStream.ProcessOutline(2441652)];
					values[FileStream.ProcessOutline(2441656)] = text;
					// The MenuItemLayout tag is what UnregisterLine reads when this entry is
					// expanded later.
					TreeListNode node = queryHeader.AppendNode(values, colorInitialized.Node, new MenuItemLayout(null, options.DisconnectBitmap, null));
					node.StateImageIndex = FileStream.ProcessOutline(2441660);
					node.HasChildren = FileStream.ProcessOutline(2441664) != 0;
				}
				if (options.CheckDialog != null)
				{
					string text = string.Format(DeploymentProvider.FindCondition(580876), options.CheckDialog.ProcessActivity, options.CheckDialog.CheckContext);
					object[] values = new object[FileStream.ProcessOutline(2441668)];
					values[FileStream.ProcessOutline(2441672)] = text;
					TreeListNode node = queryHeader.AppendNode(values, colorInitialized.Node, new MenuItemLayout(null, options.CheckDialog, null));
					node.StateImageIndex = FileStream.ProcessOutline(2441676);
					node.HasChildren = FileStream.ProcessOutline(2441680) != 0;
				}
				if (options.ExitDevice != null)
				{
					object[] values = new object[FileStream.ProcessOutline(2441684)];
					// ExitDevice gets a fixed caption instead of a formatted pair.
					values[FileStream.ProcessOutline(2441688)] = DeploymentProvider.FindCondition(418440);
					TreeListNode node = queryHeader.AppendNode(values, colorInitialized.Node, new MenuItemLayout(null, options.ExitDevice, null));
					node.StateImageIndex = FileStream.ProcessOutline(2441692);
					node.HasChildren = FileStream.ProcessOutline(2441696) != 0;
				}
			}
			else
			{
				// Every node not tagged with a DatabaseQueue is filled from the object its tag
				// holds.
				UnregisterLine(colorInitialized.Node);
			}
			queryHeader.EndUnboundLoad();
		}

		/// <summary>
		/// AfterExpand handler: refits the column, since captions of newly added children can be
		/// wider than the current width.
		/// </summary>
		private void RemoveReference(object wrapperSet, DevExpress.XtraTreeList.NodeEventArgs colorInitialized)
		{
			queryHeader.BestFitColumns();
		}

		/// <summary>
		/// Adds one child per entry of the object held in the node's tag. The branch depends on
		/// serializer.Type and on the Kind of the held object: an AspectFactory yields
		/// GeneratePlugin indexed children, and a PdfDictionary yields one child per name in
		/// HideNode.
		/// </summary>
		private void UnregisterLine(TreeListNode wrapperSet)
		{
			// Every tag reaching here must be a ConfigSettings. A tag of any other type makes
			// serializer null and the next line throws.
			ConfigSettings serializer = wrapperSet.Tag as ConfigSettings;
			ReferenceManager store = serializer.Data as ReferenceManager;
			// When the held object is a ReferenceManager, an intermediate node for it is inserted first,
			// and wrapperSet is reassigned so the entries that follow hang under that new node
			// rather than under the one being expanded.
			if (store != null)
			{
				string text = string.Format(DeploymentProvider.FindCondition(580341), store.ProcessActivity, store.CheckContext);
				object[] values = new object[FileStream.ProcessOutline(2441700)];
				values[FileStream.ProcessOutline(2441704)] = text;
				wrapperSet = wrapperSet.TreeList.AppendNode(values, wrapperSet, new MenuItemLayout(null, store, null));
				wrapperSet.HasChildren = FileStream.ProcessOutline(2441708) != 0;
				wrapperSet.StateImageIndex = FileStream.ProcessOutline(2441712);
			}
			// Two Type values are handled; any other value adds no entries beyond the intermediate
			// node, if one was inserted.
			char type = serializer.Type;
			if (type == FileStream.ProcessOutline(2441720))
			{
				MenuItemLayout site = (MenuItemLayout)serializer;
				if ((int)serializer.Data.Kind == FileStream.ProcessOutline(2441724))
				{
					// Under the first Type, indexed captions start from the text of site.Key; for
					// key K and element 2, the caption is K followed by the fixed index pattern
					// applied to 2.
					string key = site.Key.ToString();
					// The Kind test above is what selects this cast, so Data of that Kind has to
					// be an AspectFactory.
					AspectFactory factory = serializer.Data as AspectFactory;
					for (int index = FileStream.ProcessOutline(2441728); index < factory.GeneratePlugin; index += FileStream.ProcessOutline(2441732))
					{
						string caption = key + string.Format(DeploymentProvider.FindCondition(580364), index);
						ReplaceGroup(wrapperSet, caption, new ClientList(factory, factory[index], index));
					}
				}
				else
				{
					PdfDictionary stack = serializer.Data as PdfDictionary;
					string[] names = stack.HideNode;
					foreach (string name in names)
					{
						// Each child holds the parent dictionary, the value under name and
						// AspectSettings.HideOutline(name); its caption starts as the bare name
						// and ReducePath extends it.
						ReplaceGroup(wrapperSet, name, new MenuItemLayout(stack, stack[name], AspectSettings.HideOutline(name)));
					}
				}
			}
			else if (type == FileStream.ProcessOutline(2441716))
			{
				if ((int)serializer.Data.Kind == FileStream.ProcessOutline(2441744))
				{
					// Under the second Type, the prefix comes from the node's current caption
					// instead; after an intermediate node is inserted, wrapperSet points at it, so
					// its ReferenceManager caption is read.
					string prefix = wrapperSet.GetDisplayText(propStoreAvailable);
					int position = prefix.IndexOf(DeploymentProvider.FindCondition(342112));
					// The caption is cut at a fixed offset before the first occurrence of a fixed
					// marker, keeping only the text in front of it.
					prefix = prefix.Substring(FileStream.ProcessOutline(2441748), position - FileStream.ProcessOutline(2441752));
					AspectFactory factory = serializer.Data as AspectFactory;
					for (int index = FileStream.ProcessOutline(2441756); index < factory.GeneratePlugin; index += FileStream.ProcessOutline(2441760))
					{
						string caption = prefix + string.Format(DeploymentProvider.FindCondition(580364), index);
						ReplaceGroup(wrapperSet, caption, new ClientList(factory, factory[index], index));
					}
				}
				else
				{
					PdfDictionary stack = serializer.Data as PdfDictionary;
					string[] names = stack.HideNode;
					foreach (string name in names)
					{
						ReplaceGroup(wrapperSet, name, new MenuItemLayout(stack, stack[name], AspectSettings.HideOutline(name)));
					}
				}
			}
			// Only an inserted intermediate node is expanded here, so its new children show at
			// once; it already has children, so DisposeOptions does not fill it a second time.
			if (store != null)
			{
				wrapperSet.Expanded = FileStream.ProcessOutline(2441772) != 0;
			}
		}

		/// <summary>
		/// Delegates with a fixed default for idInstance.
		/// </summary>
		private void ReplaceGroup(TreeListNode wrapperSet, string colorInitialized, ConfigSettings childCaption)
		{
			ReplaceGroup(wrapperSet, colorInitialized, childCaption, FileStream.ProcessOutline(2441776));
		}

		/// <summary>
		/// Appends one child under wrapperSet with the caption in its column and childCaption as
		/// its tag, then lets ReducePath set the final caption, icon and expander from the held
		/// object's Kind.
		/// </summary>
		private void ReplaceGroup(TreeListNode wrapperSet, string colorInitialized, ConfigSettings childCaption, int idInstance)
		{
			object[] values = new object[FileStream.ProcessOutline(2441780)];
			values[FileStream.ProcessOutline(2441784)] = colorInitialized;
			TreeListNode node = wrapperSet.TreeList.AppendNode(values, wrapperSet, childCaption);
			// Whether SetNodeIndex moves the new node depends on idInstance matching one fixed
			// value, with the sense of the test set by a second fixed value.
			if ((idInstance == FileStream.ProcessOutline(2441788)) == (FileStream.ProcessOutline(2441792) != 0))
			{
				queryHeader.SetNodeIndex(node, idInstance);
			}
			// ReducePath overwrites the caption just stored, so the appended value is only a
			// starting point.
			ReducePath(node, colorInitialized, childCaption);
		}

		/// <summary>
		/// Chooses a caption suffix, state image and HasChildren from the held object's Kind. The
		/// first three cases set HasChildren from their own fixed values, the scalar cases keep the
		/// default and append the value's text, and a Kind with no case keeps the bare caption,
		/// default image and default HasChildren.
		/// </summary>
		private void ReducePath(TreeListNode wrapperSet, string colorInitialized, ConfigSettings childCaption)
		{
			bool hasChildren = FileStream.ProcessOutline(2441796) != 0;
			int imageIndex = FileStream.ProcessOutline(2441800);
			switch (childCaption.Data.Kind)
			{
				case SymbolEditor.BITDLG:
				{
					int count = (childCaption.Data as AspectFactory).GeneratePlugin;
					// For an AspectFactory with GeneratePlugin 5, the caption gets the fixed count
					// pattern filled with 5.
					colorInitialized += string.Format(DeploymentProvider.FindCondition(580375), count);
					hasChildren = FileStream.ProcessOutline(2441808) != 0;
					imageIndex = FileStream.ProcessOutline(2441812);
					break;
				}
				case SymbolEditor.CUSTOMDLG:
				{
					ReferenceManager store = childCaption.Data as ReferenceManager;
					// The ReferenceManager's ProcessActivity and CheckContext are formatted into
					// the caption, as for the intermediate node in UnregisterLine.
					colorInitialized += string.Format(DeploymentProvider.FindCondition(580388), store.ProcessActivity, store.CheckContext);
					hasChildren = FileStream.ProcessOutline(2441816) != 0;
					imageIndex = FileStream.ProcessOutline(2441820);
					break;
				}
				case SymbolEditor.MAINSETTING:
					colorInitialized += DeploymentProvider.FindCondition(580409);
					hasChildren = FileStream.ProcessOutline(2441824) != 0;
					imageIndex = FileStream.ProcessOutline(2441828);
					break;
				case SymbolEditor.Name:
					// Data is joined through its ToString, so the shown value is whatever text its
					// type produces.
					colorInitialized = colorInitialized + DeploymentProvider.FindCondition(1317) + childCaption.Data;
					imageIndex = FileStream.ProcessOutline(2441832);
					break;
				case SymbolEditor.Boolean:
					colorInitialized = colorInitialized + DeploymentProvider.FindCondition(1317) + childCaption.Data;
					imageIndex = FileStream.ProcessOutline(2441836);
					break;
				case SymbolEditor.Integer:
					colorInitialized = colorInitialized + DeploymentProvider.FindCondition(1317) + childCaption.Data;
					imageIndex = FileStream.ProcessOutline(2441840);
					break;
				case SymbolEditor.NUMBER:
					colorInitialized = colorInitialized + DeploymentProvider.FindCondition(1317) + childCaption.Data;
					imageIndex = FileStream.ProcessOutline(2441844);
					break;
				case SymbolEditor.String:
					{
						// String values are enclosed between two fixed pieces instead of following
						// the separator used for the other scalars.
						colorInitialized = colorInitialized + DeploymentProvider.FindCondition(580422) + childCaption.Data + DeploymentProvider.FindCondition(344609);
						imageIndex = FileStream.ProcessOutline(2441848);
						break;
					}
			}
			// SetValue with a fixed column index replaces the caption ReplaceGroup stored.
			wrapperSet.SetValue(FileStream.ProcessOutline(2441852), colorInitialized);
			wrapperSet.StateImageIndex = imageIndex;
			wrapperSet.HasChildren = hasChildren;
		}

		/// <summary>
		/// Follows the focused node. The accept button is enabled only for nodes whose serializer
		/// has no Owner (or by a fixed rule when there is no serializer), and valuesCount keeps the
		/// last picked value cast to PdfDictionary. A non-PdfDictionary value leaves valuesCount null.
		/// </summary>
		private void UpdateTextFile(object wrapperSet, FocusedNodeChangedEventArgs colorInitialized)
		{
			// When focus leaves all nodes, Node is null and managerID and valuesCount keep their
			// previous state.
			if (colorInitialized.Node != null)
			{
				ConfigSettings serializer = colorInitialized.Node.Tag as ConfigSettings;
				managerID.Enabled = serializer == null ? FileStream.ProcessOutline(2441856) != 0 : serializer.Owner == null;
				// A node whose tag is not a ConfigSettings leaves valuesCount as it was and sets
				// managerID by the fixed fallback instead.
				if (serializer != null)
				{
					valuesCount = serializer.Data as PdfDictionary;
				}
			}
		}

		/// <summary>
		/// Disposes the component container when present, then lets the base form release its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && idInstance != null)
			{
				idInstance.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates each control, sets its layout and options between BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout, and wires the handlers that drive the tree.
		/// </summary>
		private void SortOutline()
		{
			currentCategory = new DevExpress.XtraEditors.LabelControl();
			containerHandle = new DevExpress.XtraEditors.LabelControl();
			outputInitialized = new DevExpress.XtraEditors.LabelControl();
			rootName = new DevExpress.XtraEditors.TextEdit();
			managerID = new DevExpress.XtraEditors.SimpleButton();
			propStoreCount = new DevExpress.XtraEditors.SimpleButton();
			syncObjectEnabled = new DevExpress.XtraEditors.ImageComboBoxEdit();
			queryHeader = new DevExpress.XtraTreeList.TreeList();
			propStoreAvailable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)rootName.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)syncObjectEnabled.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)queryHeader).BeginInit();
			// Layout stays suspended while positions and sizes are assigned, so the form lays out
			// once at the end.
			base.SuspendLayout();
			((System.Windows.Forms.Control)currentCategory).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441864), FileStream.ProcessOutline(2441868));
			((System.Windows.Forms.Control)currentCategory).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2441872));
			((System.Windows.Forms.Control)currentCategory).Name = DeploymentProvider.FindCondition(599819);
			((System.Windows.Forms.Control)currentCategory).Size = new System.Drawing.Size(FileStream.ProcessOutline(2441876), FileStream.ProcessOutline(2441880));
			((System.Windows.Forms.Control)currentCategory).TabIndex = FileStream.ProcessOutline(2441884);
			((System.Windows.Forms.Control)currentCategory).Text = DeploymentProvider.FindCondition(581794);
			((System.Windows.Forms.Control)containerHandle).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441888), FileStream.ProcessOutline(2441892));
			((System.Windows.Forms.Control)containerHandle).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2441896));
			((System.Windows.Forms.Control)containerHandle).Name = DeploymentProvider.FindCondition(589498);
			((System.Windows.Forms.Control)containerHandle).Size = new System.Drawing.Size(FileStream.ProcessOutline(2441900), FileStream.ProcessOutline(2441904));
			((System.Windows.Forms.Control)containerHandle).TabIndex = FileStream.ProcessOutline(2441908);
			((System.Windows.Forms.Control)containerHandle).Text = DeploymentProvider.FindCondition(599844);
			((System.Windows.Forms.Control)outputInitialized).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441912), FileStream.ProcessOutline(2441916));
			((System.Windows.Forms.Control)outputInitialized).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2441920));
			((System.Windows.Forms.Control)outputInitialized).Name = DeploymentProvider.FindCondition(589568);
			((System.Windows.Forms.Control)outputInitialized).Size = new System.Drawing.Size(FileStream.ProcessOutline(2441924), FileStream.ProcessOutline(2441928));
			((System.Windows.Forms.Control)outputInitialized).TabIndex = FileStream.ProcessOutline(2441932);
			((System.Windows.Forms.Control)outputInitialized).Text = DeploymentProvider.FindCondition(600425);
			((System.Windows.Forms.Control)rootName).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441936), FileStream.ProcessOutline(2441940));
			((System.Windows.Forms.Control)rootName).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2441944));
			((System.Windows.Forms.Control)rootName).Name = DeploymentProvider.FindCondition(599868);
			((System.Windows.Forms.Control)rootName).Size = new System.Drawing.Size(FileStream.ProcessOutline(2441948), FileStream.ProcessOutline(2441952));
			((System.Windows.Forms.Control)rootName).TabIndex = FileStream.ProcessOutline(2441956);
			((System.Windows.Forms.Control)managerID).Anchor = (System.Windows.Forms.AnchorStyles)FileStream.ProcessOutline(2441960);
			((System.Windows.Forms.Control)managerID).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441964), FileStream.ProcessOutline(2441968));
			((System.Windows.Forms.Control)managerID).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2441972));
			((System.Windows.Forms.Control)managerID).Name = DeploymentProvider.FindCondition(599883);
			((System.Windows.Forms.Control)managerID).Size = new System.Drawing.Size(FileStream.ProcessOutline(2441976), FileStream.ProcessOutline(2441980));
			((System.Windows.Forms.Control)managerID).TabIndex = FileStream.ProcessOutline(2441984);
			((System.Windows.Forms.Control)managerID).Text = DeploymentProvider.FindCondition(599894);
			((System.Windows.Forms.Control)managerID).Click += new System.EventHandler(OpenPartition);
			((System.Windows.Forms.Control)propStoreCount).Anchor = (System.Windows.Forms.AnchorStyles)FileStream.ProcessOutline(2441988);
			((DevExpress.XtraEditors.BaseButton)propStoreCount).DialogResult = (DialogResult)FileStream.ProcessOutline(2441992);
			((System.Windows.Forms.Control)propStoreCount).Location = new System.Drawing.Point(FileStream.ProcessOutline(2441996), FileStream.ProcessOutline(2442000));
			((System.Windows.Forms.Control)propStoreCount).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2442004));
			((System.Windows.Forms.Control)propStoreCount).Name = DeploymentProvider.FindCondition(599899);
			((System.Windows.Forms.Control)propStoreCount).Size = new System.Drawing.Size(FileStream.ProcessOutline(2442008), FileStream.ProcessOutline(2442012));
			((System.Windows.Forms.Control)propStoreCount).TabIndex = FileStream.ProcessOutline(2442016);
			((System.Windows.Forms.Control)propStoreCount).Text = DeploymentProvider.FindCondition(599918);
			((System.Windows.Forms.Control)syncObjectEnabled).Location = new System.Drawing.Point(FileStream.ProcessOutline(2442020), FileStream.ProcessOutline(2442024));
			((System.Windows.Forms.Control)syncObjectEnabled).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2442028));
			((System.Windows.Forms.Control)syncObjectEnabled).Name = DeploymentProvider.FindCondition(599931);
			// The combo receives one button of a fixed predefined kind.
			DevExpress.XtraEditors.Controls.EditorButtonCollection buttons = ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)syncObjectEnabled.Properties).Buttons;
			DevExpress.XtraEditors.Controls.EditorButton[] buttonArray = new DevExpress.XtraEditors.Controls.EditorButton[FileStream.ProcessOutline(2442032)];
			buttonArray[FileStream.ProcessOutline(2442036)] = new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)FileStream.ProcessOutline(2442040));
			buttons.AddRange(buttonArray);
			((DevExpress.XtraEditors.Repository.RepositoryItem)syncObjectEnabled.Properties).ReadOnly = FileStream.ProcessOutline(2442044) != 0;
			((System.Windows.Forms.Control)syncObjectEnabled).Size = new System.Drawing.Size(FileStream.ProcessOutline(2442048), FileStream.ProcessOutline(2442052));
			((System.Windows.Forms.Control)syncObjectEnabled).TabIndex = FileStream.ProcessOutline(2442056);
			((System.Windows.Forms.Control)queryHeader).Anchor = (System.Windows.Forms.AnchorStyles)FileStream.ProcessOutline(2442060);
			// Focused and selected rows use the system highlight colors; the Use flags below make
			// those appearance values take effect.
			queryHeader.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
			queryHeader.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			queryHeader.Appearance.FocusedRow.Options.UseBackColor = FileStream.ProcessOutline(2442064) != 0;
			queryHeader.Appearance.FocusedRow.Options.UseForeColor = FileStream.ProcessOutline(2442068) != 0;
			queryHeader.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
			queryHeader.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			queryHeader.Appearance.SelectedRow.Options.UseBackColor = FileStream.ProcessOutline(2442072) != 0;
			queryHeader.Appearance.SelectedRow.Options.UseForeColor = FileStream.ProcessOutline(2442076) != 0;
			// propStoreAvailable is the column that holds captions and whose display text
			// UnregisterLine reads.
			DevExpress.XtraTreeList.Columns.TreeListColumnCollection columns = queryHeader.Columns;
			DevExpress.XtraTreeList.Columns.TreeListColumn[] columnArray = new DevExpress.XtraTreeList.Columns.TreeListColumn[FileStream.ProcessOutline(2442080)];
			columnArray[FileStream.ProcessOutline(2442084)] = propStoreAvailable;
			columns.AddRange(columnArray);
			queryHeader.FixedLineWidth = FileStream.ProcessOutline(2442088);
			queryHeader.HorzScrollStep = FileStream.ProcessOutline(2442092);
			((System.Windows.Forms.Control)queryHeader).Location = new System.Drawing.Point(FileStream.ProcessOutline(2442096), FileStream.ProcessOutline(2442100));
			((System.Windows.Forms.Control)queryHeader).Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2442104));
			queryHeader.MinWidth = FileStream.ProcessOutline(2442108);
			((System.Windows.Forms.Control)queryHeader).Name = DeploymentProvider.FindCondition(585202);
			queryHeader.OptionsMenu.ShowExpandCollapseItems = FileStream.ProcessOutline(2442112) != 0;
			queryHeader.OptionsSelection.EnableAppearanceFocusedCell = FileStream.ProcessOutline(2442116) != 0;
			queryHeader.OptionsView.AutoWidth = FileStream.ProcessOutline(2442120) != 0;
			queryHeader.OptionsView.BestFitNodes = (TreeListBestFitNodes)FileStream.ProcessOutline(2442124);
			queryHeader.OptionsView.ShowColumns = FileStream.ProcessOutline(2442128) != 0;
			((System.Windows.Forms.Control)queryHeader).Size = new System.Drawing.Size(FileStream.ProcessOutline(2442132), FileStream.ProcessOutline(2442136));
			((System.Windows.Forms.Control)queryHeader).TabIndex = FileStream.ProcessOutline(2442140);
			queryHeader.TreeLevelWidth = FileStream.ProcessOutline(2442144);
			// These three handlers are how lazy loading, column refitting and tracking the pick
			// are triggered.
			queryHeader.BeforeExpand += new BeforeExpandEventHandler(DisposeOptions);
			queryHeader.AfterExpand += new NodeEventHandler(RemoveReference);
			queryHeader.FocusedNodeChanged += new FocusedNodeChangedEventHandler(UpdateTextFile);
			propStoreAvailable.Caption = DeploymentProvider.FindCondition(585233);
			// FieldName and Name share one fixed string.
			propStoreAvailable.FieldName = DeploymentProvider.FindCondition(585242);
			propStoreAvailable.MinWidth = FileStream.ProcessOutline(2442148);
			propStoreAvailable.Name = DeploymentProvider.FindCondition(585242);
			propStoreAvailable.OptionsColumn.AllowEdit = FileStream.ProcessOutline(2442152) != 0;
			propStoreAvailable.OptionsColumn.AllowMove = FileStream.ProcessOutline(2442156) != 0;
			propStoreAvailable.OptionsColumn.AllowMoveToCustomizationForm = FileStream.ProcessOutline(2442160) != 0;
			propStoreAvailable.OptionsColumn.AllowSort = FileStream.ProcessOutline(2442164) != 0;
			propStoreAvailable.OptionsColumn.ReadOnly = FileStream.ProcessOutline(2442168) != 0;
			propStoreAvailable.OptionsColumn.ShowInCustomizationForm = FileStream.ProcessOutline(2442172) != 0;
			propStoreAvailable.Visible = FileStream.ProcessOutline(2442176) != 0;
			propStoreAvailable.VisibleIndex = FileStream.ProcessOutline(2442180);
			propStoreAvailable.Width = FileStream.ProcessOutline(2442184);
			base.AutoScaleDimensions = new System.Drawing.SizeF(FileStream.AllocateStub(2442188), FileStream.AllocateStub(2442192));
			base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)FileStream.ProcessOutline(2442196);
			base.ClientSize = new System.Drawing.Size(FileStream.ProcessOutline(2442200), FileStream.ProcessOutline(2442204));
			// The order in which controls are added sets their z-order.
			base.Controls.Add(queryHeader);
			base.Controls.Add(syncObjectEnabled);
			base.Controls.Add(propStoreCount);
			base.Controls.Add(managerID);
			base.Controls.Add(rootName);
			base.Controls.Add(outputInitialized);
			base.Controls.Add(containerHandle);
			base.Controls.Add(currentCategory);
			((DevExpress.Utils.ImageOptions)base.IconOptions).Image = global::GARSALIX.Applications.PDFXplorer.FileSite.GARSALIX_Applications_PDFXplorer_64;
			base.Margin = new System.Windows.Forms.Padding(FileStream.ProcessOutline(2442208));
			base.MaximizeBox = FileStream.ProcessOutline(2442212) != 0;
			base.MinimizeBox = FileStream.ProcessOutline(2442216) != 0;
			base.Name = DeploymentProvider.FindCondition(600462);
			base.ShowInTaskbar = FileStream.ProcessOutline(2442220) != 0;
			base.StartPosition = (System.Windows.Forms.FormStartPosition)FileStream.ProcessOutline(2442224);
			Text = DeploymentProvider.FindCondition(600517);
			((System.ComponentModel.ISupportInitialize)rootName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)syncObjectEnabled.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)queryHeader).EndInit();
			// ResumeLayout and PerformLayout apply the deferred layout after every property has
			// been set.
			base.ResumeLayout(performLayout: FileStream.ProcessOutline(2442228) != 0);
			PerformLayout();
		}
	}
}
