/*
 * Flags None 0 plus two single bits, 1 and 2.
 */
using System;

[Flags]
internal enum Capabilities
{
	None = 0,
	Capability1 = 1,
	Capability2 = 2
}
