/*
 * Rubber-band shapes for annotation tools: each class keeps two PDF points, the anchor in
 * Points[0] and the moving end that AddPoint writes into Points[1], and its OnDraw maps both to
 * display pixels through the interaction context before painting a preview. The rectangle and
 * ellipse previews turn the two corners into a left, top, width and height box, so dragging in any
 * direction gives the same shape. DimensionArrowShape adds a measured and scaled length label.
 * TextSelectShape paints nothing and instead turns the two points into a PDFTextSelection over
 * text runs extracted once when it is built. Every constructor adds the two Points entries that
 * AddPoint and OnDraw index, so those entries must exist before either runs.
 */
namespace AnnotationTools {
using Point = System.Drawing.Point; // the renderer declares a global Point

    using GARSALIX.Components.EvmeLix;
    using GARSALIX.Components.EvmeLix.Text;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;

    /// <summary>
    /// Draws a dimension: two extension lines from the picked points, a parallel dimension line
    /// offset to one side with an arrowhead at each end, and a label with the measured length.
    /// </summary>
    internal class DimensionArrowShape : AnnotationTool {

        /// <summary>
        /// Scale and unit string passed to ConvertToPoints; it stays null until the ScaleAndUnit
        /// setter is called.
        /// </summary>
        private string scaleAndUnit;

        /// <summary>
        /// Two slots are needed because AddPoint overwrites index 1 and OnDraw reads indices 0 and
        /// 1; the border colour starts as opaque red.
        /// </summary>
        internal DimensionArrowShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        }

        public string ScaleAndUnit {
            set {
                this.scaleAndUnit = value;
            }
        }

