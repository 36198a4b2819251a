/*
 * Resamples a grid of four-byte cells into packed 32-bit entries, one per step. The constructor
 * takes the grid, its width and its height from the DriveLayout. GenerateRegistry walks
 * previousLock steps: it takes each source position from nextUrl, weights the covered cells with
 * the addresses table, and writes the clamped average into keywordsID. When a ConditionStack was
 * supplied, it runs first over the same span, and its results replace the top byte of every
 * written entry.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class PartitionStream : ProjectStack
    {
        private ConditionStack previousLock;
        protected byte[] uriSet;
        protected int urlCollection;
        protected int urlLength;
        protected int firstPropStore = 8;

        internal PartitionStream(DriveLayout keywordsID, PaneInvoker windowAvailable,
            ProcessEventArgs firstCategory, byte lastHandler, ConditionStack previousLock)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler)
        {
            // Four bytes per cell; this is the stride used when indexing uriSet.
            logCount = 4;
            // Grid width and height in cells; sample coordinates are clamped to these, so cells
            // outside the grid repeat the edge.
            urlCollection = keywordsID.IncreaseForm;
            urlLength = keywordsID.SaveComponent;
            this.previousLock = previousLock;
            uriSet = (keywordsID.GenerateRegistry as ToolboxDesigner).GenerateView[0];
        }

        internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);

            int[] nf_array = new int[4];

            int b = 0;
            int nextbase = windowAvailable;
            int w = (int)cancelAvailable.ToggleBitmap;
            int w2 = w << QueueHelper.SearchFile(81081);
            // Half the filter footprint, subtracted below so that the sample box is centred on the
            // position nextUrl reports.
            int xMin = w * windowMap / 2;
            int yMin = w * rootReason / 2;

            short[] addresses = cancelAvailable.IncreaseXmlFile;

            // One value per output entry, filled by the other stack before the main loop.
            int[] cs = new int[previousLock];
            if (this.previousLock != null)
            {
                this.previousLock.GenerateRegistry(cs, 0, firstCategory, lastHandler, previousLock);
            }

            // A do-while, so at least one entry is written even when previousLock is zero.
            do // For each row
            {
                nextUrl.LoadOutline(ref firstCategory, ref lastHandler);
                firstCategory += rootVariable - xMin;
                lastHandler += versionMap - yMin;

                nf_array[0] = nf_array[1] = nf_array[2] = nf_array[3] = 0;

                // Positions are in quarter-cell units: the shift gives the cell and the low two
                // bits the fraction. A fraction of 1 with lineID 256 starts dy at (3*256)>>2 =
                // 192.
                int y = lastHandler >> 2;
                int dy = ((4 - (lastHandler & 0x3)) * lineID) >> 2;
                int weights = 0;
                int x = firstCategory >> 2;
                int dx = ((4 - (firstCategory & 0x3)) * wrapperInitialized) >> 2;
                int xMaxC, xiw = dx;
                int yMaxCLocal;

                int yc = y;
                do // For each row of blocks in the box
                {
                    yMaxCLocal = yc;
                    if (yMaxCLocal < 0) yMaxCLocal = 0;
                    else if (yMaxCLocal >= urlLength) yMaxCLocal = urlLength - 1;

                    int addrow = addresses[dy];
                    xiw = dx;
                    int xc = x;
                    do // For each block in the row
                    {
                        xMaxC = xc;
                        if (xMaxC < 0) xMaxC = 0;
                        else if (xMaxC >= urlCollection) xMaxC = urlCollection - 1;
                        // Rows are stored bottom-up; with width 10 and height 5, cell (2, 0)
                        // starts at byte ((5-0-1)*10+2)*4 = 168.
                        b = ((urlLength - yMaxCLocal - 1) * urlCollection + xMaxC) * logCount;

                        // Row and column weights are multiplied and scaled down by 256, rounding
                        // up: 128 and 128 give (16384+255)>>8 = 64.
                        int f = (addrow * addresses[xiw] + 0xff) >> 0x8;

                        nf_array[0] += uriSet[b] * f;
                        nf_array[1] += uriSet[b + 1] * f;
                        nf_array[2] += uriSet[b + 2] * f;
                        nf_array[3] += uriSet[b + 3] * f;

                        weights += f;
                        xiw += wrapperInitialized;
                        xc++;
                    } while (xiw < w2);
                    dy += lineID;
                    yc++;
                } while (dy < w2);

                nf_array[0] /= weights;
                nf_array[1] /= weights;
                nf_array[2] /= weights;
                nf_array[3] /= weights;

                if (nf_array[0] < 0) nf_array[0] = 0;
                if (nf_array[1] < 0) nf_array[1] = 0;
                if (nf_array[2] < 0) nf_array[2] = 0;
                if (nf_array[3] < 0) nf_array[3] = 0;

                if (nf_array[0] > 255)
                {
                    nf_array[0] = 255;
                }

                if (nf_array[1] > 255)
                {
                    nf_array[1] = 255;
                }

                if (nf_array[2] > 255)
                {
                    nf_array[2] = 255;
                }

                if (nf_array[3] > 255)
                {
                    nf_array[3] = 255;
                }

                // Channels 0, 1 and 2 go to the low, second and third bytes; channel 3 is scaled
                // by nodeInitialized with rounding before it becomes the top byte.
                keywordsID[windowAvailable] = ((nf_array[3] * nodeInitialized + 0x80) >> 0x8 << 0x18) + (nf_array[2] << 0x10) + (nf_array[1] << 0x8) + nf_array[0];

                windowAvailable += 1;

                nextUrl = PaneInvoker.DeployEditor(nextUrl);
                previousLock--;
            } while (previousLock > 0);

            if (this.previousLock != null)
            {
                // Only the top byte of each entry written above is replaced, using the low byte of
                // the matching cs value.
                for (int j = 0; j < cs.Length; j++)
                {
                    keywordsID[nextbase + j] = (keywordsID[nextbase + j] & 0xFFFFFF) +
                        (((cs[j] & 0xFF) * nodeInitialized + 0x80) >> 0x8 << 0x18);
                }
            }
        }
    }
}
