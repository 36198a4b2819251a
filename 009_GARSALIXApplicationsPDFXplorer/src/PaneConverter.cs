/*
 * Builds a top-level PcitureFactory of AssemblyEventArgs entries by walking an AspectStack once. A
 * PathEditor item becomes an entry only when the optional content group list resolves it. An
 * AddinCollection item always becomes an entry, built from its CheckOutline. A nested AspectStack
 * becomes the child collection of the latest entry. DisposeTreeNode flattens the entries back into
 * an AspectStack through CopyEmulator.
 */
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PaneConverter
	{
		private PcitureFactory nextValues;

		public PaneConverter()
		{
			nextValues = new PcitureFactory();
		}

		internal PaneConverter(AspectStack nextValues, PDFOptionalContentGroupList keywordsToken) : this()
		{
			AssemblyEventArgs draft = null;
			for (int loop = 0; loop < nextValues.FindForm; loop++)
			{
				PathEditor content1 = (object)nextValues[loop] as PathEditor;
				if (content1 != null)
				{
					VectorContext OC = keywordsToken.GetOptionalContentGroupForCosObject(content1);

					if (OC != null)
					{
						draft = new AssemblyEventArgs(OC);
						this.nextValues.Add(draft);
					}
				}

				AddinCollection content2 = (object)nextValues[loop] as AddinCollection;
				if (content2 != null)
				{
					draft = new AssemblyEventArgs(content2.CheckOutline);
					this.nextValues.Add(draft);
				}

				AspectStack subValues = (object)nextValues[loop] as AspectStack;
				if (subValues != null)
				{
					// draft survives across iterations, so a nested stack attaches to the last
					// entry created at any earlier index. A later nested stack replaces the
					// earlier child collection. With no entry yet, for example a nested stack at
					// index 0, only the first entry of its parsed collection is lifted to the top
					// level.
					if (draft != null)
					{
						draft.AllocateQueue = new PcitureFactory(subValues, keywordsToken);
					}
					else
					{
						PcitureFactory result = new PcitureFactory(subValues, keywordsToken);
						if (result.Count > 0)
						{
							this.nextValues.Add(result[0]);
						}
					}
				}
			}
		}

		public PcitureFactory ShowBuilder
		{
			get
			{
				return nextValues;
			}
		}

		internal AspectStack DisposeTreeNode()
		{
			return this.nextValues.CopyEmulator();
		}
	}
}
