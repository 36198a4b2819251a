/// <summary>
/// Formats numbered 1 to 4, with Invalid as -1 and Unset as the default 0.
/// </summary>
internal enum CodecFormat
{
	Invalid = -1,
	Unset = 0,
	First = 1,
	Second = 2,
	Third = 3,
	Fourth = 4
}
