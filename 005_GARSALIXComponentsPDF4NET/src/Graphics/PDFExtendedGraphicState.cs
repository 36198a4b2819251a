/*
 * Wraps a PDF extended graphics state dictionary and exposes its overprint, overprint mode, blend
 * mode and alpha entries as typed properties. Every property reads and writes the one container
 * held in activeManager, so replacing that container through CloneServer changes what all
 * properties see. Getters look up literal key strings, each with a fallback argument, while
 * setters write typed Cos objects under PDFNames keys. Some setters assign null for a sentinel
 * value instead of storing it.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFExtendedGraphicState
    {
        /// <summary>
        /// The backing dictionary shared by every property; it is either created fresh or supplied
        /// by the caller.
        /// </summary>
        private PDFCosDictionaryContainer activeManager;

        /// <summary>
        /// Starts a new, empty dictionary and tags it with Type ExtGState; the chained constructor
        /// runs first, so the tag lands in the container it has just stored.
        /// </summary>
        public PDFExtendedGraphicState()
            : this(new PDFCosDictionaryContainer())
        {
            activeManager[PDFNames.Type] = PDFNames.ExtGState;
        }

        /// <summary>
        /// Wraps an existing dictionary as is; unlike the public constructor it adds no Type entry,
        /// so the dictionary's current contents stay unchanged.
        /// </summary>
        internal PDFExtendedGraphicState(PDFCosDictionaryContainer activeManager)
        {
            this.activeManager = activeManager;
        }

        /// <summary>
        /// Exposes the container itself; setting it redirects every later property read and write
        /// without copying any entries.
        /// </summary>
        internal PDFCosDictionaryContainer CloneServer
        {
            get { return activeManager; }
            set { activeManager = value; }
        }


        /// <summary>
        /// Gets the cos dictionary of the ext g state.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                // Returns the same container object, typed as its PDFCosDictionary base, not a
                // copy, so changes made through it show up in the properties.
                return this.activeManager;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether spot colors for stroke operation will be overprinted.
        /// </summary>
        /// <value><c>true</c> if [stroke overprint]; otherwise, <c>false</c>.</value>
        public bool StrokeOverprint
        {
            get
            {
                // The literal "/OP" read here and PDFNames.OP written below must name the same
                // entry; the upper-case key is the stroke flag, kept apart from the lower-case /op
                // used for fill.
                return activeManager.DisposePartition("/OP", false);
            }

            set
            {
                activeManager[PDFNames.OP] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether spot colors for fill operation will be overprinted.
        /// </summary>
        /// <value><c>true</c> if [fill overprint]; otherwise, <c>false</c>.</value>
        public bool FillOverprint
        {
            get
            {
                // Lower-case counterpart of the stroke flag; reading and writing must likewise
                // agree on the key.
                return activeManager.DisposePartition("/op", false);
            }

            set
            {
                activeManager[PDFNames.op] = new PDFCosBoolean(value);
            }
        }


        /// <summary>
        /// Gets or sets the overprint mode.
        /// </summary>
        /// <remarks>The nonzero overprint mode affects colors implicitly defined in the DeviceCMYK color space but not operands in other color spaces and colors in other color spaces.</remarks>
        public int OverprintMode
        {
            get
            {
                // Read with 0 as the fallback; the setter stores any int without a range check, so
                // an unsupported mode is written as given.
                return activeManager.RegisterWindow("/OPM", 0);
            }

            set
            {
                activeManager[PDFNames.OPM] = new PDFCosNumber(value);
            }
        }


        /// <summary>
        /// Gets or sets the blend mode.
        /// </summary>
        /// <value>The blend mode.</value>
        public PDFBlendMode BlendMode
        {
            get
            {
                // None is both the starting result and the outcome for "/None" or any name not
                // listed below, for example "/Compatible".
                PDFBlendMode ret = PDFBlendMode.None;
                string val = activeManager.QuoteContext("/BM", "/None");

                if (val == "/Normal")
                {
                    ret = PDFBlendMode.Normal;
                }
                else
                     if (val == "/Multiply")
                {
                    ret = PDFBlendMode.Multiply;
                }
                else
                     if (val == "/Screen")
                {
                    ret = PDFBlendMode.Screen;
                }
                else
                     if (val == "/Overlay")
                {
                    ret = PDFBlendMode.Overlay;
                }
                else
                         if (val == "/Darken")
                {
                    ret = PDFBlendMode.Darken;
                }
                else
                         if (val == "/Lighten")
                {
                    ret = PDFBlendMode.Lighten;
                }
                else
                         if (val == "/ColorBurn")
                {
                    ret = PDFBlendMode.ColorBurn;
                }
                else
                         if (val == "/ColorDodge")
                {
                    ret = PDFBlendMode.ColorDodge;
                }
                else
                         if (val == "/HardLight")
                {
                    ret = PDFBlendMode.HardLight;
                }
                else
                         if (val == "/SoftLight")
                {
                    ret = PDFBlendMode.SoftLight;
                }
                else
                         if (val == "/Difference")
                {
                    ret = PDFBlendMode.Difference;
                }
                else
                         if (val == "/Exclusion")
                {
                    ret = PDFBlendMode.Exclusion;
                }
                else
                         if (val == "/Hue")
                {
                    ret = PDFBlendMode.Hue;
                }
                else
                         if (val == "/Saturation")
                {
                    ret = PDFBlendMode.Saturation;
                }
                else
                         if (val == "/Color")
                {
                    ret = PDFBlendMode.Color;
                }
                else
                         if (val == "/Luminosity")
                {
                    ret = PDFBlendMode.Luminosity;
                }


                return ret;
            }

            set
            {
                // None clears the setting by assigning null rather than writing a "/None" name.
                if (value == PDFBlendMode.None)
                {
                    activeManager[PDFNames.BM] = null;
                    return;
                }
                // The enum name becomes a PDF name by prefixing a slash, so Multiply becomes
                // "/Multiply", exactly the string the getter matches; this relies on each enum
                // member name equalling its PDF name.
                activeManager[PDFNames.BM] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the stroke alpha.
        /// </summary>
        /// <value>The stroke alpha.</value>
        public double StrokeAlpha
        {
            get
            {
                // Passes 1 as the fallback, which in PDF terms means fully opaque.
                return activeManager.ProcessStub("/CA", 1d);
            }

            set
            {
                // Exactly -1 is a sentinel that clears the stroke alpha by assigning null; other
                // out-of-range values are clamped instead, so -0.5 stores 0, 1.5 stores 1, and
                // -1.0001 also stores 0.
                if (value == -1)
                {
                    activeManager[PDFNames.CA] = null;

                    return;
                }
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 1)
                {
                    value = 1;
                }

                activeManager[PDFNames.CA] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the fill alpha.
        /// </summary>
        /// <value>The fill alpha.</value>
        public double FillAlpha
        {
            get
            {
                return activeManager.ProcessStub("/ca", 1d);
            }

            set
            {
                // Same rules as StrokeAlpha but for the lower-case /ca fill entry: -1 clears it,
                // and other values are clamped to the range 0 to 1, so 2 stores 1.
                if (value == -1)
                {
                    activeManager[PDFNames.ca] = null;

                    return;
                }
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 1)
                {
                    value = 1;
                }

                activeManager[PDFNames.ca] = new PDFCosNumber(value);
            }
        }


    }
}
