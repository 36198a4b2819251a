/*
 * Resamples an image held as a byte array into packed 32-bit pixels by weighted filtering. The
 * constructor reads the source size and the "rgb" bytes from the context. ReplaceWindow then fills
 * a run of output pixels: it maps each position through outputHandle and sums the nearby source
 * pixels, weighting each by a row weight times a column weight from the table in valuesCache. Each
 * result takes its alpha from activeLog and its color from the normalized sums.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ImageService : PageEventArgs
    {

        /// <summary>
        /// Source pixels are currentColor bytes apart, with rows stored bottom-up. The bytes at
        /// offset, offset+1 and offset+2 land in bits 16, 8 and 0 of the result.
        /// </summary>
        protected byte[] pixelData;
        protected int sourceWidth;
        protected int sourceHeight;
        /// <summary>
        /// Each product of two table weights is shifted right by this amount before it is summed,
        /// which keeps the long sums smaller at some cost in precision.
        /// </summary>
        protected int weightShift = 5;

        internal ImageService(ContextSet context, PageHelper helper, OutlineSettings settings, byte id) :
            base(context, helper, settings, id)
        {
            currentColor = 4;
            sourceWidth = context.EditDockingPane;
            sourceHeight = context.ClearPage;
            pixelData = ((XmlFileManager)context.InsertGroup).SortOutline["rgb"];
        }
        internal override void ReplaceWindow(int[] destination, int destinationIndex,
            int x, int y, int count)
        {
            outputHandle.GenerateLine(x + queryHeader,
                y + propStoreAvailable, count);

            long[] sums = new long[3];

            int offset = 0;
            int support = (int)valuesCache.DisableVector;
            // Weight indices advance in 1/256 steps of the support, so the loops stop once an
            // index reaches support * 256.
            int weightLimit = support << 8;
            // stepX and stepY move the start of the filter window back from the sample point. Each
            // is the support scaled by lastReason or userDataPosition over 256.
            int stepX = (support * lastReason) >> 8;
            int stepY = (support * userDataPosition) >> 8;
            short[] weights = valuesCache.FindStore;

            do
            {
                outputHandle.AddPage(ref x, ref y);
                x += messageMap - stepX;
                y += valuesCount - stepY;
                sums[2] = sums[1] = sums[0] = 0;
                int startRow = y >> 16;
                // x and y are 16.16 fixed point: the high half picks the first source row or
                // column, and the low half picks the first weight index. Example: a y fraction of
                // 0x4000 with currentVersion 256 gives ((0x10000 - 0x4000) * 256) >> 16 = 192.
                int rowWeightIndex = ((0x10000 - (y & 0xffff)) * currentVersion) >> 16;
                long weightTotal = 0;
                int startColumn = x >> 16;
                int columnWeightIndex = ((0x10000 - (x & 0xffff)) * fontAvailable) >> 16;
                int firstColumnWeightIndex = columnWeightIndex;
                int column = startColumn;
                int row = startRow;
                int clampedColumn = column;
                int clampedRow = row;
                for (; ; )
                {
                    clampedRow = row;
                    // Rows and columns outside the image are clamped to the nearest edge, so
                    // border pixels repeat.
                    if (clampedRow < 0) clampedRow = 0;
                    else if (clampedRow >= sourceHeight) clampedRow = sourceHeight - 1;

                    short rowWeight = weights[rowWeightIndex];
                    columnWeightIndex = firstColumnWeightIndex;
                    for (; ; )
                    {
                        clampedColumn = column;
                        if (clampedColumn < 0) clampedColumn = 0;
                        else if (clampedColumn >= sourceWidth) clampedColumn = sourceWidth - 1;

                        // Rows are flipped: row 0 is read from the last stored row.
                        offset = ((sourceHeight - clampedRow - 1) * sourceWidth + clampedColumn) * currentColor;

                        // The two 16-bit weights multiply to a large value; it is shifted by
                        // weightShift with rounding and the channel sums are kept as long.
                        long weight = (rowWeight * weights[columnWeightIndex] + 128) >> weightShift;
                        sums[0] += pixelData[offset] * weight;
                        sums[1] += pixelData[offset + 1] * weight;
                        sums[2] += pixelData[offset + 2] * weight;
                        weightTotal += weight;

                        columnWeightIndex += fontAvailable;
                        if (columnWeightIndex >= weightLimit) break;
                        column += 1;
                    }

                    rowWeightIndex += currentVersion;
                    if (rowWeightIndex >= weightLimit) break;
                    column = startColumn;
                    row += 1;
                }
                // Dividing by the summed weights normalizes the result. Sums can fall below 0 or
                // exceed 255 when weights are negative, so they are clamped to the byte range.
                sums[0] /= weightTotal;
                sums[1] /= weightTotal;
                sums[2] /= weightTotal;
                if (sums[0] < 0) sums[0] = 0;
                if (sums[1] < 0) sums[1] = 0;
                if (sums[2] < 0) sums[2] = 0;
                if (sums[0] > 255) { sums[0] = 255; }
                if (sums[1] > 255) { sums[1] = 255; }
                if (sums[2] > 255) { sums[2] = 255; }

                // Alpha is 255 scaled by activeLog/256 with rounding. For example, activeLog 128
                // gives (32640 + 128) >> 8 = 128.
                destination[destinationIndex] = ((255 * activeLog + 128) >> 8 << 24) + ((int)sums[0] << 16) + ((int)sums[1] << 8) + (int)sums[2];
                destinationIndex += 1;

                outputHandle = PageHelper.ResolveControl(outputHandle);
                count--;
            } while (count > 0);
        }
    }
}
