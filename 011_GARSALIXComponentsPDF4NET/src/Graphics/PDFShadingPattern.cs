using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a shading pattern defines a color gradient.  
    /// </summary>
    public class PDFShadingPattern : PDFPattern
    {
        /// <summary>
        /// Backs PatternDictionary; Matrix and Shading read and write it directly, so it is the
        /// only state kept in sync with the document.
        /// </summary>
        PDFCosDictionaryContainer dict;
        PDFShading shading;

        /// <summary>
        /// Initializes a new instance of PDFShadingPattern class.
        /// </summary>
        public PDFShadingPattern()
        {
            this.dict = new PDFCosDictionaryContainer();
            this.dict[PDFNames.Type] = PDFNames.Pattern;
            this.dict[PDFNames.PatternType] = new PDFCosNumber(2d);
        }

        /// <summary>
        /// Initializes a new instance of PDFShadingPattern class.
        /// </summary>
        /// <param name="shading">A shading used by pattern.</param>
        public PDFShadingPattern(PDFShading shading) : this()
        {
            this.Shading = shading;
        }

        internal override Core.Cos.PDFCosDictionaryContainer PatternDictionary
        {
            get
            {
                return dict;
            }
        }

        /// <summary>
        /// Gets or sets the shading object associated with this shading pattern.
        /// </summary>
        public PDFShading Shading
        {
            get
            {
                return this.shading;
            }

            set
            {
                shading = value;
                
                if (shading != null)
                {
                    // The dictionary holds the shading's own object, so later changes to that
                    // shading show in the pattern.
                    dict[PDFNames.Shading] = shading.CleanMemory;
                }
                else
                {
                    // Storing null removes the entry instead of writing an empty value.
                    dict[PDFNames.Shading] = null;
                }
            }
        }


        /// <summary>
        /// Gets or sets the pattern space's transformation matrix.
        /// </summary>
        public PDFMatrix Matrix
        {
            get
            {
                PDFMatrix m = null;

                PDFCosArray array = dict[PDFNames.Matrix] as PDFCosArray;
                if (array != null)
                {
                    m = new PDFMatrix(array.Search());
                }

                return m;
            }

            set
            {
                PDFCosArray arr = null;
                if (value != null)
                {
                    // Matrix entries follow the PDF order a b c d e f.
                    arr = new PDFCosArray(new double[] { value.M11, value.M12, value.M21, value.M22, value.TX, value.TY });
                }

                dict[PDFNames.Matrix] = arr;
            }
        }
    }
}
