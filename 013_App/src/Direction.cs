/// <summary>
/// Forward 1 and Backward 2; zero, the default, has no name.
/// </summary>
internal enum Direction
{
	Forward = 1,
	Backward = 2
}
