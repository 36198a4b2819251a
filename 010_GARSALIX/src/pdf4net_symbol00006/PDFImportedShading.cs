/*
 * Holds the entries of a PDF shading dictionary and writes them out as an indirect object, with an
 * optional stream section. Each of the two write paths, pdf4net_symbol00003 and SaveObject, first
 * writes the dependent objects: a color space that is not a Device one, the single function and
 * the function list. It then calls the base class, passes the stream bytes through the security
 * manager and builds the dictionary text. Empty strings and -1 integers mark entries that are left
 * out. AssignObjectID, pdf4net_symbol00005 and AssignObjectToFirstPage run through the same
 * dependents so their numbering, counting and page assignment match what gets written.
 */
using System;
using GARSALIX.Components.PDF4NET.Functions;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET;

namespace pdf4net_symbol00006
{
	/// <summary>
	/// Entries apply by shading type. Only the TypeN fields whose N equals ShadingType reach the
	/// output. The shared fields are written for every type.
	/// </summary>
	internal class PDFImportedShading : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        /// <summary>
        /// Raw bytes of the shading stream. When null, no /Length entry and no stream/endstream
        /// section is written. An empty array still produces /Length 0 and an empty stream section.
        /// </summary>
        private byte[] streamData = null;
        /// <summary>
        /// Written verbatim after /Filter when not empty, so it must already be PDF syntax, for
        /// example a name or an array of names.
        /// </summary>
        private string filter = "";
        private string decodeParms = "";
        /// <summary>
        /// -1 means no /ShadingType entry and no type-specific block. Values 1 through 7 select the
        /// matching block in both write paths.
        /// </summary>
        private int shadingType = -1;
        /// <summary>
        /// When its name is /DeviceGray, /DeviceRGB or /DeviceCMYK it is written inline by name.
        /// Any other color space is written as its own object and referenced by number.
        /// </summary>
        private global::pdf4net_symbol000061.a colorSpace = null;
        /// <summary>
        /// Background, BBox and AntiAlias are written verbatim after their keys when not empty, for
        /// any shading type.
        /// </summary>
        private string background = "";
        private string boundingBox = "";
        private string antiAlias = "";
        /// <summary>
        /// Referenced as "/Function n 0 R" only inside the type 1 to 7 blocks. With any other
        /// ShadingType it is still written as a separate object, but the dictionary does not
        /// reference it.
        /// </summary>
        private PDFFunction function = null;
        /// <summary>
        /// Each entry is written as its own object and listed in a "/Function [...]" array. This
        /// happens whenever the list has at least one entry, regardless of ShadingType.
        /// </summary>
        private PDFFunctions functions = null;
        /// <summary>
        /// Per-type strings are copied verbatim after their keys. A Type2Coords of "[0 0 100 0]"
        /// yields the line "/Coords [0 0 100 0]".
        /// </summary>
        private string type1Domain = "";
        private string type1Matrix = "";
        private string type2Domain = "";
        private string type2Coords = "";
        private string type2Extend = "";
        private string type3Domain = "";
        private string type3Coords = "";
        private string type3Extend = "";
        /// <summary>
        /// Per-type integer entries use -1 for absent. Any other value, including 0, is written.
        /// </summary>
        private int type4BitsPerCoordinate = -1;
        private int type4BitsPerComponent = -1;
        private int type4BitsPerFlag = -1;
        private string type4Decode = "";
        /// <summary>
        /// Type 5 carries VerticesPerRow where types 4, 6 and 7 carry BitsPerFlag. The write paths
        /// emit /VerticesPerRow only in the type 5 block.
        /// </summary>
        private int type5BitsPerCoordinate = -1;
        private int type5BitsPerComponent = -1;
        private int type5VerticesPerRow = -1;
        private string type5Decode = "";
        private int type6BitsPerCoordinate = -1;
        private int type6BitsPerComponent = -1;
        private int type6BitsPerFlag = -1;
        private string type6Decode = "";
        private int type7BitsPerCoordinate = -1;
        private int type7BitsPerComponent = -1;
        private int type7BitsPerFlag = -1;
        private string type7Decode = "";

