/// <summary>
/// Tile-level coding contract in which most calls take an ImageStream and CallbackDelegates and
/// return a success flag. ReadTileHeader hands back the tile index, data size, bounds x0 to y1,
/// component count and a more-tiles flag through out parameters. WriteTileData takes a tile index
/// with a byte buffer and length. Other members set the region, layers, quality and length, skip a
/// tile, attach decoder parameters, or check a value.
/// </summary>
internal interface ITileCoder
{
	bool TryGetCodeBlock(ImageStream stream, out Image2 image, CallbackDelegates callbacks);

	bool TryStoreCodeBlock(ImageStream stream, Image2 image, CallbackDelegates callbacks);

	bool ReadTileHeader(out uint tileIndex, out uint dataSize, out int x0, out int y0, out int x1, out int y1, out uint componentCount, out bool hasMore, ImageStream stream, CallbackDelegates callbacks);

	bool WriteTileData(uint tileIndex, byte[] data, uint length, ImageStream stream, CallbackDelegates callbacks);

	bool SkipTile(ImageStream stream, CallbackDelegates callbacks);

	void Reset();

	void AttachMarker(DecoderParameters parameters);

	bool ReadLayers(uint count, uint[] values, CallbackDelegates callbacks);

	bool SetRegion(Image2 image, int x0, int y0, int x1, int y1, CallbackDelegates callbacks);

	bool ApplyQuality(ImageStream stream, Image2 image, CallbackDelegates callbacks, uint value);

	bool SetLength(uint length, CallbackDelegates callbacks);

	bool IsValid(uint value);
}
