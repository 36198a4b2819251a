/*
 * Draws a list of parsed page operators (state save and restore, path painting, clipping, text
 * outlines and images) onto a GDI+ Graphics. Render draws synchronously onto a Graphics the caller
 * supplies. RenderToBitmapAsync builds a Graphics over a bitmap and starts a thread running
 * RunRenderLoop, which follows the operator list as it grows until an EndOfContent token or a
 * cancel. RenderOperator sends each token to a helper that prepends the token's matrix to the
 * current transform, skips content outside the visible rectangle, draws, and then puts the saved
 * transform back. The helpers share the graphics, the visible bounds and the saved-state stack,
 * and the cancel and rendering flags coordinate a new render with a running one.
 */
using AnnotationAppearance;
using App.Rendering;
using GARSALIX.Components.EvmeLix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace PdfRendering;
using Point = System.Drawing.Point; // the renderer declares a global Point

internal class PdfPageRenderer : IDisposable
{
	/// <summary>
	/// Read only by DrawImage and set through DownscaleLargeImages; when true, large 1-bit images
	/// may be shrunk before drawing.
	/// </summary>
	private bool downscaleLargeImages;

	/// <summary>
	/// RunRenderLoop reads this list while it may still be growing, so a null entry is treated as
	/// an operator that is not stored yet.
	/// </summary>
	private List<OperatorToken> operators;

	/// <summary>
	/// Passed to each path's graphics state through SetBlendOverridden before that path is stroked
	/// or filled.
	/// </summary>
	private bool overrideBlend;

	private bool secondaryOption;

	/// <summary>
	/// Every drawing call goes to this target; Render or RenderToBitmapAsync sets it, and
	/// RunRenderLoop disposes and clears it.
	/// </summary>
	private Graphics graphics;

	/// <summary>
	/// Kept only so RunRenderLoop can dispose the bitmap when its loop ends.
	/// </summary>
	private Bitmap targetBitmap;

	/// <summary>
	/// Filled by SaveState and emptied by RestoreState; a restore with nothing pushed is ignored.
	/// </summary>
	private Stack<GraphicsState> savedStates;

	/// <summary>
	/// Lower corner of the visible area; IsVisible tests transformed path bounds against it, and
	/// DrawImage passes it to PolygonClipper.
	/// </summary>
	private PDFPoint visibleMin;

	private PDFPoint visibleMax;

	private bool disposed;

	/// <summary>
	/// Set by RenderToBitmapAsync to stop a running loop, which checks it before each operator;
	/// volatile so the worker thread sees the write.
	/// </summary>
	internal volatile bool cancelRequested;

	/// <summary>
	/// True from the start of an async render until the worker has released the graphics and the
	/// bitmap; RenderToBitmapAsync waits on it.
	/// </summary>
	internal volatile bool isRendering;

	/// <summary>
	/// Raised only after a loop that reached EndOfContent; progressHandler is raised every 1000
	/// operators.
	/// </summary>
	private EventHandler<EventArgs> completedHandler;

	private EventHandler<EventArgs> progressHandler;

	internal bool DownscaleLargeImages
	{
		set
		{
			downscaleLargeImages = value;
		}
	}

	/// <summary>
	/// No Graphics exists yet, so Render or RenderToBitmapAsync must run before any operator is
	/// drawn.
	/// </summary>
	public PdfPageRenderer(List<OperatorToken> operatorList, double pageWidth, double pageHeight, bool overrideBlendMode, bool option)
	{
		secondaryOption = option;
		overrideBlend = overrideBlendMode;
		operators = operatorList;
		savedStates = new Stack<GraphicsState>();
	}

