/*
 * A ConditionFactory operator with one double operand that DetachBookmark clamps against bounds
 * looked up from AspectSettings. FreeWindow writes the stored value before the base output.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ToolbarInfo : ConditionFactory
	{
		private double lastKeywords;

		public ToolbarInfo() : base(PDFContentStreamOperatorType.nextValues)
		{

		}

		public ToolbarInfo(double nextValues)
			: base(PDFContentStreamOperatorType.keywordsToken)
		{
			// Assigning through the property rather than the field applies the clamp to the
			// constructor argument too. The parameterless constructor leaves the value at 0
			// without checking it.
			DetachBookmark = nextValues;
		}

		public double DetachBookmark
		{
			get
			{
				return lastKeywords;
			}
			set
			{
				// An out-of-range value is replaced by a value from its own lookup, not
				// necessarily the bound it was compared against. Values inside the range are
				// stored unchanged.
				if (value < AspectSettings.AllocateQueue(1435280))
				{
					lastKeywords = AspectSettings.AllocateQueue(1435304);
				}
				else if (value > AspectSettings.AllocateQueue(1435288))
				{
					lastKeywords = AspectSettings.AllocateQueue(1435296);
				}
				else
				{
					lastKeywords = value;
				}
			}
		}

		internal override void FreeWindow(Stream nextValues)
		{
			ClientInvoker.DisposeTreeNode(nextValues, new double[] { lastKeywords });
			base.FreeWindow(nextValues);
		}
	}
}
