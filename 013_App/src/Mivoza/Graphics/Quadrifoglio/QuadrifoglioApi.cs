/*
 * Exposes a native 2D drawing library to managed code as static methods that forward their
 * arguments unchanged to Cdecl function pointers. The first wrapper call, at the latest, runs the
 * type initializer. It fills every delegate field through LoadFunction, and the first of those
 * reads the lazily built library handle, so LibraryHolder loads the library once. Graphics
 * contexts, surfaces, paths, pens, brushes and patterns cross the boundary only as opaque IntPtr
 * handles: create methods return them, other methods take them, and release methods hand them
 * back, with no tracking here. Several image calls come in a byte-array form and a raw-pointer
 * form bound to the same export.
 */
using System;
using System.Runtime.InteropServices;


namespace Mivoza.Graphics.Quadrifoglio
{
	/// <summary>
	/// Holds no instance state; every member is static, and the only shared state is the library
	/// handle plus the delegate fields resolved from it during type initialization.
	/// </summary>
	internal class QuadrifoglioApi
	{
		/// <summary>
		/// Handed to the loader by LibraryHolder.GetLibraryHandle; it is the only place the library
		/// name appears, so renaming the native binary means changing just this value.
		/// </summary>
		private const string LibraryName = "GARSALIX.Graphics.Quadrifoglio";

		/// <summary>
		/// Must stay declared above every delegate field, because static field initializers run in
		/// textual order and LoadFunction reads this field while those delegates are being built;
		/// moved below them, it would still be null at that point and throw. Lazy built from a Func
		/// uses the thread-safe ExecutionAndPublication mode, so the loader runs at most once even
		/// under concurrent first access.
		/// </summary>
		private static readonly System.Lazy<IntPtr> libraryHandle = new System.Lazy<IntPtr>(new System.Func<IntPtr>(QuadrifoglioApi.LibraryHolder.Instance.GetLibraryHandle));

		/// <summary>
		/// Called only from the delegate field initializers, so each export is resolved once per
		/// process rather than per call. The constraint to System.Delegate lets the loader return a
		/// strongly typed delegate.
		/// </summary>
		private static T LoadFunction<T>(string functionName) where T: System.Delegate
		{
			// Reading Value here forces the library load on the first field initializer. If
			// loading the library or any export throws, the type initializer fails, and every
			// later use of this class throws TypeInitializationException rather than a fresh load
			// error.
			return Compression.Levels.NativeLibraryLoader.GetFunction<T>(QuadrifoglioApi.libraryHandle.Value, functionName);
		}


		/// <summary>
		/// Takes a surface handle from one of the CreateXxxSurface methods and returns a new
		/// graphics handle that every drawing, clipping and matrix call below expects as its first
		/// argument.
		/// </summary>
		internal static IntPtr CreateGraphics(IntPtr surface)
		{
			// Every wrapper in this class has this same shape, a direct Invoke on a cached
			// delegate, so argument checking, error handling and handle lifetime all fall to the
			// caller and the native side.
			return QuadrifoglioApi.createGraphics.Invoke(surface);
		}

		/// <summary>
		/// This method, SetPdf2DeviceMatrix and SetMatrix have identical signatures but reach three
		/// different exports, so swapping one call for another compiles cleanly and only shows up
		/// as wrong output.
		/// </summary>
		internal static void SetRenderingMatrix(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty)
		{
			QuadrifoglioApi.setRenderingMatrix.Invoke(graphics, m11, m12, m21, m22, tx, ty);
		}

		/// <summary>
		/// Takes the same six-coefficient layout as SetRenderingMatrix and SetMatrix, passed in the
		/// same order.
		/// </summary>
		internal static void SetPdf2DeviceMatrix(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty)
		{
			QuadrifoglioApi.setPdf2DeviceMatrix.Invoke(graphics, m11, m12, m21, m22, tx, ty);
		}

		/// <summary>
		/// Hands the graphics handle back to the native side; the handle must not be used in any
		/// later call.
		/// </summary>
		internal static void ReleaseGraphics(IntPtr graphics)
		{
			QuadrifoglioApi.releaseGraphics.Invoke(graphics);
		}

		/// <summary>
		/// The colour order here is r, g, b, a, while SetBrushColor and SetPenColor take a, r, g,
		/// b, so values copied between these calls must be reordered.
		/// </summary>
		internal static void ClearGraphics(IntPtr graphics, double r, double g, double b, double a)
		{
			QuadrifoglioApi.clearGraphics.Invoke(graphics, r, g, b, a);
		}

		/// <summary>
		/// Returns whatever int the native side produces for the given id; this wrapper neither
		/// interprets the result nor pairs it with RestoreGraphicsState.
		/// </summary>
		internal static int SaveGraphicsState(IntPtr graphics, int id)
		{
			return QuadrifoglioApi.saveGraphicsState.Invoke(graphics, id);
		}

		/// <summary>
		/// Takes the same kind of id as SaveGraphicsState; any matching of saves to restores is
		/// left to the caller and the native side.
		/// </summary>
		internal static void RestoreGraphicsState(IntPtr graphics, int id)
		{
			QuadrifoglioApi.restoreGraphicsState.Invoke(graphics, id);
		}

