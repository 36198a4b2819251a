using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// Represents a specified row within a <see cref="PDFFlowTableContent"></see> class
    /// </summary>
    public class PDFFlowTableRow
    {
        /// <summary>
        /// content structure element of the row
        /// </summary>
        protected PDFStructureElement structureElement;

        private PDFFlowTableContent table;
        private PDFFlowTableCellCollection cells;
        private PDFBrush background;
        /// <summary>
        /// Raw value; 0 means "use the table's MinRowHeight".
        /// </summary>
        private double minHeight;
        private bool allowRowBreaking;

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableRow"></see> class
        /// </summary>
        public PDFFlowTableRow()
        {
            // The cell collection is bound to this row.
            this.cells = new PDFFlowTableCellCollection(this);
            this.allowRowBreaking = true;
        }

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableRow"></see> class
        /// with collection of cell strings
        /// </summary>
        /// <param name="cellContents">a collection of cell strings</param>
        public PDFFlowTableRow(params object[] cellContents)
            : this()
        {
            if (cellContents != null)
            {
                for (int i = 0; i < cellContents.Length; i++)
                {
                    // Null entries become empty cells so later values keep their column positions.
                    if (cellContents[i] != null)
                    {                        
                        this.cells.Add(new PDFFlowTableStringCell(cellContents[i].ToString()));
                    }
                    else
                    {
                        this.cells.Add(new PDFFlowTableStringCell(string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the structure element of the row
        /// </summary>
        public PDFStructureElement StructureElement
        {
            get
            {
                return this.structureElement;
            }
            set
            {
                this.structureElement = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current row structure
        /// is invisible after printing
        /// </summary>
        internal bool IsInvisible
        {
            get
            {
                bool remove = false;
                for (int i = 0; i < this.cells.Count; i++)
                {
                    if (this.cells[i] != null)
                    {
                        // The row counts as invisible only when every cell is invisible; null cells
                        // are ignored.
                        if (!this.cells[i].IsInvisible)
                        {
                            return false;
                        }
                        remove = true;
                    }
                }
                return remove;
            }
        }

        /// <summary>
        /// Gets the parent table of current row
        /// </summary>
        public PDFFlowTableContent Table
        {
            get
            {
                return this.table;
            }
            internal set
            {
                this.table = value;
            }
        }

        /// <summary>
        /// Gets the table cells of the current row
        /// </summary>
        public PDFFlowTableCellCollection Cells
        {
            get
            {
                return this.cells;
            }
        }

        /// <summary>
        /// Gets or set the background brush of this row
        /// </summary>
        public PDFBrush Background
        {
            get
            {
                return this.background;
            }
            set
            {
                this.background = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimal row height in points
        /// </summary>
        public double MinHeight
        {
            get
            {
                // Falls back to the table's minimum only while the row's own value is 0 and the
                // row belongs to a table.
                if (this.minHeight > 0d)
                {
                    return this.minHeight;
                }
                if (this.table != null)
                {
                    return this.table.MinRowHeight;
                }
                return this.minHeight;
            }
            set
            {
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("RowHeight must be a non-negative value.");
                }
                this.minHeight = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this row can
        /// be splitted across pages
        /// </summary>
        public bool EnableRowSplit
        {
            get
            {
                return this.allowRowBreaking;
            }
            set
            {
                this.allowRowBreaking = value;
            }
        }

        /// <summary>
        /// Create a clone of the current structure
        /// </summary>
        internal virtual PDFFlowTableRow Clone()
        {
            PDFFlowTableRow row = new PDFFlowTableRow();
            row.EnableRowSplit = this.allowRowBreaking;
            // Copies the raw field rather than the property, so a clone keeps falling back to its
            // table's minimum.
            row.MinHeight = this.minHeight;
            row.Background = this.background;
            for (int i = 0; i < this.cells.Count; i++)
            {
                if (this.cells[i] != null)
                {
                    row.Cells.Add(this.cells[i].Clone());
                }
                else
                {
                    // Null cells are kept so column positions match the source row.
                    row.Cells.Add(null);
                }
            }
            return row;
        }

        /// <summary>
        /// Maps the content structure of the row with the specified
        /// parent structure element
        /// </summary>
        /// <param name="parent">the parent structure the row will added to</param>
        internal void MapTo(PDFStructureElement parent)
        {
            // The TR element is created once and reused on later mappings.
            if (this.structureElement == null)
            {
                this.structureElement = new PDFStructureElement("TR");
            }
            parent.AppendChild(this.structureElement);
        }
    }
}
