/*
 * Unpacks sample data read from the shared handler's stream into a byte array owned by the caller.
 * The constructor derives a per-block stride (the int field outputCache) from the handler's
 * ListPartition and RebuildDrive. It also records the output mode in the inherited childLock flag.
 * UnregisterPage uses lastHandler.ListPartition to pick one of five decoders, seeks to
 * keywordsToken strides plus a scaled column offset, reads the bytes it needs, and writes either
 * one output byte per sample or a sample byte followed by a constant byte. PublishPciture is a
 * thin entry point that forwards to UnregisterPage.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class QueueOptions : StubHelper
    {
        /// <summary>
        /// Stride in stream bytes between successive keywordsToken blocks, set once in the
        /// constructor. When no constructor branch assigns it, it stays zero, and every block then
        /// seeks to the same base position.
        /// </summary>
        int outputCache;
        /// <summary>
        /// Holds the stream position of the most recent seek in UnregisterPage. The method's own
        /// parentValues parameter shadows this field, so only this.parentValues refers to it.
        /// </summary>
        private int parentValues;

        internal QueueOptions(ImageContext nextValues, bool keywordsToken)
            : base(nextValues)
        {
            // The stride is chosen by how far partition lies from a base constant. Cases 0, 1 and
            // 3 each offset RebuildDrive by one constant and then integer-divide by another.
            int partition = nextValues.ListPartition;
            switch (partition - AspectSettings.DisposeTreeNode(106496))
            {
                case 0:
                    outputCache = (nextValues.RebuildDrive + AspectSettings.DisposeTreeNode(106508)) / AspectSettings.DisposeTreeNode(106512);
                    break;
                case 1:
                    outputCache = (nextValues.RebuildDrive + AspectSettings.DisposeTreeNode(106516)) / AspectSettings.DisposeTreeNode(106520);
                    break;
                case 3:
                    outputCache = (nextValues.RebuildDrive + AspectSettings.DisposeTreeNode(106524)) / AspectSettings.DisposeTreeNode(106528);
                    break;
                // This offset assigns nothing, so outputCache keeps its default of zero.
                case 2:
                    break;
                default:
                    // Partitions outside the four switch offsets are compared with two further
                    // constants. One match takes RebuildDrive unchanged, the other multiplies it
                    // by a constant, and any other value leaves the stride at zero.
                    if (partition == AspectSettings.DisposeTreeNode(106500))
                    {
                        outputCache = nextValues.RebuildDrive;
                    }
                    else if (partition == AspectSettings.DisposeTreeNode(106504))
                    {
                        outputCache = AspectSettings.DisposeTreeNode(106532) * nextValues.RebuildDrive;
                    }
                    break;
            }
            // childLock is inherited from StubHelper. In every UnregisterPage branch it selects
            // between interleaved two-byte output and packed one-byte output.
            childLock = keywordsToken;
        }

        /// <summary>
        /// Passes a fixed sample count to UnregisterPage, along with the caller's destination array
        /// and starting offset unchanged.
        /// </summary>
        internal override void PublishPciture(int nextValues, int keywordsToken, byte[] addressPosition, int outputCache)
        {
            UnregisterPage(nextValues, keywordsToken, AspectSettings.DisposeTreeNode(105972), addressPosition, outputCache);
        }

        /// <summary>
        /// nextValues is the first sample index within the block, keywordsToken the block index,
        /// addressPosition the sample count, outputCache the destination array and parentValues the
        /// destination offset. These parameters shadow the fields, so this.outputCache means the
        /// stride. If ListPartition matches none of the five constants, nothing is read or written.
        /// </summary>
        internal override void UnregisterPage(int nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues)
        {
            if (lastHandler.ListPartition == AspectSettings.DisposeTreeNode(105976))
            {
                int byteCount = (addressPosition + AspectSettings.DisposeTreeNode(105980)) / AspectSettings.DisposeTreeNode(105984) + AspectSettings.DisposeTreeNode(105988);
                byte[] buffer = new byte[byteCount];
                // The seek is keywordsToken whole strides plus nextValues reduced by integer
                // division. The remainder of nextValues is not dropped; the shift below uses it to
                // start at the right place inside the first byte.
                this.parentValues = keywordsToken * this.outputCache + nextValues / AspectSettings.DisposeTreeNode(105992);
                lastHandler.SplitImage.Position = this.parentValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(105996), byteCount);
                // The bool is mapped to 0 or 1 and compared with a constant to pick the output
                // layout for this branch.
                if ((childLock ? 1 : 0) == AspectSettings.DisposeTreeNode(106000))
                {
                    // byteIndex is a running cursor into buffer. It advances independently of i,
                    // driven by the running value of nextValues.
                    int byteIndex = AspectSettings.DisposeTreeNode(106004);
                    for (int i = AspectSettings.DisposeTreeNode(106008); i < addressPosition; i += AspectSettings.DisposeTreeNode(106068))
                    {
                        // The current source byte is shifted right by an amount computed from
                        // nextValues modulo a divisor, then masked and scaled by a constant. The
                        // destination index steps by a fixed multiple of i, and the byte after it
                        // is filled with a constant.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106012) * i] = (byte)((buffer[byteIndex] >> (AspectSettings.DisposeTreeNode(106016) - nextValues % AspectSettings.DisposeTreeNode(106020) & AspectSettings.DisposeTreeNode(106024)) & AspectSettings.DisposeTreeNode(106028)) * AspectSettings.DisposeTreeNode(106032));
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106036) * i + AspectSettings.DisposeTreeNode(106040)] = (byte)AspectSettings.DisposeTreeNode(106044);
                        nextValues += AspectSettings.DisposeTreeNode(106048);
                        // If nextValues is not a multiple of the divisor, a fixed constant decides
                        // whether the cursor moves. If it is a multiple, the cursor moves only
                        // when nextValues, compared as unsigned, exceeds another constant, so a
                        // negative nextValues counts as very large.
                        if ((byte)(nextValues % AspectSettings.DisposeTreeNode(106052) != 0 ? AspectSettings.DisposeTreeNode(106060) : (uint)nextValues > (uint)AspectSettings.DisposeTreeNode(106056) ? 1 : 0) != 0)
                        {
                            byteIndex += AspectSettings.DisposeTreeNode(106064);
                        }
                    }
                }
                else
                {
                    int byteIndex = AspectSettings.DisposeTreeNode(106072);
                    for (int i = AspectSettings.DisposeTreeNode(106076); i < addressPosition; i += AspectSettings.DisposeTreeNode(106120))
                    {
                        // Uses the same bit extraction and cursor rule as the interleaved loop
                        // above. Samples land at consecutive destination positions with no filler
                        // byte.
                        outputCache[parentValues + i] = (byte)((buffer[byteIndex] >> (AspectSettings.DisposeTreeNode(106080) - nextValues % AspectSettings.DisposeTreeNode(106084) & AspectSettings.DisposeTreeNode(106088)) & AspectSettings.DisposeTreeNode(106092)) * AspectSettings.DisposeTreeNode(106096));
                        nextValues += AspectSettings.DisposeTreeNode(106100);
                        if ((byte)(nextValues % AspectSettings.DisposeTreeNode(106104) != 0 ? AspectSettings.DisposeTreeNode(106112) : (uint)nextValues > (uint)AspectSettings.DisposeTreeNode(106108) ? 1 : 0) != 0)
                        {
                            byteIndex += AspectSettings.DisposeTreeNode(106116);
                        }
                    }
                }
            }
            else if (lastHandler.ListPartition == AspectSettings.DisposeTreeNode(106124))
            {
                int byteCount = (addressPosition + AspectSettings.DisposeTreeNode(106128)) / AspectSettings.DisposeTreeNode(106132);
                byte[] buffer = new byte[byteCount];
                // Source bytes here are indexed by i rather than by a running cursor. The sub-byte
                // shift also comes from the loop index i.
                this.parentValues = keywordsToken * this.outputCache + nextValues / AspectSettings.DisposeTreeNode(106136);
                lastHandler.SplitImage.Position = this.parentValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(106140), byteCount);
                if ((childLock ? 1 : 0) == AspectSettings.DisposeTreeNode(106144))
                {
                    for (int i = AspectSettings.DisposeTreeNode(106148); i < addressPosition; i += AspectSettings.DisposeTreeNode(106196))
                    {
                        // The shift is a constant multiple of the distance between a constant and
                        // i modulo a divisor, so the extracted field moves across each source byte
                        // as i grows.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106152) * i] = (byte)((buffer[i / AspectSettings.DisposeTreeNode(106156)] >> (AspectSettings.DisposeTreeNode(106160) * (AspectSettings.DisposeTreeNode(106164) - i % AspectSettings.DisposeTreeNode(106168)) & AspectSettings.DisposeTreeNode(106172)) & AspectSettings.DisposeTreeNode(106176)) * AspectSettings.DisposeTreeNode(106180));
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106184) * i + AspectSettings.DisposeTreeNode(106188)] = (byte)AspectSettings.DisposeTreeNode(106192);
                    }
                }
                else
                {
                    for (int i = AspectSettings.DisposeTreeNode(106200); i < addressPosition; i += AspectSettings.DisposeTreeNode(106232))
                    {
                        outputCache[parentValues + i] = (byte)((buffer[i / AspectSettings.DisposeTreeNode(106204)] >> (AspectSettings.DisposeTreeNode(106208) * (AspectSettings.DisposeTreeNode(106212) - i % AspectSettings.DisposeTreeNode(106216)) & AspectSettings.DisposeTreeNode(106220)) & AspectSettings.DisposeTreeNode(106224)) * AspectSettings.DisposeTreeNode(106228));
                    }
                }
            }
            else if (lastHandler.ListPartition == AspectSettings.DisposeTreeNode(106236))
            {
                int byteCount = (addressPosition + AspectSettings.DisposeTreeNode(106240)) / AspectSettings.DisposeTreeNode(106244);
                byte[] buffer = new byte[byteCount];
                this.parentValues = keywordsToken * this.outputCache + nextValues / AspectSettings.DisposeTreeNode(106248);
                lastHandler.SplitImage.Position = this.parentValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(106252), byteCount);
                if ((childLock ? 1 : 0) == AspectSettings.DisposeTreeNode(106256))
                {
                    for (int i = AspectSettings.DisposeTreeNode(106260); i < addressPosition; i += AspectSettings.DisposeTreeNode(106320))
                    {
                        // Unlike the two decoders above, this one stores the masked field without
                        // multiplying it by a scale factor.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106264) * i] = (byte)(buffer[i / AspectSettings.DisposeTreeNode(106268)] >> (AspectSettings.DisposeTreeNode(106272) * (AspectSettings.DisposeTreeNode(106276) - i % AspectSettings.DisposeTreeNode(106280)) & AspectSettings.DisposeTreeNode(106284)) & AspectSettings.DisposeTreeNode(106288));
                        // Reads back the field just written and adds it to a left-shifted copy of
                        // itself. The byte cast keeps only the low eight bits of the sum.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106292) * i] = (byte)(outputCache[parentValues + AspectSettings.DisposeTreeNode(106296) * i] + (outputCache[parentValues + AspectSettings.DisposeTreeNode(106300) * i] << AspectSettings.DisposeTreeNode(106304)));
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106308) * i + AspectSettings.DisposeTreeNode(106312)] = (byte)AspectSettings.DisposeTreeNode(106316);
                    }
                }
                else
                {
                    for (int i = AspectSettings.DisposeTreeNode(106324); i < addressPosition; i += AspectSettings.DisposeTreeNode(106356))
                    {
                        outputCache[parentValues + i] = (byte)(buffer[i / AspectSettings.DisposeTreeNode(106328)] >> (AspectSettings.DisposeTreeNode(106332) * (AspectSettings.DisposeTreeNode(106336) - i % AspectSettings.DisposeTreeNode(106340)) & AspectSettings.DisposeTreeNode(106344)) & AspectSettings.DisposeTreeNode(106348));
                        // Applies the same widening step in place for the packed layout.
                        outputCache[parentValues + i] = (byte)(outputCache[parentValues + i] + (outputCache[parentValues + i] << AspectSettings.DisposeTreeNode(106352)));
                    }
                }
            }
            else if (lastHandler.ListPartition == AspectSettings.DisposeTreeNode(106360))
            {
                // Each sample occupies one whole source byte here. The read length therefore
                // equals the sample count, and nextValues is added to the seek without scaling.
                int byteCount = addressPosition;
                byte[] buffer = new byte[byteCount];
                this.parentValues = keywordsToken * this.outputCache + nextValues;
                lastHandler.SplitImage.Position = this.parentValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(106364), byteCount);
                if ((childLock ? 1 : 0) == AspectSettings.DisposeTreeNode(106368))
                {
                    for (int i = AspectSettings.DisposeTreeNode(106372); i < addressPosition; i += AspectSettings.DisposeTreeNode(106392))
                    {
                        // Source bytes are copied unchanged. The only difference from the packed
                        // loop below is the destination spacing and the constant filler byte.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106376) * i] = buffer[i];
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106380) * i + AspectSettings.DisposeTreeNode(106384)] = (byte)AspectSettings.DisposeTreeNode(106388);
                    }
                }
                else
                {
                    for (int i = AspectSettings.DisposeTreeNode(106396); i < addressPosition; i += AspectSettings.DisposeTreeNode(106400))
                    {
                        outputCache[parentValues + i] = buffer[i];
                    }
                }
            }
            else if (lastHandler.ListPartition == AspectSettings.DisposeTreeNode(106404))
            {
                // Each sample spans a constant number of source bytes, so both the read length and
                // the column offset in the seek are multiplied by constants.
                int byteCount = AspectSettings.DisposeTreeNode(106408) * addressPosition;
                byte[] buffer = new byte[byteCount];
                this.parentValues = keywordsToken * this.outputCache + nextValues * AspectSettings.DisposeTreeNode(106412);
                lastHandler.SplitImage.Position = this.parentValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(106416), byteCount);
                if ((childLock ? 1 : 0) == AspectSettings.DisposeTreeNode(106420))
                {
                    for (int i = AspectSettings.DisposeTreeNode(106424); i < addressPosition; i += AspectSettings.DisposeTreeNode(106464))
                    {
                        // Combines two adjacent source bytes per sample: the first times a weight
                        // plus the second, integer-divided by a constant, then truncated to a
                        // byte.
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106428) * i] = (byte)((buffer[AspectSettings.DisposeTreeNode(106432) * i] * AspectSettings.DisposeTreeNode(106436) + buffer[AspectSettings.DisposeTreeNode(106440) * i + AspectSettings.DisposeTreeNode(106444)]) / AspectSettings.DisposeTreeNode(106448));
                        outputCache[parentValues + AspectSettings.DisposeTreeNode(106452) * i + AspectSettings.DisposeTreeNode(106456)] = (byte)AspectSettings.DisposeTreeNode(106460);
                    }
                }
                else
                {
                    for (int i = AspectSettings.DisposeTreeNode(106468); i < addressPosition; i += AspectSettings.DisposeTreeNode(106492))
                    {
                        // Uses the same two-byte combination, written to consecutive destination
                        // positions without filler.
                        outputCache[parentValues + i] = (byte)((buffer[AspectSettings.DisposeTreeNode(106472) * i] * AspectSettings.DisposeTreeNode(106476) + buffer[AspectSettings.DisposeTreeNode(106480) * i + AspectSettings.DisposeTreeNode(106484)]) / AspectSettings.DisposeTreeNode(106488));
                    }
                }
            }
        }
    }
}
