/// <summary>
/// Regions 0 to 2, with RegionZero as the default value.
/// </summary>
internal enum Region
{
	RegionZero = 0,
	RegionOne = 1,
	RegionTwo = 2
}
