/// <summary>
/// Bit options from 1 to 16; All is int.MaxValue, setting every non-sign bit.
/// </summary>
internal enum Options2
{
	None = 0,
	Bit1 = 1,
	Bit2 = 2,
	Bit4 = 4,
	Bit8 = 8,
	Bit16 = 16,
	All = 0x7FFFFFFF
}