	/// <summary>
	/// Synchronized locks on the instance, so concurrent subscribers don't overwrite each other;
	/// combining with a null delegate yields the handler itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddCompletedHandler(EventHandler<EventArgs> handler)
	{
		completedHandler = (EventHandler<EventArgs>)Delegate.Combine(completedHandler, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveCompletedHandler(EventHandler<EventArgs> handler)
	{
		completedHandler = (EventHandler<EventArgs>)Delegate.Remove(completedHandler, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddProgressHandler(EventHandler<EventArgs> handler)
	{
		progressHandler = (EventHandler<EventArgs>)Delegate.Combine(progressHandler, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveProgressHandler(EventHandler<EventArgs> handler)
	{
		progressHandler = (EventHandler<EventArgs>)Delegate.Remove(progressHandler, handler);
	}

	/// <summary>
	/// Draws every operator present at call time, in order, onto a target the caller owns; it does
	/// not stop at EndOfContent, and kinds without a case draw nothing.
	/// </summary>
	internal void Render(Graphics target, double minX, double minY, double maxX, double maxY)
	{
		graphics = target;
		visibleMin = new PDFPoint(minX, minY);
		visibleMax = new PDFPoint(maxX, maxY);
		for (int i = 0; i < operators.Count; i++)
		{
			RenderOperator(operators[i]);
		}
	}

	/// <summary>
	/// Runs on the worker thread. index is kept across passes, so each operator is drawn once even
	/// when the list grows between passes.
	/// </summary>
	internal void RunRenderLoop()
	{
		bool cancelled = false;
		int index = 0;
		while (true)
		{
			bool finished = false;
			// Count is read again on every pass, so operators appended during the 50 ms sleep are
			// picked up on the next pass.
			int count = operators.Count;
			while (index < count)
			{
				// The parser may have counted an operator it has not stored yet; it is read on the next pass.
				if (operators[index] == null)
				{
					break;
				}
				if (operators[index].Kind == GraphicOperator.EndOfContent)
				{
					finished = true;
					break;
				}
				if (cancelRequested)
				{
					cancelled = true;
					break;
				}
				RenderOperator(operators[index]);
				// Progress fires after the operators at index 1000, 2000 and so on have been
				// drawn, never at index 0 or once a cancel is pending.
				if (index != 0 && index % 1000 == 0 && progressHandler != null && !cancelRequested)
				{
					progressHandler(this, new EventArgs());
				}
				index++;
			}
			if (finished)
			{
				break;
			}
			if (cancelRequested)
			{
				cancelled = true;
				break;
			}
			// No end marker and no cancel yet, so the loop waits for the parser to add more
			// operators and then tries again.
			Thread.Sleep(50);
		}
		// The bitmap passed to RenderToBitmapAsync is disposed here, before completedHandler runs.
		graphics.Dispose();
		graphics = null;
		targetBitmap.Dispose();
		targetBitmap = null;
		// isRendering is cleared only after the resources are released, so a waiting
		// RenderToBitmapAsync can safely reuse the fields.
		isRendering = false;
		cancelRequested = false;
		// A cancelled render raises no completion event.
		if (!cancelled && completedHandler != null)
		{
			completedHandler(this, new EventArgs());
		}
	}

	internal void RenderToBitmapAsync(double minX, double minY, double maxX, double maxY, int rotation, Bitmap bitmap)
	{
		// A render already in progress is cancelled, and this call spins until the worker clears
		// isRendering; the worker also resets cancelRequested.
		if (isRendering)
		{
			cancelRequested = true;
			do
			{
			}
			while (isRendering);
			cancelRequested = false;
		}
		visibleMin = new PDFPoint(minX, minY);
		visibleMax = new PDFPoint(maxX, maxY);
		// With the page unit set to Point, one unit is 1/72 inch, matching PDF user space;
		// SetGraphicsTransform then maps the visible rectangle and the rotation onto the bitmap.
		graphics = Graphics.FromImage(bitmap);
		graphics.Clear(Color.White);
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
		graphics.PageUnit = GraphicsUnit.Point;
		PageGeometry.SetGraphicsTransform(minX, minY, maxX, maxY, rotation, graphics);
		targetBitmap = bitmap;
		// The flag is set before the thread starts, so a second call made right away sees this
		// render as running.
		isRendering = true;
		Thread thread = new Thread(RunRenderLoop);
		thread.Start();
	}

	/// <summary>
	/// Tokens are cast with as to the subtype each kind implies; any kind not listed is ignored.
	/// </summary>
	private void RenderOperator(OperatorToken token)
	{
		switch (token.Kind)
		{
		case GraphicOperator.SaveState:
			SaveState();
			break;
		case GraphicOperator.RestoreState:
			RestoreState();
			break;
		case GraphicOperator.Image:
			// DrawImage changes the transform and the interpolation mode before drawing; if it
			// throws, both are put back here and the exception is dropped.
			Matrix savedImageTransform = graphics.Transform;
			InterpolationMode savedInterpolationMode = graphics.InterpolationMode;
			try
			{
				DrawImage(token as ImageObject);
			}
			catch
			{
				graphics.Transform = savedImageTransform;
				graphics.InterpolationMode = savedInterpolationMode;
			}
			// Graphics.Transform returns a copy, so this matrix must be disposed on both the
			// success path and the failure path.
			savedImageTransform.Dispose();
			break;
		case GraphicOperator.Stroke:
			Stroke(token as PathObject);
			break;
		case GraphicOperator.CloseAndStroke:
			CloseAndStroke(token as PathObject);
			break;
		case GraphicOperator.Fill:
			Fill(token as PathObject);
			break;
		case GraphicOperator.FillEvenOdd:
			FillEvenOdd(token as PathObject);
			break;
		case GraphicOperator.FillAndStroke:
			FillAndStroke(token as PathObject);
			break;
		case GraphicOperator.FillAndStrokeEvenOdd:
			FillAndStrokeEvenOdd(token as PathObject);
			break;
		case GraphicOperator.CloseFillAndStroke:
			CloseFillAndStroke(token as PathObject);
			break;
		case GraphicOperator.CloseFillAndStrokeEvenOdd:
			CloseFillAndStrokeEvenOdd(token as PathObject);
			break;
		case GraphicOperator.Clip:
			ClipPath(token as PathObject);
			break;
		case GraphicOperator.ClipEvenOdd:
			ClipPathEvenOdd(token as PathObject);
			break;
		case GraphicOperator.TextPath:
			PaintTextPath(token as PathObject);
			break;
		}
	}

	private void SaveState()
	{
		// Graphics.Save captures the transform, the clip and the quality settings, so RestoreState
		// also undoes any clip set by ClipPath.
		savedStates.Push(graphics.Save());
	}

	private void RestoreState()
	{
		if (savedStates.Count > 0)
		{
			GraphicsState gstate = savedStates.Pop();
			graphics.Restore(gstate);
		}
	}

	/// <summary>
	/// Maps only the two bound corners (X,Y) and (X+W,Y+H) through the matrix and tests their box
	/// against the visible rectangle; touching edges count as visible. Example: bounds 0,0,10,10
	/// under a scale of 2 give 0,0 to 20,20, which overlaps a visible area of 15,15 to 100,100.
	/// </summary>
	private bool IsVisible(PDFMatrix matrix, GraphicsPath path)
	{
		RectangleF bounds = path.GetBounds();
		PDFPoint corner1 = matrix.TransformPoint(bounds.X, bounds.Y);
		PDFPoint corner2 = matrix.TransformPoint(bounds.X + bounds.Width, bounds.Y + bounds.Height);
		PDFPoint lower = new PDFPoint(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y));
		PDFPoint upper = new PDFPoint(Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y));
		if (lower.X <= visibleMax.X && upper.X >= visibleMin.X && lower.Y <= visibleMax.Y)
		{
			return upper.Y >= visibleMin.Y;
		}
		// Reached when the box lies fully left, right or below the visible area; the case above it
		// is tested by the return.
		return false;
	}

	// libgdiplus (Mono) misplaces a clip set earlier once the transform is changed through
	// MultiplyTransform; assigning the product keeps it, and gives the same result elsewhere.
	internal static void PrependTransform(Graphics target, Matrix matrix)
	{
		// Prepend means the given matrix applies first. Example: current scale 2, given translate
		// (5,0): the point (1,0) becomes (6,0), then (12,0).
		Matrix product = target.Transform;
		product.Multiply(matrix, MatrixOrder.Prepend);
		target.Transform = product;
		product.Dispose();
	}

	private void StrokePath(PdfGraphicsState state, Graphics target, GraphicsPath path)
	{
		StrokePath(state, target, path, useTextMatrix: false);
	}

	private void StrokePath(PdfGraphicsState state, Graphics target, GraphicsPath path, bool useTextMatrix)
	{
		// Text outlines are placed by the text matrix, and other paths by the line matrix; the
		// visibility test uses the same choice.
		PDFMatrix transformMatrix = (useTextMatrix ? state.GetTextMatrixCopy() : state.GetLineMatrix());
		if (!IsVisible(transformMatrix, path))
		{
			return;
		}
		state.SetBlendOverridden(overrideBlend);
		Pen pen = state.CreatePen();
		Matrix transform = target.Transform;
		if (useTextMatrix)
		{
			Matrix matrix = state.GetTextMatrixCopy().ToGdiMatrix();
			PrependTransform(target, matrix);
			matrix.Dispose();
			Matrix deviceTransform = target.Transform;
			// For text, the pen width is adjusted by the horizontal device scale. Example: width 1
			// at scale 4 becomes 1/(4*10) = 0.025, and at scale 0.5 it becomes 0.5; a scale of 0
			// or less leaves the width as it is.
			double scale = MatrixMath.GetScaleFactors(new PDFMatrix(deviceTransform)).X;
			deviceTransform.Dispose();
			if (scale > 0.0)
			{
				if (scale > 1.0)
				{
					pen.Width = (float)((double)pen.Width / (scale * 10.0));
				}
				else
				{
					pen.Width = (float)((double)pen.Width * scale);
				}
			}
		}
		else
		{
			Matrix lineMatrix = state.GetLineMatrix().ToGdiMatrix();
			PrependTransform(target, lineMatrix);
			lineMatrix.Dispose();
		}
		RectangleF bounds = path.GetBounds();
		// A path no larger than 0.05 in both width and height is not drawn, and a failing DrawPath
		// is ignored; the pen and transform are released either way.
		if ((double)bounds.Width > 0.05 || (double)bounds.Height > 0.05)
		{
			try
			{
				target.DrawPath(pen, path);
			}
			catch
			{
			}
		}
		pen.Dispose();
		target.Transform = transform;
		transform.Dispose();
	}

	private void FillPath(PdfGraphicsState state, Graphics target, GraphicsPath path, bool useTextMatrix)
	{
		PDFMatrix transformMatrix = (useTextMatrix ? state.GetTextMatrixCopy() : state.GetLineMatrix());
		if (!IsVisible(transformMatrix, path))
		{
			return;
		}
		state.SetBlendOverridden(overrideBlend);
		Matrix transform = target.Transform;
		// Without pattern paint, a fill color with a non-empty pattern name paints nothing.
		PathOperations.PatternPaint pattern = state.GetFillColor() as PathOperations.PatternPaint;
		if (pattern == null)
		{
			if (state.GetFillPatternName() != "")
			{
				return;
			}
			if (useTextMatrix)
			{
				Matrix matrix = state.GetTextMatrixCopy().ToGdiMatrix();
				PrependTransform(target, matrix);
				matrix.Dispose();
			}
			else
			{
				Matrix lineMatrix = state.GetLineMatrix().ToGdiMatrix();
				PrependTransform(target, lineMatrix);
				lineMatrix.Dispose();
			}
			RectangleF bounds = path.GetBounds();
			// A path with fewer than three points, or with zero width or height, encloses no area,
			// so it is drawn as a zero-width outline (one device pixel in GDI+) to stay visible.
			if (path.PointCount > 2 && bounds.Height > 0f && bounds.Width > 0f)
			{
				Brush brush = state.CreateBrush();
				target.FillPath(brush, path);
				brush.Dispose();
			}
			else
			{
				Brush outlineBrush = state.CreateBrush();
				Pen pen = new Pen(outlineBrush, 0f);
				target.DrawPath(pen, path);
				pen.Dispose();
				outlineBrush.Dispose();
			}
		}
		else if (pattern.PatternData != null)
		{
			// PatternData is decoded as an image and tiled. Only the scale factors of the pattern
			// matrix are used, with Y negated to flip each tile, and the offset is taken relative
			// to the line matrix origin. Pattern paint with null PatternData paints nothing.
			Stream stream = new MemoryStream(pattern.PatternData);
			Bitmap bitmap = new Bitmap(stream);
			TextureBrush textureBrush = new TextureBrush(bitmap, WrapMode.Tile);
			Matrix patternMatrix = new Matrix((float)state.GetPatternMatrix().M11, (float)state.GetPatternMatrix().M12, (float)state.GetPatternMatrix().M21, (float)state.GetPatternMatrix().M22, 0f, 0f);
			double tX = state.GetPatternMatrix().TX;
			double tY = state.GetPatternMatrix().TY;
			textureBrush.TranslateTransform((float)(tX - state.GetLineMatrix().TX), (float)(tY - state.GetLineMatrix().TY), MatrixOrder.Prepend);
			PDFPoint patternScale = MatrixMath.GetScaleFactors(new PDFMatrix(patternMatrix));
			textureBrush.ScaleTransform((float)patternScale.X, 0f - (float)patternScale.Y);
			Matrix lineMatrix = state.GetLineMatrix().ToGdiMatrix();
			PrependTransform(target, lineMatrix);
			lineMatrix.Dispose();
			patternMatrix.Dispose();
			GraphicsState gstate = target.Save();
			target.FillPath(textureBrush, path);
			target.Restore(gstate);
			textureBrush.Dispose();
			bitmap.Dispose();
			stream.Dispose();
		}
		// Restores the transform taken on entry, for both the plain and the pattern branch.
		target.Transform = transform;
		transform.Dispose();
	}

	private void Stroke(PathObject pathObject)
	{
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	private void CloseAndStroke(PathObject pathObject)
	{
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	private void Fill(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
	}

	private void FillEvenOdd(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
	}

	/// <summary>
	/// The fill is drawn first so the stroke lies on top of it.
	/// </summary>
	private void FillAndStroke(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	private void CloseFillAndStroke(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	private void FillAndStrokeEvenOdd(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	private void CloseFillAndStrokeEvenOdd(PathObject pathObject)
	{
		FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: false);
		StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath());
	}

	/// <summary>
	/// Only a path whose bounds are positive and below 65536 in both directions is applied; any
	/// other path leaves the clip as it is.
	/// </summary>
	private void ClipPath(PathObject pathObject)
	{
		RectangleF bounds = pathObject.GetPath().GetBounds();
		if (bounds.Width < 65536f && bounds.Height < 65536f && bounds.Width > 0f && bounds.Height > 0f)
		{
			Matrix transform = graphics.Transform;
			Matrix matrix = pathObject.GetGraphicsState().GetLineMatrix().ToGdiMatrix();
			PrependTransform(graphics, matrix);
			matrix.Dispose();
			graphics.Save();
			// GDI+ stores the clip in device space, so restoring the transform below keeps the
			// clip in place until RestoreState pops an earlier state.
			graphics.SetClip(pathObject.GetPath(), CombineMode.Intersect);
			graphics.Transform = transform;
			transform.Dispose();
		}
	}

	private void ClipPathEvenOdd(PathObject pathObject)
	{
		RectangleF bounds = pathObject.GetPath().GetBounds();
		if (bounds.Width < 65536f && bounds.Height < 65536f && bounds.Width > 0f && bounds.Height > 0f)
		{
			Matrix transform = graphics.Transform;
			Matrix matrix = pathObject.GetGraphicsState().GetLineMatrix().ToGdiMatrix();
			PrependTransform(graphics, matrix);
			matrix.Dispose();
			graphics.Save();
			// The Alternate (even-odd) fill mode is set on the stored path itself, so it stays set
			// for later uses of that path.
			pathObject.GetPath().FillMode = FillMode.Alternate;
			graphics.SetClip(pathObject.GetPath(), CombineMode.Intersect);
			graphics.Transform = transform;
			transform.Dispose();
		}
	}

	/// <summary>
	/// The clip variants paint the same way as the plain ones and set no clip here; any other
	/// rendering mode paints nothing.
	/// </summary>
	private void PaintTextPath(PathObject pathObject)
	{
		if (pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.Stroke || pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.StrokeClip)
		{
			StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: true);
		}
		if (pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.Fill || pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.FillClip)
		{
			FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: true);
		}
		if (pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.FillStroke || pathObject.GetGraphicsState().GetTextRenderingMode() == TextRenderingMode.FillStrokeClip)
		{
			FillPath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: true);
			StrokePath(pathObject.GetGraphicsState(), graphics, pathObject.GetPath(), useTextMatrix: true);
		}
	}

	private void DrawImage(ImageObject imageObject)
	{
		// A null result for the visible rectangle and the line matrix means the image is skipped.
		PDFPoint[] visibleCorners = PolygonClipper.ClipSegment(visibleMin, visibleMax, imageObject.GetGraphicsState().GetLineMatrix());
		if (visibleCorners == null)
		{
			return;
		}
		Bitmap image = imageObject.Image;
		Matrix transform = graphics.Transform;
		Matrix matrix = imageObject.GetGraphicsState().GetLineMatrix().ToGdiMatrix();
		PrependTransform(graphics, matrix);
		matrix.Dispose();
		int width = image.Width;
		int height = image.Height;
		Matrix deviceTransform = graphics.Transform;
		PDFMatrix deviceMatrix = new PDFMatrix(deviceTransform);
		PDFPoint scale = MatrixMath.GetScaleFactors(deviceMatrix);
		// Near 90 or 270 degrees the image's width runs along the device Y axis, so the two scale
		// factors are swapped.
		double angle = MatrixMath.GetRotationAngle(deviceMatrix) * 180.0 / Math.PI;
		deviceTransform.Dispose();
		if (Math.Abs(angle - 90.0) < 0.1 || Math.Abs(angle - 270.0) < 0.1)
		{
			double x = scale.X;
			scale.X = scale.Y;
			scale.Y = x;
		}
		// Gives pixels per inch as drawn. Example: 300 pixels across 72 points gives 300, and 50
		// pixels across 72 points gives 50, which selects nearest-neighbour sampling below.
		double horizontalResolution = Math.Abs(72 * image.Width / scale.X);
		double verticalResolution = Math.Abs(72 * image.Height / scale.Y);
		if (imageObject.GetIsMasked())
		{
			// A masked indexed image keeps two colours: one palette entry becomes the fill colour
			// and the other becomes transparent. -16777216 is opaque black in ARGB. The palette
			// getter returns a copy, so it is assigned back.
			if (image.PixelFormat == PixelFormat.Format1bppIndexed || image.PixelFormat == PixelFormat.Format4bppIndexed || image.PixelFormat == PixelFormat.Format8bppIndexed)
			{
				imageObject.SetIsMasked(false);
				ColorPalette palette = image.Palette;
				if (palette.Entries.Length > 1)
				{
					if (palette.Entries[0].ToArgb() != -16777216 && palette.Entries[0].ToArgb() != 0)
					{
						Color[] entries = palette.Entries;
						entries[1] = imageObject.GetGraphicsState().GetFillColor().FullColor();
						entries = palette.Entries;
						entries[0] = Color.Transparent;
					}
					else
					{
						Color[] entries = palette.Entries;
						entries[0] = imageObject.GetGraphicsState().GetFillColor().FullColor();
						entries = palette.Entries;
						entries[1] = Color.Transparent;
					}
				}
				image.Palette = palette;
			}
			if (image.PixelFormat == PixelFormat.Format32bppArgb)
			{
				// The clone belongs to this method. Pixels whose first (blue) byte is 0 become the
				// opaque fill colour, and all other pixels become fully transparent; the bytes are
				// in B, G, R, A order.
				image = image.Clone(new Rectangle(0, 0, width, height), PixelFormat.Format32bppArgb);
				Rectangle rect = new Rectangle(0, 0, width, height);
				BitmapData bitmapData = image.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				byte[] pixels = new byte[bitmapData.Stride * height];
				Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
				Color gdiColor = imageObject.GetGraphicsState().GetFillColor().FullColor();
				for (int i = 0; i < height; i++)
				{
					for (int j = 0; j < width; j++)
					{
						if (pixels[i * bitmapData.Stride + 4 * j] == 0)
						{
							pixels[i * bitmapData.Stride + 4 * j] = gdiColor.B;
							pixels[i * bitmapData.Stride + 4 * j + 1] = gdiColor.G;
							pixels[i * bitmapData.Stride + 4 * j + 2] = gdiColor.R;
							pixels[i * bitmapData.Stride + 4 * j + 3] = byte.MaxValue;
						}
						else
						{
							pixels[i * bitmapData.Stride + 4 * j + 3] = 0;
						}
					}
				}
				// A 1x1 mask is made fully transparent whatever its pixel value.
				if (width == 1 && height == 1)
				{
					pixels[3] = 0;
				}
				Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
				image.UnlockBits(bitmapData);
			}
		}
		InterpolationMode interpolationMode = graphics.InterpolationMode;
		graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
		if (horizontalResolution < 100.0 || verticalResolution < 100.0)
		{
			graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
		}
		PDFPoint[] unitPoints = new PDFPoint[3]
		{
			new PDFPoint(0.0, 0.0),
			new PDFPoint(1.0, 0.0),
			new PDFPoint(0.0, 1.0)
		};
		deviceMatrix.TransformPoints(unitPoints);
		// unitWidth is the device length, in points, of one unit along the image X axis. Example:
		// 144 points at 96 dpi gives targetWidth 192 pixels.
		double unitWidth = Math.Sqrt((unitPoints[1].X - unitPoints[0].X) * (unitPoints[1].X - unitPoints[0].X) + (unitPoints[1].Y - unitPoints[0].Y) * (unitPoints[1].Y - unitPoints[0].Y));
		int targetWidth = (int)(unitWidth * graphics.DpiX / 72.0 + 0.5);
		Bitmap drawnImage = image;
		if (imageObject.GetIsUnmasked() && image.PixelFormat == PixelFormat.Format1bppIndexed && (width > 3600 || height > 3600) && downscaleLargeImages)
		{
			// The factor is source width over target width. Example: 7200 over 192 gives 37.5.
			drawnImage = GARSALIX.Components.PDFRender4NET.BitmapImageFactory.Downscale(image, width * 1.0 / targetWidth);
		}
		RectangleF srcRect = new RectangleF(0f, 0f, drawnImage.Width, drawnImage.Height);
		// The three points are the top-left, top-right and bottom-left corners mapped onto the
		// unit square with Y reversed, because PDF Y points up while image rows run down.
		PointF pointF = new PointF(0f, 1f);
		PointF pointF2 = new PointF(1f, 1f);
		PointF pointF3 = new PointF(0f, 0f);
		PointF[] destPoints = new PointF[3] { pointF, pointF2, pointF3 };
		// This matrix scales only alpha, by the fill alpha, and is applied only when that alpha is
		// below 1.
		float[][] newColorMatrix = new float[5][]
		{
			new float[5] { 1f, 0f, 0f, 0f, 0f },
			new float[5] { 0f, 1f, 0f, 0f, 0f },
			new float[5] { 0f, 0f, 1f, 0f, 0f },
			new float[5]
			{
				0f,
				0f,
				0f,
				(float)imageObject.GetGraphicsState().GetFillAlpha(),
				0f
			},
			new float[5] { 0f, 0f, 0f, 0f, 1f }
		};
		ColorMatrix colorMatrix = new ColorMatrix(newColorMatrix);
		ImageAttributes imageAttributes = new ImageAttributes();
		if (imageObject.GetGraphicsState().GetFillAlpha() < 1.0)
		{
			imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
		}
		// TileFlipXY makes samples taken past the image edge repeat the edge pixels instead of
		// fading them.
		imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
		// libgdiplus (Mono) draws nothing for destination points under a world transform, and
		// misplaces them under a page unit, so they are mapped to device pixels here (the page unit is Point).
		GraphicsUnit unit = graphics.PageUnit;
		Matrix world = graphics.Transform;
		world.TransformPoints(destPoints);
		world.Dispose();
		for (int i = 0; i < destPoints.Length; i++)
		{
			// Converts points to pixels. Example: at 96 dpi, 72 points become 96 pixels.
			destPoints[i] = new PointF(destPoints[i].X * graphics.DpiX / 72f, destPoints[i].Y * graphics.DpiY / 72f);
		}
		// The points are already in device pixels, so the world transform is cleared and the page
		// unit switched for this call only.
		graphics.ResetTransform();
		graphics.PageUnit = GraphicsUnit.Pixel;
		try
		{
			graphics.DrawImage(drawnImage, destPoints, srcRect, GraphicsUnit.Pixel, imageAttributes);
		}
		catch
		{
		}
		// The page unit, interpolation and transform are restored in every case, because a failing
		// DrawImage is ignored.
		graphics.PageUnit = unit;
		imageAttributes.Dispose();
		graphics.InterpolationMode = interpolationMode;
		graphics.Transform = transform;
		transform.Dispose();
		// A downscaled or recoloured copy belongs to this method and is released here. The original
		// image belongs to the image object.
		if (drawnImage != image)
		{
			drawnImage.Dispose();
		}
		if (image != imageObject.Image)
		{
			image.Dispose();
		}
	}

	/// <summary>
	/// Only records that Dispose was called; the graphics and the bitmap are released by
	/// RunRenderLoop.
	/// </summary>
	public void Dispose()
	{
		if (!disposed)
		{
			disposed = true;
		}
	}
}
