namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One axis of PaneInvoker's segment walk: a fixed-point value (8 fractional bits) that goes from
	/// a start to an end in a given number of equal steps, carrying the remainder so that the last
	/// step lands exactly on the end.
	/// </summary>
	internal class SegmentAxisStepper
	{
		private int current;
		private readonly int steps, quotient, remainder;
		private int error;

		internal SegmentAxisStepper(int start, int end, int steps)
		{
			current = start;
			this.steps = steps;
			if (steps > 0)
			{
				quotient = (end - start) / steps;
				remainder = (end - start) % steps;
			}
		}

		/// <summary>The current fixed-point value.</summary>
		internal int DeployEditor
		{
			get { return current; }
		}

		/// <summary>Takes one step in place and returns the same instance.</summary>
		internal static SegmentAxisStepper LoadOutline(SegmentAxisStepper keywordsID)
		{
			keywordsID.current += keywordsID.quotient;
			keywordsID.error += keywordsID.remainder;
			if (keywordsID.error >= keywordsID.steps && keywordsID.remainder > 0)
			{
				keywordsID.current++;
				keywordsID.error -= keywordsID.steps;
			}
			else if (keywordsID.error <= -keywordsID.steps && keywordsID.remainder < 0)
			{
				keywordsID.current--;
				keywordsID.error += keywordsID.steps;
			}
			return keywordsID;
		}
	}
}
