/*
 * Renders a list of page content operators with GDI+, either onto a caller-supplied bitmap or
 * straight onto the Graphics given at construction. A pass starts with PrepareCanvas, which picks
 * the drawing surface and builds the page-to-pixel matrix. ProcessOperators then walks the list,
 * on a new thread for DrawTile or on the caller's thread for DrawTileOverlay, and sends each
 * operator through ExecuteOperator to the path, text, clip, image, shading and pattern handlers.
 * Every handler composes the device matrix with the operator's transformation matrix and the
 * Graphics' original transform, draws, and then puts the canvas back on that original transform.
 * Pattern tiles are drawn into an offscreen bitmap while the page canvas waits on a stack, and the
 * finished tile pixels are later tiled over the clip area. The IsStopped and ProgressSuppressed
 * flags coordinate a pass that is still running with a new DrawTile request.
 */
namespace App.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Threading;
    using App.Fonts;
    using App.Graphics;
    using App.Pdf.PageMerging;
    using App.Primitives;
    using App.Rendering;
    using App.Streams;
    using ClipAndBlendOperations;
    using CMapCodespace;
    using ColorModels;
    using Compression.Constants;
    using Compression.Filters;
    using Compression.Strategies;
    using PathOperations;
    using PdfAppearance;
    using PdfCMaps;
    using OperatorType = App.Forms.OperatorKind;

    internal class GdiPageRenderer : PageRendererBase
    {
        /// <summary>
        /// Page bounds that BeginPatternTile compares a pattern's extent against; when the pattern
        /// reaches past the right or top edge, the tile is sized from this box instead of from the
        /// pattern's own bounding box.
        /// </summary>
        private PageBox pageBox;

        /// <summary>
        /// Transform the supplied Graphics had at construction, or identity when none was supplied.
        /// It is appended after every composed matrix, and the canvas is set back to it after each
        /// draw, so the caller's own transform is applied last.
        /// </summary>
        private Matrix baseTransform;

        /// <summary>
        /// Canvases set aside while a pattern tile is being drawn. BeginPatternTile pushes onto
        /// this stack and bitmapStack together and EndPatternTile pops both together, so the two
        /// stacks always have the same depth.
        /// </summary>
        private Stack<Graphics> graphicsStack;

        private Stack<Bitmap> bitmapStack;

        /// <summary>
        /// GDI+ states pushed by SaveState. RestoreState ignores a restore when the stack is empty,
        /// so surplus restore operators leave the canvas as it is.
        /// </summary>
        private Stack<GraphicsState> stateStack;

        /// <summary>
        /// True when PrepareCanvas received no bitmap and made a 1×1 placeholder; in that case
        /// canvas stays the Graphics from the constructor, and only the placeholder is disposed
        /// after DrawTileOverlay.
        /// </summary>
        private bool usesPlaceholderBitmap;

        /// <summary>
        /// Current target bitmap. While a pattern tile is being drawn, the bitmap underneath
        /// carries the saved device matrix in its Tag, and EndPatternTile reads it back from there.
        /// </summary>
        private Bitmap canvasBitmap;

        private Graphics canvas;

        /// <summary>
        /// Print mode turns on two things: stroked paths with closes in the middle are rebuilt with
        /// explicit closing lines, and the device size of images is scaled by the canvas DPI over
        /// 96.
        /// </summary>
        private bool printMode;

        /// <summary>
        /// Set when the last clip came from text, so the next text clip is unioned with it and the
        /// glyph outlines build one shared clip. RestoreState and any non-text clip reset it.
        /// </summary>
        private bool textClipActive;

        /// <summary>
        /// Maps user space to device pixels for the current surface. During a pattern tile it is
        /// replaced by the tile's own matrix and restored afterwards.
        /// </summary>
        private AffineMatrix deviceMatrix;

        /// <summary>
        /// Copy of the page device matrix taken in PrepareCanvas. FillWithPattern places tiles with
        /// it, so pattern placement does not change while deviceMatrix points at a tile bitmap.
        /// </summary>
        private AffineMatrix initialDeviceMatrix;

        internal GdiPageRenderer(Graphics graphics, List<App.Primitives.ContentOperator> operators, PageBox box, bool isPrinting)
            : base(operators)
        {
            graphicsStack = new Stack<Graphics>();
            bitmapStack = new Stack<Bitmap>();
            stateStack = new Stack<GraphicsState>();
            // A null Graphics is accepted here; the identity baseTransform then keeps the matrix
            // arithmetic valid until PrepareCanvas supplies a bitmap canvas.
            if (graphics != null)
            {
                baseTransform = graphics.Transform;
            }
            else
            {
                baseTransform = new Matrix();
            }
            printMode = isPrinting;
            canvas = graphics;
            usesPlaceholderBitmap = false;
            pageBox = box;
        }

        /// <summary>
        /// Reports whether the path is an axis-aligned rectangle and returns its bounds. Leading
        /// move commands (1) collapse to the last one, which must be followed by exactly three line
        /// commands (2), each changing only one coordinate, then a close (6) whose implied fourth
        /// side is also axis-parallel, and at most one trailing move. Example: move (0,0), lines to
        /// (10,0), (10,5), (0,5), close gives true with minX 0, minY 0, maxX 10, maxY 5. The out
        /// values are assigned even when it returns false.
        /// </summary>
        internal static bool TryGetRectangleBounds(Compression.Filters.PathData path, out double minX, out double minY, out double maxX, out double maxY)
        {
            // The ±999999 starting values make the first corner replace all four bounds;
            // coordinates beyond that range would leave a sentinel in place.
            double initialMinimum = 999999.0;
            minY = initialMinimum;
            minX = 999999f;
            maxY = -999999.0;
            maxX = -999999f;
            PathElement segment = path.Start;
            if (segment.ItemCommand != 1)
            {
                return false;
            }
            // Steps over consecutive move commands so that only the last one counts as the
            // rectangle's first corner.
            while (segment.Next != null)
            {
                if (segment.Next.ItemCommand != 1)
                {
                    break;
                }
                segment = segment.Next;
            }
            double x = segment.Points[0];
            double y = segment.Points[1];
            if (x < minX)
            {
                minX = x;
            }
            if (y < minY)
            {
                minY = y;
            }
            if (x > maxX)
            {
                maxX = x;
            }
            if (y > maxY)
            {
                maxY = y;
            }
            double startX = x;
            double startY = y;
            double nextX = 0.0;
            double nextY = 0.0;
            // Counts the line segments read so far; the loop stops after the third so that the
            // next element can be checked as the closing command.
            int sides = 0;
            segment = segment.Next;
            while (segment != null)
            {
                if (segment.ItemCommand != 2)
                {
                    return false;
                }
                nextX = segment.Points[0];
                nextY = segment.Points[1];
                if (nextX < minX)
                {
                    minX = nextX;
                }
                if (nextY < minY)
                {
                    minY = nextY;
                }
                if (nextX > maxX)
                {
                    maxX = nextX;
                }
                if (nextY > maxY)
                {
                    maxY = nextY;
                }
                // A side passes only if exactly one coordinate changes: a zero-length segment
                // (both equal) or a diagonal (both differ) fails. For example (10,0) to (10,5)
                // passes, and (10,0) to (12,5) fails.
                if (!(x == nextX && y != nextY || x != nextX && y == nextY))
                {
                    return false;
                }
                x = nextX;
                y = nextY;
                sides++;
                segment = segment.Next;
                if (sides == 3)
                {
                    break;
                }
            }

            if (sides != 3)
            {
                return false;
            }
            if (segment == null)
            {
                return false;
            }
            // The close draws the fourth side from the last corner back to the start, so it has to
            // be axis-parallel as well. For example, closing from (0,5) to (0,0) passes.
            if (segment.ItemCommand == 6)
            {
                return (x == startX && y != startY || x != startX && y == startY) && (segment.Next == null || (segment.Next.ItemCommand == 1 && segment.Next.Next == null));
            }
            return false;
        }

        /// <summary>
        /// Builds the unscaled page-to-device matrix for a page rotation. Each negative rotation
        /// builds the same matrix as its positive equivalent: -270 matches 90, -180 matches 180 and
        /// -90 matches 270. Any other value returns a new AffineMatrix with no steps applied. Both
        /// scale factors stay 1 here, because PrepareCanvas multiplies in zoom and resolution
        /// afterwards.
        /// </summary>
        private AffineMatrix CreatePageMatrix(double left, double bottom, double right, double top, int rotation)
        {
            double scaleX = 1.0;
            double scaleY = 1.0;
            AffineMatrix matrix = new AffineMatrix();
            switch (rotation)
            {
                case -270:
                    matrix.Rotate(90.0);
                    matrix.Scale(scaleX, -scaleY);
                    matrix.Translate(0.0 - left, 0.0 - bottom);
                    break;
                case -180:
                    matrix.Scale(0.0 - scaleX, scaleY);
                    matrix.Translate(0.0 - right, 0.0 - bottom);
                    break;
                case -90:
                    matrix.Rotate(-90.0);
                    matrix.Scale(scaleX, -scaleY);
                    matrix.Translate(0.0 - right, 0.0 - top);
                    break;
                // The unrotated page is mirrored vertically so that page y, which grows upwards,
                // maps onto device y, which grows downwards, with the page's top edge as the
                // reference.
                case 0:
                    matrix.Translate(0.0 - left, top);
                    matrix.Scale(scaleX, -scaleY);
                    break;
                case 90:
                    matrix.Rotate(90.0);
                    matrix.Scale(scaleX, -scaleY);
                    matrix.Translate(0.0 - left, 0.0 - bottom);
                    break;
                case 180:
                    matrix.Scale(0.0 - scaleX, scaleY);
                    matrix.Translate(0.0 - right, 0.0 - bottom);
                    break;
                case 270:
                    matrix.Rotate(-90.0);
                    matrix.Scale(scaleX, -scaleY);
                    matrix.Translate(0.0 - right, 0.0 - top);
                    break;
            }
            return matrix;
        }

        /// <summary>
        /// Runs one rendering pass over PendingItems, starting at index 0. The pass ends at an
        /// end-of-content operator, or ends as cancelled when ProgressSuppressed is set. The
        /// finished event is raised only when the pass is not cancelled, and an exception also ends
        /// the loop with the same cleanup.
        /// </summary>
        internal void ProcessOperators()
        {
            bool cancelled = false;
            try
            {
                int index = 0;
                // After each pass over the currently known items, Count is read again and the loop
                // waits 50 ms, so items added to the list meanwhile are picked up until the end
                // marker arrives.
                while (true)
                {
                    bool endReached = false;
                    int count = PendingItems.Count;
                    while (index < count)
                    {
                        // The end marker is checked before the cancellation flag, so a list that
                        // has already ended finishes normally even if cancellation is requested on
                        // that same item.
                        if (PendingItems[index].OperatorType == OperatorType.EndOfContent)
                        {
                            endReached = true;
                            break;
                        }
                        if (ProgressSuppressed)
                        {
                            cancelled = true;
                            break;
                        }
                        ExecuteOperator(PendingItems[index]);
                        // Progress is reported on every 1000th index, for example after indexes
                        // 1000, 2000 and so on, and never for index 0.
                        if (index != 0 && index % 1000 == 0)
                        {
                            RaiseRenderingProgress();
                        }
                        index++;
                    }
                    if (endReached)
                    {
                        break;
                    }
                    if (ProgressSuppressed)
                    {
                        cancelled = true;
                        break;
                    }
                    Thread.Sleep(50);
                }
            }
            catch (Exception)
            {
            }
            // The Graphics created by PrepareCanvas for a real bitmap is released here. The bitmap
            // itself is disposed only when its Tag is set, which BeginPatternTile does, and
            // IsReady holds.
            if (canvasBitmap != null && !usesPlaceholderBitmap)
            {
                canvas.Dispose();
                canvas = null;
                if (canvasBitmap.Tag != null && IsReady)
                {
                    canvasBitmap.Dispose();
                    canvasBitmap = null;
                }
            }
            // Clearing IsStopped marks the pass as over, which DrawTile waits for before it starts
            // another pass; clearing ProgressSuppressed lets that next pass run.
            IsStopped = false;
            ProgressSuppressed = false;
            if (!cancelled)
            {
                RaiseRenderingFinished();
            }
        }

        /// <summary>
        /// Synchronous variant: the whole pass runs on the caller's thread, so the bitmap is fully
        /// drawn when the method returns.
        /// </summary>
        internal override void DrawTileOverlay(double left, double bottom, double right, double top, int rotation, Bitmap bitmap, double zoom, double resolutionScale)
        {
            PrepareCanvas(left, bottom, right, top, rotation, bitmap, zoom, resolutionScale);
            ProcessOperators();
            // Only the 1×1 placeholder made by PrepareCanvas is released here; a bitmap passed in
            // by the caller stays the caller's.
            if (usesPlaceholderBitmap)
            {
                canvasBitmap.Dispose();
            }
        }

        /// <summary>
        /// Asynchronous variant. If an earlier pass is still marked running, this sets
        /// ProgressSuppressed so that pass cancels at its next operator, then waits until that pass
        /// clears IsStopped before preparing and starting a new pass on its own thread.
        /// </summary>
        internal override void DrawTile(double left, double bottom, double right, double top, int rotation, Bitmap bitmap, double zoom, double resolutionScale)
        {
            if (IsStopped)
            {
                ProgressSuppressed = true;
                do
                {
                }
                while (IsStopped);
                ProgressSuppressed = false;
            }
            PrepareCanvas(left, bottom, right, top, rotation, bitmap, zoom, resolutionScale);
            // The method returns at once; completion is signalled only through the finished event
            // raised at the end of ProcessOperators.
            Thread thread = new Thread(ProcessOperators);
            thread.Start();
        }

        /// <summary>
        /// Selects the drawing surface and builds the device matrix for a pass; it has to run
        /// before ProcessOperators. With a bitmap, a new Graphics is drawn into it; without one,
        /// canvas keeps the constructor's Graphics and a 1×1 placeholder stands in for
        /// canvasBitmap.
        /// </summary>
        internal void PrepareCanvas(double left, double bottom, double right, double top, int rotation, Bitmap bitmap, double zoom, double resolutionScale)
        {
            if (bitmap != null)
            {
                int width = bitmap.Width;
                int height = bitmap.Height;
                canvasBitmap = bitmap;
                usesPlaceholderBitmap = false;
                canvas = Graphics.FromImage(canvasBitmap);
                canvas.SmoothingMode = SmoothingMode.AntiAlias;
                canvas.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Clipping to the bitmap's bounds gives ClipBounds a finite area, which
                // DrawShading and FillWithPattern use to size their rasters.
                canvas.SetClip(new Rectangle(0, 0, width, height));
            }
            else
            {
                canvasBitmap = new Bitmap(1, 1);
                usesPlaceholderBitmap = true;
            }
            // The rotation matrix comes first, and the uniform scale is multiplied in afterwards.
            // Example: zoom 1.5 with resolutionScale 2 gives 3 device pixels per page unit.
            deviceMatrix = CreatePageMatrix(left, bottom, right, top, rotation);
            deviceMatrix.Multiply(AffineMatrix.CreateScale(resolutionScale * zoom, resolutionScale * zoom), true);
            // The untouched copy keeps pattern placement tied to the page while deviceMatrix is
            // swapped for pattern tiles.
            initialDeviceMatrix = new AffineMatrix(deviceMatrix);
            // IsStopped now means a pass is in progress; ProcessOperators clears it when it ends.
            IsStopped = true;
        }

        /// <summary>
        /// Sends each operator to its handler by type; operator types without a case are ignored.
        /// Each handler receives the operator through an `as` cast, so an operator whose class does
        /// not match its type value arrives as null.
        /// </summary>
        private void ExecuteOperator(App.Primitives.ContentOperator contentOperator)
        {
            switch (contentOperator.OperatorType)
            {
                case OperatorType.RestoreState:
                    RestoreState();
                    break;
                case OperatorType.SaveState:
                    SaveState();
                    break;
                case OperatorType.TextPath:
                    DrawText(contentOperator as PathOperation);
                    break;
                case OperatorType.BlendMode:
                    ApplyBlendMode(contentOperator as BlendModeOperation);
                    break;
                case OperatorType.BeginPatternTile:
                    BeginPatternTile(contentOperator as PatternOperator);
                    break;
                case OperatorType.EndPatternTile:
                    EndPatternTile(contentOperator as PatternFillOperation);
                    break;
                case OperatorType.FillWithPattern:
                    FillWithPattern(contentOperator as StrokePatternOperation);
                    break;
                case OperatorType.Skipped:
                    SkipOperator(contentOperator as SkippedOperator);
                    break;
                case OperatorType.SoftMask:
                    ApplySoftMask(contentOperator as SoftMaskOperation);
                    break;
                case OperatorType.SoftMaskState:
                    ApplySoftMaskState(contentOperator as SoftMaskStateOperation);
                    break;
                case OperatorType.Shading:
                    DrawShading(contentOperator as ShadingOperation);
                    break;
                // Failures while building or drawing an image are confined to that one operator,
                // and the pass continues with the next.
                case OperatorType.DrawXObject:
                    try
                    {
                        DrawImage(contentOperator as ImageOperation);
                    }
                    catch
                    {
                    }
                    break;
                case OperatorType.Stroke:
                    StrokeOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.CloseStroke:
                    CloseAndStrokeOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.Fill:
                    FillOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.FillEvenOdd:
                    FillEvenOddOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.FillStroke:
                    FillAndStrokeOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.CloseFillStroke:
                    CloseFillAndStrokeOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.FillStrokeEvenOdd:
                    FillAndStrokeEvenOddOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.CloseFillStrokeEvenOdd:
                    CloseFillAndStrokeEvenOddOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.Clip:
                    ClipOperation(contentOperator as PathOperation);
                    break;
                case OperatorType.ClipEvenOdd:
                    ClipEvenOddOperation(contentOperator as PathOperation);
                    break;
            }
        }

        /// <summary>
        /// Saves the GDI+ state, which includes the clip region and transform, so a later
        /// RestoreState can undo clips added in between.
        /// </summary>
        private void SaveState()
        {
            GraphicsState gstate = canvas.Save();
            stateStack.Push(gstate);
        }

        /// <summary>
        /// Returns the clip and transform to the most recent save. A restore with nothing saved
        /// changes nothing.
        /// </summary>
        private void RestoreState()
        {
            if (stateStack.Count > 0)
            {
                GraphicsState graphicsState = stateStack.Pop();
                canvas.Restore(graphicsState);
                // The restored clip no longer holds the text clip that was being built, so the
                // next text clip has to intersect again instead of union.
                textClipActive = false;
            }
        }

        private void StrokePath(PdfGraphicsState state, GraphicsPath graphicsPath, Compression.Filters.PathData pathData)
        {
            StrokePath(state, graphicsPath, pathData, false);
        }

        /// <summary>
        /// Strokes a path under the composed device, transformation and, for text, text matrices.
        /// For text, the pen width is divided by the text matrix scale, sqrt(|det|), because the
        /// canvas transform scales the pen by that matrix again. Example: a text matrix with scale
        /// 12 has det 144, so textScale is 12, and a width of 1 becomes 1/12, which draws back at 1
        /// unit.
        /// </summary>
        private void StrokePath(PdfGraphicsState state, GraphicsPath graphicsPath, Compression.Filters.PathData pathData, bool isText)
        {
            double textScale = 1.0;
            AffineMatrix pathMatrix = new AffineMatrix(state.CurrentTransformationMatrix);
            if (isText)
            {
                textScale = Math.Sqrt(Math.Abs(state.TextDrawMatrix.M11 * state.TextDrawMatrix.M22 - state.TextDrawMatrix.M12 * state.TextDrawMatrix.M21));
                pathMatrix.Multiply(state.TextDrawMatrix);
            }
            using (Pen pen = state.GdiPen)
            {
                AffineMatrix combined = new AffineMatrix(deviceMatrix);
                combined.Multiply(pathMatrix);
                pen.Width /= (float)textScale;
                using (Matrix matrix = combined.ToGdiMatrix())
                {
                    // Append puts the Graphics' original transform after the page mapping, so the
                    // caller's transform acts on device coordinates.
                    matrix.Multiply(baseTransform, MatrixOrder.Append);
                    canvas.Transform = matrix;
                    bool rebuilt = false;
                    // In print mode, a path whose close command (6) is followed by more elements
                    // is rebuilt from the path data. Each move starts a new figure and each close
                    // becomes an explicit line back to the figure's start.
                    if (printMode)
                    {
                        PathElement segment = pathData.Start;
                        while (segment != null)
                        {
                            if (segment.ItemCommand != 6 || segment.Next == null)
                            {
                                segment = segment.Next;
                                continue;
                            }
                            rebuilt = true;
                            break;
                        }

                        if (rebuilt)
                        {
                            graphicsPath = new GraphicsPath();
                            double x = 0.0;
                            double y = 0.0;
                            double figureStartX = 0.0;
                            double figureStartY = 0.0;
                            for (segment = pathData.Start; segment != null; segment = segment.Next)
                            {
                                switch (segment.ItemCommand)
                                {
                                    case 1:
                                        figureStartX = (x = segment.Points[0]);
                                        figureStartY = (y = segment.Points[1]);
                                        graphicsPath.StartFigure();
                                        continue;
                                    case 2:
                                        graphicsPath.AddLine((float)x, (float)y, (float)segment.Points[0], (float)segment.Points[1]);
                                        x = segment.Points[0];
                                        y = segment.Points[1];
                                        continue;
                                    case 3:
                                        graphicsPath.AddBezier((float)x, (float)y, (float)segment.Points[0], (float)segment.Points[1], (float)segment.Points[2], (float)segment.Points[3], (float)segment.Points[4], (float)segment.Points[5]);
                                        x = segment.Points[4];
                                        y = segment.Points[5];
                                        continue;
                                    // Command 4 carries two points; the second control point is
                                    // taken to be the end point.
                                    case 4:
                                        graphicsPath.AddBezier((float)x, (float)y, (float)segment.Points[0], (float)segment.Points[1], (float)segment.Points[2], (float)segment.Points[3], (float)segment.Points[2], (float)segment.Points[3]);
                                        x = segment.Points[2];
                                        y = segment.Points[3];
                                        continue;
                                    // Command 5 carries two points; the first control point is
                                    // taken to be the current point.
                                    case 5:
                                        graphicsPath.AddBezier((float)x, (float)y, (float)x, (float)y, (float)segment.Points[0], (float)segment.Points[1], (float)segment.Points[2], (float)segment.Points[3]);
                                        x = segment.Points[2];
                                        y = segment.Points[3];
                                        continue;
                                    case 6:
                                        break;
                                    default:
                                        continue;
                                }
                                // Reached only for the close command (6): an explicit line back to
                                // where the figure began, which becomes the current point.
                                graphicsPath.AddLine((float)x, (float)y, (float)figureStartX, (float)figureStartY);
                                x = figureStartX;
                                y = figureStartY;
                            }
                        }
                    }
                    canvas.DrawPath(pen, graphicsPath);
                    // Only the path built here is disposed; the GraphicsPath passed in belongs to
                    // the operation.
                    if (rebuilt)
                    {
                        graphicsPath.Dispose();
                    }
                    canvas.Transform = baseTransform;
                }
            }
        }

        /// <summary>
        /// Fills the path under the composed matrices, with the fill rule the GraphicsPath already
        /// carries. When the state yields no brush, nothing is drawn and the transform is left
        /// alone.
        /// </summary>
        private void FillPath(PdfGraphicsState state, GraphicsPath graphicsPath, Compression.Filters.PathData pathData, bool isText)
        {
            AffineMatrix pathMatrix = new AffineMatrix(state.CurrentTransformationMatrix);
            if (isText)
            {
                pathMatrix.Multiply(state.TextDrawMatrix);
            }
            using (Brush brush = state.GdiBrush)
            {
                if (brush == null)
                {
                    return;
                }
                AffineMatrix combined = new AffineMatrix(deviceMatrix);
                combined.Multiply(pathMatrix);
                using (Matrix matrix = combined.ToGdiMatrix())
                {
                    matrix.Multiply(baseTransform, MatrixOrder.Append);
                    canvas.Transform = matrix;
                    canvas.FillPath(brush, graphicsPath);
                    canvas.Transform = baseTransform;
                }
            }
        }

        /// <summary>
        /// Narrows the canvas clip to a path. With clipToStroke, the clip becomes the outline the
        /// pen would paint, made by widening a copy of the path, and that branch returns without
        /// changing textClipActive.
        /// </summary>
        private void ClipPath(PdfGraphicsState state, GraphicsPath graphicsPath, Compression.Filters.PathData pathData, bool clipToStroke, bool isText)
        {
            AffineMatrix pathMatrix = new AffineMatrix(state.CurrentTransformationMatrix);
            if (isText)
            {
                pathMatrix.Multiply(state.TextDrawMatrix);
            }
            AffineMatrix combined = new AffineMatrix(deviceMatrix);
            combined.Multiply(pathMatrix);
            if (clipToStroke)
            {
                using (Pen pen = state.GdiPen)
                {
                    using (GraphicsPath widenedPath = (GraphicsPath)graphicsPath.Clone())
                    {
                        widenedPath.Widen(pen);
                        using (Matrix strokeMatrix = combined.ToGdiMatrix())
                        {
                            strokeMatrix.Multiply(baseTransform, MatrixOrder.Append);
                            canvas.Transform = strokeMatrix;
                            canvas.SetClip(widenedPath, CombineMode.Intersect);
                            canvas.Transform = baseTransform;
                        }
                        return;
                    }
                }
            }
            using (Matrix clipMatrix = combined.ToGdiMatrix())
            {
                clipMatrix.Multiply(baseTransform, MatrixOrder.Append);
                canvas.Transform = clipMatrix;
                try
                {
                    // A text clip that follows another text clip is unioned, so every glyph of a
                    // text run adds to one clip, while any other clip is intersected with the
                    // current clip.
                    canvas.SetClip(graphicsPath, (!isText || !textClipActive) ? CombineMode.Intersect : CombineMode.Union);
                }
                catch
                {
                }
                canvas.Transform = baseTransform;
            }
            // Recorded after each fill-area clip so that the next text clip knows whether to union
            // with it.
            textClipActive = isText;
        }

        /// <summary>
        /// Path painting operators draw only when IsOutputVisible is set; clip operators below
        /// apply their clip regardless of that flag.
        /// </summary>
        private void StrokeOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        private void CloseAndStrokeOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        private void FillOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
            }
        }

        private void FillEvenOddOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
            }
        }

        /// <summary>
        /// The fill is drawn first so that the stroke lies on top of it along the path's edge.
        /// </summary>
        private void FillAndStrokeOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        private void FillAndStrokeEvenOddOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        private void CloseFillAndStrokeOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        private void CloseFillAndStrokeEvenOddOperation(PathOperation operation)
        {
            if (operation.IsOutputVisible)
            {
                FillPath(operation.GraphicState, operation.Path, operation.PDFPath, false);
                StrokePath(operation.GraphicState, operation.Path, operation.PDFPath);
            }
        }

        /// <summary>
        /// Both clip operators take the clip-to-stroke choice from the operation itself.
        /// </summary>
        private void ClipOperation(PathOperation operation)
        {
            ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, operation.IsClipStroke, false);
        }

        private void ClipEvenOddOperation(PathOperation operation)
        {
            ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, operation.IsClipStroke, false);
        }

        /// <summary>
        /// Draws glyph outlines according to the text rendering mode. Unlisted modes draw nothing,
        /// and nothing at all happens when output is not visible, including for the clipping modes.
        /// </summary>
        private void DrawText(PathOperation operation)
        {
            if (!operation.IsOutputVisible)
            {
                return;
            }
            switch (operation.GraphicState.TextRenderingMode)
            {
                case TextRenderingMode.Fill:
                    FillPath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    break;
                case TextRenderingMode.Stroke:
                    StrokePath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    break;
                case TextRenderingMode.FillStroke:
                    FillPath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    StrokePath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    break;
                // In the clipping modes, the glyph is painted before its clip is added, so it is
                // not cut by its own outline.
                case TextRenderingMode.FillClip:
                    FillPath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, false, true);
                    break;
                case TextRenderingMode.StrokeClip:
                    StrokePath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, false, true);
                    break;
                case TextRenderingMode.FillStrokeClip:
                    FillPath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    StrokePath(operation.GraphicState, operation.Path, operation.PDFPath, true);
                    ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, false, true);
                    break;
                case TextRenderingMode.Clip:
                    ClipPath(operation.GraphicState, operation.Path, operation.PDFPath, false, true);
                    break;
            }
        }

        /// <summary>
        /// Draws an image operation over its unit square. Only decoded streams are drawn; the first
        /// strip's bytes are read in place as 32-bit ARGB, padded 24-bit RGB, or 1-, 4- or 8-bit
        /// indexed pixels, and any other layout or bit depth is skipped.
        /// </summary>
        private void DrawImage(ImageOperation operation)
        {
            if (!operation.IsOutputVisible)
            {
                return;
            }
            DecodedStreamResult stream;
            if ((stream = (operation.PDFImage.ImageStream as DecodedStreamResult)) != null)
            {
                // The pixel array is pinned because bitmaps built over the pointer read it
                // directly. The handle is freed on both exits, the early return and the end of
                // drawing.
                GCHandle pixelHandle = GCHandle.Alloc(stream.Strips[0], GCHandleType.Pinned);
                IntPtr pixelPointer = Marshal.UnsafeAddrOfPinnedArrayElement(stream.Strips[0], 0);
                Bitmap bitmap = null;
                // Exactly width×height×4 bytes with no palette is taken as ARGB. Example: a 10×5
                // image needs 200 bytes.
                if (stream.Strips[0].Length == (long)operation.PDFImage.Width * operation.PDFImage.Height * 4 && operation.PDFImage.Palette == null)
                {
                    bitmap = new Bitmap(operation.PDFImage.Width, operation.PDFImage.Height, operation.PDFImage.Width * 4, PixelFormat.Format32bppArgb, pixelPointer);
                }
                else
                {
                    if (operation.PDFImage.Palette == null)
                    {
                        // Rows of 24-bit data are padded to a multiple of 4 bytes. Example: width
                        // 10 gives 30 bytes, rounded up to a stride of 32; the data has to hold
                        // height such rows.
                        long stride = ((long)operation.PDFImage.Width * 3 + 3) / 4 * 4;
                        if (stride <= int.MaxValue && stride * operation.PDFImage.Height <= stream.Strips[0].Length)
                        {
                            // libgdiplus (Mono) reads no pixels from a 24-bit bitmap over caller memory, so they are copied in.
                            bitmap = new Bitmap(operation.PDFImage.Width, operation.PDFImage.Height, PixelFormat.Format24bppRgb);
                            BitmapData rows = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                            for (int row = 0; row < bitmap.Height; row++)
                            {
                                Marshal.Copy(stream.Strips[0], row * (int)stride, rows.Scan0 + row * rows.Stride, (int)stride);
                            }
                            bitmap.UnlockBits(rows);
                        }
                    }
                    else
                    {
                        // Row bytes per bit depth: width 10 needs 2 bytes at 1 bit, 5 at 4 bits
                        // and 10 at 8 bits, and the stride then rounds each up to 4. Any other
                        // depth leaves rowBytes 0, so no bitmap is built.
                        int rowBytes = 0;
                        PixelFormat format = PixelFormat.Undefined;
                        switch (operation.PDFImage.BitsPerComponent)
                        {
                            case 1:
                                rowBytes = (operation.PDFImage.Width + 7) / 8;
                                format = PixelFormat.Format1bppIndexed;
                                break;
                            case 4:
                                rowBytes = (operation.PDFImage.Width + 1) / 2;
                                format = PixelFormat.Format4bppIndexed;
                                break;
                            case 8:
                                rowBytes = operation.PDFImage.Width;
                                format = PixelFormat.Format8bppIndexed;
                                break;
                        }
                        if (rowBytes != 0 && (long)((rowBytes + 3) / 4 * 4) * operation.PDFImage.Height <= stream.Strips[0].Length)
                        {
                            int stride = (rowBytes + 3) / 4 * 4;
                            bitmap = new Bitmap(operation.PDFImage.Width, operation.PDFImage.Height, stride, format, pixelPointer);
                            ColorPalette palette = bitmap.Palette;
                            // A stencil mask gets a two-entry palette: index 0 is fully
                            // transparent and index 1 is the fill colour, so set bits paint in the
                            // current fill colour.
                            if (operation.IsMask)
                            {
                                byte[] fillColor = new byte[3];
                                operation.GraphicState.FillColor.WriteTo(fillColor);
                                palette.Entries[0] = Color.FromArgb(0, 255, 255, 255);
                                palette.Entries[1] = Color.FromArgb(255, fillColor[0], fillColor[1], fillColor[2]);
                                bitmap.Palette = palette;
                            }
                            else
                            {
                                // The image palette is read as 4 bytes per entry in R, G, B, A
                                // order and turned into ARGB colours, one for each entry GDI+
                                // allocates for the format: 2, 16 or 256.
                                byte[] imagePalette = operation.PDFImage.Palette;
                                for (int i = 0; i < palette.Entries.Length; i++)
                                {
                                    palette.Entries[i] = Color.FromArgb(imagePalette[4 * i + 3], imagePalette[4 * i], imagePalette[4 * i + 1], imagePalette[4 * i + 2]);
                                }
                            }
                            bitmap.Palette = palette;
                        }
                    }
                }
                if (bitmap == null)
                {
                    pixelHandle.Free();
                    return;
                }
                AffineMatrix imageMatrix = new AffineMatrix(operation.GraphicState.CurrentTransformationMatrix);
                AffineMatrix combined = new AffineMatrix(deviceMatrix);
                combined.Multiply(imageMatrix);
                using (Matrix matrix = combined.ToGdiMatrix())
                {
                    // The device size is the length of the transformed unit square's edges,
                    // rounded to the nearest pixel. Example: a transformation matrix scaling by
                    // 200×100 at zoom 1 gives 200 by 100.
                    PdfPoint origin = combined.TransformPoint(0.0, 0.0);
                    PdfPoint rightEdge = combined.TransformPoint(1.0, 0.0);
                    PdfPoint corner = combined.TransformPoint(1.0, 1.0);
                    int deviceWidth = (int)(Math.Sqrt((rightEdge.X - origin.X) * (rightEdge.X - origin.X) + (rightEdge.Y - origin.Y) * (rightEdge.Y - origin.Y)) + 0.5);
                    int deviceHeight = (int)(Math.Sqrt((corner.X - rightEdge.X) * (corner.X - rightEdge.X) + (corner.Y - rightEdge.Y) * (corner.Y - rightEdge.Y)) + 0.5);
                    if (printMode)
                    {
                        deviceWidth = (int)(deviceWidth * canvas.DpiX / 96f);
                        deviceHeight = (int)(deviceHeight * canvas.DpiX / 96f);
                    }
                    matrix.Multiply(baseTransform, MatrixOrder.Append);
                    canvas.Transform = matrix;
                    RectangleF srcrect = new RectangleF(0f, 0f, operation.PDFImage.Width, operation.PDFImage.Height);
                    // The destination is the unit square with image row 0 at y=1 and the left edge
                    // at x=0, so the first pixel row lands at the top of image space.
                    PointF upperLeft = new PointF(0f, 1f);
                    PointF upperRight = new PointF(1f, 1f);
                    PointF lowerLeft = new PointF(0f, 0f);
                    PointF[] destPoints = new PointF[3]
                    {
                        upperLeft,
                        upperRight,
                        lowerLeft
                    };
                    // A /Multiply blend mode draws the image at alpha 0.5, whatever FillAlpha is.
                    float alpha = (float)operation.GraphicState.FillAlpha;
                    if (operation.GraphicState.BlendMode == "/Multiply")
                    {
                        alpha = 0.5f;
                    }
                    ColorMatrix colorMatrix = new ColorMatrix(new float[5][]
                    {
                        new float[5]
                        {
                            1f,
                            0f,
                            0f,
                            0f,
                            0f
                        },
                        new float[5]
                        {
                            0f,
                            1f,
                            0f,
                            0f,
                            0f
                        },
                        new float[5]
                        {
                            0f,
                            0f,
                            1f,
                            0f,
                            0f
                        },
                        new float[5]
                        {
                            0f,
                            0f,
                            0f,
                            alpha,
                            0f
                        },
                        new float[5]
                        {
                            0f,
                            0f,
                            0f,
                            0f,
                            1f
                        }
                    });
                    ImageAttributes imageAttributes = new ImageAttributes();
                    // The colour matrix leaves RGB as it is and scales alpha; it is only attached
                    // below full opacity.
                    if (alpha < 1f)
                    {
                        imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    }
                    // Mirrored wrapping means the interpolation samples edge pixels, not
                    // transparent space, when it reads past the image border.
                    imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                    try
                    {
                        // High interpolation when the image shrinks or keeps its size, nearest
                        // neighbour when it is enlarged on the device, so enlarged pixels stay
                        // sharp-edged.
                        canvas.InterpolationMode = ((deviceWidth <= operation.PDFImage.Width && deviceHeight <= operation.PDFImage.Height) ? InterpolationMode.High : InterpolationMode.NearestNeighbor);
                        // libgdiplus (Mono) draws nothing for destination points under a world transform, so they are mapped here.
                        matrix.TransformPoints(destPoints);
                        canvas.ResetTransform();
                        canvas.DrawImage(bitmap, destPoints, srcrect, GraphicsUnit.Pixel, imageAttributes);
                    }
                    catch
                    {
                    }
                    imageAttributes.Dispose();
                    canvas.Transform = baseTransform;
                    bitmap.Dispose();
                    pixelHandle.Free();
                    return;
                }
            }
        }

        /// <summary>
        /// Rasterizes a shading into an ARGB buffer the size of the visible area and blits it
        /// unscaled. Shadings without a colour space, or whose bounding box leaves no visible
        /// pixels, draw nothing.
        /// </summary>
        private void DrawShading(ShadingOperation operation)
        {
            if (!operation.IsOutputVisible)
            {
                return;
            }
            ShadingData shading = operation.Shading;
            if (shading.ColorSpace == null)
            {
                return;
            }
            AffineMatrix shadingMatrix = new AffineMatrix(deviceMatrix);
            shadingMatrix.Multiply(shading.CTM);
            // The raster starts as the canvas clip bounds, so only the pixels that can show are
            // computed.
            RectangleF clipBounds = canvas.ClipBounds;
            PixelRect area = new PixelRect(clipBounds.Left, clipBounds.Top, clipBounds.Right, clipBounds.Bottom);
            byte[] background = null;
            if (shading.UseBackground)
            {
                background = new byte[3];
                Color color = shading.ColorSpace.GetColorFromComponents(shading.Background).FullColor();
                background[0] = color.R;
                background[1] = color.G;
                background[2] = color.B;
            }
            // A bounding box with positive width and height narrows the area to its device-space
            // bounds; an empty box leaves the full clip area.
            if (shading.Bbox[0] < shading.Bbox[2] && shading.Bbox[1] < shading.Bbox[3])
            {
                double[] box = shadingMatrix.GetBoundingBox(shading.Bbox[0], shading.Bbox[1], shading.Bbox[2], shading.Bbox[3]);
                PixelRect boxArea = new PixelRect(box[0], box[1], box[2], box[3]);
                area = PixelRect.Intersect(area, boxArea);
                if (area.Width == 0 || area.Height == 0)
                {
                    return;
                }
            }
            // The translation makes the area's top-left corner buffer pixel (0,0), and the shading
            // matrix is then multiplied into this translation so that rasterMatrix maps shading
            // space to buffer pixels.
            AffineMatrix rasterMatrix = AffineMatrix.CreateTranslation(-area.Left, -area.Top);
            double[] corners = rasterMatrix.GetBoundingBox(area.Left, area.Top, area.Right, area.Bottom);
            PixelRect target = new PixelRect(corners[0], corners[1], corners[2], corners[3]);
            int[] pixels = new int[target.Width * target.Height];
            rasterMatrix.Multiply(shadingMatrix);
            if (background != null)
            {
                // -16777216 is 0xFF000000, an opaque alpha byte, to which the RGB bytes are added.
                // Example: background (255, 0, 0) gives 0xFFFF0000.
                int backgroundColor = -16777216 + (background[0] << 16) + (background[1] << 8) + background[2];
                for (int i = 0; i < pixels.Length; i++)
                {
                    pixels[i] = backgroundColor;
                }
            }
            // Fill alpha in the range 0–1 becomes 0–255 with rounding. Example: 0.5 gives 128.
            int alpha = (int)(operation.GraphicState.FillAlpha * 255.0 + 0.5);
            // Shading types 1 to 5 are painted; any other type leaves the buffer as background
            // colour, or as zero, which is fully transparent.
            switch (shading.CosShading.GetInt("/ShadingType", 0))
            {
                case 1:
                    ShadingRasterizer.PaintFunctionBased(shading, pixels, target.Width, target.Height, rasterMatrix, alpha);
                    break;
                case 2:
                    ShadingRasterizer.PaintAxial(shading, pixels, target.Width, target.Height, rasterMatrix, alpha);
                    break;
                case 3:
                    ShadingRasterizer.PaintRadial(shading, pixels, target.Width, target.Height, rasterMatrix, alpha);
                    break;
                case 4:
                    ShadingRasterizer.PaintFreeFormMesh(shading, pixels, target.Width, target.Height, rasterMatrix, alpha);
                    break;
                case 5:
                    ShadingRasterizer.PaintLatticeFormMesh(shading, pixels, target.Width, target.Height, rasterMatrix, alpha);
                    break;
            }
            // The buffer is pinned for as long as the bitmap over it is drawn, and the bitmap is
            // released before the handle is freed.
            GCHandle pixelHandle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            if (pixelHandle.IsAllocated)
            {
                if (target.Width > 0 && target.Height > 0)
                {
                    IntPtr pixelPointer = Marshal.UnsafeAddrOfPinnedArrayElement(pixels, 0);
                    Bitmap bitmap = new Bitmap(target.Width, target.Height, target.Width * 4, PixelFormat.Format32bppArgb, pixelPointer);
                    canvas.DrawImageUnscaled(bitmap, area.Left, area.Top);
                    bitmap.Dispose();
                }
                pixelHandle.Free();
            }
        }

        private void ApplyBlendMode(BlendModeOperation operation)
        {
        }

        /// <summary>
        /// Starts drawing a pattern tile. The page canvas, bitmap and device matrix are set aside
        /// and replaced by a fresh ARGB bitmap, whose device matrix maps the pattern cell onto
        /// pixels (0,0)–(width,height). Every BeginPatternTile has to be matched by EndPatternTile,
        /// which restores the saved surface.
        /// </summary>
        private void BeginPatternTile(PatternOperator patternOperator)
        {
            PatternData pattern = patternOperator.Pattern;
            AffineMatrix patternMatrix = new AffineMatrix(deviceMatrix);
            patternMatrix.Multiply(pattern.Matrix);
            bool clippedToPage = false;
            double[] bounds = pattern.Bbox;
            bounds = pattern.Matrix.GetBoundingBox(bounds[0], bounds[1], bounds[2], bounds[3]);
            // A pattern cell that reaches past the page's right or top edge is replaced by the
            // page box expressed in pattern space, which limits the tile bitmap to the page's
            // size.
            if (bounds[2] > pageBox.Right || bounds[3] > pageBox.Top)
            {
                bounds = pattern.GetPageBoxInPatternSpace(pageBox);
                bounds = pattern.Matrix.GetBoundingBox(bounds[0], bounds[1], bounds[2], bounds[3]);
                clippedToPage = true;
            }
            bounds = deviceMatrix.GetBoundingBox(bounds[0], bounds[1], bounds[2], bounds[3]);
            double[] tileBox = pattern.Bbox;
            if (clippedToPage)
            {
                tileBox = pattern.GetPageBoxInPatternSpace(pageBox);
            }
            // The cell's device bounds are moved to the origin, which gives the bitmap size.
            // Example: bounds (30,40,80,100) become (0,0,50,60), so the tile is 50×60 pixels.
            double[] tileBounds = patternMatrix.GetBoundingBox(tileBox[0], tileBox[1], tileBox[2], tileBox[3]);
            tileBounds[2] -= tileBounds[0];
            tileBounds[0] = 0.0;
            tileBounds[3] -= tileBounds[1];
            tileBounds[1] = 0.0;
            // The mapping sends the device rectangle onto the tile rectangle, and multiplying in
            // deviceMatrix makes user-space drawing land on tile pixels.
            AffineMatrix tileMatrix = CreateMappingMatrix(bounds, tileBounds);
            tileMatrix.Multiply(deviceMatrix);
            int width = (int)(tileBounds[2] - tileBounds[0] + 0.5);
            int height = (int)(tileBounds[3] - tileBounds[1] + 0.5);
            // The outgoing device matrix rides on the bitmap's Tag, so EndPatternTile can restore
            // it when it pops the bitmap.
            canvasBitmap.Tag = deviceMatrix;
            bitmapStack.Push(canvasBitmap);
            graphicsStack.Push(canvas);
            canvasBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            canvas = Graphics.FromImage(canvasBitmap);
            canvas.SmoothingMode = SmoothingMode.HighQuality;
            canvas.InterpolationMode = InterpolationMode.Bicubic;
            canvas.SetClip(new Rectangle(0, 0, width, height));
            deviceMatrix = tileMatrix;
        }

        /// <summary>
        /// Builds a scale-and-translate matrix with no rotation that maps the source rectangle onto
        /// the destination rectangle; both arrays are in left, bottom, right, top order. Example:
        /// source (100,200,150,260) to destination (0,0,50,60) gives scales 1 and 1 with TX -100
        /// and TY -200.
        /// </summary>
        private AffineMatrix CreateMappingMatrix(double[] source, double[] destination)
        {
            int left = 0;
            int bottom = 1;
            int right = 2;
            int top = 3;
            AffineMatrix matrix = new AffineMatrix();
            double extent = source[left] - source[right];
            // A source extent under 0.001 keeps the scale at 1, so that a degenerate rectangle
            // does not divide by zero.
            matrix.M11 = ((Math.Abs(extent) < 0.001f) ? 1.0 : ((destination[left] - destination[right]) / extent));
            extent = source[bottom] - source[top];
            matrix.M22 = ((Math.Abs(extent) < 0.001f) ? 1.0 : ((destination[bottom] - destination[top]) / extent));
            matrix.TX = destination[left] - source[left] * matrix.M11;
            matrix.TY = destination[bottom] - source[bottom] * matrix.M22;
            matrix.M12 = 0.0;
            matrix.M21 = 0.0;
            return matrix;
        }

        /// <summary>
        /// Ends a pattern tile. The tile's pixels are copied into the pattern, the tile surface is
        /// released, and the canvas, bitmap and device matrix saved by BeginPatternTile are
        /// restored.
        /// </summary>
        private void EndPatternTile(PatternFillOperation operation)
        {
            PatternData pattern = operation.Pattern;
            pattern.TileWidth = canvasBitmap.Width;
            pattern.TileHeight = canvasBitmap.Height;
            // Four bytes per pixel: a 32-bit ARGB bitmap made by this class has a stride of
            // width×4, so the rows can be copied as one contiguous block.
            byte[] tilePixels = new byte[pattern.TileWidth * pattern.TileHeight * 4];
            BitmapData bitmapData = canvasBitmap.LockBits(new Rectangle(0, 0, pattern.TileWidth, pattern.TileHeight), ImageLockMode.ReadOnly, canvasBitmap.PixelFormat);
            Marshal.Copy(bitmapData.Scan0, tilePixels, 0, tilePixels.Length);
            canvasBitmap.UnlockBits(bitmapData);
            pattern.TileBitmap = tilePixels;
            canvas.Dispose();
            canvasBitmap.Dispose();
            // The popped bitmap keeps the device matrix stored in its Tag.
            canvasBitmap = bitmapStack.Pop();
            deviceMatrix = (AffineMatrix)canvasBitmap.Tag;
            canvas = graphicsStack.Pop();
        }

        /// <summary>
        /// Tiles the pattern bitmap over the current clip area. It computes which tile columns and
        /// rows cover the area, paints them all into one bitmap with a texture brush, and draws
        /// that bitmap at the first tile's device position. Patterns with no captured tile draw
        /// nothing.
        /// </summary>
        private void FillWithPattern(StrokePatternOperation operation)
        {
            PatternData pattern = operation.Pattern;
            if (pattern != null && pattern.TileBitmap != null)
            {
                byte[] tileBitmap = pattern.TileBitmap;
                RectangleF clipBounds = canvas.ClipBounds;
                PixelRect clipArea = new PixelRect(clipBounds.Left, clipBounds.Top, clipBounds.Right, clipBounds.Bottom);
                if (clipArea.Width > 0 && clipArea.Height > 0)
                {
                    // Placement uses the page device matrix kept by PrepareCanvas, combined with
                    // the pattern's matrix.
                    AffineMatrix patternMatrix = new AffineMatrix(initialDeviceMatrix);
                    patternMatrix.Multiply(pattern.Matrix);
                    // Aligned tiles start at the origin, are exactly one step in size, and are
                    // neither rotated nor turned by anything but a quarter turn; for these, tile
                    // indexes can be worked out directly in device pixels.
                    bool alignedTiles = pattern.Bbox[0] == 0.0 && pattern.Bbox[1] == 0.0 && pattern.Bbox[2] == pattern.XStep && pattern.Bbox[3] == pattern.YStep && (patternMatrix.IsUnrotated() || patternMatrix.IsQuarterTurned());
                    double[] tileBounds = patternMatrix.GetBoundingBox(pattern.Bbox[0], pattern.Bbox[1], pattern.Bbox[2], pattern.Bbox[3]);
                    double tileStepX = tileBounds[2] - tileBounds[0];
                    double tileStepY = tileBounds[3] - tileBounds[1];
                    int tileWidth = pattern.TileWidth;
                    int tileHeight = pattern.TileHeight;
                    // A zero tile size is raised to 1 only for the divisions below.
                    if (tileWidth == 0)
                    {
                        tileWidth = 1;
                    }
                    if (tileHeight == 0)
                    {
                        tileHeight = 1;
                    }
                    AffineMatrix inverseMatrix = new AffineMatrix(patternMatrix);
                    inverseMatrix.Invert();
                    // The clip area is taken back into pattern space; a column counts when any
                    // part of its cell, from Bbox left to right, overlaps that range, which the
                    // ceiling and floor of the step division select.
                    double[] patternArea = inverseMatrix.GetBoundingBox(clipArea.Left, clipArea.Top, clipArea.Right, clipArea.Bottom);
                    int firstColumn = (int)Math.Ceiling((patternArea[0] - pattern.Bbox[2]) / pattern.XStep);
                    int lastColumn = (int)Math.Floor((patternArea[2] - pattern.Bbox[0]) / pattern.XStep);
                    int firstRow = (int)Math.Ceiling((patternArea[1] - pattern.Bbox[3]) / pattern.YStep);
                    int lastRow = (int)Math.Floor((patternArea[3] - pattern.Bbox[1]) / pattern.YStep);
                    if (alignedTiles)
                    {
                        int offsetX = (int)Math.Round(patternMatrix.TX);
                        int offsetY = (int)Math.Round(patternMatrix.TY);
                        // Integer division truncates toward zero, so a clip edge before the offset
                        // is moved one more tile down. Example: Left -5, offset 0, width 20 gives
                        // 0, corrected to -1, so the tile from -20 covers pixel -5.
                        firstColumn = (clipArea.Left - offsetX) / tileWidth;
                        if (clipArea.Left < offsetX)
                        {
                            firstColumn--;
                        }
                        lastColumn = (clipArea.Right - offsetX) / tileWidth;
                        if (clipArea.Right <= offsetX)
                        {
                            lastColumn--;
                        }
                        firstRow = (clipArea.Top - offsetY) / tileHeight;
                        if (clipArea.Top < offsetY)
                        {
                            firstRow--;
                        }
                        lastRow = (clipArea.Bottom - offsetY) / tileHeight;
                        if (clipArea.Bottom <= offsetY)
                        {
                            lastRow--;
                        }
                    }
                    // A first tile that starts after the clip's left or top edge would leave a
                    // gap, so one more column or row is added in front of it.
                    int startX = (int)(patternMatrix.TX + firstColumn * tileStepX + 0.5);
                    if (startX > clipArea.Left)
                    {
                        firstColumn--;
                        startX = (int)(patternMatrix.TX + firstColumn * tileStepX + 0.5);
                    }
                    int startY = (int)(patternMatrix.TY + firstRow * tileStepY + 0.5);
                    if (startY > clipArea.Top)
                    {
                        firstRow--;
                        startY = (int)(patternMatrix.TY + firstRow * tileStepY + 0.5);
                    }
                    // The strip spans every tile from the first to the last index. A non-positive
                    // width or height, which happens when no tiles cover the area, draws nothing.
                    Rectangle rectangle = new Rectangle(startX, startY, (lastColumn - firstColumn + 1) * tileWidth, (lastRow - firstRow + 1) * tileHeight);
                    if (rectangle.Width > 0 && rectangle.Height > 0)
                    {
                        // The tile bytes are pinned while a bitmap over them is used as the brush
                        // texture; the handle is freed only after the composed strip has been
                        // drawn.
                        GCHandle tileHandle = GCHandle.Alloc(tileBitmap, GCHandleType.Pinned);
                        IntPtr tilePointer = Marshal.UnsafeAddrOfPinnedArrayElement(tileBitmap, 0);
                        Bitmap image = new Bitmap(pattern.TileWidth, pattern.TileHeight, pattern.TileWidth * 4, PixelFormat.Format32bppArgb, tilePointer);
                        Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height, PixelFormat.Format32bppArgb);
                        Graphics graphics = Graphics.FromImage(bitmap);
                        // The texture brush repeats the tile from the strip's origin, so each tile
                        // lands on a whole multiple of the tile size from startX and startY.
                        TextureBrush textureBrush = new TextureBrush(image, WrapMode.Tile);
                        graphics.FillRectangle(textureBrush, 0, 0, rectangle.Width, rectangle.Height);
                        textureBrush.Dispose();
                        image.Dispose();
                        graphics.Dispose();
                        canvas.DrawImage(bitmap, startX, startY);
                        bitmap.Dispose();
                        tileHandle.Free();
                    }
                }
            }
        }

        private void SkipOperator(SkippedOperator skippedOperator)
        {
        }

        private void ApplySoftMask(SoftMaskOperation operation)
        {
        }

        private void ApplySoftMaskState(SoftMaskStateOperation operation)
        {
        }
    }
}
