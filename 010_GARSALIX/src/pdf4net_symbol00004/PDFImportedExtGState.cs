/*
 * Holds the settings of a PDF graphics state parameter dictionary and writes them out as a "/Type
 * /ExtGState" object, emitting only the entries whose fields differ from their unset markers: -1
 * for numbers, an empty string for text and null for objects. Besides plain text values it can
 * hold function, halftone and soft-mask child objects, and the save-related overrides walk these
 * children alongside this object so they are counted, numbered, tied to the first page and
 * written. The dictionary refers to those children as "ObjectID 0 R". Two writers build the same
 * dictionary text: pdf4net_symbol00003 writes to a stream with a running offset, while SaveObject
 * writes through WriteObjectToStream and registers the byte length with the document.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

using pdf4net_symbol000011;
using pdf4net_symbol00009;


namespace pdf4net_symbol00004
{
	/// <summary>
	/// Extends PDFImportedObject, from which objectID, document, isObjectSaved,
	/// lastSaveObjectStream and isObjectCounted used below are inherited, since none are declared
	/// here.
	/// </summary>
	internal class PDFImportedExtGState : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
	
	
		private String name = "";
		/// <summary>
		/// Numeric fields start at -1, the marker for "not set". The writers compare against -1 and
		/// skip the key, so a value of exactly -1 is never written, while any other value, even -2,
		/// is.
		/// </summary>
		private float lineWidth = -1;
		private int lineCap = -1;
		private int lineJoin = -1;
		private float miterLimit = -1;
		/// <summary>
		/// Text fields start empty and are written verbatim after their key when non-empty, so they
		/// must already hold PDF syntax, such as a name with its slash or an array in brackets.
		/// </summary>
		private String dashPattern = "";
		private String renderingIntent = "";
		private String strokeOverprint = "";
		private String fillOverprint = "";
		private int overprintMode = -1;
		private System.Collections.ArrayList font = null;
		private String blackGeneration = "";
		/// <summary>
		/// Each function-typed field is a child object. When non-null it is saved ahead of this
		/// dictionary and referenced as "ObjectID 0 R" under the same key as its matching text
		/// field.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction blackGenerationFunction = null;
		private String blackGeneration2 = "";
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction blackGeneration2Function = null;
		private String undercolorRemoval = "";
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction undercolorRemovalFunction = null;
		private String undercolorRemoval2 = "";
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction undercolorRemoval2Function = null;
		private String transfer = "";
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction transferFunction = null;
		/// <summary>
		/// The two list fields hold mixed entries: PDFFunction entries become indirect references
		/// and are saved as children, and any other entry is written through its ToString.
		/// </summary>
		private System.Collections.ArrayList transferFunctions = null;
		private String transfer2 = "";
		private GARSALIX.Components.PDF4NET.Functions.PDFFunction transfer2Function = null;
		private System.Collections.ArrayList transfer2Functions = null;
		private String halftone = "";
		/// <summary>
		/// The halftone and soft-mask children use a different set of calls from the functions:
		/// pdf4net_symbol00006 to pass the document, and eph and pdf4net_symbol00005 for counting.
		/// </summary>
		private pdf4net_symbol000031 halftoneObject = null;
		private float flatness = -1;
		private float smoothness = -1;
		private String strokeAdjustment = "";
		private String blendMode = "";
		private String softMask = "";
		private pdf4net_symbol00006 softMaskObject = null;
		private float strokeAlpha = -1;
		private float fillAlpha = -1;
		private String alphaIsShape = "";
		private String textKnockout = "";


		/// <summary>
		/// Leaves every field at its unset marker, so a fresh instance writes a dictionary holding
		/// only the /Type /ExtGState entry.
		/// </summary>
		public PDFImportedExtGState()
		{
		}
		
		#region properties
		
		/// <summary>
		/// Getter and setter pairs for the fields above. Setters store the value as given with no
		/// range or format check, and storing -1, an empty string or null makes the writers omit
		/// that key.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public String Name()
		{
			return name;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Name(String value)
		{
			name = value;
		}
		
		/// <summary>
		/// Written under /LW with three decimals, so 0.5 gives "/LW 0.500" and 1.23456 rounds to
		/// "/LW 1.235".
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public float LineWidth()
		{
			return lineWidth;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void LineWidth(float value)
		{
			lineWidth = value;
		}
		
		/// <summary>
		/// Written as a plain integer after /LC; any value other than -1, including out-of-range
		/// ones, is emitted as is.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public int LineCap()
		{
			return lineCap;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void LineCap(int value)
		{
			lineCap = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public int LineJoin()
		{
			return lineJoin;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void LineJoin(int value)
		{
			lineJoin = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public float MiterLimit()
		{
			return miterLimit;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void MiterLimit(float value)
		{
			miterLimit = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String DashPattern()
		{
			return dashPattern;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void DashPattern(String value)
		{
			dashPattern = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String RenderingIntent()
		{
			return renderingIntent;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void RenderingIntent(String value)
		{
			renderingIntent = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String StrokeOverprint()
		{
			return strokeOverprint;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void StrokeOverprint(String value)
		{
			strokeOverprint = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String FillOverprint()
		{
			return fillOverprint;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void FillOverprint(String value)
		{
			fillOverprint = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public int OverprintMode()
		{
			return overprintMode;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void OverprintMode(int value)
		{
			overprintMode = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.ArrayList Font()
		{
			return font;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Font(System.Collections.ArrayList value)
		{
			font = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String BlackGeneration()
		{
			return blackGeneration;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void BlackGeneration(String value)
		{
			blackGeneration = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction BlackGenerationFunction()
		{
			return blackGenerationFunction;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void BlackGenerationFunction(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			blackGenerationFunction = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String BlackGeneration2()
		{
			return blackGeneration2;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void BlackGeneration2(String value)
		{
			blackGeneration2 = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction BlackGeneration2Function()
		{
			return blackGeneration2Function;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void BlackGeneration2Function(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			blackGeneration2Function = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String UndercolorRemoval()
		{
			return undercolorRemoval;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void UndercolorRemoval(String value)
		{
			undercolorRemoval = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction UndercolorRemovalFunction()
		{
			return undercolorRemovalFunction;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void UndercolorRemovalFunction(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			undercolorRemovalFunction = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String UndercolorRemoval2()
		{
			return undercolorRemoval2;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void UndercolorRemoval2(String value)
		{
			undercolorRemoval2 = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction UndercolorRemoval2Function()
		{
			return undercolorRemoval2Function;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void UndercolorRemoval2Function(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			undercolorRemoval2Function = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String Transfer()
		{
			return transfer;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Transfer(String value)
		{
			transfer = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction TransferFunction()
		{
			return transferFunction;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void TransferFunction(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			transferFunction = value;
		}
		
		/// <summary>
		/// Any non-null list produces a /TR array, even an empty one, which is written as "/TR []".
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.ArrayList TransferFunctions()
		{
			return transferFunctions;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void TransferFunctions(System.Collections.ArrayList value)
		{
			transferFunctions = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String Transfer2()
		{
			return transfer2;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Transfer2(String value)
		{
			transfer2 = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public GARSALIX.Components.PDF4NET.Functions.PDFFunction Transfer2Function()
		{
			return transfer2Function;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Transfer2Function(GARSALIX.Components.PDF4NET.Functions.PDFFunction value)
		{
			transfer2Function = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.ArrayList Transfer2Functions()
		{
			return transfer2Functions;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Transfer2Functions(System.Collections.ArrayList value)
		{
			transfer2Functions = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String Halftone()
		{
			return halftone;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Halftone(String value)
		{
			halftone = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public pdf4net_symbol000031 HalftoneObject()
		{
			return halftoneObject;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void HalftoneObject(pdf4net_symbol000031 value)
		{
			halftoneObject = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public float Flatness()
		{
			return flatness;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Flatness(float value)
		{
			flatness = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public float Smoothness()
		{
			return smoothness;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void Smoothness(float value)
		{
			smoothness = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String StrokeAdjustment()
		{
			return strokeAdjustment;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void StrokeAdjustment(String value)
		{
			strokeAdjustment = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String BlendMode()
		{
			return blendMode;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void BlendMode(String value)
		{
			blendMode = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String SoftMask()
		{
			return softMask;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void SoftMask(String value)
		{
			softMask = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public pdf4net_symbol00006 SoftMaskObject()
		{
			return softMaskObject;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void SoftMaskObject(pdf4net_symbol00006 value)
		{
			softMaskObject = value;
		}
		
		/// <summary>
		/// Written with InvariantCulture under /CA, so 0.25 gives "/CA 0.250" and 0.12345 rounds to
		/// "/CA 0.123".
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public float StrokeAlpha()
		{
			return strokeAlpha;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void StrokeAlpha(float value)
		{
			strokeAlpha = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public float FillAlpha()
		{
			return fillAlpha;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void FillAlpha(float value)
		{
			fillAlpha = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String AlphaIsShape()
		{
			return alphaIsShape;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void AlphaIsShape(String value)
		{
			alphaIsShape = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public String TextKnockout()
		{
			return textKnockout;
		}
		[System.Runtime.CompilerServices.SpecialName]	
		public void TextKnockout(String value)
		{
			textKnockout = value;
		}
		
		#endregion
	
		
		#region IO methods
		
		/// <summary>
		/// Writes the children first, then calls the base with the same stream and offset, then
		/// appends this object's own dictionary text through writeStringToStream.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream pdfStream, ref int offset)
		{			
			// Skipping needs both conditions: the object was saved, and the recorded stream is
			// this one. A state reached twice while writing one stream goes out once, but saving
			// into a different stream writes it again.
			if (isObjectSaved)
				if (lastSaveObjectStream == pdfStream)
					return;
			
			if(blackGenerationFunction != null)
			{
				// The child is handed this object's document for the duration of its write and
				// null afterwards; the same set, write, clear bracket is used for every child
				// below.
				blackGenerationFunction.pdf4net_symbol00001(document);
				blackGenerationFunction.pdf4net_symbol00003(pdfStream, ref offset);
				blackGenerationFunction.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(blackGeneration2Function != null)
			{
				blackGeneration2Function.pdf4net_symbol00001(document);
				blackGeneration2Function.pdf4net_symbol00003(pdfStream, ref offset);
				blackGeneration2Function.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(undercolorRemovalFunction != null)
			{
				undercolorRemovalFunction.pdf4net_symbol00001(document);
				undercolorRemovalFunction.pdf4net_symbol00003(pdfStream, ref offset);
				undercolorRemovalFunction.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(undercolorRemoval2Function != null)
			{
				undercolorRemoval2Function.pdf4net_symbol00001(document);
				undercolorRemoval2Function.pdf4net_symbol00003(pdfStream, ref offset);
				undercolorRemoval2Function.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(transferFunction != null)
			{
				transferFunction.pdf4net_symbol00001(document);
				transferFunction.pdf4net_symbol00003(pdfStream, ref offset);
				transferFunction.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			// Only list entries that are PDFFunction objects are written as objects here; other
			// entries appear solely as their ToString text inside the /TR array.
			if(transferFunctions != null)
			{
				for(int i = 0; i < transferFunctions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
					{
						tmpPDFObject.pdf4net_symbol00001(document);
						tmpPDFObject.pdf4net_symbol00003(pdfStream, ref offset);
						tmpPDFObject.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
					}
				}
			}

			if(transfer2Function != null)
			{
				transfer2Function.pdf4net_symbol00001(document);
				transfer2Function.pdf4net_symbol00003(pdfStream, ref offset);
				transfer2Function.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(transfer2Functions != null)
			{
				for(int i = 0; i < transfer2Functions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
					{
						tmpPDFObject.pdf4net_symbol00001(document);
						tmpPDFObject.pdf4net_symbol00003(pdfStream, ref offset);
						tmpPDFObject.pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
					}
				}
			}

			// Halftone and soft-mask children take the document through pdf4net_symbol00006 rather
			// than pdf4net_symbol00001, but follow the same set, write, clear order.
			if(halftoneObject != null)
			{
				halftoneObject.pdf4net_symbol00006(document);
				halftoneObject.pdf4net_symbol00003(pdfStream, ref offset);
				halftoneObject.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}

			if(softMaskObject != null)
			{
				softMaskObject.pdf4net_symbol00006(document);
				softMaskObject.pdf4net_symbol00003(pdfStream, ref offset);
				softMaskObject.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}
            // Runs after every child has been written, with offset as the children left it, and
            // before this object's text is built.
            base.pdf4net_symbol00003(pdfStream, ref offset);
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
            // The header uses objectID with generation 0, so for objectID 7 the text starts with
            // "7 0 obj", then the dictionary opener and the type entry.
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /ExtGState\n", objectID);
			if(lineWidth != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/LW {0:0.000}\n", lineWidth);
			
			if(lineCap != -1)
				sb.AppendFormat("/LC {0}\n", lineCap);
			
			if(lineJoin != -1)
				sb.AppendFormat("/LJ {0}\n", lineJoin);
			
			if(miterLimit != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/ML {0:0.000}\n", miterLimit);
			
			// Text values are inserted unquoted, so dashPattern has to be PDF syntax such as "[3
			// 2] 0" to produce a valid entry.
			if(dashPattern != "")
				sb.AppendFormat("/D {0}\n", dashPattern);
			
			if(renderingIntent != "")
				sb.AppendFormat("/RI {0}\n", renderingIntent);
			
			if(strokeOverprint != "")
				sb.AppendFormat("/OP {0}\n", strokeOverprint);
			
			if(fillOverprint != "")
				sb.AppendFormat("/op {0}\n", fillOverprint);
			
			if(overprintMode != -1)
				sb.AppendFormat("/OPM {0}\n", overprintMode);
			
			if(blackGeneration != "")
				sb.AppendFormat("/BG {0}\n", blackGeneration);
			
			// Function-backed entries refer to the child by its ObjectID as an indirect reference;
			// ObjectID 12 gives "/BG 12 0 R".
			if(blackGenerationFunction != null)
				sb.AppendFormat("/BG {0} 0 R\n", blackGenerationFunction.ObjectID);
			
			if(blackGeneration2 != "")
				sb.AppendFormat("/BG2 {0}\n", blackGeneration2);
			
			if(blackGeneration2Function != null)
				sb.AppendFormat("/BG2 {0} 0 R\n", blackGeneration2Function.ObjectID);
			
			if(undercolorRemoval != "")
				sb.AppendFormat("/UCR {0}\n", undercolorRemoval);
			
			if(undercolorRemovalFunction != null)
				sb.AppendFormat("/UCR {0} 0 R\n", undercolorRemovalFunction.ObjectID);
			
			if(undercolorRemoval2 != "")
				sb.AppendFormat("/UCR2 {0}\n", undercolorRemoval2);
			
			if(undercolorRemoval2Function != null)
				sb.AppendFormat("/UCR2 {0} 0 R\n", undercolorRemoval2Function.ObjectID);
			
			if(transfer != "")
				sb.AppendFormat("/TR {0}\n", transfer);
			
			if(transferFunction != null)
				sb.AppendFormat("/TR {0} 0 R\n", transferFunction.ObjectID);
			
			if(transferFunctions != null)
			{
				// Example: a list holding a function with ObjectID 12, then a non-function entry
				// whose ToString is "/Identity", yields "/TR [12 0 R /Identity ]", with a trailing
				// space before the closing bracket.
				sb.Append("/TR [");
				for(int i = 0; i < transferFunctions.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpFunction = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpFunction != null)
						sb.AppendFormat("{0} 0 R ", tmpFunction.ObjectID);
					else
						sb.AppendFormat("{0} ", transferFunctions[i].ToString());
				}
				sb.Append("]\n");
			}

			if(transfer2!="")
				sb.AppendFormat("/TR2 {0}\n", transfer2);

			if(transfer2Function != null)
				sb.AppendFormat("/TR2 {0} 0 R\n", transfer2Function.ObjectID);
				
			if(transfer2Functions != null)
			{
				sb.Append("/TR2 [");
				for(int i = 0; i < transfer2Functions.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpFunction = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpFunction != null)
						sb.AppendFormat("{0} 0 R ", tmpFunction.ObjectID);
					else
						sb.AppendFormat("{0} ", transfer2Functions[i].ToString());
				}
				sb.Append("]\n");
			}
				
			if(halftone != "")
				sb.AppendFormat("/HT {0}\n", halftone);
				
			if(halftoneObject != null)
				sb.AppendFormat("/HT {0} 0 R\n", halftoneObject.ObjectID);
				
			// /FL and /SM follow the same -1 rule and three-decimal invariant format as the other
			// float fields.
			if(flatness != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/FL {0:0.000}\n", flatness);
				
			if(smoothness != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/SM {0:0.000}\n", smoothness);
				
			if(strokeAdjustment != "")
				sb.AppendFormat("/SA {0}\n", strokeAdjustment);
				
			if(blendMode != "")
				sb.AppendFormat("/BM {0}\n", blendMode);
				
			if(softMask != "")
				sb.AppendFormat("/SMask {0}\n", softMask);
				
			if(softMaskObject != null)
				sb.AppendFormat("/SMask {0} 0 R\n", softMaskObject.ObjectID);
				
			if(strokeAlpha != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/CA {0:0.000}\n", strokeAlpha);
				
			if(fillAlpha != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/ca {0:0.000}\n", fillAlpha);
				
			if(alphaIsShape != "")
				sb.AppendFormat("/AIS {0}\n", alphaIsShape);
				
			if(textKnockout != "")
				sb.AppendFormat("/TK {0}\n", textKnockout);


			// Closes the dictionary and the object, and the whole text is written in one
			// writeStringToStream call.
			sb.Append( ">>\nendobj\n");
			writeStringToStream(pdfStream, sb.ToString());
		}
		
		/// <summary>
		/// Calls the same method on the single function fields, then the halftone object and the
		/// soft-mask object, in that order, and finally on the base with the same stream.
		/// </summary>
		internal override void pdf4net_symbol00004(Stream pdfStream)
		{
			if(blackGenerationFunction != null)
				blackGenerationFunction.pdf4net_symbol00004(pdfStream);
			
			if(blackGeneration2Function != null)
				blackGeneration2Function.pdf4net_symbol00004(pdfStream);
			
			if(undercolorRemovalFunction != null)
				undercolorRemovalFunction.pdf4net_symbol00004(pdfStream);
			
			if(undercolorRemoval2Function != null)
				undercolorRemoval2Function.pdf4net_symbol00004(pdfStream);
			
			if(transferFunction != null)
				transferFunction.pdf4net_symbol00004(pdfStream);
			
			if(transfer2Function != null)
				transfer2Function.pdf4net_symbol00004(pdfStream);
			
			if(halftoneObject != null)
				halftoneObject.pdf4net_symbol00004(pdfStream);
			
			if(softMaskObject != null)
				softMaskObject.pdf4net_symbol00004(pdfStream);

            base.pdf4net_symbol00004(pdfStream);
		}
		#endregion
		
		
		#region Save in fast mode
		
		/// <summary>
		/// Counts, for one save session, the children for which epc (functions) or eph (halftone
		/// and soft mask) returns false. Each such child adds one for itself plus the count its own
		/// method returns. Example: an unmarked transfer function returning 0 and an unmarked
		/// halftone object returning 2 give 1 + 0 + 1 + 2 = 4; children that are already marked add
		/// nothing.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid sessionID)
		{		
            // The base is called first with the same session ID, before any child is examined.
            base.pdf4net_symbol00005(sessionID);
			
			int i = 0;
			
			// count childs
			
			if(blackGenerationFunction != null && !blackGenerationFunction.epc(sessionID))
			{
				i ++;
				i += blackGenerationFunction.pdf4net_symbol00001(sessionID);
			}
			
			if(blackGeneration2Function != null && !blackGeneration2Function.epc(sessionID))
			{
				i ++;
				i += blackGeneration2Function.pdf4net_symbol00001(sessionID);
			}
			
			if(undercolorRemovalFunction != null && !undercolorRemovalFunction.epc(sessionID))
			{
				i ++;
				i += undercolorRemovalFunction.pdf4net_symbol00001(sessionID);
			}
			
			if(undercolorRemoval2Function != null && !undercolorRemoval2Function.epc(sessionID))
			{
				i ++;
				i += undercolorRemoval2Function.pdf4net_symbol00001(sessionID);
			}
			
			if(transferFunction != null && !transferFunction.epc(sessionID))
			{
				i ++;
				i += transferFunction.pdf4net_symbol00001(sessionID);
			}
			
			if(transfer2Function != null && !transfer2Function.epc(sessionID))
			{
				i ++;
				i += transfer2Function.pdf4net_symbol00001(sessionID);
			}
			
			if(transferFunctions != null)
			{
				for(int j = 0; j < transferFunctions.Count; j ++)
				{
					// Each PDFFunction entry of the list is counted like a single function field;
					// entries of other types contribute nothing.
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transferFunctions[j] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null && !tmpPDFObject.epc(sessionID))
					{
						i ++;
						i += tmpPDFObject.pdf4net_symbol00001(sessionID);
					}
				}
			}
			
			if(transfer2Functions != null)
			{
				for(int j = 0; j < transfer2Functions.Count; j ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transfer2Functions[j] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null && !tmpPDFObject.epc(sessionID))
					{
						i ++;
						i += tmpPDFObject.pdf4net_symbol00001(sessionID);
					}
				}
			}
			
			// Halftone and soft-mask children are tested with eph and tallied through
			// pdf4net_symbol00005 instead of epc and pdf4net_symbol00001, but add to i the same
			// way.
			if(halftoneObject != null && !halftoneObject.eph(sessionID))
			{
				i ++;
				i += halftoneObject.pdf4net_symbol00005(sessionID);
			}
			
			if(softMaskObject != null && !softMaskObject.eph(sessionID))
			{
				i ++;
				i += softMaskObject.pdf4net_symbol00005(sessionID);
			}
			
			// Set only after all children have been tallied, just before the count is returned.
			isObjectCounted = true;
			return i;
		}
		
		/// <summary>
		/// Assigns the base object first, then passes the same firstPageID to every child field and
		/// to each PDFFunction entry of both lists; list entries of other types are skipped.
		/// </summary>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage (firstPageID);
			
			if(blackGenerationFunction != null)
				blackGenerationFunction.AssignObjectToFirstPage (firstPageID);
			
			if(blackGeneration2Function != null)
				blackGeneration2Function.AssignObjectToFirstPage (firstPageID);
			
			if(undercolorRemovalFunction != null)
				undercolorRemovalFunction.AssignObjectToFirstPage (firstPageID);
			
			if(undercolorRemoval2Function != null)
				undercolorRemoval2Function.AssignObjectToFirstPage (firstPageID);
			
			if(transferFunction != null)
				transferFunction.AssignObjectToFirstPage (firstPageID);
			
			if(transferFunctions != null)
			{
				for(int i = 0; i < transferFunctions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.AssignObjectToFirstPage (firstPageID);
				}
			}
			
			if(transfer2Function != null)
				transfer2Function.AssignObjectToFirstPage (firstPageID);
			
			if(transfer2Functions != null)
			{
				for(int i = 0; i < transfer2Functions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.AssignObjectToFirstPage (firstPageID);
				}
			}
			
			if(halftoneObject != null)
				halftoneObject.AssignObjectToFirstPage (firstPageID);
			
			if(softMaskObject != null)
				softMaskObject.AssignObjectToFirstPage (firstPageID);
		}
		
		/// <summary>
		/// Passes pdfObjectID by reference through each child in turn and finally to the base, so
		/// any advance a child makes is seen by the next child and by the base. The order of these
		/// calls fixes the order in which the counter is consumed.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{			
			if(blackGenerationFunction != null)
				blackGenerationFunction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(blackGeneration2Function != null)
				blackGeneration2Function.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(undercolorRemovalFunction != null)
				undercolorRemovalFunction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(undercolorRemoval2Function != null)
				undercolorRemoval2Function.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(transferFunction != null)
				transferFunction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(transferFunctions != null)
			{
				for(int i = 0; i < transferFunctions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}
			
			if(transfer2Function != null)
				transfer2Function.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(transfer2Functions != null)
			{
				for(int i = 0; i < transfer2Functions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}
			
			if(halftoneObject != null)
				halftoneObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			
			if(softMaskObject != null)
				softMaskObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

            // Called last, after every child has had the counter.
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}
		
		
		/// <summary>
		/// Saves through the document. It returns when IsSaved reports this object as already saved
		/// for doc.ObjectStreamID; otherwise it saves the children, calls the base, writes the same
		/// dictionary text as pdf4net_symbol00003 and registers the size written.
		/// </summary>
		protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream)
		{			
			// The check is keyed by the document's ObjectStreamID, so an object reached from
			// several parents is written once for that ID.
			if(IsSaved(doc.ObjectStreamID))
				return;
			
			if(blackGenerationFunction != null)
				blackGenerationFunction.SaveObject(doc, pdfStream);
			
			if(blackGeneration2Function != null)
				blackGeneration2Function.SaveObject(doc, pdfStream);
			
			if(undercolorRemovalFunction != null)
				undercolorRemovalFunction.SaveObject(doc, pdfStream);
			
			if(undercolorRemoval2Function != null)
				undercolorRemoval2Function.SaveObject(doc, pdfStream);
			
			if(transferFunction != null)
				transferFunction.SaveObject(doc, pdfStream);
			
			if(transferFunctions != null)
			{
				for(int i = 0; i < transferFunctions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.SaveObject(doc, pdfStream);
				}
			}
			
			if(transfer2Function != null)
				transfer2Function.SaveObject(doc, pdfStream);
			
			if(transfer2Functions != null)
			{
				for(int i = 0; i < transfer2Functions.Count; i ++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpPDFObject = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpPDFObject != null)
						tmpPDFObject.SaveObject(doc, pdfStream);
				}
			}
			
			if(halftoneObject != null)
				halftoneObject.SaveObject(doc, pdfStream);
			
			if(softMaskObject != null)
				softMaskObject.SaveObject(doc, pdfStream);

            // The base save runs after all children and before this object's own text is written.
            base.SaveObject(doc, pdfStream);
			
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /ExtGState\n", objectID);
			if(lineWidth != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/LW {0:0.000}\n", lineWidth);
			
			if(lineCap != -1)
				sb.AppendFormat("/LC {0}\n", lineCap);
			
			if(lineJoin != -1)
				sb.AppendFormat("/LJ {0}\n", lineJoin);
			
			if(miterLimit != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/ML {0:0.000}\n", miterLimit);
			
			if(dashPattern != "")
				sb.AppendFormat("/D {0}\n", dashPattern);
			
			if(renderingIntent != "")
				sb.AppendFormat("/RI {0}\n", renderingIntent);
			
			if(strokeOverprint != "")
				sb.AppendFormat("/OP {0}\n", strokeOverprint);
			
			if(fillOverprint != "")
				sb.AppendFormat("/op {0}\n", fillOverprint);
			
			if(overprintMode != -1)
				sb.AppendFormat("/OPM {0}\n", overprintMode);
			
			if(blackGeneration != "")
				sb.AppendFormat("/BG {0}\n", blackGeneration);
			
			if(blackGenerationFunction != null)
				sb.AppendFormat("/BG {0} 0 R\n", blackGenerationFunction.ObjectID);
			
			if(blackGeneration2 != "")
				sb.AppendFormat("/BG2 {0}\n", blackGeneration2);
			
			if(blackGeneration2Function != null)
				sb.AppendFormat("/BG2 {0} 0 R\n", blackGeneration2Function.ObjectID);
			
			if(undercolorRemoval != "")
				sb.AppendFormat("/UCR {0}\n", undercolorRemoval);
			
			if(undercolorRemovalFunction != null)
				sb.AppendFormat("/UCR {0} 0 R\n", undercolorRemovalFunction.ObjectID);
			
			if(undercolorRemoval2 != "")
				sb.AppendFormat("/UCR2 {0}\n", undercolorRemoval2);
			
			if(undercolorRemoval2Function != null)
				sb.AppendFormat("/UCR2 {0} 0 R\n", undercolorRemoval2Function.ObjectID);
			
			if(transfer != "")
				sb.AppendFormat("/TR {0}\n", transfer);
			
			if(transferFunction != null)
				sb.AppendFormat("/TR {0} 0 R\n", transferFunction.ObjectID);
			
			// Same mixed-list handling as in pdf4net_symbol00003: functions go in as indirect
			// references, other entries through ToString.
			if(transferFunctions != null)
			{
				sb.Append("/TR [");
				for(int i = 0; i < transferFunctions.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpFunction = transferFunctions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpFunction != null)
						sb.AppendFormat("{0} 0 R ", tmpFunction.ObjectID);
					else
						sb.AppendFormat("{0} ", transferFunctions[i].ToString());
				}
				sb.Append("]\n");
			}

			if(transfer2 != "")
				sb.AppendFormat("/TR2 {0}\n", transfer2);
			
			if(transfer2Function != null)
				sb.AppendFormat("/TR2 {0} 0 R\n", transfer2Function.ObjectID);
				
			if(transfer2Functions != null)
			{
				sb.Append("/TR2 [");
				for(int i = 0; i < transfer2Functions.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Functions.PDFFunction tmpFunction = transfer2Functions[i] as GARSALIX.Components.PDF4NET.Functions.PDFFunction; 
					if(tmpFunction != null)
						sb.AppendFormat("{0} 0 R ", tmpFunction.ObjectID);
					else
						sb.AppendFormat("{0} ", transfer2Functions[i].ToString());
				}
				sb.Append("]\n");
			}
			
			if(halftone != "")
				sb.AppendFormat("/HT {0}\n", halftone);
			
			if(halftoneObject != null)
				sb.AppendFormat("/HT {0} 0 R\n", halftoneObject.ObjectID);
			
			if(flatness != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/FL {0:0.000}\n", flatness);
			
			if(smoothness != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/SM {0:0.000}\n", smoothness);
			
			if(strokeAdjustment != "")
				sb.AppendFormat("/SA {0}\n", strokeAdjustment);
			
			if(blendMode != "")
				sb.AppendFormat("/BM {0}\n", blendMode);
			
			if(softMask != "")
				sb.AppendFormat("/SMask {0}\n", softMask);
			
			if(softMaskObject != null)
				sb.AppendFormat("/SMask {0} 0 R\n", softMaskObject.ObjectID);
			
			if(strokeAlpha != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/CA {0:0.000}\n", strokeAlpha);
			
			if(fillAlpha != -1)
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/ca {0:0.000}\n", fillAlpha);
			
			if(alphaIsShape != "")
				sb.AppendFormat("/AIS {0}\n", alphaIsShape);
			
			if(textKnockout != "")
				sb.AppendFormat("/TK {0}\n", textKnockout);


			sb.Append( ">>\nendobj\n");
			// Measures the bytes written by reading Position before and after, so pdfStream has to
			// be a stream that reports its position. Example: 1000 before and 1180 after register
			// a length of 180 for objectID.
			long i1 = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long i2 = pdfStream.Position;
			
			// The value registered is the byte length of this object's text, not its start offset.
			doc.Register (objectID, i2 - i1);
		}
		#endregion
	
	
	}
}
