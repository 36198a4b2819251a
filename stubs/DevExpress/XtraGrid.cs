// Stand-in for DevExpress.XtraGrid: a grid view of a list shown in a virtual-mode DataGridView; unbound columns
// get their values from CustomUnboundColumnData, bound ones from the row object's property named FieldName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false, AutoGenerateColumns = false,
        };
        object dataSource;
        BaseView mainView;
        public GridControl() { Controls.Add(Grid); }
        public object MenuManager { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView { get { return mainView; } set { mainView = value; if (value != null) value.GridControl = this; Bind(); } }
        public object DataSource { get { return dataSource; } set { dataSource = value; Bind(); } }
        internal IList Rows { get { return dataSource as IList ?? (dataSource as IListSource)?.GetList(); } }
        public void BeginInit() { }
        public void EndInit() { Bind(); }
        void Bind() { (mainView as GridView)?.Bind(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public Type UnboundDataType { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
    }
    public class GridColumnCollection : List<GridColumn> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class ColumnView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowGroup { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } public bool EnableGroupPanelMenu { get; set; } }
    public class GridOptionsView { public bool ShowGroupPanel { get; set; } = true; }

    public class GridView : ColumnView
    {
        int focused = -1;
        List<GridColumn> shown = new List<GridColumn>();
        public GridView() { }
        public GridView(IContainer container) { if (container != null) container.Add(this); }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public int RowCount { get { return GridControl?.Rows?.Count ?? 0; } }
        public int FocusedRowHandle { get { return focused; } }
        public object GetRow(int rowHandle) { IList rows = GridControl?.Rows; return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null; }
        public object FocusedRowObject { get { return GetRow(focused); } }
        public object GetFocusedRow() { return FocusedRowObject; }

        internal void Bind()
        {
            if (GridControl == null) return;
            DataGridView grid = GridControl.Grid;
            if (shown.Count == 0)
            {
                grid.CellValueNeeded += (s, e) => e.Value = CellValue(e.RowIndex, shown[e.ColumnIndex]);
                grid.CurrentCellChanged += (s, e) => Focus(grid.CurrentCellAddress.Y);
            }
            shown = Columns.FindAll(c => c.Visible);
            shown.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            grid.Columns.Clear();
            foreach (GridColumn c in shown) grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c.Caption, Name = c.FieldName, Width = c.Width, SortMode = DataGridViewColumnSortMode.NotSortable });
            grid.RowCount = 0;
            grid.RowCount = RowCount;
            grid.Invalidate();
            Focus(RowCount > 0 ? 0 : -1);
        }
        object CellValue(int row, GridColumn c)
        {
            object item = GetRow(row);
            if (c.UnboundDataType != null)
            {
                CustomColumnDataEventArgs a = new CustomColumnDataEventArgs(c, row, item, true);
                CustomUnboundColumnData?.Invoke(this, a);
                return a.Value;
            }
            return item == null || c.FieldName == null ? null : TypeDescriptor.GetProperties(item)[c.FieldName]?.GetValue(item);
        }
        void Focus(int row)
        {
            if (row == focused) return;
            int prev = focused;
            focused = row;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, row));
        }
    }
}
