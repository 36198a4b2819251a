/*
 * Represents a pattern taken from an imported PDF, with optional links to a shading, an extended
 * graphics state and a resources object, and writes it as a /Type /Pattern indirect object.
 * Counting, object-number assignment, first-page assignment and both write paths each visit
 * shading, extGState and resources along with the pattern. The writes handle those children before
 * the pattern's own dictionary, which refers to them as "N 0 R". The value -1, an empty string or
 * null marks an entry that is left out. Without Data, a pattern whose type is 1 still gets an
 * empty stream with /Length 0. Any other type is written as a bare dictionary.
 */
namespace pdf4net_symbol00005 {
	using System;
	using System.Text;
	using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
internal class ImportedPattern : PDFImportedObject {
		private byte[] data = null;
		private String filter = "";
		private String label = "";
		/// <summary>
		/// The value -1 means unset for patternType, paintType and tilingType, and the key is then
		/// omitted.
		/// </summary>
		private int patternType = -1;
		private int paintType = -1;
		private int tilingType = -1;
		/// <summary>
		/// The box is inserted verbatim, so it must already be PDF array text such as "[0 0 10
		/// 10]". The same applies to matrix.
		/// </summary>
		private String boundingBox = "";
		/// <summary>
		/// The value -1f means unset. A step of exactly -1 therefore cannot be written, since it is
		/// treated as absent.
		/// </summary>
		private float xStep = -1f;
		private float yStep = -1f;
		private global::pdf4net_symbol00004.pdf4net_symbol000041 resources = null;
		private String matrix = "";
		private global::pdf4net_symbol00004.i extGState = null;
		private global::pdf4net_symbol00006.pdf4net_symbol000031 shading = null;

		public ImportedPattern() {}

		public byte[] Data {
			get { return data; }
			set { data = value; }
		}

		public String Filter {
			get { return filter; }
			set { filter = value; }
		}

		public String Label {
			get { return label; }
			set { label = value; }
		}

		public int PatternType {
			get { return patternType; }
			set { patternType = value; }
		}

		public int PaintType {
			get { return paintType; }
			set { paintType = value; }
		}

		public int TilingType {
			get { return tilingType; }
			set { tilingType = value; }
		}

		public String BBox {
			get { return boundingBox; }
			set { boundingBox = value; }
		}

		public float XStep {
			get { return xStep; }
			set { xStep = value; }
		}

		public float YStep {
			get { return yStep; }
			set { yStep = value; }
		}

		public global::pdf4net_symbol00004.pdf4net_symbol000041 Resources {
			get { return resources; }
			set { resources = value; }
		}

		public String Matrix {
			get { return matrix; }
			set { matrix = value; }
		}

		public global::pdf4net_symbol00004.i ExtGState {
			get { return extGState; }
			set { extGState = value; }
		}

		public global::pdf4net_symbol00006.pdf4net_symbol000031 Shading {
			get { return shading; }
			set { shading = value; }
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int offset) {
			if (isObjectSaved && object.ReferenceEquals(lastSaveObjectStream, stream)) {
				return;
			}

			// Each child is given this pattern's document, written, and then handed null again.
			// The children's objects therefore precede the pattern's own object in the stream.
			if (null != shading) {
				shading.pdf4net_symbol00006(document);
				shading.pdf4net_symbol00003(stream, ref offset);
				((PDFImportedObject)shading).pdf4net_symbol00006((PDFDocument)null);
			}

			if (null != extGState) {
				extGState.pdf4net_symbol00006(document);
				extGState.pdf4net_symbol00003(stream, ref offset);
				((PDFImportedObject)extGState).pdf4net_symbol00006((PDFDocument)null);
			}

			if (null != resources) {
				resources.pdf4net_symbol00006(document);
				// Resources are written through pdf4net_symbol00002, not pdf4net_symbol00003 as
				// the other two children are.
				resources.pdf4net_symbol00002(stream, ref offset);
				((PDFImportedObject)resources).pdf4net_symbol00006((PDFDocument)null);
			}

			// The base call comes after the children and before this object's own text.
			base.pdf4net_symbol00003(stream, ref offset);

			byte[] streamData = data;
			if (null != streamData) {
				streamData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, streamData);
			}
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0} 0 obj\n<<\n/Type /Pattern\n", objectID);
			if (patternType != -1) {
				builder.AppendFormat("/PatternType {0}\n", patternType);
			}

