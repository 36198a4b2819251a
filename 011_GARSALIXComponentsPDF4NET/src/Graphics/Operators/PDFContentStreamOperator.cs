namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
    /// This class represents a generic PDF Content
    /// Stream Operator that is used to represent a generic
    /// PDF graphics operator instruction.
    /// <para></para>
    /// An instance of this class is used when the implementation
    /// did not considered the actual type of the operator.
    /// <para></para>
    /// The generic save implementation writes the operator
    /// to the output stream without any operands.
    /// </summary>
    public class PDFContentStreamOperator
    {
        /// <summary>
        /// Shared by every instance and filled once in the static constructor. A type with no entry
        /// here makes OpCode and Save throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<PDFContentStreamOperatorType, string> m_Operators;
        /// <summary>
        /// Set only by the owning content stream. PDFDisplayFormXObjectOperator.FormXObject
        /// dereferences it, so it must be set before that lookup.
        /// </summary>
        private PDFContentStreamContainer m_Context;
        private PDFContentStreamOperatorType m_Type;

        /// <summary>
        /// Constructs an instance of the generic <see cref="PDFContentStreamOperator"/> class.
        /// </summary>
        /// <param name="type">The generic type the operator can have</param>
        public PDFContentStreamOperator(PDFContentStreamOperatorType type)
        {
            // The type is not checked against the table, so an unmapped value fails only when the
            // code is requested.
            m_Type = type;
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static PDFContentStreamOperator()
        {
            // Each operator string comes from SR. A new operator type needs a line here, or it
            // cannot be saved or have its code looked up.
            m_Operators = new Dictionary<PDFContentStreamOperatorType, string>();
            m_Operators[PDFContentStreamOperatorType.CloseFillNonZeroStroke] = SR.GetString(SR.Key50);
            m_Operators[PDFContentStreamOperatorType.FillNonZeroStroke] = SR.GetString(SR.Key77);
            m_Operators[PDFContentStreamOperatorType.CloseFillEvenOddStroke] = SR.GetString(SR.Key51);
            m_Operators[PDFContentStreamOperatorType.FillEvenOddStroke] = SR.GetString(SR.Key52);
            m_Operators[PDFContentStreamOperatorType.BeginMarkedContentPropertyList] = SR.GetString(SR.Key53);
            m_Operators[PDFContentStreamOperatorType.BeginImage] = SR.GetString(SR.Key54);
            m_Operators[PDFContentStreamOperatorType.BeginMarkedContent] = SR.GetString(SR.Key56);
            m_Operators[PDFContentStreamOperatorType.BeginText] = SR.GetString(SR.Key57);
            m_Operators[PDFContentStreamOperatorType.BeginCompatibilitySection] = SR.GetString(SR.Key58);
            m_Operators[PDFContentStreamOperatorType.CCurveTo] = SR.GetString(SR.Key59);
            m_Operators[PDFContentStreamOperatorType.ConcatenateMatrix] = SR.GetString(SR.Key60);
            m_Operators[PDFContentStreamOperatorType.SetFillColorSpace] = SR.GetString(SR.Key63);
            m_Operators[PDFContentStreamOperatorType.SetStrokeColorSpace] = SR.GetString(SR.Key64);
            m_Operators[PDFContentStreamOperatorType.SetLineDashPattern] = SR.GetString(SR.Key65);
            m_Operators[PDFContentStreamOperatorType.SetType3GlyphWidth] = SR.GetString(SR.Key66);
            m_Operators[PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox] = SR.GetString(SR.Key67);
            m_Operators[PDFContentStreamOperatorType.DisplayXObject] = SR.GetString(SR.Key70);
            m_Operators[PDFContentStreamOperatorType.DefineMarkedContentPropertyList] = SR.GetString(SR.Key71);
            m_Operators[PDFContentStreamOperatorType.EndImage] = SR.GetString(SR.Key72);
            m_Operators[PDFContentStreamOperatorType.EndMarkedContent] = SR.GetString(SR.Key73);
            m_Operators[PDFContentStreamOperatorType.EndText] = SR.GetString(SR.Key74);
            m_Operators[PDFContentStreamOperatorType.EndCompatibilitySection] = SR.GetString(SR.Key75);
            m_Operators[PDFContentStreamOperatorType.FillNonZero] = SR.GetString(SR.Key76);
            m_Operators[PDFContentStreamOperatorType.FillNonZero2] = SR.GetString(SR.Key78);
            m_Operators[PDFContentStreamOperatorType.FillOddEven] = SR.GetString(SR.Key79);
            m_Operators[PDFContentStreamOperatorType.SetGrayFill] = SR.GetString(SR.Key80);
            m_Operators[PDFContentStreamOperatorType.SetGrayStroke] = SR.GetString(SR.Key81);
            m_Operators[PDFContentStreamOperatorType.SetGraphicsState] = SR.GetString(SR.Key82);
            m_Operators[PDFContentStreamOperatorType.CloseSubpath] = SR.GetString(SR.Key83);
            m_Operators[PDFContentStreamOperatorType.SetFlatnessTolerance] = SR.GetString(SR.Key84);
            m_Operators[PDFContentStreamOperatorType.BeginImageData] = SR.GetString(SR.Key85);
            m_Operators[PDFContentStreamOperatorType.SetLineJoin] = SR.GetString(SR.Key87);
            m_Operators[PDFContentStreamOperatorType.SetLineCap] = SR.GetString(SR.Key88);
            m_Operators[PDFContentStreamOperatorType.SetCmykFill] = SR.GetString(SR.Key89);
            m_Operators[PDFContentStreamOperatorType.SetCmykStroke] = SR.GetString(SR.Key90);
            m_Operators[PDFContentStreamOperatorType.LineTo] = SR.GetString(SR.Key91);
            m_Operators[PDFContentStreamOperatorType.MoveTo] = SR.GetString(SR.Key92);
            m_Operators[PDFContentStreamOperatorType.SetMiterLimit] = SR.GetString(SR.Key93);
            m_Operators[PDFContentStreamOperatorType.DefineMarkedContent] = SR.GetString(SR.Key94);
            m_Operators[PDFContentStreamOperatorType.EndPath] = SR.GetString(SR.Key95);
            m_Operators[PDFContentStreamOperatorType.SaveGraphicsState] = SR.GetString(SR.Key96);
            m_Operators[PDFContentStreamOperatorType.RestoreGraphicsState] = SR.GetString(SR.Key97);
            m_Operators[PDFContentStreamOperatorType.Rectangle] = SR.GetString(SR.Key98);
            m_Operators[PDFContentStreamOperatorType.SetRgbFill] = SR.GetString(SR.Key99);
            m_Operators[PDFContentStreamOperatorType.SetRgbStroke] = SR.GetString(SR.Key100);
            m_Operators[PDFContentStreamOperatorType.SetRenderingIntent] = SR.GetString(SR.Key101);
            m_Operators[PDFContentStreamOperatorType.CloseStroke] = SR.GetString(SR.Key102);
            m_Operators[PDFContentStreamOperatorType.Stroke] = SR.GetString(SR.Key103);
            m_Operators[PDFContentStreamOperatorType.SetFillColor] = SR.GetString(SR.Key104);
            m_Operators[PDFContentStreamOperatorType.SetStrokeColor] = SR.GetString(SR.Key105);
            m_Operators[PDFContentStreamOperatorType.SetFillColorN] = SR.GetString(SR.Key106);
            m_Operators[PDFContentStreamOperatorType.SetStrokeColorN] = SR.GetString(SR.Key107);
            m_Operators[PDFContentStreamOperatorType.SetShading] = SR.GetString(SR.Key108);
            m_Operators[PDFContentStreamOperatorType.MoveStartNextTextLine] = SR.GetString(SR.Key111);
            m_Operators[PDFContentStreamOperatorType.SetCharacterSpacing] = SR.GetString(SR.Key112);
            m_Operators[PDFContentStreamOperatorType.MoveTextPosition] = SR.GetString(SR.Key114);
            m_Operators[PDFContentStreamOperatorType.MoveTextPositionSetLeading] = SR.GetString(SR.Key115);
            m_Operators[PDFContentStreamOperatorType.SetTextFontAndSize] = SR.GetString(SR.Key117);
            m_Operators[PDFContentStreamOperatorType.ShowText] = SR.GetString(SR.Key118);
            m_Operators[PDFContentStreamOperatorType.ShowText2] = SR.GetString(SR.Key119);
            m_Operators[PDFContentStreamOperatorType.SetTextLeading] = SR.GetString(SR.Key120);
            m_Operators[PDFContentStreamOperatorType.SetTextMatrix] = SR.GetString(SR.Key121);
            m_Operators[PDFContentStreamOperatorType.SetTextRendering] = SR.GetString(SR.Key122);
            m_Operators[PDFContentStreamOperatorType.SetTextRise] = SR.GetString(SR.Key123);
            m_Operators[PDFContentStreamOperatorType.SetWordSpacing] = SR.GetString(SR.Key124);
            m_Operators[PDFContentStreamOperatorType.SetTextHorizontalScaling] = SR.GetString(SR.Key125);
            m_Operators[PDFContentStreamOperatorType.VCurveTo] = SR.GetString(SR.Key126);
            m_Operators[PDFContentStreamOperatorType.SetLineWidth] = SR.GetString(SR.Key127);
            m_Operators[PDFContentStreamOperatorType.SetClipNonZero] = SR.GetString(SR.Key128);
            m_Operators[PDFContentStreamOperatorType.SetClipEvenOdd] = SR.GetString(SR.Key129);
            m_Operators[PDFContentStreamOperatorType.YCurveTo] = SR.GetString(SR.Key130);
            m_Operators[PDFContentStreamOperatorType.ShowText3] = SR.GetString(SR.Key131);
            m_Operators[PDFContentStreamOperatorType.ShowText4] = SR.GetString(SR.Key132);
        }
        /// <summary>
        /// Gets or sets the content stream object that owns this operator
        /// </summary>
        public PDFContentStreamContainer Context
        {
            get
            {
                return m_Context;
            }
            internal set
            {
                m_Context = value;
            }
        }

        /// <summary>
        /// Gets the type of this operator
        /// </summary>
        public PDFContentStreamOperatorType Type
        {
            get
            {
                return m_Type;
            }
            // Setting Type on a subclass changes the code its Save writes but not the operands it
            // writes.
            set
            {
                m_Type = value;
            }
        }

        /// <summary>
        /// The string operator representation, for instance the BMC represents: Begin Marked Content
        /// </summary>
        public string OpCode
        {
            get
            {
                // Throws KeyNotFoundException for a type missing from the table.
                return m_Operators[m_Type];
            }
        }

        /// <summary>
        /// This method is used to allow the operator to add its 
        /// operands to the content stream object. It also adds the
        /// operator code to the output stream.
        /// <para></para>
        /// This is very useful for making your operator save its operands
        /// when they have been set by a specific operator instance.
        /// </summary>
        /// <param name="outStream">The output stream</param>
        internal virtual void Save(Stream outStream)
        {
            // The generic form writes only the operator code, with no operands. Subclasses write
            // their operands first and then call this.
            ToolboxService.SortEmulator(outStream, m_Operators[m_Type]);
        }
        
        /// <summary>
        /// This method allows to return an operator type
        /// for a specific operator code in the content stream
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        internal static PDFContentStreamOperatorType ParseOperatorType(string content)
        {
            // Packs the characters big-endian in base 256. For example, "BT" gives 66*256 + 84 =
            // 16980, so the enum values must be defined by the same packing. An empty string gives
            // 0.
            Int32 value = 0;
            Int32 j = 1;
            // The multiplier j grows by 256 for each character, so only codes of up to four
            // characters fit an Int32 without overflow.
            for (Int32 i = content.Length - 1; i >= 0; i--)
            {
                // Each char adds its full UTF-16 value. This matches the byte overload only while
                // the characters are below 256.
                value += content[i] * j;
                j = j * 256;
            }
            // The cast never fails. An unknown code yields an enum value that may not be defined,
            // and the table has no entry for it.
            return ((PDFContentStreamOperatorType)value);
        }

        /// <summary>
        /// This method allows translating an operator type to a string 
        /// representation
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        internal static string GetOperatorCode(PDFContentStreamOperatorType op)
        {
            // Throws KeyNotFoundException for an unmapped type. Callers get no fallback string.
            return m_Operators[op];
        }

        /// <summary>
        /// This method allows to return an operator type
        /// for the first bytes of a buffer in the content stream
        /// </summary>
        /// <param name="content"></param>
        /// <param name="lastID"></param>
        /// <returns></returns>
        internal static PDFContentStreamOperatorType ParseOperatorType(byte[] content, Int32 lastID)
        {
            // Same packing as the string overload, over the first lastID bytes of the buffer, so
            // both overloads agree for ASCII codes.
            Int32 value = 0;
            Int32 j = 1;
            // lastID is the length of the code. A lastID of 0 gives 0, and a lastID greater than
            // content.Length throws IndexOutOfRangeException.
            for (Int32 i = lastID - 1; i >= 0; i--)
            {
                value += content[i] * j;
                j = j * 256;
            }
            return ((PDFContentStreamOperatorType)value);
        }
    }
}
