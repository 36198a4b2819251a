/*
 * Composites source pixels onto destination pixel buffers in place, using one coverage byte per
 * pixel to decide whether a source pixel applies and how strongly. Each method comes in a pair:
 * one overload reads a separate source buffer at its own offset, and the other applies one packed
 * int colour to every pixel. The pairs differ only in destination layout: packed ints, four bytes
 * per pixel with alpha, three colour bytes over a fixed destination alpha, one grey byte, or grey
 * plus alpha. Every shift, mask, stride, start, step and threshold comes from
 * QueueHelper.SearchFile, so the arithmetic holds only while that helper returns matching values
 * at each call site. The shown code keeps no state between calls and writes only into the first
 * array argument.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Every method here is an override of a RegistryOptions member, so callers reach these blends
    /// through that base type. The class declares no fields, and each call works only on the arrays
    /// and offsets passed to it.
    /// </summary>
    public class StubAttribute : RegistryOptions
    {
        /// <summary>
        /// Blends packed-int source pixels from lastHandler (starting at previousLock) into
        /// packed-int destination pixels in keywordsID (starting at windowAvailable), with coverage
        /// bytes taken from uriSet starting at urlCollection. The loop runs while index stays below
        /// firstCategory. Every offset plus index must fall inside its array, or the indexing
        /// throws IndexOutOfRangeException partway through, leaving earlier pixels already written.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The zero is here only for definite assignment: every path that reads dstAlpha inside
            // the loop assigns it first.
            byte dstAlpha = 0;
            byte srcAlpha;
            byte srcRed;
            byte srcGreen;
            byte srcBlue;
            byte dstRed;
            byte dstGreen;
            byte dstBlue;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            byte dstBluePremul;
            // The start value comes from the helper. One shared index addresses all three arrays
            // at their separate offsets. For example, with windowAvailable 10, previousLock 4 and
            // urlCollection 0, step index 3 touches keywordsID[13], lastHandler[7] and uriSet[3].
            int index = QueueHelper.SearchFile(1103931);
            while (index < firstCategory)
            {
                // A pixel whose coverage byte does not exceed this helper threshold is skipped
                // entirely: neither buffer is unpacked and the destination int stays exactly as it
                // was.
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1103935))
                {
                    // Unpacks the source int into four channels by shifting right and masking with
                    // helper values. The byte cast then keeps only the low eight bits of each
                    // result.
                    srcAlpha = (byte)(lastHandler[previousLock + index] >> QueueHelper.SearchFile(1103939) & QueueHelper.SearchFile(1103943));
                    srcRed = (byte)(lastHandler[previousLock + index] >> QueueHelper.SearchFile(1103947) & QueueHelper.SearchFile(1103951));
                    srcGreen = (byte)(lastHandler[previousLock + index] >> QueueHelper.SearchFile(1103955) & QueueHelper.SearchFile(1103959));
                    srcBlue = (byte)(lastHandler[previousLock + index] & QueueHelper.SearchFile(1103963));
                    // Coverage below this second threshold scales the source alpha by multiplying,
                    // adding a helper value and shifting right. Coverage at or above the threshold
                    // leaves the source alpha as read.
                    if (uriSet[urlCollection + index] < QueueHelper.SearchFile(1103967))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + index] + QueueHelper.SearchFile(1103971)) >> QueueHelper.SearchFile(1103975));
                    }
                    // If the coverage-scaled alpha does not exceed this threshold, nothing is
                    // written for the pixel, including its alpha.
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1103979))
                    {
                        // Premultiplies each source channel by the effective alpha in the same
                        // multiply, add, shift form, so partial coverage also weakens the colour
                        // contribution.
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1103983)) >> QueueHelper.SearchFile(1103987));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1103991)) >> QueueHelper.SearchFile(1103995));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1103999)) >> QueueHelper.SearchFile(1104003));
                        // The destination int is unpacked only after the source passes both tests,
                        // so skipped pixels never read keywordsID.
                        dstAlpha = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104007) & QueueHelper.SearchFile(1104011));
                        dstRed = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104015) & QueueHelper.SearchFile(1104019));
                        dstGreen = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104023) & QueueHelper.SearchFile(1104027));
                        dstBlue = (byte)(keywordsID[windowAvailable + index] & QueueHelper.SearchFile(1104031));
                        // When the destination alpha is above the threshold, both sides are
                        // premultiplied and blended. Otherwise the else branch takes the source
                        // pixel over the destination.
                        if (dstAlpha > (uint)QueueHelper.SearchFile(1104035))
                        {
                            dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1104039)) >> QueueHelper.SearchFile(1104043));
                            dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1104047)) >> QueueHelper.SearchFile(1104051));
                            dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1104055)) >> QueueHelper.SearchFile(1104059));
                            // Each inverse is a helper value minus an alpha, cast to byte, so an
                            // alpha above that helper value wraps around instead of going
                            // negative.
                            byte srcInverse = (byte)(QueueHelper.SearchFile(1104063) - srcAlpha);
                            byte dstInverse = (byte)(QueueHelper.SearchFile(1104067) - dstAlpha);
                            // Each blended channel sums three products: premultiplied source times
                            // premultiplied destination, premultiplied source times the
                            // destination inverse, and premultiplied destination times the source
                            // inverse. It then adds a helper value and shifts right. Three
                            // byte-sized products cannot overflow an int, and the cast keeps the
                            // low byte of the shifted sum.
                            dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104071)) >> QueueHelper.SearchFile(1104075));
                            dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104079)) >> QueueHelper.SearchFile(1104083));
                            dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104087)) >> QueueHelper.SearchFile(1104091));
                            // The new alpha is the sum of both alphas minus their product, with
                            // the product reduced by the same add-and-shift step. The byte cast
                            // truncates the result.
                            dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1104095)) >> QueueHelper.SearchFile(1104099)));
                        }
                        else
                        {
                            // Copies the source channels without premultiplying and stores the
                            // coverage-scaled source alpha as the new destination alpha.
                            dstRed = srcRed;
                            dstGreen = srcGreen;
                            dstBlue = srcBlue;
                            dstAlpha = srcAlpha;
                        }
                        // Repacks the four channels by shifting each into place and adding.
                        // Addition gives the same bits as OR only while the shifted channels do
                        // not overlap.
                        keywordsID[windowAvailable + index] = (dstAlpha << QueueHelper.SearchFile(1104103)) + (dstRed << QueueHelper.SearchFile(1104107)) + (dstGreen << QueueHelper.SearchFile(1104111)) + dstBlue;
                    }
                }
                // The step is also a helper value, so the loop visits pixels at that spacing
                // rather than necessarily one by one.
                index += QueueHelper.SearchFile(1104115);
            }
        }

        /// <summary>
        /// Applies the single packed colour lastHandler to every destination int, using coverage
        /// bytes from previousLock starting at uriSet. Compared with the first overload, the
        /// parameter roles shift: previousLock is now the coverage array and uriSet is its offset.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstAlpha = 0;
            byte srcAlpha;
            byte dstRed;
            byte dstGreen;
            byte dstBlue;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte dstBluePremul;
            // The colour channels of the fixed source never change from pixel to pixel, so they
            // are unpacked once before the loop.
            byte srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1104119) & QueueHelper.SearchFile(1104123));
            byte srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1104127) & QueueHelper.SearchFile(1104131));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1104135));
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            int index = QueueHelper.SearchFile(1104139);
            while (index < firstCategory)
            {
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1104143))
                {
                    // Alpha is re-extracted from lastHandler for every pixel because the coverage
                    // scaling below overwrites srcAlpha. Keeping the old value would compound the
                    // previous pixel's coverage into this one.
                    srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1104147) & QueueHelper.SearchFile(1104151));
                    if (previousLock[uriSet + index] < QueueHelper.SearchFile(1104155))
                    {
                        // The coverage byte for pixel index sits at uriSet + index in
                        // previousLock. For example, with uriSet 5 and index 2, previousLock[7] is
                        // used.
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + index] + QueueHelper.SearchFile(1104159)) >> QueueHelper.SearchFile(1104163));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1104167))
                    {
                        // Premultiplication is repeated for each pixel, even though the colour is
                        // fixed, because the effective alpha depends on that pixel's coverage.
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1104171)) >> QueueHelper.SearchFile(1104175));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1104179)) >> QueueHelper.SearchFile(1104183));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1104187)) >> QueueHelper.SearchFile(1104191));
                        // From here on, the steps match the first overload: unpack the destination
                        // int, blend or replace it, then repack it into the same element.
                        dstAlpha = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104195) & QueueHelper.SearchFile(1104199));
                        dstRed = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104203) & QueueHelper.SearchFile(1104207));
                        dstGreen = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1104211) & QueueHelper.SearchFile(1104215));
                        dstBlue = (byte)(keywordsID[windowAvailable + index] & QueueHelper.SearchFile(1104219));
                        if (dstAlpha > (uint)QueueHelper.SearchFile(1104223))
                        {
                            dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1104227)) >> QueueHelper.SearchFile(1104231));
                            dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1104235)) >> QueueHelper.SearchFile(1104239));
                            dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1104243)) >> QueueHelper.SearchFile(1104247));
                            byte srcInverse = (byte)(QueueHelper.SearchFile(1104251) - srcAlpha);
                            byte dstInverse = (byte)(QueueHelper.SearchFile(1104255) - dstAlpha);
                            // Same three-term blend as the first overload, here using the one
                            // fixed colour's premultiplied channels.
                            dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104259)) >> QueueHelper.SearchFile(1104263));
                            dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104267)) >> QueueHelper.SearchFile(1104271));
                            dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104275)) >> QueueHelper.SearchFile(1104279));
                            dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1104283)) >> QueueHelper.SearchFile(1104287)));
                        }
                        else
                        {
                            dstRed = srcRed;
                            dstGreen = srcGreen;
                            dstBlue = srcBlue;
                            dstAlpha = srcAlpha;
                        }
                        // The result is written back into the same element it was read from, so
                        // each destination int is updated in place.
                        keywordsID[windowAvailable + index] = (dstAlpha << QueueHelper.SearchFile(1104291)) + (dstRed << QueueHelper.SearchFile(1104295)) + (dstGreen << QueueHelper.SearchFile(1104299)) + dstBlue;
                    }
                }
                index += QueueHelper.SearchFile(1104303);
            }
        }

        /// <summary>
        /// Byte-buffer form of the first overload. Each colour pixel spans several bytes at a
        /// helper-given stride: the source is in lastHandler from previousLock and the destination
        /// is in keywordsID from windowAvailable. Coverage in uriSet stays one byte per pixel at
        /// urlCollection + index, so the coverage array advances by one per index while the colour
        /// arrays advance by the stride.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The zero only satisfies definite assignment; dstRed is always read from the buffer
            // before any use.
            byte dstRed = 0;
            byte srcRed;
            byte srcGreen;
            byte srcBlue;
            byte srcAlpha;
            byte dstGreen;
            byte dstBlue;
            byte dstAlpha;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            byte dstBluePremul;
            int index = QueueHelper.SearchFile(1104307);
            while (index < firstCategory)
            {
                // The same skip rule applies: coverage not above the threshold leaves all bytes of
                // this pixel untouched.
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1104311))
                {
                    // Channel bytes are read at base + stride times index, plus a per-channel
                    // helper offset. The code names them red, green, blue and alpha in that read
                    // order, so the byte order inside a pixel is set entirely by those offsets.
                    srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1104315) * index];
                    srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1104319) * index + QueueHelper.SearchFile(1104323)];
                    srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1104327) * index + QueueHelper.SearchFile(1104331)];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1104335) * index + QueueHelper.SearchFile(1104339)];
                    if (uriSet[urlCollection + index] < QueueHelper.SearchFile(1104343))
                    {
                        // Coverage scales the alpha read from the source bytes, just as it scales
                        // the unpacked alpha in the packed-int form.
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + index] + QueueHelper.SearchFile(1104347)) >> QueueHelper.SearchFile(1104351));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1104355))
                    {
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1104359)) >> QueueHelper.SearchFile(1104363));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1104367)) >> QueueHelper.SearchFile(1104371));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1104375)) >> QueueHelper.SearchFile(1104379));
                        // The destination bytes are read only after the source passes both tests.
                        // The stride and offsets here must match those used in the writes below,
                        // or the channels would be stored into different bytes than they were read
                        // from.
                        dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1104383) * index];
                        dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1104387) * index + QueueHelper.SearchFile(1104391)];
                        dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1104395) * index + QueueHelper.SearchFile(1104399)];
                        dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1104403) * index + QueueHelper.SearchFile(1104407)];
                        // Only a destination alpha above the threshold triggers premultiplication
                        // and blending. Otherwise the source replaces the pixel.
                        if (dstAlpha > (uint)QueueHelper.SearchFile(1104411))
                        {
                            dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1104415)) >> QueueHelper.SearchFile(1104419));
                            dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1104423)) >> QueueHelper.SearchFile(1104427));
                            dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1104431)) >> QueueHelper.SearchFile(1104435));
                            byte srcInverse = (byte)(QueueHelper.SearchFile(1104439) - srcAlpha);
                            byte dstInverse = (byte)(QueueHelper.SearchFile(1104443) - dstAlpha);
                            // Uses the same three-term blend per channel as the packed-int
                            // overloads.
                            dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104447)) >> QueueHelper.SearchFile(1104451));
                            dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104455)) >> QueueHelper.SearchFile(1104459));
                            dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104463)) >> QueueHelper.SearchFile(1104467));
                            dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1104471)) >> QueueHelper.SearchFile(1104475)));
                        }
                        else
                        {
                            dstRed = srcRed;
                            dstGreen = srcGreen;
                            dstBlue = srcBlue;
                            dstAlpha = srcAlpha;
                        }
                        // Writes all four bytes back in place at the positions they were read
                        // from, including the updated alpha.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104479) * index] = dstRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104483) * index + QueueHelper.SearchFile(1104487)] = dstGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104491) * index + QueueHelper.SearchFile(1104495)] = dstBlue;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104499) * index + QueueHelper.SearchFile(1104503)] = dstAlpha;
                    }
                }
                index += QueueHelper.SearchFile(1104507);
            }
        }

        /// <summary>
        /// Byte-buffer destination with one fixed packed colour lastHandler. Coverage comes from
        /// previousLock starting at uriSet, one byte per pixel, while destination pixels sit at
        /// windowAvailable + stride times index.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstRed = 0;
            byte srcAlpha;
            byte dstGreen;
            byte dstBlue;
            byte dstAlpha;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte dstBluePremul;
            // The packed colour is split into separate byte channels once, before the loop,
            // because it is the same for every pixel.
            byte srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1104511) & QueueHelper.SearchFile(1104515));
            byte srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1104519) & QueueHelper.SearchFile(1104523));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1104527));
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            int index = QueueHelper.SearchFile(1104531);
            while (index < firstCategory)
            {
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1104535))
                {
                    // Alpha is taken fresh from lastHandler for each pixel, so the coverage
                    // scaling of one pixel does not carry into the next.
                    srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1104539) & QueueHelper.SearchFile(1104543));
                    if (previousLock[uriSet + index] < QueueHelper.SearchFile(1104547))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + index] + QueueHelper.SearchFile(1104551)) >> QueueHelper.SearchFile(1104555));
                    }
                    // If the coverage-scaled alpha is not above the threshold, none of the four
                    // destination bytes change.
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1104559))
                    {
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1104563)) >> QueueHelper.SearchFile(1104567));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1104571)) >> QueueHelper.SearchFile(1104575));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1104579)) >> QueueHelper.SearchFile(1104583));
                        // The destination bytes are addressed with the same stride and offsets as
                        // in the other byte-buffer overload.
                        dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1104587) * index];
                        dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1104591) * index + QueueHelper.SearchFile(1104595)];
                        dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1104599) * index + QueueHelper.SearchFile(1104603)];
                        dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1104607) * index + QueueHelper.SearchFile(1104611)];
                        if (dstAlpha > (uint)QueueHelper.SearchFile(1104615))
                        {
                            dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1104619)) >> QueueHelper.SearchFile(1104623));
                            dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1104627)) >> QueueHelper.SearchFile(1104631));
                            dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1104635)) >> QueueHelper.SearchFile(1104639));
                            byte srcInverse = (byte)(QueueHelper.SearchFile(1104643) - srcAlpha);
                            byte dstInverse = (byte)(QueueHelper.SearchFile(1104647) - dstAlpha);
                            dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104651)) >> QueueHelper.SearchFile(1104655));
                            dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104659)) >> QueueHelper.SearchFile(1104663));
                            dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104667)) >> QueueHelper.SearchFile(1104671));
                            // The alpha union is computed only when the destination alpha passed
                            // its threshold. Otherwise the scaled source alpha is stored directly.
                            dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1104675)) >> QueueHelper.SearchFile(1104679)));
                        }
                        else
                        {
                            dstRed = srcRed;
                            dstGreen = srcGreen;
                            dstBlue = srcBlue;
                            dstAlpha = srcAlpha;
                        }
                        // Writes the four bytes back in place, matching the read positions above.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104683) * index] = dstRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104687) * index + QueueHelper.SearchFile(1104691)] = dstGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104695) * index + QueueHelper.SearchFile(1104699)] = dstBlue;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104703) * index + QueueHelper.SearchFile(1104707)] = dstAlpha;
                    }
                }
                index += QueueHelper.SearchFile(1104711);
            }
        }

        /// <summary>
        /// Three-channel blend whose destination alpha is never read from the buffer: it is fixed
        /// by a helper value before the loop, so every pixel is treated as having that alpha. The
        /// source buffer still carries its own alpha byte, which is read and scaled by coverage.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Because dstAlpha is constant, dstInverse below has the same value for every pixel.
            byte dstAlpha = (byte)QueueHelper.SearchFile(1104715);
            byte srcRed;
            byte srcGreen;
            byte srcBlue;
            byte srcAlpha;
            byte dstRed;
            byte dstGreen;
            byte dstBlue;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte dstBluePremul;
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            int index = QueueHelper.SearchFile(1104719);
            while (index < firstCategory)
            {
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1104723))
                {
                    // The source still has four bytes per pixel; its alpha is read at its own
                    // helper offset.
                    srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1104727) * index];
                    srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1104731) * index + QueueHelper.SearchFile(1104735)];
                    srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1104739) * index + QueueHelper.SearchFile(1104743)];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1104747) * index + QueueHelper.SearchFile(1104751)];
                    if (uriSet[urlCollection + index] < QueueHelper.SearchFile(1104755))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + index] + QueueHelper.SearchFile(1104759)) >> QueueHelper.SearchFile(1104763));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1104767))
                    {
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1104771)) >> QueueHelper.SearchFile(1104775));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1104779)) >> QueueHelper.SearchFile(1104783));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1104787)) >> QueueHelper.SearchFile(1104791));
                        // Only three destination bytes are read per pixel.
                        dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1104795) * index];
                        dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1104799) * index + QueueHelper.SearchFile(1104803)];
                        dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1104807) * index + QueueHelper.SearchFile(1104811)];
                        // The destination channels enter the formula without premultiplication.
                        // There is also no threshold test on the destination alpha, so every
                        // covered pixel goes through the blend and none are replaced by a plain
                        // copy.
                        dstRedPremul = dstRed;
                        dstGreenPremul = dstGreen;
                        dstBluePremul = dstBlue;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1104815) - srcAlpha);
                        // Computed from the fixed dstAlpha, this inverse is the same on every
                        // iteration.
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1104819) - dstAlpha);
                        dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104823)) >> QueueHelper.SearchFile(1104827));
                        dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104831)) >> QueueHelper.SearchFile(1104835));
                        dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104839)) >> QueueHelper.SearchFile(1104843));
                        // Only the three colour bytes are written. No alpha is computed or stored,
                        // so bytes at other offsets within the pixel stride keep their old values.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104847) * index] = dstRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104851) * index + QueueHelper.SearchFile(1104855)] = dstGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1104859) * index + QueueHelper.SearchFile(1104863)] = dstBlue;
                    }
                }
                index += QueueHelper.SearchFile(1104867);
            }
        }

        /// <summary>
        /// Single packed colour version of the three-channel blend, with coverage from previousLock
        /// starting at uriSet and the destination alpha fixed by a helper value.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstAlpha = (byte)QueueHelper.SearchFile(1104871);
            byte srcAlpha;
            byte dstRed;
            byte dstGreen;
            byte dstBlue;
            byte dstRedPremul;
            byte dstGreenPremul;
            byte dstBluePremul;
            // The colour channels are unpacked once because the source colour is the same for
            // every pixel.
            byte srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1104875) & QueueHelper.SearchFile(1104879));
            byte srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1104883) & QueueHelper.SearchFile(1104887));
            byte srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1104891));
            byte srcRedPremul;
            byte srcGreenPremul;
            byte srcBluePremul;
            int index = QueueHelper.SearchFile(1104895);
            while (index < firstCategory)
            {
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1104899))
                {
                    // Alpha is re-read from lastHandler for each pixel because the coverage
                    // scaling replaces srcAlpha.
                    srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1104903) & QueueHelper.SearchFile(1104907));
                    if (previousLock[uriSet + index] < QueueHelper.SearchFile(1104911))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + index] + QueueHelper.SearchFile(1104915)) >> QueueHelper.SearchFile(1104919));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1104923))
                    {
                        srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1104927)) >> QueueHelper.SearchFile(1104931));
                        srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1104935)) >> QueueHelper.SearchFile(1104939));
                        srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1104943)) >> QueueHelper.SearchFile(1104947));
                        dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1104951) * index];
                        dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1104955) * index + QueueHelper.SearchFile(1104959)];
                        dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1104963) * index + QueueHelper.SearchFile(1104967)];
                        // As in the other overload, the destination channels are used
                        // unpremultiplied, and the blend runs whenever the source passes its
                        // tests.
                        dstRedPremul = dstRed;
                        dstGreenPremul = dstGreen;
                        dstBluePremul = dstBlue;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1104971) - srcAlpha);
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1104975) - dstAlpha);
                        dstRed = (byte)((srcRedPremul * dstRedPremul + srcRedPremul * dstInverse + dstRedPremul * srcInverse + QueueHelper.SearchFile(1104979)) >> QueueHelper.SearchFile(1104983));
                        dstGreen = (byte)((srcGreenPremul * dstGreenPremul + srcGreenPremul * dstInverse + dstGreenPremul * srcInverse + QueueHelper.SearchFile(1104987)) >> QueueHelper.SearchFile(1104991));
                        dstBlue = (byte)((srcBluePremul * dstBluePremul + srcBluePremul * dstInverse + dstBluePremul * srcInverse + QueueHelper.SearchFile(1104995)) >> QueueHelper.SearchFile(1104999));
                        // Writes back only the three colour bytes.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105003) * index] = dstRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105007) * index + QueueHelper.SearchFile(1105011)] = dstGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105015) * index + QueueHelper.SearchFile(1105019)] = dstBlue;
                    }
                }
                index += QueueHelper.SearchFile(1105023);
            }
        }

        /// <summary>
        /// Single-channel blend. Destination pixels are one byte each at windowAvailable + index,
        /// while source pixels are two bytes at a helper stride from previousLock, read as grey and
        /// alpha. Calls written QueueHelper.SearchFile inside resolve to that type's helper, not to
        /// this override.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The destination alpha is a fixed helper value, so the destination has no alpha byte
            // to read or update.
            byte dstAlpha = (byte)QueueHelper.SearchFile(1105027);
            byte dstGray;
            byte dstGrayValue;
            byte srcAlpha;
            byte srcGrayPremul;
            byte srcGray;
            int index = QueueHelper.SearchFile(1105031);
            while (index < firstCategory)
            {
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1105035))
                {
                    // Grey and alpha come from the same source pixel at the stride and the helper
                    // offsets.
                    srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1105039) * index];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1105043) * index + QueueHelper.SearchFile(1105047)];
                    if (uriSet[urlCollection + index] < QueueHelper.SearchFile(1105051))
                    {
                        // Coverage scales the source alpha in the same multiply, add, shift form
                        // as the colour blends.
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + index] + QueueHelper.SearchFile(1105055)) >> QueueHelper.SearchFile(1105059));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1105063))
                    {
                        srcGrayPremul = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1105067)) >> QueueHelper.SearchFile(1105071));
                        // The destination is read with a step of one per index, unlike the strided
                        // source.
                        dstGray = keywordsID[windowAvailable + index];
                        dstGrayValue = dstGray;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1105075) - srcAlpha);
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1105079) - dstAlpha);
                        // Applies the same three-term blend to the single channel, using the fixed
                        // destination inverse. The destination grey is not premultiplied.
                        dstGray = (byte)((srcGrayPremul * dstGrayValue + srcGrayPremul * dstInverse + dstGrayValue * srcInverse + QueueHelper.SearchFile(1105083)) >> QueueHelper.SearchFile(1105087));
                        // Only the grey byte is written; no alpha result is produced.
                        keywordsID[windowAvailable + index] = dstGray;
                    }
                }
                index += QueueHelper.SearchFile(1105091);
            }
        }

        /// <summary>
        /// Single packed colour version of the one-byte grey blend. Coverage comes from
        /// previousLock starting at uriSet, and destination bytes sit at windowAvailable + index.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstAlpha = (byte)QueueHelper.SearchFile(1105095);
            byte dstGray;
            byte dstGrayValue;
            byte srcAlpha;
            // The grey value is the masked low part of lastHandler, taken once before the loop.
            byte srcGray = (byte)(lastHandler & QueueHelper.SearchFile(1105099));
            byte srcGrayPremul;
            int index = QueueHelper.SearchFile(1105103);
            while (index < firstCategory)
            {
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1105107))
                {
                    // Alpha comes from a shifted part of lastHandler and is taken fresh for each
                    // pixel, because the coverage scaling overwrites it.
                    srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1105111) & QueueHelper.SearchFile(1105115));
                    if (previousLock[uriSet + index] < QueueHelper.SearchFile(1105119))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + index] + QueueHelper.SearchFile(1105123)) >> QueueHelper.SearchFile(1105127));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1105131))
                    {
                        // Premultiplies the fixed grey by this pixel's effective alpha, so the
                        // contribution varies with coverage even though the colour does not.
                        srcGrayPremul = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1105135)) >> QueueHelper.SearchFile(1105139));
                        dstGray = keywordsID[windowAvailable + index];
                        dstGrayValue = dstGray;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1105143) - srcAlpha);
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1105147) - dstAlpha);
                        dstGray = (byte)((srcGrayPremul * dstGrayValue + srcGrayPremul * dstInverse + dstGrayValue * srcInverse + QueueHelper.SearchFile(1105151)) >> QueueHelper.SearchFile(1105155));
                        // Stores the blended grey in place; the pixel has no alpha byte to update.
                        keywordsID[windowAvailable + index] = dstGray;
                    }
                }
                index += QueueHelper.SearchFile(1105159);
            }
        }

        /// <summary>
        /// Grey plus alpha blend on two-byte destination pixels. The source is also strided and
        /// carries its own alpha, and coverage remains one byte per pixel in uriSet from
        /// urlCollection.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte dstGray;
            byte dstAlpha;
            byte srcAlpha;
            byte dstGrayValue;
            byte srcGray;
            byte srcGrayPremul;
            int index = QueueHelper.SearchFile(1105163);
            while (index < firstCategory)
            {
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1105167))
                {
                    // Source grey and alpha are read at the helper stride and offsets.
                    srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1105171) * index];
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1105175) * index + QueueHelper.SearchFile(1105179)];
                    if (uriSet[urlCollection + index] < QueueHelper.SearchFile(1105183))
                    {
                        srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + index] + QueueHelper.SearchFile(1105187)) >> QueueHelper.SearchFile(1105191));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1105195))
                    {
                        srcGrayPremul = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1105199)) >> QueueHelper.SearchFile(1105203));
                        // The destination alpha is read from the buffer, unlike in the single-byte
                        // grey variant.
                        dstGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1105207) * index];
                        // There is no threshold test on this destination alpha and no plain-copy
                        // branch, so every covered pixel goes through the blend.
                        dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1105211) * index + QueueHelper.SearchFile(1105215)];
                        dstGrayValue = dstGray;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1105219) - srcAlpha);
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1105223) - dstAlpha);
                        // The destination grey is used without premultiplication, while the source
                        // grey is premultiplied.
                        dstGray = (byte)((srcGrayPremul * dstGrayValue + srcGrayPremul * dstInverse + dstGrayValue * srcInverse + QueueHelper.SearchFile(1105227)) >> QueueHelper.SearchFile(1105231));
                        // The new alpha combines both alphas as srcAlpha plus dstAlpha minus their
                        // reduced product, truncated to a byte.
                        dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1105235)) >> QueueHelper.SearchFile(1105239)));
                        // Writes the grey and alpha bytes back at the positions they were read
                        // from.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105243) * index] = dstGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105247) * index + QueueHelper.SearchFile(1105251)] = dstAlpha;
                    }
                }
                index += QueueHelper.SearchFile(1105255);
            }
        }

        /// <summary>
        /// Single packed colour version of the grey plus alpha blend. Coverage comes from
        /// previousLock starting at uriSet.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstGray;
            byte dstAlpha;
            byte srcAlpha;
            byte dstGrayValue;
            // The grey value is masked out of lastHandler once, before the loop, because it never
            // changes.
            byte srcGray = (byte)(lastHandler & QueueHelper.SearchFile(1105259));
            byte srcGrayPremul;
            int index = QueueHelper.SearchFile(1105263);
            while (index < firstCategory)
            {
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1105267))
                {
                    // Alpha is taken from lastHandler again for every pixel so that one pixel's
                    // coverage scaling does not affect the next.
                    srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1105271) & QueueHelper.SearchFile(1105275));
                    if (previousLock[uriSet + index] < QueueHelper.SearchFile(1105279))
                    {
                        srcAlpha = (byte)((srcAlpha * previousLock[uriSet + index] + QueueHelper.SearchFile(1105283)) >> QueueHelper.SearchFile(1105287));
                    }
                    if (srcAlpha > (uint)QueueHelper.SearchFile(1105291))
                    {
                        // The source grey is premultiplied by the per-pixel effective alpha.
                        srcGrayPremul = (byte)((srcGray * srcAlpha + QueueHelper.SearchFile(1105295)) >> QueueHelper.SearchFile(1105299));
                        dstGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1105303) * index];
                        dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1105307) * index + QueueHelper.SearchFile(1105311)];
                        dstGrayValue = dstGray;
                        byte srcInverse = (byte)(QueueHelper.SearchFile(1105315) - srcAlpha);
                        byte dstInverse = (byte)(QueueHelper.SearchFile(1105319) - dstAlpha);
                        dstGray = (byte)((srcGrayPremul * dstGrayValue + srcGrayPremul * dstInverse + dstGrayValue * srcInverse + QueueHelper.SearchFile(1105323)) >> QueueHelper.SearchFile(1105327));
                        // The alpha union uses the same formula as the other grey plus alpha
                        // overload.
                        dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1105331)) >> QueueHelper.SearchFile(1105335)));
                        // Both bytes are written back in place, so the destination pixel's grey
                        // and alpha are replaced together.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105339) * index] = dstGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1105343) * index + QueueHelper.SearchFile(1105347)] = dstAlpha;
                    }
                }
                index += QueueHelper.SearchFile(1105351);
            }
        }
    }
}
