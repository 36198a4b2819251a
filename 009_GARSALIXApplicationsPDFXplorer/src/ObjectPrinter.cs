/*
 * Decodes a bitmap from a segment's byte data. For each pixel, it packs known neighbour pixels of
 * the bitmap being built and of a second reference bitmap into an index, and that index selects a
 * state byte for the decoder call. GenerateOutline reads the header and flag byte, picks the
 * reference bitmap, and creates the target, decoder and state array. It then calls DetachView,
 * which chooses one of two neighbour layouts in ShowBuilder and DisposeTreeNode or skips decoding,
 * while UncheckView does similar work on packed bytes with rolling row buffers. The remaining
 * types are small helpers: an offset-recording wrapper, a string-valued object, a ushort triple
 * and two dictionary-backed code-to-text maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds only static routines; five of them share one six-parameter order, so DetachView can
    /// forward its arguments unchanged to whichever routine it picks.
    /// </summary>
    class LineDesigner
    {
        /// <summary>
        /// Uses none of its arguments and returns the value AspectSettings.DisposeTreeNode gives
        /// for its fixed key.
        /// </summary>
        internal static int CopyEmulator(DomainInvoker nextValues, MemoryToken keywordsToken, AssemblyScope addressPosition, CommandToken outputCache, MemorySettings parentValues, byte[] childLock) => AspectSettings.DisposeTreeNode(1647364);

        /// <summary>
        /// Decodes the target bitmap parentValues pixel by pixel. For each (x, y) it ORs thirteen
        /// neighbour reads into mask, four from the target and nine from the reference, uses mask
        /// to pick a state byte in childLock, and writes the decoder's result back at (x, y). Two
        /// reads use signed offsets from the parameter block, so those bytes must be filled in
        /// first.
        /// </summary>
        internal static int ShowBuilder(DomainInvoker nextValues, MemoryToken keywordsToken, AssemblyScope addressPosition, CommandToken outputCache, MemorySettings parentValues, byte[] childLock)
        {
            // Width and height come from the target; tileWidth and tileHeight come from the
            // parameter block and are subtracted from x and y on every reference read, so the
            // reference is sampled as if shifted by that amount.
            var imgWidth = parentValues.nextValues; var imgHeight = parentValues.keywordsToken; var tileWidth = addressPosition.addressPosition; var tileHeight = addressPosition.outputCache; var tileComps = addressPosition.keywordsToken; uint mask; int r;
            // The loop order decides which target neighbours already hold values written earlier
            // in this call, so swapping or reversing the two loops would change the output.
            for (var y = AspectSettings.DisposeTreeNode(1647368); y < imgHeight; y += AspectSettings.DisposeTreeNode(1647504))
            {
                for (var x = AspectSettings.DisposeTreeNode(1647372); x < imgWidth; x += AspectSettings.DisposeTreeNode(1647500))
                {
                    // mask starts from a fixed value and each later line ORs in one neighbour at
                    // its own shift; the shifts decide which bit each neighbour owns, and changing
                    // one changes every index into childLock.
                    mask = (uint)AspectSettings.DisposeTreeNode(1647376);
                    mask |= (uint)MemorySettings.LoadMenu(parentValues, x - AspectSettings.DisposeTreeNode(1647380), y);
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x + AspectSettings.DisposeTreeNode(1647384), y - AspectSettings.DisposeTreeNode(1647388)) << AspectSettings.DisposeTreeNode(1647392));
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x, y - AspectSettings.DisposeTreeNode(1647396)) << AspectSettings.DisposeTreeNode(1647400));
                    // Adaptive neighbour: two bytes of addressPosition.childLock are cast to
                    // sbyte, so a stored 255 becomes an offset of -1 and 128 becomes -128, letting
                    // one byte point to either side of the pixel.
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x + (sbyte)addressPosition.childLock[AspectSettings.DisposeTreeNode(1647404)], y + (sbyte)addressPosition.childLock[AspectSettings.DisposeTreeNode(1647408)]) << AspectSettings.DisposeTreeNode(1647412));
                    // From here on, reads come from the reference bitmap tileComps at positions
                    // around (x - tileWidth, y - tileHeight); the last of them again uses two
                    // signed bytes from addressPosition.childLock.
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + AspectSettings.DisposeTreeNode(1647416), y - tileHeight + AspectSettings.DisposeTreeNode(1647420)) << AspectSettings.DisposeTreeNode(1647424));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight + AspectSettings.DisposeTreeNode(1647428)) << AspectSettings.DisposeTreeNode(1647432));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth - AspectSettings.DisposeTreeNode(1647436), y - tileHeight + AspectSettings.DisposeTreeNode(1647440)) << AspectSettings.DisposeTreeNode(1647444));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + AspectSettings.DisposeTreeNode(1647448), y - tileHeight) << AspectSettings.DisposeTreeNode(1647452));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight) << AspectSettings.DisposeTreeNode(1647456));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth - AspectSettings.DisposeTreeNode(1647460), y - tileHeight) << AspectSettings.DisposeTreeNode(1647464));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + AspectSettings.DisposeTreeNode(1647468), y - tileHeight - AspectSettings.DisposeTreeNode(1647472)) << AspectSettings.DisposeTreeNode(1647476));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight - AspectSettings.DisposeTreeNode(1647480)) << AspectSettings.DisposeTreeNode(1647484));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + (sbyte)addressPosition.childLock[AspectSettings.DisposeTreeNode(1647488)], y - tileHeight + (sbyte)addressPosition.childLock[AspectSettings.DisposeTreeNode(1647492)]) << AspectSettings.DisposeTreeNode(1647496));
                    // childLock[mask] is passed by ref, so the decoder call can update the state
                    // kept for that mask between pixels; childLock must be longer than the largest
                    // mask the shifts can build, or the indexer throws IndexOutOfRangeException.
                    r = DockingPaneSerializer.DetachView(outputCache, ref childLock[mask]);
                    // Storing the result before moving on lets later pixels read it through
                    // MemorySettings.LoadMenu as a neighbour.
                    MemorySettings.FormatSelection(parentValues, x, y, r);
                }
            }
            // The return value is a fixed value and carries no count or status from the loop.
            return AspectSettings.DisposeTreeNode(1647508);
        }

        /// <summary>
        /// Same per-pixel loop as ShowBuilder with a smaller layout: ten reads, four from the
        /// target and six from the reference, all at fixed offsets, so the signed bytes in
        /// addressPosition.childLock are never read and childLock only has to cover the masks this
        /// layout builds.
        /// </summary>
        internal static int DisposeTreeNode(DomainInvoker nextValues, MemoryToken keywordsToken, AssemblyScope addressPosition, CommandToken outputCache, MemorySettings parentValues, byte[] childLock)
        {
            int imgWidth = parentValues.nextValues, imgHeight = parentValues.keywordsToken, tileWidth = addressPosition.addressPosition, tileHeight = addressPosition.outputCache; var tileComps = addressPosition.keywordsToken; uint mask; int r;
            for (int y = AspectSettings.DisposeTreeNode(1647512); y < imgHeight; y += AspectSettings.DisposeTreeNode(1647612))
            {
                for (int x = AspectSettings.DisposeTreeNode(1647516); x < imgWidth; x += AspectSettings.DisposeTreeNode(1647608))
                {
                    mask = (uint)AspectSettings.DisposeTreeNode(1647520);
                    mask |= (uint)MemorySettings.LoadMenu(parentValues, x - AspectSettings.DisposeTreeNode(1647524), y);
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x + AspectSettings.DisposeTreeNode(1647528), y - AspectSettings.DisposeTreeNode(1647532)) << AspectSettings.DisposeTreeNode(1647536));
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x, y - AspectSettings.DisposeTreeNode(1647540)) << AspectSettings.DisposeTreeNode(1647544));
                    // Unlike ShowBuilder, the fourth target neighbour sits at a fixed offset
                    // instead of one read from addressPosition.childLock.
                    mask |= (uint)(MemorySettings.LoadMenu(parentValues, x - AspectSettings.DisposeTreeNode(1647548), y - AspectSettings.DisposeTreeNode(1647552)) << AspectSettings.DisposeTreeNode(1647556));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + AspectSettings.DisposeTreeNode(1647560), y - tileHeight + AspectSettings.DisposeTreeNode(1647564)) << AspectSettings.DisposeTreeNode(1647568));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight + AspectSettings.DisposeTreeNode(1647572)) << AspectSettings.DisposeTreeNode(1647576));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth + AspectSettings.DisposeTreeNode(1647580), y - tileHeight) << AspectSettings.DisposeTreeNode(1647584));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight) << AspectSettings.DisposeTreeNode(1647588));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth - AspectSettings.DisposeTreeNode(1647592), y - tileHeight) << AspectSettings.DisposeTreeNode(1647596));
                    mask |= (uint)(MemorySettings.LoadMenu(tileComps, x - tileWidth, y - tileHeight - AspectSettings.DisposeTreeNode(1647600)) << AspectSettings.DisposeTreeNode(1647604));
                    // As in ShowBuilder, the mask selects and updates one state byte by ref, and
                    // the result is stored before the next pixel so it can serve as a neighbour.
                    r = DockingPaneSerializer.DetachView(outputCache, ref childLock[mask]);
                    var a = MemorySettings.FormatSelection(parentValues, x, y, r);
                }
            }
            return AspectSettings.DisposeTreeNode(1647616);
        }

        /// <summary>
        /// Decodes the target a byte at a time: compData is the target's backing array with
        /// parentValues.addressPosition bytes per row, compData1 is the reference's array with its
        /// own row length, and tileComps is a row offset between them. Per row it loads the target
        /// row above and the reference rows around v - tileComps into n, f, c and r. Then, per byte
        /// column, it shifts the next byte of each into those buffers and decodes up to blkW pixels
        /// into one output byte.
        /// </summary>
        internal static int UncheckView(DomainInvoker nextValues, MemoryToken keywordsToken, AssemblyScope addressPosition, CommandToken outputCache, MemorySettings parentValues, byte[] childLock)
        {
            var imgWidth = parentValues.nextValues; var imgHeight = parentValues.keywordsToken; var tileWidth = parentValues.addressPosition; var tileHeight = addressPosition.keywordsToken.addressPosition; var tileComps = addressPosition.outputCache; var compData = parentValues.outputCache; var compData1 = addressPosition.keywordsToken.outputCache; int v1;
            for (var v = AspectSettings.DisposeTreeNode(1647620); v < imgHeight; v += AspectSettings.DisposeTreeNode(1647936))
            {
                // minX is the width adjusted by an add and a mask with fixed values; it bounds v1,
                // which steps across the row in fixed-size groups, each ending in one byte of
                // compData.
                var minX = imgWidth + AspectSettings.DisposeTreeNode(1647624) & AspectSettings.DisposeTreeNode(1647628);
                uint o, f, c, r;
                // n holds target bytes from the row above; the test on v covers the first rows,
                // which get a fixed value instead of a read from before the start of compData.
                uint n = (uint)(v >= AspectSettings.DisposeTreeNode(1647632) ? compData[(v - AspectSettings.DisposeTreeNode(1647640)) * tileWidth] : AspectSettings.DisposeTreeNode(1647636));
                // f, c and r hold reference rows above, at and below row v - tileComps; each read
                // is guarded by a test of that row number against the start or against imgHeight
                // and falls back to a fixed value outside it.
                f = (uint)(v - tileComps >= AspectSettings.DisposeTreeNode(1647644) ? compData1[(v - AspectSettings.DisposeTreeNode(1647652) - tileComps) * tileHeight] << AspectSettings.DisposeTreeNode(1647656) : AspectSettings.DisposeTreeNode(1647648));
                c = (uint)(!(v - tileComps <= AspectSettings.DisposeTreeNode(1647660) || v - tileComps >= imgHeight) ? compData1[(v - tileComps) * tileHeight] << AspectSettings.DisposeTreeNode(1647668) : AspectSettings.DisposeTreeNode(1647664));
                r = (uint)(v < imgHeight - AspectSettings.DisposeTreeNode(1647672) ? compData1[(v + AspectSettings.DisposeTreeNode(1647680) - tileComps) * tileHeight] << AspectSettings.DisposeTreeNode(1647684) : AspectSettings.DisposeTreeNode(1647676));
                // The first state index o is built from masked bits of all four buffers before any
                // pixel of the row is decoded; after that it changes only inside the pixel loop.
                o = n >> AspectSettings.DisposeTreeNode(1647688) & (uint)AspectSettings.DisposeTreeNode(1647692) | r >> AspectSettings.DisposeTreeNode(1647696) & (uint)AspectSettings.DisposeTreeNode(1647700) | c >> AspectSettings.DisposeTreeNode(1647704) & (uint)AspectSettings.DisposeTreeNode(1647708) | f >> AspectSettings.DisposeTreeNode(1647712) & (uint)AspectSettings.DisposeTreeNode(1647716);
                for (v1 = AspectSettings.DisposeTreeNode(1647720); v1 < minX; v1 += AspectSettings.DisposeTreeNode(1647932))
                {
                    // datum starts from a fixed value and gains one bit per decoded pixel; it
                    // reaches compData only after the group is finished.
                    byte datum = (byte)AspectSettings.DisposeTreeNode(1647724);
                    // blkW is the pixel count of this group: a fixed cap, or imgWidth - v1 when
                    // that is smaller, so a short last group leaves the unused bits of datum at
                    // their starting value.
                    var blkW = imgWidth - v1 > AspectSettings.DisposeTreeNode(1647728) ? AspectSettings.DisposeTreeNode(1647732) : imgWidth - v1;
                    // Whether n and f take in new bytes depends on this test on v; when it fails
                    // they keep what they already hold.
                    if ((v < AspectSettings.DisposeTreeNode(1647736) ? 1 : 0) == AspectSettings.DisposeTreeNode(1647740))
                    {
                        // Each buffer shifts left and takes in the next byte of its row, or a
                        // fixed value once v1 plus a fixed amount reaches imgWidth, so the buffers
                        // act as windows sliding a few bytes along the row.
                        n = n << AspectSettings.DisposeTreeNode(1647744) | (uint)(v1 + AspectSettings.DisposeTreeNode(1647748) < imgWidth ? compData[(v - AspectSettings.DisposeTreeNode(1647756)) * tileWidth + (v1 >> AspectSettings.DisposeTreeNode(1647760)) + AspectSettings.DisposeTreeNode(1647764)] : AspectSettings.DisposeTreeNode(1647752));
                        f = f << AspectSettings.DisposeTreeNode(1647768) | (uint)(v1 + AspectSettings.DisposeTreeNode(1647772) < imgWidth ? compData1[(v - AspectSettings.DisposeTreeNode(1647780)) * tileHeight + (v1 >> AspectSettings.DisposeTreeNode(1647784)) + AspectSettings.DisposeTreeNode(1647788)] << AspectSettings.DisposeTreeNode(1647792) : AspectSettings.DisposeTreeNode(1647776));
                    }
                    // c takes its next byte from compData1 row v for every group, with no row
                    // guard.
                    c = c << AspectSettings.DisposeTreeNode(1647796) | (uint)(v1 + AspectSettings.DisposeTreeNode(1647800) < imgWidth ? compData1[v * tileHeight + (v1 >> AspectSettings.DisposeTreeNode(1647808)) + AspectSettings.DisposeTreeNode(1647812)] << AspectSettings.DisposeTreeNode(1647816) : AspectSettings.DisposeTreeNode(1647804));
                    // r advances only while v is below imgHeight less a fixed amount; past that it
                    // is set to a fixed value for the rest of the row.
                    if (v < imgHeight - AspectSettings.DisposeTreeNode(1647820)) { r = r << AspectSettings.DisposeTreeNode(1647824) | (uint)(v1 + AspectSettings.DisposeTreeNode(1647828) < imgWidth ? compData1[(v + AspectSettings.DisposeTreeNode(1647836)) * tileHeight + (v1 >> AspectSettings.DisposeTreeNode(1647840)) + AspectSettings.DisposeTreeNode(1647844)] << AspectSettings.DisposeTreeNode(1647848) : AspectSettings.DisposeTreeNode(1647832)); } else { r = (uint)AspectSettings.DisposeTreeNode(1647852); }
                    for (int w = AspectSettings.DisposeTreeNode(1647856); w < blkW; w += AspectSettings.DisposeTreeNode(1647924))
                    {
                        // The decoder call must come before o is rebuilt, because the new o
                        // includes G, the pixel just decoded.
                        int G = DockingPaneSerializer.DetachView(outputCache, ref childLock[o]);
                        // G is placed at a bit position computed from w by a subtraction and a
                        // mask, so successive pixels fill successive bits of datum.
                        datum = (byte)(datum | G << (AspectSettings.DisposeTreeNode(1647860) - w & AspectSettings.DisposeTreeNode(1647864)));
                        // The next index keeps masked bits of the old o shifted up, adds G, and
                        // pulls one bit each from n, r, c and f at positions that move with w,
                        // which is why the buffers are advanced for the group before this loop
                        // starts.
                        o = (o & (uint)AspectSettings.DisposeTreeNode(1647868)) << AspectSettings.DisposeTreeNode(1647872) | (uint)G | n >> (AspectSettings.DisposeTreeNode(1647876) - w & AspectSettings.DisposeTreeNode(1647880)) & (uint)AspectSettings.DisposeTreeNode(1647884) | r >> (AspectSettings.DisposeTreeNode(1647888) - w & AspectSettings.DisposeTreeNode(1647892)) & (uint)AspectSettings.DisposeTreeNode(1647896) | c >> (AspectSettings.DisposeTreeNode(1647900) - w & AspectSettings.DisposeTreeNode(1647904)) & (uint)AspectSettings.DisposeTreeNode(1647908) | f >> (AspectSettings.DisposeTreeNode(1647912) - w & AspectSettings.DisposeTreeNode(1647916)) & (uint)AspectSettings.DisposeTreeNode(1647920);
                    }
                    // The whole byte is replaced, so any bits already at this position in compData
                    // are lost; the index combines the byte row length with v1 shifted right by a
                    // fixed amount.
                    compData[v * tileWidth + (v1 >> AspectSettings.DisposeTreeNode(1647928))] = datum;
                }
            }
            return AspectSettings.DisposeTreeNode(1647940);
        }

        /// <summary>
        /// When addressPosition.parentValues is true it returns a fixed value without touching the
        /// target; otherwise addressPosition.nextValues selects DisposeTreeNode (true) or
        /// ShowBuilder (false), and that routine receives the same arguments.
        /// </summary>
        internal static int DetachView(DomainInvoker nextValues, MemoryToken keywordsToken, AssemblyScope addressPosition, CommandToken outputCache, MemorySettings parentValues, byte[] childLock) => addressPosition.parentValues ? AspectSettings.DisposeTreeNode(1647944) : (addressPosition.nextValues ? DisposeTreeNode(nextValues, keywordsToken, addressPosition, outputCache, parentValues, childLock) : ShowBuilder(nextValues, keywordsToken, addressPosition, outputCache, parentValues, childLock));

        /// <summary>
        /// Returns the first referred segment whose masked type is accepted and that still holds a
        /// result in lastHandler, or null when none qualifies, including when
        /// keywordsToken.parentValues does not exceed the starting index.
        /// </summary>
        internal static MemoryToken AllocateQueue(DomainInvoker nextValues, MemoryToken keywordsToken)
        {
            var idx = keywordsToken.parentValues; MemoryToken v; var n = AspectSettings.DisposeTreeNode(1647948);
            for (; n < idx; n += AspectSettings.DisposeTreeNode(1647976))
            {
                // Each entry of keywordsToken.childLock is resolved through
                // MemoryToken.UnregisterPage; entries that resolve to null are skipped rather than
                // ending the search.
                v = MemoryToken.UnregisterPage(nextValues, keywordsToken.childLock[n]);
                if (v == null) continue;
                int I = v.keywordsToken & AspectSettings.DisposeTreeNode(1647952);
                // The masked type is split at a threshold and compared with two values on each
                // side, so up to four types are accepted; a matching segment whose lastHandler is
                // null is still passed over.
                bool match = I <= AspectSettings.DisposeTreeNode(1647956)
                    ? (I == AspectSettings.DisposeTreeNode(1647960) || I == AspectSettings.DisposeTreeNode(1647964))
                    : (I == AspectSettings.DisposeTreeNode(1647968) || I == AspectSettings.DisposeTreeNode(1647972));
                if (match && v.lastHandler != null) return v;
            }
            return null;
        }

        /// <summary>
        /// Decodes one segment, where addressPosition is the data buffer and outputCache the offset
        /// of the segment body. It reads the header into a TreeNodeResolver, parses the flag byte
        /// and optional offset bytes into a new AssemblyScope, and chooses the reference. It then
        /// builds the target, state array and decoder, runs DetachView, and keeps or passes on the
        /// result. It returns a fixed value, also on the early length exits.
        /// </summary>
        internal static int GenerateOutline(DomainInvoker nextValues, MemoryToken keywordsToken, byte[] addressPosition, int outputCache)
        {
            var dst = new AssemblyScope(); var v = new TreeNodeResolver(); var pos = outputCache;
            // The data length is compared unsigned against a fixed minimum before any byte is
            // read; a segment that is too short returns early with nothing decoded.
            if (keywordsToken.outputCache < (uint)AspectSettings.DisposeTreeNode(1647980)) return AspectSettings.DisposeTreeNode(1647984);
            MemoryToken.LoadMenu(v, addressPosition, outputCache);
            // The flag byte sits at a fixed offset from the body start; two masked tests on it set
            // the booleans that DetachView uses to choose or skip a layout.
            byte flag = addressPosition[outputCache + AspectSettings.DisposeTreeNode(1647988)];
            dst.nextValues = (uint)(flag & AspectSettings.DisposeTreeNode(1647992)) > (uint)AspectSettings.DisposeTreeNode(1647996);
            dst.parentValues = (uint)(flag & AspectSettings.DisposeTreeNode(1648000)) > (uint)AspectSettings.DisposeTreeNode(1648004);
            pos += AspectSettings.DisposeTreeNode(1648016);
            // Whether the four offset bytes are read depends on the first flag; they need their
            // own length check, and pos moves past them so the decoder starts after them.
            if ((dst.nextValues ? 1 : 0) == AspectSettings.DisposeTreeNode(1648020))
            {
                if (keywordsToken.outputCache < (uint)AspectSettings.DisposeTreeNode(1648024)) return AspectSettings.DisposeTreeNode(1648028);
                // The four bytes are copied raw; ShowBuilder later reads them back as sbyte
                // offsets for its two adaptive neighbours.
                dst.childLock[AspectSettings.DisposeTreeNode(1648032)] = addressPosition[pos];
                dst.childLock[AspectSettings.DisposeTreeNode(1648036)] = addressPosition[pos + AspectSettings.DisposeTreeNode(1648040)];
                dst.childLock[AspectSettings.DisposeTreeNode(1648044)] = addressPosition[pos + AspectSettings.DisposeTreeNode(1648048)];
                dst.childLock[AspectSettings.DisposeTreeNode(1648052)] = addressPosition[pos + AspectSettings.DisposeTreeNode(1648056)];
                pos += AspectSettings.DisposeTreeNode(1648060);
            }
            MemoryToken v1;
            // With more referred segments than a fixed count, the reference comes from
            // AllocateQueue, and LineInvoker is thrown if none qualifies. Clearing that segment's
            // lastHandler takes the bitmap away from it, so later AllocateQueue searches skip it.
            // Otherwise the reference is the urlCache of the captionList entry selected by
            // lockInstance.
            if ((uint)keywordsToken.parentValues > (uint)AspectSettings.DisposeTreeNode(1648064)) { v1 = AllocateQueue(nextValues, keywordsToken); if (v1 == null) throw new LineInvoker(TextFileSerializer.ShowBuilder(451313)); dst.keywordsToken = (MemorySettings)v1.lastHandler; v1.lastHandler = null; } else dst.keywordsToken = nextValues.captionList[nextValues.lockInstance].urlCache;
            // The reference offsets are set to fixed values here rather than read from the data.
            dst.addressPosition = AspectSettings.DisposeTreeNode(1648068); dst.outputCache = AspectSettings.DisposeTreeNode(1648072);
            // The target bitmap is created by MemorySettings.DetachView from two values of the
            // parsed header.
            var disposable = MemorySettings.DetachView(nextValues, v.nextValues, v.keywordsToken);
            // The state array length depends on the first flag because the two layouts build masks
            // from different numbers of neighbours, and every mask must index inside this array.
            byte[] outputData = new byte[dst.nextValues ? AspectSettings.DisposeTreeNode(1648080) : AspectSettings.DisposeTreeNode(1648076)];
            // The decoder reads from pos, which is past the flag byte and any offset bytes.
            var stream = DockingPaneSerializer.DisposeTreeNode(addressPosition, pos);
            var newOrigin = DetachView(nextValues, keywordsToken, dst, stream, disposable, outputData);
            // When the segment's masked type equals a fixed value, the result is kept in
            // keywordsToken.lastHandler, where AllocateQueue can later find it as a reference.
            // Otherwise it goes to ConfigDesigner.ReplaceRegistry with the current page entry and
            // three header values from v.
            if ((keywordsToken.keywordsToken & AspectSettings.DisposeTreeNode(1648084)) == AspectSettings.DisposeTreeNode(1648088)) keywordsToken.lastHandler = disposable; else ConfigDesigner.ReplaceRegistry(nextValues, nextValues.captionList[nextValues.lockInstance], disposable, v.addressPosition, v.outputCache, v.parentValues);
            return AspectSettings.DisposeTreeNode(1648092);
        }
    }

    /// <summary>
    /// Plain holder of internal fields with no behaviour of its own.
    /// </summary>
    class GroupHelper
    {
        /// <summary>
        /// Only queryHandle has an initializer, so each instance gets its own fixed-length array
        /// while the other fields keep their defaults until set elsewhere.
        /// </summary>
        internal bool nextValues, keywordsToken, addressPosition; internal DockingPaneQueue outputCache; internal bool parentValues; internal Builder childLock; internal int lastHandler; internal uint parentPath; internal int outputPosition, variableLength; internal PathQueue urlCache, namesEnabled, rootAddress, lockInstance, windowDisposed, captionList, valuesDisposed, rootUserData; internal DiskInvoker line, filterID, userDataToken, sessionHandle; internal PartitionHelper firstValues; internal DiskInvoker fontHeader, addressLength, rootUrl, uriSet, nameToken; internal bool previousWindow; internal byte[] queryHandle = new byte[AspectSettings.DisposeTreeNode(1649064)];
    }
    
    /// <summary>
    /// Wraps another IconSet and records stream positions keyed by page numbers from VectorStack.
    /// The SymbolHelper methods take object and cast with as, so a non-VectorStack argument becomes
    /// null and the next member access throws NullReferenceException.
    /// </summary>
    class MemoryScope : IconSet, SymbolHelper
    {
        /// <summary>
        /// The wrapped object whose ListConfig output is written between two marker writes.
        /// </summary>
        private IconSet userDataID;
        /// <summary>
        /// Position stored by OpenPage or CopyConfig; ListConfig uses it as the key into
        /// SplitProject and as the set entry of its offsets array.
        /// </summary>
        private long parentPath;
        private long outputPosition;
        /// <summary>
        /// Page last stored by OpenPage or CopyConfig; lockInstance and namesEnabled play the same
        /// part for ListConfig and SaveVector, so the three methods track pages independently.
        /// </summary>
        private int rootAddress;
        private int lockInstance;
        private int namesEnabled;
        /// <summary>
        /// queryHandle is set from a fixed value cast to PartitionManager.
        /// </summary>
        internal MemoryScope(IconSet nextValues) { queryHandle = (PartitionManager)AspectSettings.DisposeTreeNode(1651036); userDataID = nextValues; }
        internal IconSet SelectProcess { get { return userDataID; } }
        /// <summary>
        /// The setter discards its value; only OrderBuilder can change the stored position.
        /// </summary>
        [EditorBrowsable(
EditorBrowsableState.Never )]public long ResolveStub { get { return OrderBuilder; } set { } }
        /// <summary>
        /// OpenPage compares the page with rootAddress and, depending on a fixed value, either
        /// stores the page and the incoming position and returns it advanced by a fixed amount, or
        /// returns it unchanged. CopyConfig does that storing unconditionally. SaveVector reports
        /// whether the page equals the previous one and updates the stored page in every case.
        /// </summary>
        internal long OrderBuilder { get { return parentPath; } set { parentPath = value; } } internal long ReduceAction { get { return outputPosition; } set { outputPosition = value; } } internal long OpenPage(VectorStack nextValues, long keywordsToken) { if ((nextValues.UnregisterPage == rootAddress ? 1 : 0) == AspectSettings.DisposeTreeNode(1651000)) { rootAddress = nextValues.UnregisterPage; parentPath = keywordsToken; keywordsToken += AspectSettings.DisposeTreeNode(1651004); } return keywordsToken; } public bool SaveVector(object nextValues) { VectorStack v = nextValues as VectorStack; bool r = (namesEnabled == v.UnregisterPage ? 1 : 0) == AspectSettings.DisposeTreeNode(1651008); namesEnabled = v.UnregisterPage; return r; } [EditorBrowsable(
EditorBrowsableState.Never )]public long PublishOutline(object nextValues, long keywordsToken) { return OpenPage(nextValues as VectorStack, keywordsToken); } [
            EditorBrowsable(
EditorBrowsableState.Never )]public long CopyConfig(object nextValues, long keywordsToken) { rootAddress = (nextValues as VectorStack).UnregisterPage; parentPath = keywordsToken; return keywordsToken = keywordsToken + AspectSettings.DisposeTreeNode(1651012); }
        /// <summary>
        /// Whether anything is written depends on comparing the page with lockInstance; when it is,
        /// the entry's start position is recorded, then offsets, an opening marker, the wrapped
        /// object's output and a closing marker are written in that order.
        /// </summary>
        internal override void ListConfig(VectorStack nextValues, long keywordsToken)
        {
            if ((nextValues.UnregisterPage == lockInstance ? 1 : 0) == AspectSettings.DisposeTreeNode(1651016))
            {
                // The position is taken before any write, so SplitProject[parentPath] points at
                // the start of this entry.
                lockInstance = nextValues.UnregisterPage; nextValues.SplitProject[parentPath] = nextValues.LoadMenu.Position;
                // The offsets array has a fixed length and only one slot is set; the others stay
                // zero.
                long[] offsets = new long[AspectSettings.DisposeTreeNode(1651020)]; offsets[AspectSettings.DisposeTreeNode(1651024)] = parentPath;
                ClientInvoker.UncheckView(nextValues.LoadMenu, offsets); nextValues.LoadMenu.Write(IconSet.userDataToken, AspectSettings.DisposeTreeNode(1651028), IconSet.sessionHandle); SelectProcess.ListConfig(nextValues, parentPath); nextValues.LoadMenu.Write(IconSet.firstValues, AspectSettings.DisposeTreeNode(1651032), IconSet.fontHeader);
            }
        }
        /// <summary>
        /// Both object-typed entry points forward to ListConfig after the same as cast.
        /// </summary>
        [EditorBrowsable(
EditorBrowsableState.Never )]public void DisableDatabase(object nextValues, long keywordsToken) { ListConfig(nextValues as VectorStack, keywordsToken); }
        [EditorBrowsable(
EditorBrowsableState.Never )]public void EnableMemory(object nextValues, long keywordsToken) { ListConfig(nextValues as VectorStack, keywordsToken); }
    }

    /// <summary>
    /// IconSet holding one string, written out as its text and compared by value.
    /// </summary>
    class BitmapSite : IconSet
    {
        /// <summary>
        /// The parameterless constructor sets queryHandle, and the string constructor chains to it
        /// so both paths set it.
        /// </summary>
        private string outputCache; internal BitmapSite() { queryHandle = (PartitionManager)AspectSettings.DisposeTreeNode(1651100); }
        internal BitmapSite(string nextValues) : this() { CheckOutline = nextValues; }
        /// <summary>
        /// The setter throws ArgumentNullException depending on a null test and a length test
        /// against a fixed value, and keeps the old string when it throws. ListConfig writes the
        /// text from ToString. ResolveStore returns a fixed value for anything that is not a
        /// BitmapSite and otherwise compares with string ==, which is ordinal.
        /// </summary>
        internal string CheckOutline { get { return outputCache; } set { if (
            ( byte )( value == null ? AspectSettings.DisposeTreeNode(1651092) : ( value.Length == AspectSettings.DisposeTreeNode(1651088) ? 1 : 0 ) ) != 0 ) { throw new ArgumentNullException(TextFileSerializer.ShowBuilder(452128)); } outputCache = value; } } public override string ToString() { return outputCache; } internal override void ListConfig(VectorStack nextValues, long keywordsToken) { ClientInvoker.ShowBuilder(nextValues.LoadMenu, ToString()); } protected internal override bool ResolveStore(IconSet nextValues) { BitmapSite v = nextValues as BitmapSite; if (v == null) return AspectSettings.DisposeTreeNode(1651096) != 0; return v.CheckOutline == CheckOutline; }
    }

    /// <summary>
    /// Three ushort values set by the constructor, each readable and writable on its own.
    /// </summary>
    class PackageEventArgs
    {
        private ushort nextValues, keywordsToken, addressPosition; internal PackageEventArgs(ushort nextValues, ushort keywordsToken, ushort addressPosition) { this.nextValues = nextValues; this.keywordsToken = keywordsToken; this.addressPosition = addressPosition; } internal ushort UncheckView { get { return nextValues; } set { nextValues = value; } } internal ushort DetachView { get { return keywordsToken; } set { keywordsToken = value; } } internal ushort AllocateQueue { get { return addressPosition; } set { addressPosition = value; } }
    }

    /// <summary>
    /// Code-to-text map with a per-code state: keywordsToken maps codes to strings, and childLock
    /// maps codes to an int consulted by CleanBitmap and CloseBuilder.
    /// </summary>
    class DirectoryOptions : ClientInfo
    {
        private System.Collections.Generic.Dictionary<int, int> childLock;
        private System.Collections.Generic.Dictionary<int, string> keywordsToken;
        /// <summary>
        /// Both dictionaries start empty; the other constructor fills them after chaining here.
        /// </summary>
        internal DirectoryOptions() { keywordsToken = new System.Collections.Generic.Dictionary<int, string>(); childLock = new System.Collections.Generic.Dictionary<int, int>(); }
        internal DirectoryOptions(ToolboxDictionary nextValues) : this()
        {
            if (nextValues != null)
            {
                // Copies a fixed range of codes from the source through BatchBuildToolbar and
                // gives each the same fixed state; with a null source both dictionaries stay
                // empty.
                char[] v = null; for (int r = AspectSettings.DisposeTreeNode(2324000); r < AspectSettings.DisposeTreeNode(2324012); r += AspectSettings.DisposeTreeNode(2324008)) { v = nextValues.BatchBuildToolbar(r); keywordsToken[r] = new String(v); childLock[r] = AspectSettings.DisposeTreeNode(2324004); }
            }
        }
        /// <summary>
        /// NavigateDockingPane compares the string count with a fixed value. For a code with a
        /// state entry, CleanBitmap returns a fixed value when that state matches a fixed value,
        /// else whether a string is stored; other codes keep its default. CloseBuilder is fixed for
        /// unknown codes and otherwise follows the state. CloneWindow and IncreaseComponent
        /// overwrite existing entries. The other overrides return fixed values or null.
        /// </summary>
        internal bool NavigateDockingPane { get { return keywordsToken.Count == AspectSettings.DisposeTreeNode(2323956); } } internal bool CleanBitmap(int nextValues) { bool v = AspectSettings.DisposeTreeNode(2323960) != 0; if (childLock.ContainsKey(nextValues)) { if (childLock[nextValues] == AspectSettings.DisposeTreeNode(2323964)) v = AspectSettings.DisposeTreeNode(2323968) != 0; else v = keywordsToken.ContainsKey(nextValues); } return v; } internal bool CloseBuilder(int nextValues) { bool v = AspectSettings.DisposeTreeNode(2323972) != 0; if (( byte )( !childLock.ContainsKey(nextValues) ? AspectSettings.DisposeTreeNode(2323980) : ( childLock[nextValues] == AspectSettings.DisposeTreeNode(2323976) ? 1 : 0 ) ) != 0 ) { v = AspectSettings.DisposeTreeNode(2323984) != 0; } return v; } internal void CloneWindow(int nextValues, int keywordsToken) { childLock[nextValues] = keywordsToken; } internal override void IncreaseComponent(int nextValues, string keywordsToken) { this.keywordsToken[nextValues] = keywordsToken; } internal override int ReplaceRegistry(char nextValues) { return AspectSettings.DisposeTreeNode(2323988); } internal override byte[] RemovePartition(string nextValues) { return null; } internal override int RemovePartition(string nextValues, byte[] keywordsToken, int addressPosition) { return AspectSettings.DisposeTreeNode(2323996); } internal override string AddProject(byte[] nextValues, int keywordsToken, int addressPosition) { return null; }
    }

    /// <summary>
    /// Code-to-text map that also turns sequences of one- and two-byte codes into entries or text.
    /// </summary>
    class DriveList : ClientInfo
    {
        private System.Collections.Generic.Dictionary<int, string> keywordsToken;
        internal DriveList() { keywordsToken = new System.Collections.Generic.Dictionary<int, string>(); } internal override void IncreaseComponent(int nextValues, string keywordsToken) { this.keywordsToken[nextValues] = keywordsToken; } internal override int ReplaceRegistry(char nextValues) { return AspectSettings.DisposeTreeNode(2324016); }
        /// <summary>
        /// An unknown code yields an empty char array rather than null, so callers can use the
        /// result directly.
        /// </summary>
        internal override char[] BatchBuildToolbar(int nextValues) { string v = ""; return keywordsToken.TryGetValue(nextValues, out v) ? v.ToCharArray() : "".ToCharArray(); }
        /// <summary>
        /// DisposeServer and AddMethod walk the bytes the same way: a byte below a fixed threshold
        /// is a code on its own; otherwise it is multiplied by a fixed factor and added to the next
        /// byte, and r skips that byte. DisposeServer returns one Editor per code with its number
        /// and text, marking two-byte codes through GenerateOutline, while AddMethod joins the
        /// texts.
        /// </summary>
        internal override byte[] RemovePartition(string nextValues) { return null; } internal override int RemovePartition(string nextValues, byte[] keywordsToken, int addressPosition) { return AspectSettings.DisposeTreeNode(2324020); } internal override string AddProject(byte[] nextValues, int keywordsToken, int addressPosition) { return null; } internal virtual System.Collections.Generic.List<Editor> DisposeServer(byte[] nextValues) { System.Collections.Generic.List<Editor> v = new System.Collections.Generic.List<Editor>(); for (int r = AspectSettings.DisposeTreeNode(2324024); r < nextValues.Length; r += AspectSettings.DisposeTreeNode(2324048)) { Editor o = new Editor(); if (nextValues[r] < AspectSettings.DisposeTreeNode(2324028)) { o.AllocateQueue = nextValues[r]; o.PublishPciture = new string(BatchBuildToolbar(nextValues[r])); } else { o.AllocateQueue = nextValues[r] * AspectSettings.DisposeTreeNode(2324032) + nextValues[r + AspectSettings.DisposeTreeNode(2324036)]; o.GenerateOutline = AspectSettings.DisposeTreeNode(2324040); o.PublishPciture = new string(BatchBuildToolbar(o.AllocateQueue)); r += AspectSettings.DisposeTreeNode(2324044); }  v.Add(o); } return v; } internal virtual string AddMethod(byte[] nextValues) { StringBuilder v = new StringBuilder(); for (int r = AspectSettings.DisposeTreeNode(2324052); r < nextValues.Length; r += AspectSettings.DisposeTreeNode(2324072)) { if (nextValues[r] < AspectSettings.DisposeTreeNode(2324056)) { StringBuilder o = v.Append(BatchBuildToolbar(nextValues[r])); } else { StringBuilder i = v.Append(BatchBuildToolbar(nextValues[r] * AspectSettings.DisposeTreeNode(2324060) + nextValues[r + AspectSettings.DisposeTreeNode(2324064)])); r += AspectSettings.DisposeTreeNode(2324068); } } return v.ToString(); }
    }
}
