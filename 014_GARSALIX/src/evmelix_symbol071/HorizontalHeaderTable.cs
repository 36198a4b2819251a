/*
 * Plain holder for horizontal-header values: ascender, descender, line gap, extreme bearings and
 * extents, caret slope, and the count of horizontal metrics.
 */
namespace evmelix_symbol071{
	internal class HorizontalHeaderTable
	{
		// Fields
		public int Ascender;
		public int Descender;
		public int LineGap;
		public int AdvanceWidthMax;
		public int MinLeftSideBearing;
		public int MinRightSideBearing;
		public int XMaxExtent;
		public int CaretSlopeRise;
		public int CaretSlopeRun;
		public int MetricDataFormat;
		public int NumberOfHMetrics;

	}
}
