/*
 * Produces a run of output values by bilinear-style sampling of an indexed image. Each sample
 * number read through SaveProcess selects a four-byte entry in the valuesDisposed table, and four
 * neighbouring samples are blended by their fractional distances. SaveProcess here returns a fixed
 * looked-up value, so derived classes that override it supply the real samples. ListPartition
 * walks the parentPath cursor, which GenerateOutline positions and ConfigService.UnregisterPage
 * advances after each output, so the cursor must be set up before the loop reads from it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class EditorType : ConfigCollection
    {
        /// <summary>
        /// Lookup table read as four bytes per sample at a looked-up stride; every index built from
        /// a sample must fall inside its length or the read throws.
        /// </summary>
        private byte[] valuesDisposed;

        internal EditorType(ImageContext nextValues, ConfigService keywordsToken, byte[] addressPosition, byte outputCache)
            : base(nextValues, keywordsToken, outputCache)
        {
            lockInstance = AspectSettings.DisposeTreeNode(80902);
            valuesDisposed = addressPosition;
        }

        internal virtual int SaveProcess(int nextValues, int keywordsToken)
        {
            return AspectSettings.DisposeTreeNode(80462);
        }

        /// <summary>
        /// Parameters are the destination array, the first index to write, two start values passed
        /// with offsets to GenerateOutline, and the count of values to produce.
        /// </summary>
        internal override void ListPartition(int[] nextValues, int keywordsToken, int addressPosition, int outputCache, int parentValues)
        {
            parentPath.GenerateOutline(addressPosition + namesEnabled, outputCache + rootAddress, parentValues);

            // i and j are the clamp bounds for columns and rows, taken from outputPosition.
            int i = outputPosition.RebuildDrive;
            int j = outputPosition.UncheckLine;

            int[] accum = new int[AspectSettings.DisposeTreeNode(80466)];

            do
            {
                int y;
                int x = AspectSettings.DisposeTreeNode(80470);
                int y0 = AspectSettings.DisposeTreeNode(80474);
                // LoadMenu fills the current position; after removing the variableLength and
                // urlCache offsets, the high bits (shift) give the integer sample coordinate and
                // the low bits (mask) give the fraction used for weighting.
                parentPath.LoadMenu(ref x, ref y0);
                x -= variableLength;
                y0 -= urlCache;

                int riX = x >> AspectSettings.DisposeTreeNode(80478);
                int riY = y0 >> AspectSettings.DisposeTreeNode(80482);

                // All four channel sums are reset for every output value so nothing carries over
                // from the previous one.
                accum[AspectSettings.DisposeTreeNode(80486)] = accum[AspectSettings.DisposeTreeNode(80490)] = accum[AspectSettings.DisposeTreeNode(80494)] = accum[AspectSettings.DisposeTreeNode(80498)] = AspectSettings.DisposeTreeNode(80502);

                x &= AspectSettings.DisposeTreeNode(80506);
                y0 &= AspectSettings.DisposeTreeNode(80510);

                int xx, yy;

                xx = riX;
                if (xx < AspectSettings.DisposeTreeNode(80514)) xx = AspectSettings.DisposeTreeNode(80518);
                if ((xx < i ? 1 : 0) == AspectSettings.DisposeTreeNode(80522)) xx = i - AspectSettings.DisposeTreeNode(80526);

                yy = riY;
                if (yy < AspectSettings.DisposeTreeNode(80530)) yy = AspectSettings.DisposeTreeNode(80534);
                if ((yy < j ? 1 : 0) == AspectSettings.DisposeTreeNode(80538)) yy = j - AspectSettings.DisposeTreeNode(80542);

                // The row passed to SaveProcess is mirrored against outputPosition.UncheckLine, so
                // rows are counted from the far edge.
                y = SaveProcess(xx, outputPosition.UncheckLine - yy - AspectSettings.DisposeTreeNode(80546));

                // The four weights follow the pattern (A−fx)(B−fy), fx(B−fy), (A−fx)fy and fx·fy
                // for the four corners; with fy = 0 the two lower-row weights are 0, and with fx =
                // 0 as well only this first corner contributes.
                int rows = (AspectSettings.DisposeTreeNode(80550) - x) * (AspectSettings.DisposeTreeNode(80554) - y0);

                accum[AspectSettings.DisposeTreeNode(80558)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80562) * y];
                accum[AspectSettings.DisposeTreeNode(80566)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80570) * y + AspectSettings.DisposeTreeNode(80574)];
                accum[AspectSettings.DisposeTreeNode(80578)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80582) * y + AspectSettings.DisposeTreeNode(80586)];
                accum[AspectSettings.DisposeTreeNode(80590)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80594) * y + AspectSettings.DisposeTreeNode(80598)];

                // Second corner: riX shifted by a looked-up step and clamped again, on the same
                // row yy.
                xx = riX + AspectSettings.DisposeTreeNode(80602);
                if (xx < AspectSettings.DisposeTreeNode(80606)) xx = AspectSettings.DisposeTreeNode(80610);
                if ((xx < i ? 1 : 0) == AspectSettings.DisposeTreeNode(80614)) xx = i - AspectSettings.DisposeTreeNode(80618);

                y = SaveProcess(xx, outputPosition.UncheckLine - yy - AspectSettings.DisposeTreeNode(80622));
                rows = x * (AspectSettings.DisposeTreeNode(80626) - y0);

                accum[AspectSettings.DisposeTreeNode(80630)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80634) * y];
                accum[AspectSettings.DisposeTreeNode(80638)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80642) * y + AspectSettings.DisposeTreeNode(80646)];
                accum[AspectSettings.DisposeTreeNode(80650)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80654) * y + AspectSettings.DisposeTreeNode(80658)];
                accum[AspectSettings.DisposeTreeNode(80662)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80666) * y + AspectSettings.DisposeTreeNode(80670)];

                xx = riX;
                if (xx < AspectSettings.DisposeTreeNode(80674)) xx = AspectSettings.DisposeTreeNode(80678);
                if ((xx < i ? 1 : 0) == AspectSettings.DisposeTreeNode(80682)) xx = i - AspectSettings.DisposeTreeNode(80686);
                // Lower corners: yy is shifted from riY and clamped, and stays in effect for the
                // last corner too.
                yy = riY + AspectSettings.DisposeTreeNode(80690);
                if (yy < AspectSettings.DisposeTreeNode(80694)) yy = AspectSettings.DisposeTreeNode(80698);
                if ((yy < j ? 1 : 0) == AspectSettings.DisposeTreeNode(80702)) yy = j - AspectSettings.DisposeTreeNode(80706);
                if ((yy < j ? 1 : 0) == AspectSettings.DisposeTreeNode(80710)) yy = j - AspectSettings.DisposeTreeNode(80714);
                y = SaveProcess(xx, outputPosition.UncheckLine - yy - AspectSettings.DisposeTreeNode(80718));
                rows = (AspectSettings.DisposeTreeNode(80722) - x) * y0;

                accum[AspectSettings.DisposeTreeNode(80726)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80730) * y];
                accum[AspectSettings.DisposeTreeNode(80734)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80738) * y + AspectSettings.DisposeTreeNode(80742)];
                accum[AspectSettings.DisposeTreeNode(80746)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80750) * y + AspectSettings.DisposeTreeNode(80754)];
                accum[AspectSettings.DisposeTreeNode(80758)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80762) * y + AspectSettings.DisposeTreeNode(80766)];

                xx = riX + AspectSettings.DisposeTreeNode(80770);
                if (xx < AspectSettings.DisposeTreeNode(80774)) xx = AspectSettings.DisposeTreeNode(80778);
                if ((xx < i ? 1 : 0) == AspectSettings.DisposeTreeNode(80782)) xx = i - AspectSettings.DisposeTreeNode(80786);
                y = SaveProcess(xx, outputPosition.UncheckLine - yy - AspectSettings.DisposeTreeNode(80790));
                rows = x * y0;

                accum[AspectSettings.DisposeTreeNode(80794)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80798) * y];
                accum[AspectSettings.DisposeTreeNode(80802)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80806) * y + AspectSettings.DisposeTreeNode(80810)];
                accum[AspectSettings.DisposeTreeNode(80814)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80818) * y + AspectSettings.DisposeTreeNode(80822)];
                accum[AspectSettings.DisposeTreeNode(80826)] += rows * valuesDisposed[AspectSettings.DisposeTreeNode(80830) * y + AspectSettings.DisposeTreeNode(80834)];

                // Channel sums are shifted down to drop the weight scale and packed into one int
                // at separate shifts. The first sum is also scaled by windowDisposed and offset by
                // a looked-up constant; C# ranks + above >> and <<, so that addition happens
                // before both of its shifts.
                nextValues[keywordsToken] = (AspectSettings.DisposeTreeNode(80838) + ((accum[AspectSettings.DisposeTreeNode(80842)]) >> AspectSettings.DisposeTreeNode(80846)) * windowDisposed >> AspectSettings.DisposeTreeNode(80850) << AspectSettings.DisposeTreeNode(80854)) + (((accum[AspectSettings.DisposeTreeNode(80858)]) >> AspectSettings.DisposeTreeNode(80862)) << AspectSettings.DisposeTreeNode(80866)) + (((accum[AspectSettings.DisposeTreeNode(80870)]) >> AspectSettings.DisposeTreeNode(80874)) << AspectSettings.DisposeTreeNode(80878)) + (((accum[AspectSettings.DisposeTreeNode(80882)]) >> AspectSettings.DisposeTreeNode(80886)));
                // Advance the write index and the cursor, then count down; as a do-while, the body
                // runs once even when the count starts at or below the bound.
                keywordsToken += AspectSettings.DisposeTreeNode(80890);
                parentPath = ConfigService.UnregisterPage(parentPath);
                parentValues -= AspectSettings.DisposeTreeNode(80894);

            } while (parentValues > AspectSettings.DisposeTreeNode(80898));
        }
    }
}
