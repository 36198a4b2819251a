/*
 * Two classes write PDF indirect objects: one writes a /Type /OCG dictionary, and MediaCriteria
 * writes a /Type /MediaCriteria dictionary. Each class first handles the child objects it refers
 * to, then itself, on two separate paths. The pdf4net_symbol00003 path writes to a stream while
 * advancing a shared offset. The SaveObject path writes through WriteObjectToStream and reports
 * the byte length of each object to the document. Object IDs, xref entries and first-page
 * assignment also go children-first. The remaining types only hold values and have no behaviour of
 * their own.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace pdf4net_symbol00009 {
    /// <summary>
    /// Writes an optional /Name and an indirect /Usage reference to the usage object, and carries
    /// that object through every write, numbering and saving step.
    /// </summary>
    internal class OptionalContentGroup : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject {
        /// <summary>
        /// An empty string leaves /Name out of the output entirely.
        /// </summary>
        string name = "";
        /// <summary>
        /// When set, this object is written as a separate indirect object and referenced as "/Usage
        /// N 0 R".
        /// </summary>
        global::pdf4net_symbol000021.pdf4net_symbol00010 usage = null;

        public OptionalContentGroup() {
        }
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
        public global::pdf4net_symbol000021.pdf4net_symbol00010 Usage {
            get {
                return usage;
            }
            set {
                usage = value;
            }
        }

        /// <summary>
        /// Returns early only if this object was already written to this same stream, so writing to
        /// a different stream writes it again. The usage object is written before this object's own
        /// text, so the offset passed by ref has already moved past it.
        /// </summary>
        internal override void pdf4net_symbol00003(Stream stream, ref int offset) {
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;
            if (usage != null) {
                // The child's pdf4net_symbol00006 field points at this object's document only
                // while the child is written, and is set back to null afterwards so the child
                // keeps no reference to it.
                usage.pdf4net_symbol00006  = document;
                usage.pdf4net_symbol00003(stream, ref  offset);
                usage.pdf4net_symbol00006 = null;
            }
            base.pdf4net_symbol00003(stream, ref offset);
            StringBuilder sBuffer = new StringBuilder();
            // The generation is always 0; for example, objectID 12 starts the text with "12 0
            // obj", then "<<" and "/Type /OCG" on their own lines.
            sBuffer.AppendFormat("{0} 0 obj\n<<\n/Type /OCG\n", objectID);
            if (name != "") {
                // The name goes through epj, then through fbl with the document's SecurityManager,
                // the objectID cast to int and generation 0, and the result follows /Name
                // unchanged.
                String encodedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(name));
                sBuffer.AppendFormat("/Name {0}\n", encodedName);
            }
            if (usage != null)
                sBuffer.AppendFormat("/Usage {0} 0 R\n", usage.pdf4net_symbol00001());
            sBuffer.Append(">>\nendobj\n");
            writeStringToStream(stream, sBuffer.ToString());
        }
        /// <summary>
        /// Child xref entries come before this object's own entry, in the same order the objects
        /// were written in pdf4net_symbol00003.
        /// </summary>
        internal override void pdf4net_symbol00004(Stream stream) {
            if (isXrefSaved && lastSaveXrefStream == stream)
                return;
            if (usage != null)
                usage.pdf4net_symbol00004(stream);
            base.pdf4net_symbol00004(stream);
        }
        protected internal override void AssignObjectToFirstPage(int firstPageID) {
            base.AssignObjectToFirstPage(firstPageID);
            if (usage != null)
                usage.AssignObjectToFirstPage(firstPageID);
        }
        /// <summary>
        /// The usage object draws from the shared pdfObjectID counter before this object does, so
        /// anything it takes is taken first.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode) {
            if (usage != null)
                usage.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }
        /// <summary>
        /// Builds the same text as pdf4net_symbol00003, but skips the object when IsSaved is true
        /// for the key from doc.pdf4net_symbol00001(), so any change to the output layout has to be
        /// made in both methods.
        /// </summary>
        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream) {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;
            if (usage != null) {
                usage.SaveObject(doc, pdfStream);
            }
            base.SaveObject(doc, pdfStream);            
            StringBuilder sBuffer = new StringBuilder();
            sBuffer.AppendFormat("{0} 0 obj\n<<\n/Type /OCG\n", objectID);
            if (name != "") {
                String encodedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(name));
                sBuffer.AppendFormat("/Name {0}\n", encodedName);
            }
            if (usage != null)
                sBuffer.AppendFormat("/Usage {0} 0 R\n", usage.pdf4net_symbol00001());
            sBuffer.Append(">>\nendobj\n");
            // Reading Position needs a stream that supports it; .NET streams without seek support
            // throw NotSupportedException here.
            long startPosition = pdfStream.Position;
            WriteObjectToStream(pdfStream, sBuffer);
            long endPosition = pdfStream.Position;
            // The length is reported with the object ID; for example, positions 1000 before and
            // 1085 after report 85 bytes.
            doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
        }
    }
}

namespace pdf4net_symbol00006 {
    /// <summary>
    /// Holds two strings that start empty and a reference to another imported object; it adds no
    /// overrides, so saving it relies on the base class alone.
    /// </summary>
    internal class TextPairObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject {
        string firstText = "";
        string secondText = "";
        /// <summary>
        /// Only stored here; nothing in this class writes, numbers or saves the linked object.
        /// </summary>
        GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject linkedObject = null;

        public TextPairObject() {
        }
        public string FirstText {
            get {
                return firstText;
            }
            set {
                firstText = value;
            }
        }
        public string SecondText {
            get {
                return secondText;
            }
            set {
                secondText = value;
            }
        }
        public GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject LinkedObject {
            get {
                return linkedObject;
            }
            set {
                linkedObject = value;
            }
        }      
    }
}

namespace pdf4net_symbol00010 {
    /// <summary>
    /// Writes a MediaCriteria dictionary whose bitDepth, screenSize and viewers values are separate
    /// indirect objects, written, numbered and saved before this one in that order.
    /// </summary>
    internal class MediaCriteria : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject {
        /// <summary>
        /// These four strings are written unencoded after /A, /C, /O and /S, so callers must supply
        /// text already in PDF syntax, such as "true"; an empty string leaves the key out.
        /// </summary>
        string audioDescription = "";
        string captions = "";
        string overdubs = "";
        string subtitles = "";
        /// <summary>
        /// -1 means the key is left out; any other value, including 0, is written after /R.
        /// </summary>
        int bandwidth = -1;
        global::pdf4net_symbol000041.pdf4net_symbol000011 bitDepth = null;
        global::pdf4net_symbol00003.pdf4net_symbol000031 screenSize = null;
        /// <summary>
        /// Each element is cast to pdf4net_symbol00006 of pdf4net_symbol00002, so any other element
        /// type throws InvalidCastException. Null leaves /V out, but an empty list still writes "/V
        /// []".
        /// </summary>
        ArrayList viewers = null;
        /// <summary>
        /// Written unencoded after /P; an empty string leaves the key out.
        /// </summary>
        string pdfVersion = "";
        /// <summary>
        /// Elements are cast to string; a null or empty list leaves /L out.
        /// </summary>
        ArrayList languages = null;

        public MediaCriteria() {
        }
        public string AudioDescription {
            get {
                return audioDescription;
            }
            set {
                audioDescription = value;
            }
        }    
        public string Captions {
            get {
                return captions;
            }
            set {
                captions = value;
            }
        }
        public string Overdubs {
            get {
                return overdubs;
            }
            set {
                overdubs = value;
            }
        }
        public string Subtitles {
            get {
                return subtitles;
            }
            set {
                subtitles = value;
            }
        }
        public int Bandwidth {
            get {
                return bandwidth;
            }
            set {
                bandwidth = value;
            }
        }
        public global::pdf4net_symbol000041.pdf4net_symbol000011 BitDepth {
            get {
                return bitDepth;
            }
            set {
                bitDepth = value;
            }
        }
        public global::pdf4net_symbol00003.pdf4net_symbol000031 ScreenSize {
            get {
                return screenSize;
            }
            set {
                screenSize = value;
            }
        }
        public ArrayList Viewers {
            get {
                return viewers;
            }
            set {
                viewers = value;
            }
        }
        public string PdfVersion {
            get {
                return pdfVersion;
            }
            set {
                pdfVersion = value;
            }
        }
        public ArrayList Languages {
            get {
                return languages;
            }
            set {
                languages = value;
            }
        }

        /// <summary>
        /// Returns early for a repeat write to the same stream. Otherwise it writes bitDepth,
        /// screenSize and every viewer before its own text, each with this document set only for
        /// the duration of its write.
        /// </summary>
        internal override void pdf4net_symbol00003(Stream stream, ref int offset) {
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;
            if (bitDepth != null) {
                bitDepth.pdf4net_symbol00006  = document;
                bitDepth.pdf4net_symbol00003(stream, ref  offset);
                bitDepth.pdf4net_symbol00006 = null;
            }
            if (screenSize != null) {
                screenSize.pdf4net_symbol00006  = document;
                screenSize.pdf4net_symbol00003(stream, ref  offset);
                screenSize.pdf4net_symbol00006 = null;
            }
            if (viewers != null) {
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    ob.pdf4net_symbol00006  = document;
                    ob.pdf4net_symbol00003(stream, ref  offset);
                    ob.pdf4net_symbol00006 = null;
                }
            }
            base.pdf4net_symbol00003(stream, ref offset);
            StringBuilder sBuffer = new StringBuilder();
            string encodedLanguage = "";
            sBuffer.AppendFormat("{0} 0 obj\n<<\n/Type /MediaCriteria\n", objectID);
            if (audioDescription != "")
                sBuffer.AppendFormat("/A {0}\n", audioDescription);
            if (captions != "")
                sBuffer.AppendFormat("/C {0}\n", captions);
            if (overdubs != "")
                sBuffer.AppendFormat("/O {0}\n", overdubs);
            if (subtitles != "")
                sBuffer.AppendFormat("/S {0}\n", subtitles);
            // For example, 256000 is written as "/R 256000".
            if (bandwidth != -1)
                sBuffer.AppendFormat("/R {0}\n", bandwidth);
            if (bitDepth != null)
                sBuffer.AppendFormat("/D {0} 0 R\n", bitDepth.pdf4net_symbol00001());
            if (screenSize != null)
                sBuffer.AppendFormat("/Z {0} 0 R\n", screenSize.pdf4net_symbol00001());
            if (viewers != null) {
                // Every reference is followed by a space, so viewers numbered 20 and 21 give "/V
                // [20 0 R 21 0 R ]".
                sBuffer.Append("/V [");
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    sBuffer.AppendFormat("{0} 0 R ", ob.pdf4net_symbol00001());
                }
                sBuffer.Append("]\n");
            }
            if (pdfVersion != "")
                sBuffer.AppendFormat("/P {0}\n", pdfVersion);
            // Each language goes through pdf4net_symbol00001 of pdf4net_symbol00004, then fbl with
            // the SecurityManager, objectID and generation 0. The results are separated by spaces,
            // with one after the last.
            if (languages != null && languages.Count > 0) {
                sBuffer.Append("/L [");
                for (int i = 0; i < languages.Count; i++) {
                    encodedLanguage = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string)languages[i]));
                    sBuffer.AppendFormat("{0} ",encodedLanguage);
                }
                sBuffer.Append("]\n");
            }
            sBuffer.Append(">>\nendobj\n");
            writeStringToStream(stream, sBuffer.ToString());
        }
        /// <summary>
        /// Writes child xref entries in the order bitDepth, screenSize, viewers, matching the order
        /// the objects were written, and then adds this object's entry through the base class.
        /// </summary>
        internal override void pdf4net_symbol00004(Stream stream) {
            if (bitDepth != null)
                bitDepth.pdf4net_symbol00004(stream);
            if (screenSize != null)
                screenSize.pdf4net_symbol00004(stream);
            if (viewers != null) {
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    ob.pdf4net_symbol00004(stream);
                }
            }
            base.pdf4net_symbol00004(stream);
        }
        /// <summary>
        /// Counts each child for which eph(sessionId) is false as 1 plus that child's own count.
        /// For example, bitDepth returning 0 and two viewers each returning 1 give
        /// (1+0)+(1+1)+(1+1) = 5. The base result is not part of the total.
        /// </summary>
        internal override int pdf4net_symbol00005(Guid sessionId) {
            base.pdf4net_symbol00005(sessionId);
            int i = 0;
            if (bitDepth != null && !bitDepth.eph(sessionId)) {
                i++;
                i += bitDepth.pdf4net_symbol00005(sessionId);
            }
            if (screenSize != null && !screenSize.eph(sessionId)) {
                i++;
                i += screenSize.pdf4net_symbol00005(sessionId);
            }
            if (viewers != null) {
                for (int j = 0; j < viewers.Count; j++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[j];
                    if (!ob.eph(sessionId)) {
                        i++;
                        i += ob.pdf4net_symbol00005(sessionId);
                    }
                }
            }
            // The flag is set after the children have been counted.
            isObjectCounted = true;
            return i;
        }
        /// <summary>
        /// Viewers are cast with as, so an element of another type becomes null and throws
        /// NullReferenceException on the call.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID) {
            base.AssignObjectToFirstPage(firstPageID);
            if (bitDepth != null)
                bitDepth.AssignObjectToFirstPage(firstPageID);
            if (screenSize != null)
                screenSize.AssignObjectToFirstPage(firstPageID);
            if (viewers != null) {
                for (int i = 0; i < viewers.Count; i++)
                    (viewers[i] as global::pdf4net_symbol00002.pdf4net_symbol00006).AssignObjectToFirstPage(firstPageID);
            }
        }
        /// <summary>
        /// Children draw from the shared counter in the order bitDepth, screenSize, viewers, and
        /// this object draws last.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode) {
            if (bitDepth != null)
                bitDepth.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            if (screenSize != null)
                screenSize.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            if (viewers != null) {
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    ob.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }
        /// <summary>
        /// Skips the object when IsSaved is true for doc.pdf4net_symbol00001(), then saves the
        /// children in the same order as pdf4net_symbol00003. It builds identical text, so both
        /// methods must change together.
        /// </summary>
        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream) {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;
            if (bitDepth != null) {
                bitDepth.SaveObject(doc, pdfStream);
            }
            if (screenSize != null) {
                screenSize.SaveObject(doc, pdfStream);
            }
            if (viewers != null) {
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    ob.SaveObject(doc, pdfStream);
                }
            }
            base.SaveObject(doc, pdfStream);            
            StringBuilder sBuffer = new StringBuilder();
            string encodedLanguage = "";
            sBuffer.AppendFormat("{0} 0 obj\n<<\n/Type /MediaCriteria\n", objectID);
            if (audioDescription != "")
                sBuffer.AppendFormat("/A {0}\n", audioDescription);
            if (captions != "")
                sBuffer.AppendFormat("/C {0}\n", captions);
            if (overdubs != "")
                sBuffer.AppendFormat("/O {0}\n", overdubs);
            if (subtitles != "")
                sBuffer.AppendFormat("/S {0}\n", subtitles);
            if (bandwidth != -1)
                sBuffer.AppendFormat("/R {0}\n", bandwidth);
            if (bitDepth != null)
                sBuffer.AppendFormat("/D {0} 0 R\n", bitDepth.pdf4net_symbol00001());
            if (screenSize != null)
                sBuffer.AppendFormat("/Z {0} 0 R\n", screenSize.pdf4net_symbol00001());
            if (viewers != null) {
                sBuffer.Append("/V [");
                for (int i = 0; i < viewers.Count; i++) {
                    global::pdf4net_symbol00002.pdf4net_symbol00006 ob = (global::pdf4net_symbol00002.pdf4net_symbol00006)viewers[i];
                    sBuffer.AppendFormat("{0} 0 R ", ob.pdf4net_symbol00001());
                }
                sBuffer.Append("]\n");
            }
            if (pdfVersion != "")
                sBuffer.AppendFormat("/P {0}\n", pdfVersion);
            if (languages != null && languages.Count > 0) {
                sBuffer.Append("/L [");
                for (int i = 0; i < languages.Count; i++) {
                    encodedLanguage = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string)languages[i]));
                    sBuffer.AppendFormat("{0} ", encodedLanguage);
                }
                sBuffer.Append("]\n");
            }
            sBuffer.Append(">>\nendobj\n");
            // The length comes from the stream positions; for example, positions 2048 before and
            // 2190 after report 142 bytes for objectID.
            long startPosition = pdfStream.Position;
            WriteObjectToStream(pdfStream, sBuffer);
            long endPosition = pdfStream.Position;
            doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
        }
    }
}

namespace pdf4net_symbol00004 {
    /// <summary>
    /// Plain holder of three int and four short fields, all starting at 0, with no behaviour of its
    /// own.
    /// </summary>
    internal class CompactRecord {
        internal int IntValue1 = 0;
        internal int IntValue2 = 0;
        internal short ShortValue1 = 0;
        internal short ShortValue2 = 0;
        internal short ShortValue3 = 0;
        internal short ShortValue4 = 0;
        internal int IntValue3 = 0;

        public CompactRecord() {
        }
    }
}

namespace pdf4net_symbol00007 {
    /// <summary>
    /// Plain holder of eleven int fields, seventeen short fields and two byte arrays, with no
    /// behaviour of its own.
    /// </summary>
    internal class ExtendedRecord {
        internal short ShortValue1 = 0;
        internal int IntValue1 = 0;
        internal int IntValue2 = 0;
        internal short ShortValue2 = 0;
        internal short ShortValue3 = 0;
        internal short ShortValue4 = 0;
        internal short ShortValue5 = 0;
        internal short ShortValue6 = 0;
        internal short ShortValue7 = 0;
        internal short ShortValue8 = 0;
        internal short ShortValue9 = 0;
        internal short ShortValue10 = 0;
        internal short ShortValue11 = 0;
        internal short ShortValue12 = 0;
        internal short ShortValue13 = 0;
        /// <summary>
        /// Both arrays stay null until assigned, so readers must check them before use.
        /// </summary>
        internal byte[] Bytes1 = null;
        internal byte[] Bytes2 = null;
        internal int IntValue3 = 0;
        internal int IntValue4 = 0;
        internal int IntValue5 = 0;
        internal short ShortValue14 = 0;
        internal short ShortValue15 = 0;
        internal short ShortValue16 = 0;
        internal short ShortValue17 = 0;
        internal int IntValue6 = 0;
        internal int IntValue7 = 0;
        internal int IntValue8 = 0;
        internal int IntValue9 = 0;
        internal int IntValue10 = 0;
        internal int IntValue11 = 0;

        public ExtendedRecord() {
        }
    }
}

namespace pdf4net_symbol00008 {
    /// <summary>
    /// Holds two ints, both starting at 0.
    /// </summary>
    internal class IntPair {
        internal int First = 0;
        internal int Second = 0;
        public IntPair() {
        }
    }
}
