namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// One Data Matrix symbol size from PDFDataMatrixBarcode's table: the symbol's rows and
	/// columns, its data regions, its data and error codewords, the number of interleaved blocks
	/// and the data codewords per block. Values are kept as given.
	/// </summary>
	internal class SymbolInfo
	{
		private int rows;
		private int columns;
		private int horizontalRegions;
		private int verticalRegions;
		private int dataCodewords;
		private int errorCodewords;
		private int blockCount;
		private int blockDataCodewords;

		internal SymbolInfo(int rows, int columns, int horizontalRegions, int verticalRegions, int dataCodewords, int errorCodewords, int blockCount, int blockDataCodewords)
		{
			this.rows = rows;
			this.columns = columns;
			this.horizontalRegions = horizontalRegions;
			this.verticalRegions = verticalRegions;
			this.dataCodewords = dataCodewords;
			this.errorCodewords = errorCodewords;
			this.blockCount = blockCount;
			this.blockDataCodewords = blockDataCodewords;
		}

		internal int GetRows() { return this.rows; }
		internal int GetColumns() { return this.columns; }
		/// <summary>Data rows in one region: the rows less the two finder rows of each region.</summary>
		internal int GetRegionDataRows() { return (this.rows - 2 * this.verticalRegions) / this.verticalRegions; }
		/// <summary>Data columns in one region, as GetRegionDataRows for the columns.</summary>
		internal int GetRegionDataColumns() { return (this.columns - 2 * this.horizontalRegions) / this.horizontalRegions; }
		internal int GetHorizontalRegions() { return this.horizontalRegions; }
		internal int GetVerticalRegions() { return this.verticalRegions; }
		/// <summary>Data rows of the whole symbol, without the finder rows (the placement matrix height).</summary>
		internal int GetDataRows() { return this.GetRegionDataRows() * this.verticalRegions; }
		internal int GetDataColumns() { return this.GetRegionDataColumns() * this.horizontalRegions; }
		internal int GetDataCodewords() { return this.dataCodewords; }
		internal int GetErrorCodewords() { return this.errorCodewords; }
		internal int GetBlockCount() { return this.blockCount; }
		internal int GetBlockDataCodewords() { return this.blockDataCodewords; }
	}
}
