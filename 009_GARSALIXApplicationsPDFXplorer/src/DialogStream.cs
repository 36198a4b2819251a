/*
 * Encodes strings by splitting each character into two bytes with a shift and a mask. Two shared
 * instances that differ only in the flag stored in managerCache are built once by the static
 * constructor and returned by PublishReference and BatchBuildToolbar. The one-argument ResolvePane
 * sizes a buffer and passes it to the three-argument overload, which writes it, and OpenOutline
 * returns null for every input.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Summary description for DialogStream.
    /// </summary>
    internal class DialogStream : StoreToken
    {
        private static DialogStream firstInstance;

        private static DialogStream secondInstance;

        /// <summary>
        /// Method DialogStream.
        /// </summary>
        internal DialogStream(Boolean flag)
        {
            managerCache = flag;
        }

        /// <summary>
        /// Static method DialogStream.
        /// </summary>
        static DialogStream()
        {
            firstInstance = new DialogStream(QueueHelper.SearchFile(1889858) != 0);

            secondInstance = new DialogStream(QueueHelper.SearchFile(1889862) != 0);
        }

        /// <summary>
        /// The same QueueHelper value is returned whatever character is passed.
        /// </summary>
        internal override int ExitProject(char character) => QueueHelper.SearchFile(1889798);

        internal override Char[] CheckBookmark(int code)
        {
            // The code is cast to a char and stored at a single slot of the new array.
            Char[] chars = new Char[QueueHelper.SearchFile(1889802)];

            chars[QueueHelper.SearchFile(1889806)] = (Char)code;

            return chars;
        }

        internal override Byte[] ResolvePane(String text)
        {
            // A null text yields null rather than an empty array.
            Byte[] bytes = null;

            if (text != null)
            {
                bytes = new Byte[text.Length * QueueHelper.SearchFile(1889810)];

                // The buffer holds text.Length times a QueueHelper factor, so the overload throws
                // IndexOutOfRangeException if it writes beyond that size.
                ResolvePane(text, bytes, QueueHelper.SearchFile(1889814));
            }

            return bytes;
        }

        internal override int ResolvePane(String text, Byte[] buffer, int offset)
        {
            // With null text nothing is written, and this initial count is returned.
            int count = QueueHelper.SearchFile(1889818);

            if (text != null)
            {
                for (int i = QueueHelper.SearchFile(1889822); i < text.Length; i += QueueHelper.SearchFile(1889850)) {
                    int ch = text[i];

                    // The shifted, masked higher bits go at offset plus a multiple of i, and the
                    // next line puts the masked low bits at that position plus another QueueHelper
                    // step.
                    buffer[offset + QueueHelper.SearchFile(1889826) * i] = (Byte)(ch >> QueueHelper.SearchFile(1889830) & QueueHelper.SearchFile(1889834));

                    buffer[offset + QueueHelper.SearchFile(1889838) * i + QueueHelper.SearchFile(1889842)] = (Byte)(ch & QueueHelper.SearchFile(1889846));
                }

                // The count comes from the length, not from the bytes actually written.
                count = text.Length * QueueHelper.SearchFile(1889854);
            }

            return count;
        }

        internal override String OpenOutline(Byte[] bytes, int index, int count)
        {
            return null;
        }

        internal static DialogStream PublishReference
        {
            get
            {
                return firstInstance;
            }
        }

        internal static DialogStream BatchBuildToolbar
        {
            get
            {
                return secondInstance;
            }
        }
    }
}