			if (paintType != -1) {
				builder.AppendFormat("/PaintType {0}\n", paintType);
			}

			if (tilingType != -1) {
				builder.AppendFormat("/TilingType {0}\n", tilingType);
			}

			if (boundingBox != "") {
				builder.AppendFormat("/BBox {0}\n", boundingBox);
			}

			if (xStep != -1f) {
				// Formatted with the invariant culture, so the decimal separator is always a period
				// in the output.
				builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/XStep {0}\n", xStep);
			}

			if (yStep != -1f) {
				builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/YStep {0}\n", yStep);
			}

			if (matrix != "") {
				builder.AppendFormat("/Matrix {0}\n", matrix);
			}

			// Each child's number comes from its pdf4net_symbol00001() and is written as an
			// indirect reference with generation 0.
			if (null != resources) {
				builder.AppendFormat("/Resources {0} 0 R\n", ((PDFBaseObject)resources).pdf4net_symbol00001());
			}

			if (null != shading) {
				builder.AppendFormat("/Shading {0} 0 R\n", ((PDFBaseObject)shading).pdf4net_symbol00001());
			}

			if (null != extGState) {
				builder.AppendFormat("/ExtGState {0} 0 R\n", ((PDFBaseObject)extGState).pdf4net_symbol00001());
			}

			if (filter != "") {
				builder.AppendFormat("/Filter {0}\n", filter);
			}

			// With a body, /Length is the transformed size. Without one, only PatternType 1 gets
			// /Length 0, and other types get no /Length and no stream section.
			if (null != streamData) {
				builder.AppendFormat("/Length {0}\n", streamData.Length);
			} else if (1 == patternType) {
				builder.Append("/Length 0\n");
			}

			builder.Append(">>\n");
			writeStringToStream(stream, builder.ToString());
			if (data != null) {
				this.writeStringToStream(stream, "stream\n");
				stream.Write(streamData, 0, streamData.Length);
				this.writeStringToStream(stream, "\nendstream\n");
			}
else if (1 == patternType) {
				this.writeStringToStream(stream, "stream\nendstream\n");
			}

