/*
 * Builds a pattern object from a pattern dictionary read from a document, choosing the class from
 * /PatternType and, for tiling patterns, from /PaintType.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents the base class for the patterns
    /// </summary>
    public abstract class PDFPattern
    {

        /// <summary>
        /// Returns null when the pattern type is not 1 or 2, when the paint type is not 1 or 2, or
        /// when a shading pattern has no /Shading dictionary.
        /// </summary>
        internal static PDFPattern ResolvePartition(PDFCosDictionary pageResourcesContainer)
        {
            PDFPattern pattern = null;

            switch (pageResourcesContainer.RegisterWindow(PDFNames.PatternType, 0))
            {
                case 1:
                    // Tiling
                    PDFFormXObject contentStreamContainer = new PDFFormXObject(pageResourcesContainer as PDFCosStream);

                    switch (pageResourcesContainer.RegisterWindow(PDFNames.PaintType, 0))
                    {
                        case 1:
                            // The 1 x 1 size only satisfies the constructor; the container built
                            // above then replaces the new one, so size and steps come from the
                            // dictionary that was read.
                            pattern = new PDFColoredTilingPattern(1, 1);
                            (pattern as PDFColoredTilingPattern).PatternContainer = contentStreamContainer;
                            break;
                        case 2:
                            pattern = new PDFUncoloredTilingPattern(1, 1);
                            (pattern as PDFUncoloredTilingPattern).PatternContainer = contentStreamContainer;
                            break;
                        default:
                            break;
                    }

                    break;
                case 2:
                    // Shading
                    PDFCosDictionary shadingStreamContainer = pageResourcesContainer[PDFNames.Shading] as PDFCosDictionary;
                    if (shadingStreamContainer != null)
                    {
                        pattern = new PDFShadingPattern(PDFShading.UncheckForm(shadingStreamContainer));
                    }

                    break;
            }

            return pattern;
        }

        /// <summary>
        /// Null here; the subclasses return the container that holds their pattern entries.
        /// </summary>
        internal virtual PDFCosDictionaryContainer AddAddin => null;
    }
}
