/*
 * Holds the advance widths read from a horizontal-metrics table, one ushort each.
 */
namespace evmelix_symbol08{
	internal class HorizontalMetricsTable
	{
	    public ushort[] AdvanceWidths;
	}
}
