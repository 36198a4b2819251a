/*
 * Reads TrueType glyph records from the font's glyph stream and turns them into outlines measured
 * in em units. GetGlyph finds a record through the font's offset table and builds a matrix that
 * scales by 1/UnitsPerEm, optionally fitted to a requested width. It then hands the record to the
 * simple or the composite reader. The composite reader collects its component records and reads
 * each component with a combined matrix, recursing into nested composites. Simple glyphs are
 * decoded into points and flags, and BuildContour turns those into moves, lines and curves. All
 * readers share the stream position, the scratch buffer and the set of composites currently being
 * expanded.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using App.Graphics;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using App.Primitives;
using CMapCodespace;
using Compression.Filters;
using Fonts.Tables;
using PageModel;

#endregion

namespace PdfAppearance
{
    internal class GlyphLoader
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="font">Font whose glyph data is read.</param>
        internal GlyphLoader(TrueTypeFont font)
        {
            this.font = font;
            // A 32-byte scratch array handed to every CidGidReader multi-byte read, so integer
            // reads allocate nothing.
            this.buffer = new byte[0x20];
        }

        /// <summary>
        /// Converts glyph to a vector object
        /// </summary>
        /// <param name="glyphIndex">Index of the glyph.</param>
        /// <param name="ignoreWidth">When true, the glyph is not fitted to the requested width.</param>
        /// <param name="width">Requested advance width in font units.</param>
        /// <returns>The glyph outline; empty when the glyph cannot be read.</returns>
        internal GlyphOutline GetGlyph(int glyphIndex, bool ignoreWidth, double width)
        {
            GlyphOutline outline = new GlyphOutline();

            try
            {
                // The upper bound leaves room for GlyphOffsets[glyphIndex + 1], because a record's
                // length is the difference between consecutive offsets.
                if ((glyphIndex >= 0) &&
                    (font.GlyphOffsets != null) &&
                    (glyphIndex < font.GlyphOffsets.Length - 1))
                {
                    uint offset = (uint)font.GlyphOffsets[glyphIndex];
                    // A record no longer than 10 bytes (contour count plus four bounding-box
                    // values) has no outline data, so the outline stays empty.
                    if (((uint)(font.GlyphOffsets[glyphIndex + 1] - offset)) > 10)
                    {
                        font.GlyphStream.Seek(font.GlyphOffsets[glyphIndex], SeekOrigin.Begin);
                        short contourCount = CidGidReader.ReadInt16(font.GlyphStream, buffer);
                        // Scaling by 1/UnitsPerEm gives em units; with 2048 units per em, a
                        // coordinate of 1024 becomes 0.5.
                        App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix(1d / font.UnitsPerEm, 0.0, 0.0, 1d / font.UnitsPerEm, 0.0, 0.0);
                        // Width fitting compares the requested width with the hmtx advance, both
                        // in font units, and only applies when the glyph has a positive advance.
                        if (!ignoreWidth && (width > 0.0))
                        {
                            HmtxTable metrics = font.HmtxTable;
                            if (metrics != null && glyphIndex < metrics.advanceWidths.Length)
                            {
                                int advance = metrics.advanceWidths[glyphIndex];
                                if (advance > 0)
                                {
                                    // A narrower glyph is shifted right by the spare width and not
                                    // stretched: with 1000 units per em, advance 500 and width
                                    // 600, TX becomes 0.1.
                                    if (advance < width)
                                    {
                                        matrix.TX = (width - advance) / font.UnitsPerEm;
                                    }
                                    else
                                    {
                                        // A wider glyph is squeezed horizontally: with advance 800
                                        // and width 600 at 1000 units per em, M11 goes from 0.001
                                        // to 0.00075.
                                        matrix.M11 = (matrix.M11 * width) / advance;
                                    }
                                }
                            }
                        }
                        // Any contour count that is not positive is handled as a composite glyph.
                        if (contourCount > 0)
                        {
                            font.GlyphStream.Seek(-2L, SeekOrigin.Current);
                            ReadSimpleGlyph(glyphIndex, outline, null);

                        }
                        else
                        {
                            // Marking this glyph as being expanded means a component that refers
                            // back to it is skipped rather than recursed into.
                            compositeGlyphs.Add(glyphIndex);
                            try
                            {
                                // The stream is still positioned just after the contour count,
                                // which is where ReadCompositeGlyph expects to start.
                                ReadCompositeGlyph(outline, null);
                            }
                            finally
                            {
                                // Removal in finally keeps the set accurate even when reading
                                // throws, so later calls on this instance are unaffected.
                                compositeGlyphs.Remove(glyphIndex);
                            }
                        }
                        // The em and width matrix is applied last, after component matrices have
                        // already been baked into the points.
                        for (int contourIndex = 0; contourIndex < outline.Contours.Count; contourIndex++)
                        {
                            outline.Contours[contourIndex].Transform(matrix);
                        }
                    }
                }
            }
            catch
            {
            }

            // Any read failure is swallowed, so the caller gets whatever contours were gathered
            // before the failure, possibly none.
            return outline;
        }

        /// <summary>
        /// Converts a glyph to a vector object
        /// </summary>
        /// <param name="glyphIndex">Index of the glyph.</param>
        /// <param name="outline">Outline that receives the contour.</param>
        /// <param name="matrix">Optional transformation applied to the points.</param>
        private void ReadSimpleGlyph(int glyphIndex, GlyphOutline outline, App.Primitives.AffineMatrix matrix)
        {
            MemoryStream glyphStream = font.GlyphStream;
            // Repeats the bounds and length checks because composite components reach this method
            // with their own glyph index.
            if (((glyphIndex >= 0) &&
                (glyphIndex + 1 < font.GlyphOffsets.Length)))
            {
                uint offset = (uint)font.GlyphOffsets[glyphIndex];
                if (((uint)(font.GlyphOffsets[glyphIndex + 1] - offset)) > 10)
                {
                    font.GlyphStream.Seek(font.GlyphOffsets[glyphIndex], SeekOrigin.Begin);
                    short contourCount = CidGidReader.ReadInt16(font.GlyphStream, buffer);
                    // Only contour counts from 1 to 128 are decoded; any other count adds nothing
                    // to the outline.
                    if ((contourCount > 0) && (contourCount <= 0x80))
                    {
                        // Skips the four bounding-box values.
                        CidGidReader.ReadInt16(font.GlyphStream, buffer);
                        CidGidReader.ReadInt16(font.GlyphStream, buffer);
                        CidGidReader.ReadInt16(font.GlyphStream, buffer);
                        CidGidReader.ReadInt16(font.GlyphStream, buffer);
                        // The four phantom points start at the origin and are appended after the
                        // real points.
                        PdfPoint[] phantomPoints = new PdfPoint[] { new PdfPoint(), new PdfPoint(), new PdfPoint(), new PdfPoint() };
                        int index = 0;
                        ushort[] endPoints = new ushort[contourCount];
                        for (index = 0; index < contourCount; index++)
                        {
                            endPoints[index] = CidGidReader.ReadUInt16(glyphStream, buffer);
                        }
                        // Hinting instructions are not interpreted, so their bytes are skipped by
                        // seeking past their length.
                        int instructionLength = CidGidReader.ReadUInt16(glyphStream, buffer);
                        glyphStream.Seek(instructionLength, SeekOrigin.Current);
                        // The last contour's end index gives the point count; end points {3, 9}
                        // mean 10 points.
                        int pointCount = endPoints[endPoints.Length - 1] + 1;
                        PdfPoint[] points = new PdfPoint[pointCount + 4];
                        byte[] flags = new byte[pointCount + 4];
                        for (index = 0; index < pointCount; index++)
                        {
                            byte flag = CidGidReader.ReadUInt8(glyphStream);
                            flags[index] = flag;
                            points[index] = new PdfPoint();
                            // Flag bit 0x08 means the next byte repeats this flag that many more
                            // times; flag 0x09 with count 3 fills four slots. Copies past
                            // pointCount are dropped, while index still advances so the outer loop
                            // ends.
                            if ((flags[index] & 8) == 8)
                            {
                                byte repeat;
                                for (repeat = CidGidReader.ReadUInt8(glyphStream); repeat > 0; repeat = (byte)(repeat - 1))
                                {
                                    index++;
                                    if (index < pointCount)
                                    {
                                        flags[index] = flag;
                                        points[index] = new PdfPoint();
                                    }
                                }
                            }
                        }
                        int delta = 0;
                        int coordinate = 0;
                        for (index = 0; index < pointCount; index++)
                        {
                            delta = 0;
                            // X deltas: bit 0x02 reads one unsigned byte, made negative when 0x10
                            // is clear. Without 0x02, a clear 0x10 reads a signed 16-bit delta,
                            // and a set 0x10 keeps the previous coordinate.
                            if ((flags[index] & 2) != 0)
                            {
                                delta = CidGidReader.ReadUInt8(glyphStream);
                                if ((flags[index] & 0x10) == 0)
                                {
                                    delta = -delta;
                                }
                            }
                            else if ((flags[index] & 0x10) == 0)
                            {
                                delta = CidGidReader.ReadInt16(glyphStream, buffer);
                            }
                            // Stored coordinates are deltas, so the running sum gives absolute
                            // positions; deltas 100, -30, 0 yield 100, 70, 70.
                            coordinate += delta;
                            points[index].X = coordinate;
                            // Masking with 0xED clears bits 0x02 and 0x10. BuildContour then reads
                            // flags & 3 as just the on-curve bit, because a value of 2 there means
                            // a cubic control point.
                            flags[index] = (byte)(flags[index] & 0xed);
                        }
                        delta = 0;
                        coordinate = 0;
                        for (index = 0; index < pointCount; index++)
                        {
                            delta = 0;
                            // Y deltas follow the same rules as X, using bit 0x04 for byte-sized
                            // values and 0x20 for sign or repeat.
                            if ((flags[index] & 4) != 0)
                            {
                                delta = CidGidReader.ReadUInt8(glyphStream);
                                if ((flags[index] & 0x20) == 0)
                                {
                                    delta = -delta;
                                }
                            }
                            else if ((flags[index] & 0x20) == 0)
                            {
                                delta = CidGidReader.ReadInt16(glyphStream, buffer);
                            }
                            coordinate += delta;
                            points[index].Y = coordinate;
                            flags[index] = (byte)(flags[index] & 0xed);
                        }
                        // Phantom points sit at indices pointCount to pointCount + 3, beyond every
                        // contour end index, so BuildContour never draws them.
                        Array.Copy(phantomPoints, 0, points, pointCount, 4);
                        pointCount += 4;
                        // When the first phantom point has a nonzero X, every point, phantoms
                        // included, is shifted left by that amount.
                        if (phantomPoints[0].X != 0.0)
                        {
                            double shiftX = phantomPoints[0].X;
                            for (index = 0; index < pointCount; index++)
                            {
                                points[index].X -= shiftX;
                            }
                        }
                        // A component matrix from a composite parent is applied here, before the
                        // points become a contour.
                        if (matrix != null)
                        {
                            matrix.TransformPoints(points);
                        }
                        // Exceptions while building contours are swallowed, so a malformed glyph
                        // contributes nothing but does not abort the caller.
                        try
                        {
                            Contour item = BuildContour(endPoints, points, flags);
                            outline.Contours.Add(item);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts composite glyph to a vector object
        /// </summary>
        /// <param name="outline">Outline that receives the contours.</param>
        /// <param name="parentMatrix">Optional transformation of the enclosing glyph.</param>
        private void ReadCompositeGlyph(GlyphOutline outline, App.Primitives.AffineMatrix parentMatrix)
        {
            MemoryStream glyphStream = font.GlyphStream;
            CompositeComponent component = null;
            ushort componentFlags = 0;
            List<CompositeComponent> components = new List<CompositeComponent>();
            // The caller has already consumed the contour count; these four reads skip the
            // bounding box.
            CidGidReader.ReadInt16(font.GlyphStream, buffer);
            CidGidReader.ReadInt16(font.GlyphStream, buffer);
            CidGidReader.ReadInt16(font.GlyphStream, buffer);
            CidGidReader.ReadInt16(font.GlyphStream, buffer);
            // Every component record is read before any component is loaded, because loading a
            // component seeks the shared stream elsewhere.
            do
            {
                component = new CompositeComponent();
                components.Add(component);
                componentFlags = CidGidReader.ReadUInt16(glyphStream, buffer);
                component.Flags = componentFlags;
                component.GlyphIndex = CidGidReader.ReadUInt16(glyphStream, buffer);
                component.ScaleX = 1.0;
                component.ScaleY = 1.0;
                // Flag 0x01 selects 16-bit arguments; otherwise the arguments are single bytes,
                // cast to sbyte to keep their sign.
                if ((componentFlags & 1) == 1)
                {
                    component.OffsetX = CidGidReader.ReadInt16(glyphStream, buffer);
                    component.OffsetY = CidGidReader.ReadInt16(glyphStream, buffer);
                }
                else
                {
                    component.OffsetX = (sbyte)CidGidReader.ReadUInt8(glyphStream);
                    component.OffsetY = (sbyte)CidGidReader.ReadUInt8(glyphStream);
                }
                // Transforms are F2Dot14 fixed-point numbers. Flag 0x08 gives one uniform scale,
                // 0x40 separate X and Y scales, and 0x80 a full 2x2 matrix.
                if ((componentFlags & 8) == 8)
                {
                    component.ScaleX = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                    component.ScaleY = component.ScaleX;
                }
                else if ((componentFlags & 0x40) == 0x40)
                {
                    component.ScaleX = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                    component.ScaleY = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                }
                else if (((componentFlags & 0x80) == 0x80) || (componentFlags == 0x110F))
                {
                    component.ScaleX = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                    component.Scale01 = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                    component.Scale10 = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                    component.ScaleY = CidGidReader.ReadF2Dot14(glyphStream, buffer);
                }
            }
            while ((componentFlags & 0x20) != 0);
            int[] offsets = font.GlyphOffsets;
            for (int i = 0; i < components.Count; i++)
            {
                component = components[i];
                int componentGlyph = component.GlyphIndex;
                double scaleX = 1.0;
                double scale01 = 0.0;
                double scale10 = 0.0;
                double scaleY = 1.0;
                double offsetX = 0.0;
                double offsetY = 0.0;
                // Arguments count as offsets only when flag 0x02 is set; otherwise the offsets
                // stay zero.
                if ((component.Flags & 2) == 2)
                {
                    offsetX = component.OffsetX;
                    offsetY = component.OffsetY;
                }
                if (((component.Flags & 8) == 8) || ((component.Flags & 0x40) == 0x40))
                {
                    scaleX = component.ScaleX;
                    scaleY = component.ScaleY;
                }
                // The 2x2 case also takes the arguments as offsets, whether or not flag 0x02 is
                // set.
                if (((component.Flags & 0x80) == 0x80) || (component.Flags == 0x110F))
                {
                    offsetX = component.OffsetX;
                    offsetY = component.OffsetY;
                    scaleX = component.ScaleX;
                    scale01 = component.Scale01;
                    scale10 = component.Scale10;
                    scaleY = component.ScaleY;
                }
                // A component with none of these flags gets the identity matrix, so its points are
                // copied unchanged.
                App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix(scaleX, scale01, scale10, scaleY, offsetX, offsetY);
                if (parentMatrix != null)
                {
                    // Combining with the parent matrix carries transforms through nested
                    // composites, so deep components land in the top glyph's coordinates.
                    matrix.Multiply(parentMatrix);
                }
                // Components whose index is out of range, or whose record is 10 bytes or shorter,
                // are skipped silently.
                if ((componentGlyph >= 0) && (componentGlyph + 1 < offsets.Length))
                {
                    int componentOffset = offsets[componentGlyph];
                    if ((offsets[componentGlyph + 1] - componentOffset) > 10)
                    {
                        glyphStream.Seek(offsets[componentGlyph], SeekOrigin.Begin);
                        if (CidGidReader.ReadInt16(glyphStream, buffer) > 0)
                        {
                            glyphStream.Seek(-2L, SeekOrigin.Current);
                            ReadSimpleGlyph(componentGlyph, outline, matrix);
                        }
                        else if (compositeGlyphs.Add(componentGlyph))
                        {
                            try
                            {
                                ReadCompositeGlyph(outline, matrix);
                            }
                            finally
                            {
                                compositeGlyphs.Remove(componentGlyph);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy glyph data to a vector object contour
        /// </summary>
        /// <param name="endPoints">Index of the last point of each contour.</param>
        /// <param name="points">Glyph points.</param>
        /// <param name="flags">Point flags.</param>
        /// <returns>The contour, or null when the data is invalid.</returns>
        private Contour BuildContour(ushort[] endPoints, PdfPoint[] points, byte[] flags)
        {
            // The contour begins with a placeholder element with command 0xff. DropLeadingMarker
            // removes it at the end, so the first real element is a MoveTo.
            Contour contour = new Contour(new PathElement{ ItemCommand = 0xff, Points = new double[0] });
            int index = 0;
            int contourIndex = 0;
            double startX = 0.0;
            double startY = 0.0;
            double endX = 0.0;
            double endY = 0.0;
            double controlX = 0.0;
            double controlY = 0.0;
            for (contourIndex = 0; contourIndex < endPoints.Length; contourIndex++)
            {
                // Point types come from flags & 3: 1 is on-curve, 0 a quadratic control point, 2 a
                // cubic control point.
                bool closeContour = true;
                int lastPoint = endPoints[contourIndex];
                startX = points[index].X;
                startY = points[index].Y;
                endX = points[lastPoint].X;
                endY = points[lastPoint].Y;
                controlX = startX;
                controlY = startY;
                byte pointType = (byte)(flags[index] & 3);
                if (pointType == 2)
                {
                    return null;
                }
                // When a contour starts off-curve, the start moves to the last point if that point
                // is on-curve; lastPoint then shrinks so that point is not drawn twice.
                if (pointType == 0)
                {
                    if ((flags[lastPoint] & 3) == 1)
                    {
                        startX = endX;
                        startY = endY;
                        lastPoint--;
                    }
                    else
                    {
                        // With both ends off-curve, the start is their implied on-curve midpoint;
                        // off-curve points (0,0) and (10,20) give (5,10).
                        startX = (startX + endX) / 2.0;
                        startY = (startY + endY) / 2.0;
                        endX = startX;
                        endY = startY;
                    }
                    // Stepping back one lets the loop's first increment revisit the first point as
                    // a control point.
                    index--;
                }
                contour.MoveTo(startX, startY);
                while (index < lastPoint)
                {
                    index++;
                    pointType = (byte)(flags[index] & 3);
                    if (pointType == 1)
                    {
                        contour.LineTo(points[index].X, points[index].Y);
                    }
                    else if (pointType == 0)
                    {
                        // Consecutive quadratic control points imply an on-curve point halfway
                        // between them; each pair emits a curve to that midpoint, and the later
                        // point becomes the next control.
                        bool reachedOnCurve = false;
                        controlX = points[index].X;
                        controlY = points[index].Y;
                        while (index < lastPoint)
                        {
                            index++;
                            pointType = (byte)(flags[index] & 3);
                            double nextX = points[index].X;
                            double nextY = points[index].Y;
                            if (pointType == 1)
                            {
                                contour.QuadraticCurveTo(controlX, controlY, nextX, nextY);
                                reachedOnCurve = true;
                                break;
                            }
                            if (pointType != 0)
                            {
                                return null;
                            }
                            double midX = (controlX + nextX) / 2.0;
                            double midY = (controlY + nextY) / 2.0;
                            contour.QuadraticCurveTo(controlX, controlY, midX, midY);
                            controlX = nextX;
                            controlY = nextY;
                        }
                        // When the contour runs out before an on-curve point, the final curve
                        // returns to the start, and the closing line is not needed.
                        if (!reachedOnCurve)
                        {
                            contour.QuadraticCurveTo(controlX, controlY, startX, startY);
                            closeContour = false;
                        }
                    }
                    else
                    {
                        // A cubic segment needs two consecutive type-2 points inside the contour;
                        // otherwise the whole result is null.
                        if (((index + 1) > lastPoint) || ((flags[index + 1] & 3) != 2))
                        {
                            return null;
                        }
                        index += 2;
                        double control1X = points[index - 2].X;
                        double control1Y = points[index - 2].Y;
                        double control2X = points[index - 1].X;
                        double control2Y = points[index - 1].Y;
                        // When the second control point is the contour's last point, the curve
                        // ends at the contour start instead.
                        if (index <= lastPoint)
                        {
                            double x = points[index].X;
                            double y = points[index].Y;
                            contour.CurveTo(control1X, control1Y, control2X, control2Y, x, y);
                        }
                        else
                        {
                            contour.CurveTo(control1X, control1Y, control2X, control2Y, startX, startY);
                            closeContour = false;
                        }
                    }
                }
                if (closeContour)
                {
                    contour.LineTo(startX, startY);
                }
                // Resetting from the end-point table undoes any change made to index or lastPoint
                // for a wrapped start, so the next contour starts at the right point.
                index = endPoints[contourIndex] + 1;
            }
            // All contours go into one Contour object, each opened with its own MoveTo.
            contour.ClosePath();
            contour.DropLeadingMarker();
            return contour;
        }
        private byte[] buffer;
        private TrueTypeFont font;
        /// <summary>
        /// Holds the composite glyph indices on the current expansion path, so GetGlyph and
        /// ReadCompositeGlyph can detect self-reference.
        /// </summary>
        private HashSet<int> compositeGlyphs = new HashSet<int>();
    }
}