			this.writeStringToStream(stream, "endobj\n");
		}

		/// <summary>
		/// Passes the call to each present child first, using pdf4net_symbol00002 for resources,
		/// and then to the base.
		/// </summary>
		internal override void pdf4net_symbol00004(Stream stream) {
			if (null != shading) {
				shading.pdf4net_symbol00004(stream);
			}
			if (null != extGState) {
				extGState.pdf4net_symbol00004(stream);
			}
			if (null != resources) {
				resources.pdf4net_symbol00002(stream);
			}
			base.pdf4net_symbol00004(stream);
		}

		/// <summary>
		/// Counts the child objects still to be handled in this session, which excludes the pattern
		/// itself. A child for which eph(sessionID) is true is skipped along with everything
		/// beneath it. For example, an unmarked shading reporting 2 of its own plus an already
		/// marked resources returns 1 + 2 = 3.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid sessionID) {
			int count = 0;

			if (null != shading) {
				if (!shading.eph(sessionID)) {
					count++;
					count += shading.pdf4net_symbol00005(sessionID);
				}
			}
			if (null != extGState) {
				if (!extGState.eph(sessionID)) {
					count++;
					count += extGState.pdf4net_symbol00005(sessionID);
				}
			}
			if (null != resources) {
				if (!resources.eph(sessionID)) {
					count++;
					count += resources.pdf4net_symbol00005(sessionID);
				}
			}

			// The pattern is flagged as counted even when it has no children and the count is 0.
			isObjectCounted = true;
			return count;
		}

		/// <summary>
		/// The base is assigned first. Each present child then gets the same firstPageID.
		/// </summary>
		protected internal override void AssignObjectToFirstPage(int firstPageID) {
			base.AssignObjectToFirstPage(firstPageID);

			if (null != shading) {
				shading.AssignObjectToFirstPage(firstPageID);
			}
			if (null != extGState) {
				extGState.AssignObjectToFirstPage(firstPageID);
			}
			if (null != resources) {
				resources.AssignObjectToFirstPage(firstPageID);
			}
		}

		/// <summary>
		/// pdfObjectID is passed by reference through shading, extGState and resources before the
		/// base. The children take their numbers from the running counter first and the pattern
		/// takes the next one.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode) {
			if (null != shading) {
				shading.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (null != extGState) {
				extGState.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (null != resources) {
				resources.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

			}
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Returns early if this object is already saved for this save pass. Otherwise the children
		/// are saved first, so their objects exist before the references to them.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream) {
			if (IsSaved(doc.pdf4net_symbol00001())) {
				return;
			}
			if (null != shading) {
				shading.SaveObject(doc, pdfStream);
			}
			if (null != extGState) {
				extGState.SaveObject(doc, pdfStream);
			}
			if (null != resources) {
				resources.SaveObject(doc, pdfStream);
			}

			base.SaveObject(doc, pdfStream);
			byte[] streamData = data;
			if (null != streamData) {
				streamData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)objectID, 0, data);
			}
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0} 0 obj\n<<\n/Type /Pattern\n", objectID);
			if (patternType != -1) {
				builder.AppendFormat("/PatternType {0}\n", patternType);
			}

			if (paintType != -1) {
				builder.AppendFormat("/PaintType {0}\n", paintType);
			}

			if (tilingType != -1) {
				builder.AppendFormat("/TilingType {0}\n", tilingType);
			}

			if (boundingBox != "") {
				builder.AppendFormat("/BBox {0}\n", boundingBox);
			}

			if (xStep != -1f) {
				builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/XStep {0}\n", xStep);
			}

			if (yStep != -1f) {
				builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/YStep {0}\n", yStep);
			}

			if (matrix != "") {
				builder.AppendFormat("/Matrix {0}\n", matrix);
			}

			if (null != resources) {
				builder.AppendFormat("/Resources {0} 0 R\n", ((PDFBaseObject)resources).pdf4net_symbol00001());
			}

			if (null != shading) {
				builder.AppendFormat("/Shading {0} 0 R\n", ((PDFBaseObject)shading).pdf4net_symbol00001());
			}
	
			if (null != extGState) {
				builder.AppendFormat("/ExtGState {0} 0 R\n", ((PDFBaseObject)extGState).pdf4net_symbol00001());
			}
	
			if (filter != "") {
				builder.AppendFormat("/Filter {0}\n", filter);
			}

			if (null != streamData) {
				builder.AppendFormat("/Length {0}\n", streamData.Length);
			} else if (1 == patternType) {
				builder.Append("/Length 0\n");
			}

			builder.Append(">>\n");

			// Only the pattern's own text lies between these positions. The children were written
			// before startPosition and are not included in the size reported for objectID.
			long startPosition = pdfStream.Position;

			WriteObjectToStream(pdfStream, builder);
			if (null != streamData) {
				WriteObjectToStream(pdfStream, "stream\n");
				pdfStream.Write(streamData, 0, streamData.Length);
				WriteObjectToStream(pdfStream, "\nendstream\n");

			}
else if (1 == patternType) {
				WriteObjectToStream(pdfStream, "stream\nendstream\n");
			}

			WriteObjectToStream(pdfStream, "endobj\n");
			long endPosition = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, (endPosition - startPosition));
		}
	}
}
