/*
 * Holds a font's name, key, size, font object and associated data, and derives a cap height from
 * the font object's dictionary. CapHeight prefers /CapHeight from the /FontDescriptor, falls back
 * to /Ascent, and for a /Type1 font without a descriptor looks up a value in a static table by
 * base font name.
 */
using System;
namespace pdfrender4net_symbol03
{
    internal class FontReference
    {
        private string fontName = null;
        private string fontKey = null;
        private double fontSize = 0.0;
        private pdfrender4net_symbol02.pdfrender4net_symbol021 font = null;
        private pdfrender4net_symbol021.pdfrender4net_symbol051 fontData;
        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }
        public string FontKey
        {
            get
            {
                return fontKey;
            }
            set
            {
                fontKey = value;
            }
        }
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }
        internal pdfrender4net_symbol02.pdfrender4net_symbol021 Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        internal pdfrender4net_symbol021.pdfrender4net_symbol051 FontData
        {
            get
            {
                return fontData;
            }
            set
            {
                fontData = value;
            }
        }
        /// <summary>
        /// Yields 0.0 when no font object is set, or when there is no descriptor and the subtype is
        /// not /Type1.
        /// </summary>
        public double CapHeight
        {
            get
            {
                double b = 0.0;
                if (font != null)
                {
                    string c = font.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "");
                    pdfrender4net_symbol041.ag d = font.pdfrender4net_symbol06().pdfrender4net_symbol01("/FontDescriptor", (pdfrender4net_symbol041.ag)null);
                    if (d != null)
                    {
                        b = d.pdfrender4net_symbol06("/CapHeight", 0.0);
                        // A missing or zero /CapHeight falls back to /Ascent, and if that is also
                        // absent the result stays 0.0.
                        if (b == 0.0)
                        {
                            b = d.pdfrender4net_symbol06("/Ascent", 0.0);
                        }
                    }
                    else if (c == "/Type1")
                    {
                        // e stays 0 when the name is empty or no entry matches, so rx[0] serves as
                        // the default.
                        int e = 0;
                        string f = font.pdfrender4net_symbol06().pdfrender4net_symbol01("/BaseFont", "");
                        if (f.Length > 0)
                        {
                            // Dropping the leading slash turns "/Helvetica" into "Helvetica". The
                            // search then looks for "Helvetica*", so an entry holding only
                            // "Helvetica-Bold*" does not match, and the first matching index wins.
                            f = f.Substring(1);
                            for (int g = 0; g < pdfrender4net_symbol00.pdfrender4net_symbol05.rs.Length; g++)
                            {
                                if (pdfrender4net_symbol00.pdfrender4net_symbol05.rs[g].IndexOf(f + "*") != -1)
                                {
                                    e = g;
                                    break;
                                }
                            }
                        }
                        b = pdfrender4net_symbol00.pdfrender4net_symbol05.rx[e];
                    }
                }
                return b;
            }
        }
    }
}
