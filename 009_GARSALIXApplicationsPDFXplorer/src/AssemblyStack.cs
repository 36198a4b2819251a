namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Provides frequently used static methods.
	/// </summary>
	internal class AssemblyStack
	{

		/// <summary>
		/// Multiplies two 8-bit values and scales the product down using a hard-coded shift amount and rounding factor.
		/// </summary>
		/// <param name="src">The first 8-bit value.</param>
		/// <param name="val">The second 8-bit value.</param>
		/// <returns>The product of the first 8-bit value and the second 8-bit value, scaled down using a hard-coded shift amount and rounding factor.</returns>
		internal static int ExtractControl (int src, int val)
		{
			// Multiplies two 8-bit values and scales the product back to the 8-bit range; the
			// shifts and rounding terms decide how exact the result is.
			int luChange = src * val +
				QueueHelper.SearchFile (65053);
			luChange += luChange >>
				QueueHelper.SearchFile (65057);
			return luChange >>
				QueueHelper.SearchFile (65061);
		}

		/// <summary>
		/// Generates a value between <paramref name="firstValue"/> and <paramref name="nextValue"/> that represents the linear interpolation of <paramref name="value"/> between <paramref name="min"/> and <paramref name="max"/>.
		/// </summary>
		/// <param name="value">Arbitrary number for which the linear interpolation is desired.</param>
		/// <param name="min">Smallest value on the x-axis for which the linear interpolation is desired.</param>
		/// <param name="max">Largest value on the x-axis for which the linear interpolation is desired.</param>
		/// <param name="firstValue">Smallest value on the y-axis to be returned if <paramref name="value"/> is between <paramref name="min"/> and <paramref name="max"/>.</param>
		/// <param name="nextValue">Largest value on the y-axis to be returned if <paramref name="value"/> is between <paramref name="min"/> and <paramref name="max"/>.</param>
		/// <returns>A value that is linear interpolation of the <paramref name="value"/> value between <paramref name="min"/> as <paramref name="firstValue"/> and <paramref name="max"/> as <paramref name="nextValue"/>.</returns>
		internal static double SearchFile (
			double value, double min, double max, double firstValue, double nextValue)
		{
			// Returning firstValue when min equals max avoids dividing by zero; value is not
			// clamped, so input outside min to max gives output outside the range.
			if (min == max)
				return firstValue;
			else if (firstValue == nextValue)
				return firstValue;
			else
				return firstValue + (value - min) * (nextValue - firstValue) / (max - min);
		}

		/// <summary>
		/// Calculates the rectangle that bounds the specified points.
		/// </summary>
		/// <param name="points">An array of points.</param>
		/// <returns>The rectangle spanning the minimum and maximum coordinates of all the points.</returns>
		internal static IconCollection RebuildToolbar (PartitionCollection[] points)
		{
			// Starting values for the bounds; an empty array returns a rectangle built from these
			// values alone.
			double minX =
				QueueHelper.ToggleAssistant (65065);
			double maxX =
				QueueHelper.ToggleAssistant (65073);
			double minY =
				QueueHelper.ToggleAssistant (65081);
			double maxY =
				QueueHelper.ToggleAssistant (65089);

			for (int i =
				QueueHelper.SearchFile (65097); i < points.Length; i +=
				QueueHelper.SearchFile (65101))
			{
				if (points[i].SearchFile < minX)
					minX = points[i].SearchFile;
				if (points[i].SearchFile > maxX)
					maxX = points[i].SearchFile;

				if (points[i].RebuildToolbar < minY)
					minY = points[i].RebuildToolbar;
				if (points[i].RebuildToolbar > maxY)
					maxY = points[i].RebuildToolbar;
			}

			// Width and height are max minus min, so a single point gives a rectangle of zero
			// size.
			return new IconCollection (
				minX, minY, maxX - minX, maxY - minY);
		}
	}
}
