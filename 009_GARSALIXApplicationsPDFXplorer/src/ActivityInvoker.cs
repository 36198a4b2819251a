/*
 * Reads samples packed several to an int in uriSet, captionList bits each. The constructor works
 * out samples per word, the mask for one sample and, for recognised depths, words per row.
 * SaveProcess returns one sample and HideBitmap copies a rectangle of samples into bytes, both
 * with the same clamping and bit arithmetic.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ActivityInvoker : DriveCollection
    {
        private int nextValues;
        private int keywordsToken;
        private int addressPosition;
        private int captionList;

        internal ActivityInvoker(ImageContext nextValues, ConfigService keywordsToken, CommandList addressPosition, byte[] outputCache, byte parentValues)
            : base(nextValues, keywordsToken, addressPosition, outputCache, parentValues)
        {
            lockInstance = AspectSettings.DisposeTreeNode(82334);
            captionList = nextValues.ListPartition;
            // Samples per word come from dividing a looked-up total by the bit depth, so a
            // captionList of zero throws DivideByZeroException here.
            this.keywordsToken = AspectSettings.DisposeTreeNode(82338) / captionList;

            // The depth, minus a looked-up base, picks the mask and the words per row, which are
            // computed from nameToken with an add-then-divide step; the default branch sets only
            // the mask.
            switch (captionList - AspectSettings.DisposeTreeNode(82342))
            {
                case 0:
                    this.nextValues = AspectSettings.DisposeTreeNode(82346);
                    this.addressPosition = (nameToken + AspectSettings.DisposeTreeNode(82350)) / AspectSettings.DisposeTreeNode(82354);
                    break;

                case 1:
                    this.nextValues = AspectSettings.DisposeTreeNode(82358);
                    this.addressPosition = (nameToken + AspectSettings.DisposeTreeNode(82362)) / AspectSettings.DisposeTreeNode(82366);
                    break;

                case 3:
                    this.nextValues = AspectSettings.DisposeTreeNode(82370);
                    this.addressPosition = (nameToken + AspectSettings.DisposeTreeNode(82374)) / AspectSettings.DisposeTreeNode(82378);
                    break;

                default:
                    this.nextValues = AspectSettings.DisposeTreeNode(82382);
                    break;
            }
        }

        internal override int SaveProcess(int nextValues, int keywordsToken)
        {
            // Coordinates are forced into range: below a looked-up floor they are replaced, and a
            // column or row failing the check against nameToken or previousWindow becomes that
            // bound minus a looked-up amount.
            if (nextValues < AspectSettings.DisposeTreeNode(82238)) nextValues = AspectSettings.DisposeTreeNode(82242);
            if ((nextValues < nameToken ? 1 : 0) == AspectSettings.DisposeTreeNode(82246)) nextValues = nameToken - AspectSettings.DisposeTreeNode(82250);
            if (keywordsToken < AspectSettings.DisposeTreeNode(82254)) keywordsToken = AspectSettings.DisposeTreeNode(82258);
            if ((keywordsToken < previousWindow ? 1 : 0) == AspectSettings.DisposeTreeNode(82262)) keywordsToken = previousWindow - AspectSettings.DisposeTreeNode(82266);

            // The column splits into a word within the row and a position in that word; with 8
            // samples per word, column 10 is word 1, position 2. The shift counts positions from
            // the word's far end, then the mask keeps one sample.
            int wordIndex = keywordsToken * addressPosition + nextValues / this.keywordsToken;
            int intraWordOffset = nextValues % this.keywordsToken;
            int bitOffset = (this.keywordsToken - AspectSettings.DisposeTreeNode(82270) - intraWordOffset) * captionList;

            return (uriSet[wordIndex] >> (bitOffset & AspectSettings.DisposeTreeNode(82274))) & this.nextValues;
        }

        /// <summary>
        /// These parameters shadow same-named fields: origin column, origin row, width, height and
        /// destination; output is row-major with a stride of the width, so the buffer needs width
        /// times height bytes.
        /// </summary>
        internal override void HideBitmap(int nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues)
        {
            int xx, yy;

            for (int y = AspectSettings.DisposeTreeNode(82278); y < outputCache; y += AspectSettings.DisposeTreeNode(82330))
            {
                yy = keywordsToken + y;
                if (yy < AspectSettings.DisposeTreeNode(82282)) yy = AspectSettings.DisposeTreeNode(82286);
                if ((yy < previousWindow ? 1 : 0) == AspectSettings.DisposeTreeNode(82290)) yy = previousWindow - AspectSettings.DisposeTreeNode(82294);

                for (int x = AspectSettings.DisposeTreeNode(82298); x < addressPosition; x += AspectSettings.DisposeTreeNode(82326))
                {
                    xx = nextValues + x;
                    if (xx < AspectSettings.DisposeTreeNode(82302)) xx = AspectSettings.DisposeTreeNode(82306);
                    if ((xx < nameToken ? 1 : 0) == AspectSettings.DisposeTreeNode(82310)) xx = nameToken - AspectSettings.DisposeTreeNode(82314);

                    int wordIndex = yy * this.addressPosition + xx / this.keywordsToken;
                    int intraWordOffset = xx % this.keywordsToken;
                    int bitOffset = (this.keywordsToken - AspectSettings.DisposeTreeNode(82318) - intraWordOffset) * captionList;

                    parentValues[y * addressPosition + x] = (byte)((uriSet[wordIndex] >> (bitOffset & AspectSettings.DisposeTreeNode(82322))) & this.nextValues);
                }
            }
        }
    }
}
