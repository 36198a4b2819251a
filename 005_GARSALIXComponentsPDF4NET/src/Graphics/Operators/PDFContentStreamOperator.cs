/*
 * Maps content-stream operator types to their PDF opcode text and is the base class whose
 * WriteOperator writes that text. A static table, built once in the type initializer, backs
 * OpCode, GetOperatorName and the default WriteOperator. The two GetOperatorType overloads go the
 * other way: they pack an opcode's characters or bytes into an integer and cast it to the enum.
 * Derived operators override WriteOperator, and those that call the base write their operands
 * first, so the opcode follows the operands. Write and OpenBookmark both call the virtual
 * WriteOperator, so an override runs whichever entry point is used.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Represents a content stream operator.
	/// </summary>
	public class PDFContentStreamOperator
	{
		/// <summary>
		/// Set only from inside the assembly through Context. The form XObject lookup starts its
		/// resource search from this value's ContentStreamContainer, so it must be set before that
		/// lookup runs.
		/// </summary>
		private PDFContentStreamContainer m_context;
		private PDFContentStreamOperatorType m_type;
		/// <summary>
		/// Shared by all instances and filled once by the static constructor. A type with no entry
		/// here makes OpCode, GetOperatorName and the base WriteOperator throw
		/// KeyNotFoundException.
		/// </summary>
		private static Dictionary<PDFContentStreamOperatorType, string> m_typeToString;

		static PDFContentStreamOperator()
		{
			m_typeToString = new Dictionary<PDFContentStreamOperatorType, string>();
			m_typeToString[PDFContentStreamOperatorType.CloseFillNonZeroStroke] = "b";
			m_typeToString[PDFContentStreamOperatorType.FillNonZeroStroke] = "B";
			m_typeToString[PDFContentStreamOperatorType.CloseFillEvenOddStroke] = "b*";
			m_typeToString[PDFContentStreamOperatorType.FillEvenOddStroke] = "B*";
			m_typeToString[PDFContentStreamOperatorType.BeginMarkedContentPropertyList] = "BDC";
			m_typeToString[PDFContentStreamOperatorType.BeginImage] = "BI";
			m_typeToString[PDFContentStreamOperatorType.BeginMarkedContent] = "BMC";
			m_typeToString[PDFContentStreamOperatorType.BeginText] = "BT";
			m_typeToString[PDFContentStreamOperatorType.BeginCompatibilitySection] = "BX";
			m_typeToString[PDFContentStreamOperatorType.CCurveTo] = "c";
			m_typeToString[PDFContentStreamOperatorType.ConcatenateMatrix] = "cm";
			m_typeToString[PDFContentStreamOperatorType.SetFillColorSpace] = "cs";
			m_typeToString[PDFContentStreamOperatorType.SetStrokeColorSpace] = "CS";
			m_typeToString[PDFContentStreamOperatorType.SetLineDashPattern] = "d";
			m_typeToString[PDFContentStreamOperatorType.SetType3GlyphWidth] = "d0";
			m_typeToString[PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox] = "d1";
			m_typeToString[PDFContentStreamOperatorType.DisplayXObject] = "Do";
			m_typeToString[PDFContentStreamOperatorType.DefineMarkedContentPropertyList] = "DP";
			m_typeToString[PDFContentStreamOperatorType.EndImage] = "EI";
			m_typeToString[PDFContentStreamOperatorType.EndMarkedContent] = "EMC";
			m_typeToString[PDFContentStreamOperatorType.EndText] = "ET";
			m_typeToString[PDFContentStreamOperatorType.EndCompatibilitySection] = "EX";
			m_typeToString[PDFContentStreamOperatorType.FillNonZero] = "f";
			m_typeToString[PDFContentStreamOperatorType.FillNonZero2] = "F";
			m_typeToString[PDFContentStreamOperatorType.FillOddEven] = "f*";
			m_typeToString[PDFContentStreamOperatorType.SetGrayFill] = "g";
			m_typeToString[PDFContentStreamOperatorType.SetGrayStroke] = "G";
			m_typeToString[PDFContentStreamOperatorType.SetGraphicsState] = "gs";
			m_typeToString[PDFContentStreamOperatorType.CloseSubpath] = "h";
			m_typeToString[PDFContentStreamOperatorType.SetFlatnessTolerance] = "i";
			// BeginImage maps to "BI" and BeginImageData to "ID". The inline-image operator is
			// created with BeginImageData but writes BI, ID and EI itself and never calls the base
			// writer.
			m_typeToString[PDFContentStreamOperatorType.BeginImageData] = "ID";
			m_typeToString[PDFContentStreamOperatorType.SetLineJoin] = "j";
			m_typeToString[PDFContentStreamOperatorType.SetLineCap] = "J";
			m_typeToString[PDFContentStreamOperatorType.SetCmykFill] = "k";
			m_typeToString[PDFContentStreamOperatorType.SetCmykStroke] = "K";
			m_typeToString[PDFContentStreamOperatorType.LineTo] = "l";
			m_typeToString[PDFContentStreamOperatorType.MoveTo] = "m";
			m_typeToString[PDFContentStreamOperatorType.SetMiterLimit] = "M";
			m_typeToString[PDFContentStreamOperatorType.DefineMarkedContent] = "MP";
			m_typeToString[PDFContentStreamOperatorType.EndPath] = "n";
			m_typeToString[PDFContentStreamOperatorType.SaveGraphicsState] = "q";
			m_typeToString[PDFContentStreamOperatorType.RestoreGraphicsState] = "Q";
			m_typeToString[PDFContentStreamOperatorType.Rectangle] = "re";
			m_typeToString[PDFContentStreamOperatorType.SetRgbFill] = "rg";
			m_typeToString[PDFContentStreamOperatorType.SetRgbStroke] = "RG";
			m_typeToString[PDFContentStreamOperatorType.SetRenderingIntent] = "ri";
			m_typeToString[PDFContentStreamOperatorType.CloseStroke] = "s";
			m_typeToString[PDFContentStreamOperatorType.Stroke] = "S";
			m_typeToString[PDFContentStreamOperatorType.SetFillColor] = "sc";
			m_typeToString[PDFContentStreamOperatorType.SetStrokeColor] = "SC";
			m_typeToString[PDFContentStreamOperatorType.SetFillColorN] = "scn";
			m_typeToString[PDFContentStreamOperatorType.SetStrokeColorN] = "SCN";
			m_typeToString[PDFContentStreamOperatorType.SetShading] = "sh";
			m_typeToString[PDFContentStreamOperatorType.MoveStartNextTextLine] = "T*";
			m_typeToString[PDFContentStreamOperatorType.SetCharacterSpacing] = "Tc";
			m_typeToString[PDFContentStreamOperatorType.MoveTextPosition] = "Td";
			m_typeToString[PDFContentStreamOperatorType.MoveTextPositionSetLeading] = "TD";
			m_typeToString[PDFContentStreamOperatorType.SetTextFontAndSize] = "Tf";
			m_typeToString[PDFContentStreamOperatorType.ShowText] = "Tj";
			m_typeToString[PDFContentStreamOperatorType.ShowText2] = "TJ";
			m_typeToString[PDFContentStreamOperatorType.SetTextLeading] = "TL";
			m_typeToString[PDFContentStreamOperatorType.SetTextMatrix] = "Tm";
			m_typeToString[PDFContentStreamOperatorType.SetTextRendering] = "Tr";
			m_typeToString[PDFContentStreamOperatorType.SetTextRise] = "Ts";
			m_typeToString[PDFContentStreamOperatorType.SetWordSpacing] = "Tw";
			m_typeToString[PDFContentStreamOperatorType.SetTextHorizontalScaling] = "Tz";
			m_typeToString[PDFContentStreamOperatorType.VCurveTo] = "v";
			m_typeToString[PDFContentStreamOperatorType.SetLineWidth] = "w";
			m_typeToString[PDFContentStreamOperatorType.SetClipNonZero] = "W";
			m_typeToString[PDFContentStreamOperatorType.SetClipEvenOdd] = "W*";
			m_typeToString[PDFContentStreamOperatorType.YCurveTo] = "y";
			m_typeToString[PDFContentStreamOperatorType.ShowText3] = "'";
			m_typeToString[PDFContentStreamOperatorType.ShowText4] = "\"";
		}

		/// <summary>
		/// Constructs an operator with the specified type.
		/// </summary>
		public PDFContentStreamOperator(PDFContentStreamOperatorType type)
		{
			// The type alone selects the opcode, and it is not checked against the table here, so
			// a missing entry only shows up when the opcode is looked up.
			m_type = type;
		}

		/// <summary>
		/// Gets the context of the operator.
		/// </summary>
		public PDFContentStreamContainer Context
		{
			get
			{
				return m_context;
			}
			internal set
			{
				m_context = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the operator.
		/// </summary>
		public PDFContentStreamOperatorType Type
		{
			get
			{
				return m_type;
			}
			// No check is made here either; a type without a table entry makes later writes throw.
			set
			{
				m_type = value;
			}
		}

		/// <summary>
		/// Gets the opcode of the operator.
		/// </summary>
		public string OpCode
		{
			get
			{
				return m_typeToString[m_type];
			}
		}

		internal void Write(Stream outputStream) { WriteOperator(outputStream); }
		/// <summary>
		/// Writes only the opcode. Operand-free operators use it unchanged, while overrides write
		/// their operands before calling it.
		/// </summary>
		internal virtual void WriteOperator(Stream outputStream)
		{
			// Writes the opcode
			PDFSyntaxWriter.WriteString(outputStream, m_typeToString[m_type]);
		}

		// Operator lookups and writing under the names the parser, transforms and vector code call.
		internal static PDFContentStreamOperatorType AttachPane(byte[] buffer, int length) { return GetOperatorType(buffer, length); }
		internal static string GenerateXmlFile(PDFContentStreamOperatorType opType) { return GetOperatorName(opType); }
		internal void OpenBookmark(Stream outputStream) { WriteOperator(outputStream); }
		/// <summary>
		/// Packs the opcode big-endian, one character per byte, working from the last character
		/// backwards. For example, "cm" gives 'm' 109 × 1 plus 'c' 99 × 256, which is 25453. The
		/// cast does not check that the value is a defined enum member, and an empty string gives
		/// 0.
		/// </summary>
		internal static PDFContentStreamOperatorType GetOperatorType(string opCode)
		{
			int result = 0;
			int mult = 1;

			for (int i = opCode.Length - 1; i >= 0; i--)
			{
				// Each character is taken as its UTF-16 code, so a code above 255 spills into the
				// next byte's position.
				result += opCode[i] * mult;
				// mult goes 1, 256, 65536, 16777216, so four characters fill the int and longer
				// opcodes overflow it.
				mult *= (1 << 8);
			}

			return (PDFContentStreamOperatorType)result;
		}

		internal static string GetOperatorName(PDFContentStreamOperatorType opType)
		{
			return m_typeToString[opType];
		}

		/// <summary>
		/// Uses the same packing as the string overload, but over the first length bytes of a
		/// buffer. "re" as bytes 114 and 101 gives 29285 either way. length must not exceed
		/// buffer.Length or the indexing throws IndexOutOfRangeException.
		/// </summary>
		internal static PDFContentStreamOperatorType GetOperatorType(byte[] buffer, int length)
		{
			int result = 0;
			int mult = 1;

			for (int i = length - 1; i >= 0; i--)
			{
				result += buffer[i] * mult;
				mult *= (1 << 8);
			}

			return  (PDFContentStreamOperatorType)result;
		}
	}
}
