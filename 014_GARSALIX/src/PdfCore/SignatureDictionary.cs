/*
 * Builds a signature dictionary for output and records where its signature values land in the
 * stream. The copying constructor clones each entry of the source, rewrites /Contents as a hex
 * literal and gives /ByteRange a blank bracketed placeholder. Write then emits the entries and
 * captures the stream positions of those two values for the getters.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfCore {
	internal class SignatureDictionary : GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary {
		/// <summary>
		/// These stream positions are captured by the most recent Write and stay zero before it
		/// runs. contentsEnd lies just past the /Contents value.
		/// </summary>
		private long contentsOffset;
		private long contentsEnd;
		private long byteRangeOffset;

		internal SignatureDictionary() {}

		internal SignatureDictionary(PDFDictionary source) {
			string[] names = source.Keys();
			foreach (string key in names) {
				this.SetObject(key, source[key].Copy(false));
			}
			// Only a string /Contents with raw bytes is rewritten; any other value keeps its
			// copied form.
			PDFString _PDFString1 = source["/Contents"] as PDFString;
			if (_PDFString1 != null && _PDFString1.GetRawBytes() != null) {
				string text;
				text = PdfUtilities.PdfStringUtilities.ToHexLiteral(_PDFString1.GetRawBytes());
				this.SetNameValue("/Contents", text);
			}
			this.SetNameValue("/ByteRange", "[                                ]");
		}

		internal long get_ContentsOffset() {
			return this.contentsOffset;
		}

		internal long get_ContentsEnd() {
			return this.contentsEnd;
		}

		internal long get_ByteRangeOffset() {
			return this.byteRangeOffset;
		}

		public override void Write(int level, PdfEncryption.StandardSecurityHandler securityHandler, System.IO.Stream stream, long position) {
			string[] keys = this.Keys();
			this.WriteString(stream, "<<\r\n");
			foreach (string key in keys) {
				PDFObject _PDFObject1 = this.GetObject(key);
				PDFCosObject _PDFCosObject1 = _PDFObject1 as PDFCosObject;
				if (_PDFCosObject1 != null) {
					// PDFCosObject entries are written as indirect references with generation 0,
					// and no positions are recorded for them.
					this.WriteString(stream, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} 0 R\n", key, _PDFCosObject1.SerialNumber()));
				} else {
					this.WriteString(stream, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} ", key));
					// Positions are read after the key and its trailing space are written, so each
					// one points at the first byte of the value.
					if (key == "/ByteRange") {
						this.byteRangeOffset = stream.Position;
					}
					if (key == "/Contents") {
						this.contentsOffset = stream.Position;
					}
					_PDFObject1.Write(level, securityHandler, stream, position);
					if (key == "/Contents") {
						this.contentsEnd = stream.Position;
					}
					this.WriteString(stream, "\n");
				}
			}
			this.WriteString(stream, ">>");
		}
	}
}
