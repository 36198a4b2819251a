/*
 * Emits PDF content-stream operators for a canvas. Each public method appends one operator and its
 * operands as text to the stream that the wrapped PDFCanvas exposes through
 * CurrentContent.InternalStream. Numeric operands go through WriteDoubles or WriteInteger. Fonts,
 * colour spaces, patterns, shadings, XObjects and graphics states are first turned into resource
 * names by the canvas's ResourceManager. Marked-content properties and text strings are serialized
 * by a temporary PDFIOManager over the same stream. Only the canvas reference is kept, so pairing
 * q/Q, BT/ET, BX/EX, BI/ID/EI and BMC or BDC with EMC is left to the caller.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFContentStream
    {
        /// <summary>
        /// Every write looks up the canvas's current content again on each call, so output goes to
        /// whatever content the canvas holds at that moment.
        /// </summary>
        private PDFCanvas activeManager;

        public PDFContentStream(PDFCanvas graphics)
        {
            // A null canvas is rejected here so that none of the writing methods below has to
            // check it.
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            this.activeManager = graphics;
        }

        public void WriteByte(byte b)
        {
            // The byte is written raw with no separator, so callers mixing raw bytes with
            // operators must supply their own whitespace.
            activeManager.CurrentContent.InternalStream.WriteByte(b);
        }

        public void WriteBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            // Delegates to the ranged overload with the whole array, so an empty array writes
            // nothing.
            this.WriteBytes(buffer, 0, buffer.Length);
        }

        public void AddOperator(Operators.PDFContentStreamOperator op)
        {
            // The operator object serializes itself straight into the current content stream,
            // bypassing the string writers used by the other methods.
            op.Write(activeManager.CurrentContent.InternalStream);
        }

        /// <summary>
        /// Clears the contents of the content stream.
        /// </summary>
        public void Clear()
        {
            // Delegates to the canvas, which owns the content; this class holds no buffered state
            // that would also need resetting.
            activeManager.ClearContent();
        }

        public void ResetPDFCoordinateSystem()
        {
            // Both coordinate-system methods only forward to the canvas's resource manager and
            // write nothing to the stream themselves.
            activeManager.ResourceManager.ResetCoordinateSystem();
        }

        public void RestoreVisualCoordinateSystem()
        {
            activeManager.ResourceManager.RestoreCoordinateSystem();
        }

        public void WriteBytes(byte[] buffer, Int32 offset, Int32 count)
        {
            // Offset and count are handed to the stream's Write unchanged; the array overload
            // above funnels into this one.
            activeManager.CurrentContent.InternalStream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Inserts a close path, fill and stroke path operator
        /// </summary>
        public void CloseFillNonZeroStroke(PDFFillMode fillMode)
        {
            // NonZeroWinding selects b and any other fill mode selects the even-odd variant b*;
            // both close the subpath, fill it and then stroke it.
            activeManager.CurrentContent.InternalStream.WriteString((fillMode == PDFFillMode.NonZeroWinding ? "b " : "b* "));
        }

        /// <summary>
        /// Inserts a fill and stroke path operator
        /// </summary>
        public void FillNonZeroStroke(PDFFillMode fillMode)
        {
            // Same selection as above but without closing the subpath: B for nonzero winding, B*
            // otherwise.
            activeManager.CurrentContent.InternalStream.WriteString((fillMode == PDFFillMode.NonZeroWinding ? "B " : "B* "));
        }

        public void BeginMarkedContentWithPropertyList(PDFCosName tag, PDFCosObject properties)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }
            // Only a name, which refers to a Properties resource, or an inline dictionary is a
            // valid BDC operand; anything else is rejected before any byte is written.
            if (properties.Type != PDFCosObjectType.Name && properties.Type != PDFCosObjectType.Dictionary)
            {
                throw new ArgumentOutOfRangeException("properties", "properties must be either a dictionary or a name object.");
            }
            // A throwaway IO manager with a fresh serialization context writes the COS objects in
            // PDF syntax at the stream's current position.
            IPDFIOManager writer = new PDFIOManager(0, activeManager.CurrentContent.InternalStream, new PDFSerializationContext(), false);
            tag.WriteTo(writer, 0);
            properties.WriteTo(writer, 0);
            // The leading space keeps BDC apart from the last serialized token, whatever that
            // token ends with.
            activeManager.CurrentContent.InternalStream.WriteString(" BDC ");
        }

        public void BeginInlineImage()
        {
            // BI must be followed by the image's key/value pairs, then BeginInlineImageData, the
            // raw data and EndInlineImage; nothing here enforces that sequence.
            activeManager.CurrentContent.InternalStream.WriteString("BI ");
        }

        public void BeginMarkedContent(PDFCosName tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            String name = tag.Value;
            // The tag's text goes through PDFSerializer.FormatName and is written directly before
            // BMC, instead of being serialized through an IO manager as in the BDC method.
            name = PDFSerializer.FormatName(name, true);
            activeManager.CurrentContent.InternalStream.WriteString(name + " BMC ");
        }

        public void BeginText()
        {
            // The text-showing and text-positioning methods below belong between BeginText and
            // EndText.
            activeManager.CurrentContent.InternalStream.WriteString("BT ");
        }

        public void BeginCompatibilitySection()
        {
            // Operators between BX and EX that a reader does not recognise are ignored rather than
            // treated as errors, as the PDF standard defines.
            activeManager.CurrentContent.InternalStream.WriteString("BX ");
        }

        /// <summary>
        /// Adds a cubic bezier curve, x1, y1 and x2, y2 are control points, x3, y3 is the end point.
        /// </summary>
        public void CCurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // The six values become the operands of c; the curve starts at the current point, so a
            // MoveTo or an earlier segment must come first.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x1, y1, x2, y2, x3, y3 });
            activeManager.CurrentContent.InternalStream.WriteString("c ");
        }

        /// <summary>
        /// Modifies the current transformation matrix by premultiplying it with the specified matrix.
        /// </summary>
        public void ConcatenateMatrix(double a, double b, double c, double d, double e, double f)
        {
            // Values a to f form the matrix [a b c d e f]; for example 1 0 0 1 100 50 shifts later
            // drawing 100 units right and 50 up.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { a, b, c, d, e, f });
            activeManager.CurrentContent.InternalStream.WriteString("cm ");
        }

        /// <summary>
        /// Sets the colorspace for non-stroking operations.
        /// </summary>
        public void SetFillColorSpace(PDFColorSpace colorSpace)
        {
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace");
            }
            // The colour space becomes a resource name used as the cs operand; SetFillColor or
            // SetFillColorN then supplies the components.
            String colorSpaceName = activeManager.ResourceManager.GetColorSpaceName(colorSpace);
            activeManager.CurrentContent.InternalStream.WriteString(colorSpaceName + " cs ");
        }

        /// <summary>
        /// Sets the colorspace for stroking operations.
        /// </summary>
        public void SetStrokeColorSpace(PDFColorSpace colorSpace)
        {
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace");
            }

            String colorSpaceName = activeManager.ResourceManager.GetColorSpaceName(colorSpace);
            // Same lookup as the fill version; CS affects stroking operations only.
            activeManager.CurrentContent.InternalStream.WriteString(colorSpaceName + " CS ");
        }

        public void SetLineDashPattern(double dashPhase, double[] dashPattern)
        {

            // The pattern is written as a bracketed array, and a null or empty pattern gives an
            // empty array, which draws a solid line; pattern {3, 2} with phase 0 draws 3 units on
            // and 2 off.
            activeManager.CurrentContent.InternalStream.WriteString("[");
            if (dashPattern != null && dashPattern.Length > 0)
            {
                activeManager.CurrentContent.InternalStream.WriteDoubles(dashPattern);
            }
            activeManager.CurrentContent.InternalStream.WriteString("]");
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { dashPhase });
            activeManager.CurrentContent.InternalStream.WriteString("d ");
        }

        public void ShowImage(PDFImage image)
        {
            // The image's COS dictionary becomes an XObject resource name painted by Do; the image
            // fills the unit square of the current matrix, so a ConcatenateMatrix call normally
            // comes first.
            String imageName = activeManager.ResourceManager.GetXObjectName(image.CosDictionary);
            activeManager.CurrentContent.InternalStream.WriteString(imageName + " Do ");
        }

        public void ShowFormXObject(PDFFormXObject xObject)
        {
            // Forms share the XObject resource lookup with images and are painted by the same Do
            // operator.
            String xObjectName = activeManager.ResourceManager.GetXObjectName(xObject.CosDictionary);
            activeManager.CurrentContent.InternalStream.WriteString(xObjectName + " Do ");
        }

        public void DefineMarkedContentPointWithPropertyList(PDFCosName tag, PDFCosObject properties)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }
            // Validation and serialization mirror the BDC method, but DP marks a single point and
            // opens no sequence, so no EndMarkedContent follows.
            if (properties.Type != PDFCosObjectType.Name && properties.Type != PDFCosObjectType.Dictionary)
            {
                throw new ArgumentOutOfRangeException("properties", "properties must be either a dictionary or a name object.");
            }
            IPDFIOManager writer = new PDFIOManager(0, activeManager.CurrentContent.InternalStream, new PDFSerializationContext(), false);
            tag.WriteTo(writer, 0);
            properties.WriteTo(writer, 0);
            activeManager.CurrentContent.InternalStream.WriteString(" DP ");
        }

        public void EndInlineImage()
        {
            activeManager.CurrentContent.InternalStream.WriteString("EI ");
        }

        public void EndMarkedContent()
        {
            // Closes the innermost sequence opened by either BeginMarkedContent method.
            activeManager.CurrentContent.InternalStream.WriteString("EMC ");
        }

        public void EndText()
        {
            activeManager.CurrentContent.InternalStream.WriteString("ET ");
        }

        public void EndCompatibilitySection()
        {
            activeManager.CurrentContent.InternalStream.WriteString("EX ");
        }

        /// <summary>
        /// Fills a path using the current non-stroking colour.
        /// </summary>
        public void FillPath(PDFFillMode fillMode)
        {
            // f fills with the nonzero winding rule and f* with even-odd; any mode other than
            // NonZeroWinding picks f*.
            activeManager.CurrentContent.InternalStream.WriteString((fillMode == PDFFillMode.NonZeroWinding ? "f " : "f* "));
        }

        public void SetGrayFillColor(double g)
        {
            // Gray levels are clamped to 0..1: -0.5 becomes 0, 1.7 becomes 1, and 0.3 is written
            // unchanged.
            g = (g < 0d) ? 0 : ((g > 1d) ? 1 : g);
            
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { g });
            activeManager.CurrentContent.InternalStream.WriteString("g ");
        }

        public void SetGrayStrokeColor(double g)
        {
            // Same clamp as the fill gray; G sets the stroking colour and switches its colour
            // space to DeviceGray.
            g = (g < 0d) ? 0 : ((g > 1d) ? 1 : g);
            
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { g });
            activeManager.CurrentContent.InternalStream.WriteString("G ");
        }

        public void SetExtendedGraphicsState(PDFExtendedGraphicState gs)
        {
            // The graphics state dictionary is mapped to an ExtGState resource name and applied
            // with gs.
            string name = activeManager.ResourceManager.GetExtGStateName(gs);
            activeManager.CurrentContent.InternalStream.WriteString(name + " gs ");
        }

        public void CloseSubpath()
        {
            // h adds a straight segment back to the subpath's start point and paints nothing.
            activeManager.CurrentContent.InternalStream.WriteString("h ");
        }

        public void SetFlatnessTolerance(double flatness)
        {
            // Flatness is clamped to 0..100, the range the PDF standard allows: 150 becomes 100
            // and -2 becomes 0.
            flatness = (flatness < 0d) ? 0 : ((flatness > 100d) ? 100 : flatness);
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { flatness });
            activeManager.CurrentContent.InternalStream.WriteString("i ");
        }

        public void BeginInlineImageData()
        {
            // ID ends the inline image dictionary; the raw image data must follow immediately,
            // then EndInlineImage.
            activeManager.CurrentContent.InternalStream.WriteString("ID ");
        }

        public void SetLineJoin(PDFLineJoin lineJoin)
        {
            // The enum value is cast to Int32 and written as a number before j.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { (Int32)lineJoin });
            activeManager.CurrentContent.InternalStream.WriteString("j ");
        }

        public void SetLineCap(PDFLineCap lineCap)
        {
            // As with the join, the cap enum is written as its integer value, here before J.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { (Int32)lineCap });
            activeManager.CurrentContent.InternalStream.WriteString("J ");
        }

        public void SetCmykFillColor(double c, double m, double y, double k)
        {
            // CMYK components are written unchanged in c, m, y, k order; k also switches the fill
            // colour space to DeviceCMYK.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { c, m, y, k });
            activeManager.CurrentContent.InternalStream.WriteString("k ");
        }

        public void SetCmykStrokeColor(double c, double m, double y, double k)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[]{ c, m, y, k });
            activeManager.CurrentContent.InternalStream.WriteString("K ");
        }

        /// <summary>
        /// Appends a straight line segment from the current point to the point specifed in the parameter list.
        /// </summary>
        public void LineTo(double x, double y)
        {
            // The segment starts at the current point, so a MoveTo must have begun the path.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x, y });
            activeManager.CurrentContent.InternalStream.WriteString("l ");
        }

        /// <summary>
        /// Sets the current point of a path.
        /// </summary>
        public void MoveTo(double x, double y)
        {
            // m starts a new subpath at this point, and later LineTo and curve calls extend it.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x, y });
            activeManager.CurrentContent.InternalStream.WriteString("m ");
        }

        public void SetMiterLimit(double miterLimit)
        {
            // The limit is written as given and only matters for mitre joins chosen through
            // SetLineJoin.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { miterLimit });
            activeManager.CurrentContent.InternalStream.WriteString("M ");
        }

        public void DefineMarkedContentPoint(PDFCosName tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            String name = tag.Value;
            name = PDFSerializer.FormatName(name, true);
            // Formatted as in BeginMarkedContent; MP marks a single point, so no EMC follows.
            activeManager.CurrentContent.InternalStream.WriteString(name + " MP ");
        }

        public void EndPath()
        {
            // n ends the path without painting it, typically right after SetClipPath to apply a
            // clip without drawing.
            activeManager.CurrentContent.InternalStream.WriteString("n ");
        }

        public void SaveGraphicsState()
        {
            // Each q pushes the whole graphics state, including colours and matrix, and needs a
            // matching RestoreGraphicsState; calls are not counted here.
            activeManager.CurrentContent.InternalStream.WriteString("q ");
        }

        public void RestoreGraphicsState()
        {
            activeManager.CurrentContent.InternalStream.WriteString("Q ");
        }

        public void Rectangle(double x, double y, double width, double height)
        {
            // Adds a complete closed subpath; for example 10 10 100 50 covers x from 10 to 110 and
            // y from 10 to 60.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x, y, width, height });
            activeManager.CurrentContent.InternalStream.WriteString("re ");
        }

        public void SetRgbFillColor(double r, double g, double b)
        {
            // RGB components are written as given and switch the fill colour space to DeviceRGB.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { r, g, b });
            activeManager.CurrentContent.InternalStream.WriteString("rg ");
        }

        public void SetRgbStrokeColor(double r, double g, double b)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { r, g, b });
            activeManager.CurrentContent.InternalStream.WriteString("RG ");
        }

        public void CloseAndStrokePath()
        {
            // s closes the current subpath before stroking, while StrokePath strokes without
            // closing.
            activeManager.CurrentContent.InternalStream.WriteString("s ");
        }

        public void StrokePath()
        {
            activeManager.CurrentContent.InternalStream.WriteString("S ");
        }

        public void SetFillColor(double[] color)
        {
            // sc takes one value per component of the current fill colour space, and the array is
            // written as is, so its length must match.
            activeManager.CurrentContent.InternalStream.WriteDoubles(color);
            activeManager.CurrentContent.InternalStream.WriteString("sc ");
        }

        public void SetStrokeColor(double[] color)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(color);
            activeManager.CurrentContent.InternalStream.WriteString("SC ");
        }

        public void SetFillColorN(double[] color)
        {
            // Each single-argument overload passes null for the other argument to the combined
            // method.
            SetFillColorN(color, null);
        }

        public void SetFillColorN(PDFPattern pattern)
        {
            SetFillColorN(null, pattern);
        }

        public void SetFillColorN(double[] color, PDFPattern pattern)
        {
            // Components come before the pattern name, the operand order scn expects for
            // uncoloured patterns; if both arguments are null only the operator is written.
            if (color != null)
            {
                activeManager.CurrentContent.InternalStream.WriteDoubles(color);
            }
            if (pattern != null)
            {
                // The pattern becomes a Pattern resource name, followed by a space that separates
                // it from scn.
                String patternName = activeManager.ResourceManager.GetPatternName(pattern);
                activeManager.CurrentContent.InternalStream.WriteString(patternName + " ");
            }
            activeManager.CurrentContent.InternalStream.WriteString("scn ");
        }

        public void SetStrokeColorN(double[] color)
        {
            SetStrokeColorN(color, null);
        }

        public void SetStrokeColorN(PDFPattern pattern)
        {
            SetStrokeColorN(null, pattern);
        }

        public void SetStrokeColorN(double[] color, PDFPattern pattern)
        {
            if (color != null)
            {
                activeManager.CurrentContent.InternalStream.WriteDoubles(color);
            }
            if (pattern != null)
            {
                String patternName = activeManager.ResourceManager.GetPatternName(pattern);
                activeManager.CurrentContent.InternalStream.WriteString(patternName + " ");
            }
            // Mirrors the fill version but ends with SCN for the stroking colour.
            activeManager.CurrentContent.InternalStream.WriteString("SCN ");
        }

        public void ShowShading(PDFShading sh)
        {
            if (sh == null)
            {
                throw new ArgumentNullException("sh");
            }
            String shadingName = activeManager.ResourceManager.GetShadingName(sh);
            // The shading becomes a resource name, and sh paints it over the current clip region
            // without any path.
            activeManager.CurrentContent.InternalStream.WriteString(shadingName + " sh ");
        }

        public void MoveToStartOfNextTextLine()
        {
            // T* moves to the next line using the leading set by SetTextLeading or
            // MoveTextPositionAndSetLeading.
            activeManager.CurrentContent.InternalStream.WriteString("T* ");
        }

        public void SetCharacterSpacing(double characterSpacing)
        {
            // Character spacing is added after every glyph, in unscaled text space units.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { characterSpacing });
            activeManager.CurrentContent.InternalStream.WriteString("Tc ");
        }

        public void MoveTextPosition(double tx, double ty)
        {
            // tx and ty are offsets from the start of the current line, not from the last glyph
            // shown.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { tx, ty });
            activeManager.CurrentContent.InternalStream.WriteString("Td ");
        }

        public void MoveTextPositionAndSetLeading(double tx, double ty)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { tx, ty });
            activeManager.CurrentContent.InternalStream.WriteString("TD ");
        }

        public void SetTextFontAndSize(PDFFont font, double size)
        {
            if (font == null)
            {
                throw new ArgumentNullException("font");
            }

            // The font becomes its Font resource name; the name and size are the two operands of
            // Tf.
            String fontName = activeManager.ResourceManager.GetFontName(font);
            activeManager.CurrentContent.InternalStream.WriteString(fontName + " ");

            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { size });
            activeManager.CurrentContent.InternalStream.WriteString("Tf ");
        }

        public void ShowText(PDFCosBinaryString text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            // The string object serializes itself through a throwaway IO manager, so its PDF
            // string syntax comes from the COS layer, and Tj follows it.
            IPDFIOManager writer = new PDFIOManager(0, activeManager.CurrentContent.InternalStream, new PDFSerializationContext(), false);
            text.WriteTo(writer, 0);
            activeManager.CurrentContent.InternalStream.WriteString("Tj ");
        }

        public void ShowTextArray(PDFCosArray textArray)
        {
            if (textArray == null)
            {
                throw new ArgumentNullException("textArray");
            }
            IPDFIOManager writer = new PDFIOManager(0, activeManager.CurrentContent.InternalStream, new PDFSerializationContext(), false);
            // The array can mix strings and numbers; TJ shows the strings and moves the next glyph
            // by each number in thousandths of a text space unit.
            textArray.WriteTo(writer, 0);
            activeManager.CurrentContent.InternalStream.WriteString("TJ ");
        }

        public void SetTextLeading(double textLeading)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { textLeading });
            activeManager.CurrentContent.InternalStream.WriteString("TL ");
        }

        public void SetTextMatrix(double a, double b, double c, double d, double e, double f)
        {
            // Tm replaces the text matrix and text line matrix instead of concatenating with them.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { a, b, c, d, e, f });
            activeManager.CurrentContent.InternalStream.WriteString("Tm ");
        }

        public void SetTextRendering(PDFTextRenderingMode textRenderingMode)
        {
            // Unlike most numeric operands, the rendering mode goes through WriteInteger as an
            // Int64, so it is written as an integer.
            activeManager.CurrentContent.InternalStream.WriteInteger(new Int64[] { (Int32) textRenderingMode });
            activeManager.CurrentContent.InternalStream.WriteString("Tr ");
        }

        public void SetTextRise(double textRise)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { textRise });
            activeManager.CurrentContent.InternalStream.WriteString("Ts ");
        }

        public void SetWordSpacing(double wordSpacing)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { wordSpacing });
            activeManager.CurrentContent.InternalStream.WriteString("Tw ");
        }

        public void SetTextHorizontalScaling(double horizontalScaling)
        {
            // Tz takes a percentage: 100 leaves glyphs unchanged and 50 halves their width.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { horizontalScaling });
            activeManager.CurrentContent.InternalStream.WriteString("Tz ");
        }

        public void VCurveTo(double x2, double y2, double x3, double y3)
        {
            // v uses the current point as the first control point, so only the second control
            // point and the end point are written.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x2, y2, x3, y3 });
            activeManager.CurrentContent.InternalStream.WriteString("v ");
        }

        public void SetLineWidth(double lineWidth)
        {
            // A width of 0 means the thinnest line the device can render.
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { lineWidth });
            activeManager.CurrentContent.InternalStream.WriteString("w ");
        }

        /// <summary>
        /// Clip operator
        /// </summary>
        public void SetClipPath(PDFFillMode fillMode)
        {
            // W and W* only mark the path for clipping; the clip takes effect after the next
            // path-painting operator, usually EndPath.
            activeManager.CurrentContent.InternalStream.WriteString((fillMode == PDFFillMode.NonZeroWinding ? "W " : "W* "));
        }

        /// <summary>
        /// Writes a cubic bezier curve. Point x1, y1 is a control point and x3, y3 is the end point.
        /// </summary>
        public void YCurveTo(double x1, double y1, double x3, double y3)
        {
            activeManager.CurrentContent.InternalStream.WriteDoubles(new double[] { x1, y1, x3, y3 });
            // y uses the end point (x3, y3) as the second control point, so four values are
            // written.
            activeManager.CurrentContent.InternalStream.WriteString("y ");
        }
    }
}
