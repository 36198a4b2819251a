/*
 * Composites source pixels into a destination row span under a per-pixel coverage mask, with one
 * routine for each pairing of destination layout and source kind. Each routine walks
 * FeaturesLength pixels and uses the mask byte at OffsetList + i to scale the source. A zero mask
 * or a zero scaled source alpha leaves that destination pixel untouched. Otherwise the destination
 * is rewritten in place by a darken-style formula that keeps the smaller of the two cross-weighted
 * color terms. Sources are either a parallel row (SrcRows from SrcOffset) or one packed PixelValue
 * repeated across the span, and destinations are packed ints, four-byte groups with alpha last, or
 * one byte per pixel.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Overrides the blend routines of RegistryOptions and holds no state of its own, so one
    /// instance can serve any number of spans.
    /// </summary>
    internal class PcitureManager : RegistryOptions {
        public PcitureManager() { }

        /// <summary>
        /// Packed-int destination with a packed-int source row: pixel i reads SrcRows[SrcOffset +
        /// i] and writes OverlapsAt0[RowOffset0 + i]. The caller must size all three arrays to
        /// cover FeaturesLength entries from their offsets, or indexing throws.
        /// </summary>
        internal override void ExtractControl(int[] OverlapsAt0, int RowOffset0, int FeaturesLength, int[] SrcRows, int SrcOffset, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Ra, Ga, Ba, Aa;

            for (int i = 0; i < FeaturesLength; i += 1) {
                // A zero mask byte means no coverage, so the pixel is skipped and the destination
                // keeps its exact value.
                if (ShapeData[OffsetList + i] > 0x00) {
                    // Despite its name, Ra takes the top byte, which acts as source alpha below,
                    // while Ga, Ba and Aa carry the three color bytes in descending bit order.
                    Ra = (byte)((SrcRows[SrcOffset + i] >> 24) & 0xff);
                    Ga = (byte)((SrcRows[SrcOffset + i] >> 16) & 0xff);
                    Ba = (byte)((SrcRows[SrcOffset + i] >> 8) & 0xff);
                    Aa = (byte)((SrcRows[SrcOffset + i]) & 0xff);

                    // A full mask (0xff) skips the scaling, so fully covered pixels pass through
                    // without rounding loss.
                    if (ShapeData[OffsetList + i] < 0xff) {
                        // (x * m + 0xff) >> 8 approximates x * m / 255. For example, x = 200 and m
                        // = 128 give (25600 + 255) >> 8 = 100. Because m is at least 1 here, any
                        // nonzero channel stays at least 1.
                        Ba = (byte)((Ba * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ga = (byte)((Ga * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Aa = (byte)((Aa * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ra = (byte)((Ra * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    // Since the mask is nonzero at this point, the scaled alpha is zero only when
                    // the source alpha was already zero, so only fully transparent source pixels
                    // are skipped.
                    if (Ra > 0x00) {
                        a = (byte)((OverlapsAt0[RowOffset0 + i] >> 24) & 0xff);
                        r = (byte)((OverlapsAt0[RowOffset0 + i] >> 16) & 0xff);
                        g = (byte)((OverlapsAt0[RowOffset0 + i] >> 8) & 0xff);
                        b = (byte)((OverlapsAt0[RowOffset0 + i]) & 0xff);

                        byte ca = (byte)(0xff - a);
                        byte cRa = (byte)(0xff - Ra);

                        // Each channel is computed as min(S * Da, D * Sa) + S * (255 - Da) + D *
                        // (255 - Sa), rounded down by >> 8. For example, a source with Sa = 128
                        // and color 0 over an opaque destination channel of 255 gives (0 + 0 + 255
                        // * 127 + 255) >> 8 = 127.
                        r = (byte)((Math.Min(Ga * a, r * Ra) + Ga * ca + r * cRa + 0xff) >> 8);
                        g = (byte)((Math.Min(Ba * a, g * Ra) + Ba * ca + g * cRa + 0xff) >> 8);
                        b = (byte)((Math.Min(Aa * a, b * Ra) + Aa * ca + b * cRa + 0xff) >> 8);
                        // The alpha union Sa + Da - Sa * Da is computed from the old destination
                        // alpha, which is why a is overwritten last. For example, 128 and 128 give
                        // 256 - 64 = 192, and 255 and 255 stay 255.
                        a = (byte)(Ra + a - ((Ra * a + 0xff) >> 8));

                        OverlapsAt0[RowOffset0 + i] = (a << 24) + (r << 16) + (g << 8) + b;
                    }
                }
            }
        }

        /// <summary>
        /// Same blend as the row overload, but the source is one packed color applied to every
        /// pixel. It is unpacked inside the loop because the mask rescales it for each pixel.
        /// </summary>
        internal override void ExtractControl(int[] OverlapsAt0, int RowOffset0, int FeaturesLength, int PixelValue, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Sa, Sr, Sg, Sb;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    Sa = (byte)((PixelValue >> 24) & 0xff);
                    Sr = (byte)((PixelValue >> 16) & 0xff);
                    Sg = (byte)((PixelValue >> 8) & 0xff);
                    Sb = (byte)((PixelValue) & 0xff);

                    if (ShapeData[OffsetList + i] < 0xff) {
                        Sb = (byte)((Sb * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sg = (byte)((Sg * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sr = (byte)((Sr * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sa = (byte)((Sa * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (Sa > 0x00) {
                        a = (byte)((OverlapsAt0[RowOffset0 + i] >> 24) & 0xff);
                        r = (byte)((OverlapsAt0[RowOffset0 + i] >> 16) & 0xff);
                        g = (byte)((OverlapsAt0[RowOffset0 + i] >> 8) & 0xff);
                        b = (byte)((OverlapsAt0[RowOffset0 + i]) & 0xff);

                        byte ca = (byte)(0xff - a);
                        byte cSa = (byte)(0xff - Sa);

                        r = (byte)((Math.Min(Sr * a, r * Sa) + Sr * ca + r * cSa + 0xff) >> 8);
                        g = (byte)((Math.Min(Sg * a, g * Sa) + Sg * ca + g * cSa + 0xff) >> 8);
                        b = (byte)((Math.Min(Sb * a, b * Sa) + Sb * ca + b * cSa + 0xff) >> 8);
                        a = (byte)(Sa + a - ((Sa * a + 0xff) >> 8));

                        OverlapsAt0[RowOffset0 + i] = (a << 24) + (r << 16) + (g << 8) + b;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array destination and source, each using four bytes per pixel at base + i * 4, with
        /// the three color bytes first and alpha at offset 3.
        /// </summary>
        internal override void ExtractControl(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, byte[] SrcRows, int SrcOffset, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Ra, Ga, Ba, Aa;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    int j = SrcOffset + i * 4;

                    // Source bytes 0, 1 and 2 blend into destination bytes 0, 1 and 2
                    // respectively, and source byte 3 (Ra) is the alpha.
                    Ga = SrcRows[j];
                    Ba = SrcRows[j + 1];
                    Aa = SrcRows[j + 2];
                    Ra = SrcRows[j + 3];

                    if (ShapeData[OffsetList + i] < 0xff) {
                        Ba = (byte)((Ba * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ga = (byte)((Ga * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Aa = (byte)((Aa * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ra = (byte)((Ra * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (Ra > 0x00) {
                        j = RowOffset0 + i * 4;
                        r = OverlapsAt0[j];
                        g = OverlapsAt0[j + 1];
                        b = OverlapsAt0[j + 2];
                        a = OverlapsAt0[j + 3];

                        byte ca = (byte)(0xff - a);
                        byte cRa = (byte)(0xff - Ra);

                        r = (byte)((Math.Min(Ga * a, r * Ra) + Ga * ca + r * cRa + 0xff) >> 8);
                        g = (byte)((Math.Min(Ba * a, g * Ra) + Ba * ca + g * cRa + 0xff) >> 8);
                        b = (byte)((Math.Min(Aa * a, b * Ra) + Aa * ca + b * cRa + 0xff) >> 8);
                        a = (byte)(Ra + a - ((Ra * a + 0xff) >> 8));

                        OverlapsAt0[j] = r;
                        OverlapsAt0[j + 1] = g;
                        OverlapsAt0[j + 2] = b;
                        OverlapsAt0[j + 3] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-color fill into four-byte pixels: bits 16-23, 8-15 and 0-7 of PixelValue go to
        /// destination bytes 0, 1 and 2, and the top byte is the alpha.
        /// </summary>
        internal override void ExtractControl(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, int PixelValue, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Sa, Sr, Sg, Sb;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    Sa = (byte)((PixelValue >> 24) & 0xff);
                    Sr = (byte)((PixelValue >> 16) & 0xff);
                    Sg = (byte)((PixelValue >> 8) & 0xff);
                    Sb = (byte)((PixelValue) & 0xff);

                    if (ShapeData[OffsetList + i] < 0xff) {
                        Sb = (byte)((Sb * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sg = (byte)((Sg * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sr = (byte)((Sr * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sa = (byte)((Sa * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (Sa > 0x00) {
                        int j = RowOffset0 + i * 4;

                        r = OverlapsAt0[j];
                        g = OverlapsAt0[j + 1];
                        b = OverlapsAt0[j + 2];
                        a = OverlapsAt0[j + 3];

                        byte ca = (byte)(0xff - a);
                        byte cSa = (byte)(0xff - Sa);

                        r = (byte)((Math.Min(Sr * a, r * Sa) + Sr * ca + r * cSa + 0xff) >> 8);
                        g = (byte)((Math.Min(Sg * a, g * Sa) + Sg * ca + g * cSa + 0xff) >> 8);
                        b = (byte)((Math.Min(Sb * a, b * Sa) + Sb * ca + b * cSa + 0xff) >> 8);
                        a = (byte)(Sa + a - ((Sa * a + 0xff) >> 8));

                        OverlapsAt0[j] = r;
                        OverlapsAt0[j + 1] = g;
                        OverlapsAt0[j + 2] = b;
                        OverlapsAt0[j + 3] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Variant of the four-byte blend that treats the destination as opaque. Only the three
        /// color bytes are rewritten, and the alpha byte at j + 3 is neither read nor changed.
        /// </summary>
        internal override void ToggleDialog(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, byte[] SrcRows, int SrcOffset, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Ra, Ga, Ba, Aa;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    int j = SrcOffset + i * 4;

                    Ga = SrcRows[j];
                    Ba = SrcRows[j + 1];
                    Aa = SrcRows[j + 2];
                    Ra = SrcRows[j + 3];

                    if (ShapeData[OffsetList + i] < 0xff) {
                        Ba = (byte)((Ba * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ga = (byte)((Ga * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Aa = (byte)((Aa * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Ra = (byte)((Ra * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (Ra > 0x00) {
                        j = RowOffset0 + i * 4;
                        r = OverlapsAt0[j];
                        g = OverlapsAt0[j + 1];
                        b = OverlapsAt0[j + 2];
                        // Fixing a at 0xff makes ca zero, so the S * (255 - Da) term drops out and
                        // each channel becomes min(S * 255, D * Sa) + D * (255 - Sa).
                        a = 0xff;

                        byte ca = (byte)(0xff - a);
                        byte cRa = (byte)(0xff - Ra);

                        r = (byte)((Math.Min(Ga * a, r * Ra) + Ga * ca + r * cRa + 0xff) >> 8);
                        g = (byte)((Math.Min(Ba * a, g * Ra) + Ba * ca + g * cRa + 0xff) >> 8);
                        b = (byte)((Math.Min(Aa * a, b * Ra) + Aa * ca + b * cRa + 0xff) >> 8);

                        OverlapsAt0[j] = r;
                        OverlapsAt0[j + 1] = g;
                        OverlapsAt0[j + 2] = b;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-color counterpart of the opaque-destination blend, using the same unpacking as the
        /// packed-color overloads.
        /// </summary>
        internal override void ToggleDialog(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, int PixelValue, byte[] ShapeData, int OffsetList) {
            byte a, r, g, b, Sa, Sr, Sg, Sb;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    Sa = (byte)((PixelValue >> 24) & 0xff);
                    Sr = (byte)((PixelValue >> 16) & 0xff);
                    Sg = (byte)((PixelValue >> 8) & 0xff);
                    Sb = (byte)((PixelValue) & 0xff);

                    if (ShapeData[OffsetList + i] < 0xff) {
                        Sr = (byte)((Sr * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sg = (byte)((Sg * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sb = (byte)((Sb * ShapeData[OffsetList + i] + 0xff) >> 8);
                        Sa = (byte)((Sa * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (Sa > 0x00) {
                        int j = RowOffset0 + i * 4;

                        r = OverlapsAt0[j];
                        g = OverlapsAt0[j + 1];
                        b = OverlapsAt0[j + 2];
                        a = 0xff;

                        byte ca = (byte)(0xff - a);
                        byte cSa = (byte)(0xff - Sa);

                        r = (byte)((Math.Min(Sr * a, r * Sa) + Sr * ca + r * cSa + 0xff) >> 8);
                        g = (byte)((Math.Min(Sg * a, g * Sa) + Sg * ca + g * cSa + 0xff) >> 8);
                        b = (byte)((Math.Min(Sb * a, b * Sa) + Sb * ca + b * cSa + 0xff) >> 8);

                        OverlapsAt0[j] = r;
                        OverlapsAt0[j + 1] = g;
                        OverlapsAt0[j + 2] = b;
                    }
                }
            }
        }

        /// <summary>
        /// Single-channel destination with one byte per pixel at RowOffset0 + i, while the source
        /// row still steps four bytes per pixel. Only source bytes 0 and 1 are read.
        /// </summary>
        internal override void SearchFile(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, byte[] SrcRows, int SrcOffset, byte[] ShapeData, int OffsetList) {
            byte sa = 0xff;
            byte a, g, cg;

            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    int j = SrcOffset + i * 4;
                    // cg is the value that is blended in, and g is its weight, which plays the
                    // part of source alpha in the formula.
                    cg = SrcRows[j];
                    g = SrcRows[j + 1];

                    if (ShapeData[OffsetList + i] < 0xff) {
                        // Only the weight g is scaled by the mask, so partial coverage weakens the
                        // blend.
                        g = (byte)((g * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    if (g > 0x00) {
                        a = OverlapsAt0[RowOffset0 + i];
                        // sa is fixed at 0xff, so ca is always zero and the cg * ca term
                        // contributes nothing.
                        byte ca = (byte)(0xff - sa);
                        byte cg1 = (byte)(0xff - g);
                        // For example, a = 200, cg = 100 and g = 128 give (min(25500, 25600) + 200
                        // * 127 + 255) >> 8 = 199. A full-weight cg of 0 drives a to 0.
                        a = (byte)((Math.Min(cg * sa, a * g) + cg * ca + a * cg1 + 0xff) >> 8);
                        OverlapsAt0[RowOffset0 + i] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Solid-value form of the single-channel blend: bits 8-15 of PixelValue are the weight and
        /// bits 0-7 are the value, and the top two bytes are ignored.
        /// </summary>
        internal override void SearchFile(byte[] OverlapsAt0, int RowOffset0, int FeaturesLength, int PixelValue, byte[] ShapeData, int OffsetList) {
            byte sa = 0xff;
            byte a, sg, sc;
            for (int i = 0; i < FeaturesLength; i += 1) {
                if (ShapeData[OffsetList + i] > 0x00) {
                    sg = (byte)((PixelValue >> 8) & 0xff);
                    sc = (byte)((PixelValue) & 0xff);

                    if (ShapeData[OffsetList + i] < 0xff) {
                        sg = (byte)((sg * ShapeData[OffsetList + i] + 0xff) >> 8);
                    }

                    // A zero weight leaves the destination byte unchanged.
                    if (sg > 0x00) {
                        a = OverlapsAt0[RowOffset0 + i];
                        byte ca = (byte)(0xff - sa);
                        byte csg = (byte)(0xff - sg);
                        a = (byte)((Math.Min(sc * sa, a * sg) + sc * ca + a * csg + 0xff) >> 8);
                        OverlapsAt0[RowOffset0 + i] = a;
                    }
                }
            }
        }
    }
}
