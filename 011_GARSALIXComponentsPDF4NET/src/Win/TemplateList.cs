/*
 * Reads one index record of the Svg table: the first and last glyph ID of a range, then a document
 * offset and length, and loads the document bytes into CheckProject. The offset is relative to a
 * base the caller supplies, and the stream returns to just after the record so AssistantEventArgs
 * can read the next one.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// TemplateList
    /// </summary>
    internal class TemplateList : OtfTable
    {
        private ushort managerSet;
        private ushort userDataHandle;
        /// <summary>
        /// Raw document bytes, which AssistantEventArgs.SelectMethod may replace with their
        /// inflated form.
        /// </summary>
        private byte[] cancelToken;

        /// <summary>
        /// TemplateList constructor
        /// </summary>
        internal TemplateList()
        {
            tag = OtfTableTag.Svg;
        }

        /// <summary>
        /// The first glyph ID
        /// </summary>
        internal ushort AttachDomain
        {
            get { return managerSet; }
        }

        /// <summary>
        /// The last glyph ID
        /// </summary>
        internal ushort ExitMenu
        {
            get { return userDataHandle; }
        }

        /// <summary>
        /// The SVG docuemnt for this glyph
        /// </summary>
        internal byte[] CheckProject
        {
            get { return cancelToken; }
            set { cancelToken = value; }
        }

        /// <summary>
        /// Read TemplateList table from stream
        /// </summary>
        internal static TemplateList ExtractToolbox(Stream lastTimer, uint reasonCount, uint sessionList)
        {
            long offset = lastTimer.Position;
            TemplateList thisInstance = new TemplateList();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.managerSet = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.userDataHandle= ExtractView(lastTimer, ref thisInstance.isValid);
            uint position = CloseImage(lastTimer, ref thisInstance.isValid);
            uint length = CloseImage(lastTimer, ref thisInstance.isValid);

            // The sum is done in long, so a uint base plus a uint offset cannot wrap.
            long start = (long)sessionList + position;
            long available = lastTimer.Length - start;
            if (available < 0)
            {
                available = 0;
            }
            if (available > int.MaxValue)
            {
                available = int.MaxValue;
            }
            // Example: stream length 5000, base 1000 and offset 3500 give a start of 4500 with 500
            // bytes available, so a length of 800 marks the record invalid and only 500 bytes are
            // read. A start past the end clamps available to 0, which gives an empty array. The
            // int.MaxValue cap keeps the array size and the Read count within int.
            if (length > available)
            {
                thisInstance.isValid = false;
                length = (uint)available;
            }

            thisInstance.cancelToken = new byte[length];
            long preOffset = lastTimer.Position;
            long ret = lastTimer.Seek(start, SeekOrigin.Begin);
            int n = lastTimer.Read(thisInstance.cancelToken, 0, (int)length);
            lastTimer.Position = preOffset;
            return thisInstance;
        }
    }
}
