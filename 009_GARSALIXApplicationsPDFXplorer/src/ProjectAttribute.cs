/*
 * Samples a one-bit-per-pixel grid into opaque gray 32-bit entries. The constructor derives the
 * number of bytes per row from the width. SelectResource unpacks a small block of bits into one
 * byte per pixel. GenerateRegistry fetches such a block for each output entry and averages it with
 * the addresses weights.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    public class ProjectAttribute : ProjectTree
    {
        private int keywordsID;
        private int windowAvailable;
        private int firstCategory;
        private byte[] lastHandler = null;

        internal ProjectAttribute(DriveLayout keywordsID, PaneInvoker windowAvailable,
        ProcessEventArgs firstCategory, byte[] lastHandler, byte previousLock)
        : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock)
        {
            logCount = 4;
            // Eight bits per byte and a one-bit mask let SelectResource locate and isolate each
            // pixel; bytes per row round up, so a width of 10 gives (10+7)/8 = 2.
            this.windowAvailable = 8;
            this.keywordsID = 1;
            this.firstCategory = (urlCollection + 7) / 8;
            // Scratch block shared by SelectResource and GenerateRegistry, so a sampled block must
            // hold at most 16 cells.
            this.lastHandler = new byte[16];
        }

        internal override int SearchLine(int keywordsID, int windowAvailable)
        {
            // Ignores both arguments.
            return QueueHelper.SearchFile(80817);
        }

        internal override void SelectResource(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock)
        {
            int x, y, i, j, k;
            byte pDst = 0;

            // Fills lastHandler rows of firstCategory bytes each, every byte 0 or 1, starting at
            // column keywordsID and row windowAvailable; rows outside the grid are clamped to the
            // nearest edge row.
            for (int lists = 0; lists < lastHandler; lists++)
            {
                y = windowAvailable + lists;
                if (y < 0) y = 0;
                else if (y >= urlLength) y = urlLength - 1;

                k = y * this.firstCategory;
                int offset = 0;
                x = keywordsID + offset;
                // Columns left of the grid all take the row's first pixel, the top bit of its
                // first byte.
                if (x < 0)
                {
                    x = 0;
                    i = k;
                    j = 7;
                    pDst = (byte)(uriSet[i] >> j);
                    previousLock[lists * firstCategory + offset] = pDst;
                    offset++;
                    while (keywordsID + offset < 0)
                    {
                        previousLock[lists * firstCategory + offset] = pDst;
                        offset++;
                    }
                }

                int nx = Math.Min(firstCategory, urlCollection - keywordsID - offset);

                for (; offset < nx; offset++)
                {
                    x = keywordsID + offset;
                    i = y * this.firstCategory + (x / this.windowAvailable);
                    // Pixels are read most significant bit first: column 10 is bit 7 - 2 = 5 of
                    // the row's second byte.
                    j = 7 - (x % this.windowAvailable);
                    pDst = (byte)((uriSet[i] >> j) & this.keywordsID);
                    previousLock[lists * firstCategory + offset] = pDst;
                }

                // Columns past the right edge repeat the last bit read.
                for (; offset < firstCategory; offset++)
                {
                    previousLock[lists * firstCategory + offset] = pDst;
                }

            }
        }

        internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);

            int p = 0;
            int b = 0;
            int w = (int)cancelAvailable.ToggleBitmap;
            int w2 = w << QueueHelper.SearchFile(80905);
            int xMin = w * windowMap / 2;
            int yMin = w * rootReason / 2;

            short[] addresses = cancelAvailable.IncreaseXmlFile;

            do
            {
                nextUrl.LoadOutline(ref firstCategory, ref lastHandler);
                firstCategory += rootVariable - xMin;
                lastHandler += versionMap - yMin;
                p = 0;
                int y = lastHandler >> 2;
                int dy = ((4 - (lastHandler & 0x3)) * lineID) >> 2;
                int weights = 0;
                int x = firstCategory >> 2;
                int dx = ((4 - (firstCategory & 0x3)) * wrapperInitialized) >> 2;
                int xiw = dx;
                int xiwStart = x;
                int yiwStart = y;

                // Ceiling division gives how many cells the filter box covers in each direction,
                // and these counts size the block fetched below.
                int sumX = (w2 - dx + wrapperInitialized - 1) / wrapperInitialized;
                int sumY = (w2 - dy + lineID - 1) / lineID;

                // The start row is flipped because rows are stored bottom-up.
                SelectResource(xiwStart, urlLength - yiwStart - sumY, sumX, sumY, this.lastHandler);

                int sy = 0;
                do
                {
                    int addrow = addresses[dy];
                    xiw = dx;
                    int sx = 0;
                    do
                    {
                        // Each bit becomes 0 or 255 before weighting, so p ends up as a gray
                        // level.
                        b = 0xFF * this.lastHandler[sy * sumX + sx];
                        int f = (addrow * addresses[xiw] + 0xff) >> 0x8;
                        p += b * f;
                        weights += f;
                        xiw += wrapperInitialized;
                        sx++;
                    } while (xiw < w2);
                    dy += lineID;
                    sy++;
                } while (dy < w2);

                p /= weights;

                if (p < 0) p = 0;
                else if (p > 0xFF) p = 0xFF;

                // The top byte is always 0xFF, and the gray level fills the other three bytes.
                keywordsID[windowAvailable] = (0xFF << 0x18) + (p << 0x10) + (p << 0x8) + p;

                windowAvailable += 1;
                nextUrl = PaneInvoker.DeployEditor(nextUrl);
                previousLock--;
            } while (previousLock > 0);
        }
    }
}
