/*
 * Blends a run of source pixels into a destination buffer in place, one pixel per loop step, with
 * a per-pixel byte array that decides whether each pixel is blended and can scale the source
 * alpha. Each pair of overloads differs only in the source. In one the source is a second pixel
 * buffer read at its own offset; in the other it is one packed int color applied to every pixel.
 * ExtractControl blends four-component pixels stored as packed ints or as byte groups,
 * ToggleDialog three color components with a fixed destination alpha, SearchFile one component
 * with a fixed alpha, and RebuildToolbar one component plus alpha. Every shift, mask, stride,
 * threshold and rounding term comes from QueueHelper.SearchFile, so the comments describe the
 * arithmetic by its shape; no method returns a value, and the only effect is the writes into
 * keywordsID.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Declares no fields, and its constructor does nothing. Every member is an override of a
    /// RegistryOptions member and works only on its arguments and on values from
    /// QueueHelper.SearchFile.
    /// </summary>
    internal class DockingPaneStack : RegistryOptions
    {
        public DockingPaneStack()
        {
        }

        /// <summary>
        /// Packed-int destination and packed-int source. For each i below firstCategory,
        /// keywordsID[windowAvailable + i] is blended with lastHandler[previousLock + i], gated by
        /// uriSet[urlCollection + i]. The three offsets let callers work inside larger buffers:
        /// windowAvailable = 100 and i = 3 touch keywordsID[103]. Each offset plus every i reached
        /// must stay inside its array. Otherwise an IndexOutOfRangeException is thrown partway
        /// through, and pixels before that index stay modified.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The components are declared outside the loop but none carries a value from one pixel
            // to the next, because each is assigned in the current iteration before it is read.
            byte destAlpha, destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha, srcRed, srcGreen, srcBlue, srcRedPre, srcGreenPre, srcBluePre;
            // The loop start and step both come from QueueHelper.SearchFile, and firstCategory is
            // the exclusive upper bound. If firstCategory is at or below the start value, the loop
            // body never runs and nothing is written.
            int i = QueueHelper.SearchFile(1102443);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1102623))
            {
                // A uriSet entry that is not above this threshold leaves the destination pixel
                // untouched and skips all further work for that index.
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1102447))
                {
                    // Each source component is a shifted and masked field of the packed int. In
                    // the default unchecked context the byte cast keeps only the low eight bits of
                    // the result.
                    srcAlpha = (byte)((lastHandler[previousLock + i] >> QueueHelper.SearchFile(1102451)) & QueueHelper.SearchFile(1102455));
                    srcRed = (byte)((lastHandler[previousLock + i] >> QueueHelper.SearchFile(1102459)) & QueueHelper.SearchFile(1102463));
                    srcGreen = (byte)((lastHandler[previousLock + i] >> QueueHelper.SearchFile(1102467)) & QueueHelper.SearchFile(1102471));
                    srcBlue = (byte)(lastHandler[previousLock + i] & QueueHelper.SearchFile(1102475));
                    // A uriSet entry below this second threshold scales the source alpha by that
                    // entry. The product gets an added rounding term and is shifted back down, so
                    // a partial entry reduces coverage, while entries at or above the threshold
                    // keep the alpha as read.
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1102479))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1102483)) >> QueueHelper.SearchFile(1102487));
                    }
                    // After scaling, an alpha at or below this threshold skips the pixel, so
                    // sources that contribute nothing under this test cause no destination read or
                    // write.
                    if (srcAlpha > QueueHelper.SearchFile(1102491))
                    {
                        // Each color is multiplied by the source alpha with the same add-and-shift
                        // pattern, giving the alpha-weighted values the blend combines.
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1102495)) >> QueueHelper.SearchFile(1102499));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1102503)) >> QueueHelper.SearchFile(1102507));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1102511)) >> QueueHelper.SearchFile(1102515));
                        // The destination pixel is unpacked with its own shifts and masks. Its
                        // alpha weights its colors in the same way, so both sides enter the blend
                        // in the same form.
                        destAlpha = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102519)) & QueueHelper.SearchFile(1102523));
                        destRed = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102527)) & QueueHelper.SearchFile(1102531));
                        destGreen = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102535)) & QueueHelper.SearchFile(1102539));
                        destBlue = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1102543));
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1102547)) >> QueueHelper.SearchFile(1102551));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1102555)) >> QueueHelper.SearchFile(1102559));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1102563)) >> QueueHelper.SearchFile(1102567));
                        // Each inverse is a constant minus an alpha, cast to byte. It weights the
                        // share of one side that the other side's alpha leaves over.
                        byte destInverse = (byte)(QueueHelper.SearchFile(1102571) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1102575) - srcAlpha);
                        // Each color is the larger of the two cross products (source weighted by
                        // destination alpha, and the reverse), plus each side weighted by the
                        // other's inverse, then rounded and shifted down. Byte operands are
                        // promoted to int, so the sum is not narrowed before the shift; only the
                        // final cast truncates. Max is taken per channel, so red, green and blue
                        // can each take their larger product from a different side.
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1102579)) >> QueueHelper.SearchFile(1102583));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1102587)) >> QueueHelper.SearchFile(1102591));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1102595)) >> QueueHelper.SearchFile(1102599));
                        // The new alpha is the sum of both alphas minus their rounded, shifted
                        // product. It is computed after the three colors because those lines must
                        // still see the old destAlpha; moving this line up would change every
                        // color result.
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1102603)) >> QueueHelper.SearchFile(1102607)));
                        // The components are recombined with + rather than |. This equals a
                        // bitwise OR only while each shifted field lands in its own bits, which
                        // depends on these shifts matching the ones used to unpack.
                        keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1102611)) + (destRed << QueueHelper.SearchFile(1102615)) + (destGreen << QueueHelper.SearchFile(1102619)) + destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// The same blend as the first overload, but the source is the single packed color
        /// lastHandler applied at every index. The gate array is now previousLock, read at uriSet +
        /// i, and the source needs no offset.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha;
            // Red, green and blue of the constant color are unpacked once, before the loop, since
            // they are the same for every pixel.
            byte srcRed = (byte)((lastHandler >> QueueHelper.SearchFile(1102627)) & QueueHelper.SearchFile(1102631));
            byte srcGreen = (byte)((lastHandler >> QueueHelper.SearchFile(1102635)) & QueueHelper.SearchFile(1102639));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1102643));
            byte srcRedPre, srcGreenPre, srcBluePre;
            // Loop start and step come from QueueHelper.SearchFile as in the first overload, with
            // firstCategory as the exclusive bound.
            int i = QueueHelper.SearchFile(1102647);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1102807))
            {
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1102651))
                {
                    // Source alpha is re-extracted from lastHandler for every pixel instead of
                    // being hoisted with the colors. The scaling step below overwrites srcAlpha,
                    // and reusing the scaled value would compound the scaling from pixel to pixel.
                    srcAlpha = (byte)(((lastHandler >> QueueHelper.SearchFile(1102655)) & QueueHelper.SearchFile(1102659)));
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1102663))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1102667)) >> QueueHelper.SearchFile(1102671));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1102675))
                    {
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1102679)) >> QueueHelper.SearchFile(1102683));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1102687)) >> QueueHelper.SearchFile(1102691));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1102695)) >> QueueHelper.SearchFile(1102699));
                        destAlpha = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102703)) & QueueHelper.SearchFile(1102707));
                        destRed = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102711)) & QueueHelper.SearchFile(1102715));
                        destGreen = (byte)((keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1102719)) & QueueHelper.SearchFile(1102723));
                        destBlue = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1102727));
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1102731)) >> QueueHelper.SearchFile(1102735));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1102739)) >> QueueHelper.SearchFile(1102743));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1102747)) >> QueueHelper.SearchFile(1102751));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1102755) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1102759) - srcAlpha);
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1102763)) >> QueueHelper.SearchFile(1102767));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1102771)) >> QueueHelper.SearchFile(1102775));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1102779)) >> QueueHelper.SearchFile(1102783));
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1102787)) >> QueueHelper.SearchFile(1102791)));
                        // The result is written back in the same packed layout the destination was
                        // read from, replacing the whole int.
                        keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1102795)) + (destRed << QueueHelper.SearchFile(1102799)) + (destGreen << QueueHelper.SearchFile(1102803)) + destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-buffer form of the first overload. Destination and source each store a pixel as a
        /// group of bytes that starts at a stride (from QueueHelper.SearchFile) times i, with each
        /// component at a fixed offset inside the group. The gate array uriSet still advances one
        /// byte per i, so with urlCollection = 0 and i = 5 the gate byte is uriSet[5] while the
        /// pixel groups begin at stride × 5 past their offsets.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destAlpha, destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha, srcRed, srcGreen, srcBlue, srcRedPre, srcGreenPre, srcBluePre;
            int i = QueueHelper.SearchFile(1102811);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103007))
            {
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1102815))
                {
                    // Which byte lands in srcRed, srcGreen, srcBlue or srcAlpha is set by the
                    // per-component offsets from QueueHelper.SearchFile, not by the order of these
                    // lines.
                    srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1102819) * i];
                    srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1102823) * i + QueueHelper.SearchFile(1102827)];
                    srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1102831) * i + QueueHelper.SearchFile(1102835)];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1102839) * i + QueueHelper.SearchFile(1102843)];
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1102847))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1102851)) >> QueueHelper.SearchFile(1102855));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1102859))
                    {
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1102863)) >> QueueHelper.SearchFile(1102867));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1102871)) >> QueueHelper.SearchFile(1102875));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1102879)) >> QueueHelper.SearchFile(1102883));
                        // Destination bytes are read only after the gate and alpha tests pass, so
                        // skipped pixels cost no destination reads.
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1102887) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1102891) * i + QueueHelper.SearchFile(1102895)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1102899) * i + QueueHelper.SearchFile(1102903)];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1102907) * i + QueueHelper.SearchFile(1102911)];
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1102915)) >> QueueHelper.SearchFile(1102919));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1102923)) >> QueueHelper.SearchFile(1102927));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1102931)) >> QueueHelper.SearchFile(1102935));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1102939) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1102943) - srcAlpha);
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1102947)) >> QueueHelper.SearchFile(1102951));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1102955)) >> QueueHelper.SearchFile(1102959));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1102963)) >> QueueHelper.SearchFile(1102967));
                        // As in the packed overloads, alpha is updated only after all three colors
                        // have used the old destAlpha.
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1102971)) >> QueueHelper.SearchFile(1102975)));
                        // Each component goes back to the index it was read from. Bytes outside
                        // these four positions per pixel are never written.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1102979) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1102983) * i + QueueHelper.SearchFile(1102987)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1102991) * i + QueueHelper.SearchFile(1102995)] = destBlue;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1102999) * i + QueueHelper.SearchFile(1103003)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-buffer destination blended with the single packed color lastHandler, gated by
        /// previousLock at uriSet + i. It combines the stride indexing of the previous overload
        /// with the constant-color handling of the second.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha;
            // The constant color's components are unpacked once before the loop; only alpha is
            // taken per pixel.
            byte srcRed = (byte)((lastHandler >> QueueHelper.SearchFile(1103011)) & QueueHelper.SearchFile(1103015));
            byte srcGreen = (byte)((lastHandler >> QueueHelper.SearchFile(1103019)) & QueueHelper.SearchFile(1103023));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1103027));
            byte srcRedPre, srcGreenPre, srcBluePre;
            int i = QueueHelper.SearchFile(1103031);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103207))
            {
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1103035))
                {
                    // Reset from lastHandler for every pixel, for the same reason as in the other
                    // single-color overloads: the scaling step replaces srcAlpha.
                    srcAlpha = (byte)(((lastHandler >> QueueHelper.SearchFile(1103039)) & QueueHelper.SearchFile(1103043)));
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1103047))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1103051)) >> QueueHelper.SearchFile(1103055));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103059))
                    {
                        // The destination components are read at stride times i plus offsets after
                        // these products, once the pixel has passed both tests.
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1103063)) >> QueueHelper.SearchFile(1103067));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1103071)) >> QueueHelper.SearchFile(1103075));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1103079)) >> QueueHelper.SearchFile(1103083));
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1103087) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1103091) * i + QueueHelper.SearchFile(1103095)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1103099) * i + QueueHelper.SearchFile(1103103)];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1103107) * i + QueueHelper.SearchFile(1103111)];
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1103115)) >> QueueHelper.SearchFile(1103119));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1103123)) >> QueueHelper.SearchFile(1103127));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1103131)) >> QueueHelper.SearchFile(1103135));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103139) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103143) - srcAlpha);
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1103147)) >> QueueHelper.SearchFile(1103151));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1103155)) >> QueueHelper.SearchFile(1103159));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1103163)) >> QueueHelper.SearchFile(1103167));
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1103171)) >> QueueHelper.SearchFile(1103175)));
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103179) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103183) * i + QueueHelper.SearchFile(1103187)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103191) * i + QueueHelper.SearchFile(1103195)] = destBlue;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103199) * i + QueueHelper.SearchFile(1103203)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Destination with three color components per pixel and no stored alpha; the destination
        /// alpha is a constant set before the loop. The source is a byte buffer with four
        /// components per group, gated by uriSet at urlCollection + i.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // destAlpha is assigned once and never changed here, so every pixel uses the same
            // destination weighting and the same destInverse.
            byte destAlpha = (byte)QueueHelper.SearchFile(1103211);
            byte destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha, srcRed, srcGreen, srcBlue, srcRedPre, srcGreenPre, srcBluePre;
            int i = QueueHelper.SearchFile(1103215);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103387))
            {
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1103219))
                {
                    srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1103223) * i];
                    srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1103227) * i + QueueHelper.SearchFile(1103231)];
                    srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1103235) * i + QueueHelper.SearchFile(1103239)];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1103243) * i + QueueHelper.SearchFile(1103247)];
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1103251))
                    {
                        // Scaling by the gate entry works as in ExtractControl: a rounded product
                        // shifted back down.
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1103255)) >> QueueHelper.SearchFile(1103259));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103263))
                    {
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1103267)) >> QueueHelper.SearchFile(1103271));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1103275)) >> QueueHelper.SearchFile(1103279));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1103283)) >> QueueHelper.SearchFile(1103287));
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1103291) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1103295) * i + QueueHelper.SearchFile(1103299)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1103303) * i + QueueHelper.SearchFile(1103307)];
                        // The destination colors are weighted by the fixed destAlpha, not by any
                        // byte from keywordsID.
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1103311)) >> QueueHelper.SearchFile(1103315));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1103319)) >> QueueHelper.SearchFile(1103323));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1103327)) >> QueueHelper.SearchFile(1103331));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103335) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103339) - srcAlpha);
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1103343)) >> QueueHelper.SearchFile(1103347));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1103351)) >> QueueHelper.SearchFile(1103355));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1103359)) >> QueueHelper.SearchFile(1103363));
                        // Only the three colors are written back. The destination holds no alpha
                        // component, so the alpha update used by ExtractControl is left out.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103367) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103371) * i + QueueHelper.SearchFile(1103375)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103379) * i + QueueHelper.SearchFile(1103383)] = destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Single-color version of ToggleDialog. lastHandler supplies red, green and blue once, and
        /// alpha per pixel; the gate is previousLock at uriSet + i, and the destination alpha is
        /// again a fixed constant.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            // Set before the loop and never reassigned, so it applies to every destination pixel.
            byte destAlpha = (byte)QueueHelper.SearchFile(1103391);
            byte destRed, destGreen, destBlue, destRedPre, destGreenPre, destBluePre, srcAlpha;
            byte srcRed = (byte)((lastHandler >> QueueHelper.SearchFile(1103395)) & QueueHelper.SearchFile(1103399));
            byte srcGreen = (byte)((lastHandler >> QueueHelper.SearchFile(1103403)) & QueueHelper.SearchFile(1103407));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1103411));
            byte srcRedPre, srcGreenPre, srcBluePre;
            int i = QueueHelper.SearchFile(1103415);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103567))
            {
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1103419))
                {
                    // Recomputed per pixel because the scaling below overwrites it.
                    srcAlpha = (byte)(((lastHandler >> QueueHelper.SearchFile(1103423)) & QueueHelper.SearchFile(1103427)));
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1103431))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1103435)) >> QueueHelper.SearchFile(1103439));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103443))
                    {
                        srcRedPre = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1103447)) >> QueueHelper.SearchFile(1103451));
                        srcGreenPre = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1103455)) >> QueueHelper.SearchFile(1103459));
                        srcBluePre = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1103463)) >> QueueHelper.SearchFile(1103467));
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1103471) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1103475) * i + QueueHelper.SearchFile(1103479)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1103483) * i + QueueHelper.SearchFile(1103487)];
                        destRedPre = (byte)((destRed * destAlpha + QueueHelper.SearchFile(1103491)) >> QueueHelper.SearchFile(1103495));
                        destGreenPre = (byte)((destGreen * destAlpha + QueueHelper.SearchFile(1103499)) >> QueueHelper.SearchFile(1103503));
                        destBluePre = (byte)((destBlue * destAlpha + QueueHelper.SearchFile(1103507)) >> QueueHelper.SearchFile(1103511));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103515) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103519) - srcAlpha);
                        destRed = (byte)((System.Math.Max(srcRedPre * destAlpha, destRedPre * srcAlpha) + srcRedPre * destInverse + destRedPre * srcInverse + QueueHelper.SearchFile(1103523)) >> QueueHelper.SearchFile(1103527));
                        destGreen = (byte)((System.Math.Max(srcGreenPre * destAlpha, destGreenPre * srcAlpha) + srcGreenPre * destInverse + destGreenPre * srcInverse + QueueHelper.SearchFile(1103531)) >> QueueHelper.SearchFile(1103535));
                        destBlue = (byte)((System.Math.Max(srcBluePre * destAlpha, destBluePre * srcAlpha) + srcBluePre * destInverse + destBluePre * srcInverse + QueueHelper.SearchFile(1103539)) >> QueueHelper.SearchFile(1103543));
                        // As in the other ToggleDialog overload, no alpha is written, so bytes
                        // between the three components are left as they were.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103547) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103551) * i + QueueHelper.SearchFile(1103555)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103559) * i + QueueHelper.SearchFile(1103563)] = destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// One-component destination at one byte per pixel (keywordsID[windowAvailable + i], no
        /// stride) with a constant destination alpha. The source is a byte buffer with two
        /// components per pixel, read into srcGray and srcAlpha. The QueueHelper.SearchFile calls
        /// inside take one argument, so they are not calls back into this seven-argument override.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Fixed for the whole call, like the destination alpha in ToggleDialog.
            byte destAlpha = (byte)QueueHelper.SearchFile(1103571);
            byte destGray, destGrayPre, srcAlpha, srcGray, srcGrayPre;
            int i = QueueHelper.SearchFile(1103575);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103643))
            {
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1103579))
                {
                    // Source components are picked by stride times i plus an offset, while the
                    // destination and gate arrays advance one byte per i.
                    srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1103583) * i];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1103587) * i + QueueHelper.SearchFile(1103591)];
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1103595))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1103599)) >> QueueHelper.SearchFile(1103603));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103607))
                    {
                        srcGrayPre = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1103611)) >> QueueHelper.SearchFile(1103615));
                        // The destination index has no stride, so keywordsID and the gate array
                        // move in step while only the source moves by its stride.
                        destGray = keywordsID[windowAvailable + i];
                        destGrayPre = (byte)((destGray * destAlpha + QueueHelper.SearchFile(1103619)) >> QueueHelper.SearchFile(1103623));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103627) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103631) - srcAlpha);
                        // This is the one-component form of the color blend. The result replaces
                        // the byte directly, and no alpha is written.
                        destGray = (byte)((System.Math.Max(srcGrayPre * destAlpha, destGrayPre * srcAlpha) + srcGrayPre * destInverse + destGrayPre * srcInverse + QueueHelper.SearchFile(1103635)) >> QueueHelper.SearchFile(1103639));
                        keywordsID[windowAvailable + i] = destGray;
                    }
                }
            }
        }

        /// <summary>
        /// Single-color SearchFile. srcGray is the field of lastHandler taken by masking alone,
        /// srcAlpha is a shifted field, and no other part of lastHandler is read.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha = (byte)QueueHelper.SearchFile(1103647);
            byte destGray, destGrayPre, srcAlpha;
            byte srcGray = (byte)(lastHandler & QueueHelper.SearchFile(1103651));
            byte srcGrayPre;
            int i = QueueHelper.SearchFile(1103655);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103719))
            {
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1103659))
                {
                    // Re-extracted per pixel because the scaling step overwrites srcAlpha.
                    srcAlpha = (byte)((lastHandler >> QueueHelper.SearchFile(1103663)) & QueueHelper.SearchFile(1103667));
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1103671))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1103675)) >> QueueHelper.SearchFile(1103679));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103683))
                    {
                        srcGrayPre = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1103687)) >> QueueHelper.SearchFile(1103691));
                        destGray = keywordsID[windowAvailable + i];
                        destGrayPre = (byte)((destGray * destAlpha + QueueHelper.SearchFile(1103695)) >> QueueHelper.SearchFile(1103699));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103703) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103707) - srcAlpha);
                        // The same one-component blend as the other SearchFile overload, using the
                        // fixed destAlpha.
                        destGray = (byte)((System.Math.Max(srcGrayPre * destAlpha, destGrayPre * srcAlpha) + srcGrayPre * destInverse + destGrayPre * srcInverse + QueueHelper.SearchFile(1103711)) >> QueueHelper.SearchFile(1103715));
                        keywordsID[windowAvailable + i] = destGray;
                    }
                }
            }
        }

        /// <summary>
        /// Destination with two components per pixel, gray and a stored alpha, at a stride from
        /// QueueHelper.SearchFile. The source is a byte buffer with the same two components, gated
        /// by uriSet at urlCollection + i. Both destination components are updated.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destAlpha, destGray, destGrayPre, srcAlpha, srcGray, srcGrayPre;
            int i = QueueHelper.SearchFile(1103723);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103823))
            {
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1103727))
                {
                    srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1103731) * i];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1103735) * i + QueueHelper.SearchFile(1103739)];
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1103743))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1103747)) >> QueueHelper.SearchFile(1103751));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103755))
                    {
                        srcGrayPre = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1103759)) >> QueueHelper.SearchFile(1103763));
                        destGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1103767) * i];
                        // Unlike SearchFile, the destination alpha is read from the buffer for
                        // each pixel, so it can differ per pixel and is written back below.
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1103771) * i + QueueHelper.SearchFile(1103775)];
                        destGrayPre = (byte)((destGray * destAlpha + QueueHelper.SearchFile(1103779)) >> QueueHelper.SearchFile(1103783));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103787) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103791) - srcAlpha);
                        destGray = (byte)((System.Math.Max(srcGrayPre * destAlpha, destGrayPre * srcAlpha) + srcGrayPre * destInverse + destGrayPre * srcInverse + QueueHelper.SearchFile(1103795)) >> QueueHelper.SearchFile(1103799));
                        // The alpha update comes after the gray blend so that the blend still uses
                        // the old destAlpha.
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1103803)) >> QueueHelper.SearchFile(1103807)));
                        // Both components go back to the positions they were read from in the same
                        // group.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103811) * i] = destGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103815) * i + QueueHelper.SearchFile(1103819)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Single-color RebuildToolbar. lastHandler gives a masked gray field and a shifted alpha
        /// field, and the gate is previousLock at uriSet + i.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destGray, destGrayPre, srcAlpha;
            byte srcGray = (byte)(lastHandler & QueueHelper.SearchFile(1103827));
            byte srcGrayPre;
            int i = QueueHelper.SearchFile(1103831);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1103927))
            {
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1103835))
                {
                    // Reset for every pixel because the scaling step below replaces srcAlpha.
                    srcAlpha = (byte)((lastHandler >> QueueHelper.SearchFile(1103839)) & QueueHelper.SearchFile(1103843));
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1103847))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1103851)) >> QueueHelper.SearchFile(1103855));
                    }
                    if (srcAlpha > QueueHelper.SearchFile(1103859))
                    {
                        srcGrayPre = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1103863)) >> QueueHelper.SearchFile(1103867));
                        destGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1103871) * i];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1103875) * i + QueueHelper.SearchFile(1103879)];
                        destGrayPre = (byte)((destGray * destAlpha + QueueHelper.SearchFile(1103883)) >> QueueHelper.SearchFile(1103887));
                        byte destInverse = (byte)(QueueHelper.SearchFile(1103891) - destAlpha);
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1103895) - srcAlpha);
                        // The same gray blend as the per-pixel RebuildToolbar, with the
                        // destination alpha read from the buffer.
                        destGray = (byte)((System.Math.Max(srcGrayPre * destAlpha, destGrayPre * srcAlpha) + srcGrayPre * destInverse + destGrayPre * srcInverse + QueueHelper.SearchFile(1103899)) >> QueueHelper.SearchFile(1103903));
                        destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1103907)) >> QueueHelper.SearchFile(1103911)));
                        // Gray and the updated alpha are written to the same two positions they
                        // were read from.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103915) * i] = destGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1103919) * i + QueueHelper.SearchFile(1103923)] = destAlpha;
                    }
                }
            }
        }
    }
}
