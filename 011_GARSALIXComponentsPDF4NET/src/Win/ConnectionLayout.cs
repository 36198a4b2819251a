/*
 * Parses a two-format table from a stream and uses it to map values one for one. SortDevice reads
 * a format word and an offset to a StreamInfo lookup, then either a signed delta (format 1) or a
 * count-prefixed ushort array (format 2); any other format clears the validity flag. EnableClient
 * maps a single value through the lookup, and PublishView applies it to each array element.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConnectionLayout : ControlManager
    {
        ushort lastUrl;
        ushort activeVariable;
        StreamInfo sessionSet;
        short logLength;
        ushort session;
        ushort[] keywordsCount;

        public ConnectionLayout()
        {
        }

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        internal ushort SelectAddin
        {
            get { return activeVariable; }
            set { activeVariable = value; }
        }

        internal StreamInfo CopyDisk
        {
            get { return sessionSet; }
            set { sessionSet = value; }
        }

        internal short ListOutline
        {
            get { return logLength; }
            set { logLength = value; }
        }

        internal ushort CheckBuilder
        {
            get { return session; }
            set { session = value; }
        }

        internal ushort[] DisconnectPath
        {
            get { return keywordsCount; }
            set { keywordsCount = value; }
        }
        #region Factory Methods

        internal static ConnectionLayout SortDevice(System.IO.Stream lastHandler)
        {
            // Base for the lookup offset read below.
            long streamPosition = lastHandler.Position;

            ConnectionLayout alternateTable = new ConnectionLayout();

            alternateTable.lastUrl = OtfTable.LoadResource(lastHandler, ref alternateTable.isValid);
            alternateTable.activeVariable = OtfTable.LoadResource(lastHandler, ref alternateTable.isValid);
            switch (alternateTable.lastUrl)
            {
                case 1:
                    {
                        alternateTable.logLength = OtfTable.SplitClient(lastHandler, ref alternateTable.isValid);
                        break;
                    }
                case 2:
                    {
                        alternateTable.session = OtfTable.LoadResource(lastHandler, ref alternateTable.isValid);
                        alternateTable.keywordsCount = new ushort[alternateTable.session];
                        OtfTable.PrintComponent(lastHandler, alternateTable.keywordsCount, ref alternateTable.isValid);
                        break;
                    }
                default:
                    {
                        // An unknown format reads nothing more, so the fields for both formats
                        // keep their defaults and EnableClient returns values unchanged.
                        alternateTable.isValid = false;
                        break;
                    }
            }
            // A zero offset leaves sessionSet null; EnableClient then returns every value as
            // given, whatever the format.
            if (alternateTable.activeVariable > 0)
            {
                // The seek comes after the format-specific fields are read, so the stream ends
                // inside the lookup rather than after the table body.
                long seekPos = lastHandler.Seek(streamPosition + alternateTable.activeVariable, System.IO.SeekOrigin.Begin);
                alternateTable.sessionSet = StreamInfo.SortDevice(lastHandler);
            }
            return alternateTable;
        }

        #endregion

        /// <summary>
        /// Format 1 applies the delta only to covered glyphs; format 2 changes
        /// only covered glyphs.
        /// </summary>
        internal override int EnableClient(int lastHandler)
        {
            // Starts as the input, so values the lookup does not find, and unknown formats, pass
            // through unchanged.
            int substitute = lastHandler;
            switch (lastUrl)
            {
                case 1:
                    {
                        if (sessionSet != null && sessionSet.EditLine(lastHandler) >= 0)
                        {
                            // The delta is signed: with a delta of -3, a found value of 40 becomes
                            // 37. The sum is an int here and is narrowed only by the caller.
                            substitute = lastHandler + logLength;
                        }
                        break;
                    }
                case 2:
                    {
                        if (sessionSet != null)
                        {
                            int i = sessionSet.EditLine(lastHandler);
                            // The bound check stops a lookup index past the array from throwing,
                            // and such values are left as they are. Example: index 2 with the
                            // array {7, 8, 9} returns 9.
                            if (i >= 0 && i < keywordsCount.Length)
                            {
                                substitute = keywordsCount[i];
                            }
                        }
                        break;
                    }
            }
            return substitute;
        }

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            // The array is rewritten in place and the same instance is returned, so a caller that
            // passes its own array sees it changed. Each result is cast back to ushort.
            for (int i = 0; i < lastHandler.Length; i++)
            {
                lastHandler[i] = (ushort)EnableClient(lastHandler[i]);
            }
            return lastHandler;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91687);
        }
    }
}
