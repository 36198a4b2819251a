/*
 * Models an imported PDF font dictionary whose entries are held as preformatted strings, integer
 * sentinels or references to other imported objects, and writes it out in three cooperating
 * passes. byvalue walks the referenced objects for a given save id and returns how many of them
 * still need counting. WriteDependencies forwards to each referenced object's own write method.
 * @break writes every referenced object to the stream first and then emits this font's dictionary,
 * pointing to them by object number as "N 0 R". A descendant font is the same class, so each pass
 * recurses through it.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.PDFFile;
using FontEncoding;

namespace FontProgram
{
	internal class ImportedFont : PDFImportedObject 
	{
		/// <summary>
		/// A value of -1 in firstChar, lastChar or defaultWidth means the matching key is not
		/// written.
		/// </summary>
		private int firstChar;
		private int lastChar;
		/// <summary>
		/// The string fields hold raw PDF syntax and are written verbatim, for example "[500 600]"
		/// for /Widths; an empty string leaves the key out.
		/// </summary>
		private String widths;
		private String name;
		private	String subtype;
		private	String baseFont; 
		private	String encodingName;
		private	ImportedEncoding encodingObject;
		private	@default.@default fontDescriptor;
		private	PdfResources resources;
		private	byvalue.@const unicodeCMap;
		private @case.@default cidSystemInfo;
		private int defaultWidth;
		private String glyphWidths; 
		private String defaultVerticalMetrics;
		private String verticalMetrics ;
		private String cidToGidMapName;
		private byvalue.@const cidToGidMapObject;
		private String cmapName;
		private @case.@continue cmapObject;
		private ImportedFont descendantFont ;
		private String bbox; 
		private String matrix;
		private ArrayList charProcs;
		public ImportedFont() 
		{
			firstChar = -1;
			lastChar = -1;
			widths = "";
			name = "";
			subtype = "";
			baseFont = "";
			encodingName = "";
			encodingObject = null;
			fontDescriptor = null; 
			resources = null;
			unicodeCMap = null;
			cidSystemInfo = null;
			defaultWidth = -1;
			glyphWidths = "";
			defaultVerticalMetrics = "";
			verticalMetrics = "";
			cidToGidMapName = ""; 
			cidToGidMapObject = null;
			cmapName = "";
			cmapObject = null;
			descendantFont = null;
			bbox = ""; 
			matrix = "";
			charProcs = null; 
		}
		public int FirstChar 
		{
			get 
			{
				return firstChar;
			}
			set 
			{
				firstChar = value;
			}
		}
		public int LastChar 
		{
			get 
			{
				return lastChar;
			}
			set 
			{
				lastChar = value;
			}
		}
		public String Widths 
		{
			get 
			{
				return widths;
			}
			set 
			{
				widths = value;
			}
		}
		public String Name 
		{
			get 
			{
				return name;
			}
			set 
			{
				name = value;
			}
		}
		public String Subtype 
		{
			get 
			{
				return subtype;
			}
			set 
			{
				subtype = value;
			}
		}
		public String BaseFont 
		{
			get 
			{
				return baseFont;
			}
			set 
			{
				baseFont = value;
			}
		}
		public String EncodingName 
		{
			get 
			{
				return encodingName;
			}
			set 
			{
				encodingName = value;
			}
		}
		public ImportedEncoding EncodingObject 
		{
			get 
			{
				return encodingObject;
			}
			set 
			{
				encodingObject = value;
			}
		}
		public @default.@default FontDescriptor 
		{
			get 
			{
				return fontDescriptor;
			}
			set 
			{
				fontDescriptor = value;
			}
		}
		public PdfResources Resources 
		{
			get 
			{
				return resources;
			}
			set 
			{
				resources = value;
			}
		}
		public byvalue.@const UnicodeCMap 
		{
			get 
			{
				return unicodeCMap;
			}
			set 
			{
				unicodeCMap = value;
			}
		}
		public @case.@default CIDSystemInfo 
		{
			get 
			{
				return cidSystemInfo;
			}
			set 
			{
				cidSystemInfo = value;
			}
		}
		public int DefaultWidth 
		{
			get 
			{
				return defaultWidth;
			}
			set 
			{
				defaultWidth = value;
			}
		}
		public String GlyphWidths 
		{
			get 
			{
				return glyphWidths;
			}
			set 
			{
				glyphWidths = value;
			}
		}
		public String DefaultVerticalMetrics 
		{
			get 
			{
				return defaultVerticalMetrics;
			}
			set 
			{
				defaultVerticalMetrics = value;
			}
		}
		public String VerticalMetrics 
		{
			get 
			{
				return verticalMetrics;
			}
			set 
			{
				verticalMetrics = value;
			}
		}
		public String CIDToGIDMapName 
		{
			get 
			{
				return cidToGidMapName;
			}
			set 
			{
				cidToGidMapName = value;
			}
		}
		public byvalue.@const CIDToGIDMapObject 
		{
			get 
			{
				return cidToGidMapObject;
			}
			set 
			{
				cidToGidMapObject = value;
			}
		}
		public String CMapName 
		{
			get 
			{
				return cmapName;
			}
			set 
			{
				cmapName = value;
			}
		}
		public @case.@continue CMapObject 
		{
			get 
			{
				return cmapObject;
			}
			set 
			{
				cmapObject = value;
			}
		}
		public ImportedFont DescendantFont 
		{
			get 
			{
				return descendantFont;
			}
			set 
			{
				descendantFont = value;
			}
		}
		public String BBox 
		{
			get 
			{
				return bbox;
			}
			set 
			{
				bbox = value;
			}
		}
		public String Matrix 
		{
			get 
			{
				return matrix;
			}
			set 
			{
				matrix = value;
			}
		}
		public ArrayList CharProcs 
		{
			get 
			{
				return charProcs;
			}
			set 
			{
				charProcs = value;
			}
		}
		internal override void @break(Stream stream, ref int position) 
		{
			// Returning here keeps a font referenced from several places from being written twice
			// into one stream; a different stream is written again.
			if (isObjectSaved && lastSaveObjectStream == stream) 
			{
				return;
			}
			// Each dependency is given this font's document and written to the stream ahead of the
			// font object itself, in this fixed order.
			if (encodingObject != null) 
			{
				encodingObject.Document = document;
				encodingObject.@break(stream, ref position);
			}
			if (fontDescriptor != null) 
			{
				fontDescriptor.Document = document;
				fontDescriptor.@break(stream, ref position);
			}
			if (resources != null) 
			{
				resources.Document = document;
				// Resources are written through their boolean method instead of @break, with the
				// same stream and position arguments.
				resources.boolean(stream, ref position);
			}
			if (unicodeCMap != null) 
			{
				unicodeCMap.Document = document;
				unicodeCMap.@break(stream, ref position);
			}
			if (cidSystemInfo != null) 
			{
				cidSystemInfo.Document = document;
				cidSystemInfo.@break(stream, ref position);
			}
			if (cidToGidMapObject != null) 
			{
				cidToGidMapObject.Document = document;
				cidToGidMapObject.@break(stream, ref position);
			}
			if (cmapObject != null) 
			{
				cmapObject.Document = document;
				cmapObject.@break(stream, ref position);
			}
			if (descendantFont != null) 
			{
				descendantFont.Document = document;
				descendantFont.@break(stream, ref position);
			}
			if (charProcs != null) 
			{
				for (int i = 0; i < charProcs.Count; i++) 
				{
					@catch.@class charProc = (@catch.@class)charProcs[i];
					// Each character procedure's indirect reference is cast to byvalue.@const and
					// written as its own object.
					byvalue.@const charProcStream = (byvalue.@const)charProc.IndirectReference;
					charProcStream.Document = document;
					charProcStream.@break(stream, ref position);
				}
			}
			base.@break(stream, ref position);
			StringBuilder builder = new StringBuilder();
			// /Subtype is always written, even when the field is empty, whereas the other string
			// keys are dropped when empty.
			builder.AppendFormat("{0} 0 obj\n<<\n/Type /Font\n/Subtype {1}\n",objectID,subtype);
			if (baseFont != "")
			{
				builder.AppendFormat("/BaseFont {0}\n",baseFont);
			}
			if (firstChar != -1)
			{
				builder.AppendFormat("/FirstChar {0}\n",(Int32)firstChar);
			}
			if (lastChar != -1) 
			{
				builder.AppendFormat("/LastChar {0}\n",(Int32)lastChar);
			}
			if (widths != "")
			{
				builder.AppendFormat("/Widths {0}\n",widths);
			}
			if (fontDescriptor != null)
			{
				builder.AppendFormat("/FontDescriptor {0} 0 R\n",((PDFImportedObject)fontDescriptor).ObjectID);
			}
			if (resources != null)
			{
				builder.AppendFormat("/Resources {0} 0 R\n",((PDFImportedObject)resources).ObjectID);
			}
			// For a /Type0 font the /Encoding key comes from cmapName or cmapObject; for every
			// other subtype it comes from encodingName or encodingObject, so the other pair has no
			// effect on /Encoding.
			if (subtype != "/Type0") 
			{
				if (encodingName != "")
				{
					builder.AppendFormat("/Encoding {0}\n",encodingName);
				}
				if (encodingObject != null)
				{
					builder.AppendFormat("/Encoding {0} 0 R\n",((PDFImportedObject)encodingObject).ObjectID);
				}
			} 
			else 
			{
				if (cmapName != "")
				{
					builder.AppendFormat("/Encoding {0}\n",cmapName);
				}
				if (cmapObject != null)
				{
					builder.AppendFormat("/Encoding {0} 0 R\n",((PDFImportedObject)cmapObject).ObjectID);
				}
			}
			if (unicodeCMap != null)
			{
				builder.AppendFormat("/ToUnicode {0} 0 R\n",((PDFImportedObject)unicodeCMap).ObjectID);
			}
			if (cidSystemInfo != null)
			{
				builder.AppendFormat("/CIDSystemInfo {0} 0 R\n",((PDFImportedObject)cidSystemInfo).ObjectID);
			}
			if (defaultWidth != -1)
			{
				builder.AppendFormat("/DW {0}\n",(Int32)defaultWidth);
			}
			if (glyphWidths != "")
			{
				builder.AppendFormat("/W {0}\n",glyphWidths);
			}
			if (verticalMetrics != "")
			{
				builder.AppendFormat("/W2 {0}\n",verticalMetrics);
			}
			if (defaultVerticalMetrics != "")
			{
				builder.AppendFormat("/DW2 {0}\n",defaultVerticalMetrics);
			}
			if (cidToGidMapName != "")
			{
				builder.AppendFormat("/CIDToGIDMap {0}\n",cidToGidMapName);
			}
			if (cidToGidMapObject != null)
			{
				builder.AppendFormat("/CIDToGIDMap {0} 0 R\n",((PDFImportedObject)cidToGidMapObject).ObjectID);
			}
			if (descendantFont != null)
			{
				// The descendant is wrapped in a one-element array, so object 12 gives
				// "/DescendantFonts [12 0 R]".
				builder.AppendFormat("/DescendantFonts [{0} 0 R]\n",((PDFImportedObject)descendantFont).ObjectID);
			}
			if (bbox != "")
			{
				builder.AppendFormat("/FontBBox {0}\n",bbox);
			}
			if (matrix != "")
			{
				builder.AppendFormat("/FontMatrix {0}\n",matrix);
			}
			// A null or empty list writes no /CharProcs key; otherwise each line is the
			// procedure's Name followed by its reference, such as Name then "15 0 R" for object
			// 15.
			if (charProcs != null && charProcs.Count > 0) 
			{
				builder.Append("/CharProcs <<\n");
				for (int i = 0; i < charProcs.Count; i++) 
				{
					@catch.@class charProc = (@catch.@class)charProcs[i];
					builder.AppendFormat("{0} {1} 0 R\n",charProc.Name,charProc.IndirectReference.ObjectID);
				}
				builder.Append(">>\n");
			}
			builder.Append(">>\nendobj\n");
			writeStringToStream(stream,builder.ToString());
		}
		internal override void WriteDependencies(Stream stream) 
		{
			if (encodingObject != null) 
			{
				encodingObject.@byte(stream);
			}
			if (fontDescriptor != null) 
			{
				fontDescriptor.@byte(stream);
			}
			if (resources != null) 
			{
				resources.boolean(stream);
			}
			if (unicodeCMap != null) 
			{
				unicodeCMap.@byte(stream);
			}
			if (cidSystemInfo != null) 
			{
				cidSystemInfo.@byte(stream);
			}
			if (cidToGidMapObject != null) 
			{
				cidToGidMapObject.@byte(stream);
			}
			if (cmapObject != null) 
			{
				cmapObject.@byte(stream);
			}
			if (descendantFont != null) 
			{
				descendantFont.WriteDependencies(stream);
			}
			if (charProcs != null) 
			{
				for (int i = 0; i < charProcs.Count; i++) 
				{
					@catch.@class charProc = ((@catch.@class)charProcs[i]);
					charProc.IndirectReference.@byte(stream);
				}
			}
			base.@byte(stream);
		}
		/// <summary>
		/// Returns how many referenced objects, found directly or recursively, are not yet counted
		/// for saveId; if only the encoding and descriptor are uncounted and the descriptor's own
		/// byvalue returns 1, the result is 1 + 1 + 1 = 3. This font itself is not part of the
		/// returned count.
		/// </summary>
		internal override int byvalue(Guid saveId) 
		{
			base.byvalue(saveId);
			int count = 0;
			// Only dependencies for which bcy(saveId) is false are counted and recursed into.
			if (encodingObject != null && !encodingObject.bcy(saveId)) 
			{
				count++;
				count += encodingObject.byvalue(saveId);
			}
			if (fontDescriptor != null && !fontDescriptor.bcy(saveId)) 
			{
				count++;
				count += fontDescriptor.byvalue(saveId);
			}
			if (resources != null && !resources.bcy(saveId)) 
			{
				count++;
				count += resources.byvalue(saveId);
			}
			if (unicodeCMap != null && !unicodeCMap.bcy(saveId)) 
			{
				count++;
				count += unicodeCMap.byvalue(saveId);
			}
			if (cidSystemInfo != null && !cidSystemInfo.bcy(saveId)) 
			{
				count++;
				count += cidSystemInfo.byvalue(saveId);
			}
			if (cidToGidMapObject != null && !cidToGidMapObject.bcy(saveId)) 
			{
				count++;
				count += cidToGidMapObject.byvalue(saveId);
			}
			if (cmapObject != null && !cmapObject.bcy(saveId)) 
			{
				count++;
				count += cmapObject.byvalue(saveId);
			}
			if (descendantFont != null && !descendantFont.bcy(saveId)) 
			{
				count++;
				count += descendantFont.byvalue(saveId);
			}
			if (charProcs != null) 
			{
				for (int i = 0; i < charProcs.Count; i++) 
				{
					// Character procedures are counted through their indirect references, with the
					// same bcy gate as the other dependencies.
					if (!((@catch.@class)charProcs[i]).IndirectReference.bcy(saveId)) 
					{
						count++;
						count += ((@catch.@class)charProcs[i]).IndirectReference.byvalue(saveId);
					}
				}
			}
			// Set once the walk is done, even when no dependency was counted.
			isObjectCounted = true;
			return count;
		}
	}
}
