/*
 * Parses a fixed five-value record from the current stream position under the Cblc tag and exposes
 * each value through a read-only property. The order is two unsigned bytes, two signed bytes and
 * one more unsigned byte. The fields are private and only ClearBookmark assigns them; the
 * constructor sets just the tag.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssemblyToken : OtfTable
    {
        #region fields
        byte ambientIndex;
        byte hostPosition;
        sbyte containerAddress;
        sbyte closeContainer;
        byte managerPosition;
        #endregion

        #region constructors
        internal AssemblyToken()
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
        internal sbyte ProcessAssistant
        {
            get { return containerAddress; }
        }
        internal sbyte CleanDomain
        {
            get { return closeContainer; }
        }
        internal byte AddAspect
        {
            get { return managerPosition; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Reads from wherever the stream currently sits, so the caller must position it first. A
        /// nonzero valuesDisposed is treated as the record length, and IsValid records whether that
        /// many bytes remain. For example, position 100, length 5 and stream length 103 gives
        /// false. With zero, no length check is made here.
        /// </summary>
        internal static AssemblyToken ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            long offset = currentSession.Position;
            AssemblyToken loc = new AssemblyToken();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.ambientIndex = AddBookmark(currentSession, ref loc.isValid);                    //majorVersion
            loc.hostPosition = AddBookmark(currentSession, ref loc.isValid);                    //minorVersion
            // The cast reinterprets the unsigned byte as signed, so 0xFF becomes -1; the same
            // holds for the next field.
            loc.containerAddress = (sbyte)AddBookmark(currentSession, ref loc.isValid);   //ascent
            loc.closeContainer = (sbyte)AddBookmark(currentSession, ref loc.isValid);   //descent
            loc.managerPosition = AddBookmark(currentSession, ref loc.isValid);         //lineGap

            return loc;
        }
        #endregion
    }
}
