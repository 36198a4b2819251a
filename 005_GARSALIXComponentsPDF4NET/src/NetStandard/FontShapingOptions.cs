/*
 * Holds shaping switches for a font and turns them into the list of OpenType table tags that
 * PDFTrueTypeFont.Construct appends to the parser's required tables. colorGlyphs requests the
 * colour tables, kerning requests the kern table and is also read through HideActivator to decide
 * whether kerning is used when measuring text, and any of the eight gsubFeature flags requests
 * GSUB. All switches default to false.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class FontShapingOptions
    {
        private bool colorGlyphs;
        private bool kerning;
        private bool gsubFeature1;
        private bool gsubFeature2;
        private bool gsubFeature3;
        private bool gsubFeature4;
        private bool gsubFeature5;
        private bool gsubFeature6;
        private bool gsubFeature7;
        private bool gsubFeature8;

        public FontShapingOptions()
        {
        }

        public bool ConnectResource
        {
            get { return colorGlyphs; }
            set { colorGlyphs = value; }
        }

        public bool HideActivator
        {
            get { return kerning; }
            set { kerning = value; }
        }

        public bool ResolveContext
        {
            get { return gsubFeature1; }
            set { gsubFeature1 = value; }
        }

        public bool ChangeMemory
        {
            get { return gsubFeature2; }
            set { gsubFeature2 = value; }
        }

        public bool UnregisterDisk
        {
            get { return gsubFeature3; }
            set { gsubFeature3 = value; }
        }

        public bool CleanProject
        {
            get { return gsubFeature4; }
            set { gsubFeature4 = value; }
        }

        public bool FindTreeNode
        {
            get { return gsubFeature5; }
            set { gsubFeature5 = value; }
        }

        public bool IncreaseDirectory
        {
            get { return gsubFeature6; }
            set { gsubFeature6 = value; }
        }

        public bool InsertQueue
        {
            get { return gsubFeature7; }
            set { gsubFeature7 = value; }
        }

        internal bool SaveEditor
        {
            get { return gsubFeature8; }
            set { gsubFeature8 = value; }
        }

        /// <summary>
        /// A HashSet keeps each tag once, so the array never repeats a tag, but its order follows
        /// set enumeration rather than the order of the checks. Kerning alone gives one element;
        /// with every switch off the array is empty and Construct keeps the required list
        /// unchanged.
        /// </summary>
        internal int[] DisableLine()
        {
            var optableMgr = new HashSet<int>();

            if (colorGlyphs)
            {
                optableMgr.Add(OtfTableTag.Cpal);
                optableMgr.Add(OtfTableTag.Colr);
                optableMgr.Add(OtfTableTag.Cblc);
                optableMgr.Add(OtfTableTag.Cbdt);
                optableMgr.Add(OtfTableTag.Svg);
            }

            if (kerning)
            {
                optableMgr.Add(OtfTableTag.Kern);
            }

            if (gsubFeature1 || gsubFeature3 || gsubFeature2 || gsubFeature4 || gsubFeature5 || gsubFeature6 || gsubFeature7 || gsubFeature8)
            {
                optableMgr.Add(OtfTableTag.Gsub);
            }

            var optable = new int[optableMgr.Count];
            optableMgr.CopyTo(optable, 0);

            return optable;
        }
    }
}
