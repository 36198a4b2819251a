/*
 * Wraps a keyed AddinStack store and exposes typed properties over its entries. The public
 * constructor builds a PathEditor with four fixed entries plus a numeric AspectStack under
 * categoryID, while the internal constructor adopts a caller's store instead. DisposeTreeNode
 * converts between a LineTree and the three-value AspectStack under categoryID, and UncheckView
 * reads and writes a flag kept as a DiskStream.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class StubSite
	{
		private AddinStack nextValues;

		public StubSite()
		{
			this.nextValues = new PathEditor();
			this.nextValues[ConfigDictionary.filterPosition] = ConfigDictionary.parentWrapper;
			this.nextValues[ConfigDictionary.childTimer] = ConfigDictionary.currentContainer;
			this.nextValues[ConfigDictionary.cancelInstance] = ConfigDictionary.valuesSet;
			this.nextValues[ConfigDictionary.idInitialized] = new DiskStream((AspectSettings.DisposeTreeNode(2407570) != 0));
			double[] array = new double[AspectSettings.DisposeTreeNode(2407574)];
			AspectSettings.GenerateOutline(array, 2407578);
			AspectStack aspectStack = new AspectStack(array);
			aspectStack.Show(AspectSettings.DisposeTreeNode(2407603), ConfigDictionary.valuesSet);
			this.nextValues[ConfigDictionary.categoryID] = aspectStack;

		}

		/// <summary>
		/// The store is held by reference, so other holders of the same AddinStack see changes made
		/// through this instance.
		/// </summary>
		internal StubSite(AddinStack nextValues)
		{
			this.nextValues = nextValues;
			
		}

		internal AddinStack ShowBuilder
		{
			get
			{
				return this.nextValues;
			}
			set
			{
				this.nextValues = value;
				
			}
		}

		public LineTree DisposeTreeNode
		{
			get
			{
				LineTree lineTree = null;
				AspectStack aspectStack = (this.nextValues[ConfigDictionary.categoryID] as AspectStack);
				// Returns null when the categoryID entry is missing, is not an AspectStack, or has
				// a FindForm other than the looked-up value.
				if (aspectStack != null && aspectStack.FindForm == AspectSettings.DisposeTreeNode(2407474))
				{
					// Each of the three components is read with DisposeSolution, multiplied by a
					// factor, offset, then cast to byte before the LineTree is built.
					byte b = (byte)(aspectStack.DisposeSolution(AspectSettings.DisposeTreeNode(2407482)) * AspectSettings.AllocateQueue(2407486) + AspectSettings.AllocateQueue(2407494));
					byte b2 = (byte)(aspectStack.DisposeSolution(AspectSettings.DisposeTreeNode(2407502)) * AspectSettings.AllocateQueue(2407506) + AspectSettings.AllocateQueue(2407514));
					byte b3 = (byte)(aspectStack.DisposeSolution(AspectSettings.DisposeTreeNode(2407522)) * AspectSettings.AllocateQueue(2407526) + AspectSettings.AllocateQueue(2407534));
					lineTree = new LineTree((int)b, (int)b2, (int)b3);
				}
				return lineTree;
			}
			set
			{
				if (value != null)
				{
					// Each LineTree component is divided by its own factor and added as a
					// LineTable, replacing whatever AspectStack was stored before.
					AspectStack aspectStack = new AspectStack();
					aspectStack.DisposeActivity(new LineTable(value.ResolveDevice / AspectSettings.AllocateQueue(2407542)));
					aspectStack.DisposeActivity(new LineTable(value.HideBitmap / AspectSettings.AllocateQueue(2407550)));
					aspectStack.DisposeActivity(new LineTable(value.SortPage / AspectSettings.AllocateQueue(2407558)));
					this.nextValues[ConfigDictionary.categoryID] = aspectStack;
					
				}
				else
				{
					// A null LineTree writes null under categoryID instead of building an
					// AspectStack.
					this.nextValues[ConfigDictionary.categoryID] = null;
					
				}
			}
		}

		public bool UncheckView
		{
			get
			{
				// Passes DeleteEditor a key from TextFileSerializer.ShowBuilder and a boolean that
				// is true when the looked-up value is non-zero.
				return this.nextValues.DeleteEditor(TextFileSerializer.ShowBuilder(424915), AspectSettings.DisposeTreeNode(2407566) != 0);
			}
			set
			{
				// Wraps the flag in a DiskStream, the same form the public constructor uses to
				// seed idInitialized.
				this.nextValues[ConfigDictionary.idInitialized] = new DiskStream(value);
			}
		}

		
    }
}
