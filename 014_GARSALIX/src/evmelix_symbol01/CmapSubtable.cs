/*
 * Holds the fields read for one character-map subtable: platform, encoding, offset, format,
 * length, plus arrays of character codes and glyph indices.
 */
namespace evmelix_symbol01{
	internal class CmapSubtable
	{
	    public ushort PlatformId;
	    public ushort EncodingId;
	    public int Offset;
	    public ushort Format;
	    public ushort Length;
	    public ushort[] CharacterCodes;
	    public ushort[] GlyphIndices;
	}
}
