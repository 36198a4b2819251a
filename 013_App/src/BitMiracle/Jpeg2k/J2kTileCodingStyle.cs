/*
 * Bit flags combined by OR, so 0x01 | 0x04 gives 5; no member names zero.
 */
using System;

namespace BitMiracle.Jpeg2k
{
	[Flags]
	public enum J2kTileCodingStyle
	{
		UseCustomPrecint = 0x01,
		UseStartOfPacket = 0x02,
		UseEndOfPacketHeader = 0x04,
	}
}
