/*
 * Two precision modes; Clip is zero, so an unset mode reads as Clip.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kPrecisionMode
	{
		Clip = 0,
		Scale = 1,
	}
}