        /// <summary>
        /// The setter keeps the given array itself. Both write paths work from a new array returned
        /// by the security call, so the stored bytes are left as they were.
        /// </summary>
        public byte[] StreamData
        {
            get { return this.streamData; }
            set { this.streamData = value; }
        }

        public string Filter
        {
            get { return this.filter; }
            set { this.filter = value; }
        }

        public string DecodeParms
        {
            get { return this.decodeParms; }
            set { this.decodeParms = value; }
        }

        public int ShadingType
        {
            get { return this.shadingType; }
            set { this.shadingType = value; }
        }

        /// <summary>
        /// The name returned by this object's pdf4net_symbol00001() decides between inline and
        /// referenced output in every method below that filters on the three Device names.
        /// </summary>
        public global::pdf4net_symbol000061.a ColorSpace
        {
            get { return this.colorSpace; }
            set { this.colorSpace = value; }
        }

        public string Background
        {
            get { return this.background; }
            set { this.background = value; }
        }

        public string BBox
        {
            get { return this.boundingBox; }
            set { this.boundingBox = value; }
        }

        public string AntiAlias
        {
            get { return this.antiAlias; }
            set { this.antiAlias = value; }
        }

        public PDFFunction Function
        {
            get { return this.function; }
            set { this.function = value; }
        }

        /// <summary>
        /// Items are addressed by index and Count in every loop, so the list must not change while
        /// a save or numbering pass is running.
        /// </summary>
        public PDFFunctions Functions
        {
            get { return this.functions; }
            set { this.functions = value; }
        }

        public string Type1Domain
        {
            get { return this.type1Domain; }
            set { this.type1Domain = value; }
        }

        public string Type1Matrix
        {
            get { return this.type1Matrix; }
            set { this.type1Matrix = value; }
        }

        public string Type2Domain
        {
            get { return this.type2Domain; }
            set { this.type2Domain = value; }
        }

        /// <summary>
        /// Used only when ShadingType is 2. Type 3 reads its own Type3Coords instead.
        /// </summary>
        public string Type2Coords
        {
            get { return this.type2Coords; }
            set { this.type2Coords = value; }
        }

        public string Type2Extend
        {
            get { return this.type2Extend; }
            set { this.type2Extend = value; }
        }

        public string Type3Domain
        {
            get { return this.type3Domain; }
            set { this.type3Domain = value; }
        }

        public string Type3Coords
        {
            get { return this.type3Coords; }
            set { this.type3Coords = value; }
        }

        public string Type3Extend
        {
            get { return this.type3Extend; }
            set { this.type3Extend = value; }
        }

        public int Type4BitsPerCoordinate
        {
            get { return this.type4BitsPerCoordinate; }
            set { this.type4BitsPerCoordinate = value; }
        }

        public int Type4BitsPerComponent
        {
            get { return this.type4BitsPerComponent; }
            set { this.type4BitsPerComponent = value; }
        }

        public int Type4BitsPerFlag
        {
            get { return this.type4BitsPerFlag; }
            set { this.type4BitsPerFlag = value; }
        }

        public string Type4Decode
        {
            get { return this.type4Decode; }
            set { this.type4Decode = value; }
        }

        public int Type5BitsPerCoordinate
        {
            get { return this.type5BitsPerCoordinate; }
            set { this.type5BitsPerCoordinate = value; }
        }

        public int Type5BitsPerComponent
        {
            get { return this.type5BitsPerComponent; }
            set { this.type5BitsPerComponent = value; }
        }

        /// <summary>
        /// Written as /VerticesPerRow only in the type 5 block. -1 leaves it out.
        /// </summary>
        public int Type5VerticesPerRow
        {
            get { return this.type5VerticesPerRow; }
            set { this.type5VerticesPerRow = value; }
        }

