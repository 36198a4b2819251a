using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Graphics;
namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// Represents a typed collection of <see cref="PDFFlowTableRow"></see> objects
    /// </summary>
    public class PDFFlowTableRowCollection : Collection<PDFFlowTableRow>
    {
        private PDFFlowTableContent table;

        /// <summary>
        /// Initializes an instance of this class with the specified parent table
        /// </summary>
        /// <param name="table">the parent table</param>
        internal PDFFlowTableRowCollection(PDFFlowTableContent table)
        {
            // Every row added through this collection is bound to this table.
            this.table = table;
        }

        /// <summary>
        /// Inserts an element into the <see cref="PDFFlowTableRowCollection"></see> at the specified index
        /// </summary>
        /// <param name="index">the index position of the new table row</param>
        /// <param name="newItem">the new table row to insert</param>
        protected override void InsertItem(int index, PDFFlowTableRow newItem)
        {
            // Binding the table here covers Add, Insert and the indexer alike.
            newItem.Table = this.table;
            base.InsertItem(index, newItem);
        }

        /// <summary>
        /// Replaces the element at the specified index
        /// </summary>
        /// <param name="index">the index position of the new table row</param>
        /// <param name="newItem">the new table row</param>
        protected override void SetItem(int index, PDFFlowTableRow newItem)
        {
            newItem.Table = this.table;
            base.SetItem(index, newItem);
        }

        /// <summary>
        /// Removes the element at the specified index of the <see cref="PDFFlowTableRowCollection"></see>
        /// </summary>
        /// <param name="index">the index position of the element that will remove</param>
        protected override void RemoveItem(int index)
        {
            // A removed row no longer falls back to this table's MinRowHeight.
            this[index].Table = null;
            base.RemoveItem(index);
        }

        /// <summary>
        /// Removes all elements from the <see cref="PDFFlowTableRowCollection"></see> object
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
        }

        /// <summary>
        /// Creates a new <see cref="PDFFlowTableRow"></see> and push
        /// in the <see cref="PDFFlowTableRowCollection"></see> object
        /// </summary>
        /// <returns>a new <see cref="PDFFlowTableRow"></see> object</returns>
        public PDFFlowTableRow Add()
        {
            PDFFlowTableRow row = new PDFFlowTableRow();
            // base.Add goes through InsertItem, which sets Table as well.
            row.Table = this.table;
            base.Add(row);
            return row;
        }

        /// <summary>
        /// Creates a new <see cref="PDFFlowTableRow"></see> object with the specified 
        /// collection of <see cref="System.String"></see>, <see cref="PDFImage"></see>,
        /// <see cref="PDFFormXObject"></see>, <see cref="PDFFlowContent"></see>
        /// <see cref="PDFFlowTableCell"></see>
        /// and push it in the <see cref="PDFFlowTableRowCollection"></see>
        /// </summary>
        /// <param name="cellContents">array of objects</param>
        /// <returns>a new <see cref="PDFFlowTableRow"></see> object</returns>
        public PDFFlowTableRow AddRowWithCells(params object[] cellContents)
        {
            PDFFlowTableRow row = this.Add();
            if (cellContents != null)
            {
                // The table's default cell is used as a template only when the value's type
                // matches it; otherwise a plain cell of the matching kind is created.
                bool isStringCell = this.table.DefaultCell is PDFFlowTableStringCell;
                bool isImageCell = this.table.DefaultCell is PDFFlowTableImageCell;
                bool isFormXObjectCell = this.table.DefaultCell is PDFFlowTableFormXObjectCell;
                for (int i = 0; i < cellContents.Length; i++)
                {
                    if (cellContents[i] == null)
                    {
                        // Null gives an empty string cell so later values keep their column
                        // positions.
                        row.Cells.Add(new PDFFlowTableStringCell());
                    }                                        
                    else if (cellContents[i] is PDFImage)
                    {
                        if (isImageCell)
                        {
                            row.Cells.Add(this.table.CreateCell(cellContents[i]));
                        }
                        else
                        {
                            row.Cells.Add(new PDFFlowTableImageCell((PDFImage)cellContents[i]));
                        }
                    }
                    else if (cellContents[i] is PDFFormXObject )
                    {
                        if (isFormXObjectCell)
                        {
                            row.Cells.Add(this.table.CreateCell(cellContents[i]));
                        }
                        else
                        {
                            row.Cells.Add(new PDFFlowTableFormXObjectCell((PDFFormXObject)cellContents[i]));
                        }
                    }
                    else if (cellContents[i] is PDFFlowTableCell)
                    {
                        // Ready-made cells are added as they are, not copied, so one cell object
                        // should not be added to two rows.
                        row.Cells.Add(cellContents[i] as PDFFlowTableCell);
                    }
                    else if (cellContents[i] is PDFFlowContent)
                    {
                        // Other flow content is wrapped in a composite cell.
                        PDFFlowTableCompositeCell cell = new PDFFlowTableCompositeCell();
                        cell.Content.Add(cellContents[i] as PDFFlowContent);
                        row.Cells.Add(cell);
                    }
                    else
                    {
                        // Any other value becomes a string cell from its ToString result.
                        if (isStringCell)
                        {
                            row.Cells.Add(this.table.CreateCell(cellContents[i]));
                        }
                        else
                        {
                            row.Cells.Add(new PDFFlowTableStringCell(cellContents[i].ToString()));
                        }
                    }
                }
            }
            return row;
        }

    }
}
