/// <summary>
/// Raw 1 or Compressed 2; the default 0 has no name.
/// </summary>
internal enum Format
{
	Raw = 1,
	Compressed = 2
}
