/*
 * Holds a shading dictionary together with a parsed color space, and serves as the base for the
 * function, axial and radial shadings. New shadings start with an empty dictionary and an RGB
 * color space, while loaded ones wrap the given dictionary and parse its ColorSpace entry when
 * present. CreateFromCosShading picks the subclass from the ShadingType number, and
 * PreprocessForRenderer is a hook that subclasses override.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    #region Fields
    /**
     * Base shading class.
     * 
     * @see PDFFunctionShading
     * @see PDFAxialShading
     * @see PDFRadialShading
     */
    public class PDFShading
    {
        private PDFCosDictionary dict;
        /// <summary>
        /// Kept in step with the dictionary's ColorSpace entry by the setter; a loaded dictionary
        /// without that entry leaves it null.
        /// </summary>
        private PDFColorSpace colorSpace;

        internal PDFShading()
        {
            dict = new PDFCosDictionaryContainer();
            // Going through the setter also writes the RGB space into the new dictionary.
            ColorSpace = new PDFRgbColorSpace();
        }

        internal PDFShading(PDFCosDictionary dict)
        {
            this.dict = dict;
            PDFCosObject cs = dict[PDFNames.ColorSpace];

            if (cs != null)
            {
                colorSpace = PDFColorSpace.CreateFromCosColorSpace(cs);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the low-level PDFCosDictionary associated with this PDF structure.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get
            {
                return dict;
            }
        }

        /// <summary>
        /// Gets or sets the color space in which shading operator's color
        /// values are expressed.
        /// </summary>
        public PDFColorSpace ColorSpace
        {
            get
            {
                return colorSpace;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Color space could not be null");
                }
                colorSpace = value;
                dict["ColorSpace"] = colorSpace.CosObject;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether anti-aliasing should be 
        /// used when rendering the shading. 
        /// (default value false)
        /// </summary>
        public bool AntiAlias
        {
            get
            {
                return dict.CheckForBoolean(PDFNames.AntiAlias, false);
            }
            set
            {
                dict[PDFNames.AntiAlias] = new PDFCosBoolean(value);
            }
        }

        internal static PDFShading CreateFromCosShading(PDFCosDictionary dict)
        {
            PDFShading shading = null;
            // A missing ShadingType reads as 0, and the cast truncates non-integral numbers, so
            // 2.9 gives 2; 0 and any type other than 1, 2 or 3 produce a plain PDFShading.
            int type = (int)dict.GetKeyValueAsNumber(PDFNames.ShadingType, 0);

            switch (type)
            {
                case 1:
                    shading = new PDFFunctionShading(dict);
                    break;
                case 2:
                    shading = new PDFAxialShading(dict);
                    break;
                case 3:
                    shading = new PDFRadialShading(dict);
                    break;
                default:
                    shading = new PDFShading(dict);
                    break;
            }
            return shading;
        }

        /// <summary>
        /// Does nothing here; PDFRadialShading overrides it to move an RGB function to gray.
        /// </summary>
        internal virtual void PreprocessForRenderer()
        {
        }
        #endregion
    }

}
