/// <summary>
/// Four orientations numbered 0 to 3, defaulting to Normal.
/// </summary>
internal enum Orientation
{
	Normal = 0,
	Rotated90 = 1,
	Rotated180 = 2,
	Rotated270 = 3
}
