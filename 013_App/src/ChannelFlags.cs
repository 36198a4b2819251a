/*
 * Three channel bits 1, 2 and 4, with no zero member defined.
 */
using System;

[Flags]
internal enum ChannelFlags
{
	Channel1 = 1,
	Channel2 = 2,
	Channel3 = 4
}
