/*
 * Blends a colour into a pixel buffer in place, pixel by pixel, under a per-pixel byte mask. Every
 * method walks index up to firstCategory and reads the mask byte at its offset plus index. It
 * builds a weight from that byte and the colour's alpha, then mixes the colour into the first
 * array passed, which is the only array any method writes. The colour comes either from a second
 * buffer at its own offset or from one packed int. The overloads differ in how many channels each
 * pixel keeps and whether the target alpha is recomputed. The methods share no state, so calls can
 * run in any order.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Overrides the blend hooks of RegistryOptions. The constructor only runs the base constructor
    /// and the class declares no fields, so an instance carries no state of its own.
    /// </summary>
    internal class AspectInvoker : RegistryOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AspectInvoker"/> class.
        /// </summary>
        public AspectInvoker()
            : base()
        {
        }

        #region 8bit functions

        /// <summary>
        /// Blends a packed-int overlay buffer (lastHandler from previousLock) into the packed-int
        /// buffer keywordsID from windowAvailable, masked by uriSet from urlCollection. All three
        /// arrays use the same index with no stride, so each must reach past its offset for every
        /// index the loop visits. An out-of-range index throws part way, leaving the earlier pixels
        /// already changed.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte srcA, srcR, srcG, srcB, destA, destR, destG, destB;
            double Ia, Ic, Is;

            // index starts and steps by QueueHelper values and stays below firstCategory, so a
            // firstCategory at or below the start value leaves the buffer untouched.
            for (int index = QueueHelper.SearchFile(1093351); index < firstCategory; index += QueueHelper.SearchFile(1093483))
            {
                // get alpha value
                destA = (byte)(((lastHandler[previousLock + index] >> QueueHelper.SearchFile(1093355)) & QueueHelper.SearchFile(1093359)) * uriSet[urlCollection + index] + QueueHelper.SearchFile(1093363) >> QueueHelper.SearchFile(1093367));
                // Shift binds looser than addition in C#, so the line above shifts the whole sum
                // of the product and the constant. That reduced product of overlay alpha and mask
                // byte is then divided here as integers, which drops any remainder.
                destA = (byte)(destA / QueueHelper.SearchFile(1093371));

                // check destination alpha
                if (destA > (uint)QueueHelper.SearchFile(1093375))
                {
                    // check source
                    if (destA == QueueHelper.SearchFile(1093379))
                    {
                        // At this exact weight the overlay pixel replaces the target pixel whole,
                        // its alpha included, with no arithmetic.
                        keywordsID[windowAvailable + index] = lastHandler[previousLock + index];
                    }
                    else
                    {
                        // extract destination values
                        destR = (byte)(lastHandler[previousLock + index] >> QueueHelper.SearchFile(1093383) & QueueHelper.SearchFile(1093387));
                        // Each channel is shifted first and then masked, because & binds looser
                        // than >> in C#.
                        destG = (byte)(lastHandler[previousLock + index] >> QueueHelper.SearchFile(1093391) & QueueHelper.SearchFile(1093395));
                        destB = (byte)(lastHandler[previousLock + index] & QueueHelper.SearchFile(1093399));

                        // extract source values
                        srcA = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093403) & QueueHelper.SearchFile(1093407));
                        srcR = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093411) & QueueHelper.SearchFile(1093415));
                        srcG = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093419) & QueueHelper.SearchFile(1093423));
                        srcB = (byte)(keywordsID[windowAvailable + index] & QueueHelper.SearchFile(1093427));
                        // Ia is the overlay's share of the result, taken from the reduced
                        // per-pixel alpha; the target's share Is is derived from it below.
                        Ia = destA / QueueHelper.ToggleAssistant(1093431);

                        // The boolean result of comparing srcA with one QueueHelper value is
                        // compared with a second one. Only when this passes are the stored alpha
                        // and the weight recomputed; otherwise srcA is written back as read.
                        if ((srcA == QueueHelper.SearchFile(1093439) ? 1 : 0) == QueueHelper.SearchFile(1093443))
                        {
                            Ic = srcA / QueueHelper.ToggleAssistant(1093447);
                            // Ic + Ia − Ic·Ia joins the target's coverage with the overlay share.
                            // For example, Ic 0.5 and Ia 0.5 give 0.5 + 0.5 − 0.25 = 0.75.
                            Ic = Ic + Ia - Ic * Ia;

                            // The joined coverage is scaled back to a byte and becomes the alpha
                            // that is stored for this pixel.
                            srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1093455));

                            // Ia becomes the overlay share relative to the joined coverage. With
                            // the numbers above, 0.5 / 0.75 ≈ 0.667, so the overlay counts for
                            // more than its raw alpha.
                            Ia /= Ic;
                        }
                        // Is is a QueueHelper value minus Ia, so the target's weight falls as the
                        // overlay's rises.
                        Is = QueueHelper.ToggleAssistant(1093463) - Ia;

                        // Each channel is a weighted sum cast back to byte, and the cast drops any
                        // fraction. A target 200 and an overlay 100 with Is 0.75 and Ia 0.25 give
                        // 150 + 25 = 175.
                        srcB = (byte)(srcB * Is + destB * Ia);
                        srcG = (byte)(srcG * Is + destG * Ia);
                        srcR = (byte)(srcR * Is + destR * Ia);

                        // The channels are reassembled by shifting and adding. srcA is the
                        // recomputed alpha if the branch above ran, otherwise the target's
                        // original alpha.
                        keywordsID[windowAvailable + index] = (srcA << QueueHelper.SearchFile(1093471)) +
                        (srcR << QueueHelper.SearchFile(1093475)) + (srcG << QueueHelper.SearchFile(1093479)) + srcB;
                    }
                }
            }
        }

        /// <summary>
        /// Same blend as the overload above, except the overlay is one packed colour lastHandler
        /// applied to every pixel, with previousLock from uriSet as the mask.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte srcA, srcR, srcG, srcB, destA;
            // The colour's four channels are unpacked once here, since the colour does not change
            // inside the loop.
            byte _a = (byte)(lastHandler >> QueueHelper.SearchFile(1093487) & QueueHelper.SearchFile(1093491));
            byte _r = (byte)(lastHandler >> QueueHelper.SearchFile(1093495) & QueueHelper.SearchFile(1093499));
            byte _g = (byte)(lastHandler >> QueueHelper.SearchFile(1093503) & QueueHelper.SearchFile(1093507));
            byte _b = (byte)(lastHandler & QueueHelper.SearchFile(1093511));
            double Ia, Ic, Is;

            for (int index = QueueHelper.SearchFile(1093515); index < firstCategory; index += QueueHelper.SearchFile(1093619))
            {
                // get alpha value
                destA = (byte)(_a * previousLock[uriSet + index] + QueueHelper.SearchFile(1093519) >> QueueHelper.SearchFile(1093523));
                // The colour alpha times the mask byte, shifted and then divided as integers,
                // gives a weight that changes between pixels only through the mask.
                destA = (byte)(destA / QueueHelper.SearchFile(1093527));

                // check destination
                if (destA > (uint)QueueHelper.SearchFile(1093531))
                {
                    if (destA == QueueHelper.SearchFile(1093535))
                    {
                        // At this weight the packed colour is stored as is, so the pixel takes the
                        // colour's own alpha rather than a blended one.
                        keywordsID[windowAvailable + index] = lastHandler;
                    }
                    else
                    {
                        // extract source values
                        srcA = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093539) & QueueHelper.SearchFile(1093543));
                        srcR = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093547) & QueueHelper.SearchFile(1093551));
                        srcG = (byte)(keywordsID[windowAvailable + index] >> QueueHelper.SearchFile(1093555) & QueueHelper.SearchFile(1093559));
                        srcB = (byte)(keywordsID[windowAvailable + index] & QueueHelper.SearchFile(1093563));

                        // From here the steps match the first overload, with the unpacked colour
                        // channels in place of per-pixel overlay channels.
                        Ia = destA / QueueHelper.ToggleAssistant(1093567);

                        if ((srcA == QueueHelper.SearchFile(1093575) ? 1 : 0) == QueueHelper.SearchFile(1093579))
                        {
                            Ic = srcA / QueueHelper.ToggleAssistant(1093583);
                            Ic = Ic + Ia - Ic * Ia;

                            srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1093591));

                            Ia /= Ic;
                        }
                        Is = QueueHelper.ToggleAssistant(1093599) - Ia;

                        // The colour channels are the same on every pixel, so only the target
                        // channels and the weights vary through the loop.
                        srcB = (byte)(srcB * Is + _b * Ia);
                        srcG = (byte)(srcG * Is + _g * Ia);
                        srcR = (byte)(srcR * Is + _r * Ia);

                        keywordsID[windowAvailable + index] = (srcA << QueueHelper.SearchFile(1093607)) +
                            (srcR << QueueHelper.SearchFile(1093611)) + (srcG << QueueHelper.SearchFile(1093615)) + srcB;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-buffer form of the first overload. keywordsID and lastHandler keep interleaved
        /// channels, read at index times a QueueHelper stride plus a per-channel offset, while the
        /// mask uriSet holds one byte per pixel at urlCollection plus index.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte srcA, srcR, srcG, srcB, destA, destR, destG, destB;
            double Ia, Ic, Is;

            // Unlike the int overloads, a mask byte at or below the threshold skips the pixel
            // before any overlay byte is read.
            for (int index = QueueHelper.SearchFile(1093623); index < firstCategory; index += QueueHelper.SearchFile(1093771))
            {
                // check destination alpha
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1093627))
                {
                    // get alpha value
                    destA = lastHandler[previousLock + QueueHelper.SearchFile(1093631) * index + QueueHelper.SearchFile(1093635)];
                    // Only the overlay alpha is reduced here; the mask enters later, in Ia.
                    destA = (byte)(destA / QueueHelper.SearchFile(1093639));

                    // check destination
                    if (destA > (uint)QueueHelper.SearchFile(1093643))
                    {
                        // extract destination values
                        destR = lastHandler[previousLock + QueueHelper.SearchFile(1093647) * index];
                        destG = lastHandler[previousLock + QueueHelper.SearchFile(1093651) * index + QueueHelper.SearchFile(1093655)];
                        destB = lastHandler[previousLock + QueueHelper.SearchFile(1093659) * index + QueueHelper.SearchFile(1093663)];

                        // extract source values
                        srcR = keywordsID[windowAvailable + QueueHelper.SearchFile(1093667) * index];
                        srcG = keywordsID[windowAvailable + QueueHelper.SearchFile(1093671) * index + QueueHelper.SearchFile(1093675)];
                        srcB = keywordsID[windowAvailable + QueueHelper.SearchFile(1093679) * index + QueueHelper.SearchFile(1093683)];
                        srcA = keywordsID[windowAvailable + QueueHelper.SearchFile(1093687) * index + QueueHelper.SearchFile(1093691)];
                        // Evaluation runs left to right, so the mask byte and the overlay alpha
                        // are multiplied first and the product is then divided twice. The share
                        // therefore scales linearly with both of them.
                        Ia = uriSet[urlCollection + index] * destA / QueueHelper.ToggleAssistant(1093695) / QueueHelper.ToggleAssistant(1093703);

                        // This overload has no whole-copy shortcut, so every pixel that passes
                        // both tests goes through the weighted mix.
                        if ((srcA == QueueHelper.SearchFile(1093711) ? 1 : 0) == QueueHelper.SearchFile(1093715))
                        {
                            Ic = srcA / QueueHelper.ToggleAssistant(1093719);
                            Ic = Ic + Ia - Ic * Ia;

                            srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1093727));

                            Ia /= Ic;
                        }
                        Is = QueueHelper.ToggleAssistant(1093735) - Ia;

                        srcB = (byte)(srcB * Is + destB * Ia);
                        srcG = (byte)(srcG * Is + destG * Ia);
                        srcR = (byte)(srcR * Is + destR * Ia);

                        // All four bytes are written back, so the alpha slot changes only when the
                        // branch above recomputed srcA.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1093743) * index] = srcR;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1093747) * index + QueueHelper.SearchFile(1093751)] = srcG;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1093755) * index + QueueHelper.SearchFile(1093759)] = srcB;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1093763) * index + QueueHelper.SearchFile(1093767)] = srcA;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-buffer form with one packed colour. The colour's red, green and blue are unpacked
        /// once before the loop, while its alpha is taken from lastHandler again on every masked
        /// pixel.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte srcA, srcR, srcG, srcB, destA;
            byte _r = (byte)(lastHandler >> QueueHelper.SearchFile(1093775) & QueueHelper.SearchFile(1093779));
            byte _g = (byte)(lastHandler >> QueueHelper.SearchFile(1093783) & QueueHelper.SearchFile(1093787));
            byte _b = (byte)(lastHandler & QueueHelper.SearchFile(1093791));
            double Ia, Ic, Is;

            for (int index = QueueHelper.SearchFile(1093795); index < firstCategory; index += QueueHelper.SearchFile(1093955))
            {
                // A pixel whose mask byte does not exceed the threshold is left as it is.
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1093799))
                {
                    destA = (byte)(lastHandler >> QueueHelper.SearchFile(1093803) & QueueHelper.SearchFile(1093807));
                    // The reduced colour alpha must clear a threshold before the mask is folded
                    // into it. That product with the mask, shifted, is what the exact-match test
                    // and Ia then use.
                    destA = (byte)(destA / QueueHelper.SearchFile(1093811));

                    // check destination
                    if (destA > (uint)QueueHelper.SearchFile(1093815))
                    {
                        // multiply alpha values
                        destA = (byte)(destA * previousLock[uriSet + index] + QueueHelper.SearchFile(1093819) >> QueueHelper.SearchFile(1093823));
                        // check destination alpha
                        if (destA == QueueHelper.SearchFile(1093827))
                        {
                            // At this combined alpha the colour's channels and the combined alpha
                            // are written straight into the pixel, replacing what was there.
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093831) * index] = _r;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093835) * index + QueueHelper.SearchFile(1093839)] = _g;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093843) * index + QueueHelper.SearchFile(1093847)] = _b;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093851) * index + QueueHelper.SearchFile(1093855)] = destA;
                        }
                        else
                        {
                            // extract destination values
                            srcR = keywordsID[windowAvailable + QueueHelper.SearchFile(1093859) * index];
                            srcG = keywordsID[windowAvailable + QueueHelper.SearchFile(1093863) * index + QueueHelper.SearchFile(1093867)];
                            srcB = keywordsID[windowAvailable + QueueHelper.SearchFile(1093871) * index + QueueHelper.SearchFile(1093875)];

                            // extract source values
                            srcA = keywordsID[windowAvailable + QueueHelper.SearchFile(1093879) * index + QueueHelper.SearchFile(1093883)];

                            // Ia comes from destA, which already holds the mask, so no separate
                            // mask factor appears here as it does in the buffer overload.
                            Ia = destA / QueueHelper.ToggleAssistant(1093887);
                            if ((srcA == QueueHelper.SearchFile(1093895) ? 1 : 0) == QueueHelper.SearchFile(1093899))
                            {
                                Ic = srcA / QueueHelper.ToggleAssistant(1093903);
                                Ic = Ic + Ia - Ic * Ia;

                                srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1093911));

                                Ia /= Ic;
                            }
                            Is = QueueHelper.ToggleAssistant(1093919) - Ia;

                            srcB = (byte)(srcB * Is + _b * Ia);
                            srcG = (byte)(srcG * Is + _g * Ia);
                            srcR = (byte)(srcR * Is + _r * Ia);

                            // As in the buffer overload, all four bytes are rewritten, and the
                            // alpha slot changes only when the branch above ran.
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093927) * index] = srcR;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093931) * index + QueueHelper.SearchFile(1093935)] = srcG;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093939) * index + QueueHelper.SearchFile(1093943)] = srcB;
                            keywordsID[windowAvailable + QueueHelper.SearchFile(1093947) * index + QueueHelper.SearchFile(1093951)] = srcA;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-channel form. keywordsID holds one byte per pixel at windowAvailable plus index,
        /// while the overlay lastHandler uses a QueueHelper stride per pixel. Only the byte at each
        /// overlay pixel's start and its alpha byte are read.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte src, destA, dest;
            double Ia, Is;

            for (int index = QueueHelper.SearchFile(1093959); index < firstCategory; index += QueueHelper.SearchFile(1094011))
            {
                // check destination alpha
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1093963))
                {
                    // get alpha value
                    destA = lastHandler[previousLock + QueueHelper.SearchFile(1093967) * index + QueueHelper.SearchFile(1093971)];
                    destA = (byte)(destA / QueueHelper.SearchFile(1093975));

                    // check destination
                    if (destA > (uint)QueueHelper.SearchFile(1093979))
                    {
                        // extract destination values
                        dest = lastHandler[previousLock + QueueHelper.SearchFile(1093983) * index];

                        // extract source value
                        src = keywordsID[windowAvailable + index];
                        // There is no coverage step here, so the mix uses Ia and Is straight from
                        // the mask byte and the reduced overlay alpha.
                        Ia = uriSet[urlCollection + index] * destA / QueueHelper.ToggleAssistant(1093987) / QueueHelper.ToggleAssistant(1093995);
                        Is = QueueHelper.ToggleAssistant(1094003) - Ia;

                        // A single value is mixed: a target 80 and an overlay 240 with Is 0.5 and
                        // Ia 0.5 give 40 + 120 = 160.
                        src = (byte)(src * Is + dest * Ia);
                        // update destination value
                        keywordsID[windowAvailable + index] = src;
                    }
                }
            }
        }

        /// <summary>
        /// Single-channel form with a packed colour. _v is lastHandler masked by a QueueHelper
        /// value, taken once and mixed into each masked target byte.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte src;
            byte _a = (byte)(lastHandler >> QueueHelper.SearchFile(1094015) & QueueHelper.SearchFile(1094019));
            byte _v = (byte)(lastHandler & QueueHelper.SearchFile(1094023));
            double Ia, Is;

            for (int index = QueueHelper.SearchFile(1094027); index < firstCategory; index += QueueHelper.SearchFile(1094067))
            {
                // check destination alpha
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1094031))
                {
                    // get value
                    _a = (byte)((byte)(lastHandler >> QueueHelper.SearchFile(1094015) & QueueHelper.SearchFile(1094019)) / QueueHelper.SearchFile(1094035));

                    // check destination
                    if (_a > (uint)QueueHelper.SearchFile(1094039))
                    {
                        // extract source value
                        src = keywordsID[windowAvailable + index];

                        // For a fixed colour only the mask byte changes between pixels here, so
                        // the colour's weight follows the mask linearly.
                        Ia = previousLock[uriSet + index] * _a / QueueHelper.ToggleAssistant(1094043) / QueueHelper.ToggleAssistant(1094051);
                        Is = QueueHelper.ToggleAssistant(1094059) - Ia;

                        // The cast back to byte drops the fraction of the weighted sum.
                        src = (byte)(src * Is + _v * Ia);
                        // update destination value
                        keywordsID[windowAvailable + index] = src;
                    }
                }
            }
        }

        /// <summary>
        /// Two-byte form. The target keeps a value byte and an alpha byte per pixel at a
        /// QueueHelper stride, and the overlay keeps a value byte and an alpha byte at its own
        /// stride. One colour channel is mixed, and the target alpha may be recomputed.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte src, srcA, destA, dest;
            double Ia, Ic, Is;

            for (int index = QueueHelper.SearchFile(1094071); index < firstCategory; index += QueueHelper.SearchFile(1094171))
            {
                // check destination alpha
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1094075))
                {
                    // get destination alpha
                    destA = lastHandler[previousLock + QueueHelper.SearchFile(1094079) * index + QueueHelper.SearchFile(1094083)];
                    destA = (byte)(destA / QueueHelper.SearchFile(1094087));

                    // check destination
                    if (destA > (uint)QueueHelper.SearchFile(1094091))
                    {
                        // extract destination values
                        dest = lastHandler[previousLock + QueueHelper.SearchFile(1094095) * index];

                        // extract source values
                        src = keywordsID[windowAvailable + QueueHelper.SearchFile(1094099) * index];
                        srcA = keywordsID[windowAvailable + QueueHelper.SearchFile(1094103) * index + QueueHelper.SearchFile(1094107)];
                        // Ia combines the mask byte and the reduced overlay alpha exactly as in
                        // the four-channel byte overload.
                        Ia = uriSet[urlCollection + index] * destA / QueueHelper.ToggleAssistant(1094111) / QueueHelper.ToggleAssistant(1094119);

                        if ((srcA == QueueHelper.SearchFile(1094127) ? 1 : 0) == QueueHelper.SearchFile(1094131))
                        {
                            Ic = srcA / QueueHelper.ToggleAssistant(1094135);
                            Ic = Ic + Ia - Ic * Ia;

                            srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1094143));

                            // After this division, the value mix below weighs the overlay against
                            // the joined coverage and not against its raw alpha.
                            Ia /= Ic;
                        }
                        Is = QueueHelper.ToggleAssistant(1094151) - Ia;

                        src = (byte)(src * Is + dest * Ia);
                        // update destination value
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094159) * index] = src;
                        // The alpha byte is written on every blended pixel; it differs from what
                        // was read only when the branch above recomputed srcA.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094163) * index + QueueHelper.SearchFile(1094167)] = srcA;
                    }
                }
            }
        }

        /// <summary>
        /// Two-byte form with a packed colour. _v is the masked value part of lastHandler and is
        /// mixed into each target value byte, with the target alpha handled as in the buffer
        /// overload above.
        /// </summary>
        internal override void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte src, srcA;
            byte _a = (byte)(lastHandler >> QueueHelper.SearchFile(1094175) & QueueHelper.SearchFile(1094179));
            byte _v = (byte)(lastHandler & QueueHelper.SearchFile(1094183));

            double Ia, Ic, Is;

            for (int index = QueueHelper.SearchFile(1094187); index < firstCategory; index += QueueHelper.SearchFile(1094275))
            {
                // check destination alpha
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1094191))
                {
                    // _a is taken afresh from the colour on every masked pixel, so its value does
                    // not depend on how many masked pixels came before.
                    _a = (byte)((byte)(lastHandler >> QueueHelper.SearchFile(1094175) & QueueHelper.SearchFile(1094179)) / QueueHelper.SearchFile(1094195));

                    // check destination
                    if (_a > (uint)QueueHelper.SearchFile(1094199))
                    {
                        // extract source values
                        src = keywordsID[windowAvailable + QueueHelper.SearchFile(1094203) * index];
                        srcA = keywordsID[windowAvailable + QueueHelper.SearchFile(1094207) * index + QueueHelper.SearchFile(1094211)];
                        // This weight uses the current _a, which is the same for every masked
                        // pixel.
                        Ia = previousLock[uriSet + index] * _a / QueueHelper.ToggleAssistant(1094215) / QueueHelper.ToggleAssistant(1094223);

                        // The coverage step matches the buffer overload, with _v standing in for
                        // the overlay's value byte.
                        if ((srcA == QueueHelper.SearchFile(1094231) ? 1 : 0) == QueueHelper.SearchFile(1094235))
                        {
                            Ic = srcA / QueueHelper.ToggleAssistant(1094239);
                            Ic = Ic + Ia - Ic * Ia;

                            srcA = (byte)(Ic * QueueHelper.ToggleAssistant(1094247));

                            Ia /= Ic;
                        }
                        Is = QueueHelper.ToggleAssistant(1094255) - Ia;

                        // The cast back to byte drops any fraction of the mix.
                        src = (byte)(src * Is + _v * Ia);
                        // update destination value
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094263) * index] = src;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094267) * index + QueueHelper.SearchFile(1094271)] = srcA;
                    }
                }
            }
        }

        /// <summary>
        /// Three-channel form, like the four-channel byte overload, but only red, green and blue
        /// are mixed and written. Any further bytes in each target pixel stay as they were, and
        /// there is no coverage step.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte srcR, srcG, srcB, destA, destR, destG, destB;
            double Ia, Is;

            for (int index = QueueHelper.SearchFile(1094279); index < firstCategory; index += QueueHelper.SearchFile(1094387))
            {
                // check destination alpha
                if (uriSet[urlCollection + index] > (uint)QueueHelper.SearchFile(1094283))
                {
                    // get alpha value
                    destA = lastHandler[previousLock + QueueHelper.SearchFile(1094287) * index + QueueHelper.SearchFile(1094291)];
                    // The overlay alpha is reduced by integer division, so a remainder is lost
                    // before the threshold test.
                    destA = (byte)(destA / QueueHelper.SearchFile(1094295));

                    // check destination
                    if (destA > (uint)QueueHelper.SearchFile(1094299))
                    {
                        // extract destination values
                        destR = lastHandler[previousLock + QueueHelper.SearchFile(1094303) * index];
                        destG = lastHandler[previousLock + QueueHelper.SearchFile(1094307) * index + QueueHelper.SearchFile(1094311)];
                        destB = lastHandler[previousLock + QueueHelper.SearchFile(1094315) * index + QueueHelper.SearchFile(1094319)];

                        // extract source values
                        srcR = keywordsID[windowAvailable + QueueHelper.SearchFile(1094323) * index];
                        srcG = keywordsID[windowAvailable + QueueHelper.SearchFile(1094327) * index + QueueHelper.SearchFile(1094331)];
                        srcB = keywordsID[windowAvailable + QueueHelper.SearchFile(1094335) * index + QueueHelper.SearchFile(1094339)];
                        // Ia is the mask byte times the reduced overlay alpha, divided twice, and
                        // Is is the rest. The target's own alpha plays no part in either.
                        Ia = uriSet[urlCollection + index] * destA / QueueHelper.ToggleAssistant(1094343) / QueueHelper.ToggleAssistant(1094351);
                        Is = QueueHelper.ToggleAssistant(1094359) - Ia;

                        srcB = (byte)(srcB * Is + destB * Ia);
                        srcG = (byte)(srcG * Is + destG * Ia);
                        srcR = (byte)(srcR * Is + destR * Ia);

                        // Three bytes per pixel are written back, in the same red, green, blue
                        // order they were read.
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094367) * index] = srcR;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094371) * index + QueueHelper.SearchFile(1094375)] = srcG;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094379) * index + QueueHelper.SearchFile(1094383)] = srcB;
                    }
                }
            }
        }

        /// <summary>
        /// Three-channel form with a packed colour. Red, green and blue are unpacked once before
        /// the loop, and alpha is taken from lastHandler and reduced again on every masked pixel
        /// before the weighting.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte srcR, srcG, srcB;
            byte _a = (byte)(lastHandler >> QueueHelper.SearchFile(1094391) & QueueHelper.SearchFile(1094395));
            byte _r = (byte)(lastHandler >> QueueHelper.SearchFile(1094399) & QueueHelper.SearchFile(1094403));
            byte _g = (byte)(lastHandler >> QueueHelper.SearchFile(1094407) & QueueHelper.SearchFile(1094411));
            byte _b = (byte)(lastHandler & QueueHelper.SearchFile(1094415));

            double Ia, Is;

            for (int index = QueueHelper.SearchFile(1094419); index < firstCategory; index += QueueHelper.SearchFile(1094499))
            {
                // check destination alpha
                if (previousLock[uriSet + index] > (uint)QueueHelper.SearchFile(1094423))
                {
                    // get alpha value
                    _a = (byte)((byte)(lastHandler >> QueueHelper.SearchFile(1094391) & QueueHelper.SearchFile(1094395)) / QueueHelper.SearchFile(1094427));

                    // check destination
                    if (_a > (uint)QueueHelper.SearchFile(1094431))
                    {
                        // extract source values
                        srcR = keywordsID[windowAvailable + QueueHelper.SearchFile(1094435) * index];
                        srcG = keywordsID[windowAvailable + QueueHelper.SearchFile(1094439) * index + QueueHelper.SearchFile(1094443)];
                        srcB = keywordsID[windowAvailable + QueueHelper.SearchFile(1094447) * index + QueueHelper.SearchFile(1094451)];
                        // For a fixed colour only the mask byte changes between pixels here, so
                        // pixels with the same mask byte get the same weight.
                        Ia = previousLock[uriSet + index] * _a / QueueHelper.ToggleAssistant(1094455) / QueueHelper.ToggleAssistant(1094463);
                        Is = QueueHelper.ToggleAssistant(1094471) - Ia;

                        // Each channel mixes the target byte with the same unpacked colour
                        // channel, and the cast drops the fraction.
                        srcB = (byte)(srcB * Is + _b * Ia);
                        srcG = (byte)(srcG * Is + _g * Ia);
                        srcR = (byte)(srcR * Is + _r * Ia);

                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094479) * index] = srcR;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094483) * index + QueueHelper.SearchFile(1094487)] = srcG;
                        keywordsID[windowAvailable + QueueHelper.SearchFile(1094491) * index + QueueHelper.SearchFile(1094495)] = srcB;
                    }
                }
            }
        }

        #endregion
    }
}
