/*
 * Loads a second byte table from its own embedded resource, in the same way as LineManager, and
 * reads typed values from it by byte offset. SearchFile, RebuildToolbar, ToggleDialog and
 * ToggleAssistant read an int, long, float or double at the given offset. BitConverter uses the
 * machine's byte order for these, and a read past the end of the table throws. BuildFile reads a
 * length prefix and copies the raw bytes that follow into an array the caller supplies.
 * MenuContext uses SearchFile to read the limits that decide how DeleteDomain splits a range.
 */
using System;
using System.IO;
using System.Reflection;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class QueueHelper
    {
        internal static readonly byte[] keywordsID;

        internal readonly int windowAvailable;

        static QueueHelper()
        {
            if (keywordsID == null)
            {
                string manifestResourceName = "TzJTLkFwcGxpY2F0aW9ucy5QREZYcGxvcmVyJQ==";
                byte[] bytes = Convert.FromBase64String(manifestResourceName);
                manifestResourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName);
                keywordsID = StoreOptions.LoadOutline(97L, manifestResourceStream);
            }
        }

        internal static int SearchFile(int keywordsID)
        {
            // Reads four bytes starting at the offset, so offsets need not be multiples of four.
            return BitConverter.ToInt32(QueueHelper.keywordsID, keywordsID);
        }

        internal static long RebuildToolbar(int keywordsID)
        {
            return BitConverter.ToInt64(QueueHelper.keywordsID, keywordsID);
        }

        internal static float ToggleDialog(int keywordsID)
        {
            return BitConverter.ToSingle(QueueHelper.keywordsID, keywordsID);
        }

        internal static double ToggleAssistant(int keywordsID)
        {
            return BitConverter.ToDouble(QueueHelper.keywordsID, keywordsID);
        }

        /// <summary>
        /// Uses the same 1-, 2- or 4-byte length prefix as LineManager.ExtractControl, but copies
        /// raw bytes instead of building a string.
        /// </summary>
        internal static void BuildFile(Array keywordsID, int windowAvailable)
        {
            int length = 0;
            if ((QueueHelper.keywordsID[windowAvailable] & 0x80) == 0)
            {
                length = QueueHelper.keywordsID[windowAvailable];
                windowAvailable++;
            }
            else if ((QueueHelper.keywordsID[windowAvailable] & 0x40) == 0)
            {
                length = (QueueHelper.keywordsID[windowAvailable] & 0x7F) << 8;
                length |= QueueHelper.keywordsID[windowAvailable + 1];
                windowAvailable += 2;
            }
            else
            {
                length = (QueueHelper.keywordsID[windowAvailable] & 0x3F) << 24;
                length |= QueueHelper.keywordsID[windowAvailable + 1] << 16;
                length |= QueueHelper.keywordsID[windowAvailable + 2] << 8;
                length |= QueueHelper.keywordsID[windowAvailable + 3];
                windowAvailable += 4;
            }
            if (length >= 1)
            {
                // The copy goes to index 0 of the destination, which Buffer.BlockCopy requires to
                // be a primitive array at least length bytes long. A zero length copies nothing
                // and leaves the array as it was.
                Buffer.BlockCopy(QueueHelper.keywordsID, windowAvailable, keywordsID, 0, length);
            }
        }
    }
}
