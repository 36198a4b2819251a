/*
 * Holds one table row: its cells, background, minimum height and split flag. The row is linked to
 * its table through the row collection. MinHeight falls back to the table's MinRowHeight while the
 * row's own value is 0. Clone copies the row and each cell, keeping null cells as null entries so
 * the columns stay in line. DoExportTree gives the row a TR structure element under a given
 * parent.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;


namespace GARSALIX.Components.PDF4NET.FlowDocument 
{
	public class PDFFlowTableRow 
	{
		protected PDFStructureElement structureElement;
		private PDFFlowTableContent table;
		private PDFFlowTableCellCollection cells;
		private PDFBrush background;
		private double minHeight;
		private bool enableRowSplit;

		public PDFFlowTableRow () 
		{
			// The cell collection is given this row; rows may be split by default.
			cells = new PDFFlowTableCellCollection(this);
			enableRowSplit = true;
		}

		/// <summary>
		/// Each non-null value becomes a string cell holding its ToString text. A null value becomes
		/// an empty string cell, so later cells keep their columns.
		/// </summary>
		public PDFFlowTableRow (params object[] cellContents) : this() 
		{
			if (cellContents != null) 
			{
				for (int i = 0; i < cellContents.Length; i++) 
				{
					if (cellContents[i] != null) 
					{
						cells.Add(new PDFFlowTableStringCell(cellContents[i].ToString()));
					}
					else
					{
						cells.Add(new PDFFlowTableStringCell());
					}
				}
			}
		}

		public PDFStructureElement StructureElement 
		{
			get 
			{
				return structureElement;
			}
			set 
			{
				structureElement = value;
			}
		}

		/// <summary>
		/// True when any non-null cell reports DeployAction true; null cells are skipped.
		/// </summary>
		internal bool ClearEditor 
		{
			get 
			{
				bool isCompositeFlow = false;
				for (int i = 0; i < cells.Count; i++) 
				{
					if (cells[i] != null) 
					{
						isCompositeFlow = isCompositeFlow || cells[i].DeployAction;
					}
				}
				return isCompositeFlow;
			}
		}

		public PDFFlowTableContent Table 
		{
			get 
			{
				return table;
			}
			internal set 
			{
				table = value;
			}
		}

		public PDFFlowTableCellCollection Cells 
		{
			get
			{
				return cells;
			}
		}

		public PDFBrush Background 
		{
			get 
			{
				return background;
			}
			set 
			{
				background = value;
			}
		}

		/// <summary>
		/// Zero means unset, and a table's MinRowHeight is then used; with no table, 0 is returned.
		/// </summary>
		public double MinHeight 
		{
			get 
			{
				if (minHeight > 0) 
				{
					return minHeight;
				}
				if (table != null) 
				{
					return table.MinRowHeight;
				}
				return minHeight;
			}
			set 
			{
				if (value < 0) 
				{
					throw new System.ArgumentOutOfRangeException("MinHeight");
				}
				minHeight = value;
			}
		}

		public bool EnableRowSplit 
		{
			get 
			{
				return enableRowSplit;
			}
			set 
			{
				enableRowSplit = value;
			}
		}

		internal virtual PDFFlowTableRow Clone () 
		{
			PDFFlowTableRow clone = new PDFFlowTableRow();

			clone.EnableRowSplit = enableRowSplit;
			// Copies the raw field, so an unset 0 stays unset and the clone still falls back to
			// its own table's value.
			clone.MinHeight = minHeight;
			clone.Background = background;

			for (int i = 0; (i < cells.Count); i++) 
			{
				if (cells[i] != null) 
				{
					clone.Cells.Add(cells[i].Clone());
				}
				else 
				{
					clone.Cells.Add(null);
				}
			}

			return clone;
		}

		/// <summary>
		/// Creates the TR element only once and reuses it later; it is appended to rows on every
		/// call.
		/// </summary>
		internal void DoExportTree (PDFStructureElement rows) 
		{
			if (structureElement == null) 
			{
				structureElement = new PDFStructureElement("TR");
			}
			rows.AppendChild(structureElement);
		}
	}
}