		/// <summary>
		/// The blend mode travels as a raw int with no range check, so the caller must supply a
		/// value the native side accepts.
		/// </summary>
		internal static void SetBlendMode(IntPtr graphics, int blendMode)
		{
			QuadrifoglioApi.setBlendMode.Invoke(graphics, blendMode);
		}

		/// <summary>
		/// Takes the same argument order as the two setters above: m11, m12, m21, m22, then tx, ty.
		/// </summary>
		internal static void SetMatrix(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty)
		{
			QuadrifoglioApi.setMatrix.Invoke(graphics, m11, m12, m21, m22, tx, ty);
		}

		/// <summary>
		/// The six ref doubles are marshalled as pointers, and the native side writes the current
		/// values into the caller's variables; whatever they held before the call is also passed
		/// in.
		/// </summary>
		internal static void GetRenderingMatrix(IntPtr graphics, ref double m11, ref double m12, ref double m21, ref double m22, ref double tx, ref double ty)
		{
			QuadrifoglioApi.getRenderingMatrix.Invoke(graphics, ref m11, ref m12, ref m21, ref m22, ref tx, ref ty);
		}

		/// <summary>
		/// Reads through ref arguments like GetRenderingMatrix, but from the export bound to
		/// getMatrix, so the two getters are not interchangeable.
		/// </summary>
		internal static void GetMatrix(IntPtr graphics, ref double m11, ref double m12, ref double m21, ref double m22, ref double tx, ref double ty)
		{
			QuadrifoglioApi.getMatrix.Invoke(graphics, ref m11, ref m12, ref m21, ref m22, ref tx, ref ty);
		}

		/// <summary>
		/// Takes the pen before the path, whereas SetClipPath takes the path before the pen; both
		/// are IntPtr, so swapping them is not caught at compile time.
		/// </summary>
		internal static void StrokePath(IntPtr graphics, IntPtr pen, IntPtr path)
		{
			QuadrifoglioApi.strokePath.Invoke(graphics, pen, path);
		}

		/// <summary>
		/// fillMode and fullCover go through as ints, while SetClipPath takes its fillMode as a
		/// byte, so callers sharing one fill-mode value between the two must convert it.
		/// </summary>
		internal static void FillPath(IntPtr graphics, IntPtr brush, IntPtr path, int fillMode, int fullCover)
		{
			QuadrifoglioApi.fillPath.Invoke(graphics, brush, path, fillMode, fullCover);
		}

		/// <summary>
		/// Needs a pattern handle from CreatePattern; the alpha double is passed through unchanged.
		/// </summary>
		internal static void FillClipWithPattern(IntPtr graphics, IntPtr pattern, double alpha)
		{
			QuadrifoglioApi.fillClipWithPattern.Invoke(graphics, pattern, alpha);
		}

		/// <summary>
		/// Both flags are single bytes in the native signature, so a bool has to be turned into 0
		/// or 1 by the caller before this call.
		/// </summary>
		internal static void SetClipPath(IntPtr graphics, IntPtr path, IntPtr pen, byte fillMode, byte isTextPath)
		{
			QuadrifoglioApi.setClipPath.Invoke(graphics, path, pen, fillMode, isTextPath);
		}

		/// <summary>
		/// Clip corners are whole ints in the same x1, y1, x2, y2 order that GetClipBounds returns
		/// and the surface methods take.
		/// </summary>
		internal static void SetClipRectangle(IntPtr graphics, int x1, int y1, int x2, int y2)
		{
			QuadrifoglioApi.setClipRectangle.Invoke(graphics, x1, y1, x2, y2);
		}

		/// <summary>
		/// The soft mask is just another IntPtr handle; its lifetime is not tied to the graphics
		/// handle by anything in this class.
		/// </summary>
		internal static void SetSoftMask(IntPtr graphics, IntPtr softMask)
		{
			QuadrifoglioApi.setSoftMask.Invoke(graphics, softMask);
		}

		/// <summary>
		/// The four ref ints come back filled in by the native side, in the same order
		/// SetClipRectangle takes them.
		/// </summary>
		internal static void GetClipBounds(IntPtr graphics, ref int x1, ref int y1, ref int x2, ref int y2)
		{
			QuadrifoglioApi.getClipBounds.Invoke(graphics, ref x1, ref y1, ref x2, ref y2);
		}

		/// <summary>
		/// Draws one surface handle into a graphics handle at integer x and y coordinates; both
		/// handles remain owned by the caller.
		/// </summary>
		internal static void DrawSurface(IntPtr graphics, IntPtr surface, int x, int y)
		{
			QuadrifoglioApi.drawSurface.Invoke(graphics, surface, x, y);
		}

