/*
 * A ConditionFactory operator that pairs an ActivitySettings operand with a double and optionally
 * a StubSettings value. FreeWindow writes the operand's CheckOutline, a space and the double, then
 * the base output, and writes nothing when no operand is set. After that, if DeleteConnection was
 * changed and DisconnectStream is set, it records the StubSettings' UpdateDirectory under
 * idCollection, then containerInitialized, keyed by the operand.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class VectorSerializer : ConditionFactory
	{
		private ActivitySettings dataAvailable;
		private double sessionDisposed;

		private bool categoryHeader;
		private StubSettings captionCount;

		public VectorSerializer() : base(PDFContentStreamOperatorType.nextValues)
		{
		}

		public VectorSerializer(ActivitySettings nextValues, double keywordsToken)
			: base(PDFContentStreamOperatorType.keywordsToken)
		{
			dataAvailable = nextValues;
			sessionDisposed = keywordsToken;
		}

		internal VectorSerializer(ActivitySettings nextValues, double keywordsToken, StubSettings addressPosition) : this(nextValues, keywordsToken)
		{
			// The field is set directly, not through DeleteConnection, so categoryHeader stays
			// false and FreeWindow records nothing for this value.
			captionCount = addressPosition;
		}

		public ActivitySettings CopyWindow
		{
			get
			{
				return dataAvailable;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Destination");
				}
				dataAvailable = value;
			}
		}

		public double AllocateComponent
		{
			get
			{
				return sessionDisposed;
			}
			set
			{
				sessionDisposed = value;
			}
		}

		public StubSettings DeleteConnection
		{
			get
			{
				return captionCount;
			}
			set
			{
				// The flag reflects only the latest assignment, compared with != against the
				// current value. For example, assigning A over null sets it true, and assigning A
				// again resets it to false.
				categoryHeader = value != captionCount;
				captionCount = value;
			}
		}

		internal override void FreeWindow(Stream nextValues)
		{
			if (dataAvailable != null)
			{
				ClientInvoker.ShowBuilder(nextValues, dataAvailable.CheckOutline);
				nextValues.WriteByte(32);
				ClientInvoker.DisposeTreeNode(nextValues, new double[] { sessionDisposed });
				base.FreeWindow(nextValues);
				if (categoryHeader && captionCount != null && DisconnectStream != null)
				{
					// Both dictionary levels are created only when absent, so entries already
					// stored there for other operands are kept.
					AddinStack destination = DisconnectStream.PublishOutline[ConfigDictionary.idCollection] as AddinStack;

					if (destination == null)
					{
						destination = new AddinStack();
						DisconnectStream.PublishOutline[ConfigDictionary.idCollection] = destination;
					}

					AddinStack loadTemplate = destination[ConfigDictionary.containerInitialized] as AddinStack;

					if (loadTemplate == null)
					{
						loadTemplate = new AddinStack();
						destination[ConfigDictionary.containerInitialized] = loadTemplate;
					}

					// assign the captionCount to that (key / value)
					loadTemplate[dataAvailable] = captionCount.UpdateDirectory;
				}
			}
		}
	}
}
