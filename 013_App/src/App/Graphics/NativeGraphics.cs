/*
 * Wraps a native 2D graphics library in disposable managed classes and adds a bit reader for
 * compressed streams. Each wrapper owns one native handle: brushes, pens, paths, patterns,
 * surfaces and renderers. A NativeRenderer is built over a Surface's handle. Callers then build
 * NativePath geometry and a NativePen or NativeBrush colored by NativeColor, and pass them to the
 * renderer's stroke, fill and clip calls. Each wrapper releases its handle at most once, through
 * Dispose or the finalizer. Renderer is an all-no-op base, so code holding a Renderer can run
 * against either it or the native subclass. BitReader is separate: it pulls bits most-significant
 * first from a stream through a one-byte cache.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using Mivoza.Graphics.Quadrifoglio;
using App.Graphics;
using App.Parsing;
using PdfEncryption;
using GraphicStateOperations;
using Compression.Filters;
using Compression.Modes;
using Compression.Strategies;
using Pens;
using PageModel;

namespace App.Graphics
{
    /// <summary>
    /// The attribute removes the runtime's security stack walk on each unmanaged call made from
    /// this class; the same pattern of handle, release guard and finalizer repeats in every native
    /// wrapper below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal class NativeBrush : IDisposable
    {
        /// <summary>
        /// Native brush handle. It is non-zero after a successful construction and is passed as-is
        /// to renderer fill calls.
        /// </summary>
        internal IntPtr Handle;

        /// <summary>
        /// A zero handle from the native create call means allocation failed, so construction
        /// throws instead of producing an object with an unusable handle.
        /// </summary>
        internal NativeBrush(NativeColor color)
        {
            Handle = QuadrifoglioApi.CreateBrush(color.Rgba);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native brush cannot be created.");
        }

        /// <summary>
        /// The _disposed flag makes release idempotent: a second Dispose call or a finalizer run
        /// after Dispose does not call ReleaseBrush again on the same handle.
        /// </summary>
        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            {
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleaseBrush(Handle);
                _disposed = true;
            }
        }

        /// <summary>
        /// Safety net for brushes that are never disposed: the native brush is freed when the
        /// garbage collector finalizes the object.
        /// </summary>
        ~NativeBrush()
        {
            ReleaseHandle(false);
        }

        /// <summary>
        /// Explicit interface implementation, so Dispose is reachable only through an IDisposable
        /// reference or a using block. SuppressFinalize skips the finalizer once the handle is
        /// already released.
        /// </summary>
        void IDisposable.Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Changes the color of the existing native brush in place, with no new handle; the
        /// components are passed straight through as doubles.
        /// </summary>
        internal void SetColor(double red, double green, double blue, double alpha)
        {
            QuadrifoglioApi.SetBrushColor(Handle, red, green, blue, alpha);
        }

        /// <summary>
        /// Reads pattern.Handle directly, so a null pattern throws NullReferenceException before
        /// the native call.
        /// </summary>
        internal void SetPattern(NativePattern pattern)
        {
            QuadrifoglioApi.SetBrushPattern(Handle, pattern.Handle);
        }

        /// <summary>
        /// Guards ReleaseHandle; set on the first release and never cleared.
        /// </summary>
        private bool _disposed;
    }
}

namespace App.Graphics
{
    /// <summary>
    /// Holds a color as four doubles in a struct that is passed to the native brush and pen
    /// constructors and can be packed into 32 bits for gradients.
    /// </summary>
    internal class NativeColor
    {
        /// <summary>
        /// A field rather than a property, so member assignments such as Rgba.Red = r modify the
        /// stored struct rather than a copy.
        /// </summary>
        internal RgbaData Rgba;

        internal NativeColor(double r, double g, double b, double a)
        {
            Rgba = new RgbaData();
            Rgba.Red = r;
            Rgba.Green = g;
            Rgba.Blue = b;
            Rgba.Alpha = a;
        }

        /// <summary>
        /// Packs the components into one 32-bit value: red in the top byte, then green, blue and
        /// alpha in the lowest byte, each scaled by 255 and rounded by adding 0.5 before
        /// truncation. Example: (1.0, 0.5, 0.0, 1.0) gives 255, 128, 0, 255, which is 0xFF8000FF.
        /// Components in 0..1 map to 0..255.
        /// </summary>
        internal uint ToArgb()
        {
            return ((uint)(Rgba.Red * 255.0 + 0.5) << 24) +
                   ((uint)(Rgba.Green * 255.0 + 0.5) << 16) +
                   ((uint)(Rgba.Blue * 255.0 + 0.5) << 8) +
                    (uint)(Rgba.Alpha * 255.0 + 0.5);
        }

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the four doubles in declaration order with no
        /// padding (32 bytes), because the struct is passed by value across the native boundary and
        /// field order matters there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct RgbaData
        {
            internal double Red;
            internal double Green;
            internal double Blue;
            internal double Alpha;
        }
    }
}

namespace App.Graphics
{
    /// <summary>
    /// Base renderer whose members do nothing or return defaults. Overrides supply real drawing,
    /// and callers can use this class as a do-nothing renderer.
    /// </summary>
    internal class Renderer
    {
        internal object Tag;

        internal Renderer()
        {
        }

        public virtual void Dispose()
        {
        }

        internal virtual void ConcatTransform(double matrAa, double matrAb, double matrBa, double matrBb, double matrCa, double matrCb)
        {
        }

        internal virtual void SetTransform(double matrAa, double matrAb, double matrBa, double matrBb, double matrCa, double matrCb)
        {
        }

        internal virtual void SetViewport(double ractX, double ractY, double ractW, double ractH)
        {
        }

        internal virtual void SaveState(int id)
        {
        }

        internal virtual void RestoreState(int id)
        {
        }

        internal virtual void SetQuality(int id)
        {
        }

        internal virtual void ApplyTransform(double matrAa, double matrAb, double matrBa, double matrBb, double matrCa, double matrCb)
        {
        }

        /// <summary>
        /// Returns a freshly constructed default matrix rather than any stored state, because this
        /// base class keeps no transform.
        /// </summary>
        internal virtual App.Primitives.AffineMatrix GetTransform()
        {
            return new App.Primitives.AffineMatrix();
        }

        internal virtual App.Primitives.AffineMatrix GetBaseTransform()
        {
            return new App.Primitives.AffineMatrix();
        }

        internal virtual void StrokePath(NativePen pen, NativePath path)
        {
        }

        internal virtual void FillPath(NativeBrush brush, NativePath path, int mode, int flags)
        {
        }

        internal virtual void PaintPattern(NativePattern pattern, double penw)
        {
        }

        internal virtual void FillAndStrokePath(NativePath path, NativePen pen, byte inv1, byte inv2)
        {
        }

        internal virtual void SetClipRect(int x, int y, int width, int height) 
        {
        }

        internal virtual void SetTargetSurface(Surface bmp)
        {
        }

        /// <summary>
        /// Only the extent outputs are zeroed; x1 and y1 keep whatever values the caller passed in.
        /// </summary>
        internal virtual void GetClipBounds(ref int x1, ref int y1, ref int x2, ref int y2)
        {
            x2 = 0;
            y2 = 0;
        }

        internal virtual void DrawSurface(Surface srcBmp, int dstx, int dsty) 
        {
        }

        internal virtual void DrawBitmap(Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawBitmapHandle(IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawBitmapHandleScaled(IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawBitmapScaled(Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawTextureHandle(IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawMaskHandle(IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawMask(Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawMaskHandleScaled(IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr) 
        {
        }

        internal virtual void DrawBitmapPair(Byte[] image, UInt32 width, UInt32 height, Int32 stride, Byte[] mask, UInt32 maskStride, double matr) 
        {
        }

        internal virtual void DrawBitmapPairHandle(IntPtr image, UInt32 width, UInt32 height, Int32 stride, Byte[] mask, UInt32 maskStride, double matr) 
        {
        }

        internal virtual void DrawBitmapPairMask(Byte[] image, UInt32 width, UInt32 height, Int32 stride, Byte[] mask, double matr) 
        {
        }

        internal virtual void DrawBitmapPairMaskHandle(IntPtr image, UInt32 width, UInt32 height, Int32 stride, Byte[] mask, double matr) 
        {
        }

        internal virtual void FillGradient(double x, double y, double width, double height, NativeColor color1, NativeColor color2, bool rect)
        {
        }

        internal virtual void DrawSurfaceAlpha(Surface image, double opacity)
        {
        }
    }
}

namespace App.Graphics
{
    /// <summary>
    /// Renderer implementation where every override forwards to the native graphics context held in
    /// Handle, passing its arguments through unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal class NativeRenderer : Renderer, IDisposable
    {
        internal IntPtr Handle;

        /// <summary>
        /// The native graphics context is created over the surface's handle, so drawing goes into
        /// that surface.
        /// </summary>
        internal NativeRenderer(Surface surface)
        {
            Handle = QuadrifoglioApi.CreateGraphics(surface.Handle);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native graphics cannot be created.");
        }

        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            {
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleaseGraphics(Handle);
                _disposed = true;
            }
        }

        ~NativeRenderer()
        {
            ReleaseHandle(false);
        }
        
        /// <summary>
        /// Overrides the public virtual Dispose from Renderer, so unlike the other wrappers it can
        /// be called without casting to IDisposable.
        /// </summary>
        public override void Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards the six affine coefficients to the native rendering-matrix setter.
        /// </summary>
        internal override void ConcatTransform(double matrAa, double matrAb, double matrBa, double matrBb, 
            double matrCa, double matrCb)
        {
            QuadrifoglioApi.SetRenderingMatrix(Handle, matrAa, matrAb, matrBa, matrBb, matrCa, matrCb);
        }

        /// <summary>
        /// Forwards the six affine coefficients to the native PDF-to-device matrix setter.
        /// </summary>
        internal override void SetTransform(double matrAa, double matrAb, double matrBa, double matrBb, 
            double matrCa, double matrCb)
        {
            QuadrifoglioApi.SetPdf2DeviceMatrix(Handle, matrAa, matrAb, matrBa, matrBb, matrCa, matrCb);
        }

        /// <summary>
        /// Calls the native clear over the given rectangle.
        /// </summary>
        internal override void SetViewport(double ractX, double ractY, double ractW, double ractH)
        {
            QuadrifoglioApi.ClearGraphics(Handle, ractX, ractY, ractW, ractH);
        }

        /// <summary>
        /// Of the state calls, only the save reports failure: a non-zero native result becomes an
        /// InvalidOperationException. The index identifies the saved slot that RestoreState later
        /// uses.
        /// </summary>
        internal override void SaveState(int index)
        {
            if (QuadrifoglioApi.SaveGraphicsState(Handle, index) != 0)
                throw new InvalidOperationException("Graphics state cannot be saved");
        }

        /// <summary>
        /// The native result is not checked here, so a restore of an index that was never saved
        /// raises nothing on the managed side.
        /// </summary>
        internal override void RestoreState(int index)
        {
            QuadrifoglioApi.RestoreGraphicsState(Handle, index);
        }

        /// <summary>
        /// Despite the name, the index is handed to the native blend-mode setter.
        /// </summary>
        internal override void SetQuality(int index)
        {
            QuadrifoglioApi.SetBlendMode(Handle, index);
        }

        internal override void ApplyTransform(double matrAa, double matrAb, double matrBa, double matrBb, 
            double matrCa, double matrCb)
        {
            QuadrifoglioApi.SetMatrix(Handle, matrAa, matrAb, matrBa, matrBb, matrCa, matrCb);
        }

        internal override App.Primitives.AffineMatrix GetTransform()
        {
            // The locals start at identity values (1, 0, 0, 1, 0, 0). Any coefficient the native
            // call does not write through its ref parameter keeps that value in the returned
            // matrix.
            double matrAa = 1.0;
            double matrAb = 0.0;
            double matrBa = 0.0;
            double matrBb = 1.0;
            double matrCa = 0.0;
            double matrCb = 0.0;

            QuadrifoglioApi.GetMatrix(Handle, 
                ref matrAa, ref matrAb, ref matrBa, ref matrBb, ref matrCa, ref matrCb);
            return new App.Primitives.AffineMatrix(matrAa, matrAb, matrBa, matrBb, matrCa, matrCb);
        }

        internal override App.Primitives.AffineMatrix GetBaseTransform()
        {
            double matrAa = 1.0;
            double matrAb = 0.0;
            double matrBa = 0.0;
            double matrBb = 1.0;
            double matrCa = 0.0;
            double matrCb = 0.0;

            // Same read pattern as GetTransform, but it queries the native rendering matrix, which
            // ConcatTransform sets.
            QuadrifoglioApi.GetRenderingMatrix(Handle,
                ref matrAa, ref matrAb, ref matrBa, ref matrBb, ref matrCa, ref matrCb);
            return new App.Primitives.AffineMatrix(matrAa, matrAb, matrBa, matrBb, matrCa, matrCb);
        }

        internal override void StrokePath(NativePen pen, NativePath path)
        {
            QuadrifoglioApi.StrokePath(Handle, pen.Handle, path.Handle);
        }

        internal override void FillPath(NativeBrush brush, NativePath path, int mode, int flags)
        {
            QuadrifoglioApi.FillPath(Handle, brush.Handle, path.Handle, mode, flags);
        }

        internal override void PaintPattern(NativePattern pattern, double penw)
        {
            QuadrifoglioApi.FillClipWithPattern(Handle, pattern.Handle, penw);
        }

        internal override void FillAndStrokePath(NativePath path, NativePen pen, byte inv1, byte inv2)
        {
            // The pen is optional here; a null pen becomes a zero pointer for the native clip-path
            // call, while the path must not be null.
            var penptr = (pen != null) ? pen.Handle : IntPtr.Zero;
            QuadrifoglioApi.SetClipPath(Handle, path.Handle, penptr, inv1, inv2);
        }

        internal override void SetClipRect(int x, int y, int width, int height)
        {
            // Converts width and height into right and bottom edges for the native call. For
            // example, x = 10, width = 20 gives a right edge of 30.
            QuadrifoglioApi.SetClipRectangle(Handle, x, y, x + width, y + height);
        }

        internal override void SetTargetSurface(Surface bmp)
        {
            // A null surface passes a zero pointer to the soft-mask setter instead of
            // dereferencing bmp.Handle.
            if (bmp != null)
                QuadrifoglioApi.SetSoftMask(Handle, bmp.Handle);
            else
                QuadrifoglioApi.SetSoftMask(Handle, IntPtr.Zero);
        }

        internal override void GetClipBounds(ref int x1, ref int y1, ref int x2, ref int y2)
        {
            // The native call returns two corners; x3 and y3 receive the far corner temporarily.
            int x3 = 0, y3 = 0;
            QuadrifoglioApi.GetClipBounds(Handle, ref x1, ref y1, ref x3, ref y3);
            // x2 and y2 come back as extents, not coordinates. For example, corners 5 and 25 give
            // x2 = 20.
            x2 = x3 - x1;
            y2 = y3 - y1;
        }

        internal override void DrawSurface(Surface srcBmp, int dstx, int dsty) 
        {
            QuadrifoglioApi.DrawSurface(Handle, srcBmp.Handle, dstx, dsty);
        }

        /// <summary>
        /// This and the other image overrides map one-to-one onto native entry points that differ
        /// by pixel format (RGB, BGR, RGBA, BGRA, gray) and by source (managed byte array or raw
        /// pointer). The override name does not always match the format, so check the native call
        /// when choosing one.
        /// </summary>
        internal override void DrawBitmap( Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr )
        {
            QuadrifoglioApi.DrawRgbImageBytes(Handle, data, width, height, stride, matr);
        }

        internal override void DrawBitmapHandle( IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawRgbImagePointer(Handle, data, width, height, stride, matr);
        }

        internal override void DrawBitmapHandleScaled( IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawBgrImagePointer(Handle, data, width, height, stride, matr);
        }

        internal override void DrawBitmapScaled( Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawRgbaImageBytes(Handle, data, width, height, stride, matr);
        }

        internal override void DrawTextureHandle( IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawRgbaImagePointer(Handle, data, width, height, stride, matr);
        }

        internal override void DrawMaskHandle( IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawBgraImageAffinePointer(Handle, data, width, height, stride, matr);
        }

        internal override void DrawMask( Byte[] data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawGrayImageBytes(Handle, data, width, height, stride, matr);
        }

        internal override void DrawMaskHandleScaled( IntPtr data, UInt32 width, UInt32 height, Int32 stride, double matr ) 
        {
            QuadrifoglioApi.DrawGrayImagePointer(Handle, data, width, height, stride, matr);
        }

        /// <summary>
        /// The image and mask arrays, with their own strides, go to the 1/2/4-bit indexed native
        /// drawer; the mask is always a managed array, even in the pointer variant below.
        /// </summary>
        internal override void DrawBitmapPair( Byte[] image, UInt32 width, UInt32 height, Int32 stride,
            Byte[] mask, UInt32 maskStride, double matr ) 
        {
            QuadrifoglioApi.Draw124BitIndexedImageAffineBytes(Handle, image, width, height, stride, mask, maskStride, matr);
        }

        internal override void DrawBitmapPairHandle( IntPtr image, UInt32 width, UInt32 height, Int32 stride,
            Byte[] mask, UInt32 maskStride, double matr ) 
        {
            QuadrifoglioApi.Draw124BitIndexedImageAffinePointer(Handle, image, width, height, stride, mask, maskStride, matr);
        }

        internal override void DrawBitmapPairMask( Byte[] image, UInt32 width, UInt32 height, Int32 stride,
            Byte[] mask, double matr ) 
        {
            QuadrifoglioApi.Draw8BitIndexedImageAffineBytes(Handle, image, width, height, stride, mask, matr);
        }

        internal override void DrawBitmapPairMaskHandle( IntPtr image, UInt32 width, UInt32 height, Int32 stride,
            Byte[] mask, double matr ) 
        {
            QuadrifoglioApi.Draw8BitIndexedImageAffinePointer(Handle, image, width, height, stride, mask, matr);
        }

        internal override void FillGradient(double x, double y, double width, double height, NativeColor color1, 
            NativeColor color2, bool rect)
        {
            // Both colors are packed with ToArgb into the red-first byte order shown there, and
            // the bool becomes the integer 1 or 0 expected by the native gradient call.
            QuadrifoglioApi.DrawLinearGradient(Handle, x, y, width, height, 
                color1.ToArgb(), color2.ToArgb(), (rect) ? 1 : 0);
        }

        /// <summary>
        /// Blends the given surface into this context with the opacity passed through unchanged.
        /// </summary>
        internal override void DrawSurfaceAlpha(Surface image, double opacity)
        {
            QuadrifoglioApi.BlendSurface(Handle, image.Handle, opacity);
        }

        private bool _disposed;
    }
}

namespace App.Graphics
{
    /// <summary>
    /// Native path geometry built by MoveTo, LineTo, CurveTo and ClosePath calls, or loaded in bulk
    /// from segment arrays; renderer stroke, fill and clip calls consume it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal class NativePath : IDisposable
    {
        internal IntPtr Handle;

        /// <summary>
        /// Both integers go straight to the native path constructor; the second is not otherwise
        /// used on the managed side.
        /// </summary>
        internal NativePath(int capacity, int unused)
        {
            Handle = QuadrifoglioApi.CreatePath(capacity, unused);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native path cannot be created.");
        }

        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            {
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleasePath(Handle);
                _disposed = true;
            }
        }

        ~NativePath()
        {
            ReleaseHandle(false);
        }

        void IDisposable.Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        internal void MoveTo(double x, double y)
        {
            QuadrifoglioApi.PathMoveTo(Handle, x, y);
        }

        internal void LineTo(double x, double y)
        {
            QuadrifoglioApi.PathLineTo(Handle, x, y);
        }

        internal void CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            QuadrifoglioApi.PathCurveTo(Handle, x1, y1, x2, y2, x3, y3);
        }

        internal void ClosePath()
        {
            QuadrifoglioApi.PathCloseSubpath(Handle);
        }

        /// <summary>
        /// Array lengths are taken from the arrays themselves, so the type and coordinate counts
        /// always match what is passed. Null arrays throw NullReferenceException before the native
        /// call.
        /// </summary>
        internal void AppendSegments(byte[] types, double[] coordinates)
        {
            QuadrifoglioApi.SetPathData(Handle, types, types.Length, 
                coordinates, coordinates.Length);
        }

        private bool _disposed;
    }
}

namespace App.Graphics
{
    [SuppressUnmanagedCodeSecurity]
    internal class NativePattern : IDisposable
    {
        internal IntPtr Handle;

        /// <summary>
        /// Wraps a surface as a pattern tile using a six-coefficient matrix, a bounding box given
        /// as min and max corners, and x and y step values; all are forwarded unchanged with the
        /// mode.
        /// </summary>
        internal NativePattern(Surface surface, double matrAa, double matrAb, double matrBa, double matrBb, double matrCa, double matrCb,
            double bboxMinX, double bboxMinY, double bboxMaxX, double bboxMaxY, double stepX, double stepY, int mode)
        {
            Handle = QuadrifoglioApi.CreatePattern(surface.Handle, matrAa, matrAb, matrBa, matrBb, matrCa, matrCb, 
                bboxMinX, bboxMinY, bboxMaxX, bboxMaxY, stepX, stepY, mode);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native pattern cannot be created.");
        }

        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            {
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleasePattern(Handle);
                _disposed = true;
            }
        }

        ~NativePattern()
        {
            ReleaseHandle(false);
        }

        void IDisposable.Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;
    }
}

namespace App.Graphics
{
    [SuppressUnmanagedCodeSecurity]
    internal class NativePen : IDisposable
    {
        internal IntPtr Handle;

        /// <summary>
        /// The color struct and line width are passed by value to the native pen constructor; a
        /// zero handle throws as in the other wrappers.
        /// </summary>
        internal NativePen(NativeColor color, double penw)
        {
            Handle = QuadrifoglioApi.CreatePen(color.Rgba, penw);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native pen cannot be created.");
        }

        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            { 
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleasePen(Handle);
                _disposed = true;
            }
        }

        ~NativePen()
        {
            ReleaseHandle(false);
        }

        void IDisposable.Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        internal void SetRange(double red, double green, double blue, double alpha)
        {
            QuadrifoglioApi.SetPenColor(Handle, red, green, blue, alpha);
        }

        /// <summary>
        /// Reads dashes.Length, so a caller with no dash pattern must pass an empty array rather
        /// than null. All the other values are forwarded unchanged.
        /// </summary>
        internal void SetStroke(double dashingDashhh0, double dashingDashgap0, double dashingZeerr0, double dashingZeerr1, 
            double width, double miterLimit, double[] dashes, int lineCap, int lineJoin, double phase)
        {
            QuadrifoglioApi.SetPenAttributes(Handle, dashingDashhh0, dashingDashgap0, dashingZeerr0, dashingZeerr1, 
                width, miterLimit, dashes, dashes.Length, lineCap, lineJoin, phase);
        }

        internal void SetPattern(NativePattern pattern)
        {
            QuadrifoglioApi.SetPenPattern(Handle, pattern.Handle);
        }

        private bool _disposed;
    }
}

namespace App.Graphics
{
    /// <summary>
    /// Native pixel surface with cached Width and Height, used as a render target, pattern tile,
    /// soft mask or blend source.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal class Surface : IDisposable
    {
        internal IntPtr Handle;
        internal int Width;
        internal int Height;

        internal Surface(int minx, int miny, int maxx, int maxy) : this(minx, miny, maxx, maxy, true)
        {
        }

        internal Surface(int minx, int miny, int maxx, int maxy, bool alpha)
        {
            // The size is computed from the bounds before creation. For example, minx 10 and maxx
            // 110 give Width 100. The alpha flag picks an ARGB surface when true and a gray
            // surface when false.
            Width = maxx - minx;
            Height = maxy - miny;
            if (alpha)
                Handle = QuadrifoglioApi.CreateArgbSurface(minx, miny, maxx, maxy);
            else
                Handle = QuadrifoglioApi.CreateGraySurface(minx, miny, maxx, maxy);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native surface cannot be created.");
        }

        /// <summary>
        /// With alpha true, the surface is built from the native pointer. With alpha false, ptr is
        /// not used and a new gray surface is created from the bounds alone.
        /// </summary>
        internal Surface(IntPtr ptr, int minx, int miny, int maxx, int maxy, bool alpha)
        {
            Width = maxx - minx;
            Height = maxy - miny;
            if (alpha)
                Handle = QuadrifoglioApi.CreateArgbSurfaceFromSurface(ptr, minx, miny, maxx, maxy);
            else
                Handle = QuadrifoglioApi.CreateGraySurface(minx, miny, maxx, maxy);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native surface cannot be created.");
        }

        /// <summary>
        /// Creates the surface from the bounded region of an existing surface; src must not be
        /// null.
        /// </summary>
        internal Surface(Surface src, int minx, int miny, int maxx, int maxy)
        {
            Width = maxx - minx;
            Height = maxy - miny;
            Handle = QuadrifoglioApi.CreateSurfaceFromSurface(src.Handle, minx, miny, maxx, maxy);
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException("Native surface cannot be created.");
        }

        protected virtual void ReleaseHandle(bool disposing)
        {
            if (!_disposed)
            {
                if (Handle != IntPtr.Zero)
                    QuadrifoglioApi.ReleaseSurface(Handle);
                _disposed = true;
            }
        }

        ~Surface()
        {
            ReleaseHandle(false);
        }

        void IDisposable.Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Uses the cached Width and Height, so only the position changes. DrawRegion below calls
        /// the same native setter but takes its size from the caller.
        /// </summary>
        internal void DrawAt(int dstx, int dsty)
        {
            QuadrifoglioApi.SetSurfaceBounds(Handle, dstx, dsty, Width, Height);
        }

        internal void DrawRegion(int srcx, int srcy, int width, int height)
        {
            QuadrifoglioApi.SetSurfaceBounds(Handle, srcx, srcy, width, height);
        }

        /// <summary>
        /// Passes the caller's array and this surface's handle to the native GetSurfacePixels call;
        /// GetPixels below passes them to SetSurfacePixels.
        /// </summary>
        internal void SetPixels(byte[] data)
        {
            QuadrifoglioApi.GetSurfacePixels(Handle, data);
        }

        internal void GetPixels(byte[] data)
        {
            QuadrifoglioApi.SetSurfacePixels(Handle, data);
        }

        private bool _disposed;
    }
}

namespace Compression.Strategies
{
    /// <summary>
    /// Reads bit fields of arbitrary width, most significant bit first, from a stream. _accu holds
    /// the last byte read and _cache counts how many of its low bits are still unread.
    /// </summary>
    internal class BitReader
    {
        protected System.IO.Stream source;
        /// <summary>
        /// Number of unread bits left in _accu, from 0 to 8.
        /// </summary>
        private int _cache;
        /// <summary>
        /// Last byte read from the stream, or -1 after ReadByte reported end of stream.
        /// </summary>
        private int _accu;

        internal BitReader()
        {
        }

        internal BitReader(System.IO.Stream data)
        {
            source = data;
        }

        /// <summary>
        /// Remaining stream bytes times 8, plus the cached bits. For example, Length 10, Position 4
        /// and _cache 3 give 51.
        /// </summary>
        internal long TotalAvailableBits
        {
            get { return (source.Length - source.Position) * 8 + _cache; }
        }

        /// <summary>
        /// True only when no cached bits are usable and the stream position has reached its length.
        /// </summary>
        internal bool NoMoreData
        {
            get 
            { 
                if ((_cache != 0) && (_accu != -1)) 
                    return false;
                else
                    return source.Position == source.Length; 
            }
        }

        /// <summary>
        /// True while unread cached bits remain and the last read did not hit end of stream.
        /// </summary>
        internal bool MoreData
        {
            get { return (_cache != 0) && (_accu != -1); }
        }

        internal virtual void SetStream(System.IO.Stream data)
        {
            source = data;
        }

        /// <summary>
        /// Returns the next value bits as an integer, taking first from the cached byte and then
        /// reading whole bytes from the stream. For example, with _accu = 0b10110010 and _cache =
        /// 8, ReadBits(3) leaves _cache = 5 and returns (178 &gt;&gt; 5) &amp; 7 = 5.
        /// </summary>
        internal virtual Int32 ReadBits(int value)
        {
            int result;
            if (value <= _cache)
            {
                _cache -= value;
                result = (_accu >> _cache) & ((1 << value) - 1);
            }
            else
            {
                // Not enough cached bits: the remaining ones become the high part of the result,
                // and the cache is emptied.
                result = _accu & ((1 << _cache) - 1);
                value -= _cache;
                _cache = 0;  // cache is empty now
                // Whole bytes are shifted in while more than 8 bits are needed, so a remainder of
                // exactly 8 falls through to the branch below and becomes the new cached byte with
                // _cache 0.
                while (value > 8)
                {
                    result = (result << 8) | ((byte)source.ReadByte());
                    value -= 8;
                }
                // The last 1 to 8 bits come from the top of a fresh byte; its low 8 - value bits
                // stay cached for the next call.
                if (value > 0)
                {
                    _accu = source.ReadByte();
                    _cache = 8 - value;
                    result = (result << value) | (_accu >> _cache);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads one byte into the cache. At end of stream ReadByte returns -1, so _cache becomes 0
        /// and MoreData reports false.
        /// </summary>
        internal void FillBuffer()
        {
            _accu = source.ReadByte();
            _cache = (_accu >= 0) ? 8 : 0; // there is something in bit stream
        }

        /// <summary>
        /// Drops any cached bits, so the next ReadBits starts on the stream's next byte boundary.
        /// </summary>
        internal void ResetBuffer()
        {
            _cache = 0;
            _accu = 0;
        }
    }
}
