/*
 * Flags 1, 2, 4, 256 and 512; FeatureAlias512 repeats Feature512.
 */
using System;

[Flags]
internal enum Features
{
	None = 0,
	Feature1 = 1,
	Feature2 = 2,
	Feature4 = 4,
	Feature256 = 0x100,
	Feature512 = 512,
	FeatureAlias512 = 512
}
