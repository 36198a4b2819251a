/// <summary>
/// Four unsigned coefficients; CoeffB is half of CoeffA and CoeffD half of CoeffC, rounded down.
/// </summary>
internal static class ScaleConstants
{
	public const uint CoeffA = 1302083u;

	public const uint CoeffB = 651041u;

	public const uint CoeffC = 1041666u;

	public const uint CoeffD = 520833u;
}
