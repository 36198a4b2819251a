/// <summary>
/// Two-state switch whose enabled value is 0x100 rather than 1.
/// </summary>
internal enum Switch
{
	Disabled = 0,
	Enabled = 0x100
}
