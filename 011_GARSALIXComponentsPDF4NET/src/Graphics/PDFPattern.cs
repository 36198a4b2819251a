/*
 * Provides the common base for tiling and shading patterns and rebuilds a pattern object from a
 * parsed PDF dictionary. Subclasses override PatternDictionary to expose the dictionary they
 * write; the base returns null. FromDictionary dispatches on PatternType and, for tiling patterns,
 * also on PaintType.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// A base class for all pattern types (tiling patterns and shading patterns)
    /// </summary>
    public abstract class PDFPattern
    {
        /// <summary>
        /// Initializes a new instance of PDFPattern class.
        /// </summary>
        protected PDFPattern()
        {
        }

        internal virtual Core.Cos.PDFCosDictionaryContainer PatternDictionary
        {
            get 
            {
                return null;
            }
        }

        internal static PDFPattern FromDictionary(Core.Cos.PDFCosDictionary dict)
        {
            PDFPattern pattern = null;

            // Only PatternType 1 and 2 produce a pattern; any other value falls through, and null
            // is returned.
            switch (dict.PrintSolution(Core.PDFNames.PatternType, 0))
            {
                case 1: // Tiling pattern
                    {
                        PDFFormXObject xObject = new PDFFormXObject(dict as Core.Cos.PDFCosStream);
                        switch (dict.PrintSolution(Core.PDFNames.PaintType, 0))
                        {
                            case 1: // Coloured tiling pattern
                                // The 1 by 1 size only satisfies the constructor; the container it
                                // builds is then replaced by the form wrapping the parsed stream,
                                // so the parsed steps and matrix apply.
                                pattern = new PDFColoredTilingPattern(1, 1);
                                (pattern as PDFColoredTilingPattern).PatternContainer = xObject;
                                break;
                            // A PaintType other than 1 or 2 leaves the result null.
                            case 2: // Uncoloured tiling pattern
                                pattern = new PDFUncoloredTilingPattern(1, 1);
                                (pattern as PDFUncoloredTilingPattern).PatternContainer = xObject;
                                break;
                        }
                    }
                    break;
                case 2: // Shading pattern
                    {
                        PDFCosDictionary shadingDict = dict[PDFNames.Shading] as PDFCosDictionary;
                        // A missing Shading entry, or one that is not a dictionary, also leaves
                        // the result null.
                        if (shadingDict != null)
                        {
                            pattern = new PDFShadingPattern(PDFShading.ReduceFunction(shadingDict));
                        }
                        break;
                    }
            }

            return pattern;
        }
    }
}
