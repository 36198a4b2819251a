/*
 * Color spaces; Unknown is -1, so a default value reads as Unspecified.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kColorSpace
	{
		Unknown = -1,
		Unspecified = 0,
		Srgb = 1,
		Gray = 2,
		Sycc = 3,
		Eycc = 4,
		Cmyk = 5,
	}
}
