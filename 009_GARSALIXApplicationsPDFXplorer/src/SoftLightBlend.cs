/*
 * Soft-light blends source pixels into destination pixels in place, each pixel scaled by a
 * per-pixel weight byte. Destinations are either packed ints (alpha in bits 24–31, then B, G, R
 * down to bits 0–7) or byte arrays with four bytes per pixel in B, G, R, A order. Sources are
 * either a matching pixel array or one packed colour used for every pixel. Every method walks
 * `firstCategory` pixels from the given offsets and skips pixels whose weight or weighted source
 * alpha is zero. Each remaining pixel gets a three-branch formula per colour channel and a
 * union-style alpha merge. No state is kept between calls.
 */
using System;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds no fields. Each override stands alone and only touches the arrays passed in, from
    /// their start offsets.
    /// </summary>
    class SoftLightBlend : RegistryOptions
    {
        public SoftLightBlend() : base()
        {

        }

        /// <summary>
        /// Blends a per-pixel packed-int source (`lastHandler` from `previousLock`) into a
        /// packed-int destination (`keywordsID` from `windowAvailable`). The weights come from
        /// `uriSet` starting at `urlCollection`, one byte per pixel. Every array must hold at least
        /// `firstCategory` entries past its offset, or indexing throws.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte dstA, dstB, dstG, dstR, srcA, srcB, srcG, srcR;
            int index = 0;
            // `index` is shared by all three arrays, so pixel i of the source, destination and
            // weights line up at offset + i.
            for (;index < firstCategory;index++)
            {
                // A zero weight leaves the destination pixel exactly as it was.
                if (uriSet[urlCollection + index] > 0) // if the weight is not ignorable
                {
                    // Unpacks the source int with alpha in the top byte, then B, G, and R in the
                    // lowest byte.
                    srcA = (byte)((lastHandler[previousLock + index]>>24) & 0xff);
                    srcB = (byte)((lastHandler[previousLock + index]>>16) & 0xff);
                    srcG = (byte)((lastHandler[previousLock + index]>>8) & 0xff);
                    srcR = (byte)((lastHandler[previousLock + index]) & 0xff);
                    Double sB, sG, sR, sA;
                    // Each source channel is multiplied by weight/255. For example, srcB 200 with
                    // weight 255 gives 200.0, and with weight 0 this line is never reached.
                    sB = 1.0 * srcB * uriSet[urlCollection + index] / 255.0;
                    sG = 1.0 * srcG * uriSet[urlCollection + index] / 255.0;
                    sR = 1.0 * srcR * uriSet[urlCollection + index] / 255.0;
                    sA = 1.0 * srcA * uriSet[urlCollection + index] / 255.0;
                    // A source whose weighted alpha is zero cannot change the destination, so the
                    // pixel is skipped before the destination is read.
                    if (sA > 0)
                    {
                        dstA = (byte)((keywordsID[windowAvailable + index ]>>24) & 0xff);
                        dstB = (byte)((keywordsID[windowAvailable + index ]>>16) & 0xff);
                        dstG = (byte)((keywordsID[windowAvailable + index ]>>8) & 0xff);
                        dstR = (byte)((keywordsID[windowAvailable + index ]) & 0xff);
                        Double dB, dG, dR;	Double dA;
                        dB = 1.0 * dstB / 255.0;
                        dG = 1.0 * dstG / 255.0;
                        dR = 1.0 * dstR / 255.0;
                        // A zero destination alpha is treated as 1, making dA = 1/255. This keeps
                        // the dB/dA, dG/dA and dR/dA divisions below away from a divide by zero.
                        dA = (dstA!=0?dstA:1)/255.0;

                        // This runs after sA is computed, so the reduced srcA only feeds the final
                        // alpha merge. A full weight of 255 is skipped because (255*255+127)>>8
                        // gives 254, not 255. With srcA 200 and weight 128, the reduced value is
                        // (25600+127)>>8 = 100.
                        if (uriSet[urlCollection+index] < 255)
                            srcA = (byte)((srcA * uriSet[urlCollection + index] + 127)>>8);

                        // The blue channel takes one of three branches. When twice the source is
                        // below sA, (2*sB - sA) is negative and the destination is scaled by sA
                        // plus that negative term. When the destination is at most half its alpha,
                        // a polynomial in dB/dA is used. Otherwise a square-root term in dB/dA is
                        // used. All three branches add sB*(1-dA) + dB*(1-sA).
                        if ((2 * sB < sA))
                            dB = dB * (sA + (1-dB/dA)*(2 * sB-sA)) + 
                                     sB * (1-dA) + dB*(1 - sA);
                        else if (2 * dB <= dA)
                            dB = dB * (sA - (1-dB/dA)*(2 * sB-sA)
                                    * (1 - (2 * dB/dA))) +
                                    sB*(1-dA) + dB*(1-sA);
                        else
                            dB = dB * sA + (Math.Sqrt(dB/dA)*dA-dB)*(2*sB-sA) +
                                  sB*(1-dA)+dB*(1-sA);
                        // Green uses the same three-branch formula as blue, with its own channel
                        // values.
                        if((2 * sG < sA))
                            dG = dG * (sA + (1-dG/dA)*(2 * sG-sA)) 
                                + sG*(1-dA) + dG*(1-sA);
                        else if (2 * dG <= dA)
                            dG = dG * (sA - (1-dG/dA)*(2 * sG - sA) * (1 - (2 * dG/dA)))
                                    + sG*(1-dA)+dG*(1-sA);
                        else
                            dG = dG * sA + (Math.Sqrt(dG/dA) * dA-dG)*(2*sG-sA)
                                     + sG*(1-dA) + dG*(1-sA);
                        // Red uses the same three-branch formula again.
                        if (2 * sR < sA)
                            dR = dR * (sA + (1-dR/dA)*(2 * sR-sA)) + sR*(1-dA) + dR*(1-sA);
                        else if (2 * dR <= dA)
                            dR = dR * (sA - (1-dR/dA)*(2 * sR-sA) * (1 - (2 * dR/dA))) + sR*(1-dA) + dR*(1-sA);
                        else
                            dR = dR * sA + (Math.Sqrt(dR/dA) * dA-dR)*(2*sR-sA)
                                   + sR*(1-dA) + dR*(1-sA);

                        // Converts back to 0–255, rounding to nearest by adding 0.5 before the
                        // truncating byte cast.
                        dstB = (byte)(dB * 255 + 0.5);
                        dstG = (byte)(dG * 255 + 0.5);
                        dstR = (byte)(dR * 255 + 0.5);
                        // Merges alpha as a + b - a*b/255 with integer rounding. Example: srcA 100
                        // and dstA 200 give 300 - ((20000+127)>>8) = 300 - 78 = 222. Math.Min caps
                        // the result at 255.
                        dstA = (byte)Math.Min(255, srcA + dstA - ((srcA * dstA + 127) >>8));

                        // Repacks in the same layout the destination was read in, so untouched and
                        // blended pixels share one format.
                        keywordsID[windowAvailable+index] = (dstA << 24) + (dstB << 16) + (dstG << 8) + dstR;
                    }
                }
            }
        }

        /// <summary>
        /// Same blend, but the source is one packed colour (`lastHandler`) applied to every pixel.
        /// The weights come from `previousLock` starting at `uriSet`.
        /// </summary>
        internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstA, dstB, dstG, dstR;

            // The solid colour is unpacked once before the loop because it is the same for every
            // pixel.
            byte srcA = (byte)((lastHandler >> 24) & 0xff);
            byte srcB = (byte)((lastHandler >> 16) & 0xff);
            byte srcG = (byte)((lastHandler >> 8) & 0xff);
            byte srcR = (byte)((lastHandler) & 0xff);
            for (int index = 0;index < firstCategory;index++)
            {
                // As in the per-pixel overload, a zero weight leaves the pixel unchanged.
                if (previousLock[uriSet + index] > 0)
                {
                    Double sB, sG, sR, sA;
                    sB = 1.0 * srcB * previousLock[uriSet+ index]/255.0;
                    sG = 1.0 * srcG * previousLock[uriSet + index]/255.0;
                    sR = 1.0 * srcR * previousLock[uriSet + index]/255.0;
                    sA = 1.0 * srcA * previousLock[uriSet + index]/255.0;
                    if (sA > 0)
                    {
                        dstA = (byte)((keywordsID[windowAvailable + index]>>24) & 0xff);
                        dstB = (byte)((keywordsID[windowAvailable + index ]>>16) & 0xff);
                        dstG = (byte)((keywordsID[windowAvailable + index ]>>8) & 0xff);
                        dstR = (byte)((keywordsID[windowAvailable + index ]) & 0xff);
                        Double dB, dG, dR;	Double dA;
                        dB = 1.0 * dstB / 255.0;
                        dG = 1.0 * dstG / 255.0;
                        dR = 1.0 * dstR / 255.0;
                        dA = (dstA!=0?dstA:1)/255.0;

                        // A local copy is needed because srcA lives outside the loop. Reducing
                        // srcA itself would compound the weight from one pixel onto every later
                        // pixel.
                        byte maskedA = srcA;
                        if (previousLock[uriSet + index] < 255)
                            maskedA = (byte)((maskedA * previousLock[uriSet + index] + 127)>>8);

                        // Same three-branch soft-light step as the per-pixel overload, starting
                        // with blue.
                        if ((2 * sB < sA))
                            dB = dB * (sA + (1 - dB / dA) * (2 * sB - sA)) +
                                     sB * (1 - dA) + dB * (1 - sA);
                        else if (2 * dB <= dA)
                            dB = dB * (sA - (1 - dB / dA) * (2 * sB - sA) 
                                    * (1-(2 * dB/dA))) + sB*(1-dA) + dB * (1-sA);
                        else
                            dB = dB * sA + (Math.Sqrt(dB/dA)*dA-dB)*(2 * sB - sA) + 
                                     sB * (1-dA) + dB*(1-sA);

                        if ((2 * sG < sA))
                            dG = dG * (sA + (1-dG/dA)*(2 * sG - sA)) + sG * (1-dA) + dG * (1-sA);
                        else if( 2 * dG <= dA)
                            dG = dG * (sA-(1-dG/dA)*(2*sG-sA)*
                                             (1-(2*dG/dA)))+sG*(1-dA)+dG*(1-sA);
                        else
                            dG = dG*sA+(Math.Sqrt(dG/dA)*dA-dG)*(2*sG-sA)
                                    + sG*(1-dA)+dG*(1-sA);
                        if ((2 * sR < sA))
                            dR = dR*(sA+(1-dR/dA)*(2*sR-sA))+sR*(1-dA)+dR*(1-sA);
                        else if((2*dR<=dA)) 
                            dR = dR*(sA-(1-dR/dA)*(2*sR-sA)*
                                      (1-(2*dR/dA)))+sR*(1-dA)+dR*(1-sA);
                        else
                            dR = dR*sA+(Math.Sqrt(dR/dA)*dA-dR)*(2*sR-sA)
                                      +sR*(1-dA)+dR*(1-sA);
                        // Channels are rounded back to bytes the same way as in the per-pixel
                        // overload.
                        dstB = (byte)(dB * 255 + 0.5);
                        dstG = (byte)(dG * 255 + 0.5);
                        dstR = (byte)(dR * 255 + 0.5);
                        // Alpha is merged using the weight-reduced copy, so srcA stays intact for
                        // the next pixel.
                        dstA = (byte)Math.Min(255, maskedA + dstA - ((maskedA * dstA + 127) >>8));

                        keywordsID[windowAvailable + index] = (dstA << 24) + (dstB << 16) + (dstG << 8) + dstR;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array form of the per-pixel blend. Pixel i starts at offset + 4*i in both image
        /// arrays, while the weights stay one byte per pixel at `urlCollection` + i. Each image
        /// array needs 4*`firstCategory` bytes past its offset.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte dstA, dstB, dstG, dstR, srcA, srcB, srcG, srcR;
            int index = 0;
            for (;index < firstCategory;index++)
            {
                if (uriSet[urlCollection + index] > 0)   // if the weight is not ignorable
                {
                    // Bytes are read in B, G, R, A order within each four-byte pixel.
                    srcB = lastHandler[previousLock + 4 * index];
                    srcG = lastHandler[previousLock + 4 * index + 1];
                    srcR = lastHandler[previousLock + 4 * index + 2];
                    srcA = lastHandler[previousLock + 4 * index + 3];
                    Double sB, sG, sR, sA;
                    sB = 1.0 * srcB * uriSet[urlCollection + index] / 255.0;
                    sG = 1.0 * srcG * uriSet[urlCollection + index] / 255.0;
                    sR = 1.0 * srcR * uriSet[urlCollection + index] / 255.0;
                    sA = 1.0 * srcA * uriSet[urlCollection + index] / 255.0;
                    if (sA > 0)
                    {
                        // The destination pixel is read only after the source is known to have
                        // nonzero weighted alpha.
                        dstB = keywordsID[windowAvailable + 4 * index];
                        dstG = keywordsID[windowAvailable + 4 * index + 1];
                        dstR = keywordsID[windowAvailable + 4 * index + 2];
                        dstA = keywordsID[windowAvailable + 4 * index + 3];
                        Double dB, dG, dR;	Double dA;
                        dB = 1.0 * dstB / 255.0;
                        dG = 1.0 * dstG / 255.0;
                        dR = 1.0 * dstR / 255.0;
                        dA = (dstA!=0?dstA:1)/255.0;

                        // As in the packed-int overload, srcA is reduced only after sA is taken,
                        // and weight 255 is left exact.
                        if (uriSet[urlCollection+index] < 255)
                            srcA = (byte)((srcA * uriSet[urlCollection + index] + 127)>>8);

                        // Blue channel, using the same three branches as the packed-int overloads.
                        if ((2 * sB < sA))
                            dB = dB * (sA + (1-dB/dA)*(2 * sB-sA)) 
                                    + sB * (1-dA) + dB * (1 - sA);
                        else if (2 * dB <= dA)
                            dB = dB * (sA - (1-dB/dA)*(2 * sB-sA) * (1 - (2 * dB/dA)))
                                    + sB * (1-dA) + dB * (1 - sA);
                        else
                            dB = dB * sA + (Math.Sqrt(dB/dA)*dA-dB) * (2 * sB-sA) 
                                    + sB * (1-dA) + dB * (1-sA);
                        // Green channel, same formula.
                        if ((2 * sG < sA))
                            dG = dG * (sA + (1 - dG/dA)*(2 * sG - sA))
                                    + sG*(1-dA) + dG*(1-sA);
                        else if (2 * dG <= dA)
                            dG = dG * (sA - (1-dG/dA)*(2 * sG-sA) * (1 - (2 * dG/dA)))
                                    + sG*(1-dA)+dG*(1-sA);
                        else
                            dG = dG * sA + (Math.Sqrt(dG/dA) * dA-dG)*(2*sG-sA)
                                     + sG*(1-dA) + dG*(1-sA);
                        // Red channel, same formula.
                        if (2 * sR < sA)
                            dR = dR * (sA + (1-dR/dA)*(2 * sR-sA))
                                    + sR * (1-dA) + dR * (1-sA);
                        else if (2 * dR <= dA)
                            dR = dR * (sA - (1-dR/dA)*(2 * sR-sA) * (1 - (2 * dR/dA)))
                                    + sR * (1-dA) + dR * (1-sA);
                        else
                            dR = dR * sA + (Math.Sqrt(dR/dA) * dA-dR)*(2*sR-sA)
                                      + sR*(1-dA) + dR*(1-sA);

                        dstB = (byte)(dB * 255 + 0.5);
                        dstG = (byte)(dG * 255 + 0.5);
                        dstR = (byte)(dR * 255 + 0.5);
                        // Alpha union as in the packed-int overloads. Here srcA is reassigned on
                        // each pass, so reducing it in place does not leak into later pixels.
                        dstA = (byte)Math.Min(255, srcA + dstA - ((srcA * dstA + 127) >>8));

                        // Writes all four bytes back in the B, G, R, A order they were read.
                        keywordsID[windowAvailable + 4 * index] = dstB;
                        keywordsID[windowAvailable + 4 * index + 1] = dstG;
                        keywordsID[windowAvailable + 4 * index + 2] = dstR;
                        keywordsID[windowAvailable + 4 * index + 3] = dstA;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array destination blended with one packed colour. Pixels sit at `windowAvailable` +
        /// 4*i and weights at `uriSet` + i.
        /// </summary>
        internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
        {
            byte dstA, dstB, dstG, dstR;

            // Unpacked from the int layout (alpha high, then B, G, R), while the destination is
            // read byte by byte in B, G, R, A order.
            byte srcA = (byte)((lastHandler >> 24) & 0xff);
            byte srcB = (byte)((lastHandler >> 16) & 0xff);
            byte srcG = (byte)((lastHandler >> 8) & 0xff);
            byte srcR = (byte)((lastHandler) & 0xff);
            for (int index = 0;index < firstCategory;index++)
            {
                if (previousLock[uriSet + index] > 0)
                {
                    Double sB, sG, sR, sA;
                    sB = 1.0 * srcB * previousLock[uriSet + index] / 255.0;
                    sG = 1.0 * srcG * previousLock[uriSet + index] / 255.0;
                    sR = 1.0 * srcR * previousLock[uriSet + index] / 255.0;
                    sA = 1.0 * srcA * previousLock[uriSet + index] / 255.0;
                    if (sA > 0)
                    {
                        dstB = keywordsID[windowAvailable + 4 * index];
                        dstG = keywordsID[windowAvailable + 4 * index + 1];
                        dstR = keywordsID[windowAvailable + 4 * index + 2];
                        dstA = keywordsID[windowAvailable + 4 * index + 3];
                        Double dB, dG, dR;	Double dA;
                        dB = 1.0 * dstB / 255.0;
                        dG = 1.0 * dstG / 255.0;
                        dR = 1.0 * dstR / 255.0;
                        dA = (dstA!=0?dstA:1) / 255.0;

                        // A per-pixel copy keeps the loop-invariant srcA unreduced for the
                        // following pixels.
                        byte maskedA = srcA;
                        if (previousLock[uriSet + index] < 255)
                            maskedA = (byte)((maskedA * previousLock[uriSet + index] + 127)>>8);

                        // Same three-branch soft-light step per channel as the other overloads.
                        if ((2 * sB < sA))
                            dB = dB * (sA + (1 - dB / dA) * (2 * sB - sA))
                                    + sB * (1 - dA) + dB * (1 - sA);
                        else if (2 * dB <= dA)
                            dB = dB * (sA - (1 - dB / dA) * (2 * sB - sA) * (1 - (2 * dB / dA)))
                                    + sB * (1 - dA) + dB * (1 - sA);
                        else
                            dB = dB * sA + (Math.Sqrt(dB/dA)*dA-dB)*(2 * sB - sA)
                                    + sB * (1 - dA) + dB * (1 - sA);
                        if ((2 * sG < sA))
                            dG = dG * (sA + (1-dG/dA) * (2 * sG - sA))
                                    + sG * (1 - dA) + dG * (1 - sA);
                        else if (2 * dG <= dA)
                            dG = dG * (sA - (1 - dG / dA) * (2 * sG - sA) * (1 - (2*dG/dA)))
                                    + sG * (1 - dA)+dG * (1 - sA);
                        else
                            dG = dG * sA + (Math.Sqrt(dG/dA) * dA-dG) * (2 * sG - sA)
                                    + sG * (1 - dA) + dG * (1 - sA);
                        if ((2 * sR < sA))
                            dR = dR * (sA + (1-dR/dA)*(2 * sR - sA))
                                    +sR*(1-dA)+dR*(1-sA);
                        else if((2*dR<=dA)) 
                            dR = dR * (sA - (1 - dR / dA) * (2 * sR - sA) * (1 - (2 * dR / dA)))
                                    + sR*(1-dA) + dR * (1 - sA);
                        else
                            dR = dR * sA + (Math.Sqrt(dR/dA)*dA-dR)*(2*sR-sA)
                                      +sR*(1-dA)+dR*(1-sA);
                        // The rounding matches the other overloads, so results agree across the
                        // packed and byte forms.
                        dstB = (byte)(dB * 255 + 0.5);
                        dstG = (byte)(dG * 255 + 0.5);
                        dstR = (byte)(dR * 255 + 0.5);
                        // The merged alpha is capped at 255 before it is written back as the
                        // fourth byte.
                        dstA = (byte)Math.Min(255, maskedA + dstA - ((maskedA * dstA + 127) >>8));

                        keywordsID[windowAvailable + 4 * index] = dstB;
                        keywordsID[windowAvailable + 4 * index + 1] = dstG;
                        keywordsID[windowAvailable + 4 * index + 2] = dstR;
                        keywordsID[windowAvailable + 4 * index + 3] = dstA;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array blend that treats every destination pixel as fully opaque. The destination's
        /// alpha byte is neither read nor written.
        /// </summary>
        internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte dstA, dstB, dstG, dstR, srcA, srcB, srcG, srcR;
            int index = 0;
            for (;index < firstCategory;index++)
            {
                if (uriSet[urlCollection + index] > 0)   // if the weight is not ignorable
                {
                    srcB = lastHandler[previousLock + 4 * index];
                    srcG = lastHandler[previousLock + 4 * index + 1];
                    srcR = lastHandler[previousLock + 4 * index + 2];
                    srcA = lastHandler[previousLock + 4 * index + 3];
                    Double sB, sG, sR, sA;
                    sB = 1.0 * srcB * uriSet[urlCollection + index] / 255.0;
                    sG = 1.0 * srcG * uriSet[urlCollection + index] / 255.0;
                    sR = 1.0 * srcR * uriSet[urlCollection + index] / 255.0;
                    sA = 1.0 * srcA * uriSet[urlCollection + index] / 255.0;
                    if (sA > 0)
                    {
                        dstB = keywordsID[windowAvailable + 4 * index];
                        dstG = keywordsID[windowAvailable + 4 * index + 1];
                        dstR = keywordsID[windowAvailable + 4 * index + 2];
                        // The alpha is forced to 255 instead of read, so dA below is exactly 1.
                        dstA = (byte)255;
                        Double dB, dG, dR;	Double dA;
                        dB = 1.0 * dstB / 255.0;
                        dG = 1.0 * dstG / 255.0;
                        dR = 1.0 * dstR / 255.0;
                        // With dA = 1, the `(1-dA)` terms in the formulas vanish and the ratios
                        // d/dA are just d. Because only colour channels are written, srcA is never
                        // reduced by the weight here.
                        dA = (dstA!=0?dstA:1)/255.0;

                        // Blue channel, using the same three branches with dA fixed at 1.
                        if ((2 * sB < sA))
                            dB = dB * (sA + (1-dB/dA)*(2 * sB-sA)) 
                                    + sB * (1-dA) + dB * (1 - sA);
                        else if (2 * dB <= dA)
                            dB = dB * (sA - (1-dB/dA)*(2 * sB-sA) * (1 - (2 * dB/dA)))
                                    + sB * (1-dA) + dB * (1 - sA);
                        else
                            dB = dB * sA + (Math.Sqrt(dB/dA)*dA-dB) * (2 * sB-sA) 
                                    + sB * (1-dA) + dB * (1-sA);
                        // Green channel, same formula.
                        if ((2 * sG < sA))
                            dG = dG * (sA + (1 - dG/dA)*(2 * sG - sA))
                                    + sG*(1-dA) + dG*(1-sA);
                        else if (2 * dG <= dA)
                            dG = dG * (sA - (1-dG/dA)*(2 * sG-sA) * (1 - (2 * dG/dA)))
                                    + sG*(1-dA)+dG*(1-sA);
                        else
                            dG = dG * sA + (Math.Sqrt(dG/dA) * dA-dG)*(2*sG-sA)
                                     + sG*(1-dA) + dG*(1-sA);
                        // Red channel, same formula.
                        if (2 * sR < sA)
                            dR = dR * (sA + (1-dR/dA)*(2 * sR-sA))
                                    + sR * (1-dA) + dR * (1-sA);
                        else if (2 * dR <= dA)
                            dR = dR * (sA - (1-dR/dA)*(2 * sR-sA) * (1 - (2 * dR/dA)))
                                    + sR * (1-dA) + dR * (1-sA);
                        else
                            dR = dR * sA + (Math.Sqrt(dR/dA) * dA-dR)*(2*sR-sA)
                                      + sR*(1-dA) + dR*(1-sA);

                        // Only the three colour channels are converted back to bytes, because the
                        // output alpha is never computed here.
                        dstB = (byte)(dB * 255 + 0.5);
                        dstG = (byte)(dG * 255 + 0.5);
                        dstR = (byte)(dR * 255 + 0.5);

                        // Writes B, G, R only. The fourth byte of each pixel keeps whatever value
                        // it already had.
                        keywordsID[windowAvailable + 4 * index] = dstB;
                        keywordsID[windowAvailable + 4 * index + 1] = dstG;
                        keywordsID[windowAvailable + 4 * index + 2] = dstR;
                    }
                }
            }
        }
    }

}
