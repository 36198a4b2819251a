/*
 * Composites source pixels into a destination pixel buffer in place, one pixel at a time, under an
 * 8-bit per-pixel coverage mask. Each overload follows the same path: skip pixels whose mask byte
 * is 0, scale the source alpha by the mask byte, skip if the source alpha is 0, then mix each
 * colour channel with the same two-branch integer formula. The overloads differ only in how pixels
 * are stored: packed ints, four bytes per pixel with or without a destination alpha byte, or one
 * byte per pixel. The source is either a second buffer or a single packed colour. Nothing is kept
 * between calls.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds no fields, so every override depends only on its arguments and may be called in any
    /// order.
    /// </summary>
    class MethodOptions : RegistryOptions
    {
        #region constructor
        public MethodOptions()
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Blends packed-int source pixels from lastHandler (starting at previousLock) into
        /// packed-int destination pixels in keywordsID (starting at windowAvailable) for
        /// firstCategory pixels, using mask bytes from uriSet starting at urlCollection. No bounds
        /// are checked, so every offset plus firstCategory must stay inside its array or an
        /// IndexOutOfRangeException stops the loop partway, leaving the earlier pixels already
        /// changed.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte r, g, b, a, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                // A mask byte of 0 leaves the destination pixel exactly as it was.
                if (uriSet[urlCollection + i] > 0)
                {
                    // The source int is read with alpha in the top byte, then three colour bytes
                    // from high to low; for example 0x80FF0000 gives sa 128, sr 255, sg 0, sb 0.
                    sa = (byte)((lastHandler[previousLock + i] >> 24) & 0xFF);
                    sr = (byte)((lastHandler[previousLock + i] >> 16) & 0xFF);
                    sg = (byte)((lastHandler[previousLock + i] >> 8) & 0xFF);
                    sb = (byte)((lastHandler[previousLock + i]) & 0xFF);
                    // A full mask of 255 keeps sa unchanged. Otherwise sa is scaled to roughly
                    // sa*mask/256, rounded up: sa 255 with mask 128 gives (32640 + 255) >> 8 =
                    // 128.
                    if (uriSet[urlCollection + i] < 255)
                    {
                        sa = (byte)((sa * uriSet[urlCollection + i] + 255) >> 8);
                    }
                    // Because the mask byte is at least 1 here, the scaled sa is at least 1
                    // whenever the original is, so this only skips fully transparent source
                    // pixels.
                    if (sa > 0)
                    {
                        // Despite the names, b holds the destination's top byte, which plays the
                        // alpha role below. g, r and a hold bytes 16-23, 8-15 and 0-7, and they
                        // pair with sr, sg and sb by bit position.
                        b = (byte)((keywordsID[windowAvailable + i] >> 24) & 0xFF);
                        g = (byte)((keywordsID[windowAvailable + i] >> 16) & 0xFF);
                        r = (byte)((keywordsID[windowAvailable + i] >> 8) & 0xFF);
                        a = (byte)((keywordsID[windowAvailable + i]) & 0xFF);

                        // reverseValue is 255 minus the destination alpha and blendValue is 255
                        // minus the scaled source alpha. tempValue is their product term, shared
                        // by the second branch of all three channels.
                        byte reverseValue = (byte)(255 - b);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * b;

                        // When the source channel is below the source alpha, the first expression
                        // is used; otherwise the second, which adds tempValue and a correction
                        // term. The shift by 16 scales the sum back to a byte, and the cast keeps
                        // its low 8 bits.
                        g = (byte)(((sr < sa) ? 255 * sr * g + sr * reverseValue + g * blendValue
                            : tempValue - 255 * (b - g) * (sa - sr) + sr * reverseValue + g * blendValue + 255) >> 16);
                        r = (byte)(((sg < sa) ? 255 * sg * r + sg * reverseValue + r * blendValue
                            : tempValue - 255 * (b - r) * (sa - sg) + sg * reverseValue + r * blendValue + 255) >> 16);
                        a = (byte)(((sb < sa) ? 255 * sb * a + sb * reverseValue + a * blendValue
                            : tempValue - 255 * (b - a) * (sa - sb) + sb * reverseValue + a * blendValue + 255) >> 16);

                        // Destination alpha becomes sa + da - sa*da/256, rounded up: sa 128 and da
                        // 128 give 128 + 128 - ((16384 + 255) >> 8) = 192.
                        b = (byte)(sa + b - ((sa * b + 255) >> 8));
                        // Writes the bytes back in the positions they were read from; the shifted
                        // bytes do not overlap, so the additions act like bitwise ORs.
                        keywordsID[windowAvailable + i] =
                            (b << 24) + (g << 16) + (r << 8) + a;
                    }
                }
            }
        }

        /// <summary>
        /// Same blend as the buffer overload, but every pixel takes the single packed colour
        /// lastHandler, with mask bytes read from previousLock starting at uriSet.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte r, g, b, a, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (previousLock[uriSet + i] > 0)
                {
                    // The colour is unpacked again for each pixel because the mask scaling below
                    // overwrites sa; without this, each masked pixel would compound the previous
                    // pixel's scaling.
                    sa = (byte)((lastHandler >> 24) & 0xFF);
                    sr = (byte)((lastHandler >> 16) & 0xFF);
                    sg = (byte)((lastHandler >> 8) & 0xFF);
                    sb = (byte)((lastHandler) & 0xFF);
                    if (previousLock[uriSet + i] < 255)
                    {
                        sa = (byte)((sa * previousLock[uriSet + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        b = (byte)((keywordsID[windowAvailable + i] >> 24) & 0xFF);
                        g = (byte)((keywordsID[windowAvailable + i] >> 16) & 0xFF);
                        r = (byte)((keywordsID[windowAvailable + i] >> 8) & 0xFF);
                        a = (byte)((keywordsID[windowAvailable + i]) & 0xFF);

                        byte reverseValue = (byte)(255 - b);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * b;

                        g = (byte)(((sr < sa) ? 255 * sr * g + sr * reverseValue + g * blendValue
                            : tempValue - 255 * (b - g) * (sa - sr) + sr * reverseValue + g * blendValue + 255) >> 16);
                        r = (byte)(((sg < sa) ? 255 * sg * r + sg * reverseValue + r * blendValue
                            : tempValue - 255 * (b - r) * (sa - sg) + sg * reverseValue + r * blendValue + 255) >> 16);
                        a = (byte)(((sb < sa) ? 255 * sb * a + sb * reverseValue + a * blendValue
                            : tempValue - 255 * (b - a) * (sa - sb) + sb * reverseValue + a * blendValue + 255) >> 16);

                        b = (byte)(sa + b - ((sa * b + 255) >> 8));
                        keywordsID[windowAvailable + i] =
                            (b << 24) + (g << 16) + (r << 8) + a;
                    }
                }
            }
        }

        /// <summary>
        /// Four-byte pixels: pixel i starts at offset + 4*i in both the destination and the source,
        /// while the mask still advances one byte per pixel.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte r, g, b, a, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (uriSet[urlCollection + i] > 0)
                {
                    // Source bytes 0 to 3 are read as b, g, r, a, so alpha is byte 3.
                    sb = lastHandler[previousLock + 4 * i + 0];
                    sg = lastHandler[previousLock + 4 * i + 1];
                    sr = lastHandler[previousLock + 4 * i + 2];
                    sa = lastHandler[previousLock + 4 * i + 3];
                    if (uriSet[urlCollection + i] < 255)
                    {
                        sa = (byte)((sa * uriSet[urlCollection + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        b = keywordsID[windowAvailable + 4 * i + 0];
                        g = keywordsID[windowAvailable + 4 * i + 1];
                        r = keywordsID[windowAvailable + 4 * i + 2];
                        a = keywordsID[windowAvailable + 4 * i + 3];

                        // The destination alpha is byte 3 here, so it feeds reverseValue,
                        // tempValue and the final alpha union.
                        byte reverseValue = (byte)(255 - a);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * a;
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (a - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);
                        g = (byte)(((sg < sa) ? 255 * sg * g + sg * reverseValue + g * blendValue
                            : tempValue - 255 * (a - g) * (sa - sg) + sg * reverseValue + g * blendValue + 255) >> 16);
                        r = (byte)(((sr < sa) ? 255 * sr * r + sr * reverseValue + r * blendValue
                            : tempValue - 255 * (a - r) * (sa - sr) + sr * reverseValue + r * blendValue + 255) >> 16);

                        a = (byte)(sa + a - ((sa * a + 255) >> 8));

                        // Each byte is written back to the position it came from, so source byte k
                        // always mixes into destination byte k.
                        keywordsID[windowAvailable + 4 * i + 0] = b;
                        keywordsID[windowAvailable + 4 * i + 1] = g;
                        keywordsID[windowAvailable + 4 * i + 2] = r;
                        keywordsID[windowAvailable + 4 * i + 3] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Blends one packed colour into four-byte destination pixels. Destination byte 0 pairs
        /// with the colour's bits 16-23 and byte 2 with its low byte, which is the opposite order
        /// to the buffer overload above.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte r, g, b, a, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (previousLock[uriSet + i] > 0)
                {
                    sa = (byte)((lastHandler >> 24) & 0xFF);
                    sr = (byte)((lastHandler >> 16) & 0xFF);
                    sg = (byte)((lastHandler >> 8) & 0xFF);
                    sb = (byte)((lastHandler) & 0xFF);
                    if (previousLock[uriSet + i] < 255)
                    {
                        sa = (byte)((sa * previousLock[uriSet + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        // Byte 3 of the destination is its alpha and is updated with the same
                        // rounded union as the other overloads.
                        r = keywordsID[windowAvailable + 4 * i + 0];
                        g = keywordsID[windowAvailable + 4 * i + 1];
                        b = keywordsID[windowAvailable + 4 * i + 2];
                        a = keywordsID[windowAvailable + 4 * i + 3];

                        byte reverseValue = (byte)(255 - a);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * a;
                        r = (byte)(((sr < sa) ? 255 * sr * r + sr * reverseValue + r * blendValue
                            : tempValue - 255 * (a - r) * (sa - sr) + sr * reverseValue + r * blendValue + 255) >> 16);
                        g = (byte)(((sg < sa) ? 255 * sg * g + sg * reverseValue + g * blendValue
                            : tempValue - 255 * (a - g) * (sa - sg) + sg * reverseValue + g * blendValue + 255) >> 16);
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (a - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);

                        a = (byte)(sa + a - ((sa * a + 255) >> 8));

                        keywordsID[windowAvailable + 4 * i + 0] = r;
                        keywordsID[windowAvailable + 4 * i + 1] = g;
                        keywordsID[windowAvailable + 4 * i + 2] = b;
                        keywordsID[windowAvailable + 4 * i + 3] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Four-byte pixels with no destination alpha: source byte 3 supplies the alpha, and
        /// destination bytes 0 to 2 are blended.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // With alpha fixed at 0, reverseValue is always 255 and tempValue always 0, so the
            // destination behaves as fully transparent in the formula.
            byte alpha = 0;
            byte r, g, b, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (uriSet[urlCollection + i] > 0)
                {
                    sb = lastHandler[previousLock + 4 * i + 0];
                    sg = lastHandler[previousLock + 4 * i + 1];
                    sr = lastHandler[previousLock + 4 * i + 2];
                    sa = lastHandler[previousLock + 4 * i + 3];
                    if (uriSet[urlCollection + i] < 255)
                    {
                        sa = (byte)((sa * uriSet[urlCollection + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        b = keywordsID[windowAvailable + 4 * i + 0];
                        g = keywordsID[windowAvailable + 4 * i + 1];
                        r = keywordsID[windowAvailable + 4 * i + 2];

                        // For example, source channel 100, sa 200 and destination 100 take the
                        // first branch: (255*100*100 + 100*255 + 100*55) >> 16 = 2581000 >> 16 =
                        // 39.
                        byte reverseValue = (byte)(255 - alpha);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * alpha;
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (alpha - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);
                        g = (byte)(((sg < sa) ? 255 * sg * g + sg * reverseValue + g * blendValue
                            : tempValue - 255 * (alpha - g) * (sa - sg) + sg * reverseValue + g * blendValue + 255) >> 16);
                        r = (byte)(((sr < sa) ? 255 * sr * r + sr * reverseValue + r * blendValue
                            : tempValue - 255 * (alpha - r) * (sa - sr) + sr * reverseValue + r * blendValue + 255) >> 16);
                        // Destination byte 3 is neither read nor written, so whatever it holds
                        // survives the blend.
                        keywordsID[windowAvailable + 4 * i + 0] = b;
                        keywordsID[windowAvailable + 4 * i + 1] = g;
                        keywordsID[windowAvailable + 4 * i + 2] = r;
                    }
                }
            }
        }

        /// <summary>
        /// Single packed colour into three-channel four-byte pixels. The colour's bits 16-23 go to
        /// destination byte 0, and byte 3 is left untouched.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte alpha = 0;
            byte r, g, b, sr, sg, sb, sa;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (previousLock[uriSet + i] > 0)
                {
                    sa = (byte)((lastHandler >> 24) & 0xFF);
                    sr = (byte)((lastHandler >> 16) & 0xFF);
                    sg = (byte)((lastHandler >> 8) & 0xFF);
                    sb = (byte)((lastHandler) & 0xFF);
                    if (previousLock[uriSet + i] < 255)
                    {
                        sa = (byte)((sa * previousLock[uriSet + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        r = keywordsID[windowAvailable + 4 * i + 0];
                        g = keywordsID[windowAvailable + 4 * i + 1];
                        b = keywordsID[windowAvailable + 4 * i + 2];

                        byte reverseValue = (byte)(255 - alpha);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * alpha;
                        r = (byte)(((sr < sa) ? 255 * sr * r + sr * reverseValue + r * blendValue
                            : tempValue - 255 * (alpha - r) * (sa - sr) + sr * reverseValue + r * blendValue + 255) >> 16);
                        g = (byte)(((sg < sa) ? 255 * sg * g + sg * reverseValue + g * blendValue
                            : tempValue - 255 * (alpha - g) * (sa - sg) + sg * reverseValue + g * blendValue + 255) >> 16);
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (alpha - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);

                        keywordsID[windowAvailable + 4 * i + 0] = r;
                        keywordsID[windowAvailable + 4 * i + 1] = g;
                        keywordsID[windowAvailable + 4 * i + 2] = b;
                    }
                }
            }
        }

        /// <summary>
        /// Blends into a destination with one byte per pixel, treated as having zero alpha like the
        /// three-channel variants. The source still steps four bytes per pixel.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte alpha = 0;
            byte b, sa, sb;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (uriSet[urlCollection + i] > 0)
                {
                    // Only the source's first two bytes are used: byte 0 as the value and byte 1
                    // as its alpha, and bytes 2 and 3 are ignored.
                    sb = lastHandler[previousLock + 4 * i + 0];
                    sa = lastHandler[previousLock + 4 * i + 1];
                    if (uriSet[urlCollection + i] < 255)
                    {
                        sa = (byte)((sa * uriSet[urlCollection + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        // Destination and mask both advance one byte per pixel, so both use offset
                        // + i.
                        b = keywordsID[windowAvailable + i];

                        byte reverseValue = (byte)(255 - alpha);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * alpha;
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (alpha - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);
                        keywordsID[windowAvailable + i] = b;
                    }
                }
            }
        }

        /// <summary>
        /// Single packed colour into a one-byte-per-pixel destination under the mask.
        /// </summary>
        internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte alpha = 0;
            byte b, sa, sb;
            for (int i = 0; i < firstCategory; ++i)
            {
                if (previousLock[uriSet + i] > 0)
                {
                    // Only the colour's top byte (alpha) and low byte (value) are used; the two
                    // middle bytes have no effect on the result.
                    sa = (byte)((lastHandler >> 24) & 0xFF);
                    sb = (byte)((lastHandler) & 0xFF);
                    if (previousLock[uriSet + i] < 255)
                    {
                        sa = (byte)((sa * previousLock[uriSet + i] + 255) >> 8);
                    }
                    if (sa > 0)
                    {
                        b = keywordsID[windowAvailable + i];

                        byte reverseValue = (byte)(255 - alpha);
                        byte blendValue = (byte)(255 - sa);
                        int tempValue = sa * alpha;
                        // Same first-branch formula as the other overloads with reverseValue 255,
                        // so a source value of 0 with sa 255 turns any destination byte into 0.
                        b = (byte)(((sb < sa) ? 255 * sb * b + sb * reverseValue + b * blendValue
                            : tempValue - 255 * (alpha - b) * (sa - sb) + sb * reverseValue + b * blendValue + 255) >> 16);
                        keywordsID[windowAvailable + i] = b;
                    }
                }
            }
        }
        #endregion

    }
}
