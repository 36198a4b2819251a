/*
 * Blends a color into a pixel buffer in place, through four overloads of one member declared on
 * AssistantProvider. Two overloads hold pixels packed into ints and two hold each channel in its
 * own byte. Within each pair, one takes a source color per pixel and the other applies a single
 * color to every pixel. Each walks the pixels, reads a mask byte per pixel, scales the source
 * color and alpha by that mask, and merges the result into the destination only when the scaled
 * alpha clears a threshold. Every threshold, shift, channel mask, stride and rounding term comes
 * from FileStream.ProcessOutline, so the arithmetic follows whatever those calls return.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Has no fields, and its constructor does nothing, so an instance carries no state between
    /// calls and any instance gives the same results.
    /// </summary>
    internal class PackageInvoker : AssistantProvider
    {
        public PackageInvoker()
        {
        }

        /// <summary>
        /// Packed-int overload with a source color per pixel: wrapperSet from colorInitialized is
        /// the destination, idInstance from currentCategory is the source, and containerHandle from
        /// outputInitialized is the mask. All three are indexed by the same i, so each array must
        /// reach its offset plus childCaption, or an IndexOutOfRangeException is thrown partway,
        /// after earlier pixels are already changed.
        /// </summary>
        internal override void DisconnectBookmark(int[] wrapperSet, int colorInitialized, int childCaption,
            int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            byte a, r, g, b, oA, rm, gm, bm;

            // Both the start index and the step come from ProcessOutline, and the loop runs while
            // i is below childCaption. A count at or below the start does nothing.
            for (int i = FileStream.ProcessOutline(83698); i < childCaption; i += FileStream.ProcessOutline(83866))
            {
                // A mask byte at or below this threshold skips the pixel and leaves the
                // destination untouched.
                if (containerHandle[outputInitialized + i] > FileStream.ProcessOutline(83702))
                {
                    // Each source channel is taken by shifting the packed int and masking off one
                    // channel's bits. The byte cast keeps only the low eight bits.
                    oA = (byte)((idInstance[currentCategory + i] >> FileStream.ProcessOutline(83706)) & FileStream.ProcessOutline(83710));
                    rm = (byte)((idInstance[currentCategory + i] >> FileStream.ProcessOutline(83714)) & FileStream.ProcessOutline(83718));
                    gm = (byte)((idInstance[currentCategory + i] >> FileStream.ProcessOutline(83722)) & FileStream.ProcessOutline(83726));
                    bm = (byte)(idInstance[currentCategory + i] & FileStream.ProcessOutline(83730));

                    // Only mask values below this upper bound weaken the source. Each channel and
                    // the alpha is multiplied by the mask byte, a rounding term is added, and the
                    // sum is shifted right. At or above the bound, the source is used at full
                    // strength.
                    if (containerHandle[outputInitialized + i] < FileStream.ProcessOutline(83734))
                    {
                        rm = (byte)((rm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(83738)) >> FileStream.ProcessOutline(83742));
                        gm = (byte)((gm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(83746)) >> FileStream.ProcessOutline(83750));
                        bm = (byte)((bm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(83754)) >> FileStream.ProcessOutline(83758));
                        oA = (byte)((oA * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(83762)) >> FileStream.ProcessOutline(83766));
                    }

                    // If scaling drops the alpha to this threshold or below, nothing is written. A
                    // fully faded source therefore never changes the destination.
                    if (oA > FileStream.ProcessOutline(83770))
                    {
                        // The destination pixel is unpacked with the same shift-and-mask scheme as
                        // the source.
                        a = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83774)) & FileStream.ProcessOutline(83778));
                        r = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83782)) & FileStream.ProcessOutline(83786));
                        g = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83790)) & FileStream.ProcessOutline(83794));
                        b = (byte)(wrapperSet[colorInitialized + i] & FileStream.ProcessOutline(83798));

                        // oAe and oAm are the complements of the destination alpha and the scaled
                        // source alpha. Both are computed in int and cast back to byte.
                        byte oAe = (byte)(FileStream.ProcessOutline(83802) - a);
                        byte oAm = (byte)(FileStream.ProcessOutline(83806) - oA);
                        // Each channel sums four terms: source color times destination alpha,
                        // destination color times source alpha, and each color times the other
                        // side's alpha complement. A scaled product of the two colors is
                        // subtracted, a rounding term is added, and the total is shifted down. The
                        // byte cast then discards any bits above the low eight.
                        r = (byte)((rm * a + r * oA - FileStream.ProcessOutline(83810) * rm * r + rm * oAe + r * oAm + FileStream.ProcessOutline(83814)) >> FileStream.ProcessOutline(83818));
                        g = (byte)((gm * a + g * oA - FileStream.ProcessOutline(83822) * gm * g + gm * oAe + g * oAm + FileStream.ProcessOutline(83826)) >> FileStream.ProcessOutline(83830));
                        b = (byte)((bm * a + b * oA - FileStream.ProcessOutline(83834) * bm * b + bm * oAe + b * oAm + FileStream.ProcessOutline(83838)) >> FileStream.ProcessOutline(83842));
                        // The result alpha is the sum of both alphas minus their product, rounded
                        // and shifted down by constants from ProcessOutline.
                        a = (byte)(oA + a - ((oA * a + FileStream.ProcessOutline(83846)) >> FileStream.ProcessOutline(83850)));

                        // The channels are put back by shifting each into place and adding. The
                        // result overwrites the destination element, so the buffer is changed in
                        // place.
                        wrapperSet[colorInitialized + i] = (a << FileStream.ProcessOutline(83854)) +
                                          (r << FileStream.ProcessOutline(83858)) +
                                          (g << FileStream.ProcessOutline(83862)) +
                                          b;
                    }
                }
            }
        }

        /// <summary>
        /// Packed-int overload with a single color: idInstance is one packed color used for every
        /// pixel, currentCategory from containerHandle is the mask, and wrapperSet from
        /// colorInitialized is the destination.
        /// </summary>
        internal override void DisconnectBookmark(int[] wrapperSet, int colorInitialized, int childCaption, int idInstance,
            byte[] currentCategory, int containerHandle)
        {
            byte a, r, g, b, oA, rm, gm, bm;

            for (int i = FileStream.ProcessOutline(83870); i < childCaption; i += FileStream.ProcessOutline(84038))
            {
                if (currentCategory[containerHandle + i] > FileStream.ProcessOutline(83874))
                {
                    // The color is unpacked again on each pass because the partial-mask step below
                    // overwrites rm, gm, bm and oA. Unpacking before the loop would carry one
                    // pixel's scaling into the next.
                    oA = (byte)((idInstance >> FileStream.ProcessOutline(83878)) & FileStream.ProcessOutline(83882));
                    rm = (byte)((idInstance >> FileStream.ProcessOutline(83886)) & FileStream.ProcessOutline(83890));
                    gm = (byte)((idInstance >> FileStream.ProcessOutline(83894)) & FileStream.ProcessOutline(83898));
                    bm = (byte)(idInstance & FileStream.ProcessOutline(83902));

                    if (currentCategory[containerHandle + i] < FileStream.ProcessOutline(83906))
                    {
                        rm = (byte)((rm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(83910)) >> FileStream.ProcessOutline(83914));
                        gm = (byte)((gm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(83918)) >> FileStream.ProcessOutline(83922));
                        bm = (byte)((bm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(83926)) >> FileStream.ProcessOutline(83930));
                        oA = (byte)((oA * currentCategory[containerHandle + i] + FileStream.ProcessOutline(83934)) >> FileStream.ProcessOutline(83938));
                    }

                    if (oA > FileStream.ProcessOutline(83942))
                    {
                        a = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83946)) & FileStream.ProcessOutline(83950));
                        r = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83954)) & FileStream.ProcessOutline(83958));
                        g = (byte)((wrapperSet[colorInitialized + i] >> FileStream.ProcessOutline(83962)) & FileStream.ProcessOutline(83966));
                        b = (byte)(wrapperSet[colorInitialized + i] & FileStream.ProcessOutline(83970));

                        byte oAe = (byte)(FileStream.ProcessOutline(83974) - a);
                        byte oAm = (byte)(FileStream.ProcessOutline(83978) - oA);
                        r = (byte)((rm * a + r * oA - FileStream.ProcessOutline(83982) * rm * r + rm * oAe + r * oAm + FileStream.ProcessOutline(83986)) >> FileStream.ProcessOutline(83990));
                        g = (byte)((gm * a + g * oA - FileStream.ProcessOutline(83994) * gm * g + gm * oAe + g * oAm + FileStream.ProcessOutline(83998)) >> FileStream.ProcessOutline(84002));
                        b = (byte)((bm * a + b * oA - FileStream.ProcessOutline(84006) * bm * b + bm * oAe + b * oAm + FileStream.ProcessOutline(84010)) >> FileStream.ProcessOutline(84014));
                        a = (byte)(oA + a - ((oA * a + FileStream.ProcessOutline(84018)) >> FileStream.ProcessOutline(84022)));

                        wrapperSet[colorInitialized + i] = (a << FileStream.ProcessOutline(84026)) +
                                          (r << FileStream.ProcessOutline(84030)) +
                                          (g << FileStream.ProcessOutline(84034)) +
                                          b;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-per-channel overload with a source color per pixel. Pixel i sits at offset plus a
        /// stride times i, with each channel at its own added offset, in both wrapperSet and
        /// idInstance. The mask containerHandle still has one byte per pixel at outputInitialized
        /// plus i. Both buffers must reach the last pixel's highest channel offset.
        /// </summary>
        internal override void DisconnectBookmark(byte[] wrapperSet, int colorInitialized, int childCaption,
            byte[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            byte a, r, g, b, oA, rm, gm, bm;

            for (int i = FileStream.ProcessOutline(84042); i < childCaption; i += FileStream.ProcessOutline(84226))
            {
                if (containerHandle[outputInitialized + i] > FileStream.ProcessOutline(84046))
                {
                    // Channels are read straight from bytes, so no shifting is needed. The source
                    // is read in b, g, r, a order.
                    bm = idInstance[currentCategory + FileStream.ProcessOutline(84050) * i];
                    gm = idInstance[currentCategory + FileStream.ProcessOutline(84054) * i + FileStream.ProcessOutline(84058)];
                    rm = idInstance[currentCategory + FileStream.ProcessOutline(84062) * i + FileStream.ProcessOutline(84066)];
                    oA = idInstance[currentCategory + FileStream.ProcessOutline(84070) * i + FileStream.ProcessOutline(84074)];

                    // Uses the same partial-mask scaling as the packed overloads, so a mask at or
                    // above the upper bound leaves the source channels as read.
                    if (containerHandle[outputInitialized + i] < FileStream.ProcessOutline(84078))
                    {
                        rm = (byte)((rm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(84098)) >> FileStream.ProcessOutline(84102));
                        gm = (byte)((gm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(84090)) >> FileStream.ProcessOutline(84094));
                        bm = (byte)((bm * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(84082)) >> FileStream.ProcessOutline(84086));
                        oA = (byte)((oA * containerHandle[outputInitialized + i] + FileStream.ProcessOutline(84106)) >> FileStream.ProcessOutline(84110));
                    }

                    if (oA > FileStream.ProcessOutline(84114))
                    {
                        // The destination is read in the same b, g, r, a order as the source, so
                        // both buffers must use one layout.
                        b = wrapperSet[colorInitialized + FileStream.ProcessOutline(84118) * i];
                        g = wrapperSet[colorInitialized + FileStream.ProcessOutline(84122) * i + FileStream.ProcessOutline(84126)];
                        r = wrapperSet[colorInitialized + FileStream.ProcessOutline(84130) * i + FileStream.ProcessOutline(84134)];
                        a = wrapperSet[colorInitialized + FileStream.ProcessOutline(84138) * i + FileStream.ProcessOutline(84142)];

                        byte oAe = (byte)(FileStream.ProcessOutline(84146) - a);
                        byte oAm = (byte)(FileStream.ProcessOutline(84150) - oA);
                        r = (byte)((rm * a + r * oA - FileStream.ProcessOutline(84178) * rm * r + rm * oAe + r * oAm + FileStream.ProcessOutline(84182)) >> FileStream.ProcessOutline(84186));
                        g = (byte)((gm * a + g * oA - FileStream.ProcessOutline(84166) * gm * g + gm * oAe + g * oAm + FileStream.ProcessOutline(84170)) >> FileStream.ProcessOutline(84174));
                        b = (byte)((bm * a + b * oA - FileStream.ProcessOutline(84154) * bm * b + bm * oAe + b * oAm + FileStream.ProcessOutline(84158)) >> FileStream.ProcessOutline(84162));
                        a = (byte)(oA + a - ((oA * a + FileStream.ProcessOutline(84190)) >> FileStream.ProcessOutline(84194)));

                        // Results go back into the same byte slots they were read from, so the
                        // channel layout is preserved.
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84198) * i] = b;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84202) * i + FileStream.ProcessOutline(84206)] = g;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84210) * i + FileStream.ProcessOutline(84214)] = r;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84218) * i + FileStream.ProcessOutline(84222)] = a;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-per-channel destination with a single packed color: idInstance is unpacked by
        /// shifts as in the second overload, and the mask is read from currentCategory at
        /// containerHandle plus i.
        /// </summary>
        internal override void DisconnectBookmark(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance,
            byte[] currentCategory, int containerHandle)
        {
            byte a, r, g, b, oA, rm, gm, bm;

            for (int i = FileStream.ProcessOutline(84230); i < childCaption; i += FileStream.ProcessOutline(84414))
            {
                if (currentCategory[containerHandle + i] > FileStream.ProcessOutline(84234))
                {
                    // The color is unpacked on each pass because the partial-mask step scales
                    // these bytes in place.
                    oA = (byte)((idInstance >> FileStream.ProcessOutline(84238)) & FileStream.ProcessOutline(84242));
                    rm = (byte)((idInstance >> FileStream.ProcessOutline(84246)) & FileStream.ProcessOutline(84250));
                    gm = (byte)((idInstance >> FileStream.ProcessOutline(84254)) & FileStream.ProcessOutline(84258));
                    bm = (byte)(idInstance & FileStream.ProcessOutline(84262));

                    if (currentCategory[containerHandle + i] < FileStream.ProcessOutline(84266))
                    {
                        rm = (byte)((rm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(84270)) >> FileStream.ProcessOutline(84274));
                        gm = (byte)((gm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(84278)) >> FileStream.ProcessOutline(84282));
                        bm = (byte)((bm * currentCategory[containerHandle + i] + FileStream.ProcessOutline(84286)) >> FileStream.ProcessOutline(84290));
                        oA = (byte)((oA * currentCategory[containerHandle + i] + FileStream.ProcessOutline(84294)) >> FileStream.ProcessOutline(84298));
                    }

                    if (oA > FileStream.ProcessOutline(84302))
                    {
                        // This overload treats the first byte of each pixel as r and the third as
                        // b. That is the reverse of the byte overload above, so callers must pass
                        // the byte order each one reads.
                        r = wrapperSet[colorInitialized + FileStream.ProcessOutline(84306) * i];
                        g = wrapperSet[colorInitialized + FileStream.ProcessOutline(84310) * i + FileStream.ProcessOutline(84314)];
                        b = wrapperSet[colorInitialized + FileStream.ProcessOutline(84318) * i + FileStream.ProcessOutline(84322)];
                        a = wrapperSet[colorInitialized + FileStream.ProcessOutline(84326) * i + FileStream.ProcessOutline(84330)];

                        byte oAe = (byte)(FileStream.ProcessOutline(84334) - a);
                        byte oAm = (byte)(FileStream.ProcessOutline(84338) - oA);
                        r = (byte)((rm * a + r * oA - FileStream.ProcessOutline(84342) * rm * r + rm * oAe + r * oAm + FileStream.ProcessOutline(84346)) >> FileStream.ProcessOutline(84350));
                        g = (byte)((gm * a + g * oA - FileStream.ProcessOutline(84354) * gm * g + gm * oAe + g * oAm + FileStream.ProcessOutline(84358)) >> FileStream.ProcessOutline(84362));
                        b = (byte)((bm * a + b * oA - FileStream.ProcessOutline(84366) * bm * b + bm * oAe + b * oAm + FileStream.ProcessOutline(84370)) >> FileStream.ProcessOutline(84374));
                        a = (byte)(oA + a - ((oA * a + FileStream.ProcessOutline(84378)) >> FileStream.ProcessOutline(84382)));

                        // Writes back in the same r, g, b, a slot order it read. Any other slots
                        // in a pixel's stride are left unchanged.
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84386) * i] = r;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84390) * i + FileStream.ProcessOutline(84394)] = g;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84398) * i + FileStream.ProcessOutline(84402)] = b;
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(84406) * i + FileStream.ProcessOutline(84410)] = a;
                    }
                }
            }
        }
    }
}
