/*
 * Composites a run of pixels onto a destination buffer, weighting each pixel by a per-pixel
 * coverage byte array and by source alpha. RegistryOptions declares ten internal virtual
 * overloads: nine throw NotSupportedException and one has an empty body. ActionResolver overrides
 * all ten, one per pairing of destination layout (packed ints, four channel bytes, gray, gray plus
 * alpha, three colour bytes) with source kind (a second buffer or a single packed colour int).
 * Each call reads and writes only the arrays passed in and keeps no state between calls. Loop
 * bounds, thresholds, shifts, masks, strides and divisors are fetched from QueueHelper.SearchFile
 * and QueueHelper.ToggleAssistant, so a layout change means changing those lookups.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Overrides every blending overload of RegistryOptions and has no fields, so one instance can
    /// serve any number of calls. A caller holding it through a RegistryOptions reference reaches
    /// these bodies instead of the base exceptions.
    /// </summary>
    class ActionResolver : RegistryOptions
    {
        public ActionResolver()
        {
        }

        /// <summary>
        /// Blends packed-int source pixels into packed-int destination pixels. keywordsID from
        /// windowAvailable is the destination, lastHandler from previousLock is the source, uriSet
        /// from urlCollection holds the coverage bytes, and firstCategory bounds the loop. One
        /// index i drives all three arrays, so each needs room for its offset plus the run.
        /// Otherwise the runtime throws IndexOutOfRangeException partway through, and pixels
        /// already written stay changed.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Declared as byte, so every unpacked channel holds 0 to 255 whatever bits the shift
            // and mask leave.
            byte destAlpha, destRed, destGreen, destBlue, srcAlpha, srcRed, srcGreen, srcBlue;
            double srcFactor, destFactor, outAlpha;
            // If the start fetched here is not below firstCategory, the body never runs and the
            // destination is untouched.
            int i = QueueHelper.SearchFile(1095175);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095303))
            {
                // The source's alpha channel is isolated by shift and mask, multiplied by the
                // coverage byte, offset by a helper bias and shifted right before the byte cast.
                // C# binds + tighter than >>, so the bias is added before the shift.
                srcAlpha = (byte) ((lastHandler[previousLock + i] >> QueueHelper.SearchFile(1095179) & QueueHelper.SearchFile(1095183)) * uriSet[urlCollection + i] + QueueHelper.SearchFile(1095187) >> QueueHelper.SearchFile(1095191));
                // Pixels whose effective alpha fails this threshold are skipped, leaving the
                // destination pixel as it was.
                if (srcAlpha > (uint) QueueHelper.SearchFile(1095195))
                {
                    // At a fully matching alpha the whole source int is copied, alpha bits
                    // included, with no arithmetic.
                    if (srcAlpha == QueueHelper.SearchFile(1095199))
                    {
                        keywordsID[windowAvailable + i] = lastHandler[previousLock + i];
                    }
                    else
                    {
                        // Each channel is brought to the low bits by a shift and then masked. Blue
                        // already sits low and needs only the mask.
                        srcRed = (byte) (lastHandler[previousLock + i] >> QueueHelper.SearchFile(1095203) & QueueHelper.SearchFile(1095207));
                        srcGreen = (byte) (lastHandler[previousLock + i] >> QueueHelper.SearchFile(1095211) & QueueHelper.SearchFile(1095215));
                        srcBlue = (byte) (lastHandler[previousLock + i] & QueueHelper.SearchFile(1095219));
                        destAlpha = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095223) & QueueHelper.SearchFile(1095227));
                        destRed = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095231) & QueueHelper.SearchFile(1095235));
                        destGreen = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095239) & QueueHelper.SearchFile(1095243));
                        destBlue = (byte) (keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1095247));
                        // srcFactor is the effective alpha divided by a helper value. The colour
                        // mix below weights the source by it and the destination by its
                        // complement.
                        srcFactor = srcAlpha / QueueHelper.ToggleAssistant(1095251);
                        // The ternary turns the destination-alpha test into 1 or 0 and compares
                        // that with a helper value. Inside, the two alphas are combined as a + s −
                        // a·s, and srcFactor is rescaled so the colour weights reflect a partly
                        // transparent destination.
                        if ((destAlpha == QueueHelper.SearchFile(1095259) ? 1 : 0) == QueueHelper.SearchFile(1095263))
                        {
                            outAlpha = destAlpha / QueueHelper.ToggleAssistant(1095267);
                            // Worked: with normalised destination alpha 0.5 and srcFactor 0.5,
                            // this gives 0.5 + 0.5 − 0.25 = 0.75. srcFactor then becomes 0.5 /
                            // 0.75 ≈ 0.667, so the source supplies about two thirds of each
                            // channel.
                            outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                            destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1095275));
                            srcFactor /= outAlpha;
                        }

                        // destFactor is the helper value minus srcFactor, the share of the mix the
                        // destination keeps.
                        destFactor = QueueHelper.ToggleAssistant(1095283) - srcFactor;
                        // Each mix is computed in double and cast back to byte. The cast truncates
                        // rather than rounds, so 127.9 is stored as 127.
                        destBlue = (byte) (destBlue * destFactor + srcBlue * srcFactor);
                        destGreen = (byte) (destGreen * destFactor + srcGreen * srcFactor);
                        destRed = (byte) (destRed * destFactor + srcRed * srcFactor);
                        // The four channels are shifted back into place and summed. Alpha holds
                        // the combined value if the branch above ran, otherwise the destination's
                        // own alpha.
                        keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1095291)) + (destRed << QueueHelper.SearchFile(1095295)) + (destGreen << QueueHelper.SearchFile(1095299)) + destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Same blend with a single packed colour (lastHandler) as the source, applied through
        /// coverage bytes previousLock starting at uriSet. The colour's channels are unpacked once
        /// before the loop because they are the same for every pixel.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destRed, destGreen, destBlue;
            byte colorAlpha = (byte) (lastHandler >> QueueHelper.SearchFile(1095307) & QueueHelper.SearchFile(1095311));
            byte alpha;
            byte colorRed = (byte) (lastHandler >> QueueHelper.SearchFile(1095315) & QueueHelper.SearchFile(1095319));
            byte colorGreen = (byte) (lastHandler >> QueueHelper.SearchFile(1095323) & QueueHelper.SearchFile(1095327));
            byte colorBlue = (byte) (lastHandler & QueueHelper.SearchFile(1095331));
            double srcFactor, destFactor, outAlpha;
            int i = QueueHelper.SearchFile(1095335);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095435))
            {
                // The effective alpha is the colour's alpha times this pixel's coverage byte, plus
                // the bias, shifted right. Only the coverage byte varies per pixel.
                alpha = (byte) (colorAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1095339) >> QueueHelper.SearchFile(1095343));
                if (alpha > (uint) QueueHelper.SearchFile(1095347))
                {
                    if (alpha == QueueHelper.SearchFile(1095351))
                    {
                        // At full effective alpha the packed colour is stored unchanged, its own
                        // alpha bits included.
                        keywordsID[windowAvailable + i] = lastHandler;
                    }
                    else
                    {
                        destAlpha = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095355) & QueueHelper.SearchFile(1095359));
                        destRed = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095363) & QueueHelper.SearchFile(1095367));
                        destGreen = (byte) (keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1095371) & QueueHelper.SearchFile(1095375));
                        destBlue = (byte) (keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1095379));
                        srcFactor = alpha / QueueHelper.ToggleAssistant(1095383);
                        if ((destAlpha == QueueHelper.SearchFile(1095391) ? 1 : 0) == QueueHelper.SearchFile(1095395))
                        {
                            outAlpha = destAlpha / QueueHelper.ToggleAssistant(1095399);
                            outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                            destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1095407));
                            srcFactor /= outAlpha;
                        }

                        destFactor = QueueHelper.ToggleAssistant(1095415) - srcFactor;
                        destBlue = (byte) (destBlue * destFactor + colorBlue * srcFactor);
                        destGreen = (byte) (destGreen * destFactor + colorGreen * srcFactor);
                        destRed = (byte) (destRed * destFactor + colorRed * srcFactor);
                        // Repacked with the same shift pattern used when reading, so the
                        // destination int keeps its channel layout.
                        keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1095423)) + (destRed << QueueHelper.SearchFile(1095427)) + (destGreen << QueueHelper.SearchFile(1095431)) + destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-per-channel version. Each pixel in both buffers spans a helper stride, and channels
        /// are reached at i times the stride plus a helper offset, while coverage is indexed by i
        /// alone. Coverage is tested before any pixel byte is read, so skipped pixels cost one
        /// read.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destAlpha, destRed, destGreen, destBlue, srcAlpha, srcRed, srcGreen, srcBlue;
            double srcFactor, destFactor, outAlpha;
            int i = QueueHelper.SearchFile(1095439);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095583))
            {
                // Pixels whose coverage byte fails this threshold are skipped before either pixel
                // buffer is touched.
                if (uriSet[urlCollection + i] > (uint) QueueHelper.SearchFile(1095443))
                {
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1095447) * i + QueueHelper.SearchFile(1095451)];
                    if (srcAlpha > (uint) QueueHelper.SearchFile(1095455))
                    {
                        srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1095459) * i];
                        srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1095463) * i + QueueHelper.SearchFile(1095467)];
                        srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1095471) * i + QueueHelper.SearchFile(1095475)];
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1095479) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1095483) * i + QueueHelper.SearchFile(1095487)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1095491) * i + QueueHelper.SearchFile(1095495)];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1095499) * i + QueueHelper.SearchFile(1095503)];
                        // Coverage and source alpha are multiplied as ints and then divided by two
                        // helper values in turn. Unlike the packed overloads there is no
                        // bias-and-shift step and no full-alpha shortcut, so every passing pixel
                        // goes through the mix.
                        srcFactor = uriSet[urlCollection + i] * srcAlpha / QueueHelper.ToggleAssistant(1095507) / QueueHelper.ToggleAssistant(1095515);
                        if ((destAlpha == QueueHelper.SearchFile(1095523) ? 1 : 0) == QueueHelper.SearchFile(1095527))
                        {
                            outAlpha = destAlpha / QueueHelper.ToggleAssistant(1095531);
                            outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                            destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1095539));
                            srcFactor /= outAlpha;
                        }

                        destFactor = QueueHelper.ToggleAssistant(1095547) - srcFactor;
                        destBlue = (byte) (destBlue * destFactor + srcBlue * srcFactor);
                        destGreen = (byte) (destGreen * destFactor + srcGreen * srcFactor);
                        destRed = (byte) (destRed * destFactor + srcRed * srcFactor);
                        // The four channels are written back at the offsets they were read from,
                        // alpha last.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095555) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095559) * i + QueueHelper.SearchFile(1095563)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095567) * i + QueueHelper.SearchFile(1095571)] = destBlue;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095575) * i + QueueHelper.SearchFile(1095579)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Colour overload for byte-per-channel destinations. The colour's red, green and blue are
        /// unpacked once, while its alpha is unpacked inside the loop for each pixel whose coverage
        /// passes.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destRed, destGreen, destBlue, alpha;
            byte colorRed = (byte) (lastHandler >> QueueHelper.SearchFile(1095587) & QueueHelper.SearchFile(1095591));
            byte colorGreen = (byte) (lastHandler >> QueueHelper.SearchFile(1095595) & QueueHelper.SearchFile(1095599));
            byte colorBlue = (byte) (lastHandler & QueueHelper.SearchFile(1095603));
            double srcFactor, destFactor, outAlpha;
            int i = QueueHelper.SearchFile(1095607);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095763))
            {
                if (previousLock[uriSet + i] > (uint) QueueHelper.SearchFile(1095611))
                {
                    // The colour's alpha comes from the same int on every pass, so it is identical
                    // for each pixel. If it fails the threshold below, the whole run is left
                    // unchanged.
                    alpha = (byte) (lastHandler >> QueueHelper.SearchFile(1095615) & QueueHelper.SearchFile(1095619));
                    if (alpha > (uint) QueueHelper.SearchFile(1095623))
                    {
                        // The variable is overwritten with colour alpha times coverage, plus the
                        // bias, shifted right. From here on it holds the effective alpha, not the
                        // colour's own.
                        alpha = (byte) (alpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1095627) >> QueueHelper.SearchFile(1095631));
                        // At full effective alpha the colour channels are stored directly and the
                        // destination alpha byte is set to that effective alpha.
                        if (alpha == QueueHelper.SearchFile(1095635))
                        {
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095639) * i] = colorRed;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095643) * i + QueueHelper.SearchFile(1095647)] = colorGreen;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095651) * i + QueueHelper.SearchFile(1095655)] = colorBlue;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095659) * i + QueueHelper.SearchFile(1095663)] = alpha;
                        }
                        else
                        {
                            destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1095667) * i];
                            destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1095671) * i + QueueHelper.SearchFile(1095675)];
                            destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1095679) * i + QueueHelper.SearchFile(1095683)];
                            destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1095687) * i + QueueHelper.SearchFile(1095691)];
                            // srcFactor here uses the already scaled effective alpha with one
                            // divisor, where the source-buffer overload divides the raw product
                            // twice.
                            srcFactor = alpha / QueueHelper.ToggleAssistant(1095695);
                            if ((destAlpha == QueueHelper.SearchFile(1095703) ? 1 : 0) == QueueHelper.SearchFile(1095707))
                            {
                                outAlpha = destAlpha / QueueHelper.ToggleAssistant(1095711);
                                outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                                destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1095719));
                                srcFactor /= outAlpha;
                            }

                            destFactor = QueueHelper.ToggleAssistant(1095727) - srcFactor;
                            destBlue = (byte) (destBlue * destFactor + colorBlue * srcFactor);
                            destGreen = (byte) (destGreen * destFactor + colorGreen * srcFactor);
                            destRed = (byte) (destRed * destFactor + colorRed * srcFactor);
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095735) * i] = destRed;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095739) * i + QueueHelper.SearchFile(1095743)] = destGreen;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095747) * i + QueueHelper.SearchFile(1095751)] = destBlue;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1095755) * i + QueueHelper.SearchFile(1095759)] = destAlpha;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blends a source holding a gray byte and an alpha byte per pixel, at a helper stride,
        /// into a destination holding one gray byte per pixel indexed by i. The destination has no
        /// alpha, so there is no alpha-combining step and destFactor simply complements srcFactor.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destGray, srcAlpha, srcGray;
            double srcFactor, destFactor;
            int i = QueueHelper.SearchFile(1095767);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095815))
            {
                if (uriSet[urlCollection + i] > (uint) QueueHelper.SearchFile(1095771))
                {
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1095775) * i + QueueHelper.SearchFile(1095779)];
                    if (srcAlpha > (uint) QueueHelper.SearchFile(1095783))
                    {
                        // Gray is read at the start of the source pixel's stride, and the alpha
                        // read above sits at an offset inside the same pixel.
                        srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1095787) * i];
                        destGray = keywordsID[windowAvailable + i];
                        srcFactor = uriSet[urlCollection + i] * srcAlpha / QueueHelper.ToggleAssistant(1095791) / QueueHelper.ToggleAssistant(1095799);
                        destFactor = QueueHelper.ToggleAssistant(1095807) - srcFactor;
                        // Worked: if srcFactor is 0.25 and destFactor comes to 0.75, a destination
                        // of 200 and a source of 40 give 150 + 10 = 160.
                        destGray = (byte) (destGray * destFactor + srcGray * srcFactor);
                        keywordsID[windowAvailable + i] = destGray;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-colour gray blend. The colour int supplies an alpha and a gray value, both
        /// unpacked once before the loop, and previousLock from uriSet holds the coverage bytes.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destGray;
            byte colorAlpha = (byte) (lastHandler >> QueueHelper.SearchFile(1095819) & QueueHelper.SearchFile(1095823));
            byte colorGray = (byte) (lastHandler & QueueHelper.SearchFile(1095827));
            double srcFactor, destFactor;
            int i = QueueHelper.SearchFile(1095831);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095867))
            {
                if (previousLock[uriSet + i] > (uint) QueueHelper.SearchFile(1095835))
                {
                    // Colour alpha is the same for every pixel, so if it fails this threshold no
                    // pixel changes. The test still runs inside the loop, after each coverage
                    // check.
                    if (colorAlpha > (uint) QueueHelper.SearchFile(1095839))
                    {
                        destGray = keywordsID[windowAvailable + i];
                        // Coverage times colour alpha, as ints, divided by the two helper values,
                        // gives the source weight.
                        srcFactor = previousLock[uriSet + i] * colorAlpha / QueueHelper.ToggleAssistant(1095843) / QueueHelper.ToggleAssistant(1095851);
                        destFactor = QueueHelper.ToggleAssistant(1095859) - srcFactor;
                        destGray = (byte) (destGray * destFactor + colorGray * srcFactor);
                        keywordsID[windowAvailable + i] = destGray;
                    }
                }
            }
        }

        /// <summary>
        /// Blends gray-plus-alpha source pixels into a gray-plus-alpha destination. Both buffers
        /// use a helper stride with alpha at a helper offset, and coverage is indexed by i.
        /// Destination alpha goes through the same combining branch as the four-channel overloads,
        /// so it grows as sources are laid over it.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destAlpha, destGray, srcAlpha, srcGray;
            double srcFactor, destFactor, outAlpha;
            int i = QueueHelper.SearchFile(1095871);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1095967))
            {
                if (uriSet[urlCollection + i] > (uint) QueueHelper.SearchFile(1095875))
                {
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1095879) * i + QueueHelper.SearchFile(1095883)];
                    if (srcAlpha > (uint) QueueHelper.SearchFile(1095887))
                    {
                        srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1095891) * i];
                        destGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1095895) * i];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1095899) * i + QueueHelper.SearchFile(1095903)];
                        srcFactor = uriSet[urlCollection + i] * srcAlpha / QueueHelper.ToggleAssistant(1095907) / QueueHelper.ToggleAssistant(1095915);
                        if ((destAlpha == QueueHelper.SearchFile(1095923) ? 1 : 0) == QueueHelper.SearchFile(1095927))
                        {
                            outAlpha = destAlpha / QueueHelper.ToggleAssistant(1095931);
                            outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                            destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1095939));
                            srcFactor /= outAlpha;
                        }

                        destFactor = QueueHelper.ToggleAssistant(1095947) - srcFactor;
                        destGray = (byte) (destGray * destFactor + srcGray * srcFactor);
                        // Gray is stored at the stride start and alpha at its offset, mirroring
                        // the reads above.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095955) * i] = destGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1095959) * i + QueueHelper.SearchFile(1095963)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-colour counterpart for gray-plus-alpha destinations. Colour alpha and gray are
        /// unpacked once, and each pixel whose coverage passes, with a colour alpha that passes, is
        /// mixed and has its alpha combined.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destAlpha, destGray;
            byte colorAlpha = (byte) (lastHandler >> QueueHelper.SearchFile(1095971) & QueueHelper.SearchFile(1095975));
            byte colorGray = (byte) (lastHandler & QueueHelper.SearchFile(1095979));
            double srcFactor, destFactor, outAlpha;
            int i = QueueHelper.SearchFile(1095983);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1096067))
            {
                if (previousLock[uriSet + i] > (uint) QueueHelper.SearchFile(1095987))
                {
                    if (colorAlpha > (uint) QueueHelper.SearchFile(1095991))
                    {
                        destGray = keywordsID[windowAvailable + QueueHelper.SearchFile(1095995) * i];
                        destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1095999) * i + QueueHelper.SearchFile(1096003)];
                        // With colourAlpha fixed, srcFactor varies only with the coverage byte.
                        // Doubling coverage doubles srcFactor before any rescaling in the branch
                        // below.
                        srcFactor = previousLock[uriSet + i] * colorAlpha / QueueHelper.ToggleAssistant(1096007) / QueueHelper.ToggleAssistant(1096015);
                        if ((destAlpha == QueueHelper.SearchFile(1096023) ? 1 : 0) == QueueHelper.SearchFile(1096027))
                        {
                            outAlpha = destAlpha / QueueHelper.ToggleAssistant(1096031);
                            outAlpha = outAlpha + srcFactor - outAlpha * srcFactor;
                            destAlpha = (byte) (outAlpha * QueueHelper.ToggleAssistant(1096039));
                            srcFactor /= outAlpha;
                        }

                        destFactor = QueueHelper.ToggleAssistant(1096047) - srcFactor;
                        destGray = (byte) (destGray * destFactor + colorGray * srcFactor);
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096055) * i] = destGray;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096059) * i + QueueHelper.SearchFile(1096063)] = destAlpha;
                    }
                }
            }
        }

        /// <summary>
        /// Blends source pixels carrying red, green, blue and alpha bytes into a destination of
        /// red, green and blue bytes, both at helper strides. No alpha byte is read from or written
        /// to the destination, so the mix uses srcFactor directly without the combining step.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte destRed, destGreen, destBlue, srcAlpha, srcRed, srcGreen, srcBlue;
            double srcFactor, destFactor;
            int i = QueueHelper.SearchFile(1096071);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1096175))
            {
                if (uriSet[urlCollection + i] > (uint) QueueHelper.SearchFile(1096075))
                {
                    srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1096079) * i + QueueHelper.SearchFile(1096083)];
                    if (srcAlpha > (uint) QueueHelper.SearchFile(1096087))
                    {
                        srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1096091) * i];
                        srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1096095) * i + QueueHelper.SearchFile(1096099)];
                        srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1096103) * i + QueueHelper.SearchFile(1096107)];
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1096111) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1096115) * i + QueueHelper.SearchFile(1096119)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1096123) * i + QueueHelper.SearchFile(1096127)];
                        // Coverage and source alpha form one factor. A pixel with either value
                        // failing its threshold was already skipped above.
                        srcFactor = uriSet[urlCollection + i] * srcAlpha / QueueHelper.ToggleAssistant(1096131) / QueueHelper.ToggleAssistant(1096139);
                        destFactor = QueueHelper.ToggleAssistant(1096147) - srcFactor;
                        destBlue = (byte) (destBlue * destFactor + srcBlue * srcFactor);
                        destGreen = (byte) (destGreen * destFactor + srcGreen * srcFactor);
                        destRed = (byte) (destRed * destFactor + srcRed * srcFactor);
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096155) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096159) * i + QueueHelper.SearchFile(1096163)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096167) * i + QueueHelper.SearchFile(1096171)] = destBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-colour version for red-green-blue destinations. All four colour channels are
        /// unpacked once before the loop, and only alpha feeds the weight.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte destRed, destGreen, destBlue;
            byte colorAlpha = (byte) (lastHandler >> QueueHelper.SearchFile(1096179) & QueueHelper.SearchFile(1096183));
            byte colorRed = (byte) (lastHandler >> QueueHelper.SearchFile(1096187) & QueueHelper.SearchFile(1096191));
            byte colorGreen = (byte) (lastHandler >> QueueHelper.SearchFile(1096195) & QueueHelper.SearchFile(1096199));
            byte colorBlue = (byte) (lastHandler & QueueHelper.SearchFile(1096203));
            double srcFactor, destFactor;
            int i = QueueHelper.SearchFile(1096207);
            for (; i < firstCategory; i += QueueHelper.SearchFile(1096283))
            {
                if (previousLock[uriSet + i] > (uint) QueueHelper.SearchFile(1096211))
                {
                    if (colorAlpha > (uint) QueueHelper.SearchFile(1096215))
                    {
                        destRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1096219) * i];
                        destGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1096223) * i + QueueHelper.SearchFile(1096227)];
                        destBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1096231) * i + QueueHelper.SearchFile(1096235)];
                        // Worked: the factor grows linearly with the coverage byte, so a pixel at
                        // half another's coverage gets half its srcFactor and keeps more of its
                        // own colour.
                        srcFactor = previousLock[uriSet + i] * colorAlpha / QueueHelper.ToggleAssistant(1096239) / QueueHelper.ToggleAssistant(1096247);
                        destFactor = QueueHelper.ToggleAssistant(1096255) - srcFactor;
                        destBlue = (byte) (destBlue * destFactor + colorBlue * srcFactor);
                        destGreen = (byte) (destGreen * destFactor + colorGreen * srcFactor);
                        destRed = (byte) (destRed * destFactor + colorRed * srcFactor);
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096263) * i] = destRed;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096267) * i + QueueHelper.SearchFile(1096271)] = destGreen;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1096275) * i + QueueHelper.SearchFile(1096279)] = destBlue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base type declaring the ten blending overloads as internal virtuals. Nine throw
    /// NotSupportedException, so a subclass that omits one fails when that layout is blended. The
    /// solid-colour ToggleDialog has an empty body and returns without effect.
    /// </summary>
    public class RegistryOptions
    {
        public RegistryOptions()
        {
        }

        /// <summary>
        /// Reached only when no subclass override exists; callers need an ActionResolver instance
        /// for any of these overloads to do work.
        /// </summary>
        internal virtual void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            throw new System.NotSupportedException();
        }

        internal virtual void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Unlike its siblings, this overload has an empty body: called on a plain RegistryOptions,
        /// it returns without touching keywordsID or raising an exception.
        /// </summary>
        internal virtual void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
        }
    }
}
