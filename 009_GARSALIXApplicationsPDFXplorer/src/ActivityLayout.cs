/*
 * Reads values of a requested bit width from a stream and can move on to a second stream partway
 * through. AllocateStub sets the first stream and queues any later one in wrapperSet. When a read
 * returns a given value, AllocateMenu switches to the queued stream and clears the queue. The
 * buffered byte and bit count are this class's own fields, so AllocateMenu keeps its own state
 * apart from FormSite's.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {

    internal class ActivityLayout : FormSite {
        /// <summary>
        /// Pending follow-on stream; idInstance is replaced by it once, and it is then set to null.
        /// </summary>
        private Stream wrapperSet;
        private int colorInitialized;
        private int childCaption;

        internal ActivityLayout() {
        }

        public ActivityLayout(Stream wrapperSet) : base(wrapperSet) { }

        /// <summary>
        /// The first call fills idInstance. Any later call, made while idInstance is set,
        /// overwrites the pending stream rather than adding to a queue.
        /// </summary>
        internal override void AllocateStub(Stream wrapperSet) {
            if (idInstance == null) {
                idInstance = wrapperSet;
                this.wrapperSet = null;
            }
            else {
                this.wrapperSet = wrapperSet;
            }
        }

        /// <summary>
        /// Returns the next wrapperSet bits. The first branch takes them from the buffered
        /// childCaption alone, shifting right by the count left and masking the low wrapperSet
        /// bits.
        /// </summary>
        public override int AllocateMenu(int wrapperSet) {
            int result;
            if ((wrapperSet > this.colorInitialized ? 1 : 0) == FileStream.ProcessOutline(1442501)) {
                this.colorInitialized -= wrapperSet;
                result = this.childCaption >> (this.colorInitialized & FileStream.ProcessOutline(1442505)) &
                    (FileStream.ProcessOutline(1442509) << (wrapperSet & FileStream.ProcessOutline(1442513))) - FileStream.ProcessOutline(1442517);
            }
            else {
                // Unread stream bytes scaled by a constant, plus the buffered count, as a total of
                // bits still available from idInstance.
                long remainingBits = (idInstance.Length - idInstance.Position) * FileStream.ProcessOutline(1442521) + this.colorInitialized;
                // If the request fits, or exceeds what remains with no pending stream, the outcome
                // depends on these constants; a nonzero value returns a fixed result without
                // reading.
                if ((byte)(wrapperSet <= remainingBits ? FileStream.ProcessOutline(1442525) : this.wrapperSet == null ? 1 : 0) != 0) {
                    result = FileStream.ProcessOutline(1442529);
                }
                else {
                    // Starts from the low bits still held in childCaption, then charges them
                    // against the request before reading whole bytes.
                    result = this.childCaption & (FileStream.ProcessOutline(1442533) << (this.colorInitialized & FileStream.ProcessOutline(1442537))) - FileStream.ProcessOutline(1442541);
                    wrapperSet -= this.colorInitialized;
                    this.colorInitialized = FileStream.ProcessOutline(1442545);
                    while (wrapperSet > FileStream.ProcessOutline(1442561)) {
                        int nextByte = idInstance.ReadByte();
                        // A read equal to this value is treated as the end of the current stream;
                        // the next byte comes from the pending stream instead.
                        if (nextByte == FileStream.ProcessOutline(1442549)) {
                            idInstance = this.wrapperSet;
                            this.wrapperSet = null;
                            nextByte = idInstance.ReadByte();
                        }
                        result = (result << FileStream.ProcessOutline(1442553) |
                            (byte)nextByte);
                        wrapperSet -= FileStream.ProcessOutline(1442557);
                    }
                    if (wrapperSet > FileStream.ProcessOutline(1442565)) {
                        this.childCaption = idInstance.ReadByte();
                        if (this.childCaption == FileStream.ProcessOutline(1442569)) {
                            idInstance = this.wrapperSet;
                            this.wrapperSet = null;
                            this.childCaption = idInstance.ReadByte();
                        }
                        // The new buffered count is the bits of the fresh byte left unused after
                        // taking the remaining wrapperSet bits from its top.
                        this.colorInitialized = FileStream.ProcessOutline(1442573) - wrapperSet;
                        result = (result << (wrapperSet & FileStream.ProcessOutline(1442577)) | this.childCaption >> (this.colorInitialized & FileStream.ProcessOutline(1442581)));
                    }
                }
            }
            return result;
        }
    }
}