		/// <summary>
		/// The array is marked In, so the marshaler makes its contents available for the duration
		/// of the call and copies nothing back. No length is passed, so the native side relies only
		/// on width, height and stride, and the array must be at least as large as those imply.
		/// </summary>
		internal static void DrawRgbImageBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawRgbImageBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// The raw-pointer form binds the same export as DrawRgbImageBytes. The memory behind
		/// imageData must stay valid and must not move for the whole call, since nothing here pins
		/// or copies it.
		/// </summary>
		internal static void DrawRgbImagePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawRgbImagePointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Same export pairing and buffer rules as the RGB form, differing only in the export it
		/// binds.
		/// </summary>
		internal static void DrawBgrImageBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgrImageBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Pointer form of the call above; the pointed-to buffer must stay valid and fixed during
		/// the call.
		/// </summary>
		internal static void DrawBgrImagePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgrImagePointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Same argument list as the RGB and BGR forms; only the export differs, so the caller must
		/// pick the method that matches the buffer's byte layout.
		/// </summary>
		internal static void DrawRgbaImageBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawRgbaImageBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Pointer form of DrawRgbaImageBytes, bound to the same export.
		/// </summary>
		internal static void DrawRgbaImagePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawRgbaImagePointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// The Bilinear and Affine methods below share identical signatures but bind different
		/// exports, so the choice between them rests solely on which method is called.
		/// </summary>
		internal static void DrawBgraImageBilinearBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgraImageBilinearBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Pointer form of the call above, with the same buffer-lifetime rule as the other pointer
		/// forms.
		/// </summary>
		internal static void DrawBgraImageBilinearPointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgraImageBilinearPointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Same arguments as the bilinear form; only the bound export differs.
		/// </summary>
		internal static void DrawBgraImageAffineBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgraImageAffineBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Pointer form of DrawBgraImageAffineBytes.
		/// </summary>
		internal static void DrawBgraImageAffinePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawBgraImageAffinePointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Like every other image call, the stride is passed separately from width, so rows may
		/// carry padding bytes beyond the pixel data.
		/// </summary>
		internal static void DrawGrayImageBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawGrayImageBytes.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Pointer form of DrawGrayImageBytes, bound to the same export.
		/// </summary>
		internal static void DrawGrayImagePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha)
		{
			QuadrifoglioApi.drawGrayImagePointer.Invoke(graphics, imageData, width, height, stride, alpha);
		}

