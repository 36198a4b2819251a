/// <summary>
/// Modes 0 to 2, with ModeZero as the default value.
/// </summary>
internal enum Mode
{
	ModeZero = 0,
	ModeOne = 1,
	ModeTwo = 2
}
