/*
 * Contract that turns one byte array into a returned byte array.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00003
{
	internal interface IByteTransform
	{
		byte[] Transform(byte[] data);
	}
}
