/*
 * Combines source colour values into a destination pixel buffer one pixel at a time, under a byte
 * mask, through overloads that differ in how pixels are stored. DisconnectBookmark handles
 * four-channel pixels, packed into ints or spread over a byte array, with the source taken either
 * from a parallel buffer or from one packed int colour used for every pixel; it premultiplies both
 * sides, mixes each colour channel by one of two formulas and unions the alphas. DetachSolution
 * updates three colour channels of a byte buffer and FindCondition a single gray channel; both
 * treat destination alpha as a fixed value and write no alpha back. Every overload walks pixels
 * with count, checks the mask before reading the source, and leaves a pixel untouched when the
 * mask or the resulting source alpha fails its threshold. Shifts, field masks, strides, offsets
 * and thresholds all come from FileStream.ProcessOutline calls, and the class keeps no state of
 * its own.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Overrides AssistantProvider's pixel routines and declares no fields, so every result depends
    /// only on the arguments; each routine changes its destination buffer in place and only reads
    /// the others.
    /// </summary>
    class ConfigProvider : AssistantProvider
    {
        /// <summary>
        /// Needs no setup, because nothing here is stored between calls.
        /// </summary>
        public ConfigProvider()
        { }

        /// <summary>
        /// Composites a packed-int source run onto a packed-int destination run: for each count
        /// below childCaption, mask byte containerHandle[outputInitialized + count] gates source
        /// word idInstance[currentCategory + count] onto wrapperSet[colorInitialized + count]. For
        /// example, with count at 2 the three indices are outputInitialized + 2, currentCategory +
        /// 2 and colorInitialized + 2. Only wrapperSet is written.
        /// </summary>
        internal override void DisconnectBookmark(int[] wrapperSet, int colorInitialized, int childCaption, int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            // Scratch bytes for the unpacked channels of each side and the premultiplied colours;
            // every one is assigned before it is used in an iteration, so nothing carries over
            // from one pixel to the next.
            byte dstA, dstR, dstG, dstB, premDstR, premDstG, premDstB, srcA, srcR, srcG, srcB, premSrcR, premSrcG, premSrcB;
            // Start and step come from ProcessOutline and childCaption is an exclusive bound, so a
            // childCaption at or below the start value runs no iteration and leaves every array
            // unread, even a null one.
            for (int count = FileStream.ProcessOutline(88530); count < childCaption; count += FileStream.ProcessOutline(88770))
            {
                // A mask byte not above this threshold skips the pixel before any source read,
                // leaving its destination word unchanged.
                if (containerHandle[outputInitialized + count] > FileStream.ProcessOutline(88534))
                {
                    // Each channel is extracted as (word >> shift) & fieldMask, because C# binds
                    // >> tighter than &; the byte cast then keeps only the low eight bits.
                    srcA = (byte)(idInstance[currentCategory + count] >> FileStream.ProcessOutline(88538) & FileStream.ProcessOutline(88542)); srcR = (byte)(idInstance[currentCategory + count] >> FileStream.ProcessOutline(88546) & FileStream.ProcessOutline(88550)); srcG = (byte)(idInstance[currentCategory + count] >> FileStream.ProcessOutline(88554) & FileStream.ProcessOutline(88558)); srcB = (byte)(idInstance[currentCategory + count] & FileStream.ProcessOutline(88562));
                    // Only a partial mask rescales alpha, as (srcA * mask + rounding) >> shift,
                    // since + binds tighter than >>; mask bytes at or above this second threshold
                    // keep the alpha as read. The colour channels are not scaled here, because the
                    // premultiply step below multiplies them by the new alpha.
                    if (containerHandle[outputInitialized + count] < FileStream.ProcessOutline(88566)) { srcA = (byte)(srcA * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(88570) >> FileStream.ProcessOutline(88574)); }
                    // A scaled alpha at or below this threshold contributes nothing, so the
                    // destination is not even read.
                    if (srcA > FileStream.ProcessOutline(88578))
                    {
                        // Premultiplies each source colour by the possibly mask-scaled alpha,
                        // using the same rounded multiply-then-shift pattern.
                        premSrcR = (byte)(srcR * srcA + FileStream.ProcessOutline(88582) >> FileStream.ProcessOutline(88586)); premSrcG = (byte)(srcG * srcA + FileStream.ProcessOutline(88590) >> FileStream.ProcessOutline(88594)); premSrcB = (byte)(srcB * srcA + FileStream.ProcessOutline(88598) >> FileStream.ProcessOutline(88602));
                        // The destination word is unpacked the same way as the source word.
                        dstA = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88606) & FileStream.ProcessOutline(88610)); dstR = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88614) & FileStream.ProcessOutline(88618)); dstG = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88622) & FileStream.ProcessOutline(88626)); dstB = (byte)(wrapperSet[colorInitialized + count] & FileStream.ProcessOutline(88630));
                        // invDstA and invSrcA are the two alphas taken away from a ProcessOutline
                        // constant; the byte cast wraps a negative difference modulo 256 instead
                        // of clamping it.
                        premDstR = (byte)(dstR * dstA + FileStream.ProcessOutline(88634) >> FileStream.ProcessOutline(88638)); premDstG = (byte)(dstG * dstA + FileStream.ProcessOutline(88642) >> FileStream.ProcessOutline(88646)); premDstB = (byte)(dstB * dstA + FileStream.ProcessOutline(88650) >> FileStream.ProcessOutline(88654)); byte invDstA = (byte)(FileStream.ProcessOutline(88658) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(88662) - srcA);
                        // Each channel picks one of two formulas by comparing a multiple of the
                        // unpremultiplied destination channel with dstA. The first is a product of
                        // the two premultiplied values plus each side weighted by the other's
                        // complement. The second adds both sides weighted by constant-plus-alpha
                        // terms, then subtracts a product term and dstA * srcA. The int sum is
                        // shifted down and cast to byte, keeping its low eight bits.
                        dstR = (byte)((FileStream.ProcessOutline(88666) * dstR < dstA ? FileStream.ProcessOutline(88686) * premSrcR * premDstR + premSrcR * invDstA + premDstR * invSrcA : premSrcR * (FileStream.ProcessOutline(88670) + dstA) + premDstR * (FileStream.ProcessOutline(88674) + srcA) - FileStream.ProcessOutline(88678) * premDstR * premSrcR - dstA * srcA + FileStream.ProcessOutline(88682)) >> FileStream.ProcessOutline(88690));
                        // Green and blue repeat the red formula. Alpha is updated only after all
                        // three colours, because the colour formulas must see the old dstA; it
                        // becomes srcA + dstA minus their rounded, scaled product. The four bytes
                        // are then shifted into place and joined by addition, so the fields must
                        // not overlap, or a carry would spill into the next channel.
                        dstG = (byte)((FileStream.ProcessOutline(88694) * dstG < dstA ? FileStream.ProcessOutline(88714) * premSrcG * premDstG + premSrcG * invDstA + premDstG * invSrcA : premSrcG * (FileStream.ProcessOutline(88698) + dstA) + premDstG * (FileStream.ProcessOutline(88702) + srcA) - FileStream.ProcessOutline(88706) * premDstG * premSrcG - dstA * srcA + FileStream.ProcessOutline(88710)) >> FileStream.ProcessOutline(88718)); dstB = (byte)((FileStream.ProcessOutline(88722) * dstB < dstA ? FileStream.ProcessOutline(88742) * premSrcB * premDstB + premSrcB * invDstA + premDstB * invSrcA : premSrcB * (FileStream.ProcessOutline(88726) + dstA) + premDstB * (FileStream.ProcessOutline(88730) + srcA) - FileStream.ProcessOutline(88734) * premDstB * premSrcB - dstA * srcA + FileStream.ProcessOutline(88738)) >> FileStream.ProcessOutline(88746)); dstA = (byte)(srcA + dstA - (srcA * dstA + FileStream.ProcessOutline(88750) >> FileStream.ProcessOutline(88754))); wrapperSet[colorInitialized + count] = (dstA << FileStream.ProcessOutline(88758)) + (dstR << FileStream.ProcessOutline(88762)) + (dstG << FileStream.ProcessOutline(88766)) + dstB;
                    }
                }
            }
        }

        /// <summary>
        /// Same composite as the per-pixel packed-int overload, except that the single packed
        /// colour idInstance is the source for every pixel and the mask is read from
        /// currentCategory[containerHandle + count]; only coverage varies along the run.
        /// </summary>
        internal override void DisconnectBookmark(int[] wrapperSet, int colorInitialized, int childCaption, int idInstance, byte[] currentCategory, int containerHandle)
        {
            byte dstA, dstR, dstG, dstB, premDstR, premDstG, premDstB, srcA, srcR, srcG, srcB, premSrcR, premSrcG, premSrcB;
            for (int count = FileStream.ProcessOutline(88774); count < childCaption; count += FileStream.ProcessOutline(89014))
            {
                // Mask bytes not above the threshold leave the destination word untouched.
                if (currentCategory[containerHandle + count] > FileStream.ProcessOutline(88778))
                {
                    // The constant colour is unpacked again for each pixel because the mask step
                    // below may overwrite srcA; reusing the previous pixel's scaled alpha would
                    // compound the scaling.
                    srcA = (byte)(idInstance >> FileStream.ProcessOutline(88782) & FileStream.ProcessOutline(88786)); srcR = (byte)(idInstance >> FileStream.ProcessOutline(88790) & FileStream.ProcessOutline(88794)); srcG = (byte)(idInstance >> FileStream.ProcessOutline(88798) & FileStream.ProcessOutline(88802)); srcB = (byte)(idInstance & FileStream.ProcessOutline(88806));
                    // A partial mask scales only alpha; full coverage keeps the colour's own
                    // alpha.
                    if (currentCategory[containerHandle + count] < FileStream.ProcessOutline(88810)) { srcA = (byte)(srcA * currentCategory[containerHandle + count] + FileStream.ProcessOutline(88814) >> FileStream.ProcessOutline(88818)); }
                    if (srcA > FileStream.ProcessOutline(88822))
                    {
                        // Premultiplication uses the per-pixel alpha, so premSrc values change
                        // with the mask even though the colour is fixed.
                        premSrcR = (byte)(srcR * srcA + FileStream.ProcessOutline(88826) >> FileStream.ProcessOutline(88830)); premSrcG = (byte)(srcG * srcA + FileStream.ProcessOutline(88834) >> FileStream.ProcessOutline(88838)); premSrcB = (byte)(srcB * srcA + FileStream.ProcessOutline(88842) >> FileStream.ProcessOutline(88846));
                        dstA = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88850) & FileStream.ProcessOutline(88854)); dstR = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88858) & FileStream.ProcessOutline(88862)); dstG = (byte)(wrapperSet[colorInitialized + count] >> FileStream.ProcessOutline(88866) & FileStream.ProcessOutline(88870)); dstB = (byte)(wrapperSet[colorInitialized + count] & FileStream.ProcessOutline(88874));
                        premDstR = (byte)(dstR * dstA + FileStream.ProcessOutline(88878) >> FileStream.ProcessOutline(88882)); premDstG = (byte)(dstG * dstA + FileStream.ProcessOutline(88886) >> FileStream.ProcessOutline(88890)); premDstB = (byte)(dstB * dstA + FileStream.ProcessOutline(88894) >> FileStream.ProcessOutline(88898)); byte invDstA = (byte)(FileStream.ProcessOutline(88902) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(88906) - srcA);
                        // Has the same shape as the per-pixel packed-int formula, with its own
                        // ProcessOutline arguments; alpha is again combined only after the three
                        // colours.
                        dstR = (byte)((FileStream.ProcessOutline(88910) * dstR < dstA ? FileStream.ProcessOutline(88930) * premSrcR * premDstR + premSrcR * invDstA + premDstR * invSrcA : premSrcR * (FileStream.ProcessOutline(88914) + dstA) + premDstR * (FileStream.ProcessOutline(88918) + srcA) - FileStream.ProcessOutline(88922) * premDstR * premSrcR - dstA * srcA + FileStream.ProcessOutline(88926)) >> FileStream.ProcessOutline(88934));
                        dstG = (byte)((FileStream.ProcessOutline(88938) * dstG < dstA ? FileStream.ProcessOutline(88958) * premSrcG * premDstG + premSrcG * invDstA + premDstG * invSrcA : premSrcG * (FileStream.ProcessOutline(88942) + dstA) + premDstG * (FileStream.ProcessOutline(88946) + srcA) - FileStream.ProcessOutline(88950) * premDstG * premSrcG - dstA * srcA + FileStream.ProcessOutline(88954)) >> FileStream.ProcessOutline(88962)); dstB = (byte)((FileStream.ProcessOutline(88966) * dstB < dstA ? FileStream.ProcessOutline(88986) * premSrcB * premDstB + premSrcB * invDstA + premDstB * invSrcA : premSrcB * (FileStream.ProcessOutline(88970) + dstA) + premDstB * (FileStream.ProcessOutline(88974) + srcA) - FileStream.ProcessOutline(88978) * premDstB * premSrcB - dstA * srcA + FileStream.ProcessOutline(88982)) >> FileStream.ProcessOutline(88990)); dstA = (byte)(srcA + dstA - (srcA * dstA + FileStream.ProcessOutline(88994) >> FileStream.ProcessOutline(88998))); wrapperSet[colorInitialized + count] = (dstA << FileStream.ProcessOutline(89002)) + (dstR << FileStream.ProcessOutline(89006)) + (dstG << FileStream.ProcessOutline(89010)) + dstB;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array form of the four-channel composite. Source and destination are interleaved
        /// byte runs: each pixel sits at currentCategory or colorInitialized plus a ProcessOutline
        /// multiple of count, with a per-channel offset added. The mask stays at one byte per
        /// pixel, at outputInitialized + count.
        /// </summary>
        internal override void DisconnectBookmark(byte[] wrapperSet, int colorInitialized, int childCaption, byte[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            byte dstA, dstR, dstG, dstB, premDstR, premDstG, premDstB, srcA, srcR, srcG, srcB, premSrcR, premSrcG, premSrcB;
            // childCaption counts pixels, not bytes, so wrapperSet and idInstance must extend a
            // full stride multiple past their offsets for the last pixel.
            for (int count = FileStream.ProcessOutline(89018); count < childCaption; count += FileStream.ProcessOutline(89274))
            {
                // Skipped pixels keep every destination byte as it was.
                if (containerHandle[outputInitialized + count] > FileStream.ProcessOutline(89022))
                {
                    // Channels are read as separate bytes, so no shifting or field masking is
                    // needed; the write-back below must use the same channel layout, or colours
                    // would land in the wrong bytes.
                    srcR = idInstance[currentCategory + FileStream.ProcessOutline(89026) * count]; srcG = idInstance[currentCategory + FileStream.ProcessOutline(89030) * count + FileStream.ProcessOutline(89034)]; srcB = idInstance[currentCategory + FileStream.ProcessOutline(89038) * count + FileStream.ProcessOutline(89042)]; srcA = idInstance[currentCategory + FileStream.ProcessOutline(89046) * count + FileStream.ProcessOutline(89050)];
                    // As in the packed form, a partial mask scales only alpha before
                    // premultiplication.
                    if (containerHandle[outputInitialized + count] < FileStream.ProcessOutline(89054)) { srcA = (byte)(srcA * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89058) >> FileStream.ProcessOutline(89062)); }
                    if (srcA > FileStream.ProcessOutline(89066))
                    {
                        premSrcR = (byte)(srcR * srcA + FileStream.ProcessOutline(89070) >> FileStream.ProcessOutline(89074)); premSrcG = (byte)(srcG * srcA + FileStream.ProcessOutline(89078) >> FileStream.ProcessOutline(89082)); premSrcB = (byte)(srcB * srcA + FileStream.ProcessOutline(89086) >> FileStream.ProcessOutline(89090));
                        // Destination bytes are fetched only after the source passes the alpha
                        // test.
                        dstR = wrapperSet[colorInitialized + FileStream.ProcessOutline(89094) * count]; dstG = wrapperSet[colorInitialized + FileStream.ProcessOutline(89098) * count + FileStream.ProcessOutline(89102)]; dstB = wrapperSet[colorInitialized + FileStream.ProcessOutline(89106) * count + FileStream.ProcessOutline(89110)]; dstA = wrapperSet[colorInitialized + FileStream.ProcessOutline(89114) * count + FileStream.ProcessOutline(89118)];
                        premDstR = (byte)(dstR * dstA + FileStream.ProcessOutline(89122) >> FileStream.ProcessOutline(89126)); premDstG = (byte)(dstG * dstA + FileStream.ProcessOutline(89130) >> FileStream.ProcessOutline(89134)); premDstB = (byte)(dstB * dstA + FileStream.ProcessOutline(89138) >> FileStream.ProcessOutline(89142)); byte invDstA = (byte)(FileStream.ProcessOutline(89146) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(89150) - srcA);
                        // Two-way formula per channel, with the branch chosen from the
                        // unpremultiplied destination channel against the old dstA, as in the
                        // packed-int overload.
                        dstR = (byte)((FileStream.ProcessOutline(89154) * dstR < dstA ? FileStream.ProcessOutline(89174) * premSrcR * premDstR + premSrcR * invDstA + premDstR * invSrcA : premSrcR * (FileStream.ProcessOutline(89158) + dstA) + premDstR * (FileStream.ProcessOutline(89162) + srcA) - FileStream.ProcessOutline(89166) * premDstR * premSrcR - dstA * srcA + FileStream.ProcessOutline(89170)) >> FileStream.ProcessOutline(89178));
                        // dstA is replaced only after blue, so all three colour formulas use the
                        // destination's original alpha.
                        dstG = (byte)((FileStream.ProcessOutline(89182) * dstG < dstA ? FileStream.ProcessOutline(89202) * premSrcG * premDstG + premSrcG * invDstA + premDstG * invSrcA : premSrcG * (FileStream.ProcessOutline(89186) + dstA) + premDstG * (FileStream.ProcessOutline(89190) + srcA) - FileStream.ProcessOutline(89194) * premDstG * premSrcG - dstA * srcA + FileStream.ProcessOutline(89198)) >> FileStream.ProcessOutline(89206)); dstB = (byte)((FileStream.ProcessOutline(89210) * dstB < dstA ? FileStream.ProcessOutline(89230) * premSrcB * premDstB + premSrcB * invDstA + premDstB * invSrcA : premSrcB * (FileStream.ProcessOutline(89214) + dstA) + premDstB * (FileStream.ProcessOutline(89218) + srcA) - FileStream.ProcessOutline(89222) * premDstB * premSrcB - dstA * srcA + FileStream.ProcessOutline(89226)) >> FileStream.ProcessOutline(89234)); dstA = (byte)(srcA + dstA - (srcA * dstA + FileStream.ProcessOutline(89238) >> FileStream.ProcessOutline(89242)));
                        // Each channel is stored in its own byte, so unlike the packed form no
                        // carry can cross into a neighbouring channel.
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(89246) * count] = dstR; wrapperSet[colorInitialized + FileStream.ProcessOutline(89250) * count + FileStream.ProcessOutline(89254)] = dstG; wrapperSet[colorInitialized + FileStream.ProcessOutline(89258) * count + FileStream.ProcessOutline(89262)] = dstB; wrapperSet[colorInitialized + FileStream.ProcessOutline(89266) * count + FileStream.ProcessOutline(89270)] = dstA;
                    }
                }
            }
        }

        /// <summary>
        /// Byte-array destination with a single packed-int source colour: it unpacks idInstance as
        /// the constant-colour overload does, stores pixels in the byte layout of the previous
        /// overload, and reads the mask from currentCategory[containerHandle + count].
        /// </summary>
        internal override void DisconnectBookmark(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, byte[] currentCategory, int containerHandle)
        {
            byte dstA, dstR, dstG, dstB, premDstR, premDstG, premDstB, srcA, srcR, srcG, srcB, premSrcR, premSrcG, premSrcB;
            for (int count = FileStream.ProcessOutline(89278); count < childCaption; count += FileStream.ProcessOutline(89534))
            {
                if (currentCategory[containerHandle + count] > FileStream.ProcessOutline(89282))
                {
                    // Unpacked for each pixel for the same reason as in the other constant-colour
                    // overload: the mask step may overwrite srcA.
                    srcA = (byte)(idInstance >> FileStream.ProcessOutline(89286) & FileStream.ProcessOutline(89290)); srcR = (byte)(idInstance >> FileStream.ProcessOutline(89294) & FileStream.ProcessOutline(89298)); srcG = (byte)(idInstance >> FileStream.ProcessOutline(89302) & FileStream.ProcessOutline(89306)); srcB = (byte)(idInstance & FileStream.ProcessOutline(89310));
                    if (currentCategory[containerHandle + count] < FileStream.ProcessOutline(89314)) { srcA = (byte)(srcA * currentCategory[containerHandle + count] + FileStream.ProcessOutline(89318) >> FileStream.ProcessOutline(89322)); }
                    if (srcA > FileStream.ProcessOutline(89326))
                    {
                        premSrcR = (byte)(srcR * srcA + FileStream.ProcessOutline(89330) >> FileStream.ProcessOutline(89334)); premSrcG = (byte)(srcG * srcA + FileStream.ProcessOutline(89338) >> FileStream.ProcessOutline(89342)); premSrcB = (byte)(srcB * srcA + FileStream.ProcessOutline(89346) >> FileStream.ProcessOutline(89350));
                        dstR = wrapperSet[colorInitialized + FileStream.ProcessOutline(89354) * count]; dstG = wrapperSet[colorInitialized + FileStream.ProcessOutline(89358) * count + FileStream.ProcessOutline(89362)]; dstB = wrapperSet[colorInitialized + FileStream.ProcessOutline(89366) * count + FileStream.ProcessOutline(89370)]; dstA = wrapperSet[colorInitialized + FileStream.ProcessOutline(89374) * count + FileStream.ProcessOutline(89378)];
                        premDstR = (byte)(dstR * dstA + FileStream.ProcessOutline(89382) >> FileStream.ProcessOutline(89386)); premDstG = (byte)(dstG * dstA + FileStream.ProcessOutline(89390) >> FileStream.ProcessOutline(89394)); premDstB = (byte)(dstB * dstA + FileStream.ProcessOutline(89398) >> FileStream.ProcessOutline(89402)); byte invDstA = (byte)(FileStream.ProcessOutline(89406) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(89410) - srcA);
                        dstR = (byte)((FileStream.ProcessOutline(89414) * dstR < dstA ? FileStream.ProcessOutline(89434) * premSrcR * premDstR + premSrcR * invDstA + premDstR * invSrcA : premSrcR * (FileStream.ProcessOutline(89418) + dstA) + premDstR * (FileStream.ProcessOutline(89422) + srcA) - FileStream.ProcessOutline(89426) * premDstR * premSrcR - dstA * srcA + FileStream.ProcessOutline(89430)) >> FileStream.ProcessOutline(89438));
                        dstG = (byte)((FileStream.ProcessOutline(89442) * dstG < dstA ? FileStream.ProcessOutline(89462) * premSrcG * premDstG + premSrcG * invDstA + premDstG * invSrcA : premSrcG * (FileStream.ProcessOutline(89446) + dstA) + premDstG * (FileStream.ProcessOutline(89450) + srcA) - FileStream.ProcessOutline(89454) * premDstG * premSrcG - dstA * srcA + FileStream.ProcessOutline(89458)) >> FileStream.ProcessOutline(89466)); dstB = (byte)((FileStream.ProcessOutline(89470) * dstB < dstA ? FileStream.ProcessOutline(89490) * premSrcB * premDstB + premSrcB * invDstA + premDstB * invSrcA : premSrcB * (FileStream.ProcessOutline(89474) + dstA) + premDstB * (FileStream.ProcessOutline(89478) + srcA) - FileStream.ProcessOutline(89482) * premDstB * premSrcB - dstA * srcA + FileStream.ProcessOutline(89486)) >> FileStream.ProcessOutline(89494)); dstA = (byte)(srcA + dstA - (srcA * dstA + FileStream.ProcessOutline(89498) >> FileStream.ProcessOutline(89502)));
                        // For count 0, red is written to wrapperSet[colorInitialized] itself,
                        // because the stride multiple is zero and red has no added offset; the
                        // other channels add their offsets.
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(89506) * count] = dstR; wrapperSet[colorInitialized + FileStream.ProcessOutline(89510) * count + FileStream.ProcessOutline(89514)] = dstG; wrapperSet[colorInitialized + FileStream.ProcessOutline(89518) * count + FileStream.ProcessOutline(89522)] = dstB; wrapperSet[colorInitialized + FileStream.ProcessOutline(89526) * count + FileStream.ProcessOutline(89530)] = dstA;
                    }
                }
            }
        }

        /// <summary>
        /// Three-channel composite into a byte buffer where destination alpha is never read or
        /// written: dstA is the constant set below. Each destination pixel contributes three colour
        /// bytes through the stride, while each source pixel supplies four values, alpha included.
        /// </summary>
        internal override void DetachSolution(byte[] wrapperSet, int colorInitialized, int childCaption, byte[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            // Fixed destination alpha shared by every pixel; invDstA and alphaProduct are derived
            // from it on each pass.
            byte dstA = (byte)FileStream.ProcessOutline(89538);
            byte dstR, dstG, dstB, srcA, srcR, srcG, srcB;
            for (int count = FileStream.ProcessOutline(89542); count < childCaption; count += FileStream.ProcessOutline(89726))
            {
                if (containerHandle[outputInitialized + count] > FileStream.ProcessOutline(89546))
                {
                    // Source alpha is read from its own offset, next to the colours.
                    srcR = idInstance[currentCategory + FileStream.ProcessOutline(89550) * count]; srcG = idInstance[currentCategory + FileStream.ProcessOutline(89554) * count + FileStream.ProcessOutline(89558)]; srcB = idInstance[currentCategory + FileStream.ProcessOutline(89562) * count + FileStream.ProcessOutline(89566)]; srcA = idInstance[currentCategory + FileStream.ProcessOutline(89570) * count + FileStream.ProcessOutline(89574)];
                    // Unlike DisconnectBookmark, a partial mask scales all four source values,
                    // colours and alpha alike, and no premultiply step follows; the colours enter
                    // the formulas as read and scaled.
                    if (containerHandle[outputInitialized + count] < FileStream.ProcessOutline(89578)) { srcR = (byte)(srcR * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89582) >> FileStream.ProcessOutline(89586)); srcG = (byte)(srcG * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89590) >> FileStream.ProcessOutline(89594)); srcB = (byte)(srcB * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89598) >> FileStream.ProcessOutline(89602)); srcA = (byte)(srcA * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89606) >> FileStream.ProcessOutline(89610)); }
                    // Pixels whose scaled alpha fails the threshold keep their three destination
                    // bytes.
                    if (srcA > FileStream.ProcessOutline(89614))
                    {
                        // Only three destination bytes are fetched, because there is no
                        // destination alpha to read.
                        dstR = wrapperSet[colorInitialized + FileStream.ProcessOutline(89618) * count]; dstG = wrapperSet[colorInitialized + FileStream.ProcessOutline(89622) * count + FileStream.ProcessOutline(89626)]; dstB = wrapperSet[colorInitialized + FileStream.ProcessOutline(89630) * count + FileStream.ProcessOutline(89634)];
                        // alphaProduct feeds the second branch of every channel formula; it is
                        // declared int so that the product of two bytes is not truncated.
                        byte invDstA = (byte)(FileStream.ProcessOutline(89638) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(89642) - srcA); int alphaProduct = srcA * dstA;
                        // The branch is chosen by comparing a multiple of dstR with dstA. The
                        // first branch is a scaled src * dst product plus each side weighted by
                        // the other's complement. The second is alphaProduct minus a scaled (dstA
                        // - dst) * (srcA - src), plus the same two weighted terms and a rounding
                        // constant. The sum is shifted down and cast to byte.
                        dstR = (byte)((FileStream.ProcessOutline(89646) * dstR < dstA ? FileStream.ProcessOutline(89658) * srcR * dstR + srcR * invDstA + dstR * invSrcA : alphaProduct - FileStream.ProcessOutline(89650) * (dstA - dstR) * (srcA - srcR) + srcR * invDstA + dstR * invSrcA + FileStream.ProcessOutline(89654)) >> FileStream.ProcessOutline(89662));
                        dstG = (byte)((FileStream.ProcessOutline(89666) * dstG < dstA ? FileStream.ProcessOutline(89678) * srcG * dstG + srcG * invDstA + dstG * invSrcA : alphaProduct - FileStream.ProcessOutline(89670) * (dstA - dstG) * (srcA - srcG) + srcG * invDstA + dstG * invSrcA + FileStream.ProcessOutline(89674)) >> FileStream.ProcessOutline(89682));
                        // Blue repeats the red and green formulas with its own ProcessOutline
                        // arguments.
                        dstB = (byte)((FileStream.ProcessOutline(89686) * dstB < dstA ? FileStream.ProcessOutline(89698) * srcB * dstB + srcB * invDstA + dstB * invSrcA : alphaProduct - FileStream.ProcessOutline(89690) * (dstA - dstB) * (srcA - srcB) + srcB * invDstA + dstB * invSrcA + FileStream.ProcessOutline(89694)) >> FileStream.ProcessOutline(89702));
                        // Three bytes per pixel are written, and nothing else in wrapperSet
                        // changes.
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(89706) * count] = dstR; wrapperSet[colorInitialized + FileStream.ProcessOutline(89710) * count + FileStream.ProcessOutline(89714)] = dstG; wrapperSet[colorInitialized + FileStream.ProcessOutline(89718) * count + FileStream.ProcessOutline(89722)] = dstB;
                    }
                }
            }
        }

        /// <summary>
        /// Constant-colour version of the three-channel composite: idInstance is unpacked into
        /// alpha and colours, and the mask comes from currentCategory[containerHandle + count].
        /// </summary>
        internal override void DetachSolution(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, byte[] currentCategory, int containerHandle)
        {
            byte dstA = (byte)FileStream.ProcessOutline(89730);
            byte dstR, dstG, dstB, srcA, srcR, srcG, srcB;
            for (int count = FileStream.ProcessOutline(89734); count < childCaption; count += FileStream.ProcessOutline(89918))
            {
                if (currentCategory[containerHandle + count] > FileStream.ProcessOutline(89738))
                {
                    // Reset from idInstance on every pixel, because a partial mask rewrites all
                    // four source values just below.
                    srcA = (byte)(idInstance >> FileStream.ProcessOutline(89742) & FileStream.ProcessOutline(89746)); srcR = (byte)(idInstance >> FileStream.ProcessOutline(89750) & FileStream.ProcessOutline(89754)); srcG = (byte)(idInstance >> FileStream.ProcessOutline(89758) & FileStream.ProcessOutline(89762)); srcB = (byte)(idInstance & FileStream.ProcessOutline(89766));
                    // A partial mask scales colours and alpha together, as in the per-pixel
                    // three-channel form.
                    if (currentCategory[containerHandle + count] < FileStream.ProcessOutline(89770)) { srcR = (byte)(srcR * currentCategory[containerHandle + count] + FileStream.ProcessOutline(89774) >> FileStream.ProcessOutline(89778)); srcG = (byte)(srcG * currentCategory[containerHandle + count] + FileStream.ProcessOutline(89782) >> FileStream.ProcessOutline(89786)); srcB = (byte)(srcB * currentCategory[containerHandle + count] + FileStream.ProcessOutline(89790) >> FileStream.ProcessOutline(89794)); srcA = (byte)(srcA * currentCategory[containerHandle + count] + FileStream.ProcessOutline(89798) >> FileStream.ProcessOutline(89802)); }
                    if (srcA > FileStream.ProcessOutline(89806))
                    {
                        // The destination alpha is again the fixed dstA, not a stored byte.
                        dstR = wrapperSet[colorInitialized + FileStream.ProcessOutline(89810) * count]; dstG = wrapperSet[colorInitialized + FileStream.ProcessOutline(89814) * count + FileStream.ProcessOutline(89818)]; dstB = wrapperSet[colorInitialized + FileStream.ProcessOutline(89822) * count + FileStream.ProcessOutline(89826)];
                        byte invDstA = (byte)(FileStream.ProcessOutline(89830) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(89834) - srcA); int alphaProduct = srcA * dstA;
                        dstR = (byte)((FileStream.ProcessOutline(89838) * dstR < dstA ? FileStream.ProcessOutline(89850) * srcR * dstR + srcR * invDstA + dstR * invSrcA : alphaProduct - FileStream.ProcessOutline(89842) * (dstA - dstR) * (srcA - srcR) + srcR * invDstA + dstR * invSrcA + FileStream.ProcessOutline(89846)) >> FileStream.ProcessOutline(89854));
                        dstG = (byte)((FileStream.ProcessOutline(89858) * dstG < dstA ? FileStream.ProcessOutline(89870) * srcG * dstG + srcG * invDstA + dstG * invSrcA : alphaProduct - FileStream.ProcessOutline(89862) * (dstA - dstG) * (srcA - srcG) + srcG * invDstA + dstG * invSrcA + FileStream.ProcessOutline(89866)) >> FileStream.ProcessOutline(89874));
                        dstB = (byte)((FileStream.ProcessOutline(89878) * dstB < dstA ? FileStream.ProcessOutline(89890) * srcB * dstB + srcB * invDstA + dstB * invSrcA : alphaProduct - FileStream.ProcessOutline(89882) * (dstA - dstB) * (srcA - srcB) + srcB * invDstA + dstB * invSrcA + FileStream.ProcessOutline(89886)) >> FileStream.ProcessOutline(89894));
                        wrapperSet[colorInitialized + FileStream.ProcessOutline(89898) * count] = dstR; wrapperSet[colorInitialized + FileStream.ProcessOutline(89902) * count + FileStream.ProcessOutline(89906)] = dstG; wrapperSet[colorInitialized + FileStream.ProcessOutline(89910) * count + FileStream.ProcessOutline(89914)] = dstB;
                    }
                }
            }
        }

        /// <summary>
        /// Single-channel composite: the destination holds one gray byte per pixel at
        /// colorInitialized + count, the source holds gray and alpha at a ProcessOutline stride,
        /// and the mask is at outputInitialized + count. For example, at count 3 the destination
        /// byte is wrapperSet[colorInitialized + 3], while source gray sits at currentCategory plus
        /// the stride factor times 3.
        /// </summary>
        internal override void FindCondition(byte[] wrapperSet, int colorInitialized, int childCaption, byte[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized)
        {
            // Fixed destination alpha; it is never read from or written to wrapperSet.
            byte dstA = (byte)FileStream.ProcessOutline(89922);
            byte dstGray, srcA, srcGray;
            for (int count = FileStream.ProcessOutline(89926); count < childCaption; count += FileStream.ProcessOutline(89998))
            {
                if (containerHandle[outputInitialized + count] > FileStream.ProcessOutline(89930))
                {
                    // Gray sits at the stride position and alpha at an added offset from it.
                    srcGray = idInstance[currentCategory + FileStream.ProcessOutline(89934) * count]; srcA = idInstance[currentCategory + FileStream.ProcessOutline(89938) * count + FileStream.ProcessOutline(89942)];
                    // A partial mask scales both gray and alpha before the alpha test.
                    if (containerHandle[outputInitialized + count] < FileStream.ProcessOutline(89946)) { srcGray = (byte)(srcGray * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89950) >> FileStream.ProcessOutline(89954)); srcA = (byte)(srcA * containerHandle[outputInitialized + count] + FileStream.ProcessOutline(89958) >> FileStream.ProcessOutline(89962)); }
                    if (srcA > FileStream.ProcessOutline(89966))
                    {
                        // The destination index has no stride factor, because it holds one byte
                        // per pixel.
                        dstGray = wrapperSet[colorInitialized + count];
                        byte invDstA = (byte)(FileStream.ProcessOutline(89970) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(89974) - srcA); int alphaProduct = srcA * dstA;
                        // The same two-branch formula as DetachSolution, applied to the gray
                        // channel alone.
                        dstGray = (byte)((FileStream.ProcessOutline(89978) * dstGray < dstA ? FileStream.ProcessOutline(89990) * srcGray * dstGray + srcGray * invDstA + dstGray * invSrcA : alphaProduct - FileStream.ProcessOutline(89982) * (dstA - dstGray) * (srcA - srcGray) + srcGray * invDstA + dstGray * invSrcA + FileStream.ProcessOutline(89986)) >> FileStream.ProcessOutline(89994));
                        wrapperSet[colorInitialized + count] = dstGray;
                    }
                }
            }
        }

        /// <summary>
        /// Constant-source single-channel version: gray and alpha both come from idInstance, and
        /// the mask is read from currentCategory[containerHandle + count].
        /// </summary>
        internal override void FindCondition(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, byte[] currentCategory, int containerHandle)
        {
            byte dstA = (byte)FileStream.ProcessOutline(90002);
            byte dstGray, srcA, srcGray;
            for (int count = FileStream.ProcessOutline(90006); count < childCaption; count += FileStream.ProcessOutline(90078))
            {
                if (currentCategory[containerHandle + count] > FileStream.ProcessOutline(90010))
                {
                    // Alpha is a shifted field and gray is idInstance masked without shifting;
                    // both are reset for each pixel because the mask step may overwrite them.
                    srcA = (byte)(idInstance >> FileStream.ProcessOutline(90014) & FileStream.ProcessOutline(90018)); srcGray = (byte)(idInstance & FileStream.ProcessOutline(90022));
                    if (currentCategory[containerHandle + count] < FileStream.ProcessOutline(90026)) { srcGray = (byte)(srcGray * currentCategory[containerHandle + count] + FileStream.ProcessOutline(90030) >> FileStream.ProcessOutline(90034)); srcA = (byte)(srcA * currentCategory[containerHandle + count] + FileStream.ProcessOutline(90038) >> FileStream.ProcessOutline(90042)); }
                    if (srcA > FileStream.ProcessOutline(90046))
                    {
                        // The destination index has no stride factor, so pixel count is simply the
                        // byte at colorInitialized + count.
                        dstGray = wrapperSet[colorInitialized + count];
                        byte invDstA = (byte)(FileStream.ProcessOutline(90050) - dstA); byte invSrcA = (byte)(FileStream.ProcessOutline(90054) - srcA); int alphaProduct = srcA * dstA;
                        dstGray = (byte)((FileStream.ProcessOutline(90058) * dstGray < dstA ? FileStream.ProcessOutline(90070) * srcGray * dstGray + srcGray * invDstA + dstGray * invSrcA : alphaProduct - FileStream.ProcessOutline(90062) * (dstA - dstGray) * (srcA - srcGray) + srcGray * invDstA + dstGray * invSrcA + FileStream.ProcessOutline(90066)) >> FileStream.ProcessOutline(90074));
                        // Only this gray byte changes; the rest of wrapperSet is untouched.
                        wrapperSet[colorInitialized + count] = dstGray;
                    }
                }
            }
        }
    }
}
