/*
 * Holds a stream, a single buffered byte and a count of its unread bits, so callers can read
 * arbitrary bit widths. AddPage loads the first byte and sets the count, AllocateMenu then
 * consumes bits across byte edges, and DisableVector resets the buffer. The properties report
 * remaining bits and end-of-data conditions from the same three fields.
 */
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Hidden from editor member lists, but still public to callers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FormSite {
        /// <summary>
        /// Protected so a subclass can swap the stream being read mid-sequence.
        /// </summary>
        protected Stream idInstance;

        private int colorInitialized;

        private int childCaption;

        internal FormSite() {
        }

        public FormSite(Stream wrapperSet) {
            idInstance = wrapperSet;
        }

        /// <summary>
        /// Bits still readable: remaining bytes times a constant, plus the buffered count.
        /// </summary>
        internal long GenerateLine {
            get {
                return (
                    idInstance.Length - idInstance.Position) *
						FileStream.ProcessOutline(1442585) +
						colorInitialized;
            }
        }

        /// <summary>
        /// When bits are buffered and childCaption differs from the constant, the result is that
        /// constant. Otherwise it is true only when the stream position has reached its length.
        /// </summary>
        public bool ReplaceFunction {
            get {
                return (
                    !(colorInitialized == 0 || 
                        childCaption == FileStream.ProcessOutline(1442589)) ? 
						FileStream.ProcessOutline(1442593) : 
						idInstance.Position == idInstance.Length ? 
							1 : 0) != 0;
            }
        }

        /// <summary>
        /// With no buffered bits the result is a constant. Otherwise it compares whether
        /// childCaption equals one constant against another.
        /// </summary>
        public bool ResolveControl {
            get {
                return (colorInitialized == 0 ? 
					FileStream.ProcessOutline(1442605) :
                    (childCaption == FileStream.ProcessOutline(1442597) ?
						1 : 0) == FileStream.ProcessOutline(1442601) ? 
							1 : 0) != 0;
            }
        }

        internal virtual void AllocateStub(Stream wrapperSet) {
            idInstance = wrapperSet;
        }

        /// <summary>
        /// Same bit extraction as the subclass but without stream switching. At end of stream
        /// ReadByte returns -1, which the byte cast turns into 255.
        /// </summary>
        public virtual int AllocateMenu(int wrapperSet) {
            int result;
            if ((wrapperSet > colorInitialized ? 1 : 0) == FileStream.ProcessOutline(1442609)) {
                colorInitialized -= wrapperSet;
                result = childCaption >> (colorInitialized & FileStream.ProcessOutline(1442613)) &
                    (FileStream.ProcessOutline(1442617) << (wrapperSet & FileStream.ProcessOutline(1442621))) - FileStream.ProcessOutline(1442625);
            }
            else {
                result = childCaption & (FileStream.ProcessOutline(1442629) << (colorInitialized & FileStream.ProcessOutline(1442633))) - FileStream.ProcessOutline(1442637);
                wrapperSet -= colorInitialized;
                colorInitialized = FileStream.ProcessOutline(1442641);
                // Whole bytes are shifted in one at a time while the remaining width exceeds this
                // bound.
                while (wrapperSet > FileStream.ProcessOutline(1442653)) {
                    result = (result << FileStream.ProcessOutline(1442645) | (byte)idInstance.ReadByte());
                    wrapperSet -= FileStream.ProcessOutline(1442649);
                }
                // Leftover bits come from the top of one more byte, which stays buffered with its
                // unused bit count.
                if (wrapperSet > FileStream.ProcessOutline(1442657)) {
                    childCaption = idInstance.ReadByte();
                    colorInitialized = FileStream.ProcessOutline(1442661) - wrapperSet;
                    result = (result << (wrapperSet & FileStream.ProcessOutline(1442665)) | childCaption >> (colorInitialized & FileStream.ProcessOutline(1442669)));
                }
            }
            return result;
        }
        
        /// <summary>
        /// Loads the first byte and picks the initial bit count from two constants, depending on
        /// whether the byte reaches a threshold.
        /// </summary>
        public void AddPage() {
            childCaption = idInstance.ReadByte();
            colorInitialized = childCaption >= FileStream.ProcessOutline(1442673) ? FileStream.ProcessOutline(1442681) : FileStream.ProcessOutline(1442677);
        }

        /// <summary>
        /// Resets the count and buffered byte so the next read starts fresh from the stream.
        /// </summary>
        public void DisableVector() {
            colorInitialized = FileStream.ProcessOutline(1442685);
            childCaption = FileStream.ProcessOutline(1442689);
        }
    }
}
