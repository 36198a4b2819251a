/// <summary>
/// NoLimit is 0; Maximum is int.MaxValue, the largest signed 32-bit value.
/// </summary>
internal enum Limit
{
	NoLimit = 0,
	Maximum = 0x7FFFFFFF
}