		/// <summary>
		/// Adds a palette array and a bits value to the usual image arguments; the palette, like
		/// the image, is In-only and has no length passed, so it must be as large as the native
		/// side reads.
		/// </summary>
		internal static void Draw124BitIndexedImageAffineBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, uint bits, double alpha)
		{
			QuadrifoglioApi.draw124BitIndexedImageAffineBytes.Invoke(graphics, imageData, width, height, stride, palette, bits, alpha);
		}

		/// <summary>
		/// Mixes a raw image pointer with a marshalled palette array: the palette is handled by the
		/// marshaler, but the image memory must be kept valid by the caller.
		/// </summary>
		internal static void Draw124BitIndexedImageAffinePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, uint bits, double alpha)
		{
			QuadrifoglioApi.draw124BitIndexedImageAffinePointer.Invoke(graphics, imageData, width, height, stride, palette, bits, alpha);
		}

		/// <summary>
		/// Takes a palette but no bits argument, unlike Draw124BitIndexedImageAffineBytes.
		/// </summary>
		internal static void Draw8BitIndexedImageAffineBytes(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, double alpha)
		{
			QuadrifoglioApi.draw8BitIndexedImageAffineBytes.Invoke(graphics, imageData, width, height, stride, palette, alpha);
		}

		/// <summary>
		/// Pointer form of the call above; the palette is still passed as a managed array.
		/// </summary>
		internal static void Draw8BitIndexedImageAffinePointer(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, double alpha)
		{
			QuadrifoglioApi.draw8BitIndexedImageAffinePointer.Invoke(graphics, imageData, width, height, stride, palette, alpha);
		}

		/// <summary>
		/// Both colours are packed into single uints and extend is a raw int; this wrapper does no
		/// unpacking or validation.
		/// </summary>
		internal static void DrawLinearGradient(IntPtr graphics, double x1, double y1, double x2, double y2, uint startColor, uint endColor, int extend)
		{
			QuadrifoglioApi.drawLinearGradient.Invoke(graphics, x1, y1, x2, y2, startColor, endColor, extend);
		}

		/// <summary>
		/// Takes a surface handle plus an alpha double; the surface stays owned by the caller
		/// afterwards.
		/// </summary>
		internal static void BlendSurface(IntPtr graphics, IntPtr surface, double alpha)
		{
			QuadrifoglioApi.blendSurface.Invoke(graphics, surface, alpha);
		}

		/// <summary>
		/// RgbaData is passed by value, so its managed layout must match what the native export
		/// expects; the returned brush handle is later handed to FillPath and ReleaseBrush.
		/// </summary>
		internal static IntPtr CreateBrush(global::App.Graphics.NativeColor.RgbaData color)
		{
			return QuadrifoglioApi.createBrush.Invoke(color);
		}

		/// <summary>
		/// Call once per handle returned by CreateBrush; nothing here guards against a second
		/// release.
		/// </summary>
		internal static void ReleaseBrush(IntPtr brush)
		{
			QuadrifoglioApi.releaseBrush.Invoke(brush);
		}

		/// <summary>
		/// The colour order is a, r, g, b, unlike ClearGraphics.
		/// </summary>
		internal static void SetBrushColor(IntPtr brush, double a, double r, double g, double b)
		{
			QuadrifoglioApi.setBrushColor.Invoke(brush, a, r, g, b);
		}

		/// <summary>
		/// Takes a pattern handle from CreatePattern; this wrapper does not keep the pattern alive
		/// while the brush uses it.
		/// </summary>
		internal static void SetBrushPattern(IntPtr brush, IntPtr pattern)
		{
			QuadrifoglioApi.setBrushPattern.Invoke(brush, pattern);
		}

		/// <summary>
		/// Both counts are passed straight to the native side; the returned handle feeds the
		/// PathXxx builders, SetPathData, StrokePath, FillPath and SetClipPath.
		/// </summary>
		internal static IntPtr CreatePath(int operatorCount, int operandCount)
		{
			return QuadrifoglioApi.createPath.Invoke(operatorCount, operandCount);
		}

		/// <summary>
		/// Call once per handle from CreatePath.
		/// </summary>
		internal static void ReleasePath(IntPtr path)
		{
			QuadrifoglioApi.releasePath.Invoke(path);
		}

		/// <summary>
		/// PathMoveTo, PathLineTo, PathCurveTo and PathCloseSubpath each append one step to the
		/// native path; the order of calls is the order of the path.
		/// </summary>
		internal static void PathMoveTo(IntPtr path, double x, double y)
		{
			QuadrifoglioApi.pathMoveTo.Invoke(path, x, y);
		}

		internal static void PathLineTo(IntPtr path, double x, double y)
		{
			QuadrifoglioApi.pathLineTo.Invoke(path, x, y);
		}

		/// <summary>
		/// Takes three points as x and y pairs, one after another: the first two are the control
		/// points and the third is the end point.
		/// </summary>
		internal static void PathCurveTo(IntPtr path, double x1, double y1, double x2, double y2, double x3, double y3)
		{
			QuadrifoglioApi.pathCurveTo.Invoke(path, x1, y1, x2, y2, x3, y3);
		}

		/// <summary>
		/// Takes only the path handle; no coordinates are passed.
		/// </summary>
		internal static void PathCloseSubpath(IntPtr path)
		{
			QuadrifoglioApi.pathCloseSubpath.Invoke(path);
		}

		/// <summary>
		/// Both arrays are In and Out, so the native side can read them and any writes it makes are
		/// visible in the arrays afterwards. Only the counts tell it how many entries to use, since
		/// array lengths do not cross the boundary, so each count must not exceed its array's
		/// length.
		/// </summary>
		internal static void SetPathData(IntPtr path, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] byte[] operators, int operatorCount, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] double[] operands, int operandCount)
		{
			QuadrifoglioApi.setPathData.Invoke(path, operators, operatorCount, operands, operandCount);
		}

		/// <summary>
		/// Takes a bitmap handle, the x and y steps, a bounding box as lower-left and upper-right
		/// corners, six matrix coefficients, and an int fill value. The returned pattern handle is
		/// taken by SetBrushPattern, SetPenPattern and FillClipWithPattern.
		/// </summary>
		internal static IntPtr CreatePattern(IntPtr patternBitmap, double xStep, double yStep, double bboxLlx, double bboxLly, double bboxUrx, double bboxUry, double matrixM11, double matrixM12, double matrixM21, double matrixM22, double matrixTx, double matrixTy, int argbFill)
		{
			return QuadrifoglioApi.createPattern.Invoke(patternBitmap, xStep, yStep, bboxLlx, bboxLly, bboxUrx, bboxUry, matrixM11, matrixM12, matrixM21, matrixM22, matrixTx, matrixTy, argbFill);
		}

		internal static void ReleasePattern(IntPtr pattern)
		{
			QuadrifoglioApi.releasePattern.Invoke(pattern);
		}

		/// <summary>
		/// Like CreateBrush, it passes RgbaData by value; width is the only other setting, and the
		/// remaining stroke attributes come from SetPenAttributes.
		/// </summary>
		internal static IntPtr CreatePen(global::App.Graphics.NativeColor.RgbaData color, double width)
		{
			return QuadrifoglioApi.createPen.Invoke(color, width);
		}

		/// <summary>
		/// Call once per handle from CreatePen.
		/// </summary>
		internal static void ReleasePen(IntPtr pen)
		{
			QuadrifoglioApi.releasePen.Invoke(pen);
		}

		/// <summary>
		/// Colour order is a, r, g, b, matching SetBrushColor.
		/// </summary>
		internal static void SetPenColor(IntPtr pen, double a, double r, double g, double b)
		{
			QuadrifoglioApi.setPenColor.Invoke(pen, a, r, g, b);
		}

		/// <summary>
		/// Sets colour, width, dashing, caps, joins and miter limit in one call; dashPatternCount,
		/// not the array's length, tells the native side how many dash entries to read.
		/// </summary>
		internal static void SetPenAttributes(IntPtr pen, double a, double r, double g, double b, double width, double dashOffset, double[] dashPattern, int dashPatternCount, int lineCap, int lineJoin, double miterLimit)
		{
			QuadrifoglioApi.setPenAttributes.Invoke(pen, a, r, g, b, width, dashOffset, dashPattern, dashPatternCount, lineCap, lineJoin, miterLimit);
		}

		/// <summary>
		/// Takes a pattern handle from CreatePattern; as with brushes, this class does not tie the
		/// pattern's lifetime to the pen's.
		/// </summary>
		internal static void SetPenPattern(IntPtr pen, IntPtr pattern)
		{
			QuadrifoglioApi.setPenPattern.Invoke(pen, pattern);
		}

		/// <summary>
		/// Returns a new surface handle covering the given integer corners; it can be wrapped by
		/// CreateGraphics and must later go to ReleaseSurface.
		/// </summary>
		internal static IntPtr CreateArgbSurface(int x1, int y1, int x2, int y2)
		{
			return QuadrifoglioApi.createArgbSurface.Invoke(x1, y1, x2, y2);
		}

		/// <summary>
		/// Takes an existing surface plus corner coordinates and returns a separate handle, which
		/// needs its own ReleaseSurface call.
		/// </summary>
		internal static IntPtr CreateArgbSurfaceFromSurface(IntPtr surface, int x1, int y1, int x2, int y2)
		{
			return QuadrifoglioApi.createArgbSurfaceFromSurface.Invoke(surface, x1, y1, x2, y2);
		}

		/// <summary>
		/// Same corner arguments as CreateArgbSurface, but bound to a different export.
		/// </summary>
		internal static IntPtr CreateGraySurface(int x1, int y1, int x2, int y2)
		{
			return QuadrifoglioApi.createGraySurface.Invoke(x1, y1, x2, y2);
		}

		/// <summary>
		/// Unlike CreateArgbSurfaceFromSurface, this name carries no pixel format; both return a
		/// new handle that the caller must release.
		/// </summary>
		internal static IntPtr CreateSurfaceFromSurface(IntPtr surface, int x1, int y1, int x2, int y2)
		{
			return QuadrifoglioApi.createSurfaceFromSurface.Invoke(surface, x1, y1, x2, y2);
		}

		/// <summary>
		/// Call once per surface handle from any of the four create methods.
		/// </summary>
		internal static void ReleaseSurface(IntPtr surface)
		{
			QuadrifoglioApi.releaseSurface.Invoke(surface);
		}

		/// <summary>
		/// Takes the same x1, y1, x2, y2 order as the create methods.
		/// </summary>
		internal static void SetSurfaceBounds(IntPtr surface, int x1, int y1, int x2, int y2)
		{
			QuadrifoglioApi.setSurfaceBounds.Invoke(surface, x1, y1, x2, y2);
		}

		/// <summary>
		/// dest is In and Out, so pixels written by the native side appear in the array after the
		/// call. No length is passed, so the caller must size dest for the whole surface
		/// beforehand.
		/// </summary>
		internal static void GetSurfacePixels(IntPtr surface, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] byte[] dest)
		{
			QuadrifoglioApi.getSurfacePixels.Invoke(surface, dest);
		}

		/// <summary>
		/// The array is In-only: its bytes go to the native side and nothing is copied back.
		/// </summary>
		internal static void SetSurfacePixels(IntPtr surface, [System.Runtime.InteropServices.In] byte[] dest)
		{
			QuadrifoglioApi.setSurfacePixels.Invoke(surface, dest);
		}

		/// <summary>
		/// Each delegate field is resolved once during type initialization, in the order written.
		/// Their names are exact export names, so a typo shows up only as a failed type initializer
		/// at runtime.
		/// </summary>
		private static readonly QuadrifoglioApi.NativeDelegates.CreateGraphicsDelegate createGraphics = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateGraphicsDelegate>("QVGraphicsCreate");

		private static readonly QuadrifoglioApi.NativeDelegates.SetRenderingMatrixDelegate setRenderingMatrix = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetRenderingMatrixDelegate>("QVGraphicsSetRenderingMatrix");

		private static readonly QuadrifoglioApi.NativeDelegates.SetPdf2DeviceMatrixDelegate setPdf2DeviceMatrix = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetPdf2DeviceMatrixDelegate>("QVGraphicsSetPDF2DeviceMatrix");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleaseGraphicsDelegate releaseGraphics = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleaseGraphicsDelegate>("QVGraphicsRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.ClearGraphicsDelegate clearGraphics = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ClearGraphicsDelegate>("QVGraphicsClear");

		private static readonly QuadrifoglioApi.NativeDelegates.SaveGraphicsStateDelegate saveGraphicsState = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SaveGraphicsStateDelegate>("QVGraphicsSaveGraphicsState");

		private static readonly QuadrifoglioApi.NativeDelegates.RestoreGraphicsStateDelegate restoreGraphicsState = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.RestoreGraphicsStateDelegate>("QVGraphicsRestoreGraphicsState");

		private static readonly QuadrifoglioApi.NativeDelegates.SetBlendModeDelegate setBlendMode = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetBlendModeDelegate>("QVGraphicsSetBlendMode");

		private static readonly QuadrifoglioApi.NativeDelegates.SetMatrixDelegate setMatrix = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetMatrixDelegate>("QVGraphicsSetMatrix");

		private static readonly QuadrifoglioApi.NativeDelegates.GetRenderingMatrixDelegate getRenderingMatrix = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.GetRenderingMatrixDelegate>("QVGraphicsGetRenderingMatrix");

		private static readonly QuadrifoglioApi.NativeDelegates.GetMatrixDelegate getMatrix = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.GetMatrixDelegate>("QVGraphicsGetMatrix");

		private static readonly QuadrifoglioApi.NativeDelegates.StrokePathDelegate strokePath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.StrokePathDelegate>("QVGraphicsStrokePath");

		private static readonly QuadrifoglioApi.NativeDelegates.FillPathDelegate fillPath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.FillPathDelegate>("QVGraphicsFillPath");

		private static readonly QuadrifoglioApi.NativeDelegates.FillClipWithPatternDelegate fillClipWithPattern = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.FillClipWithPatternDelegate>("QVGraphicsFillClipWithPattern");

		private static readonly QuadrifoglioApi.NativeDelegates.SetClipPathDelegate setClipPath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetClipPathDelegate>("QVGraphicsSetClipPath");

		private static readonly QuadrifoglioApi.NativeDelegates.SetClipRectangleDelegate setClipRectangle = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetClipRectangleDelegate>("QVGraphicsSetClipRectangle");

		private static readonly QuadrifoglioApi.NativeDelegates.SetSoftMaskDelegate setSoftMask = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetSoftMaskDelegate>("QVGraphicsSetSoftMask");

		private static readonly QuadrifoglioApi.NativeDelegates.GetClipBoundsDelegate getClipBounds = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.GetClipBoundsDelegate>("QVGraphicsGetClipBounds");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawSurfaceDelegate drawSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawSurfaceDelegate>("QVGraphicsDrawSurface");

		/// <summary>
		/// The Bytes and Pointer fields for each image format bind the same export with different
		/// delegate signatures. Both work because a managed byte[] and an IntPtr reach the native
		/// side as the same pointer argument.
		/// </summary>
		private static readonly QuadrifoglioApi.NativeDelegates.DrawRgbImageBytesDelegate drawRgbImageBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawRgbImageBytesDelegate>("QVGraphicsDrawRgbImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawRgbImagePointerDelegate drawRgbImagePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawRgbImagePointerDelegate>("QVGraphicsDrawRgbImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgrImageBytesDelegate drawBgrImageBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgrImageBytesDelegate>("QVGraphicsDrawBgrImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgrImagePointerDelegate drawBgrImagePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgrImagePointerDelegate>("QVGraphicsDrawBgrImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawRgbaImageBytesDelegate drawRgbaImageBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawRgbaImageBytesDelegate>("QVGraphicsDrawRgbaImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawRgbaImagePointerDelegate drawRgbaImagePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawRgbaImagePointerDelegate>("QVGraphicsDrawRgbaImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgraImageBilinearBytesDelegate drawBgraImageBilinearBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgraImageBilinearBytesDelegate>("QVGraphicsDrawBgraImageBilinear");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgraImageBilinearPointerDelegate drawBgraImageBilinearPointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgraImageBilinearPointerDelegate>("QVGraphicsDrawBgraImageBilinear");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgraImageAffineBytesDelegate drawBgraImageAffineBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgraImageAffineBytesDelegate>("QVGraphicsDrawBgraImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawBgraImageAffinePointerDelegate drawBgraImageAffinePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawBgraImageAffinePointerDelegate>("QVGraphicsDrawBgraImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawGrayImageBytesDelegate drawGrayImageBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawGrayImageBytesDelegate>("QVGraphicsDrawGrayImage");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawGrayImagePointerDelegate drawGrayImagePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawGrayImagePointerDelegate>("QVGraphicsDrawGrayImage");

		/// <summary>
		/// The two indexed-image pairs follow the same pattern, so four fields resolve only two
		/// exports.
		/// </summary>
		private static readonly QuadrifoglioApi.NativeDelegates.Draw124BitIndexedImageAffineBytesDelegate draw124BitIndexedImageAffineBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.Draw124BitIndexedImageAffineBytesDelegate>("QVGraphicsDraw124BitIndexedImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.Draw124BitIndexedImageAffinePointerDelegate draw124BitIndexedImageAffinePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.Draw124BitIndexedImageAffinePointerDelegate>("QVGraphicsDraw124BitIndexedImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.Draw8BitIndexedImageAffineBytesDelegate draw8BitIndexedImageAffineBytes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.Draw8BitIndexedImageAffineBytesDelegate>("QVGraphicsDraw8BitIndexedImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.Draw8BitIndexedImageAffinePointerDelegate draw8BitIndexedImageAffinePointer = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.Draw8BitIndexedImageAffinePointerDelegate>("QVGraphicsDraw8BitIndexedImageAffine");

		private static readonly QuadrifoglioApi.NativeDelegates.DrawLinearGradientDelegate drawLinearGradient = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.DrawLinearGradientDelegate>("QVGraphicsDrawLinearGradient");

		private static readonly QuadrifoglioApi.NativeDelegates.BlendSurfaceDelegate blendSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.BlendSurfaceDelegate>("QVGraphicsBlendSurface");

		private static readonly QuadrifoglioApi.NativeDelegates.CreateBrushDelegate createBrush = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateBrushDelegate>("QVBrushCreate");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleaseBrushDelegate releaseBrush = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleaseBrushDelegate>("QVBrushRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.SetBrushColorDelegate setBrushColor = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetBrushColorDelegate>("QVBrushSetColor");

		private static readonly QuadrifoglioApi.NativeDelegates.SetBrushPatternDelegate setBrushPattern = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetBrushPatternDelegate>("QVBrushSetPattern");

		private static readonly QuadrifoglioApi.NativeDelegates.CreatePathDelegate createPath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreatePathDelegate>("QVPathCreate");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleasePathDelegate releasePath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleasePathDelegate>("QVPathRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.PathMoveToDelegate pathMoveTo = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.PathMoveToDelegate>("QVPathMoveTo");

		private static readonly QuadrifoglioApi.NativeDelegates.PathLineToDelegate pathLineTo = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.PathLineToDelegate>("QVPathLineTo");

		private static readonly QuadrifoglioApi.NativeDelegates.PathCurveToDelegate pathCurveTo = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.PathCurveToDelegate>("QVPathCurveTo");

		private static readonly QuadrifoglioApi.NativeDelegates.PathCloseSubpathDelegate pathCloseSubpath = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.PathCloseSubpathDelegate>("QVPathCloseSubpath");

		/// <summary>
		/// SetPathData is the only call that hands whole operator and operand arrays across in one
		/// go; the other path calls append one step at a time.
		/// </summary>
		private static readonly QuadrifoglioApi.NativeDelegates.SetPathDataDelegate setPathData = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetPathDataDelegate>("QVPathSetData");

		private static readonly QuadrifoglioApi.NativeDelegates.CreatePatternDelegate createPattern = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreatePatternDelegate>("QVPatternCreate");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleasePatternDelegate releasePattern = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleasePatternDelegate>("QVPatternRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.CreatePenDelegate createPen = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreatePenDelegate>("QVPenCreate");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleasePenDelegate releasePen = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleasePenDelegate>("QVPenRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.SetPenColorDelegate setPenColor = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetPenColorDelegate>("QVPenSetColor");

		private static readonly QuadrifoglioApi.NativeDelegates.SetPenAttributesDelegate setPenAttributes = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetPenAttributesDelegate>("QVPenSetAttributes");

		private static readonly QuadrifoglioApi.NativeDelegates.SetPenPatternDelegate setPenPattern = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetPenPatternDelegate>("QVPenSetPattern");

		private static readonly QuadrifoglioApi.NativeDelegates.CreateArgbSurfaceDelegate createArgbSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateArgbSurfaceDelegate>("QVSurfaceCreateArgb");

		private static readonly QuadrifoglioApi.NativeDelegates.CreateArgbSurfaceFromSurfaceDelegate createArgbSurfaceFromSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateArgbSurfaceFromSurfaceDelegate>("QVSurfaceCreateArgbFromSurface");

		private static readonly QuadrifoglioApi.NativeDelegates.CreateGraySurfaceDelegate createGraySurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateGraySurfaceDelegate>("QVSurfaceCreateGray");

		private static readonly QuadrifoglioApi.NativeDelegates.CreateSurfaceFromSurfaceDelegate createSurfaceFromSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.CreateSurfaceFromSurfaceDelegate>("QVSurfaceCreateFromSurface");

		private static readonly QuadrifoglioApi.NativeDelegates.ReleaseSurfaceDelegate releaseSurface = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.ReleaseSurfaceDelegate>("QVSurfaceRelease");

		private static readonly QuadrifoglioApi.NativeDelegates.SetSurfaceBoundsDelegate setSurfaceBounds = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetSurfaceBoundsDelegate>("QVSurfaceSetBounds");

		/// <summary>
		/// GetSurfacePixels is the only array call here that expects the native side to write into
		/// managed memory.
		/// </summary>
		private static readonly QuadrifoglioApi.NativeDelegates.GetSurfacePixelsDelegate getSurfacePixels = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.GetSurfacePixelsDelegate>("QVSurfaceGetPixels");

		private static readonly QuadrifoglioApi.NativeDelegates.SetSurfacePixelsDelegate setSurfacePixels = QuadrifoglioApi.LoadFunction<QuadrifoglioApi.NativeDelegates.SetSurfacePixelsDelegate>("QVSurfaceSetPixels");

		/// <summary>
		/// Declares one delegate type per export. Each signature must match the native function
		/// exactly, since nothing checks it at load time, and a mismatch surfaces only as wrong
		/// values or a crash.
		/// </summary>
		private class NativeDelegates
		{
			/// <summary>
			/// Every delegate in this class carries the Cdecl convention; a new export added here
			/// needs the same attribute unless the native side declares it otherwise.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateGraphicsDelegate(IntPtr surface);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetRenderingMatrixDelegate(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetPdf2DeviceMatrixDelegate(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleaseGraphicsDelegate(IntPtr graphics);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ClearGraphicsDelegate(IntPtr graphics, double r, double g, double b, double a);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate int SaveGraphicsStateDelegate(IntPtr graphics, int id);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void RestoreGraphicsStateDelegate(IntPtr graphics, int id);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetBlendModeDelegate(IntPtr graphics, int blendMode);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetMatrixDelegate(IntPtr graphics, double m11, double m12, double m21, double m22, double tx, double ty);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void GetRenderingMatrixDelegate(IntPtr graphics, ref double m11, ref double m12, ref double m21, ref double m22, ref double tx, ref double ty);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void GetMatrixDelegate(IntPtr graphics, ref double m11, ref double m12, ref double m21, ref double m22, ref double tx, ref double ty);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void StrokePathDelegate(IntPtr graphics, IntPtr pen, IntPtr path);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void FillPathDelegate(IntPtr graphics, IntPtr brush, IntPtr path, int fillMode, int fullCover);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void FillClipWithPatternDelegate(IntPtr graphics, IntPtr pattern, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetClipPathDelegate(IntPtr graphics, IntPtr path, IntPtr pen, byte fillMode, byte isTextPath);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetClipRectangleDelegate(IntPtr graphics, int x1, int y1, int x2, int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetSoftMaskDelegate(IntPtr graphics, IntPtr softMask);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void GetClipBoundsDelegate(IntPtr graphics, ref int x1, ref int y1, ref int x2, ref int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawSurfaceDelegate(IntPtr graphics, IntPtr surface, int x, int y);

			/// <summary>
			/// The In attribute limits the array to one direction, so native writes into it are not
			/// guaranteed to reach the managed array.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawRgbImageBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			/// <summary>
			/// Declared with IntPtr for the same export as DrawRgbImageBytesDelegate, so callers
			/// already holding unmanaged memory can skip the managed array.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawRgbImagePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgrImageBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgrImagePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawRgbaImageBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawRgbaImagePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgraImageBilinearBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgraImageBilinearPointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgraImageAffineBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawBgraImageAffinePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawGrayImageBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawGrayImagePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, double alpha);

			/// <summary>
			/// Two separately marshalled arrays: the image data and the palette.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void Draw124BitIndexedImageAffineBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, uint bits, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void Draw124BitIndexedImageAffinePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, uint bits, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void Draw8BitIndexedImageAffineBytesDelegate(IntPtr graphics, [System.Runtime.InteropServices.In] byte[] imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void Draw8BitIndexedImageAffinePointerDelegate(IntPtr graphics, IntPtr imageData, uint width, uint height, int stride, [System.Runtime.InteropServices.In] byte[] palette, double alpha);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void DrawLinearGradientDelegate(IntPtr graphics, double x1, double y1, double x2, double y2, uint startColor, uint endColor, int extend);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void BlendSurfaceDelegate(IntPtr graphics, IntPtr surface, double alpha);

			/// <summary>
			/// The struct crosses by value, so any change to RgbaData's field order or size changes
			/// what the native side receives.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateBrushDelegate(global::App.Graphics.NativeColor.RgbaData color);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleaseBrushDelegate(IntPtr brush);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetBrushColorDelegate(IntPtr brush, double a, double r, double g, double b);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetBrushPatternDelegate(IntPtr brush, IntPtr pattern);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreatePathDelegate(int operatorCount, int operandCount);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleasePathDelegate(IntPtr path);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void PathMoveToDelegate(IntPtr path, double x, double y);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void PathLineToDelegate(IntPtr path, double x, double y);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void PathCurveToDelegate(IntPtr path, double x1, double y1, double x2, double y2, double x3, double y3);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void PathCloseSubpathDelegate(IntPtr path);

			/// <summary>
			/// The arrays are both In and Out, so their contents can come back, while the integer
			/// counts travel by value.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetPathDataDelegate(IntPtr path, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] byte[] operators, int operatorCount, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] double[] operands, int operandCount);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreatePatternDelegate(IntPtr patternBitmap, double xStep, double yStep, double bboxLlx, double bboxLly, double bboxUrx, double bboxUry, double matrixM11, double matrixM12, double matrixM21, double matrixM22, double matrixTx, double matrixTy, int argbFill);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleasePatternDelegate(IntPtr pattern);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreatePenDelegate(global::App.Graphics.NativeColor.RgbaData color, double width);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleasePenDelegate(IntPtr pen);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetPenColorDelegate(IntPtr pen, double a, double r, double g, double b);

			/// <summary>
			/// dashPattern has no direction attribute, so it travels with the marshaler's default
			/// handling for a double array.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetPenAttributesDelegate(IntPtr pen, double a, double r, double g, double b, double width, double dashOffset, double[] dashPattern, int dashPatternCount, int lineCap, int lineJoin, double miterLimit);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetPenPatternDelegate(IntPtr pen, IntPtr pattern);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateArgbSurfaceDelegate(int x1, int y1, int x2, int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateArgbSurfaceFromSurfaceDelegate(IntPtr surface, int x1, int y1, int x2, int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateGraySurfaceDelegate(int x1, int y1, int x2, int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate IntPtr CreateSurfaceFromSurfaceDelegate(IntPtr surface, int x1, int y1, int x2, int y2);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void ReleaseSurfaceDelegate(IntPtr surface);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetSurfaceBoundsDelegate(IntPtr surface, int x1, int y1, int x2, int y2);

			/// <summary>
			/// Carries In and Out, unlike the byte arrays on the image and SetSurfacePixels
			/// delegates, which are In only.
			/// </summary>
			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void GetSurfacePixelsDelegate(IntPtr surface, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] byte[] dest);

			[UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
			internal delegate void SetSurfacePixelsDelegate(IntPtr surface, [System.Runtime.InteropServices.In] byte[] dest);
		}

		/// <summary>
		/// Only the Lazy handle field at the top of the class uses this holder, reaching it through
		/// its single Instance.
		/// </summary>
		[System.Serializable]
		private sealed class LibraryHolder
		{
			/// <summary>
			/// Created during this nested class's own type initialization; it holds no fields and
			/// exists to supply the GetLibraryHandle method that the Lazy handle wraps.
			/// </summary>
			public static readonly QuadrifoglioApi.LibraryHolder Instance = new QuadrifoglioApi.LibraryHolder();

			/// <summary>
			/// Runs only inside the Lazy factory, so it executes at most once per process.
			/// </summary>
			internal IntPtr GetLibraryHandle()
			{
				// Passes QuadrifoglioApi as the type argument and LibraryName as the library to
				// load; the returned handle is what every LoadFunction call resolves exports
				// against.
				return Compression.Levels.NativeLibraryLoader.LoadLibrary<QuadrifoglioApi>(QuadrifoglioApi.LibraryName);
			}
		}
	}
}
