using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.FlowDocument 
{
	/// <summary>
	/// Row list that keeps each row's Table set to the table that owns the list.
	/// </summary>
	public class PDFFlowTableRowCollection : Collection<PDFFlowTableRow> 
	{
		private PDFFlowTableContent table;

		internal PDFFlowTableRowCollection (PDFFlowTableContent table) 
		{
			this.table = table;
		}

		/// <summary>
		/// Overridden. Inserts an item at the given index.
		/// </summary>
		protected override void InsertItem (int index, PDFFlowTableRow newItem) 
		{
			newItem.Table = table;
			base.InsertItem(index, newItem);
		}

		/// <summary>
		/// Overridden. Replaces the element at the specified position in the collection with the specified item.
		/// </summary>
		protected override void SetItem (int index, PDFFlowTableRow newItem) 
		{
			newItem.Table = table;
			base.SetItem(index, newItem);
		}

		/// <summary>
		/// Overridden. Removes an item at the given index.
		/// </summary>
		protected override void RemoveItem (int index) 
		{
			// The row is detached before it is removed, so a removed row no longer takes MinHeight
			// from the table.
			base[index].Table = null;
			base.RemoveItem(index);
		}

		/// <summary>
		/// Overridden. Removes all items.
		/// </summary>
		protected override void ClearItems () 
		{
			// Rows removed by Clear keep their Table reference.
			base.ClearItems();
		}

		/// <summary>
		/// Adds an empty row to the table.
		/// </summary>
		public PDFFlowTableRow Add () 
		{
			PDFFlowTableRow row = new PDFFlowTableRow();
			row.Table = table;
			base.Add(row);
			return row;
		}

		/// <summary>
		/// Adds a new row with a specified number of cells which contain the specified content.
		/// The DefaultCell of the table is used to create new cells in the row.
		/// </summary>
		public PDFFlowTableRow AddRowWithCells (params object[] cellContents) 
		{
			PDFFlowTableRow row = Add();
			if (cellContents != null) 
			{
				// table must not be null here. Images and form drawings go through CreateCell only
				// when the default cell has the same kind. Other values go through it only when
				// the default cell is a string cell.
				bool isDefaultStringCell = table.DefaultCell is PDFFlowTableStringCell;
				bool isDefaultImageCell = table.DefaultCell is PDFFlowTableImageCell;
				bool isDefaultFormXObjectCell = table.DefaultCell is PDFFlowTableFormXObjectCell;
				for (int i = 0; i < cellContents.Length; i++) 
				{
					if (cellContents[i] == null) 
					{
						// A null value still adds an empty string cell, so the column positions
						// are kept.
						row.Cells.Add(new PDFFlowTableStringCell());
					} 
					else if (cellContents[i] is PDFImage) 
					{
						if (isDefaultImageCell) 
						{
							row.Cells.Add(table.CreateCell(cellContents[i]));
						} 
						else 
						{
							row.Cells.Add(new PDFFlowTableImageCell((PDFImage)cellContents[i]));
						}
					} 
					else if (cellContents[i] is PDFFormXObject) 
					{
						if (isDefaultFormXObjectCell) 
						{
							row.Cells.Add(table.CreateCell(cellContents[i]));
						} 
						else 
						{
							row.Cells.Add(new PDFFlowTableFormXObjectCell((PDFFormXObject)cellContents[i]));
						}
					} 
					else if (cellContents[i] is PDFFlowTableCell) 
					{
						// Cell objects are added as they are, so the same cell must not be added
						// to more than one row.
						row.Cells.Add(cellContents[i] as PDFFlowTableCell);
					} 
					else if (cellContents[i] is PDFFlowContent) 
					{
						PDFFlowTableCompositeCell cell = new PDFFlowTableCompositeCell();
						cell.Content.Add(cellContents[i] as PDFFlowContent);
						row.Cells.Add(cell);
					} 
					else if (isDefaultStringCell) 
					{
						row.Cells.Add(table.CreateCell(cellContents[i]));
					} 
					else 
					{
						row.Cells.Add(new PDFFlowTableStringCell(cellContents[i].ToString()));
					}
				}
			}
			return row;
		}
	}
}
