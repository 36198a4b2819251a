/*
 * Public two-valued enum naming the codec kinds J2k and Jp2, with J2k as 0.
 */
namespace BitMiracle.Jpeg2k
{
	public enum J2kCodec
	{
		J2k,

		Jp2
	}
}
