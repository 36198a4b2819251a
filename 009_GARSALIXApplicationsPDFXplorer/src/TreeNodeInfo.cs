/*
 * Decodes a bilevel image row by row from a packed bit stream, coding each row against the row
 * above it. ReduceGroup sets up a PathResolver bit reader with DetachView, then calls SplitProject
 * once per row; SplitProject reads mode codes from the bit window and paints pixel spans into the
 * row through UnregisterPage. LoadMenu and FormatSelection read variable-length run codes from the
 * whiteCodes and blackCodes tables. GenerateOutline and PublishPciture find colour changes on the
 * reference row. Every bit read goes through AllocateQueue, which shifts the window and refills it
 * from the input bytes, so all decoding shares one cursor.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class TreeNodeInfo
    {
        /// <summary>
        /// Lookup tables loaded once by the static constructor. LoadMenu reads whiteCodes and
        /// blackCodes as value/length entries; UnregisterPage indexes startMasks and endMasks by
        /// the bit position inside a byte.
        /// </summary>
        internal static short[] whiteCodes;
        internal static short[] blackCodes;
        internal static byte[] startMasks;
        internal static byte[] endMasks;

        public TreeNodeInfo() { }

        /// <summary>
        /// Each table is sized by one DisposeTreeNode call and filled by
        /// AspectSettings.GenerateOutline from a second id, so the tables exist before any static
        /// decode method runs.
        /// </summary>
        static TreeNodeInfo()
        {
            short[] whiteTable;
            short[] blackTable;
            byte[] startTable;
            byte[] endTable;

            whiteTable = new short[AspectSettings.DisposeTreeNode(1644618)];
            AspectSettings.GenerateOutline(whiteTable, 1644622);
            whiteCodes = whiteTable;

            blackTable = new short[AspectSettings.DisposeTreeNode(1645840)];
            AspectSettings.GenerateOutline(blackTable, 1645844);
            blackCodes = blackTable;

            startTable = new byte[AspectSettings.DisposeTreeNode(1647126)];
            AspectSettings.GenerateOutline(startTable, 1647130);
            startMasks = startTable;

            endTable = new byte[AspectSettings.DisposeTreeNode(1647139)];
            AspectSettings.GenerateOutline(endTable, 1647143);
            endMasks = endTable;
        }

        /// <summary>
        /// Prepares a PathResolver for decoding. It stores the width, height, input buffer, end and
        /// read offset, and sets the bit counter childLock. It then packs the first input bytes
        /// into the bit window lastHandler. The loop stops at dataEnd or after a fixed count of
        /// bytes, so short input leaves the lower part of the window zero.
        /// </summary>
        internal static void DetachView(PathResolver state, int width, int height, byte[] data, int dataOffset, int dataEnd)
        {
            int index;
            uint bits = (uint)AspectSettings.DisposeTreeNode(1644022);

            state.nextValues = width;
            state.keywordsToken = height;
            state.addressPosition = data;
            state.outputCache = dataEnd;
            state.parentValues = dataOffset;
            state.childLock = AspectSettings.DisposeTreeNode(1644026);
            for (index = AspectSettings.DisposeTreeNode(1644030);
                (dataOffset + index >= dataEnd ? AspectSettings.DisposeTreeNode(1644054) : index < AspectSettings.DisposeTreeNode(1644050) ? 1 : 0) != 0;
                index += AspectSettings.DisposeTreeNode(1644046))
                bits |= (uint)data[dataOffset + index] << (((AspectSettings.DisposeTreeNode(1644034) - index) << AspectSettings.DisposeTreeNode(1644038)) & AspectSettings.DisposeTreeNode(1644042));
            state.lastHandler = bits;
        }

        /// <summary>
        /// Consumes count bits. The window is shifted left so that the next unread bits sit at the
        /// top, and the bit counter grows by count. The loop then moves whole bytes into the freed
        /// low end.
        /// </summary>
        internal static void AllocateQueue(PathResolver state, int count)
        {
            state.lastHandler = state.lastHandler << (count & AspectSettings.DisposeTreeNode(1644058));
            state.childLock += count;

            while ((state.childLock < AspectSettings.DisposeTreeNode(1644082) ? 1 : 0) == AspectSettings.DisposeTreeNode(1644086))
            {
                state.childLock -= AspectSettings.DisposeTreeNode(1644062);
                // Bytes at or past outputCache (the input end) are never read, yet parentValues
                // still advances, so after the end of input the window fills with zero bits
                // instead of throwing.
                if (state.parentValues + AspectSettings.DisposeTreeNode(1644066) < state.outputCache)
                    state.lastHandler = state.lastHandler | ((uint)state.addressPosition[state.parentValues + AspectSettings.DisposeTreeNode(1644070)] << (state.childLock & AspectSettings.DisposeTreeNode(1644074)));
                state.parentValues += AspectSettings.DisposeTreeNode(1644078);
            }
        }

        /// <summary>
        /// Scans one packed row for the next pixel whose colour differs from the pixel colour at
        /// the start, and returns its position, or end if none is found. A null row returns end at
        /// once, which treats a missing reference row as having no colour changes.
        /// </summary>
        internal static int GenerateOutline(byte[] line, int offset, int position, int end)
        {
            if (line == null) return (end);

            int color;

            // A sentinel start position stands for "before the row": a fixed colour and start
            // index are used instead of reading a pixel, so the scan can begin ahead of the first
            // real pixel.
            if (position == AspectSettings.DisposeTreeNode(1644090))
            {
                color = AspectSettings.DisposeTreeNode(1644094);
                position = AspectSettings.DisposeTreeNode(1644098);
            }
            else
            {
                // The pixel is taken from the byte at position >> shift and the bit picked by the
                // low bits of position, giving one bit per pixel.
                color = (line[offset + (position >> AspectSettings.DisposeTreeNode(1644102))] >> ((AspectSettings.DisposeTreeNode(1644106) - (position & AspectSettings.DisposeTreeNode(1644110))) & AspectSettings.DisposeTreeNode(1644114))) & AspectSettings.DisposeTreeNode(1644118);
                position += AspectSettings.DisposeTreeNode(1644122);
            }

            while (position < end)
            {
                int pixel = (line[offset + (position >> AspectSettings.DisposeTreeNode(1644126))] >> ((AspectSettings.DisposeTreeNode(1644130) - (position & AspectSettings.DisposeTreeNode(1644134))) & AspectSettings.DisposeTreeNode(1644138))) & AspectSettings.DisposeTreeNode(1644142);
                if ((color == pixel ? 1 : 0) == AspectSettings.DisposeTreeNode(1644146))
                    break;
                position += AspectSettings.DisposeTreeNode(1644150);
            }
            return (position);
        }

        /// <summary>
        /// Finds a colour change on the reference row past position. It takes the first change from
        /// GenerateOutline. If that pixel's colour compared with color passes the branch test, it
        /// moves on to the following change, so the result lands on a change of the requested kind.
        /// At end, no second step is taken.
        /// </summary>
        internal static int PublishPciture(byte[] line, int offset, int position, int end, int color)
        {
            if (line == null) return (end);

            position = GenerateOutline(line, offset, position, end);

            if ((position >= end
                ? AspectSettings.DisposeTreeNode(1644178)
                : ((((line[offset + (position >> AspectSettings.DisposeTreeNode(1644154))] >> ((AspectSettings.DisposeTreeNode(1644158) - (position & AspectSettings.DisposeTreeNode(1644162))) & AspectSettings.DisposeTreeNode(1644166))) & AspectSettings.DisposeTreeNode(1644170)) == color ? 1 : 0) == AspectSettings.DisposeTreeNode(1644174) ? 1 : 0)) != 0)
            {
                position = GenerateOutline(line, offset, position, end);
            }
            return (position);
        }

        /// <summary>
        /// Sets the bits of one packed row from start up to end. When both ends fall in the same
        /// byte, the start and end masks are ANDed so that only the bits between them are set.
        /// Otherwise the two edge bytes are ORed with their masks and every byte in between is
        /// overwritten with a fixed value. The byte holding end is always written, so the row
        /// buffer must reach past it. Bits are only ever set here, never cleared, which is why
        /// ReduceGroup clears each row first.
        /// </summary>
        internal static void UnregisterPage(byte[] output, int offset, int start, int end)
        {
            int startByte = start >> AspectSettings.DisposeTreeNode(1644182);
            int endByte = end >> AspectSettings.DisposeTreeNode(1644186);
            int startBit = start & AspectSettings.DisposeTreeNode(1644190);
            int endBit = end & AspectSettings.DisposeTreeNode(1644194);
            if (startByte == endByte)
            {
                output[offset + startByte] = (byte)(output[offset + startByte] | (startMasks[startBit] & endMasks[endBit]));
                return;
            }
            output[offset + startByte] |= startMasks[startBit];
            for (int x = startByte + AspectSettings.DisposeTreeNode(1644198); x < endByte; x += AspectSettings.DisposeTreeNode(1644206))
                output[offset + x] = (byte)AspectSettings.DisposeTreeNode(1644202);
            output[offset + endByte] |= endMasks[endBit];
        }

        /// <summary>
        /// Reads one code through a two-level lookup. The top codeBits bits of the window index the
        /// table, and each entry gives a value and a code length. A length greater than codeBits
        /// marks an overflow entry: its value is the base of a second-level block, and the bits
        /// after the first codeBits pick the entry. The final length is then codeBits plus that
        /// entry's length. Only the final length is consumed, so the first-level peek itself uses
        /// no bits.
        /// </summary>
        internal static int LoadMenu(PathResolver state, short[] table, int codeBits)
        {
            uint bits = state.lastHandler;
            int index = (int)(bits >> ((AspectSettings.DisposeTreeNode(1644210) - codeBits) & AspectSettings.DisposeTreeNode(1644214)));
            int value = table[AspectSettings.DisposeTreeNode(1644218) * index];
            int length = table[AspectSettings.DisposeTreeNode(1644222) * index + AspectSettings.DisposeTreeNode(1644226)];

            if (length > codeBits)
            {
                int mask = (AspectSettings.DisposeTreeNode(1644230) << ((AspectSettings.DisposeTreeNode(1644234) - codeBits) & AspectSettings.DisposeTreeNode(1644238))) - AspectSettings.DisposeTreeNode(1644242);
                index = (int)(value + (((long)bits & mask) >> ((AspectSettings.DisposeTreeNode(1644246) - length) & AspectSettings.DisposeTreeNode(1644250))));
                value = table[AspectSettings.DisposeTreeNode(1644254) * index];
                length = codeBits + table[AspectSettings.DisposeTreeNode(1644258) * index];
            }

            AllocateQueue(state, length);
            return (value);
        }

        /// <summary>
        /// Adds up successive run codes from one table until a value fails the threshold test in
        /// the loop condition, so a long run can be written as several codes whose values are
        /// summed.
        /// </summary>
        internal static int FormatSelection(PathResolver state, short[] table, int codeBits)
        {
            int total = AspectSettings.DisposeTreeNode(1644262);
            int run;

            do
            {
                run = LoadMenu(state, table, codeBits);
                total += run;
            } while ((run < AspectSettings.DisposeTreeNode(1644266) ? 1 : 0) == AspectSettings.DisposeTreeNode(1644270));

            return (total);
        }

        /// <summary>
        /// Decodes one row into output at outputOffset, using the row at referenceOffset as the
        /// reference. colorFlag tracks the colour of the current span: spans are painted only while
        /// it is true. Each pass of the loop peeks at the window and tests its top bits against
        /// each mode pattern in turn. Because the tests run in order, a code is taken by the first
        /// pattern it matches.
        /// </summary>
        internal static void SplitProject(PathResolver state, byte[] reference, int referenceOffset, byte[] output, int outputOffset)
        {
            int position, firstEnd, secondEnd, changing, nextChanging;
            bool colorFlag;

            colorFlag = AspectSettings.DisposeTreeNode(1644274) != 0;

            position = AspectSettings.DisposeTreeNode(1644278);

            while (true)
            {
                // The window is captured before any bits are consumed, so the mode tests see the
                // unread code at the top.
                uint code = state.lastHandler;
                // The row is finished once position reaches the width in state.nextValues.
                if ((position < state.nextValues ? 1 : 0) == AspectSettings.DisposeTreeNode(1644282))
                    return;

                int whiteRun, blackRun;

                if ((int)(code >> AspectSettings.DisposeTreeNode(1644286)) == AspectSettings.DisposeTreeNode(1644290))
                {   // horizontal
                    // Horizontal mode: consume the mode prefix, then read two explicit runs. A
                    // sentinel position is first moved to its start value so the run lengths add
                    // up from a real pixel index.
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644294));
                    if (position == AspectSettings.DisposeTreeNode(1644298))
                        position = AspectSettings.DisposeTreeNode(1644302);

                    // The table order follows the current colour, so each run is decoded with the
                    // table for its own colour. Both run ends are clipped to the row width.
                    if ((colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644306))
                    {
                        whiteRun = FormatSelection(state, whiteCodes, AspectSettings.DisposeTreeNode(1644310));
                        blackRun = FormatSelection(state, blackCodes, AspectSettings.DisposeTreeNode(1644314));
                        firstEnd = position + whiteRun;
                        secondEnd = firstEnd + blackRun;
                        if (firstEnd > state.nextValues) firstEnd = state.nextValues;
                        if (secondEnd > state.nextValues) secondEnd = state.nextValues;
                        // Only the run painted in colour is filled: the second run in this branch
                        // and the first run in the other. colorFlag is left unchanged, because the
                        // two runs bring the colour back to where it started.
                        UnregisterPage(output, outputOffset, firstEnd, secondEnd);
                        position = secondEnd;
                    }
                    else
                    {
                        blackRun = FormatSelection(state, blackCodes, AspectSettings.DisposeTreeNode(1644318));
                        whiteRun = FormatSelection(state, whiteCodes, AspectSettings.DisposeTreeNode(1644322));
                        firstEnd = position + blackRun;
                        secondEnd = firstEnd + whiteRun;
                        if (firstEnd > state.nextValues) firstEnd = state.nextValues;
                        if (secondEnd > state.nextValues) secondEnd = state.nextValues;
                        UnregisterPage(output, outputOffset, position, firstEnd);
                        position = secondEnd;
                    }
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644326)) == AspectSettings.DisposeTreeNode(1644330))
                {   // pass
                    // Pass mode: skip to the reference change after the next one of the matching
                    // kind. The span is painted if the current colour is the painted one, and the
                    // colour stays the same.
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644334));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644342) : AspectSettings.DisposeTreeNode(1644338));
                    nextChanging = GenerateOutline(reference, referenceOffset, changing, state.nextValues);
                    if (colorFlag) UnregisterPage(output, outputOffset, position, nextChanging);
                    position = nextChanging;
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644346)) == AspectSettings.DisposeTreeNode(1644350))
                {   // vertical 0
                    // Vertical mode with no offset: the new change sits exactly at the reference
                    // change. The span up to it is painted when colorFlag is set, and then the
                    // colour flips.
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644354));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644362) : AspectSettings.DisposeTreeNode(1644358));
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing);
                    position = changing;
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644366);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644370)) == AspectSettings.DisposeTreeNode(1644374))
                {   // vertical right
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644378));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644386) : AspectSettings.DisposeTreeNode(1644382));
                    // Right-offset variants place the change a fixed distance past the reference
                    // change. Decoding of the row stops if that would pass the width.
                    if (changing + AspectSettings.DisposeTreeNode(1644390) > state.nextValues) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing + AspectSettings.DisposeTreeNode(1644394));
                    position = changing + AspectSettings.DisposeTreeNode(1644398);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644402);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644406)) == AspectSettings.DisposeTreeNode(1644410))
                {   // vertical right
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644414));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644422) : AspectSettings.DisposeTreeNode(1644418));
                    if (changing + AspectSettings.DisposeTreeNode(1644426) > state.nextValues) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing + AspectSettings.DisposeTreeNode(1644430));
                    position = changing + AspectSettings.DisposeTreeNode(1644434);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644438);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644442)) == AspectSettings.DisposeTreeNode(1644446))
                {   // vertical right
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644450));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644458) : AspectSettings.DisposeTreeNode(1644454));
                    if (changing + AspectSettings.DisposeTreeNode(1644462) > state.nextValues) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing + AspectSettings.DisposeTreeNode(1644466));
                    position = changing + AspectSettings.DisposeTreeNode(1644470);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644474);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644478)) == AspectSettings.DisposeTreeNode(1644482))
                {   // vertical left
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644486));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644494) : AspectSettings.DisposeTreeNode(1644490));
                    // Left-offset variants place the change a fixed distance before the reference
                    // change. The row is abandoned if that would fall below the lower bound.
                    if (changing - AspectSettings.DisposeTreeNode(1644498) < AspectSettings.DisposeTreeNode(1644502)) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing - AspectSettings.DisposeTreeNode(1644506));
                    position = changing - AspectSettings.DisposeTreeNode(1644510);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644514);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644518)) == AspectSettings.DisposeTreeNode(1644522))
                {   // vertical left
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644526));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644534) : AspectSettings.DisposeTreeNode(1644530));
                    if (changing - AspectSettings.DisposeTreeNode(1644538) < AspectSettings.DisposeTreeNode(1644542)) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing - AspectSettings.DisposeTreeNode(1644546));
                    position = changing - AspectSettings.DisposeTreeNode(1644550);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644554);
                }
                else if ((int)(code >> AspectSettings.DisposeTreeNode(1644558)) == AspectSettings.DisposeTreeNode(1644562))
                {   // vertical left
                    AllocateQueue(state, AspectSettings.DisposeTreeNode(1644566));
                    changing = PublishPciture(reference, referenceOffset, position, state.nextValues, colorFlag ? AspectSettings.DisposeTreeNode(1644574) : AspectSettings.DisposeTreeNode(1644570));
                    if (changing - AspectSettings.DisposeTreeNode(1644578) < AspectSettings.DisposeTreeNode(1644582)) return;
                    if (colorFlag) UnregisterPage(output, outputOffset, position, changing - AspectSettings.DisposeTreeNode(1644586));
                    position = changing - AspectSettings.DisposeTreeNode(1644590);
                    colorFlag = (colorFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(1644594);
                }
                else
                {
                    // No mode pattern matched, so the rest of the row is left as it is.
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes settings.keywordsToken rows of settings.nextValues pixels into
        /// settings.outputCache, using settings.addressPosition as the byte stride. The output
        /// buffer must hold that many rows. All rows share one PathResolver, so the bit position
        /// carries over from each row to the next. The invoker, token and queue parameters are not
        /// read here.
        /// </summary>
        internal static int ReduceGroup(DomainInvoker invoker, MemoryToken token, SymbolQueue queue, byte[] data, int dataOffset, int dataEnd, MemorySettings settings)
        {
            PathResolver state = new PathResolver();
            int stride = settings.addressPosition;
            byte[] output = settings.outputCache;
            int outputOffset = AspectSettings.DisposeTreeNode(1644602);
            byte[] reference = null;
            // referenceOffset starts one stride before the first row, but reference is null for
            // row 0, so that offset is never used. After row 0, reference is the output and
            // referenceOffset = 0, one stride behind outputOffset = stride; each row is then
            // decoded against the row just written.
            int referenceOffset = -stride;

            DetachView(state, settings.nextValues, settings.keywordsToken, data, dataOffset, dataEnd);

            for (int row = AspectSettings.DisposeTreeNode(1644606); row < settings.keywordsToken; row += AspectSettings.DisposeTreeNode(1644610))
            {
                // The row is cleared before decoding because UnregisterPage only sets bits.
                Array.Clear(output, outputOffset, stride);
                SplitProject(state, reference, referenceOffset, output, outputOffset);
                reference = output;
                referenceOffset += stride;
                outputOffset += stride;
            }
            return (AspectSettings.DisposeTreeNode(1644614));
        }
    }

    /// <summary>
    /// Plain data holder with flags, a MemorySettings reference, two integers and a byte buffer
    /// sized by AspectSettings.DisposeTreeNode.
    /// </summary>
    internal class AssemblyScope
    {
        internal bool nextValues;
        internal MemorySettings keywordsToken;
        internal int addressPosition;
        internal int outputCache;
        internal bool parentValues;
        internal byte[] childLock = new byte[AspectSettings.DisposeTreeNode(1647356)];

        public AssemblyScope() { }
    }
}
