/// <summary>
/// Tile decoding contract in which most methods take an ImageStream and CallbackDelegates and
/// return a success flag. DecodeRaw takes a tile index plus a byte buffer and length, and
/// DecodePrecinct takes encoder parameters and an image instead.
/// </summary>
internal interface ITileDecoder
{
	bool DecodeCodeBlock(ImageStream stream, Image2 image, CallbackDelegates callbacks);

	bool DecodeTile(ImageStream stream, CallbackDelegates callbacks);

	bool DecodeRaw(uint tileIndex, byte[] data, uint length, ImageStream stream, CallbackDelegates callbacks);

	bool ValidateTile(ImageStream stream, CallbackDelegates callbacks);

	void Reset();

	bool DecodePrecinct(EncoderParameters2 parameters, Image2 image, CallbackDelegates callbacks);
}
