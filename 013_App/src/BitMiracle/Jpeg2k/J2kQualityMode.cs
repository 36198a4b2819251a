/*
 * Quality modes; CompressionRatio is zero, so a default value selects it.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kQualityMode
	{
		CompressionRatio = 0,
		FixedQuality = 1,
	}
}
