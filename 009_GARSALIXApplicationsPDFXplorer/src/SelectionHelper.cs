/*
 * Blends a source colour into a destination pixel buffer in place, one pixel at a time, steered by
 * a mask holding one byte per pixel. Each overload first skips pixels whose mask byte is not above
 * a threshold. It then may scale the source channels by the mask, and skips again if the scaled
 * source alpha is not above a threshold. For each remaining pixel it weights source and
 * destination colour by their own alphas and combines each pair as x + y minus their rescaled
 * product, writing the result back. The overloads differ only in pixel layout and source kind:
 * packed int pixels, four interleaved bytes, three colour bytes with a fixed alpha, or one gray
 * byte, taken either from a buffer or from a single packed colour.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Overrides the blending hooks declared by RegistryOptions. Every override here writes only
    /// into its first array argument and reads the source and mask arrays without changing them;
    /// none of the methods reads a field.
    /// </summary>
    internal class SelectionHelper : RegistryOptions
    {
        /// <summary>
        /// Adds no setup of its own; all construction happens in the base constructor.
        /// </summary>
        public SelectionHelper() : base()
        {
        }

        /// <summary>
        /// Packed-int blend from a source buffer. keywordsID is the destination starting at
        /// windowAvailable, lastHandler the source starting at previousLock, and uriSet the mask
        /// starting at urlCollection. firstCategory bounds the pixel counter. Pixel i uses the same
        /// i in all three arrays, so the three ranges must line up and be long enough for every
        /// index the loop reaches, or an IndexOutOfRangeException stops the call partway with
        /// earlier pixels already written.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // A trailing b marks source values and a trailing e marks destination values. The
            // unsuffixed red, green and blue hold destination channels after weighting by
            // destination alpha.
            byte red, green, blue, alphab, redb, greenb, blueb, alphae, rede, greene, bluee, f_multb, f_multe;
            // The start value, the step and the bound firstCategory decide which pixels are
            // visited. If firstCategory is not above the start value, the method returns without
            // touching the buffer.
            for (int i = QueueHelper.SearchFile(1106907); i < firstCategory; i += QueueHelper.SearchFile(1107103))
            {
                // Mask gate: a pixel whose mask byte is not above this threshold is skipped, so
                // its destination value is kept as is.
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1106911))
                {
                    // Unpacks the source pixel. C# binds >> tighter than &, so each line shifts
                    // first and then masks off one channel.
                    alphab = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1106915) & QueueHelper.SearchFile(1106919));
                    redb = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1106923) & QueueHelper.SearchFile(1106927));
                    greenb = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1106931) & QueueHelper.SearchFile(1106935));
                    blueb = (byte)(lastHandler[previousLock + i] & QueueHelper.SearchFile(1106939));
                    // Below this second threshold, all four source channels, alpha included, are
                    // scaled by the mask byte. At or above it, they are used as unpacked.
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1106943))
                    {
                        // Because + binds tighter than >>, this computes (channel * mask +
                        // rounding term) >> shift, a fixed-point multiply. The (byte) cast keeps
                        // the low eight bits in the default unchecked context.
                        redb = (byte)(redb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106947) >> QueueHelper.SearchFile(1106951));
                        greenb = (byte)(greenb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106955) >> QueueHelper.SearchFile(1106959));
                        blueb = (byte)(blueb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106963) >> QueueHelper.SearchFile(1106967));
                        alphab = (byte)(alphab * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106971) >> QueueHelper.SearchFile(1106975));
                    }
                    // Second gate, on the source alpha after any mask scaling. If the alpha has
                    // dropped to this threshold or below, the destination pixel is left unchanged.
                    if (alphab > QueueHelper.SearchFile(1106979))
                    {
                        // Weights each source colour channel by source alpha with the same
                        // fixed-point multiply. These products are the source terms of the combine
                        // below.
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1106983) >> QueueHelper.SearchFile(1106987));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1106991) >> QueueHelper.SearchFile(1106995));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1106999) >> QueueHelper.SearchFile(1107003));
                        // Unpacks the current destination pixel with its own shifts and masks into
                        // the e variables.
                        alphae = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107007) & QueueHelper.SearchFile(1107011));
                        rede = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107015) & QueueHelper.SearchFile(1107019));
                        greene = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107023) & QueueHelper.SearchFile(1107027));
                        bluee = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1107031));
                        // Weights each destination colour channel by the destination's own alpha
                        // before combining.
                        red = (byte)(rede * alphae + QueueHelper.SearchFile(1107035) >> QueueHelper.SearchFile(1107039));
                        green = (byte)(greene * alphae + QueueHelper.SearchFile(1107043) >> QueueHelper.SearchFile(1107047));
                        blue = (byte)(bluee * alphae + QueueHelper.SearchFile(1107051) >> QueueHelper.SearchFile(1107055));
                        // Combines source and destination per channel as x + y minus their
                        // fixed-point product. rede, greene and bluee are reused to hold the
                        // combined values.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1107059) >> QueueHelper.SearchFile(1107063)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1107067) >> QueueHelper.SearchFile(1107071)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1107075) >> QueueHelper.SearchFile(1107079)));
                        // Alpha is combined with the same form, but from the two alphas themselves
                        // rather than from weighted colours.
                        alphae = (byte)(alphab + alphae - (alphab * alphae + QueueHelper.SearchFile(1107083) >> QueueHelper.SearchFile(1107087)));
                        // Repacks with + rather than |, so the shifted channels must not overlap.
                        // The parentheses are needed because + binds tighter than <<. The stored
                        // colour channels are the combined weighted values; no division by the new
                        // alpha follows.
                        keywordsID[windowAvailable + i] = (alphae << QueueHelper.SearchFile(1107091)) + (rede << QueueHelper.SearchFile(1107095)) + (greene << QueueHelper.SearchFile(1107099)) + bluee;
                    }
                }
            }
        }
        /// <summary>
        /// Same packed-int blend, but the source is one packed colour in lastHandler applied to
        /// every pixel. previousLock is the mask and uriSet is its offset; destination pixel i sits
        /// at windowAvailable + i.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte red, green, blue, alphab, redb, greenb, blueb, alphae, rede, greene, bluee, f_multb, f_multe;
            for (int i = QueueHelper.SearchFile(1107107); i < firstCategory; i += QueueHelper.SearchFile(1107303))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1107111))
                {
                    // The solid colour is unpacked again for every pixel. The mask scaling below
                    // overwrites alphab, redb, greenb and blueb in place, so unpacking once before
                    // the loop would carry one pixel's scaling into the next.
                    alphab = (byte)(lastHandler >> QueueHelper.SearchFile(1107115) & QueueHelper.SearchFile(1107119));
                    redb = (byte)(lastHandler >> QueueHelper.SearchFile(1107123) & QueueHelper.SearchFile(1107127));
                    greenb = (byte)(lastHandler >> QueueHelper.SearchFile(1107131) & QueueHelper.SearchFile(1107135));
                    blueb = (byte)(lastHandler & QueueHelper.SearchFile(1107139));
                    // Partial mask values scale all four source channels; values at or above this
                    // threshold leave them as unpacked.
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1107143))
                    {
                        redb = (byte)(redb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107147) >> QueueHelper.SearchFile(1107151));
                        greenb = (byte)(greenb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107155) >> QueueHelper.SearchFile(1107159));
                        blueb = (byte)(blueb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107163) >> QueueHelper.SearchFile(1107167));
                        alphab = (byte)(alphab * previousLock[uriSet + i] + QueueHelper.SearchFile(1107171) >> QueueHelper.SearchFile(1107175));
                    }
                    // Leaves the destination untouched when the scaled source alpha is not above
                    // this threshold.
                    if (alphab > QueueHelper.SearchFile(1107179))
                    {
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1107183) >> QueueHelper.SearchFile(1107187));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1107191) >> QueueHelper.SearchFile(1107195));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1107199) >> QueueHelper.SearchFile(1107203));
                        // Reads and unpacks the destination pixel only after both gates have
                        // passed.
                        alphae = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107207) & QueueHelper.SearchFile(1107211));
                        rede = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107215) & QueueHelper.SearchFile(1107219));
                        greene = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1107223) & QueueHelper.SearchFile(1107227));
                        bluee = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1107231));
                        red = (byte)(rede * alphae + QueueHelper.SearchFile(1107235) >> QueueHelper.SearchFile(1107239));
                        green = (byte)(greene * alphae + QueueHelper.SearchFile(1107243) >> QueueHelper.SearchFile(1107247));
                        blue = (byte)(bluee * alphae + QueueHelper.SearchFile(1107251) >> QueueHelper.SearchFile(1107255));
                        // Same per-channel x + y minus product combine as in the buffer overload.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1107259) >> QueueHelper.SearchFile(1107263)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1107267) >> QueueHelper.SearchFile(1107271)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1107275) >> QueueHelper.SearchFile(1107279)));
                        alphae = (byte)(alphab + alphae - (alphab * alphae + QueueHelper.SearchFile(1107283) >> QueueHelper.SearchFile(1107287)));
                        // Writes the repacked pixel back to the slot it was read from.
                        keywordsID[windowAvailable + i] = (alphae << QueueHelper.SearchFile(1107291)) + (rede << QueueHelper.SearchFile(1107295)) + (greene << QueueHelper.SearchFile(1107299)) + bluee;
                    }
                }
            }
        }
        /// <summary>
        /// Byte-buffer blend with interleaved pixels. Each pixel in both keywordsID and lastHandler
        /// spans a fixed stride of bytes, read into red, green, blue and alpha in that order. The
        /// mask still holds one byte per pixel at urlCollection + i. Both pixel buffers therefore
        /// need room for their base offset plus the stride times the visited count.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte red, green, blue, alphab, redb, greenb, blueb, alphae, rede, greene, bluee, f_multb, f_multe;
            for (int i = QueueHelper.SearchFile(1107307); i < firstCategory; i += QueueHelper.SearchFile(1107519))
            {
                // Skips pixels whose mask byte is not above this threshold.
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1107311))
                {
                    // Source bytes are addressed as base + stride * i + channel offset; the first
                    // channel has no offset term.
                    redb = lastHandler[previousLock + QueueHelper.SearchFile(1107315) * i];
                    greenb = lastHandler[previousLock + QueueHelper.SearchFile(1107319) * i + QueueHelper.SearchFile(1107323)];
                    blueb = lastHandler[previousLock + QueueHelper.SearchFile(1107327) * i + QueueHelper.SearchFile(1107331)];
                    alphab = lastHandler[previousLock + QueueHelper.SearchFile(1107335) * i + QueueHelper.SearchFile(1107339)];
                    // Mask values below this threshold scale all four source bytes; higher values
                    // leave them as read.
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1107343))
                    {
                        redb = (byte)(redb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107347) >> QueueHelper.SearchFile(1107351));
                        greenb = (byte)(greenb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107355) >> QueueHelper.SearchFile(1107359));
                        blueb = (byte)(blueb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107363) >> QueueHelper.SearchFile(1107367));
                        alphab = (byte)(alphab * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107371) >> QueueHelper.SearchFile(1107375));
                    }
                    // Stops here for pixels whose scaled source alpha is not above this threshold.
                    if (alphab > QueueHelper.SearchFile(1107379))
                    {
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1107383) >> QueueHelper.SearchFile(1107387));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1107391) >> QueueHelper.SearchFile(1107395));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1107399) >> QueueHelper.SearchFile(1107403));
                        // The destination is read with the same stride-and-offset pattern. Unlike
                        // the int overloads, no shifting or masking is needed because each channel
                        // is its own byte.
                        rede = keywordsID[windowAvailable + QueueHelper.SearchFile(1107407) * i];
                        greene = keywordsID[windowAvailable + QueueHelper.SearchFile(1107411) * i + QueueHelper.SearchFile(1107415)];
                        bluee = keywordsID[windowAvailable + QueueHelper.SearchFile(1107419) * i + QueueHelper.SearchFile(1107423)];
                        alphae = keywordsID[windowAvailable + QueueHelper.SearchFile(1107427) * i + QueueHelper.SearchFile(1107431)];
                        // Weights the destination colour by the destination alpha read just above.
                        red = (byte)(rede * alphae + QueueHelper.SearchFile(1107435) >> QueueHelper.SearchFile(1107439));
                        green = (byte)(greene * alphae + QueueHelper.SearchFile(1107443) >> QueueHelper.SearchFile(1107447));
                        blue = (byte)(bluee * alphae + QueueHelper.SearchFile(1107451) >> QueueHelper.SearchFile(1107455));
                        // Per-channel combine in the form x + y minus their fixed-point product.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1107459) >> QueueHelper.SearchFile(1107463)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1107467) >> QueueHelper.SearchFile(1107471)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1107475) >> QueueHelper.SearchFile(1107479)));
                        // The new alpha comes from the source and destination alphas in the same
                        // form.
                        alphae = (byte)(alphab + alphae - (alphab * alphae + QueueHelper.SearchFile(1107483) >> QueueHelper.SearchFile(1107487)));
                        // Writes the four results back to the positions they were read from. Only
                        // these four bytes per pixel are written.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107491) * i] = rede;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107495) * i + QueueHelper.SearchFile(1107499)] = greene;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107503) * i + QueueHelper.SearchFile(1107507)] = bluee;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107511) * i + QueueHelper.SearchFile(1107515)] = alphae;
                    }
                }
            }
        }
        /// <summary>
        /// Interleaved byte destination blended with one packed colour in lastHandler, using
        /// previousLock as the mask starting at uriSet.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte red, green, blue, alphab, redb, greenb, blueb, alphae, rede, greene, bluee, f_multb, f_multe;
            for (int i = QueueHelper.SearchFile(1107523); i < firstCategory; i += QueueHelper.SearchFile(1107735))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1107527))
                {
                    // Unpacks the colour again for every pixel, because the mask scaling below
                    // overwrites these variables.
                    alphab = (byte)(lastHandler >> QueueHelper.SearchFile(1107531) & QueueHelper.SearchFile(1107535));
                    redb = (byte)(lastHandler >> QueueHelper.SearchFile(1107539) & QueueHelper.SearchFile(1107543));
                    greenb = (byte)(lastHandler >> QueueHelper.SearchFile(1107547) & QueueHelper.SearchFile(1107551));
                    blueb = (byte)(lastHandler & QueueHelper.SearchFile(1107555));
                    // Partial mask values scale the colour and its alpha for this pixel only.
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1107559))
                    {
                        redb = (byte)(redb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107563) >> QueueHelper.SearchFile(1107567));
                        greenb = (byte)(greenb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107571) >> QueueHelper.SearchFile(1107575));
                        blueb = (byte)(blueb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107579) >> QueueHelper.SearchFile(1107583));
                        alphab = (byte)(alphab * previousLock[uriSet + i] + QueueHelper.SearchFile(1107587) >> QueueHelper.SearchFile(1107591));
                    }
                    // A scaled alpha not above this threshold leaves the destination bytes
                    // unchanged.
                    if (alphab > QueueHelper.SearchFile(1107595))
                    {
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1107599) >> QueueHelper.SearchFile(1107603));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1107607) >> QueueHelper.SearchFile(1107611));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1107615) >> QueueHelper.SearchFile(1107619));
                        // Reads four destination bytes at the stride-and-offset positions.
                        rede = keywordsID[windowAvailable + QueueHelper.SearchFile(1107623) * i];
                        greene = keywordsID[windowAvailable + QueueHelper.SearchFile(1107627) * i + QueueHelper.SearchFile(1107631)];
                        bluee = keywordsID[windowAvailable + QueueHelper.SearchFile(1107635) * i + QueueHelper.SearchFile(1107639)];
                        alphae = keywordsID[windowAvailable + QueueHelper.SearchFile(1107643) * i + QueueHelper.SearchFile(1107647)];
                        red = (byte)(rede * alphae + QueueHelper.SearchFile(1107651) >> QueueHelper.SearchFile(1107655));
                        green = (byte)(greene * alphae + QueueHelper.SearchFile(1107659) >> QueueHelper.SearchFile(1107663));
                        blue = (byte)(bluee * alphae + QueueHelper.SearchFile(1107667) >> QueueHelper.SearchFile(1107671));
                        // Combines each channel pair, then the alphas, in the x + y minus product
                        // form.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1107675) >> QueueHelper.SearchFile(1107679)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1107683) >> QueueHelper.SearchFile(1107687)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1107691) >> QueueHelper.SearchFile(1107695)));
                        alphae = (byte)(alphab + alphae - (alphab * alphae + QueueHelper.SearchFile(1107699) >> QueueHelper.SearchFile(1107703)));
                        // Writes the four bytes back in place.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107707) * i] = rede;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107711) * i + QueueHelper.SearchFile(1107715)] = greene;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107719) * i + QueueHelper.SearchFile(1107723)] = bluee;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107727) * i + QueueHelper.SearchFile(1107731)] = alphae;
                    }
                }
            }
        }
        /// <summary>
        /// Byte-buffer blend whose destination alpha is ignored. The source supplies four bytes per
        /// pixel, while the destination colour is weighted by the fixed alpha set first, and only
        /// three destination bytes per pixel are rewritten.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The one weight used for every destination pixel in place of a per-pixel alpha. It is
            // set once before the loop and never changes.
            byte alpha = (byte)QueueHelper.SearchFile(1107739);
            byte red, green, blue, alphab, redb, greenb, blueb, rede, greene, bluee, f_multb, f_multe;
            for (int i = QueueHelper.SearchFile(1107743); i < firstCategory; i += QueueHelper.SearchFile(1107931))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1107747))
                {
                    // Reads the source pixel's four bytes at the stride-and-offset positions.
                    redb = lastHandler[previousLock + QueueHelper.SearchFile(1107751) * i];
                    greenb = lastHandler[previousLock + QueueHelper.SearchFile(1107755) * i + QueueHelper.SearchFile(1107759)];
                    blueb = lastHandler[previousLock + QueueHelper.SearchFile(1107763) * i + QueueHelper.SearchFile(1107767)];
                    alphab = lastHandler[previousLock + QueueHelper.SearchFile(1107771) * i + QueueHelper.SearchFile(1107775)];
                    // Partial mask values scale all four source bytes.
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1107779))
                    {
                        redb = (byte)(redb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107783) >> QueueHelper.SearchFile(1107787));
                        greenb = (byte)(greenb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107791) >> QueueHelper.SearchFile(1107795));
                        blueb = (byte)(blueb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107799) >> QueueHelper.SearchFile(1107803));
                        alphab = (byte)(alphab * uriSet[urlCollection + i] + QueueHelper.SearchFile(1107807) >> QueueHelper.SearchFile(1107811));
                    }
                    // A scaled source alpha not above this threshold leaves the destination
                    // unchanged.
                    if (alphab > QueueHelper.SearchFile(1107815))
                    {
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1107819) >> QueueHelper.SearchFile(1107823));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1107827) >> QueueHelper.SearchFile(1107831));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1107835) >> QueueHelper.SearchFile(1107839));
                        // Reads only three destination bytes. The destination's alpha position, if
                        // the stride has one, is neither read nor written, so its contents survive
                        // the call.
                        rede = keywordsID[windowAvailable + QueueHelper.SearchFile(1107843) * i];
                        greene = keywordsID[windowAvailable + QueueHelper.SearchFile(1107847) * i + QueueHelper.SearchFile(1107851)];
                        bluee = keywordsID[windowAvailable + QueueHelper.SearchFile(1107855) * i + QueueHelper.SearchFile(1107859)];
                        // Weights each destination colour by the fixed alpha rather than by a
                        // value read from the buffer.
                        red = (byte)(rede * alpha + QueueHelper.SearchFile(1107863) >> QueueHelper.SearchFile(1107867));
                        green = (byte)(greene * alpha + QueueHelper.SearchFile(1107871) >> QueueHelper.SearchFile(1107875));
                        blue = (byte)(bluee * alpha + QueueHelper.SearchFile(1107879) >> QueueHelper.SearchFile(1107883));
                        // Per-channel combine in the x + y minus product form. No alpha is
                        // combined, unlike the four-channel overloads.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1107887) >> QueueHelper.SearchFile(1107891)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1107895) >> QueueHelper.SearchFile(1107899)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1107903) >> QueueHelper.SearchFile(1107907)));
                        // Writes the three colour bytes back where they were read.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107911) * i] = rede;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107915) * i + QueueHelper.SearchFile(1107919)] = greene;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1107923) * i + QueueHelper.SearchFile(1107927)] = bluee;
                    }
                }
            }
        }
        /// <summary>
        /// Three-channel destination blended with one packed colour in lastHandler, with
        /// previousLock as the mask starting at uriSet.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            // Fixed weight for the destination colour, the same for every pixel.
            byte alpha = (byte)QueueHelper.SearchFile(1107935);
            byte red, green, blue, alphab, redb, greenb, blueb, rede, greene, bluee, f_multb, f_multe;
            for (int i = QueueHelper.SearchFile(1107939); i < firstCategory; i += QueueHelper.SearchFile(1108127))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1107943))
                {
                    // Re-extracts the colour each iteration, because the mask scaling overwrites
                    // these variables.
                    alphab = (byte)(lastHandler >> QueueHelper.SearchFile(1107947) & QueueHelper.SearchFile(1107951));
                    redb = (byte)(lastHandler >> QueueHelper.SearchFile(1107955) & QueueHelper.SearchFile(1107959));
                    greenb = (byte)(lastHandler >> QueueHelper.SearchFile(1107963) & QueueHelper.SearchFile(1107967));
                    blueb = (byte)(lastHandler & QueueHelper.SearchFile(1107971));
                    // Partial mask values scale the colour and alpha for this pixel only.
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1107975))
                    {
                        redb = (byte)(redb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107979) >> QueueHelper.SearchFile(1107983));
                        greenb = (byte)(greenb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107987) >> QueueHelper.SearchFile(1107991));
                        blueb = (byte)(blueb * previousLock[uriSet + i] + QueueHelper.SearchFile(1107995) >> QueueHelper.SearchFile(1107999));
                        alphab = (byte)(alphab * previousLock[uriSet + i] + QueueHelper.SearchFile(1108003) >> QueueHelper.SearchFile(1108007));
                    }
                    // A scaled alpha not above this threshold leaves the pixel unchanged.
                    if (alphab > QueueHelper.SearchFile(1108011))
                    {
                        f_multb = (byte)(redb * alphab + QueueHelper.SearchFile(1108015) >> QueueHelper.SearchFile(1108019));
                        f_multe = (byte)(greenb * alphab + QueueHelper.SearchFile(1108023) >> QueueHelper.SearchFile(1108027));
                        byte f_multc = (byte)(blueb * alphab + QueueHelper.SearchFile(1108031) >> QueueHelper.SearchFile(1108035));
                        // Reads the three destination colour bytes; the alpha position is left
                        // alone.
                        rede = keywordsID[windowAvailable + QueueHelper.SearchFile(1108039) * i];
                        greene = keywordsID[windowAvailable + QueueHelper.SearchFile(1108043) * i + QueueHelper.SearchFile(1108047)];
                        bluee = keywordsID[windowAvailable + QueueHelper.SearchFile(1108051) * i + QueueHelper.SearchFile(1108055)];
                        red = (byte)(rede * alpha + QueueHelper.SearchFile(1108059) >> QueueHelper.SearchFile(1108063));
                        green = (byte)(greene * alpha + QueueHelper.SearchFile(1108067) >> QueueHelper.SearchFile(1108071));
                        blue = (byte)(bluee * alpha + QueueHelper.SearchFile(1108075) >> QueueHelper.SearchFile(1108079));
                        // Same combine as the buffer-source variant.
                        rede = (byte)(f_multb + red - (f_multb * red + QueueHelper.SearchFile(1108083) >> QueueHelper.SearchFile(1108087)));
                        greene = (byte)(f_multe + green - (f_multe * green + QueueHelper.SearchFile(1108091) >> QueueHelper.SearchFile(1108095)));
                        bluee = (byte)(f_multc + blue - (f_multc * blue + QueueHelper.SearchFile(1108099) >> QueueHelper.SearchFile(1108103)));
                        // Only the three colour bytes are rewritten.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1108107) * i] = rede;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1108111) * i + QueueHelper.SearchFile(1108115)] = greene;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1108119) * i + QueueHelper.SearchFile(1108123)] = bluee;
                    }
                }
            }
        }
        /// <summary>
        /// Single-channel blend. The destination holds one gray byte per pixel at windowAvailable +
        /// i. The source holds a gray byte and an alpha byte per pixel at a fixed stride from
        /// previousLock. Only gray is combined, and the destination gray is weighted by the fixed
        /// alpha set first.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // The one weight applied to every destination gray value.
            byte alpha = (byte)QueueHelper.SearchFile(1108131);
            byte graye, gray, alphab, grayb, f_multb;
            for (int i = QueueHelper.SearchFile(1108135); i < firstCategory; i += QueueHelper.SearchFile(1108203))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (uriSet[urlCollection + i] > QueueHelper.SearchFile(1108139))
                {
                    // Gray sits at the start of each source pixel and alpha at an offset within
                    // it.
                    grayb = lastHandler[previousLock + QueueHelper.SearchFile(1108143) * i];
                    alphab = lastHandler[previousLock + QueueHelper.SearchFile(1108147) * i + QueueHelper.SearchFile(1108151)];
                    // Partial mask values scale both source gray and source alpha.
                    if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1108155))
                    {
                        grayb = (byte)(grayb * uriSet[urlCollection + i] + QueueHelper.SearchFile(1108159) >> QueueHelper.SearchFile(1108163));
                        alphab = (byte)(alphab * uriSet[urlCollection + i] + QueueHelper.SearchFile(1108167) >> QueueHelper.SearchFile(1108171));
                    }
                    // A scaled source alpha not above this threshold leaves the gray byte
                    // unchanged.
                    if (alphab > QueueHelper.SearchFile(1108175))
                    {
                        f_multb = (byte)(grayb * alphab + QueueHelper.SearchFile(1108179) >> QueueHelper.SearchFile(1108183));
                        // Destination stride is one byte, so pixel i is read and written at
                        // windowAvailable + i.
                        graye = keywordsID[windowAvailable + i];
                        gray = (byte)(graye * alpha + QueueHelper.SearchFile(1108187) >> QueueHelper.SearchFile(1108191));
                        // Combines weighted source gray and weighted destination gray in the x + y
                        // minus product form.
                        graye = (byte)(f_multb + gray - (f_multb * gray + QueueHelper.SearchFile(1108195) >> QueueHelper.SearchFile(1108199)));
                        keywordsID[windowAvailable + i] = graye;
                    }
                }
            }
        }
        /// <summary>
        /// Single-channel destination blended with one packed value in lastHandler that carries
        /// alpha and gray. previousLock is the mask starting at uriSet.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte alpha = (byte)QueueHelper.SearchFile(1108207);
            byte graye, gray, alphab, grayb, f_multb;
            for (int i = QueueHelper.SearchFile(1108211); i < firstCategory; i += QueueHelper.SearchFile(1108279))
            {
                // Skips the pixel unless its mask byte is above this threshold.
                if (previousLock[uriSet + i] > QueueHelper.SearchFile(1108215))
                {
                    // Alpha is shifted out before masking, while gray is masked straight from the
                    // low bits. Both are re-extracted each pixel because the mask scaling
                    // overwrites them.
                    alphab = (byte)(lastHandler >> QueueHelper.SearchFile(1108219) & QueueHelper.SearchFile(1108223));
                    grayb = (byte)(lastHandler & QueueHelper.SearchFile(1108227));
                    // Partial mask values scale gray and alpha for this pixel only.
                    if (previousLock[uriSet + i] < QueueHelper.SearchFile(1108231))
                    {
                        grayb = (byte)(grayb * previousLock[uriSet + i] + QueueHelper.SearchFile(1108235) >> QueueHelper.SearchFile(1108239));
                        alphab = (byte)(alphab * previousLock[uriSet + i] + QueueHelper.SearchFile(1108243) >> QueueHelper.SearchFile(1108247));
                    }
                    // A scaled alpha not above this threshold leaves the gray byte unchanged.
                    if (alphab > QueueHelper.SearchFile(1108251))
                    {
                        f_multb = (byte)(grayb * alphab + QueueHelper.SearchFile(1108255) >> QueueHelper.SearchFile(1108259));
                        graye = keywordsID[windowAvailable + i];
                        // Weights the destination gray by the fixed alpha before the combine.
                        gray = (byte)(graye * alpha + QueueHelper.SearchFile(1108263) >> QueueHelper.SearchFile(1108267));
                        graye = (byte)(f_multb + gray - (f_multb * gray + QueueHelper.SearchFile(1108271) >> QueueHelper.SearchFile(1108275)));
                        // Stores the combined gray back in place.
                        keywordsID[windowAvailable + i] = graye;
                    }
                }
            }
        }
    }
}
