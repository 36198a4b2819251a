/*
 * Encoder contract that writes an indexed segment to a stream and exposes its settings and tile
 * cache.
 */
using System.IO;

internal interface IImageEncoder
{
	void WriteSegment(int index, Stream stream);

	CodingHeader GetSettings();

	TileCache GetCache();
}
