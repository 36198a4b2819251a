namespace GARSALIX.Components.PDF4NET.Imaging.Tiff
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum TiffCompression
	{
		Uncompressed = 1,
		CCITT1D = 2,
		Group3Fax = 3,
		Group4Fax = 4,
		LZW = 5,
		JPEG = 6,
		JPEG2 = 7,
		AdobeDeflate = 8,
		PackBits = 32773,
		Zip = 32946,
		Lzw = LZW
	}
}
