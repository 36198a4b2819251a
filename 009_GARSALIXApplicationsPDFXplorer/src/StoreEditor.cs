/*
 * Shows the entries of a PDF object as a tree and lets a user edit simple values in place.
 * SetCurrentObject fills the top level from the object's keys. Deeper rows are built only when a
 * node is expanded, through OnBeforeExpand and AddNodes, and AddTable makes each row and stores
 * its PdfObject in the node Tag. Each row holds its name, type text and value text in cells 0, 1
 * and 2. An edit to the value cell passes through OnCustomNodeCellEdit, OnValidatingEditor and
 * OnCellValueChanged, which writes it back into the tagged object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class StoreEditor : XtraUserControl
	{
		#region Private Fields

		/// <summary>
		/// Node passed with the current object; it is forwarded to the lower panel editor when the
		/// tree is rebuilt.
		/// </summary>
		private TreeListNode propertyCollectionNode;
		private ReferenceManager currentComponent;

		#endregion

		#region Constructors

		public StoreEditor()
		{
			this.InitializeComponent();
		}

		internal ReferenceManager CurrentObject
		{
			get
			{
				return this.currentComponent;
			}
		}

		/// <summary>
		/// The node is stored on every call, but the tree is rebuilt only when a different object
		/// instance is passed.
		/// </summary>
		internal void SetCurrentObject(ReferenceManager currentObject, TreeListNode basicNode)
		{
			this.propertyCollectionNode = basicNode;

			if(this.currentComponent != currentObject)
			{
				this.currentComponent = currentObject;
				this.UpdateTreeList();
			}
		}

		internal void UpdateObject()
		{
			this.propertyStoreEditor.CheckDialog();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The lower panel is shown only when the current object is also a ViewEditor. In every
		/// other case, including a null object, only the tree panel stays visible.
		/// </summary>
		private void UpdateTreeList()
		{
			treeList.Nodes.Clear();

			if (this.currentComponent != null)
			{
				string[] keys = this.currentComponent.HideNode;
				foreach (string key in keys)
					this.AddTable(null, key, this.currentComponent[key]);

				ViewEditor control = this.currentComponent as ViewEditor;
				if (control != null)
				{
					this.splitContainerControl.PanelVisibility = SplitPanelVisibility.Both;
					this.propertyStoreEditor.BatchBuildToolbar(control, this.propertyCollectionNode);
				}
				else
				{
					this.splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
				}
			}
			else
			{
				this.splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
			}
		}

		/// <summary>
		/// Fills the children of an expanded node from the PdfObject in its Tag. Kinds other than
		/// Reference, Dictionary and Array add nothing.
		/// </summary>
		private void AddNodes(TreeListNode parent)
		{
			PdfObject pdfxObject = parent.Tag as PdfObject;
			ReferenceManager pdfxReferenceTable;
			PdfDictionary pdfxTable;
			switch (pdfxObject.Kind)
			{
				case SymbolEditor.Reference:
				case SymbolEditor.Dictionary:
					pdfxReferenceTable = pdfxObject as ReferenceManager;
					// A reference gets an extra "N G obj" row, and its dictionary entries go under
					// that row instead of under the expanded node.
					if (pdfxReferenceTable != null)
					{
						string reference = string.Format("{0} {1} obj", pdfxReferenceTable.ProcessActivity, pdfxReferenceTable.CheckContext);
						parent = treeList.AppendNode(new object[] { reference, "Object", "" }, parent, pdfxObject);
						parent.HasChildren = true;
						parent.StateImageIndex = 2;
					}
					pdfxTable = pdfxObject as PdfDictionary;
					string[] keys = pdfxTable.HideNode;
					foreach (string key in keys)
						this.AddTable(parent, key, pdfxTable[key]);

					break;
				case SymbolEditor.Array:
					// Element names extend the parent's display name. For example, "Kids" gives
					// "Kids[0]" and "Kids[1]", and an array inside "Kids[0]" gives "Kids[0][0]".
					string xPath = parent.GetDisplayText(tlcName);
					PdfArray pdfxArray = pdfxObject as PdfArray;
					for (int i = 0; i < pdfxArray.JoinTextFile; i++)
						this.AddTable(parent, xPath + string.Format("[{0}]", i), pdfxArray[i]);

					break;
				default:
					break;
			}
		}

		private void AddTable(TreeListNode parent, string name, PdfObject availableNode)
		{
			// Reference, Dictionary and Array rows are marked as having children without building
			// them, so the expand button appears and OnBeforeExpand loads them on demand.
			bool hasChildren = false;
			string typeName = "";
			String value = availableNode.ToString().Replace(Environment.NewLine, "\r\n");
			switch (availableNode.Kind)
			{
				case SymbolEditor.Reference:
					ReferenceManager pagesTable = availableNode as ReferenceManager;
					typeName = "Reference";
					// References show as "object generation R", such as "12 0 R", instead of their
					// ToString text.
					value = string.Format("{0} {1} R", pagesTable.ProcessActivity, pagesTable.CheckContext);
					hasChildren = true;
					break;
				case SymbolEditor.Dictionary:
					typeName = "Dictionary";
					hasChildren = true;
					break;
				case SymbolEditor.Array:
					typeName = "Array";
					hasChildren = true;
					break;
				case SymbolEditor.Real:
					typeName = "Real";
					break;
				case SymbolEditor.String:
					typeName = "String";
					break;
				case SymbolEditor.Name:
					typeName = "Name";
					break;
				case SymbolEditor.Boolean:
					typeName = "Boolean";
					break;
				case SymbolEditor.Integer:
					typeName = "Integer";
					break;
			}

			TreeListNode node = parent!=null ? treeList.AppendNode(new object[] { name, typeName, value }, parent, availableNode) :
				treeList.AppendNode(new object[] { name, typeName, value }, null, availableNode);
			node.HasChildren = hasChildren;
		}

		private void OnBeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			// Children are built only once; an expansion after that reuses the rows already there.
			if (e.Node.Nodes.Count > 0) return;	// Have child nodes been added to the indicated node?

			treeList.BeginUnboundLoad();
			this.AddNodes(e.Node);
			treeList.EndUnboundLoad();
		}

		private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			// Only the value cell, whose column has FieldName "Length", gets a kind-specific
			// editor. Kinds without a case here fall back to the read-only editor.
			if (e.Column.FieldName == "Length")
			{
				PdfObject pdfxObject = e.Node.Tag as PdfObject;
				if (pdfxObject != null)
				{
					switch (pdfxObject.Kind)
					{
						case SymbolEditor.Boolean:
							e.RepositoryItem = this.repositoryItemCheckEdit;
							// These strings match the "true" comparison that OnCellValueChanged
							// uses when it writes a Boolean back.
							this.repositoryItemCheckEdit.ValueChecked = "true";
							this.repositoryItemCheckEdit.ValueUnchecked = "false";
							break;
						case SymbolEditor.Real:
							e.RepositoryItem = this.repositoryItemSpinEdit;
							break;
						case SymbolEditor.String:
						case SymbolEditor.Name:
							e.RepositoryItem = this.repositoryItemTextEdit;
							break;
						default:
							e.RepositoryItem = this.repItemReadOnlyTextEdit;
							break;
					}
				}
			}
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			PdfObject currentDetail = e.Node.Tag as PdfObject;
			if (currentDetail != null)
			{
				switch (currentDetail.Kind)
				{
					case SymbolEditor.Boolean:
						PdfBoolean pdfxBoolean = currentDetail as PdfBoolean;
						pdfxBoolean.EditPage = (e.Value.ToString() == "true");
						break;
					case SymbolEditor.Real:
						PdfNumber pdfxReal = currentDetail as PdfNumber;
						// The spin editor returns a Decimal, so it is unboxed as Decimal before
						// the conversion to Double.
						pdfxReal.EditPage = (Double)(Decimal)e.Value;
						break;
					case SymbolEditor.Name:
						GroupEditor pdfxName = currentDetail as GroupEditor;
						String value = (String)e.Value;
						// Name values are stored with a leading slash. For example, "Type" becomes
						// "/Type", and the cell is updated to show that.
						if (value.StartsWith("/") == false)
						{
							value = "/" + value;
							e.Node.SetValue(2, value);
						}
						pdfxName.EditPage = value;
						break;
					case SymbolEditor.String:
						SolutionService pdfxString = currentDetail as SolutionService;
						pdfxString.EditPage = (String)e.Value;
						break;
				}

				// Ancestor summaries are rebuilt from their objects so they show the edit. The
				// walk stops at the first Reference ancestor, whose rows show only its number.
				TreeListNode node = e.Node.ParentNode;
				while (node != null)
				{
					currentDetail = node.Tag as PdfObject;
					if (currentDetail != null)
					{
						if (currentDetail.Kind == SymbolEditor.Reference)
							break;

						string value = currentDetail.ToString().Replace(Environment.NewLine, "\r\n");
						node.SetValue(2, value);
					}
					node = node.ParentNode;
				}
			}
		}

		private void OnValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// Rejecting a null value keeps OnCellValueChanged from casting or calling ToString on
			// null.
			e.Valid = (e.Value != null);
		}
		
		private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// Draws the type cell as an image chosen from the object's kind, followed by the text.
			// For example, with bounds X=100 and width 200 and an image 16 pixels wide, the text
			// starts at X=120 with width 180.
			if (e.Column == tlcValue)
			{
				Brush bkBrush = e.Appearance.GetBackBrush(e.Cache);
				Brush fBrush = e.Appearance.GetForeBrush(e.Cache);
				e.Cache.FillRectangle(bkBrush, e.Bounds);

				PdfObject pdfxObject = e.Node.Tag as PdfObject;
				int imageIndex = PartitionOptions.DiskService.UncheckTextFile(pdfxObject.Kind);
				Image image = PackageContext.ExtractControl.ChangeResource.ImageSource.Images[imageIndex];
				Rectangle rectangle = e.Bounds;
				e.Cache.DrawImage(image, rectangle.X + 2, rectangle.Y + (rectangle.Height - image.Height) / 2);

				rectangle.X = rectangle.X + (image.Width + 4);
				rectangle.Width = e.Bounds.Width - (rectangle.X - e.Bounds.X);
				e.Cache.DrawString(e.CellText, e.Appearance.Font, fBrush, rectangle, e.Appearance.GetStringFormat());
				// Marking the event handled stops the default drawing from painting over this
				// cell.
				e.Handled = true;
			}
		}
		
		#endregion
	}
}
