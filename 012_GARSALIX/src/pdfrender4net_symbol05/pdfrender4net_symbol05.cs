/*
 * Base for boxes read through the afk source: the constructor requests an 8-byte header at the
 * given start and derives the box length, content start and end offsets from it. A nested
 * Hashtable, filled once by its static constructor, maps integer box types to names for the two
 * lookup methods.
 */
namespace pdfrender4net_symbol05
{
    using System;

    internal abstract class pdfrender4net_symbol05
    {
        /// <summary>
        /// afi is static, so the instance name lookup uses one key shared by every box.
        /// </summary>
        internal static int afi;
        internal static readonly string afh = Environment.NewLine;
        internal int afj, pdfrender4net_symbol02, pdfrender4net_symbol03, pdfrender4net_symbol04;
        internal global::pdfrender4net_symbol04.pdfrender4net_symbol011 afk;

        protected pdfrender4net_symbol05(global::pdfrender4net_symbol04.pdfrender4net_symbol011 inRenamed, int boxStart)
        {
            // The buffer holds 16 bytes, though only 8 are requested into it below.
            byte[] header = new byte[16];

            afk = inRenamed;

            pdfrender4net_symbol03 = boxStart;
            afk.pdfrender4net_symbol012(pdfrender4net_symbol03);
            afk.pdfrender4net_symbol032(header, 0, 8);
            // Content starts after the 8 header bytes; with boxStart 100 it begins at 108.
            pdfrender4net_symbol04 = boxStart + 8;

            afj = global::pdfrender4net_symbol051.au.cgp(header, 0);
            // afj counts from boxStart, so a length of 40 at 100 puts the end at 140, and a length
            // of 1 is rejected below.
            pdfrender4net_symbol02 = boxStart + afj;
            if (afj == 1)
            {
                throw new Exception();
            }
        }

        internal static string pdfrender4net_symbol01(int boxType)
        {
            return an.pdfrender4net_symbol00(boxType);
        }

        internal virtual string pdfrender4net_symbol00()
        {
            return an.pdfrender4net_symbol00(afi);
        }

        [Serializable]
        protected internal class an : System.Collections.Hashtable
        {
            private static readonly System.Collections.Hashtable boxNames;
            
            internal static string pdfrender4net_symbol00(int boxType)
            {
                // An unregistered type is not in the table, so the Hashtable indexer yields null
                // and the name is null.
                return (string)boxNames[boxType];
            }

            static an()
            {
                boxNames = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

                Register(0x62706363, "BitsPerComponentBox");
                Register(0x72657363, "CaptureResolutionBox");
                Register(0x63646566, "ChannelDefinitionBox");
                Register(0x636f6c72, "ColourSpecificationBox");
                Register(0x636d6170, "ComponentMappingBox");
                Register(0x6a703263, "ContiguousCodestreamBox");
                Register(0x72657364, "DefaultDisplayResolutionBox");
                Register(0x66747970, "FileTypeBox");
                Register(0x69686472, "ImageHeaderBox");
                Register(0x64703269, "IntellectualPropertyBox");
                Register(0x6a703268, "Jp2HeaderBox");
                Register(0x6a502020, "Jp2SignatureBox");
                Register(0x70636c72, "PaletteBox");
                Register(0x72657320, "ResolutionBox");
                Register(0x75726c20, "UrlBox");
                Register(0x75756964, "UuidBox");
                Register(0x75696e66, "UuidInfoBox");
                Register(0x75637374, "UuidListBox");
                Register(0x786d6c20, "XmlBox");
            }

            private static void Register(int boxType, string name)
            {
                // The indexer overwrites, so registering a type twice keeps the later name.
                boxNames[boxType] = name;
            }
        }
    }
}