        public string Type5Decode
        {
            get { return this.type5Decode; }
            set { this.type5Decode = value; }
        }

        public int Type6BitsPerCoordinate
        {
            get { return this.type6BitsPerCoordinate; }
            set { this.type6BitsPerCoordinate = value; }
        }

        public int Type6BitsPerComponent
        {
            get { return this.type6BitsPerComponent; }
            set { this.type6BitsPerComponent = value; }
        }

        public int Type6BitsPerFlag
        {
            get { return this.type6BitsPerFlag; }
            set { this.type6BitsPerFlag = value; }
        }

        public string Type6Decode
        {
            get { return this.type6Decode; }
            set { this.type6Decode = value; }
        }

        public int Type7BitsPerCoordinate
        {
            get { return this.type7BitsPerCoordinate; }
            set { this.type7BitsPerCoordinate = value; }
        }

        public int Type7BitsPerComponent
        {
            get { return this.type7BitsPerComponent; }
            set { this.type7BitsPerComponent = value; }
        }

        public int Type7BitsPerFlag
        {
            get { return this.type7BitsPerFlag; }
            set { this.type7BitsPerFlag = value; }
        }

        public string Type7Decode
        {
            get { return this.type7Decode; }
            set { this.type7Decode = value; }
        }

        /// <summary>
        /// Writes this shading and its dependents to the stream. objectCounter is passed by
        /// reference through each dependent's write and the base write, so the counter is shared
        /// across all of them.
        /// </summary>
        internal override void pdf4net_symbol00003(System.IO.Stream stream, ref int objectCounter)
        {
        	// Skips the write when this object was already written to this same stream instance. A
        	// different stream gets a full write again.
        	if(this.isObjectSaved && this.lastSaveObjectStream == stream)
                return;
            // Device color spaces are written inline in the dictionary below, so only other color
            // spaces get a separate object here.
            if (this.colorSpace != null && this.colorSpace.pdf4net_symbol00001() != "/DeviceGray" && this.colorSpace.pdf4net_symbol00001() != "/DeviceRGB" && this.colorSpace.pdf4net_symbol00001() != "/DeviceCMYK")
            {
                // The color space receives this object's document for its own write and is handed
                // null right after. It is therefore tied to the document only while writing.
                this.colorSpace.pdf4net_symbol00006(base.document);
                this.colorSpace.pdf4net_symbol00003(stream, ref objectCounter);
                ((PDFImportedObject)this.colorSpace).pdf4net_symbol00006((PDFDocument)null);
            }
            // Dependents are written before this object's own text, so their objects precede it in
            // the stream.
            if (this.function != null)
            {
                this.function.pdf4net_symbol00001(base.document);
                this.function.pdf4net_symbol00003(stream, ref objectCounter);
                this.function.pdf4net_symbol00001((PDFDocument)null);
            }
            if (this.functions != null)
            {
                // Each list entry goes through the same attach, write and detach sequence as the
                // single function.
                for (int index = 0; index < this.functions.Count; ++index)
                {
                    this.functions[index].pdf4net_symbol00001(base.document);
                    this.functions[index].pdf4net_symbol00003(stream, ref objectCounter);
                    this.functions[index].pdf4net_symbol00001((PDFDocument)null);
                }
            }
            // Runs after all dependents and before objectID is read for the header and the
            // security call.
            base.pdf4net_symbol00003(stream, ref objectCounter);
            byte[] numArray = this.streamData;
            // The returned array replaces the local copy. The /Length written below is taken from
            // this result, so it can differ from the length of StreamData. The 0 passed here is
            // the same generation number that appears in "n 0 obj".
            if (numArray != null)
                numArray = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(base.document.SecurityManager, (int)base.objectID, 0, numArray);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // With objectID 7 the header reads "7 0 obj" followed by "<<". The entries below
            // follow in a fixed order: ShadingType, ColorSpace, Filter, Length, Background, BBox,
            // AntiAlias, the function array, then the type block.
            stringBuilder.AppendFormat("{0} 0 obj\n<<\n", (object)base.objectID);
            if (this.shadingType != -1)
                stringBuilder.AppendFormat("/ShadingType {0}\n", (object)this.shadingType);
            if (this.colorSpace != null)
            {
                // With the name /DeviceRGB this writes "/ColorSpace /DeviceRGB". Otherwise the
                // number from PDFBaseObject.pdf4net_symbol00001(), for example 12, gives
                // "/ColorSpace 12 0 R".
                if (this.colorSpace.pdf4net_symbol00001() == "/DeviceGray" || this.colorSpace.pdf4net_symbol00001() == "/DeviceRGB" || this.colorSpace.pdf4net_symbol00001() == "/DeviceCMYK")
                    stringBuilder.AppendFormat("/ColorSpace {0}\n", (object)this.colorSpace.pdf4net_symbol00001());
                else
                    stringBuilder.AppendFormat("/ColorSpace {0} 0 R\n", (object)((PDFBaseObject)this.colorSpace).pdf4net_symbol00001());
            }
            if (this.filter != "")
                stringBuilder.AppendFormat("/Filter {0}\n", (object)this.filter);
            // The length is taken after the security call so it matches the bytes written between
            // stream and endstream.
            if (numArray != null)
                stringBuilder.AppendFormat("/Length {0}\n", (object)numArray.Length);
            if (this.background != "")
                stringBuilder.AppendFormat("/Background {0}\n", (object)this.background);
            if (this.boundingBox != "")
                stringBuilder.AppendFormat("/BBox {0}\n", (object)this.boundingBox);
            if (this.antiAlias != "")
                stringBuilder.AppendFormat("/AntiAlias {0}\n", (object)this.antiAlias);
            // With two functions numbered 5 and 6 this writes "/Function [5 0 R 6 0 R ]",
            // including a trailing space before the bracket.
            if (this.functions != null && this.functions.Count > 0)
            {
                stringBuilder.Append("/Function [");
                for (int index = 0; index < this.functions.Count; ++index)
                    stringBuilder.AppendFormat("{0} 0 R ", (object)((PDFBaseObject)this.functions[index]).pdf4net_symbol00001());
                stringBuilder.Append("]\n");
            }
            // Only one of the following seven blocks can match, because each compares ShadingType
            // with a different constant.
            if (this.shadingType == 1)
            {
                if (this.type1Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type1Domain);
                if (this.type1Matrix != "")
                    stringBuilder.AppendFormat("/Matrix {0}\n", (object)this.type1Matrix);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 2)
            {
                if (this.type2Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type2Domain);
                if (this.type2Coords != "")
                    stringBuilder.AppendFormat("/Coords {0}\n", (object)this.type2Coords);
                if (this.type2Extend != "")
                    stringBuilder.AppendFormat("/Extend {0}\n", (object)this.type2Extend);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 3)
            {
                if (this.type3Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type3Domain);
                if (this.type3Coords != "")
                    stringBuilder.AppendFormat("/Coords {0}\n", (object)this.type3Coords);
                if (this.type3Extend != "")
                    stringBuilder.AppendFormat("/Extend {0}\n", (object)this.type3Extend);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            // Types 4, 6 and 7 share the same four entries and differ only in which fields they
            // read.
            if (this.shadingType == 4)
            {
                if (this.type4BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type4BitsPerCoordinate);
                if (this.type4BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type4BitsPerComponent);
                if (this.type4BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type4BitsPerFlag);
                if (this.type4Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type4Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            // Type 5 reads VerticesPerRow in place of BitsPerFlag.
            if (this.shadingType == 5)
            {
                if (this.type5BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type5BitsPerCoordinate);
                if (this.type5BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type5BitsPerComponent);
                if (this.type5VerticesPerRow != -1)
                    stringBuilder.AppendFormat("/VerticesPerRow {0}\n", (object)this.type5VerticesPerRow);
                if (this.type5Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type5Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 6)
            {
                if (this.type6BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type6BitsPerCoordinate);
                if (this.type6BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type6BitsPerComponent);
                if (this.type6BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type6BitsPerFlag);
                if (this.type6Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type6Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 7)
            {
                if (this.type7BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type7BitsPerCoordinate);
                if (this.type7BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type7BitsPerComponent);
                if (this.type7BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type7BitsPerFlag);
                if (this.type7Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type7Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            // The dictionary is closed before any stream bytes, so the stream keyword follows ">>"
            // directly.
            stringBuilder.Append(">>\n");
            // The dictionary text goes through writeStringToStream, while the stream bytes are
            // written to the stream directly.
            this.writeStringToStream(stream, stringBuilder.ToString());
            // The "\n" before endstream comes after the data and is not included in /Length.
            if (numArray != null)
            {
                this.writeStringToStream(stream, "stream\n");
                stream.Write(numArray, 0, numArray.Length);
                this.writeStringToStream(stream, "\nendstream\n");
            }
            this.writeStringToStream(stream, "endobj\n");
        }

        /// <summary>
        /// Forwards to each dependent before the base call, using the same Device-name filter for
        /// the color space as the write path.
        /// </summary>
        internal override void pdf4net_symbol00004(System.IO.Stream stream)
        {
            if (this.colorSpace != null && this.colorSpace.pdf4net_symbol00001() != "/DeviceGray" && this.colorSpace.pdf4net_symbol00001() != "/DeviceRGB" && this.colorSpace.pdf4net_symbol00001() != "/DeviceCMYK")
                this.colorSpace.pdf4net_symbol00004(stream);
            if (this.function != null)
                this.function.pdf4net_symbol00004(stream);
            if (this.functions != null)
            {
                for (int index = 0; index < this.functions.Count; ++index)
                    this.functions[index].pdf4net_symbol00004(stream);
            }
            // The base class handles this object itself only after all dependents were handled.
            base.pdf4net_symbol00004(stream);
        }

        /// <summary>
        /// Returns how many dependent objects are still to be counted in this session. Each
        /// uncounted dependent adds 1 plus its own returned count, and this object itself is not
        /// included. With an uncounted color space returning 2, an uncounted function returning 0,
        /// and three list functions of which one was already counted, each returning 0, the result
        /// is 3 + 1 + 2 = 6.
        /// </summary>
        internal override int pdf4net_symbol00005(Guid sessionID)
        {
            int num = 0;
            // Device color spaces are never separate objects, so they are not counted. A color
            // space for which eph(sessionID) is true was already counted and is skipped.
            if (this.colorSpace != null && this.colorSpace.pdf4net_symbol00001() != "/DeviceGray" && (this.colorSpace.pdf4net_symbol00001() != "/DeviceRGB" && this.colorSpace.pdf4net_symbol00001() != "/DeviceCMYK") && !this.colorSpace.eph(sessionID))
            {
                ++num;
                num += this.colorSpace.pdf4net_symbol00005(sessionID);
            }
            // epc(sessionID) plays the same role for functions as eph does for the color space.
            if (this.function != null && !this.function.epc(sessionID))
            {
                ++num;
                num += ((PDFObject)this.function).pdf4net_symbol00001(sessionID);
            }
            if (this.functions != null)
            {
                for (int index = 0; index < this.functions.Count; ++index)
                {
                    // Already counted list entries add nothing, and their own dependents are not
                    // counted again.
                    if (!this.functions[index].epc(sessionID))
                    {
                        ++num;
                        num += ((PDFObject)this.functions[index]).pdf4net_symbol00001(sessionID);
                    }
                }
            }
            // Set after every check runs, whatever the total is, including 0.
            this.isObjectCounted = true;
            return num;
        }

        /// <summary>
        /// Passes the page id to this object first and then to every dependent.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            // Unlike numbering and saving, the color space receives the page id here whatever its
            // name is, Device ones included.
            if (this.colorSpace != null)
                this.colorSpace.AssignObjectToFirstPage(firstPageID);
            if (this.function != null)
                this.function.AssignObjectToFirstPage(firstPageID);
            // A null list ends the method after the color space and the single function were
            // handled.
            if (this.functions == null)
                return;
            for (int index = 0; index < this.functions.Count; ++index)
                this.functions[index].AssignObjectToFirstPage(firstPageID);
        }

        /// <summary>
        /// Numbers the dependents through the shared pdfObjectID before calling the base class for
        /// this object. The dependents' numbers are therefore drawn from the counter first.
        /// References written later depend on these numbers being set before any save.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            // Device color spaces get no number because they are written inline by name.
            if (this.colorSpace != null && this.colorSpace.pdf4net_symbol00001() != "/DeviceGray" && (this.colorSpace.pdf4net_symbol00001() != "/DeviceRGB" && this.colorSpace.pdf4net_symbol00001() != "/DeviceCMYK"))
                this.colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            if (this.function != null)
                this.function.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            if (this.functions != null)
            {
                for (int index = 0; index < this.functions.Count; ++index)
                    this.functions[index].AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            // Called last, after every dependent has drawn from pdfObjectID.
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Writes this shading for the given document. It mirrors pdf4net_symbol00003 but uses the
        /// document's save key, WriteObjectToStream, and a final report of the written size to the
        /// document.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, System.IO.Stream pdfStream)
        {
            // Returns at once when this object is already saved under the document's key, so each
            // object is written once per save.
            if (this.IsSaved(doc.pdf4net_symbol00001()))
                return;
            // Dependents are saved before this object, with the same Device-name filter as the
            // other path.
            if (this.colorSpace != null && this.colorSpace.pdf4net_symbol00001() != "/DeviceGray" && (this.colorSpace.pdf4net_symbol00001() != "/DeviceRGB" && this.colorSpace.pdf4net_symbol00001() != "/DeviceCMYK"))
                this.colorSpace.SaveObject(doc, pdfStream);
            if (this.function != null)
                this.function.SaveObject(doc, pdfStream);
            if (this.functions != null)
            {
                for (int index = 0; index < this.functions.Count; ++index)
                    this.functions[index].SaveObject(doc, pdfStream);
            }
            // The base call sits after the dependents and before objectID is read below.
            base.SaveObject(doc, pdfStream);
            // Uses doc.SecurityManager and this.objectID, so the result depends on the document
            // being saved rather than the one this object was imported with.
            byte[] data = this.streamData;
            if (data != null)
                data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)this.objectID, 0, data);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // From here through the type blocks, the dictionary text is built with the same keys,
            // conditions and order as in pdf4net_symbol00003.
            stringBuilder.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (this.shadingType != -1)
                stringBuilder.AppendFormat("/ShadingType {0}\n", (object)this.shadingType);
            if (this.colorSpace != null)
            {
                if (this.colorSpace.pdf4net_symbol00001() == "/DeviceGray" || this.colorSpace.pdf4net_symbol00001() == "/DeviceRGB" || this.colorSpace.pdf4net_symbol00001() == "/DeviceCMYK")
                    stringBuilder.AppendFormat("/ColorSpace {0}\n", (object)this.colorSpace.pdf4net_symbol00001());
                else
                    stringBuilder.AppendFormat("/ColorSpace {0} 0 R\n", (object)((PDFBaseObject)this.colorSpace).pdf4net_symbol00001());
            }
            if (this.filter != "")
                stringBuilder.AppendFormat("/Filter {0}\n", (object)this.filter);
            if (data != null)
                stringBuilder.AppendFormat("/Length {0}\n", (object)data.Length);
            if (this.background != "")
                stringBuilder.AppendFormat("/Background {0}\n", (object)this.background);
            if (this.boundingBox != "")
                stringBuilder.AppendFormat("/BBox {0}\n", (object)this.boundingBox);
            if (this.antiAlias != "")
                stringBuilder.AppendFormat("/AntiAlias {0}\n", (object)this.antiAlias);
            if (this.functions != null && this.functions.Count > 0)
            {
                stringBuilder.Append("/Function [");
                for (int index = 0; index < this.functions.Count; ++index)
                    stringBuilder.AppendFormat("{0} 0 R ", (object)((PDFBaseObject)this.functions[index]).pdf4net_symbol00001());
                stringBuilder.Append("]\n");
            }
            if (this.shadingType == 1)
            {
                if (this.type1Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type1Domain);
                if (this.type1Matrix != "")
                    stringBuilder.AppendFormat("/Matrix {0}\n", (object)this.type1Matrix);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 2)
            {
                if (this.type2Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type2Domain);
                if (this.type2Coords != "")
                    stringBuilder.AppendFormat("/Coords {0}\n", (object)this.type2Coords);
                if (this.type2Extend != "")
                    stringBuilder.AppendFormat("/Extend {0}\n", (object)this.type2Extend);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 3)
            {
                if (this.type3Domain != "")
                    stringBuilder.AppendFormat("/Domain {0}\n", (object)this.type3Domain);
                if (this.type3Coords != "")
                    stringBuilder.AppendFormat("/Coords {0}\n", (object)this.type3Coords);
                if (this.type3Extend != "")
                    stringBuilder.AppendFormat("/Extend {0}\n", (object)this.type3Extend);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 4)
            {
                if (this.type4BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type4BitsPerCoordinate);
                if (this.type4BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type4BitsPerComponent);
                if (this.type4BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type4BitsPerFlag);
                if (this.type4Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type4Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 5)
            {
                if (this.type5BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type5BitsPerCoordinate);
                if (this.type5BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type5BitsPerComponent);
                if (this.type5VerticesPerRow != -1)
                    stringBuilder.AppendFormat("/VerticesPerRow {0}\n", (object)this.type5VerticesPerRow);
                if (this.type5Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type5Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            if (this.shadingType == 6)
            {
                if (this.type6BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type6BitsPerCoordinate);
                if (this.type6BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type6BitsPerComponent);
                if (this.type6BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type6BitsPerFlag);
                if (this.type6Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type6Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            // Last type block. A ShadingType outside 1 to 7 produces none of these entries, though
            // the shared entries above are still present.
            if (this.shadingType == 7)
            {
                if (this.type7BitsPerCoordinate != -1)
                    stringBuilder.AppendFormat("/BitsPerCoordinate {0}\n", (object)this.type7BitsPerCoordinate);
                if (this.type7BitsPerComponent != -1)
                    stringBuilder.AppendFormat("/BitsPerComponent {0}\n", (object)this.type7BitsPerComponent);
                if (this.type7BitsPerFlag != -1)
                    stringBuilder.AppendFormat("/BitsPerFlag {0}\n", (object)this.type7BitsPerFlag);
                if (this.type7Decode != "")
                    stringBuilder.AppendFormat("/Decode {0}\n", (object)this.type7Decode);
                if (this.function != null)
                    stringBuilder.AppendFormat("/Function {0} 0 R\n", (object)((PDFBaseObject)this.function).pdf4net_symbol00001());
            }
            stringBuilder.Append(">>\n");
            // Taken after the dependents and the base call have written. The size measured from
            // here covers only this object's own dictionary, stream and endobj.
            long position = pdfStream.Position;
            // WriteObjectToStream takes the builder here and plain strings for the stream keywords
            // below.
            this.WriteObjectToStream(pdfStream, stringBuilder);
            // The stream section is written only when the security call returned an array,
            // matching the /Length condition above.
            if (data != null)
            {
                this.WriteObjectToStream(pdfStream, "stream\n");
                pdfStream.Write(data, 0, data.Length);
                this.WriteObjectToStream(pdfStream, "\nendstream\n");
            }
            this.WriteObjectToStream(pdfStream, "endobj\n");
            // Reports this object's number and the byte count it wrote. If the position was 1000
            // before the dictionary and 1250 after endobj, 250 is passed.
            doc.pdf4net_symbol00001(this.objectID, pdfStream.Position - position);
        }
    }
}
