/*
 * Code 128 code sets. Unknown is -1, and the named sets start at 0.
 */
namespace pdf4net_symbol000061
{
	internal enum Code128CodeSet
	{
		Unknown = -1,
		CodeSetA = 0,
		CodeSetB = 1,
		CodeSetC = 2,
		CodeSetBFnc1 = 3,
		CodeSetCFnc1 = 4,
		CodeSetCShiftB = 5,
		CodeSetCDoubleShiftB = 6
	}
}
