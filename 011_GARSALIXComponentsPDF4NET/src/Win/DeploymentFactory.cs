/*
 * Reads a table tagged Name to find two strings: the first record with name ID 6, stored in
 * variableCache and exposed as BatchBuildNetwork, and the first with name ID 1, stored in
 * timerHeader and exposed as BatchBuildConnection. ExtractToolbox reads the header and every
 * StoreToken record first. It then seeks to each record's string, decodes it and stops as soon as
 * both strings are found. If no ID 6 string turns up the ID 1 string is used instead, and every
 * occurrence of one fixed substring is then stripped from the result.
 */
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// DeploymentFactory table
    /// </summary>
    internal class DeploymentFactory : OtfTable
    {
        private string variableCache;
        private string timerHeader;
        private ushort colorLength;
        private ushort filterAvailable;
        private ushort lockLength;
        private StoreToken[] nodeInstance;

        /// <summary>
        /// DeploymentFactory constructor
        /// </summary>
        internal DeploymentFactory()
        {
            tag = OtfTableTag.Name;
            // Both strings start as the value of FileAttribute.DisablePackage(71169);
            // ExtractToolbox compares against that same value to tell whether a string has been
            // found yet.
            this.variableCache = FileAttribute.DisablePackage(71169);
            this.timerHeader = FileAttribute.DisablePackage(71169);
        }

        /// <summary>
        /// Postscript font name
        /// </summary>
        internal string BatchBuildNetwork
        {
            get { return variableCache; }
            set { variableCache = value; }
        }

        /// <summary>
        /// Full name
        /// </summary>
        internal string BatchBuildConnection
        {
            get { return timerHeader; }
            set { timerHeader = value; }
        }

        /// <summary>
        /// Format of this table
        /// </summary>
        internal ushort DisconnectReference
        {
            get { return colorLength; }
            set { colorLength = value; }
        }

        /// <summary>
        /// Number of name records
        /// </summary>
        internal ushort RebuildLine
        {
            get { return filterAvailable; }
            set { filterAvailable = value; }
        }

        /// <summary>
        /// Offset to the strings from the start of this table
        /// </summary>
        internal ushort DisposeComponent
        {
            get { return lockLength; }
            set { lockLength = value; }
        }

        /// <summary>
        /// Name information
        /// </summary>
        internal StoreToken[] RemoveActivity
        {
            get { return nodeInstance; }
            set { nodeInstance = value; }
        }

        /// <summary>
        /// Read DeploymentFactory table from stream
        /// </summary>
        internal static DeploymentFactory ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            // Table start; each string's position is this plus the string storage offset plus the
            // record's own offset.
            long offset = lastTimer.Position;
            DeploymentFactory thisInstance = new DeploymentFactory();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.colorLength = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.filterAvailable = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.lockLength = ExtractView(lastTimer, ref thisInstance.isValid);
            // All records are read before any string, because reading a string requires seeking
            // away from the record array.
            thisInstance.nodeInstance = new StoreToken[thisInstance.filterAvailable];

            for (int i = 0; i < thisInstance.filterAvailable; i++)
            {
                thisInstance.nodeInstance[i] = StoreToken.ExtractToolbox(lastTimer, 0);
            }

            //Read post script/full font name
            for (int i = 0; i < thisInstance.filterAvailable; i++)
            {
                int platformID = thisInstance.nodeInstance[i].BuildDirectory;
                ushort nameID = thisInstance.nodeInstance[i].ViewPlugin;
                int stringLength = thisInstance.nodeInstance[i].ClearPage;
                int position = thisInstance.nodeInstance[i].ChangeMemory;

                // Example: a table at 1000, a storage offset of 54 and a record offset of 10 give
                // an absolute position of 1064; the absolute seek makes the loop independent of
                // where the previous read ended.
                long ret = lastTimer.Seek( offset + thisInstance.lockLength + position, SeekOrigin.Begin);

                byte[] buffer = new byte[stringLength];
                int n = lastTimer.Read(buffer, 0, stringLength);
                string name;
                // Platforms 0 and 3 are decoded as big-endian UTF-16 when the byte count is even.
                // An odd count cannot hold whole UTF-16 units, so it falls back to
                // TreeNodeTable.ReduceAction.ListPciture, as every other platform does.
                if (platformID == 0 || platformID == 3)
                {
                    if (stringLength % 2 == 0)
                    {
                        name = Encoding.BigEndianUnicode.GetString(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        name = TreeNodeTable.ReduceAction.ListPciture(buffer, 0, buffer.Length);
                    }
                }
                else
                {
                    name = TreeNodeTable.ReduceAction.ListPciture(buffer, 0, buffer.Length);
                }

                // In the OpenType name table ID 1 is the font family name and ID 6 the PostScript
                // name. Only the first record for each ID is kept, because the assignment happens
                // only while the field still equals its initial value.
                if (nameID == 1)
                {
                    if (thisInstance.timerHeader == FileAttribute.DisablePackage(71169))
                    {
                        thisInstance.timerHeader = name;
                    }
                }
                if (nameID == 6)
                {
                    if (thisInstance.variableCache == FileAttribute.DisablePackage(71169))
                    {
                        thisInstance.variableCache = name;
                    }
                }
                //No longer needed,stop now
                if (thisInstance.timerHeader != FileAttribute.DisablePackage(71169) && 
                    thisInstance.variableCache != FileAttribute.DisablePackage(71169))
                {
                    // Once both strings are set, the remaining records are skipped along with
                    // their seeks and reads.
                    break;
                }
            }

            //use full name if the postscript name doesn't exist
            if (thisInstance.variableCache == FileAttribute.DisablePackage(71169))
            {
                // When neither ID appeared, this copies the initial value over unchanged.
                thisInstance.variableCache = thisInstance.timerHeader;
            }

            //remove invalid characters from the name
            thisInstance.variableCache = thisInstance.variableCache.Replace(FileAttribute.DisablePackage(17324), "");
            // The stream is left where the last string read ended, not at the end of the table.
            return thisInstance;
        }
    }
}
