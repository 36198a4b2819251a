/*
 * Draws a prepared list of content operators onto a GDI+ Graphics, either synchronously through
 * BeginRender or on a new thread through RenderToBitmap and RenderLoop. ExecuteOperator sends each
 * operator to save/restore, path fill, stroke or clip, text-path or image drawing. The path and
 * image helpers prepend the operator's current transformation matrix to the canvas transform,
 * draw, and then put the previous transform back. canvas, visibleMin and visibleMax are shared by
 * every helper and must be set before any operator runs. Background rendering reports progress,
 * errors and completion through three events, and is coordinated with callers through the volatile
 * cancelRequested and isRendering flags.
 */
using App.Primitives;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using PathOperations;
using App.Rendering;
using Compression.Strategies;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ClipAndBlendOperations;
using System.Collections.Generic;
using System.Threading;
using CMapCodespace;
using App.Pdf.PageMerging;
using App.Graphics;
using System.IO;
using Fonts.Parsing;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using GARSALIX.Components.PDFRender4NET;

namespace App.Parsing
{
	/// <summary>
	/// IDisposable is implemented explicitly, and Dispose only sets a flag, so the canvas and
	/// target bitmap are released at the end of RenderLoop rather than by Dispose.
	/// </summary>
	internal class PageRenderer : IDisposable
	{
		/// <summary>
		/// The operator list is kept by reference, not copied; RenderLoop rereads its Count, so
		/// operators appended after construction are still drawn. The state stack starts empty, so
		/// a restore with no matching save does nothing.
		/// </summary>
		public PageRenderer(List<App.Primitives.ContentOperator> operators, double pageWidth, double pageHeight, bool ignoreBlendModes, bool reservedOption)
		{
			this.reservedOption = reservedOption;
			this.ignoreBlendModes = ignoreBlendModes;
			this.operators = operators;
			this.savedStates = new Stack<GraphicsState>();
		}

		internal bool DownscaleLargeImages
		{
			get
			{
				return this.downscaleLargeImages;
			}
			set
			{
				this.downscaleLargeImages = value;
			}
		}

