/*
 * Turns an image with one byte per sample into a packed bit image by comparing each sample with a
 * threshold fixed at construction. The two BuildFile overloads do the same work, one over flat
 * buffers indexed by row times width and one over jagged per-row arrays. Both walk every source
 * row and column, work out the target byte and bit from the column, and OR that bit in.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class FunctionTable : PackageAttribute
    {
        /// <summary>
        /// Samples at or above this value take the first looked-up result in BuildFile and samples
        /// below take the second; for example, with 128 a sample of 128 takes the first and 127
        /// takes the second.
        /// </summary>
        private byte threshold;
        public FunctionTable(byte threshold)
        {
            this.threshold = threshold;
        }

        internal override void BuildFile(DeviceSerializer source, LineSet target)
        {
            int column;
            int row;
            byte packed;
            byte bit;    
            // Target bytes per row come from the target width through looked-up constants. Rows in
            // the target are addressed with this stride, while the source width is used only for
            // reading.
            int stride = (target.urlLength + QueueHelper.SearchFile(79401)) / QueueHelper.SearchFile(79405);

            for (row = QueueHelper.SearchFile(79409); row < source.firstPropStore; row += QueueHelper.SearchFile(79453))
            {
                for (column = QueueHelper.SearchFile(79413); column < source.urlLength; column += QueueHelper.SearchFile(79449))
                {
                    bit = (byte)(source.JoinTextFile[row * source.urlLength + column] >= threshold ? QueueHelper.SearchFile(79421) : QueueHelper.SearchFile(79417));
                    if (bit == QueueHelper.SearchFile(79425))
                    {
                        packed = target.JoinTextFile[row * stride + column / QueueHelper.SearchFile(79429)];
                        // The existing target byte is read and ORed, so bits are only ever added
                        // and never cleared. The target must therefore start cleared to hold
                        // exactly the thresholded image. The shift position comes from the column
                        // remainder after masking.
                        packed = (byte)(packed | bit << (QueueHelper.SearchFile(79433) - column % QueueHelper.SearchFile(79437) & QueueHelper.SearchFile(79441)));
                        target.JoinTextFile[row * stride + column / QueueHelper.SearchFile(79445)] = packed;
                    }
                }
            }
        }

        internal override void BuildFile(XmlFileOptions source, ClientOptions target)
        {
            int column;
            int row;
            byte packed;
            byte[][] sourceRows;
            byte[][] targetRows;
            byte bit;
            int stride = (target.urlLength + QueueHelper.SearchFile(79457)) / QueueHelper.SearchFile(79461);
            sourceRows = source.JoinTextFile;
            targetRows = target.JoinTextFile;

            for (row = QueueHelper.SearchFile(79465); row < source.firstPropStore; row += QueueHelper.SearchFile(79509))
            {
                for (column = QueueHelper.SearchFile(79469); column < source.urlLength; column += QueueHelper.SearchFile(79505))
                {
                    // This is the same threshold test as the flat overload, but each row is its
                    // own array here, so the row needs no offset multiply.
                    bit = (byte)(sourceRows[row][column] >= threshold ? QueueHelper.SearchFile(79477) : QueueHelper.SearchFile(79473));
                    if (bit == QueueHelper.SearchFile(79481))
                    {
                        packed = targetRows[row][column / QueueHelper.SearchFile(79485)];
                        packed = (byte)(packed | bit << (QueueHelper.SearchFile(79489) - column % QueueHelper.SearchFile(79493) & QueueHelper.SearchFile(79497)));
                        targetRows[row][column / QueueHelper.SearchFile(79501)] = packed;
                    }
                }
            }
        }

    }

    

}
