/*
 * Provides two annotation drawing tools that keep their geometry as PDFPoint values in the
 * inherited Points list. At paint time they convert each point to display coordinates through
 * GetInteractionContext(). One fills a half-transparent rectangle between two corners. The other
 * draws connected segments through a growing list of points.
 */
using System;
using System.Drawing;
using GARSALIX.Components.EvmeLix;

namespace AnnotationTools
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    internal class FilledRectangleAnnotation : AnnotationTool
    {
        internal FilledRectangleAnnotation()
        {
            // Two points are added up front so Points[0] is the fixed anchor and AddPoint can
            // overwrite Points[1] without an index error.
            Points.Add(new PDFPoint());
            Points.Add(new PDFPoint());
            // Alpha 128 of 255 makes the yellow fill about half transparent.
            InteriorColor = Color.FromArgb(128, 255, 255, 0);
        }

        internal override void AddPoint(PDFPoint point)
        {
            // Only the second corner moves, so repeated calls drag the opposite corner while
            // Points[0] stays fixed.
            Points[1] = point;
        }

        protected override void OnDraw(Graphics graphics)
        {
            Point start = GetInteractionContext().ToDisplayPoint(Points[0]);
            Point end = GetInteractionContext().ToDisplayPoint(Points[1]);
            // Min and Abs normalise the corners, so dragging up or left still gives a positive
            // size; e.g. start (50,80) and end (10,20) give left 10, top 20, width 40, height 60.
            int left = Math.Min(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int width = Math.Abs(end.X - start.X);
            int height = Math.Abs(end.Y - start.Y);

            if (!InteriorColor.IsEmpty)
            {
                using (Brush brush = new SolidBrush(InteriorColor))
                {
                    graphics.FillRectangle(brush, left, top, width, height);
                }
            }
        }
    }

    internal class PolylineAnnotation : AnnotationTool
    {
        internal PolylineAnnotation()
        {
            Points.Add(new PDFPoint());
            SetBorderColor(Color.FromArgb(255, 255, 0, 0));
        }

        internal override void AddPoint(PDFPoint point)
        {
            int count = Points.Count;
            // A point equal to the last stored one is dropped, so repeated events at the same spot
            // add no zero-length segment.
            if (count == 0 || point.X != Points[count - 1].X || point.Y != Points[count - 1].Y)
            {
                Points.Add(point);
            }
        }

        protected override void OnDraw(Graphics graphics)
        {
            Point[] displayPoints = new Point[Points.Count];
            for (int i = 0; i < displayPoints.Length; i++)
            {
                displayPoints[i] = GetInteractionContext().ToDisplayPoint(Points[i]);
            }

            // DrawLines needs at least two points, so a polyline holding only its initial point
            // draws nothing.
            if (!GetBorderColor().IsEmpty && displayPoints.Length > 1)
            {
                using (Pen pen = new Pen(GetBorderColor(), 1f))
                {
                    graphics.DrawLines(pen, displayPoints);
                }
            }
        }
    }
}