        /// <summary>
        /// Each accessor combines or removes the handler on a local copy and swaps it in with
        /// Interlocked.CompareExchange, retrying if another thread changed the field in between, so
        /// concurrent subscribers are not lost.
        /// </summary>
        internal event EventHandler<EventArgs> RenderingFinished
        {
            add
            {
                EventHandler<EventArgs> eventHandler = this.renderingFinished;
                EventHandler<EventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.renderingFinished, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }

            remove
            {
                EventHandler<EventArgs> eventHandler = this.renderingFinished;
                EventHandler<EventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.renderingFinished, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

		internal event EventHandler<EventArgs> RenderingProgress
		{
			add
			{
				EventHandler<EventArgs> eventHandler = this.renderingProgress;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.renderingProgress, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<EventArgs> eventHandler = this.renderingProgress;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.renderingProgress, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		internal event EventHandler<PageRenderingErrorEventArgs> ContentStreamRenderingError
		{
			add
			{
				EventHandler<PageRenderingErrorEventArgs> eventHandler = this.contentStreamRenderingError;
				EventHandler<PageRenderingErrorEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
                    EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>(ref this.contentStreamRenderingError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<PageRenderingErrorEventArgs> eventHandler = this.contentStreamRenderingError;
				EventHandler<PageRenderingErrorEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
                    EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>(ref this.contentStreamRenderingError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached. The error code and message are passed on with
		/// -1 as the event args' first argument.
		/// </summary>
		internal void RaiseRenderingError(PDFPageRenderingError error, string message)
		{
			if (this.contentStreamRenderingError != null)
			{
				this.contentStreamRenderingError(this, new PageRenderingErrorEventArgs(-1, error, message));
			}
		}

		/// <summary>
		/// Synchronous path: runs every operator in order on the caller's Graphics without checking
		/// EndOfContent or cancellation and without raising events. The caller keeps ownership of
		/// target.
		/// </summary>
		internal void BeginRender(System.Drawing.Graphics target, double left, double bottom, double right, double top)
		{
			this.canvas = target;
			this.visibleMin = new PdfPoint(left, bottom);
			this.visibleMax = new PdfPoint(right, top);
			for (int i = 0; i < this.operators.Count; i++)
			{
				this.ExecuteOperator(this.operators[i]);
			}
		}

		/// <summary>
		/// Body of the background thread started by RenderToBitmap. It resumes at index i on each
		/// pass, so operators already drawn are never repeated. When it reaches the current end of
		/// the list without an EndOfContent operator, it sleeps 50 ms and looks again for newly
		/// appended operators. It stops only on EndOfContent, on cancellation or on an exception.
		/// </summary>
		internal void RenderLoop()
		{
			bool cancelled = false;
			try
			{
				int i = 0;
				while (true)
				{
					bool endReached = false;
					// Count is read once per pass; growth of the list during a pass is picked up
					// on the next pass after the sleep.
					int count = this.operators.Count;
					for (; i < count; i++)
					{
						if (this.operators[i].OperatorType == App.Forms.OperatorKind.EndOfContent)
						{
							endReached = true;
							break;
						}
						if (this.cancelRequested)
						{
							cancelled = true;
							break;
						}
						this.ExecuteOperator(this.operators[i]);
						// Progress fires after operators 1000, 2000 and so on (index 0 is
						// excluded); it is suppressed once a cancel is pending.
						if (i != 0 && i % 1000 == 0 && this.renderingProgress != null && !this.cancelRequested)
						{
							this.renderingProgress(this, new EventArgs());
						}
					}
					if (endReached)
					{
						break;
					}
					if (this.cancelRequested)
					{
						cancelled = true;
						break;
					}
					Thread.Sleep(50);
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the whole render and is reported through
				// ContentStreamRenderingError; the cleanup below still runs, and the finished
				// event is still raised.
				this.RaiseRenderingError(PDFPageRenderingError.ContentStreamError, ex.Message);
			}
			// The loop owns both the canvas and the bitmap handed to RenderToBitmap and disposes
			// them here, so the caller must not use that bitmap after rendering ends.
			this.canvas.Dispose();
			this.canvas = null;
			this.targetBitmap.Dispose();
			this.targetBitmap = null;
			// Clearing isRendering releases the waiting loop in RenderToBitmap. cancelRequested is
			// reset so that the next render starts uncancelled.
			this.isRendering = false;
			this.cancelRequested = false;
			// RenderingFinished is raised for normal completion and after an error, but not after
			// a cancellation.
			if (!cancelled && this.renderingFinished != null)
			{
				this.renderingFinished(this, new EventArgs());
			}
		}

		/// <summary>
		/// A new render supersedes a running one: cancelRequested is raised and the caller spins
		/// until the worker clears isRendering. Only then are the shared canvas and visible
		/// rectangle replaced, so the old thread never draws on the new bitmap.
		/// </summary>
		internal void RenderToBitmap(double left, double bottom, double right, double top, int rotation, Bitmap bitmap)
		{
			if (this.isRendering)
			{
				this.cancelRequested = true;
				while (this.isRendering)
				{
				}
				this.cancelRequested = false;
			}
			this.visibleMin = new PdfPoint(left, bottom);
			this.visibleMax = new PdfPoint(right, top);
			this.canvas = System.Drawing.Graphics.FromImage(bitmap);
			// The canvas is cleared to white and measured in points, so PDF user-space units map
			// directly to the page unit before the rotation for the requested view is applied.
			this.canvas.Clear(Color.White);
			this.canvas.SmoothingMode = SmoothingMode.AntiAlias;
			this.canvas.PixelOffsetMode = PixelOffsetMode.HighQuality;
			this.canvas.PageUnit = GraphicsUnit.Point;
			PageTransforms.ApplyRotation(left, bottom, right, top, rotation, this.canvas);
			this.targetBitmap = bitmap;
			this.isRendering = true;
			
			Thread thread = new Thread(new ThreadStart(this.RenderLoop));
			thread.Start();
		}

		/// <summary>
		/// Operator kinds not listed here are ignored, so unsupported operators drop silently
		/// instead of failing the page.
		/// </summary>
		private void ExecuteOperator(App.Primitives.ContentOperator contentOperator)
		{
			switch (contentOperator.OperatorType)
			{
			case App.Forms.OperatorKind.RestoreState:
				this.RestoreGraphicsState();
				return;
			case App.Forms.OperatorKind.SaveState:
				this.SaveGraphicsState();
				return;
			case App.Forms.OperatorKind.DrawXObject:
				// If DrawImage throws part-way, it may leave the canvas with the image's transform
				// or interpolation mode; these saved values put the canvas back. On success
				// DrawImage restores them itself, and the copy is just disposed.
				Matrix savedImageTransform = this.canvas.Transform;
				InterpolationMode savedInterpolationMode = this.canvas.InterpolationMode;
				try
				{
					this.DrawImage(contentOperator as ImageOperation);
				}
				catch
				{
					this.canvas.Transform = savedImageTransform;
					this.canvas.InterpolationMode = savedInterpolationMode;
				}
				savedImageTransform.Dispose();
				return;
			case App.Forms.OperatorKind.Stroke:
				this.Stroke(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.CloseStroke:
				this.CloseAndStroke(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.Fill:
				this.Fill(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.FillEvenOdd:
				this.FillEvenOdd(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.FillStroke:
				this.FillAndStroke(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.FillStrokeEvenOdd:
				this.FillAndStrokeEvenOdd(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.CloseFillStroke:
				this.CloseFillAndStroke(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.CloseFillStrokeEvenOdd:
				this.CloseFillAndStrokeEvenOdd(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.Clip:
				this.Clip(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.ClipEvenOdd:
				this.ClipEvenOdd(contentOperator as PathOperation);
				return;
			case App.Forms.OperatorKind.TextPath:
				this.DrawTextPath(contentOperator as PathOperation);
				return;
			default:
				return;
			}
		}

		private void SaveGraphicsState()
		{
			// Each save pushes a GDI+ GraphicsState, so a later RestoreState returns clip,
			// transform and quality settings together.
			this.savedStates.Push(this.canvas.Save());
		}

		private void RestoreGraphicsState()
		{
			// A restore with an empty stack is ignored rather than throwing.
			if (this.savedStates.Count > 0)
			{
				GraphicsState graphicsState = this.savedStates.Pop();
				this.canvas.Restore(graphicsState);
			}
		}

		/// <summary>
		/// Culling test: maps two opposite corners of the path's bounding box through the matrix
		/// and checks whether the resulting box overlaps the visible rectangle. Example: bounds
		/// (0,0)-(10,10) under scale 2 with offset (100,100) give (100,100)-(120,120), which
		/// overlaps a visible area of (0,0)-(612,792).
		/// </summary>
		private bool IsPathVisible(AffineMatrix matrix, GraphicsPath path)
		{
			RectangleF bounds = path.GetBounds();
			PdfPoint corner1 = matrix.TransformPoint((double)bounds.X, (double)bounds.Y);
			PdfPoint corner2 = matrix.TransformPoint((double)(bounds.X + bounds.Width), (double)(bounds.Y + bounds.Height));
			PdfPoint min = new PdfPoint(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y));
			PdfPoint max = new PdfPoint(Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y));
			return min.X <= this.visibleMax.X && max.X >= this.visibleMin.X && min.Y <= this.visibleMax.Y && max.Y >= this.visibleMin.Y;
		}

		/// <summary>
		/// Maps the unit square's corners (0,0) and (1,1) and tests overlap with the visible
		/// rectangle, treating the first corner as the low one and the second as the high one.
		/// </summary>
		private bool IsUnitSquareVisible(AffineMatrix matrix)
		{
			PdfPoint corner1 = matrix.TransformPoint(0.0, 0.0);
			PdfPoint corner2 = matrix.TransformPoint(1.0, 1.0);
			return corner1.X <= this.visibleMax.X && corner2.X >= this.visibleMin.X && corner1.Y <= this.visibleMax.Y && corner2.Y >= this.visibleMin.Y;
		}

		private void StrokePath(PdfGraphicsState state, System.Drawing.Graphics graphics, GraphicsPath path)
		{
			this.StrokePath(state, graphics, path, false);
		}

		/// <summary>
		/// For text, the text matrix is folded into the CTM so that glyph outlines are culled and
		/// placed in page space.
		/// </summary>
		private void StrokePath(PdfGraphicsState state, System.Drawing.Graphics graphics, GraphicsPath path, bool isText)
		{
			AffineMatrix ctm = new AffineMatrix(state.CurrentTransformationMatrix);
			if (isText)
			{
				ctm.Multiply(state.TextDrawMatrix);
			}
			if (!this.IsPathVisible(ctm, path))
			{
				return;
			}
			// The state's pen and brush are built with this renderer's blend-mode setting, so it
			// is written before GdiPen is read.
			state.IgnoreBlendModes = this.ignoreBlendModes;
			Pen gdiPen = state.GdiPen;
			Matrix transform = graphics.Transform;
			// For text, the pen width is adjusted by the x scale of the full device transform.
			// Widths are divided by ten times the scale when it is above 1, and multiplied by it
			// otherwise. Example: width 1 at scale 2 becomes 0.05; at scale 0.5 it becomes 0.5.
			if (isText)
			{
				Matrix matrix = ctm.ToGdiMatrix();
				graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
				matrix.Dispose();
				Matrix deviceTransform = graphics.Transform;
				double scale = RotationMath.ComputeScale(new AffineMatrix(deviceTransform)).X;
				deviceTransform.Dispose();
				if (scale > 0.0)
				{
					if (scale > 1.0)
					{
						gdiPen.Width = (float)((double)gdiPen.Width / (scale * 10.0));
					}
					else
					{
						gdiPen.Width = (float)((double)gdiPen.Width * scale);
					}
				}
			}
			else if (ctm.M11 != 0.0 || ctm.M12 != 0.0 || ctm.M21 != 0.0)
			{
				if (ctm.M12 != 0.0 || ctm.M21 != 0.0 || ctm.M22 != 0.0)
				{
					Matrix matrix2 = ctm.ToGdiMatrix();
					graphics.MultiplyTransform(matrix2, MatrixOrder.Prepend);
					matrix2.Dispose();
				}
			}
			RectangleF bounds = path.GetBounds();
			// Paths no larger than 0.05 units in both directions are skipped. GDI+ drawing errors
			// are swallowed so that one bad path does not stop the page.
			if (bounds.Width > 0.05 || bounds.Height > 0.05)
			{
				try
				{
					graphics.DrawPath(gdiPen, path);
				}
				catch
				{
				}
			}
			// The pen comes fresh from the state on each call, so it is disposed here, and the
			// saved canvas transform is reinstated for the next operator.
			gdiPen.Dispose();
			graphics.Transform = transform;
			transform.Dispose();
		}

		/// <summary>
		/// Fills a path either with the state's solid brush or, when the fill colour is a
		/// PatternPaint with image data, with a tiled texture. The canvas transform is restored
		/// before returning whenever the visibility check passes.
		/// </summary>
		private void FillPath(PdfGraphicsState state, System.Drawing.Graphics graphics, GraphicsPath path, bool isText)
		{
			AffineMatrix ctm = new AffineMatrix(state.CurrentTransformationMatrix);
			if (isText)
			{
				ctm.Multiply(state.TextDrawMatrix);
			}
			if (!this.IsPathVisible(ctm, path))
			{
				return;
			}
			state.IgnoreBlendModes = this.ignoreBlendModes;
			Matrix transform = graphics.Transform;
			PatternPaint pattern = state.FillColor as PatternPaint;
			if (pattern == null)
			{
				// A state that names a pattern without supplying a PatternPaint draws nothing.
				if (!(state.PatternName == ""))
				{
					return;
				}
				// A degenerate CTM is patched to unit scale, keeping its translation. Example:
				// (0,0,0,5,tx,ty) becomes (1,0,0,1,tx,ty). A remaining zero M11 with M22 of 1 is
				// also raised to 1.
				if ((ctm.M11 == 0.0 && ctm.M12 == 0.0 && ctm.M21 == 0.0) || (ctm.M12 == 0.0 && ctm.M21 == 0.0 && ctm.M22 == 0.0))
				{
					ctm.M11 = 1.0;
					ctm.M22 = 1.0;
				}
				if (ctm.M11 == 0.0 && ctm.M22 == 1.0)
				{
					ctm.M11 = 1.0;
				}
				Matrix matrix = ctm.ToGdiMatrix();
				graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
				matrix.Dispose();
				RectangleF bounds = path.GetBounds();
				// Paths with at most two points or a zero-sized box have no area, so they are
				// drawn with a zero-width pen in the fill brush (GDI+ draws this as a one-pixel
				// line) instead of vanishing.
				if (path.PointCount <= 2 || bounds.Height <= 0f || bounds.Width <= 0f)
				{
					Brush gdiBrush = state.GdiBrush;
					Pen pen = new Pen(gdiBrush, 0f);
					graphics.DrawPath(pen, path);
					pen.Dispose();
					gdiBrush.Dispose();
				}
				else
				{
					Brush gdiBrush2 = state.GdiBrush;
					graphics.FillPath(gdiBrush2, path);
					gdiBrush2.Dispose();
				}
			}
			else if (pattern.PatternData != null)
			{
				// The pattern bytes are decoded as a bitmap and tiled. The brush is offset by the
				// pattern translation relative to the CTM translation and scaled by the pattern
				// matrix's scale factors before the CTM is applied to the canvas. A PatternPaint
				// without data draws nothing.
				MemoryStream stream = new MemoryStream(pattern.PatternData);
				Bitmap bitmap = new Bitmap(stream);
				TextureBrush textureBrush = new TextureBrush(bitmap, WrapMode.Tile);
				textureBrush.ScaleTransform(1.33f, 1.33f);
				Matrix matrix2 = new Matrix((float)state.PatternMatrix.M11, (float)state.PatternMatrix.M12, (float)state.PatternMatrix.M21, (float)state.PatternMatrix.M22, 0f, 0f);
				double tx = state.PatternMatrix.TX;
				double ty = state.PatternMatrix.TY;
				textureBrush.TranslateTransform((float)(tx - state.CurrentTransformationMatrix.TX), (float)(ty - state.CurrentTransformationMatrix.TY), MatrixOrder.Prepend);
				PdfPoint patternScale = RotationMath.ComputeScale(new AffineMatrix(matrix2));
				textureBrush.ScaleTransform((float)patternScale.X, (float)patternScale.Y);
				Matrix matrix3 = state.CurrentTransformationMatrix.ToGdiMatrix();
				graphics.MultiplyTransform(matrix3, MatrixOrder.Prepend);
				matrix3.Dispose();
				matrix2.Dispose();
				GraphicsState gstate = graphics.Save();
				graphics.FillPath(textureBrush, path);
				graphics.Restore(gstate);
				textureBrush.Dispose();
				bitmap.Dispose();
				stream.Dispose();
			}
			graphics.Transform = transform;
			transform.Dispose();
		}

		private void Stroke(PathOperation operation)
		{
			// Each path operator below skips work when IsOutputVisible is false and then delegates
			// to the shared FillPath or StrokePath helpers. Where both are used, the fill comes
			// first so that the stroke is drawn on top.
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		private void CloseAndStroke(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		private void Fill(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
		}

		private void FillEvenOdd(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
		}

		private void FillAndStroke(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		private void CloseFillAndStroke(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		private void FillAndStrokeEvenOdd(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		private void CloseFillAndStrokeEvenOdd(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			this.FillPath(operation.GraphicState, this.canvas, operation.Path, false);
			this.StrokePath(operation.GraphicState, this.canvas, operation.Path);
		}

		/// <summary>
		/// Clip paths of 65536 units or more in either dimension are ignored. An all-zero CTM is
		/// replaced by unit scale so that the clip does not collapse to nothing.
		/// </summary>
		private void Clip(PathOperation operation)
		{
			RectangleF bounds = operation.Path.GetBounds();
			if (bounds.Width < 65536f && bounds.Height < 65536f)
			{
				try
				{
					Matrix transform = this.canvas.Transform;
					AffineMatrix currentTransformationMatrix = operation.GraphicState.CurrentTransformationMatrix;
					if (currentTransformationMatrix.M11 == 0.0 && currentTransformationMatrix.M12 == 0.0 && currentTransformationMatrix.M21 == 0.0 && currentTransformationMatrix.M22 == 0.0)
					{
						currentTransformationMatrix.M11 = 1.0;
						currentTransformationMatrix.M22 = 1.0;
					}
					using (Matrix matrix = currentTransformationMatrix.ToGdiMatrix())
					{
						this.canvas.MultiplyTransform(matrix, MatrixOrder.Prepend);
					}
					// SetClip intersects with the existing clip while the CTM is applied.
					// Resetting the transform afterwards leaves the clipped area where it was set,
					// so only a later RestoreState removes it.
					this.canvas.Save();
					this.canvas.SetClip(operation.Path, CombineMode.Intersect);
					this.canvas.Transform = transform;
					transform.Dispose();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Same flow as Clip but with the even-odd rule: the path's FillMode is switched to
		/// Alternate before it becomes the clip. No exceptions are caught here, so a failure goes
		/// to the caller.
		/// </summary>
		private void ClipEvenOdd(PathOperation operation)
		{
			RectangleF bounds = operation.Path.GetBounds();
			if (bounds.Width < 65536f && bounds.Height < 65536f)
			{
				Matrix transform = this.canvas.Transform;
				Matrix matrix = operation.GraphicState.CurrentTransformationMatrix.ToGdiMatrix();
				this.canvas.MultiplyTransform(matrix, MatrixOrder.Prepend);
				matrix.Dispose();
				this.canvas.Save();
				operation.Path.FillMode = FillMode.Alternate;
				this.canvas.SetClip(operation.Path, CombineMode.Intersect);
				this.canvas.Transform = transform;
				transform.Dispose();
			}
		}

		/// <summary>
		/// The text rendering mode chooses stroke, fill or both. The Clip variants draw the same as
		/// their plain modes here, and any other mode draws nothing. Both helpers get isText true
		/// so that the text matrix is applied.
		/// </summary>
		private void DrawTextPath(PathOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			if (operation.GraphicState.TextRenderingMode == TextRenderingMode.Stroke || operation.GraphicState.TextRenderingMode == TextRenderingMode.StrokeClip)
			{
				this.StrokePath(operation.GraphicState, this.canvas, operation.Path, true);
			}
			TextRenderingMode textRenderingMode = operation.GraphicState.TextRenderingMode;
			if (textRenderingMode == TextRenderingMode.Fill || textRenderingMode == TextRenderingMode.FillClip)
			{
				this.FillPath(operation.GraphicState, this.canvas, operation.Path, true);
			}
			if (operation.GraphicState.TextRenderingMode == TextRenderingMode.FillStroke || operation.GraphicState.TextRenderingMode == TextRenderingMode.FillStrokeClip)
			{
				this.FillPath(operation.GraphicState, this.canvas, operation.Path, true);
				this.StrokePath(operation.GraphicState, this.canvas, operation.Path, true);
			}
		}

		/// <summary>
		/// Draws an image operator by mapping the unit square through the CTM. It works out the
		/// image's effective resolution to pick interpolation, recolours stencil masks with the
		/// fill colour, optionally downscales huge 1-bit images, and applies fill alpha. All canvas
		/// settings it changes are restored at the end.
		/// </summary>
		private void DrawImage(ImageOperation operation)
		{
			if (!operation.IsOutputVisible)
			{
				return;
			}
			RectangleClipper.ClipUnitSquare(this.visibleMin, this.visibleMax, operation.GraphicState.CurrentTransformationMatrix);
			Bitmap image = operation.Image;
			Matrix transform = this.canvas.Transform;
			Matrix matrix = operation.GraphicState.CurrentTransformationMatrix.ToGdiMatrix();
			this.canvas.MultiplyTransform(matrix, MatrixOrder.Prepend);
			matrix.Dispose();
			int width = image.Width;
			int height = image.Height;
			int dictionaryHeight = operation.ImageDictionary.GetInt("/Height", 0);
			// A decoded height above 32768 that disagrees with a non-zero /Height entry is
			// replaced by the dictionary value, so only that many rows are locked and drawn.
			if (height != dictionaryHeight && dictionaryHeight != 0 && height > 32768)
			{
				height = dictionaryHeight;
			}
			matrix = this.canvas.Transform;
			AffineMatrix deviceMatrix = new AffineMatrix(matrix);
			PdfPoint scale = RotationMath.ComputeScale(deviceMatrix);
			// The rotation is converted to degrees. Near 90 or 270 degrees the scale components
			// are swapped so that each one lines up with the image's own width and height.
			double angle = RotationMath.ComputeAngle(deviceMatrix) * 180.0 / 3.1415926535897931;
			matrix.Dispose();
			if (Math.Abs(angle - 90.0) < 0.1 || Math.Abs(angle - 270.0) < 0.1)
			{
				double x = scale.X;
				scale.X = scale.Y;
				scale.Y = x;
			}
			// Effective resolution in pixels per inch: 72 times the pixel count over the size in
			// points. Example: 300 pixels across 100 points give 216; 50 pixels across 72 points
			// give 50.
			double resolutionX = Math.Abs((double)(72 * width) / scale.X);
			double resolutionY = Math.Abs((double)(72 * height) / scale.Y);
			if (operation.IsMask)
			{
				// For indexed masks, the original palette is cached on the operation at first use,
				// so later draws still see the source colours after the palette has been
				// overwritten below.
				if (image.PixelFormat == PixelFormat.Format1bppIndexed || image.PixelFormat == PixelFormat.Format4bppIndexed || image.PixelFormat == PixelFormat.Format8bppIndexed)
				{
					ColorPalette palette = image.Palette;
					if (palette.Entries.Length > 1)
					{
					    if (operation.Palette == null)
					    {
					        operation.Palette = new Color[palette.Entries.Length];
					        for (int i = 0; i < operation.Palette.Length; i++)
					        {
					            operation.Palette[i] = Color.FromArgb((int)palette.Entries[i].A, palette.Entries[i]);
					        }
					    }

					    // If the source entry 0 is neither opaque black (-16777216 as ARGB) nor
					    // fully zero, entry 1 becomes the fill colour and entry 0 transparent;
					    // otherwise entry 0 is painted and entry 1 made transparent.
					    if (operation.Palette[0].ToArgb() != -16777216 && operation.Palette[0].ToArgb() != 0)
						{
							palette.Entries[1] = operation.GraphicState.FillColor.FullColor();
							palette.Entries[0] = Color.Transparent;
						}
						else
						{
							palette.Entries[0] = operation.GraphicState.FillColor.FullColor();
							palette.Entries[1] = Color.Transparent;
						}
					}
					image.Palette = palette;
				}
				if (image.PixelFormat == PixelFormat.Format32bppArgb)
				{
					// The 32-bit mask is cloned so that the operation's own image is not altered.
					// In memory each pixel is laid out as B, G, R, A. Pixels whose blue byte is
					// zero become opaque fill colour and all others become transparent.
					image = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format32bppArgb);
					Rectangle rect = new Rectangle(0, 0, width, height);
					BitmapData bitmapData = image.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
					byte[] array = new byte[bitmapData.Stride * height];
					Marshal.Copy(bitmapData.Scan0, array, 0, array.Length);
					Color color = operation.GraphicState.FillColor.FullColor();
					for (int j = 0; j < height; j++)
					{
						for (int k = 0; k < width; k++)
						{
							if (array[j * bitmapData.Stride + 4 * k] == 0)
							{
								array[j * bitmapData.Stride + 4 * k] = color.B;
								array[j * bitmapData.Stride + 4 * k + 1] = color.G;
								array[j * bitmapData.Stride + 4 * k + 2] = color.R;
								array[j * bitmapData.Stride + 4 * k + 3] = 255;
							}
							else
							{
								array[j * bitmapData.Stride + 4 * k + 3] = 0;
							}
						}
					}
					// A 1x1 mask is forced fully transparent after recolouring.
					if (width == 1 && height == 1)
					{
						array[3] = 0;
					}
					Marshal.Copy(array, 0, bitmapData.Scan0, array.Length);
					image.UnlockBits(bitmapData);
				}
			}
			InterpolationMode interpolationMode = this.canvas.InterpolationMode;
			this.canvas.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Below 90 pixels per inch on either axis, nearest-neighbour keeps enlarged pixels
			// sharp; otherwise bicubic smoothing is used.
			if (resolutionX < 90.0 || resolutionY < 90.0)
			{
				this.canvas.InterpolationMode = InterpolationMode.NearestNeighbor;
			}
			PdfPoint[] points = new PdfPoint[]
			{
				new PdfPoint(0.0, 0.0),
				new PdfPoint(1.0, 0.0),
				new PdfPoint(0.0, 1.0)
			};
			deviceMatrix.TransformPoints(points);
			// Device width is the length the unit x-vector maps to in points, converted to device
			// pixels. Example: 144 points at 96 dpi give 192 pixels.
			double deviceWidth = Math.Sqrt((points[1].X - points[0].X) * (points[1].X - points[0].X) + (points[1].Y - points[0].Y) * (points[1].Y - points[0].Y));
			int devicePixelWidth = (int)(deviceWidth * (double)this.canvas.DpiX / 72.0 + 0.5);
			Bitmap bitmap = image;
			// Downscaling needs all four conditions. The factor is the source width over the
			// device pixel width; for example 4800 over 192 gives 25.
			if (operation.DownscaleImage && image.PixelFormat == PixelFormat.Format1bppIndexed && (width > 3600 || height > 3600) && this.downscaleLargeImages)
			{
				bitmap = BitmapImageFactory.Downscale(image, (double)width / (double)devicePixelWidth);
				width = bitmap.Width;
				height = bitmap.Height;
			}
			RectangleF rectangleF = new RectangleF(0f, 0f, (float)width, (float)height);
			// The destination points are the upper-left, upper-right and lower-left corners.
			// Putting the image's top row at y=1 flips it, because PDF space has y pointing up.
			PointF pointF = new PointF(0f, 1f);
			PointF pointF2 = new PointF(1f, 1f);
			PointF pointF3 = new PointF(0f, 0f);
			PointF[] destPoints = new PointF[]
			{
				pointF,
				pointF2,
				pointF3
			};
			float alpha = (float)operation.GraphicState.FillAlpha;
			// The /Multiply blend mode is approximated by drawing at half alpha regardless of the
			// fill alpha.
			if (operation.GraphicState.BlendMode == "/Multiply")
			{
				alpha = 0.5f;
			}
			ColorMatrix colorMatrix = new ColorMatrix(new float[][]
			{
				new float[]
				{
					1f,
					0f,
					0f,
					0f,
					0f
				},
				new float[]
				{
					0f,
					1f,
					0f,
					0f,
					0f
				},
				new float[]
				{
					0f,
					0f,
					1f,
					0f,
					0f
				},
				new float[]
				{
					0f,
					0f,
					0f,
					alpha,
					0f
				},
				new float[]
				{
					0f,
					0f,
					0f,
					0f,
					1f
				}
			});
			ImageAttributes imageAttributes = new ImageAttributes();
			// The colour matrix only scales the alpha channel, so it is attached only when there
			// is transparency to apply.
			if (alpha < 1f)
			{
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			}
			// TileFlipXY makes samples taken beyond the image edge mirror the image instead of
			// reading empty pixels.
			imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
			try
			{
				this.canvas.DrawImage(bitmap, destPoints, rectangleF, GraphicsUnit.Pixel, imageAttributes);
			}
			catch
			{
			}
			imageAttributes.Dispose();
			this.canvas.InterpolationMode = interpolationMode;
			this.canvas.Transform = transform;
			transform.Dispose();
			// A downscaled or recoloured copy is owned here and disposed here; the operation's own
			// image is left alone.
			if (bitmap != image)
			{
				bitmap.Dispose();
			}
			if (image != operation.Image)
			{
				image.Dispose();
			}
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		void IDisposable.Dispose()
		{
			if (!this.disposed)
			{
				this.disposed = true;
			}
		}

		/// <summary>
		/// Set through DownscaleLargeImages; this is one of the conditions DrawImage needs before
		/// it shrinks oversized 1-bit images.
		/// </summary>
		private bool downscaleLargeImages;

		private List<App.Primitives.ContentOperator> operators;

		/// <summary>
		/// Copied into each operation's graphics state before its pen or brush is built.
		/// </summary>
		private bool ignoreBlendModes;

		private bool reservedOption;

		/// <summary>
		/// Shared drawing surface for every helper. It is replaced by RenderToBitmap and disposed
		/// by RenderLoop.
		/// </summary>
		private System.Drawing.Graphics canvas;

		/// <summary>
		/// Bitmap behind the canvas during background rendering; RenderLoop disposes it when it
		/// ends.
		/// </summary>
		private Bitmap targetBitmap;

		/// <summary>
		/// GDI+ states pushed by SaveState operators and popped by RestoreState.
		/// </summary>
		private Stack<GraphicsState> savedStates;

		/// <summary>
		/// Lower-left and upper-right corners of the visible page region, used to cull paths before
		/// they are drawn.
		/// </summary>
		private PdfPoint visibleMin;

		private PdfPoint visibleMax;

		private bool disposed;

		/// <summary>
		/// Written by the caller's thread and read by the render thread, hence volatile.
		/// </summary>
		internal volatile bool cancelRequested;

		/// <summary>
		/// True from the start of RenderToBitmap until RenderLoop has finished its cleanup;
		/// RenderToBitmap waits on it before starting again.
		/// </summary>
		internal volatile bool isRendering;

        private EventHandler<EventArgs> renderingFinished;

        private EventHandler<EventArgs> renderingProgress;

        private EventHandler<PageRenderingErrorEventArgs> contentStreamRenderingError;
	}
}
