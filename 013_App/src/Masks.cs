/*
 * Flags with single bits 1, 2 and 4; AllBits is -1, with every bit set.
 */
using System;

[Flags]
internal enum Masks
{
	AllBits = -1,
	Mask1 = 1,
	Mask2 = 2,
	Mask4 = 4
}
