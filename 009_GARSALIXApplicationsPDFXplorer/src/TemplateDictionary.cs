/*
 * Opens an editing control over one cell of a table element and writes its value back when editing
 * ends. EditPage stores the scaling, element, kind and cell bounds, then builds a TextBox, ListBox
 * or ComboBox. It places the control at the scaling's BuildEmulator/SelectFile offset plus the
 * cell's top-left corner and adds it to the parent's Controls. PublishImage reapplies that
 * placement, and DeleteIcon tests points against it. Losing focus runs HideNode, which stores the
 * edited value on the element, then removes and disposes the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an object that allows editing to the table.
    /// </summary>
    internal class TemplateDictionary : FileResolver
    {
        /// <summary>
        /// The open editing control, or null when no edit is in progress; PublishImage, HideNode
        /// and DeleteIcon all do nothing to it while it is null.
        /// </summary>
        Control nodeInitialized;
        BookmarkToken firstValues;
        /// <summary>
        /// The kind chooses both which control EditPage builds and which property HideNode writes
        /// back, so the two switches must cover the same kinds.
        /// </summary>
        WindowSet categoryCount;
        /// <summary>
        /// Cell bounds without the scaling offset; the offset is added when placing the control and
        /// subtracted again in DeleteIcon.
        /// </summary>
        Rectangle cancelAvailable;
        MenuItemEventArgs windowMap;

        /// <summary>
        /// Initializes a new instance of TemplateDictionary class with the specified parent.
        /// </summary>
        internal TemplateDictionary(FunctionEventArgs parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Begins editing the table element.
        /// </summary>
        /// <param name="scaling">The view scaling that holds the table.</param>
        /// <param name="tableElement">The table element to edit.</param>
        /// <param name="editingElementType">The type of the table element being edited.</param>
        /// <param name="editingCellBounds">The bounds of the cell to edit.</param>
        internal void EditPage(MenuItemEventArgs scaling, BookmarkToken tableElement, WindowSet editingElementType, Rectangle editingCellBounds)
        {
            // These are kept for the later calls, so EditPage must run before PublishImage,
            // HideNode or DeleteIcon can do anything useful.
            this.windowMap = scaling;
            this.firstValues = tableElement;
            this.categoryCount = editingElementType;
            this.cancelAvailable = editingCellBounds;

            // Any other kind builds no control and leaves the previous editor reference unchanged.
            switch (editingElementType)
            {
                case WindowSet.Table:
                    TextBox textBox = new TextBox();
                    // Each editor's LostFocus goes through SaveConnection to HideNode, so leaving
                    // the control commits the value and removes it.
                    textBox.LostFocus += new EventHandler(SaveConnection);
                    textBox.Location = new Point((int)(scaling.BuildEmulator + editingCellBounds.Left), (int)(scaling.SelectFile + editingCellBounds.Top));
                    // MinimumSize is set as well, so the control cannot be resized below the cell.
                    textBox.MinimumSize = Size.Ceiling(editingCellBounds.Size);
                    textBox.Size = Size.Ceiling(editingCellBounds.Size);
                    // The control is added to the parent before Focus is called, because a control
                    // that is not yet shown cannot take focus.
                    this.rootReason.Controls.Add(textBox);
                    // For the Table kind the element must be a SelectionQueue, or the cast gives
                    // null and this line throws.
                    textBox.Text = (tableElement as SelectionQueue).TestNetwork;
                    textBox.Multiline = false;
                    textBox.Focus();
                    this.nodeInitialized = textBox;
                    break;
                case WindowSet.ACell:
                    TextBox cellEditable = new TextBox();
                    cellEditable.LostFocus += new EventHandler(SaveConnection);
                    cellEditable.Location = new Point((int)(scaling.BuildEmulator + editingCellBounds.Left), (int)(scaling.SelectFile + editingCellBounds.Top));
                    cellEditable.MinimumSize = Size.Ceiling(editingCellBounds.Size);
                    cellEditable.Size = Size.Ceiling(editingCellBounds.Size);
                    this.rootReason.Controls.Add(cellEditable);
                    // The text is read through ExitDevice.UnregisterActivator, but HideNode writes
                    // it back through DeleteEditor.
                    cellEditable.Text = (tableElement as AspectService).ExitDevice.UnregisterActivator.GenerateView as string;
                    cellEditable.Multiline = ((tableElement as AspectService).ExitDevice.UnregisterActivator as ProcessDesigner).PublishSolution;
                    cellEditable.Focus();
                    this.nodeInitialized = cellEditable;
                    break;
                case WindowSet.Cols:
                    ListBox ctlEdit = new ListBox();
                    ctlEdit.LostFocus += new EventHandler(SaveConnection);
                    ctlEdit.Location = new Point((int)(scaling.BuildEmulator + editingCellBounds.Left), (int)(scaling.SelectFile + editingCellBounds.Top));
                    // Turning off IntegralHeight keeps the list exactly at cell height instead of
                    // snapping to whole rows.
                    ctlEdit.IntegralHeight = false;
                    ctlEdit.MinimumSize = Size.Ceiling(editingCellBounds.Size);
                    ctlEdit.Size = Size.Ceiling(editingCellBounds.Size);
                    ctlEdit.DrawMode = DrawMode.OwnerDrawVariable;
                    ctlEdit.DrawItem += new DrawItemEventHandler(QuoteCondition);
                    NetworkFactory cells = (tableElement as AspectService).ExitDevice.UnregisterActivator as NetworkFactory;
                    // Items are added in SearchNode order, so a list index equals a SearchNode
                    // index and can be stored back directly.
                    for (int i = 0; i < cells.SearchNode.Count; i++)
                    {
                        ctlEdit.Items.Add(cells.SearchNode[i].RebuildToolbar);
                    }
                    // QuoteAssembly must be -1 or a valid item index, or setting SelectedIndex
                    // throws.
                    ctlEdit.SelectedIndex = cells.QuoteAssembly;
                    // Row height comes from the device's SaveConnection value, scaled by
                    // FormatFile and ChangeIcon over 75, plus 5 pixels. For example, 10, 1 and 96
                    // give 960/75 + 5, which becomes 17.
                    ctlEdit.ItemHeight = (int)((tableElement as AspectService).ExitDevice.SearchMemory.SaveConnection * this.rootReason.FormatFile * rootReason.ChangeIcon / 75 + 5);
                    this.rootReason.Controls.Add(ctlEdit);
                    ctlEdit.Focus();
                    this.nodeInitialized = ctlEdit;
                    break;
                case WindowSet.Col:
                    ComboBox colEdit = new ComboBox();
                    colEdit.LostFocus += new EventHandler(SaveConnection);
                    colEdit.DrawMode = DrawMode.OwnerDrawFixed;
                    colEdit.DrawItem += new DrawItemEventHandler(ClearDomain);
                    colEdit.MeasureItem += new MeasureItemEventHandler(PublishSolution);
                    // DropDownList allows only a choice from the rows list, so SelectedIndex is
                    // the only value HideNode needs.
                    colEdit.DropDownStyle = ComboBoxStyle.DropDownList;
                    colEdit.Location = new Point((int)(scaling.BuildEmulator + editingCellBounds.Left), (int)(scaling.SelectFile + editingCellBounds.Top));
                    colEdit.IntegralHeight = false;
                    colEdit.MinimumSize = Size.Ceiling(editingCellBounds.Size);
                    colEdit.Size = Size.Ceiling(editingCellBounds.Size);
                    colEdit.ItemHeight = (int)editingCellBounds.Height;
                    PluginConverter rows = (tableElement as AspectService).ExitDevice.UnregisterActivator as PluginConverter;
                    for (int i = 0; i < rows.SearchNode.Count; i++)
                    {
                        colEdit.Items.Add(rows.SearchNode[i].RebuildToolbar);
                    }
                    colEdit.SelectedIndex = rows.QuoteAssembly;
                    this.rootReason.Controls.Add(colEdit);
                    colEdit.Focus();
                    this.nodeInitialized = colEdit;
                    break;
            }

            // Releasing the parent's mouse capture lets the new control receive the clicks that
            // follow.
            this.rootReason.Capture = false;
        }

        private void SaveConnection(object sender, EventArgs e)
        {
            HideNode();
        }

        /// <summary>
        /// Draws a combo box item left-aligned and vertically centred. A selected item uses the
        /// highlight text colour, and an index of -1 (nothing to show) draws only the background.
        /// </summary>
        private void ClearDomain(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            e.DrawBackground();
            if (e.Index >= 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                Brush brush = new SolidBrush(e.ForeColor);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    brush = SystemBrushes.HighlightText;

                e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
            }
        }

        /// <summary>
        /// Each item takes the stored cell's width and one pixel less than its height, so a
        /// 20-pixel-high cell gives 19-pixel items.
        /// </summary>
        private void PublishSolution(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = (int)cancelAvailable.Height - 1;
            e.ItemWidth = (int)cancelAvailable.Width;
        }

        /// <summary>
        /// Draws list box items the same way ClearDomain draws combo box items.
        /// </summary>
        private void QuoteCondition(object sender, DrawItemEventArgs e)
        {
            ListBox cb = sender as ListBox;
            e.DrawBackground();
            if (e.Index >= 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                Brush brush = new SolidBrush(e.ForeColor);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    brush = SystemBrushes.HighlightText;

                e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
            }
        }

        /// <summary>
        /// Displays edit control at the correct location.
        /// </summary>
        internal void PublishImage()
        {
            // The position is recomputed from the stored scaling and bounds, using the same
            // formula as EditPage.
            if (this.nodeInitialized != null)
            {
                switch (this.categoryCount)
                {
                    case WindowSet.Table:
                    case WindowSet.ACell:
                    case WindowSet.Cols:
                    case WindowSet.Col:
                        this.nodeInitialized.Location = new Point((int)(this.windowMap.BuildEmulator + this.cancelAvailable.Left), (int)(this.windowMap.SelectFile + this.cancelAvailable.Top));
                        this.nodeInitialized.MinimumSize = Size.Ceiling(this.cancelAvailable.Size);
                        this.nodeInitialized.Size = Size.Ceiling(this.cancelAvailable.Size);
                        break;
                }
            }
        }

        /// <summary>
        /// Hides the edit control.
        /// </summary>
        internal void HideNode()
        {
            // While the base class's keywordsList flag is set, nothing is committed, removed or
            // cleared.
            if (keywordsList)
                return;

            this.rootReason.Capture = false;

            if (this.nodeInitialized != null)
            {
                // Each kind writes to its own target: text for Table and ACell, and the selected
                // index for Cols and Col. For example, choosing the third list row stores 2 in
                // AllocateNode.
                switch (this.categoryCount)
                {
                    case WindowSet.Table:
                        TextBox textEdit = this.nodeInitialized as TextBox;
                        (this.firstValues as SelectionQueue).TestNetwork = textEdit.Text;
                        break;
                    case WindowSet.ACell:
                        TextBox cellEditable = this.nodeInitialized as TextBox;
                        ((this.firstValues as AspectService).DeleteEditor as PathList).GenerateView = cellEditable.Text;
                        break;
                    case WindowSet.Cols:
                        ListBox cols = this.nodeInitialized as ListBox;
                        ((this.firstValues as AspectService).DeleteEditor as ReferenceLoader).AllocateNode = cols.SelectedIndex;
                        break;
                    case WindowSet.Col:
                        ComboBox col = this.nodeInitialized as ComboBox;
                        ((this.firstValues as AspectService).DeleteEditor as PartitionEventArgs).AllocateNode = col.SelectedIndex;
                        break;
                }
                // The control is removed from the parent before it is disposed. Setting the field
                // to null afterwards makes a repeated call skip this block.
                this.rootReason.Controls.Remove(this.nodeInitialized);
                if (this.nodeInitialized != null)
                {
                    this.nodeInitialized.Dispose();
                }
                this.nodeInitialized = null;
            }
            // The element reference is cleared even when no control was open.
            this.firstValues = null;
        }

        /// <summary>
        /// Called when the Dispose method is called.
        /// </summary>
        protected override void ExitIcon()
        {
            // On disposal the editor is only taken off the parent; its value is not written back
            // to the element.
            keywordsList = false;
            this.rootReason.Controls.Remove(this.nodeInitialized);
        }

        internal bool DeleteIcon(Point point)
        {
            bool retVal = false;

            if (this.nodeInitialized != null)
            {
                // The point is shifted out of view coordinates into cell coordinates. With offsets
                // 20 and 10, the point (60,30) becomes (40,20) before it is tested against the
                // cell bounds.
                point.Offset(-windowMap.BuildEmulator, -windowMap.SelectFile);

                retVal = cancelAvailable.Contains(point);
            }

            return retVal;
        }
    }
}
