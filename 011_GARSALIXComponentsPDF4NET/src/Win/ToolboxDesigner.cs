/*
 * A mutable set of font metrics filled by the text parser in ActivatorTable and the binary reader
 * in NodeFactory. The constructor sets defaults, so any value a parser never assigns keeps a
 * usable number. Properties are plain get/set wrappers over private fields, and FreePage exposes
 * the width dictionary itself for the parsers to fill. SelectActivity derives an integer flag set
 * from the fixed-pitch, encoding, italic-angle, name and weight values.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ToolboxDesigner
    {
        string fontName;
        string fullName;
        string familyName;
        string weight;
        double italicAngle;
        bool isFixedPitch;
        string notice;
        double[] fontBBox;
        double underlinePosition;
        double underlineThickness;
        string encodingScheme = FileAttribute.DisablePackage(73067);
        double capHeight;
        double xHeight;
        double ascender;
        double descender;
        double stdHW;
        double stdVW;
        /// <summary>
        /// Maps character codes to widths. Keys come straight from the input, so they can include
        /// -1 or codes outside firstChar..lastChar.
        /// </summary>
        Dictionary<int, double> widths;
        double spaceWidth;
        double maxWidth;
        /// <summary>
        /// Left at 0 by the constructor; both parsers assign them.
        /// </summary>
        int firstChar;
        int lastChar;

        /// <summary>
        /// NodeFactory never sets the full name, family name, weight, notice, encoding scheme,
        /// underline values, stdHW or maximum width. With the binary reader, those keep these
        /// defaults, and the maximum width stays 0.
        /// </summary>
        internal ToolboxDesigner()
        {
            fontName = "";
            fullName = "";
            familyName = "";
            weight = "";
            italicAngle = 0;
            isFixedPitch = false;
            notice = "";
            fontBBox = new double[] {-50, -200, 1000, 900};
            underlinePosition = -100;
            underlineThickness = 50;
            encodingScheme = FileAttribute.DisablePackage(73067);
            capHeight =700;
            xHeight = 480;
            ascender = 800;
            descender = -200;
            stdHW = 0;
            stdVW = 80;
            widths = new Dictionary<int, double>();
        }

        //properties

        internal string OpenPage
        {
            get
            {
                return this.fontName;
            }
            set
            {
                this.fontName = value;
            }
        }

        internal string GenerateActivity
        {
            get
            {
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }
        
        internal string ReplaceEmulator 
        {
            get
            {
                return this.familyName;
            }
            set
            {
                this.familyName = value;
            }
        }

        internal string TestDevice
        {
            get
            {
                return this.weight;
            }
            set
            {
                this.weight = value;
            }
        }

        internal double JoinPlugin
        {
            get
            {
                return this.italicAngle;
            }
            set
            {
                this.italicAngle = value;
            }
        }

        internal bool PrintContext
        {
            get
            {
                return this.isFixedPitch;
            }
            set
            {
                this.isFixedPitch = value;
            }
        }

        internal string EnableReference
        {
            get
            {
                return this.notice;
            }
            set
            {
                this.notice = value;
            }
        }

        internal double[] JoinDrive 
        {
            get
            {
                return this.fontBBox;
            }
            set
            {
                this.fontBBox = value;
            }
        }

        internal double InsertProcess 
        {
            get
            {
                return this.underlinePosition;
            }
            set
            {
                this.underlinePosition = value;
            }
        }

        internal double DisableComponent 
        {
            get
            {
                return this.underlineThickness;
            }
            set
            {
                this.underlineThickness = value;
            }
        }

        internal string HideFunction 
        {
            get
            {
                return this.encodingScheme;
            }
            set
            {
                this.encodingScheme = value;
            }
        }

        internal double DeleteBitmap
        {
            get
            {
                return this.capHeight;
            }
            set
            {
                this.capHeight = value;
            }
        }

        internal double CheckMenuItem
        {
            get
            {
                return this.xHeight;
            }
            set
            {
                this.xHeight = value;
            }
        }

        internal double BatchBuildNode
        {
            get
            {
                return this.ascender;
            }
            set
            {
                this.ascender = value;
            }
        }

        internal double RemoveToolbox
        {
            get
            {
                return this.descender;
            }
            set
            {
                this.descender = value;
            }
        }

        internal double ShowNetwork
        {
            get
            {
                return this.stdHW;
            }
            set
            {
                this.stdHW = value;
            }
        }

        internal double CleanResource
        {
            get
            {
                return this.stdVW;
            }
            set
            {
                this.stdVW = value;
            }
        }

        /// <summary>
        /// No setter: the same dictionary lives for the whole object and is filled directly through
        /// this reference.
        /// </summary>
        internal Dictionary<int, double> FreePage
        {
            get
            {
                return this.widths;
            }
        }
        
        /// <summary>
        /// Builds bit flags. Bit 0 is set for fixed pitch. Exactly one of bit 5 (32) or bit 2 (4)
        /// is set, depending on whether the encoding scheme equals one of two strings. Bit 6 (64)
        /// is set for a negative italic angle, bit 17 (131072) for a name match, and bit 18
        /// (262144) for a weight match. Example: fixed pitch, another encoding and angle -12 give 1
        /// | 4 | 64 = 69.
        /// </summary>
        internal int SelectActivity
        {
            get
            {
                int xFlags = 0;
                if (this.PrintContext)
                {
                    xFlags |= 1;
                }
                if (this.HideFunction == FileAttribute.DisablePackage(72973)
                    || this.HideFunction == FileAttribute.DisablePackage(73016))
                {
                    xFlags |= 32;
                }
                else
                {
                    xFlags |= 4;
                }
                if (this.JoinPlugin < 0)
                {
                    xFlags |= 64;
                }
                // Matches when the name contains one string anywhere or ends with another; a null
                // name would throw here.
                if (this.OpenPage.IndexOf(FileAttribute.DisablePackage(73049)) >= 0
                    || this.OpenPage.EndsWith(FileAttribute.DisablePackage(34143)))
                {
                    xFlags |= 131072;
                }
                if (this.TestDevice == FileAttribute.DisablePackage(73058))
                {
                    xFlags |= 262144;
                }
                return xFlags;
            }
        }

        internal double PublishEditor 
        {
            get
            {
                return this.spaceWidth;
            }
            set
            {
                this.spaceWidth = value;
            }
        }

        internal double ToggleBitmap 
        {
            get
            {
                return this.maxWidth;
            }
            set
            {
                this.maxWidth = value;
            }
        }

        internal int UnregisterPartition 
        {
            get
            {
                return this.firstChar;
            }
            set
            {
                this.firstChar = value;
            }
        }

        internal int OrderDrive 
        {
            get
            {
                return this.lastChar;
            }
            set
            {
                this.lastChar = value;
            }
        }
    }
}
