/*
 * Tracks one range as a start (previousLock) and a length (lastHandler), and lets callers shrink
 * it from either end or cut a span out of it. Both checks on a cut throw
 * ArgumentOutOfRangeException with a message read from LineManager. DeleteDomain splits the range
 * into the part before the cut and the part after it, then keeps one or both. Whether it keeps
 * both, and which one it keeps otherwise, depends on values read from the QueueHelper table.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    internal sealed class MenuContext : EmulatorAttribute
    {
        private long lastHandler;

        private long previousLock;

        public MenuContext(long keywordsID, long windowAvailable)
        {
            previousLock = keywordsID;
            lastHandler = windowAvailable;
        }

        public long IncreaseXmlFile => previousLock;

        public override long BuildFile => lastHandler;

        public void OpenNetwork(long keywordsID)
        {
            previousLock = keywordsID;
        }

        /// <summary>
        /// Shrinks the range from its end, keeping the start, and throws if more is asked than the
        /// range holds.
        /// </summary>
        public void ListActivity(long keywordsID)
        {
            if (keywordsID > lastHandler)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(536));
            }

            lastHandler -= keywordsID;
        }

        /// <summary>
        /// Takes length off the front: the start moves forward by the count and the length falls by
        /// the same amount.
        /// </summary>
        public void AttachView(long keywordsID)
        {
            if (keywordsID > lastHandler)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(536));
            }

            previousLock += keywordsID;
            lastHandler -= keywordsID;
        }

        /// <summary>
        /// Cuts windowAvailable units out at offset keywordsID. With start 100, length 50, offset
        /// 10 and count 5, the head is 100 with length 10 and the tail is 115 with length 50 - 5 -
        /// 10 = 35.
        /// </summary>
        public override void DeleteDomain(long keywordsID, long windowAvailable)
        {
            if (keywordsID > lastHandler)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(547));
            }

            if (keywordsID + windowAvailable > lastHandler)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(536));
            }

            long headLength = keywordsID;
            long headStart = previousLock;
            long tailLength = lastHandler - windowAvailable - headLength;
            long tailStart = previousLock + keywordsID + windowAvailable;
            // A nonzero result keeps both parts: this object becomes the head, and a new
            // MenuContext for the tail goes to the inherited keywordsID object.
            if ((headLength <= QueueHelper.SearchFile(456) ? QueueHelper.SearchFile(464) : (tailLength > QueueHelper.SearchFile(460) ? 1 : 0)) != 0)
            {
                previousLock = headStart;
                lastHandler = headLength;
                this.keywordsID.ToggleAssistant(this, new MenuContext(tailStart, tailLength));
            }
            else if (headLength > QueueHelper.SearchFile(468))
            {
                previousLock = headStart;
                lastHandler = headLength;
            }
            else
            {
                previousLock = tailStart;
                lastHandler = tailLength;
            }
        }
    }
}
