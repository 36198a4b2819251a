/*
 * Parses a DSIG table: a 32-bit version, a signature count and a permissions value, followed by
 * one ControlTree per signature. Every ControlTree receives the table's start position.
 * VectorSerializer parses a single signature block made of two 16-bit values, a 32-bit length and
 * that many raw bytes.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PluginStack : OtfTable
    {
        #region constructors
        internal PluginStack()
            : base()
        {
            tag = OtfTableTag.Dsig;
        }
        #endregion

        #region properties
        uint addressCount;
        ushort urlToken;
        ushort uriID;
        ControlTree[] parentLog;

        internal uint OpenTemplate
        {
            get { return addressCount; }
            set { addressCount = value; }
        }
        internal ushort AddReference
        {
            get { return urlToken; }
            set { urlToken = value; }
        }
        internal ushort ProcessBitmap
        {
            get { return uriID; }
            set { uriID = value; }
        }
        internal ControlTree[] CloneToolbar
        {
            get { return parentLog; }
            set { parentLog = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// The length check runs before offset is saved, but both read the same Position because
        /// nothing is read in between. The count read second sizes the record array, so zero
        /// signatures give an empty array.
        /// </summary>
        internal static PluginStack ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            PluginStack loc = new PluginStack();
            if (valuesDisposed > 0)
                loc.IsValid = currentSession.Position + valuesDisposed <= currentSession.Length;
            long offset = currentSession.Position;
            loc.addressCount = OtfTable.JoinAction(currentSession, ref loc.isValid);                      //signatureBlockFormatVersion
            loc.urlToken = OtfTable.ListMethod(currentSession, ref loc.isValid);              //numSignatures
            loc.uriID = OtfTable.ListMethod(currentSession, ref loc.isValid);              //permissions
            loc.parentLog = new ControlTree[loc.urlToken];                                           //ControlTree records
            for (int i = 0; i < loc.urlToken; i++)
            {
                // Records are read back to back from where the previous one stopped. Each one gets
                // the table start, not its own position.
                loc.parentLog[i] = ControlTree.ClearBookmark(currentSession, 0, offset);
            }
            return loc;
        }
        #endregion
    }

    #region subclasses
    internal class VectorSerializer : OtfTable
    {
        #region constructors
        internal VectorSerializer()
            : base()
        { }
        #endregion

        #region properties
        ushort childAddress;
        ushort captionToken;
        uint reasonEnabled;
        byte[] firstWindow;

        internal ushort GenerateActivity
        {
            get { return childAddress; }
            set { childAddress = value; }
        }
        internal ushort TestXmlFile
        {
            get { return captionToken; }
            set { captionToken = value; }
        }
        internal uint OrderToolbox
        {
            get { return reasonEnabled; }
            set { reasonEnabled = value; }
        }
        internal byte[] LoadDockingPane
        {
            get { return firstWindow; }
            set { firstWindow = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// valuesDisposed is an int here, so a negative value skips the length check just as zero
        /// does.
        /// </summary>
        internal static VectorSerializer ClearBookmark(Stream currentSession, int valuesDisposed)
        {
            VectorSerializer loc = new VectorSerializer();
            if (valuesDisposed > 0)
                loc.IsValid = currentSession.Position + valuesDisposed <= currentSession.Length;
            loc.childAddress = OtfTable.ListMethod(currentSession, ref loc.isValid);	//reserved;
            loc.captionToken = OtfTable.ListMethod(currentSession, ref loc.isValid);
            loc.reasonEnabled = OtfTable.JoinAction(currentSession, ref loc.isValid);	//length
            long remaining = currentSession.Length - currentSession.Position;
            // Compares the declared length with the bytes left before allocating. For example, a
            // length of 4096 with 1000 bytes left marks the block invalid and reads into an empty
            // array, so a large length does not lead to a large allocation.
            if (loc.reasonEnabled > remaining)
            {
                loc.isValid = false;
                loc.firstWindow = new byte[0];
            }
            else
            {
                loc.firstWindow = new byte[loc.reasonEnabled];                            //pkcs7
            }
            OtfTable.AttachFunction(currentSession, loc.firstWindow, ref loc.isValid);
            return loc;
        }
        #endregion
    }
    #endregion
}
