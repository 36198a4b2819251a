/*
 * Parses a fixed eight-value record from the current stream position: two unsigned bytes, two
 * signed bytes, one unsigned byte, two more signed bytes and a final unsigned byte. Each value is
 * exposed read-only, and the values are taken strictly in field order. GroupService reads one of
 * these inline, with a zero length, in the middle of its own record. The record therefore starts
 * exactly where GroupService's leading uint ends.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BookmarkType : OtfTable
    {
        #region fields
        byte ambientIndex;
        byte hostPosition;
        sbyte execType;
        sbyte observeContainer;
        byte clearRequest;
        sbyte closeContainer;
        sbyte exceptionProxy;
        byte contentInitialized;
        #endregion

        #region constructors
        internal BookmarkType()
            : base()
        {
            tag = OtfTableTag.Cblc;
        }
        #endregion

        #region properties
        internal byte ClearAssembly
        {
            get { return ambientIndex; }
        }
        internal byte BuildWindow
        {
            get { return hostPosition; }
        }
        internal sbyte RegisterBitmap
        {
            get { return execType; }
        }
        internal sbyte UnregisterAssistant
        {
            get { return observeContainer; }
        }
        internal byte ShowProcess
        {
            get { return clearRequest; }
        }
        internal sbyte DisableStore
        {
            get { return closeContainer; }
        }
        internal sbyte RemoveToolbox
        {
            get { return exceptionProxy; }
        }
        internal byte DisconnectPlugin
        {
            get { return contentInitialized; }
        }
        #endregion

        #region methods
        /// <summary>
        /// A nonzero valuesDisposed sets IsValid from whether that many bytes remain after the
        /// current position. For example, position 40, length 8 and stream length 47 gives false.
        /// With zero, no check is made here.
        /// </summary>
        internal static BookmarkType ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            long offset = currentSession.Position;
            BookmarkType loc = new BookmarkType();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.ambientIndex = AddBookmark(currentSession, ref loc.isValid);              //majorVersion
            loc.hostPosition = AddBookmark(currentSession, ref loc.isValid);              //minorVersion
            // Signed fields are read as bytes and reinterpreted by the cast, so 0x80 becomes -128.
            loc.execType = (sbyte)AddBookmark(currentSession, ref loc.isValid);      //ascent
            loc.observeContainer = (sbyte)AddBookmark(currentSession, ref loc.isValid); //descent
            loc.clearRequest = AddBookmark(currentSession, ref loc.isValid);            //lineGap
            loc.closeContainer = (sbyte)AddBookmark(currentSession, ref loc.isValid);   //caretSlopeRise
            loc.exceptionProxy = (sbyte)AddBookmark(currentSession, ref loc.isValid); //caretSlopeRun
            loc.contentInitialized = AddBookmark(currentSession, ref loc.isValid);      //caretOffset

            return loc;
        }
        #endregion
    }
}
