/*
 * Rasterizes the glyphs of a Type 3 font, whose glyphs are content-stream procedures rather than
 * outlines. GetGlyphBitmap first checks a per-instance cache by glyph name. On a miss it fetches
 * the procedure stream from the char-proc dictionary and hands it to RenderGlyphBitmap, which
 * decodes the stream, merges resources and draws it into a bitmap sized from the font bounding
 * box. The path and outline overrides return null, so glyph shapes are available only as bitmaps
 * or as raw procedures through GetCharProc.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using Compression.Trees;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PathOperations;

namespace App.Parsing
{
    /// <summary>
    /// Type 3 font.
    /// </summary>
    internal class Type3Rasterizer : FontBase
    {
        #region  Fields (4) 

        /// <summary>
        /// Maps glyph names, looked up with a leading slash, to the procedure stream objects that
        /// draw them.
        /// </summary>
        private PDFDictionary _charProcDic;
        /// <summary>
        /// Font-level resources, merged with each glyph's own /Resources when that glyph is
        /// rendered.
        /// </summary>
        private PDFDictionary _resourceDic = null;
        double[] _fontBBox;
        double[] _fontMatrix;

        #endregion  Fields 

        #region  Constructors (1) 

        internal Type3Rasterizer(PDFDictionary charProcDic, PDFDictionary resourceDic, double[] fontBBox, double[] fontMatrix)
        {
            this._charProcDic = charProcDic;
            this._resourceDic = resourceDic;
            this._fontBBox = fontBBox;
            this._fontMatrix = fontMatrix;
            // Rendered bitmaps keyed by glyph name; only GetGlyphBitmap fills it.
            this.outlineCache = new Hashtable();
            // Only the first font-matrix element is kept, and both ScaleFactorX and ScaleFactorY
            // return it, so fontMatrix must have at least one element.
            this.matrixScaling = fontMatrix[0];
        }

        #endregion  Constructors 

        #region  Properties (5) 


        internal PDFDictionary Resources
        {
            get
            {
                return this._resourceDic;
            }
        }


        internal double[] FontBBox
        {
            get
            {
                return this._fontBBox;
            }
        }


        internal double[] FontMatrix
        {
            get
            {
                return this._fontMatrix;
            }
        }


        internal override double ScaleFactorX
        {
            get
            {
                return this.matrixScaling;
            }
        }


        internal override double ScaleFactorY
        {
            get
            {
                return this.matrixScaling;
            }
        }


        #endregion  Properties 

        #region  Methods (5) 


        /// <summary>
        /// Gets the glyph path.
        /// </summary>
        /// <param name="glyphName">Name of the glyph.</param>
        /// <param name="metric"></param>
        /// <returns></returns>
        internal override GraphicsPath GetGlyphPath(string glyphName, int metric)
        {
            // Glyphs have no path form here, so this always returns null.
            return null;
        }


        /// <summary>
        /// Gets the glyph image.
        /// </summary>
        /// <param name="glyphName"></param>
        /// <returns></returns>
        internal Bitmap GetGlyphBitmap(string glyphName)
        {
            // Every stored entry is non-null, so null here means the glyph has not been rendered
            // yet.
            Bitmap retValue = outlineCache[glyphName] as Bitmap;
            // .notdef is never rendered and always yields null.
            if (retValue == null && glyphName != ".notdef")
            {
                PDFCosObject pdfStreamObj = _charProcDic.GetCosObject("/" + glyphName, null);

                if (pdfStreamObj != null)
                {
                    retValue = RenderGlyphBitmap(pdfStreamObj);
                    // A null result, from an empty bounding box, is not cached, so that glyph is
                    // rendered again on every call.
                    if (retValue != null)
                    {
                        outlineCache[glyphName] = retValue;
                    }
                }
            }

            return retValue;
        }


        /// <summary>
        /// Gets the glyph procedure object.
        /// </summary>
        internal PDFCosObject GetCharProc(string glyphName)
        {
            // Returns the procedure without rendering or caching it; .notdef and names missing
            // from the dictionary give null.
            PDFCosObject retValue = null;
            if (glyphName != ".notdef")
            {
                retValue = _charProcDic.GetCosObject("/" + glyphName, null);
            }

            return retValue;
        }


        /// <summary>
        /// Gets the outline.
        /// </summary>
        /// <param name="glyphName">Name of the glyph.</param>
        /// <param name="metric"></param>
        /// <returns></returns>
        internal override PathBuilder GetGlyphOutline(string glyphName, int metric)
        {
            // Outlines are not produced for these glyphs, so this always returns null.
            return null;
        }

        /// <summary>
        /// Renders the glyph procedure into a bitmap.
        /// </summary>
        /// <param name="charProc">The glyph procedure stream object.</param>
        /// <returns></returns>
        private Bitmap RenderGlyphBitmap(PDFCosObject charProc)
        {
            // Identity by default, replaced when the procedure's dictionary carries its own
            // /Matrix.
            double[] matrix = new double[] { 1, 0, 0, 1, 0, 0 };

            PDFArray bbList = charProc.Dictionary["/Matrix"] as PDFArray;
            if (bbList != null)
            {
                matrix = bbList.ToFloatArray();
            }
            // Decodes the stream with the filters named by /Filter; an absent entry passes an
            // empty filter name.
            byte[] streamBytes = FilterHelpers.ApplyFilters(
                charProc.Stream,
                charProc.Dictionary.GetText("/Filter", string.Empty));

            // Combines the glyph's resources with the font's, so the procedure can refer to either
            // set.
            PDFDictionary resDic = ResourceMerger.MergeResources(
                           charProc.Dictionary.GetDictionary("/Resources", null),
                           _resourceDic);
            Bitmap retValue = null;
            // Scales the bounding-box extent by 96/72 and rounds to nearest: an extent from 0 to
            // 720 gives 960.5, truncated to 960 pixels.
            int width = (int)((_fontBBox[2] - _fontBBox[0]) * 96 / 72 + 0.5);
            int height = (int)((_fontBBox[3] - _fontBBox[1]) * 96 / 72 + 0.5);
            // A zero or negative extent in either direction skips drawing and returns null.
            if (width > 0 && height > 0)
            {
                retValue = new Bitmap(width, height);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(retValue);
                // Graphics units become points (1/72 inch), which the 96/72 pixel sizing above
                // assumes.
                g.PageUnit = GraphicsUnit.Point;
                PageTransforms.ApplyRotation(_fontBBox[0], _fontBBox[1], _fontBBox[2], _fontBBox[3], 0, g);

                Matrix newMatrix = new Matrix((float)matrix[0], (float)matrix[1],
                     (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);


                // Prepending makes the glyph matrix act on the procedure's coordinates before the
                // transform set up from the bounding box.
                g.MultiplyTransform(newMatrix, MatrixOrder.Prepend);
                ContentStreamRenderer cmdList = new ContentStreamRenderer(streamBytes,
                    resDic, null, g, 1, 0, true, false);

                // Plays the whole decoded procedure into the bitmap through g, which is disposed
                // only after drawing finishes.
                cmdList.Render();
                g.Dispose();
            }
            return retValue;
        }




        #endregion  Methods 
    }
}
