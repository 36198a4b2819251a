/*
 * Defines the common font contract the renderer calls: advance widths, glyph outlines as GDI+
 * paths or path builders, and text drawing. Its defaults return zero, null or nothing, so a
 * subclass overrides only what its font format supports. Subclasses fill the protected
 * outlineCache and glyphCache tables. Disposal walks outlineCache to free the GraphicsPath values
 * it holds. Encoding, font name and graphics state are plain stored values that callers set before
 * drawing.
 */
namespace App.PdfUtilities
{
    using App.Rendering;
    using CMapMapping;
    using Compression.Levels;
    using System.Reflection;
    using PathOperations;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class FontBase : IDisposable
    {
        // Methods
        internal FontBase()
        {
            // The font matrix scale starts at identity; FontMatrixScaling only reads it, so
            // subclasses are the only writers.
            this.matrixScaling = 1.0;
        }

        [Obfuscation(Exclude=true)]
        void IDisposable.Dispose()
        {
            // Explicit implementation: it is reachable only through an IDisposable reference, and
            // it always asks for a full release.
            this.ReleaseResources(true);
        }

        protected virtual void ReleaseResources(bool disposing)
        {
            // The flag makes a second Dispose do nothing. A subclass must assign outlineCache
            // before disposal, because it is enumerated here without a null check.
            if (!this.isDisposed)
            {
                foreach (DictionaryEntry entry in this.outlineCache)
                {
                    // Only GraphicsPath entries hold GDI+ resources; other cached values, such as
                    // PathBuilder objects, are simply dropped by Clear.
                    GraphicsPath path = entry.Value as GraphicsPath;
                    if (path != null)
                    {
                        path.Dispose();
                    }
                }
                this.outlineCache.Clear();
                this.isDisposed = true;
            }
        }

        internal virtual double GetCodeWidth(int code)
        {
            return 0.0;
        }

        internal virtual double GetCharWidth(char character)
        {
            return 0.0;
        }

        internal virtual GraphicsPath GetCharPath(char character)
        {
            return null;
        }

        internal virtual PathBuilder GetCharOutline(char character)
        {
            return null;
        }

        internal virtual void DrawText(Graphics graphics, double x, double y, string glyphName)
        {
        }

        internal virtual GraphicsPath GetGlyphPath(string glyphName, int code)
        {
            return null;
        }

        internal virtual PathBuilder GetGlyphOutline(string glyphName, int code)
        {
            return null;
        }

        internal virtual PathBuilder GetCachedGlyphOutline(string glyphName, int code)
        {
            return null;
        }

        // Properties
        internal EncodingKind Encoding
        {
            get
            {
                return this.encodingValue;
            }
            set
            {
                this.encodingValue = value;
            }
        }

        internal string FontName
        {
            get
            {
                return this.fontNameValue;
            }
            set
            {
                this.fontNameValue = value;
            }
        }

        internal double FontMatrixScaling
        {
            get
            {
                return this.matrixScaling;
            }
        }

        internal GdiGraphicsState GraphicState
        {
            get
            {
                return this.graphicStateValue;
            }
            set
            {
                this.graphicStateValue = value;
            }
        }

        /// <summary>
        /// The base getter is always false and the setter discards its value; a subclass that
        /// tracks symbolic fonts overrides both.
        /// </summary>
        internal virtual bool IsSymbolicFont
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Identity scale by default; CffGlyphSource returns its font program's matrix scale
        /// instead.
        /// </summary>
        internal virtual double ScaleFactorX
        {
            get
            {
                return 1.0;
            }
        }

        internal virtual double ScaleFactorY
        {
            get
            {
                return 1.0;
            }
        }

        // Fields
        protected bool isDisposed;
        protected double matrixScaling;
        /// <summary>
        /// Keyed by glyph name; ReleaseResources disposes the GraphicsPath values it holds.
        /// </summary>
        protected Hashtable outlineCache;
        protected Hashtable glyphCache;
        protected GdiGraphicsState graphicStateValue;
        protected EncodingKind encodingValue;
        private string fontNameValue;
    }
}
