/*
 * Parses a table made of a count followed by that many records, each read by
 * ReferenceFactory.ClearBookmark with the table's start position. Records that come back null are
 * skipped, so LoadView can hold fewer entries than FreeToolbar states.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AspectResolver : OtfTable
    {
        internal AspectResolver()
            : base()
        {
        }

        ushort nextManager;
        List<ReferenceFactory> currentColor;
        internal ushort FreeToolbar
        {
            get { return nextManager; }
            set { nextManager = value; }
        }

        internal List<ReferenceFactory> LoadView
        {
            get { return currentColor; }
            set { currentColor = value; }
        }

        internal static AspectResolver ClearBookmark(Stream currentSession, int valuesDisposed, ContextOptions urlDisposed)
        {
            long position = currentSession.Position;

            AspectResolver table = new AspectResolver();

            // The bounds check runs only for a positive length; for zero or less, IsValid keeps
            // whatever the base class set.
            if (valuesDisposed > 0)
            {
                table.IsValid = position + valuesDisposed <= currentSession.Length;
            }

            table.nextManager = OtfTable.ListMethod(currentSession, ref table.isValid);

            table.currentColor = new List<ReferenceFactory>();

            for (int i = 0; i < table.nextManager; i++)
            {
                // No seek happens between records, so each one is read from wherever the previous
                // read left the stream.
                ReferenceFactory rule = ReferenceFactory.ClearBookmark(currentSession, 0, position, urlDisposed);

                if (rule != null)
                {
                    table.currentColor.Add(rule);
                }

            }
            return table;
        }
    }
}
