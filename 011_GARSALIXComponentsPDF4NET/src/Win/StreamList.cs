/*
 * Extracts two name strings from a font naming table. After a 6-byte header it reads a run of
 * 12-byte MenuType records, then seeks to each record's string in the storage area and decodes it.
 * The first string with name ID 6 goes to UncheckResource and the first with name ID 1 goes to
 * OrderDomain. Both start as the marker string from TreeNodeStack.SortEmulator(71972), which means
 * "not found yet". If no ID 6 string turns up, the ID 1 string is used instead, and finally a
 * second marker string is removed from UncheckResource.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StreamList : OtfTable
    {
        internal StreamList()
        {
            this.tag = 0x6e616d65;
            // Both names start as the same marker, and SortDevice compares against fresh calls to
            // tell whether a name is still unset.
            uriDisposed = TreeNodeStack.SortEmulator(71972);
            uriPosition = TreeNodeStack.SortEmulator(71972);
        }

        private String uriDisposed;
        private String uriPosition;

        private ushort namesInstance;
        private ushort keywordsAvailable;
        private ushort optionsEnabled;

        /// <summary>
        /// Records in file order, one per name entry; the array length equals the count read from
        /// the header.
        /// </summary>
        private MenuType[] parentWindow;

        internal String UncheckResource
        {
            get { return uriDisposed; }
            set { uriDisposed = value; }
        }

        internal String OrderDomain
        {
            get { return uriPosition; }
            set { uriPosition = value; }
        }

        internal ushort ExtractPciture
        {
            get { return namesInstance; }
            set { namesInstance = value; }
        }

        internal ushort DeleteAssembly
        {
            get { return keywordsAvailable; }
            set { keywordsAvailable = value; }
        }

        internal ushort ViewDevice
        {
            get { return optionsEnabled; }
            set { optionsEnabled = value; }
        }

        internal MenuType[] QuoteTreeNode
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        internal static StreamList SortDevice(Stream lastHandler,
            UInt32 managerMap)
        {
            // Table start. String positions are measured from here plus the storage offset held in
            // optionsEnabled.
            long pos = lastHandler.Position;

            StreamList cm = new StreamList();
            if (managerMap > 0)
            {
                cm.IsValid = (pos + managerMap <= lastHandler.Length);
            }

            // The header is read in order as namesInstance, then the record count, then the
            // storage offset.
            cm.namesInstance = LoadResource(lastHandler, out cm.isValid);
            cm.keywordsAvailable = LoadResource(lastHandler, out cm.isValid);
            cm.optionsEnabled = LoadResource(lastHandler, out cm.isValid);

            cm.parentWindow = new MenuType[cm.keywordsAvailable];
            // All records are read before any string, because each string read seeks away from the
            // record array.
            for (int i = 0; i < cm.keywordsAvailable; i++)
            {
                cm.parentWindow[i] = MenuType.SortDevice(lastHandler, 0);
            }

            for (int i = 0; i < cm.keywordsAvailable; i++)
            {
                // read name
                int platformID = cm.parentWindow[i].FreeActivator;
                ushort nameID = cm.parentWindow[i].NavigateSolution;
                int length = cm.parentWindow[i].BuildActivator;
                int anOffset = cm.parentWindow[i].OpenRegistry;

                // Example: a table at 1000, storage offset 126 and record offset 40 read the
                // string from 1166. The stream is left after the last string read, not at the
                // table end.
                long posStorage = lastHandler.Seek(pos + cm.optionsEnabled +
                    anOffset, SeekOrigin.Begin);

                byte[] nameData = new byte[length];
                int m = lastHandler.Read(nameData, 0, length);

                String str;

                // Platforms 0 and 3 with an even byte length are decoded as UTF-16 big-endian. Odd
                // lengths and all other platforms go through
                // ViewManager.FormatActivity.DeleteToolbar.
                if (platformID == 0 || platformID == 3)     // big endian
                {
                    if (length % 2 == 0)
                        str = Encoding.BigEndianUnicode.GetString(nameData, 0,
                            nameData.Length);
                    else
                        str = ViewManager.FormatActivity.DeleteToolbar(nameData, 0,
                            nameData.Length);
                }
                else
                {
                    str = ViewManager.FormatActivity.DeleteToolbar(nameData, 0,
                        nameData.Length);
                }

                // PostScript name ID
                if (nameID == 6)
                {
                    // Only the first name with ID 6 is kept; later duplicates are ignored, and the
                    // same holds for ID 1 below.
                    if (cm.uriDisposed == TreeNodeStack.SortEmulator(71972))
                        cm.uriDisposed = str;
                }
                else if (nameID == 1)
                {
                    if (cm.uriPosition == TreeNodeStack.SortEmulator(71972))
                        cm.uriPosition = str;
                }

                // Once both names are set, the remaining records are skipped.
                if (cm.uriDisposed != TreeNodeStack.SortEmulator(71972) 
                    && cm.uriPosition !=
                    TreeNodeStack.SortEmulator(71972))
                {
                    break; // break it here, just for perfomance's sake
                }
            }

            // if we still could not find proper font name fill in it with
            // second appellation
            if (cm.uriDisposed == TreeNodeStack.SortEmulator(71972))
            {
                // If neither name was found, the marker value stays in place.
                cm.uriDisposed = cm.uriPosition;
            }

            // Applied to the final value, including one copied from OrderDomain.
            cm.uriDisposed = cm.uriDisposed.Replace(TreeNodeStack.SortEmulator(17285),
                "");

            return cm;
        }
    }
}
