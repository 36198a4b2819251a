/*
 * Holds the values of a PDF font descriptor in paired getter and setter methods and writes them as
 * a /FontDescriptor dictionary. Numeric and string fields start at sentinel values, and each save
 * path leaves out every entry whose field still holds its sentinel. The font file, style and CID
 * set objects are children: every save, cross-reference and ID-assignment method passes the call
 * to each non-null child as well as to the base class. SaveObject serves a full save and records
 * the written length with the document. SaveObjectIncremental and SaveObjectIncrementalXref serve
 * incremental saves and skip work already done for the same stream.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.ObjectsDoc;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.IDRM;
using GARSALIX.Components.PDF4NET.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Common;
using pdf4net_symbol00001;
using pdf4net_symbol00002;
using pdf4net_symbol00003;
using pdf4net_symbol00005;
using pdf4net_symbol00006;

namespace pdf4net_symbol000041
{
	internal class PDFFontDescriptor : PDFImportedObject
	{

		/// <summary>
		/// The sentinels are -1 for flags and most floats and the empty string for strings. An
		/// entry whose field equals its sentinel is not written, so a value set to exactly -1 is
		/// dropped as well.
		/// </summary>
		private int flags = -1;
		private string fontName = "";
		private string subtype = "";
		private string fontBBox = "";
		private string charSet = "";
		private float italicAngle = -1;
		private float ascent = -1;
		/// <summary>
		/// Descent marks "unset" with -9999 instead of -1, so a descent of -1 is still written.
		/// </summary>
		private float descent = -9999;
		private float leading = -1;
		private float capHeight = -1;
		private float xHeight = -1;
		private float stemV = -1;
		private float stemH = -1;
		private float avgWidth = -1;
		private float maxWidth = -1;
		private float missingWidth = -1;
		/// <summary>
		/// These are child objects that the dictionary references by object number. When they are
		/// non-null, each save, cross-reference and ID call on this object is passed on to them.
		/// </summary>
		private pdf4net_symbol00003.pdf4net_symbol00001 fontFile = null;
		private pdf4net_symbol00001.pdf4net_symbol000011 style = null;
		private string lang = "";
		private string fontFamily = "";
		private string fontStretch = "";
		/// <summary>
		/// Unlike the -1 sentinels, FontWeight is written only when it is greater than zero, so 0
		/// and negative weights are omitted.
		/// </summary>
		private float fontWeight = 0;
		private pdf4net_symbol00001.pdf4net_symbol00005 cidSet = null;

		public PDFFontDescriptor()
		{
		}

		#region Properties
		/// <summary>
		/// Each property is a pair of same-named overloads: the parameterless one reads the field,
		/// and the one taking a value stores it without any checks.
		/// </summary>
		public int Flags()
		{
			return flags;
		}
		public void Flags(int value)
		{
			flags = value;
		}
		public string FontName()
		{
			return fontName;
		}
		public void FontName(string value)
		{
			fontName = value;
		}
		public string Subtype()
		{
			return subtype;
		}
		public void Subtype(string value)
		{
			subtype = value;
		}
		public string FontBBox()
		{
			return fontBBox;
		}
		public void FontBBox(string value)
		{
			fontBBox = value;
		}
		public string CharSet()
		{
			return charSet;
		}
		public void CharSet(string value)
		{
			charSet = value;
		}
		public float ItalicAngle()
		{
			return italicAngle;
		}
		public void ItalicAngle(float value)
		{
			italicAngle = value;
		}
		public float Ascent()
		{
			return ascent;
		}
		public void Ascent(float value)
		{
			ascent = value;
		}
		public float Descent()
		{
			return descent;
		}
		public void Descent(float value)
		{
			descent = value;
		}
		public float Leading()
		{
			return leading;
		}
		public void Leading(float value)
		{
			leading = value;
		}
		public float CapHeight()
		{
			return capHeight;
		}
		public void CapHeight(float value)
		{
			capHeight = value;
		}
		public float XHeight()
		{
			return xHeight;
		}
		public void XHeight(float value)
		{
			xHeight = value;
		}
		public float StemV()
		{
			return stemV;
		}
		public void StemV(float value)
		{
			stemV = value;
		}
		public float StemH()
		{
			return stemH;
		}
		public void StemH(float value)
		{
			stemH = value;
		}
		public float AvgWidth()
		{
			return avgWidth;
		}
		public void AvgWidth(float value)
		{
			avgWidth = value;
		}
		public float MaxWidth()
		{
			return maxWidth;
		}
		public void MaxWidth(float value)
		{
			maxWidth = value;
		}
		public float MissingWidth()
		{
			return missingWidth;
		}
		public void MissingWidth(float value)
		{
			missingWidth = value;
		}
		public pdf4net_symbol00003.pdf4net_symbol00001 FontFile()
		{
			return fontFile;
		}
		public void FontFile(pdf4net_symbol00003.pdf4net_symbol00001 value)
		{
			fontFile = value;
		}
		public pdf4net_symbol00001.pdf4net_symbol000011 Style()
		{
			return style;
		}
		public void Style(pdf4net_symbol00001.pdf4net_symbol000011 value)
		{
			style = value;
		}
		public string Lang()
		{
			return lang;
		}

		public void Lang(string value)
		{
			lang = value;
		}

		public string FontFamily()
		{
			return fontFamily;
		}

		public void FontFamily(string value)
		{
			fontFamily = value;
		}

		public string FontStretch()
		{
			return fontStretch;
		}

		public void FontStretch(string value)
		{
			fontStretch = value;
		}

		public float FontWeight()
		{
			return fontWeight;
		}
		public void FontWeight(float value)
		{
			fontWeight = value;
		}

		public  pdf4net_symbol00001.pdf4net_symbol00005 CIDSet()
		{
			return cidSet;
		}

		public  void CIDSet(pdf4net_symbol00001.pdf4net_symbol00005 value)
		{
			cidSet = value;
		}
		#endregion

		/// <summary>
		/// Writes the children, then this dictionary, to an incremental-save stream. It returns at
		/// once when this object was already saved and the last save went to this same stream.
		/// </summary>
		internal override void SaveObjectIncremental(Stream stream, ref int counter)
		{
			//Abort save if document saved and file has not changed.
			if (isObjectSaved && (lastSaveObjectStream == stream))
				return;
			//save child objects
			if (fontFile != null)
			{
				// The child gets this descriptor's document only for the duration of its own save
				// and is detached again afterwards.
				fontFile.Document = document;
				fontFile.SaveObjectIncremental(stream, ref counter);
				fontFile.Document = null;
			}
			if (style != null)
			{
				style.Document = document;
				style.SaveObjectIncremental(stream, ref counter);
				style.Document = null;
			}
			if (cidSet != null)
			{
				cidSet.Document = document;
				cidSet.SaveObjectIncremental(stream, ref counter);
				cidSet.Document = null;
			}

			base.SaveObjectIncremental(stream, ref counter);

			StringBuilder sb = new StringBuilder();
			// The dictionary is built as text: the object number, generation 0, then one line per
			// entry that is set.
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /FontDescriptor\n", objectID);
			if (fontName != "")
				sb.AppendFormat("/FontName {0}\n", fontName);
			if (flags != -1)
				sb.AppendFormat("/Flags {0}\n", flags);
			if (fontBBox != "")
				sb.AppendFormat("/FontBBox {0}\n", fontBBox);
			// Float values are written with exactly three decimals, so 12.5 becomes "12.500". The
			// format uses the invariant culture, so the decimal separator is always a point.
			if (italicAngle != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/ItalicAngle {0:0.000}\n", italicAngle);
			if (ascent != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Ascent {0:0.000}\n", ascent);
			if (descent != -9999)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Descent {0:0.000}\n", descent);
			if (leading != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Leading {0:0.000}\n", leading);
			if (capHeight != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/CapHeight {0:0.000}\n", capHeight);
			if (xHeight != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/XHeight {0:0.000}\n", xHeight);
			if (stemV != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/StemV {0:0.000}\n", stemV);
			if (stemH != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/StemH {0:0.000}\n", stemH);
			if (avgWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/AvgWidth {0:0.000}\n", avgWidth);
			if (maxWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/MaxWidth {0:0.000}\n", maxWidth);
			if (missingWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/MissingWidth {0:0.000}\n", missingWidth);

			// The key depends first on the font file's own subtype: a non-empty one gives
			// /FontFile3. Otherwise a descriptor subtype of "/Type1" gives /FontFile, and any
			// other subtype, including empty, gives /FontFile2.
			if (fontFile != null)
			{
				if (fontFile.Subtype() != "")
					sb.AppendFormat("/FontFile3 {0} 0 R\n", fontFile.objectID);
				else if (subtype == "/Type1")
					sb.AppendFormat("/FontFile {0} 0 R\n", fontFile.objectID);
				else
					sb.AppendFormat("/FontFile2 {0} 0 R\n", fontFile.objectID);
			}

			if (charSet != "")
			{
				// CharSet and FontFamily go through the security manager's string conversion,
				// keyed by this object's number and generation 0. Encoding.ASCII turns any
				// non-ASCII character into '?'. FontName, FontStretch and Lang are written
				// verbatim, so they must already be valid PDF syntax.
				string charset = PDFEncryption.ByteArrayToPdfString(this.document.SecurityManager,
					(int)this.objectID, 0, Encoding.ASCII.GetBytes(charSet));

				sb.AppendFormat("/CharSet {0}\n", charset);
			}
			if (fontFamily != "")
			{
				string family = PDFEncryption.ByteArrayToPdfString(this.document.SecurityManager,
						(int)this.objectID, 0, Encoding.ASCII.GetBytes(fontFamily));
				sb.AppendFormat("/FontFamily {0}\n", family);
			}
			if (fontStretch != "")
				sb.AppendFormat("/FontStretch {0}\n", fontStretch);
			// The 0.#### format drops trailing zeros and keeps up to four decimals: 400 is written
			// as 400 and 350.25 as 350.25.
			if (fontWeight > 0)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/FontWeight {0:0.####}\n", fontWeight);
			if (style != null)
				sb.AppendFormat("/Style {0} 0 R\n", style.objectID);
			if (lang != "")
				sb.AppendFormat("/Lang {0}\n", lang);
			if (cidSet != null)
				sb.AppendFormat("/CIDSet {0} 0 R\n", cidSet.objectID);

			sb.Append(">>\nendobj\n");
			writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// Mirrors SaveObjectIncremental for cross-reference data: the children first, then this
		/// object through the base class. It skips the work when this data was already written to
		/// this same stream.
		/// </summary>
		internal override void SaveObjectIncrementalXref(Stream stream)
		{
			//Abort save if document saved and file has not changed.
			if (isXrefSaved && (lastSaveXrefStream == stream))
				return;
			//save child objects
			if (fontFile != null)
			{
				fontFile.SaveObjectIncrementalXref(stream);
			}

			if (style != null)
			{
				style.SaveObjectIncrementalXref(stream);
			}
			if (cidSet != null)
			{
				cidSet.SaveObjectIncrementalXref(stream);
			}

			//save incremental xref cross reference information.
			base.SaveObjectIncrementalXref(stream);
		}

		/// <summary>
		/// Returns how many child objects got an ID in this session. Each unassigned child counts
		/// once plus whatever its own call returns, and this object itself is not counted. With an
		/// unassigned font file and CID set whose calls both return 0, the result is 2.
		/// </summary>
		internal override int AssignLINObjectID(Guid sessionID)
		{
			base.AssignLINObjectID(sessionID);
			int assignCount = 0;
			if (fontFile != null && !fontFile.IsAssignID(sessionID))
			{
				assignCount++;
				assignCount += fontFile.AssignLINObjectID(sessionID);
			}
			if (style != null && !style.IsAssignID(sessionID))
			{
				assignCount++;
				assignCount += style.AssignLINObjectID(sessionID);
			}
			if (cidSet != null && !cidSet.IsAssignID(sessionID))
			{
				assignCount++;
				assignCount += cidSet.AssignLINObjectID(sessionID);
			}
			isObjectCounted = true;
			return assignCount;
		}

		#region Internal Operations

		/// <summary>
		/// Assigns this object before its children, whereas AssignObjectID assigns the children
		/// first.
		/// </summary>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{

			//assign objectid to this object.
			base.AssignObjectToFirstPage(firstPageID);
			//assign objectId to attached streams
			if (fontFile != null)
				fontFile.AssignObjectToFirstPage(firstPageID);
			if (style != null)
				style.AssignObjectToFirstPage(firstPageID);
			if (cidSet != null)
				cidSet.AssignObjectToFirstPage(firstPageID);
		}

		/// <summary>
		/// The children receive the same pdfObjectID by reference before this object does, so they
		/// are assigned their IDs ahead of it.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{

			//assign objectid to attached streams
			if (fontFile != null)
				fontFile.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (style != null)
				style.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (cidSet != null)
				cidSet.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			//assign objectid to this object.
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// This is the full-save path. It is skipped when IsSaved reports this object already saved
		/// for the document's internalID. The dictionary text matches SaveObjectIncremental, but
		/// encryption uses doc.SecurityManager rather than the descriptor's own document.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if (IsSaved(doc.internalID))
				return;
			//save child objects
			if (fontFile != null)
			{
				fontFile.SaveObject(doc, pdfStream);
			}
			if (style != null)
			{
				style.SaveObject(doc, pdfStream);
			}
			if (cidSet != null)
			{
				cidSet.SaveObject(doc, pdfStream);
			}
			//save object
			base.SaveObject(doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /FontDescriptor\n", objectID);
			if (fontName != "")
				sb.AppendFormat("/FontName {0}\n", fontName);
			if (flags != -1)
				sb.AppendFormat("/Flags {0}\n", flags);
			if (fontBBox != "")
				sb.AppendFormat("/FontBBox {0}\n", fontBBox);
			if (italicAngle != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/ItalicAngle {0:0.000}\n", italicAngle);
			if (ascent != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Ascent {0:0.000}\n", ascent);
			if (descent != -9999)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Descent {0:0.000}\n", descent);
			if (leading != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/Leading {0:0.000}\n", leading);
			if (capHeight != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/CapHeight {0:0.000}\n", capHeight);
			if (xHeight != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/XHeight {0:0.000}\n", xHeight);
			if (stemV != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/StemV {0:0.000}\n", stemV);
			if (stemH != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/StemH {0:0.000}\n", stemH);
			if (avgWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/AvgWidth {0:0.000}\n", avgWidth);
			if (maxWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/MaxWidth {0:0.000}\n", maxWidth);
			if (missingWidth != -1)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/MissingWidth {0:0.000}\n", missingWidth);

			if (fontFile != null)
			{
				if (fontFile.Subtype() != "")
					sb.AppendFormat("/FontFile3 {0} 0 R\n", fontFile.objectID);
				else if (subtype == "/Type1")
					sb.AppendFormat("/FontFile {0} 0 R\n", fontFile.objectID);
				else
					sb.AppendFormat("/FontFile2 {0} 0 R\n", fontFile.objectID);
			}

			if (charSet != "")
			{
				string charset = PDFEncryption.ByteArrayToPdfString(doc.SecurityManager,
					(int)this.objectID, 0, Encoding.ASCII.GetBytes(charSet));

				sb.AppendFormat("/CharSet {0}\n", charset);
			}
			if (fontFamily != "")
			{
				string family = PDFEncryption.ByteArrayToPdfString(doc.SecurityManager,
						(int)this.objectID, 0, Encoding.ASCII.GetBytes(fontFamily));
				sb.AppendFormat("/FontFamily {0}\n", family);
			}
			if (fontStretch != "")
				sb.AppendFormat("/FontStretch {0}\n", fontStretch);
			if (fontWeight > 0)
				sb.AppendFormat(CultureInfo.InvariantCulture, "/FontWeight {0:0.####}\n", fontWeight);
			if (style != null)
				sb.AppendFormat("/Style {0} 0 R\n", style.objectID);
			if (lang != "")
				sb.AppendFormat("/Lang {0}\n", lang);
			if (cidSet != null)
				sb.AppendFormat("/CIDSet {0} 0 R\n", cidSet.objectID);
			sb.Append(">>\nendobj\n");
			//save current file position to document save object cross reference.
			long posStart = pdfStream.Position;
			//save object.
			WriteObjectToStream(pdfStream, sb);
			//save current file position to document save object cross reference.
			long posEnd = pdfStream.Position;
			// The recorded value is the byte length measured only around WriteObjectToStream, so
			// anything the base class wrote is excluded. A start at position 1000 and an end at
			// 1250 gives 250.
			doc.UpdateSaveObjectXref(objectID, posEnd - posStart);
		}

		#endregion
	}

}
