using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the text font (Tf) to be used for drawing text.
    /// The fontSize is measured in points.
    /// </summary>
    public class PDFSetTextFontAndSizeOperator : PDFContentStreamOperator
    {
        // Font resource name
        private PDFCosName _fontID;
        // Font size
        private double _fontSize;

        // Whether the font must be registered in the resources when saving
        private bool _updateCosDictionary = false;
        // The corresponding font
        private PDFFont _font;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetTextFontAndSizeOperator()
            : base(PDFContentStreamOperatorType.SetTextFontAndSize)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="fontID">A name objects specifying the font resource name of the font</param>
        /// <param name="fontSize">The size of the font in a text space unit.</param>
        public PDFSetTextFontAndSizeOperator(PDFCosName fontID, double fontSize)
            : base(PDFContentStreamOperatorType.SetTextFontAndSize)
        {
            // The constructor does not reject a null fontID, unlike the FontID setter; with a null
            // name, Save writes nothing at all.
            _fontID = fontID;
            _fontSize = fontSize;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="fontID">A name objects specifying the font resource name of the font</param>
        /// <param name="fontSize">The size of the font in a text space unit.</param>
        /// <param name="font">The corresponding font</param>
        internal PDFSetTextFontAndSizeOperator(PDFCosName fontID, double fontSize, PDFFont font)
            : this(fontID, fontSize)
        {
            // Assigning the field directly leaves _updateCosDictionary false, so Save will not add
            // this font to the resources.
            _font = font;
        }


        /// <summary>
        /// Gets or sets a name objects specifying the font resource 
        /// name of the font.
        /// </summary>
        public PDFCosName FontID
        {
            get
            {
                return _fontID;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("FontID");
                _fontID = value;
            }
        }


        /// <summary>
        /// Gets or sets the size of the font in a text space 
        /// unit.
        /// </summary>
        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the font assigned to this operator.
        /// </summary>
        public PDFFont Font
        {
            get
            {
                return _font;
            }
            set
            {
                // Only a change of font marks the resources for update; setting the same instance
                // again leaves the flag as it was.
                _updateCosDictionary |= (value != _font);
                _font = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // Without a resource name there is nothing to write, so neither the operands nor the
            // operator are emitted.
            if (_fontID != null)
            {
                // Operands come before the operator keyword, which base.Save appends; for example
                // "/F1 12 Tf".
                PDFSyntax.SaveName(dest, _fontID.Value);
                dest.WriteByte((byte)' ');
                PDFSyntax.SaveReal(dest, new double[] { _fontSize });
                base.WriteOperator(dest);
                // Register the font in the resources of the content stream container.
                if (_updateCosDictionary && this.Font != null)
                {
                    // Without a context there is no container to register in, so the operator is
                    // written but the font is not added.
                    if (Context != null)
                    {
                        // The Resources and Font dictionaries are created on demand, so a
                        // container with neither still gets a valid entry.
                        PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                        if (resources == null)
                        {
                            resources = new PDFCosDictionary();
                            Context.ContentStreamContainer[PDFNames.Resources] = resources;
                        }
                        PDFCosDictionary fonts = resources[PDFNames.Font] as PDFCosDictionary;
                        if (fonts == null)
                        {
                            fonts = new PDFCosDictionary();
                            resources[PDFNames.Font] = fonts;
                        }
                        // An existing entry under the same name is replaced by this font's
                        // dictionary.
                        fonts[_fontID] = Font.CosDictionary;
                    }
                }
            }
        }
    }
}
