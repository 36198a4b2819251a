namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Array object as its callers name it: the items and readers of ReferenceType under the
	/// names these callers use.
	/// </summary>
	public class AspectFactory : ReferenceType
	{
		public AspectFactory()
		{
		}

		public AspectFactory(params double[] values) : base(values)
		{
		}

		public AspectFactory(params ComponentLoader[] values) : base(values)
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

		/// <summary>The number at an index.</summary>
		public double CloseCondition(int index)
		{
			return OrderTreeNode(index);
		}

		/// <summary>The integer at an index.</summary>
		public int ListFunction(int index)
		{
			return SplitActivator(index);
		}

		/// <summary>All items as integers.</summary>
		public int[] DeployFile()
		{
			return TestNetwork();
		}

		/// <summary>Index of an item, -1 if absent.</summary>
		public int JoinDialog(ComponentLoader value)
		{
			return ConnectAction(value);
		}

		/// <summary>Adds an item.</summary>
		public void SaveToolbox(ComponentLoader value)
		{
			CheckDeployment(value);
		}

		/// <summary>Inserts an item at an index.</summary>
		public void IncreaseControl(int index, ComponentLoader value)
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
