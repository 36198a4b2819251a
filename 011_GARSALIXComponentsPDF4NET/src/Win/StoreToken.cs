/*
 * Reads one record of six ushort fields in stream order and keeps them for DeploymentFactory,
 * which reads all records first and then uses them to locate and decode strings.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// StoreToken.Detail
    /// </summary>
    internal class StoreToken : OtfTable
    {
        /// <summary>
        /// Platform ID; DeploymentFactory decodes strings for platforms 0 and 3 as big-endian
        /// UTF-16 and all others through ListPciture.
        /// </summary>
        private ushort rootHandler;
        /// <summary>
        /// This field and the next are read so the stream stays in step, but DeploymentFactory's
        /// string lookup does not look at them.
        /// </summary>
        private ushort generatorLength;
        private ushort lastMessage;
        /// <summary>
        /// DeploymentFactory keeps strings whose ID is 1 or 6 and ignores the rest.
        /// </summary>
        private ushort currentWrapper;
        /// <summary>
        /// Size of the byte buffer that DeploymentFactory allocates and fills for the string.
        /// </summary>
        private ushort uriHeader;
        /// <summary>
        /// Added to the table start and the table's string storage offset to find the string.
        /// </summary>
        private ushort pathID;

        /// <summary>
        /// StoreToken.Detail constructor
        /// </summary>
        internal StoreToken()
        {
        }

        /// <summary>
        /// Platform identifier.
        /// </summary>
        internal ushort BuildDirectory
        {
            get { return rootHandler; }
            set { rootHandler = value; }
        }

        /// <summary>
        /// Owner identifier.
        /// </summary>
        internal ushort DisableDirectory
        {
            get { return generatorLength; }
            set { generatorLength = value; }
        }

        /// <summary>
        /// Language identifier
        /// </summary>
        internal ushort RegisterProject
        {
            get { return lastMessage; }
            set { lastMessage = value; }
        }

        /// <summary>
        /// Name identifier.
        /// </summary>
        internal ushort ViewPlugin
        {
            get { return currentWrapper; }
            set { currentWrapper = value; }
        }

        /// <summary>
        /// String length (in bytes).
        /// </summary>
        internal ushort ClearPage
        {
            get { return uriHeader; }
            set { uriHeader = value; }
        }

        /// <summary>
        /// String offset 
        /// </summary>
        internal ushort ChangeMemory
        {
            get { return pathID; }
            set { pathID = value; }
        }

        /// <summary>
        /// Read StoreToken.Detail table from stream
        /// </summary>
        internal static StoreToken ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            long offset = lastTimer.Position;
            StoreToken thisInstance = new StoreToken();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            // The read order must match the record layout; reordering these lines would shift
            // every field.
            thisInstance.rootHandler = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.generatorLength = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.lastMessage = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.currentWrapper = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.uriHeader = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.pathID = ExtractView(lastTimer, ref thisInstance.isValid);
            return thisInstance;
        }
    }
}
