/*
 * Turns an entity string into an integer code: the text may first be cut at a delimiter, then it
 * is looked up in the keywordsID table, and failing that it is parsed as an integer after one of
 * three LineManager prefixes, with ExtractControl exposing that table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Summary description for BitmapQueue.
    /// </summary>
    public partial class BitmapQueue
    {

        public BitmapQueue()
        {
        }

        internal static Dictionary<String, Char> ExtractControl
        {
            get
            {
                return keywordsID;
            }
        }

        public static int SearchFile(String entity)
        {
            String original = entity;

            // The array size and both delimiter characters come from QueueHelper.SearchFile.
            Char[] delimiters = new Char[QueueHelper.SearchFile(1872870)];

            delimiters[QueueHelper.SearchFile(1872874)] = (Char)QueueHelper.SearchFile(1872878);
            delimiters[QueueHelper.SearchFile(1872882)] = (Char)QueueHelper.SearchFile(1872886);

            int index = original.IndexOfAny(delimiters);

            // This bool-to-int comparison decides whether entity is cut to begin at the delimiter,
            // while original keeps the uncut text for the search.
            if ((index == QueueHelper.SearchFile(1872890) ? 1 : 0) == QueueHelper.SearchFile(1872894))
            {
                entity = entity.Substring(index);
            }

            Char value = (char)QueueHelper.SearchFile(1872898);

            // On a miss, TryGetValue sets value to '\0', so the earlier assignment never reaches a
            // return, and a hit returns the character's code.
            if (BitmapQueue.keywordsID.TryGetValue(entity, out value))
            {
                return value;
            }

            // This is the result when no prefix branch runs; a branch whose TryParse fails leaves
            // result at 0 instead.
            int result = QueueHelper.SearchFile(1872902);
            
            if (entity.StartsWith(LineManager.ExtractControl(528287)))
            {
                Boolean parsed = Int32.TryParse(entity.Substring(QueueHelper.SearchFile(1872906)),

                    (NumberStyles)QueueHelper.SearchFile(1872910),

                    (IFormatProvider)CultureInfo.InvariantCulture,

                    out result);
            }
            else if (entity.StartsWith(LineManager.ExtractControl(26657)))
            {
                Boolean parsed = Int32.TryParse(entity.Substring(QueueHelper.SearchFile(1872914)),

                    (NumberStyles)QueueHelper.SearchFile(1872918),

                    (IFormatProvider)CultureInfo.InvariantCulture,

                    out result);
            }
            else if ((!entity.StartsWith(LineManager.ExtractControl(351658)) ? QueueHelper.SearchFile(1872930) : ((entity.Length < QueueHelper.SearchFile(1872922) ? 1 : 0) == QueueHelper.SearchFile(1872926) ? 1 : 0)) != 0)
            {
                Boolean parsed = Int32.TryParse(entity.Substring(QueueHelper.SearchFile(1872934)),

                    (NumberStyles)QueueHelper.SearchFile(1872938),

                    (IFormatProvider)CultureInfo.InvariantCulture,

                    out result);
            }

            return result;
        }
    }
}
