/// <summary>
/// Three layers numbered 1 to 3; the default value 0 is unnamed.
/// </summary>
internal enum Layer
{
	LayerOne = 1,
	LayerTwo = 2,
	LayerThree = 3
}
