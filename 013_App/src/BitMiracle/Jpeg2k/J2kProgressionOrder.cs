/*
 * Progression orders numbered 0 to 4, with Unknown at -1 outside that range.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kProgressionOrder
	{
		Unknown = -1,
		Lrcp = 0,
		Rlcp = 1,
		Rpcl = 2,
		Pcrl = 3,
		Cprl = 4,
	}
}