        /// <summary>
        /// Only the free end moves, and Points[0] stays where the drag began, so each call during a
        /// drag just updates the second point.
        /// </summary>
        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            if (GetBorderColor().IsEmpty) {
                return;
            }
            // The length comes from the PDF points, not the display points, so the label value
            // does not change with zoom.
            double length = Math.Sqrt(((Points[0].X - Points[1].X) * (Points[0].X - Points[1].X)) + ((Points[0].Y - Points[1].Y) * (Points[0].Y - Points[1].Y)));
            float extensionLength = 50f;
            // Sizes are given in points (1/72 inch) and turned into pixels; at 96 DPI and zoom 1
            // the 50-point extension becomes 50 * 96 / 72 ≈ 66.7 px.
            float extensionPixels = (float)(extensionLength * graphics.DpiX * Zoom / 72.0);
            float lineOffset = 20f;
            float lineOffsetPixels = (float)(lineOffset * graphics.DpiX * Zoom / 72.0);
            float arrowSize = 20f;
            float arrowPixels = (float)(arrowSize * graphics.DpiX * Zoom / 72.0);
            // Ordering the ends left to right keeps the angle within -90..90 degrees, so the
            // offset always falls on the same side and the rotated label is never upside down.
            if (start.X > end.X) {
                Point swap = start;
                start = end;
                end = swap;
            }
            // Screen Y grows downward, so start.Y - end.Y flips it and the angle is
            // counter-clockwise as on paper; a unit step along the line is then (cos, -sin) in
            // pixels and (-sin, -cos) is the perpendicular used for the offsets below.
            double angle = Math.Atan2((double)(start.Y - end.Y), (double)(end.X - start.X));
            // Extension lines run 50 points out along the perpendicular from each picked point,
            // while the dimension line sits 20 points out, so the extensions overshoot it by 30
            // points.
            float extensionStartX = start.X - (extensionPixels * (float)Math.Sin(angle));
            float extensionStartY = start.Y - (extensionPixels * (float)Math.Cos(angle));
            float extensionEndX = end.X - (extensionPixels * (float)Math.Sin(angle));
            float extensionEndY = end.Y - (extensionPixels * (float)Math.Cos(angle));
            float lineStartX = start.X - (lineOffsetPixels * (float)Math.Sin(angle));
            float lineStartY = start.Y - (lineOffsetPixels * (float)Math.Cos(angle));
            float lineEndX = end.X - (lineOffsetPixels * (float)Math.Sin(angle));
            float lineEndY = end.Y - (lineOffsetPixels * (float)Math.Cos(angle));
            // The dimension line is parallel to the picked segment and has the same pixel length;
            // converting it back to points lets it be compared with the arrow size whatever the
            // DPI and zoom.
            float lineLength = (float)Math.Sqrt((double)(((lineStartX - lineEndX) * (lineStartX - lineEndX)) + ((lineStartY - lineEndY) * (lineStartY - lineEndY))));
            float lineLengthPoints = (float)((lineLength * 72f) / (graphics.DpiX * Zoom));
            float arrowStartX = 0f;
            float arrowStartY = 0f;
            float arrowEndX = 0f;
            float arrowEndY = 0f;
            bool arrowsOutside = false;
            // With more than three arrow lengths (60 points) of line, the arrow bases sit inside
            // the line and the heads point outward at its ends; shorter lines get the bases
            // outside so the heads point inward without overlapping. At 96 DPI and zoom 1, a 100
            // px line is 75 points and takes the first branch.
            if (lineLengthPoints > (3f * arrowSize)) {
                arrowStartX = lineStartX + (arrowPixels * (float)Math.Cos(angle));
                arrowStartY = lineStartY - (arrowPixels * (float)Math.Sin(angle));
                arrowEndX = lineEndX - (arrowPixels * (float)Math.Cos(angle));
                arrowEndY = lineEndY + (arrowPixels * (float)Math.Sin(angle));
            } else {
                arrowStartX = lineStartX - (arrowPixels * (float)Math.Cos(angle));
                arrowStartY = lineStartY + (arrowPixels * (float)Math.Sin(angle));
                arrowEndX = lineEndX + (arrowPixels * (float)Math.Cos(angle));
                arrowEndY = lineEndY - (arrowPixels * (float)Math.Sin(angle));
                arrowsOutside = true;
            }
            // Each wing is half an arrow length to either side of the base along the
            // perpendicular, so each head is a triangle with its tip on the dimension line end and
            // a base as wide as the arrow is long.
            float startWing1X = arrowStartX - ((arrowPixels / 2f) * (float)Math.Sin(angle));
            float startWing1Y = arrowStartY - ((arrowPixels / 2f) * (float)Math.Cos(angle));
            float startWing2X = arrowStartX + ((arrowPixels / 2f) * (float)Math.Sin(angle));
            float startWing2Y = arrowStartY + ((arrowPixels / 2f) * (float)Math.Cos(angle));
            float endWing1X = arrowEndX - ((arrowPixels / 2f) * (float)Math.Sin(angle));
            float endWing1Y = arrowEndY - ((arrowPixels / 2f) * (float)Math.Cos(angle));
            float endWing2X = arrowEndX + ((arrowPixels / 2f) * (float)Math.Sin(angle));
            float endWing2Y = arrowEndY + ((arrowPixels / 2f) * (float)Math.Cos(angle));
            // Pen width grows with Zoom, while the offsets and arrows already scale through the
            // pixel sizes above.
            using (Pen pen = new Pen(GetBorderColor(), 1f * (float)Zoom)) {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawLine(pen, lineStartX, lineStartY, lineEndX, lineEndY);
                graphics.DrawLine(pen, (float)start.X, (float)start.Y, extensionStartX, extensionStartY);
                graphics.DrawLine(pen, (float)end.X, (float)end.Y, extensionEndX, extensionEndY);
                using (SolidBrush brush = new SolidBrush(GetBorderColor())) {
                    graphics.FillPolygon(brush, new PointF[] { new PointF(lineStartX, lineStartY), new PointF(startWing1X, startWing1Y), new PointF(startWing2X, startWing2Y) });
                    graphics.FillPolygon(brush, new PointF[] { new PointF(lineEndX, lineEndY), new PointF(endWing1X, endWing1Y), new PointF(endWing2X, endWing2Y) });
                }
            }
            Font font = new Font("Arial", 10f, FontStyle.Regular);
            string unit = "pt";
            // ConvertToPoints takes the raw PDF length and the scale string and returns the
            // converted value, writing the unit into unit; as an out argument it always replaces
            // the initial "pt".
            length = PdfAppearance.AnnotationAppearance.ConvertToPoints(this.scaleAndUnit, length, out unit);
            // Invariant culture keeps '.' as the decimal mark, and 0.### keeps up to three
            // decimals with no trailing zeros, so 12.5 prints as "12.5" and 3.14159 as "3.142",
            // followed by the unit.
            string label = string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1}", new object[] { length, unit });
            SizeF labelSize = graphics.MeasureString(label, font);
            float labelX = 0f;
            float labelY = 0f;
            // The label is centred on the line only if it fits between the two arrowheads; a 200
            // px line with about 27 px arrows leaves 146 px, so an 80 px label is centred at an
            // inset of (200 - 80) / 2 = 60 px from the start.
            if ((lineLength - (2f * arrowPixels)) > labelSize.Width) {
                float inset = (lineLength - labelSize.Width) / 2f;
                float anchorX = lineStartX + (inset * (float)Math.Cos(angle));
                float anchorY = lineStartY - (inset * (float)Math.Sin(angle));
                // Shifting by half the label height along the perpendicular places the text origin
                // so that, once rotated, the text box straddles the dimension line.
                labelX = anchorX - ((labelSize.Height / 2f) * (float)Math.Sin(angle));
                labelY = anchorY - ((labelSize.Height / 2f) * (float)Math.Cos(angle));
            } else {
                // When the label does not fit, it goes before the start end, pushed back by its
                // own width plus one arrow length if the arrows are outside, or 1 px otherwise, so
                // it clears the arrowhead.
                float offset = labelSize.Width + (arrowsOutside ? arrowPixels : 1f);
                float anchorX = lineStartX - (offset * (float)Math.Cos(angle));
                float anchorY = lineStartY + (offset * (float)Math.Sin(angle));
                labelX = anchorX - ((labelSize.Height / 2f) * (float)Math.Sin(angle));
                labelY = anchorY - ((labelSize.Height / 2f) * (float)Math.Cos(angle));
            }
            // Translate and rotate are both prepended, so the label is drawn in a frame whose
            // origin is its corner and whose x axis runs along the line; the white box hides the
            // dimension line under the text, and Restore returns the previous transform for later
            // drawing.
            GraphicsState graphicsState = graphics.Save();
            graphics.TranslateTransform(labelX, labelY, MatrixOrder.Prepend);
            graphics.RotateTransform((float)((-angle * 180) / Math.PI), MatrixOrder.Prepend);
            graphics.FillRectangle(Brushes.White, 0f, 0f, labelSize.Width, labelSize.Height);
            graphics.DrawString(label, font, Brushes.Red, 0f, 0f);
            graphics.Restore(graphicsState);
            font.Dispose();
        }
    }

    /// <summary>
    /// Turns a drag over the page into a text selection read through TextSelection after each
    /// AddPoint; it paints nothing itself.
    /// </summary>
    internal class TextSelectShape : AnnotationTool {

        /// <summary>
        /// Runs are extracted once in the constructor, so every hit test uses the page text as it
        /// was when the tool was created.
        /// </summary>
        private PDFTextRunCollection textRuns;

        private PDFTextSelection textSelection;

        /// <summary>
        /// Run and character indices of the start and end points, with -1 meaning not found; they
        /// keep their values between AddPoint calls.
        /// </summary>
        private int startRunIndex = -1;

        private int endRunIndex = -1;

        private int startCharIndex = -1;

        private int endCharIndex = -1;

        internal TextSelectShape(AnnotationEditing.PageRenderer renderer) {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
            this.textRuns = renderer.Page.ExtractTextRuns();
            this.startRunIndex = -1;
            this.endRunIndex = -1;
            this.startCharIndex = -1;
            this.endCharIndex = -1;
            this.textSelection = null;
        }

        /// <summary>
        /// Null until a drag has touched a character, and set back to null whenever no start run is
        /// known.
        /// </summary>
        internal PDFTextSelection TextSelection {
            get {
                return this.textSelection;
            }
        }

        /// <summary>
        /// Both points are mapped with the page's display mapping and hit-tested against the runs;
        /// the indices are then ordered and turned into one PDFTextRunSelection per covered run.
        /// </summary>
        internal override void AddPoint(PDFPoint point) {
            int runIndex;
            Points[1] = point;
            PDFPoint startPoint = GetInteractionContext().Page.ToDisplayPoint(Points[0]);
            PDFPoint endPoint = GetInteractionContext().Page.ToDisplayPoint(Points[1]);
            int startChar = -1;
            int endChar = -1;
            int index = 0;
            while (index < this.textRuns.Count) {
                // GetCharacterIndexAt returns -1 when the point is over no character of the run. The scan
                // stops once both points have been found in this pass.
                startChar = this.textRuns[index].GetCharacterIndexAt(startPoint.X, startPoint.Y);
                // A point that hits no run in this pass leaves the field from an earlier call
                // unchanged, so a drag that moves off the text keeps its last valid end.
                if (startChar != -1) {
                    this.startCharIndex = startChar;
                    this.startRunIndex = index;
                }
                endChar = this.textRuns[index].GetCharacterIndexAt(endPoint.X, endPoint.Y);
                if (endChar != -1) {
                    this.endCharIndex = endChar;
                    this.endRunIndex = index;
                }
                // startChar and endChar are overwritten for each run, so the break needs both
                // points on the same run; otherwise every run is visited and a later hit replaces
                // an earlier one.
                if ((startChar == -1 ? true : endChar == -1)) {
                    index++;
                } else {
                    break;
                }
            }
            // If the start never hit but the end did, the start collapses onto the end, which
            // gives a one-character selection in the same-run branch below.
            if ((this.startCharIndex != -1 ? false : this.endCharIndex != -1)) {
                this.startCharIndex = this.endCharIndex;
                this.startRunIndex = this.endRunIndex;
            }
            List<PDFTextRunSelection> runSelections = new List<PDFTextRunSelection>();
            if (this.startRunIndex == -1) {
                this.textSelection = null;
                return;
            }
            // With no end hit, the selection runs from the start character to the end of its run.
            if (this.endRunIndex != -1) {
                if (this.startRunIndex != this.endRunIndex) {
                    int firstRun = this.startRunIndex;
                    int lastRun = this.endRunIndex;
                    startChar = this.startCharIndex;
                    endChar = this.endCharIndex;
                    // Runs are ordered by index, so a backward drag is swapped to keep firstRun
                    // before lastRun, and the character offsets move with their runs.
                    if (firstRun > lastRun) {
                        int swapRun = firstRun;
                        firstRun = lastRun;
                        lastRun = swapRun;
                        int swapChar = startChar;
                        startChar = endChar;
                        endChar = swapChar;
                    }
                    // The first run is taken from startChar to its end: a 10-character run with
                    // startChar 3 gives offset 3 and count 7.
                    runSelections.Add(new PDFTextRunSelection(this.textRuns[firstRun], startChar, this.textRuns[firstRun].Text.Length - startChar));
                    // Runs strictly between the first and last are taken whole.
                    for (runIndex = firstRun + 1; runIndex < lastRun; runIndex++) {
                        runSelections.Add(new PDFTextRunSelection(this.textRuns[runIndex], 0, this.textRuns[runIndex].Text.Length));
                    }
                    // The end character is inclusive, so endChar 4 selects 5 characters.
                    runSelections.Add(new PDFTextRunSelection(this.textRuns[lastRun], 0, endChar + 1));
                } else if (this.startCharIndex > this.endCharIndex) {
                    int swapChar = this.startCharIndex;
                    startChar = this.endCharIndex;
                    endChar = swapChar;
                    runSelections.Add(new PDFTextRunSelection(this.textRuns[this.startRunIndex], startChar, (endChar - startChar) + 1));
                } else {
                    runSelections.Add(new PDFTextRunSelection(this.textRuns[this.startRunIndex], this.startCharIndex, (this.endCharIndex - this.startCharIndex) + 1));
                }
            } else {
                runSelections.Add(new PDFTextRunSelection(this.textRuns[this.startRunIndex], this.startCharIndex, this.textRuns[this.startRunIndex].Text.Length - this.startCharIndex));
            }
            // The selection is rebuilt from scratch on every call and tied to the interaction
            // context's page.
            this.textSelection = new PDFTextSelection(runSelections, GetInteractionContext().Page);
        }

        /// <summary>
        /// Left empty because this tool only produces a selection and has no preview.
        /// </summary>
        protected override void OnDraw(Graphics graphics) {
        }
    }

    internal class LineShape : AnnotationTool {

        internal LineShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            // The pen stays 1 px wide at every zoom, and nothing is drawn when the border colour
            // is empty.
            if (!GetBorderColor().IsEmpty) {
                Pen pen = new Pen(GetBorderColor(), 1f);
                try {
                    graphics.DrawLine(pen, start, end);
                } finally {
                    if (pen != null) {
                        ((IDisposable)pen).Dispose();
                    }
                }
            }
        }
    }

    internal class SelectionRectShape : AnnotationTool {

        internal SelectionRectShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            // Min and Abs normalise the corners, so start (50,80) and end (20,30) give left 20,
            // top 30, width 30 and height 50.
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);
            // Alpha 128 makes the fill about half transparent, so the page stays visible under the
            // selection.
            Brush brush = new SolidBrush(System.Drawing.Color.FromArgb(128, 51, 153, 255));
            try {
                graphics.FillRectangle(brush, left, top, width, height);
            } finally {
                if (brush != null) {
                    ((IDisposable)brush).Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Draws a light gray frame and a pen-shaped glyph stretched to fill the dragged box.
    /// </summary>
    internal class PenIconShape : AnnotationTool {

        internal PenIconShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 0, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);
            // Zero width or height is skipped, which also keeps the scale factors below from
            // becoming zero.
            if (width > 0 && height > 0) {
                Pen lightGray = new Pen(System.Drawing.Color.LightGray, 1f);
                try {
                    graphics.DrawRectangle(lightGray, left, top, width, height);
                } finally {
                    if (lightGray != null) {
                        ((IDisposable)lightGray).Dispose();
                    }
                }
                // The transforms are prepended, so path coordinates are first shifted by the
                // path's minimum corner (1.30, 1.40), then scaled from its 11.83 x 11.426 extent
                // to the box size, then moved to the box's top-left corner.
                graphics.TranslateTransform((float)left, (float)top, MatrixOrder.Prepend);
                graphics.ScaleTransform(((float)width / (11.83f)), ((float)height / (11.426f)));
                graphics.TranslateTransform(-1.3007812f, -1.4000387f);
                // One outline of straight segments and cubic Béziers, each starting where the
                // previous one ended and the last ending where the first began, filled in light
                // gray.
                GraphicsPath graphicsPath = new GraphicsPath();
                try {
                    graphicsPath.AddLine(12.867188f, 1.4000387f, 13.130859f, 1.85707f);
                    graphicsPath.AddBezier(13.130859f, 1.85707f, 11.414063f, 3.0699606f, 9.823242f, 4.605117f, 8.358398f, 6.4625387f);
                    graphicsPath.AddBezier(8.358398f, 6.4625387f, 6.8935547f, 8.319961f, 5.8359375f, 10.139297f, 5.185547f, 11.920547f);
                    graphicsPath.AddLine(5.185547f, 11.920547f, 4.798828f, 12.175429f);
                    graphicsPath.AddBezier(4.798828f, 12.175429f, 4.4648438f, 12.392226f, 4.1777344f, 12.609023f, 3.9375f, 12.82582f);
                    graphicsPath.AddBezier(3.9375f, 12.82582f, 3.8964844f, 12.614882f, 3.7822266f, 12.275039f, 3.5947266f, 11.806289f);
                    graphicsPath.AddLine(3.5947266f, 11.806289f, 3.3925781f, 11.305312f);
                    graphicsPath.AddBezier(3.3925781f, 11.305312f, 2.953125f, 10.221328f, 2.5825195f, 9.464004f, 2.2807617f, 9.0333395f);
                    graphicsPath.AddBezier(2.2807617f, 9.0333395f, 1.9790039f, 8.602675f, 1.6523438f, 8.369765f, 1.3007812f, 8.334609f);
                    graphicsPath.AddBezier(1.3007812f, 8.334609f, 1.7753906f, 7.9010153f, 2.1884766f, 7.6842184f, 2.540039f, 7.6842184f);
                    graphicsPath.AddBezier(2.540039f, 7.6842184f, 3.0263672f, 7.6842184f, 3.5595703f, 8.337539f, 4.1396484f, 9.644179f);
                    graphicsPath.AddLine(4.1396484f, 9.644179f, 4.4560547f, 10.347304f);
                    graphicsPath.AddBezier(4.4560547f, 10.347304f, 5.493164f, 8.489882f, 6.7456055f, 6.778945f, 8.213379f, 5.214492f);
                    graphicsPath.AddBezier(8.213379f, 5.214492f, 9.681152f, 3.6500387f, 11.232422f, 2.3785543f, 12.867188f, 1.4000387f);
                    graphics.FillPath(Brushes.LightGray, graphicsPath);
                } finally {
                    if (graphicsPath != null) {
                        ((IDisposable)graphicsPath).Dispose();
                    }
                }
            }
        }
    }

    internal class CircleIconShape : AnnotationTool {

        internal CircleIconShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 0, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);
            if (width > 0 && height > 0) {
                Pen lightGray = new Pen(System.Drawing.Color.LightGray, 1f);
                try {
                    graphics.DrawEllipse(lightGray, left, top, width, height);
                } finally {
                    if (lightGray != null) {
                        ((IDisposable)lightGray).Dispose();
                    }
                }
                // The filled disc is inset 3 px on every side inside the outline, so a 20 x 10 box
                // gives a 14 x 4 disc at (left + 3, top + 3).
                graphics.FillEllipse(Brushes.LightGray, left + 3, top + 3, width - 6, height - 6);
            }
        }
    }

    internal class FilledRectangleShape : AnnotationTool {

        internal FilledRectangleShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);
            // Fill comes first and the border second, so the border lies on top; each step is
            // skipped when its colour is empty, and the border width is used as given, without
            // zoom scaling.
            if (!InteriorColor.IsEmpty) {
                using (SolidBrush solidBrush = new SolidBrush(InteriorColor)) {
                    graphics.FillRectangle(solidBrush, left, top, width, height);
                }
            }
            if (!GetBorderColor().IsEmpty) {
                using (Pen pen = new Pen(GetBorderColor(), (float)GetBorderWidth())) {
                    graphics.DrawRectangle(pen, left, top, width, height);
                }
            }
        }
    }

    internal class FilledEllipseShape : AnnotationTool {

        internal FilledEllipseShape() {
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            SetBorderColor(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        }

        internal override void AddPoint(PDFPoint point) {
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics) {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);
            // Same order and empty-colour rules as FilledRectangleShape, with the ellipse
            // inscribed in the normalised box.
            if (!InteriorColor.IsEmpty) {
                using (SolidBrush solidBrush = new SolidBrush(InteriorColor)) {
                    graphics.FillEllipse(solidBrush, left, top, width, height);
                }
            }
            if (!GetBorderColor().IsEmpty) {
                using (Pen pen = new Pen(GetBorderColor(), (float)GetBorderWidth())) {
                    graphics.DrawEllipse(pen, left, top, width, height);
                }
            }
        }
    }
}
