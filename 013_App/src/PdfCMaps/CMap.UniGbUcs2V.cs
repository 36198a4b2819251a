/*
 * Builds a new vertical CMap named UniGB-UCS2-V on each call, with one codespace range, 22 ranges
 * unpacked from a packed array and four values appended to its Table list.
 */
namespace PdfCMaps;

internal partial class CMap
{
    private static CMap CreateUniGbVertical()
    {
        CMap cMap = new CMap();
        cMap.Name = "UniGB-UCS2-V";
        cMap.Horizontal = false;
        cMap.Codespaces.Add(new Compression.Strategies.CodespaceRange(0, 0, 0));

        // Each row holds a start code, a packed word and a third value that goes unchanged to
        // CidRange; the packed word carries one number in its upper bits and a kind in its low two
        // bits.
        System.UInt16[,] rangeData = new System.UInt16[22, 3]
        {
          { 8212, 0, 598 },
          { 8230, 0, 599 },
          { 8741, 0, 7708 },
          { 12289, 6, 0 },
          { 12296, 29, 584 },
          { 12304, 5, 594 },
          { 12307, 0, 7706 },
          { 12308, 5, 582 },
          { 12310, 5, 592 },
          { 65281, 0, 578 },
          { 65288, 5, 580 },
          { 65292, 0, 573 },
          { 65294, 0, 7707 },
          { 65306, 5, 576 },
          { 65309, 0, 7708 },
          { 65311, 0, 579 },
          { 65339, 0, 7709 },
          { 65341, 0, 7710 },
          { 65343, 0, 600 },
          { 65371, 0, 596 },
          { 65373, 6, 2 },
          { 65507, 0, 7711 }
        };

        System.Int32 count = rangeData.GetLength(0);
        for (System.Int32 i = 0; i < count; ++i)
        {
            // Unpacking 29 gives 29 >> 2 = 7 as the second argument and 29 & 3 = 1 as the kind; a
            // packed 0 gives 0 and kind 0.
            cMap.Ranges.Add(new ColorModels.CidRange(rangeData[i, 0], (System.UInt16)(rangeData[i, 1] >> 2 & 65535), (CMapMapping.CodeKind)(rangeData[i, 1] & 3), rangeData[i, 2]));
        }
        System.UInt16[] table = new System.UInt16[]
        {
          575,
          574,
          597,
          7704
        };

        // These values are added after all ranges, in array order.
        cMap.Table.AddRange((System.Collections.Generic.IEnumerable<System.UInt16>)table);

        return cMap;
    }
}
