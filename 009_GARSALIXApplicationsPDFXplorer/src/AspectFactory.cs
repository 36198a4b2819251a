namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Array object as its callers name it: the items and readers of PdfArray under the
	/// names these callers use.
	/// </summary>
	public class AspectFactory : PdfArray
	{
		public AspectFactory()
		{
		}

		public AspectFactory(params double[] values) : base(values)
		{
		}

		/// <summary>Number of items.</summary>
		public int GeneratePlugin
		{
			get { return JoinTextFile; }
		}

		/// <summary>All items as numbers.</summary>
		public double[] CloseCondition()
		{
			return IncreaseDomain();
		}

		/// <summary>Inserts an item at an index.</summary>
		public void IncreaseControl(int index, PdfObject value)
		{
			TestCondition(index, value);
		}

		/// <summary>Removes all items.</summary>
		public void SelectStore()
		{
			SearchNode();
		}
	}
}
