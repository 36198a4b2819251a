/*
 * Two output formats; Bmp is zero, so it is the default.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kOutputFormat
	{
		Bmp = 0,
		Tiff = 1,
	}
}
