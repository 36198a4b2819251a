using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Content
{
#region class PDFTextRun

   /// <summary>
   /// Represent a piece of text to be drawn on a page. Designed to be used with the <see cref="PDFTextExtractionRenderListener"/> class.
   /// </summary>
   public sealed class PDFTextRun
   {
      #region Fields

      private PDFContentStreamContainer container;
      private string text;
      private string postScriptFontName;
      private double fontSize;
      private double transformedFontSize;
      private PDFPoint[] corners;
      private PDFPoint[] typographicCorners;
      private PDFTextGlyphCollection glyphs;
      private PDFPen pen;
      private PDFBrush brush;
      private PDFFontMetrics fontMetrics;
      private int markedContentIdentifier;
      private PDFStructureElement structureElement;
      private PDFCosDictionary fontDictionary;
      private bool isReversed;
      private double scaledWidth;

      #endregion

      #region Constructors

      internal PDFTextRun(PDFContentStreamContainer container)
      {
         corners = new PDFPoint[]
            {
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint()
            };
         typographicCorners = new PDFPoint[]
            {
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint()
            };
         isReversed = false;
         // -1 marks a run with no marked-content identifier; StructureElement uses it only when it
         // is non-negative.
         markedContentIdentifier = -1;
         this.container = container;
      }

      #endregion

      #region Methods

      /// <summary>
      /// Creates a text run that holds the given range of glyphs of this text run.
      /// The new text run has the same font, pen and brush as this text run.
      /// When the range covers all the glyphs, this text run is returned.
      /// </summary>
      /// <param name="index">The index of the first glyph in the range.</param>
      /// <param name="length">The number of glyphs in the range.</param>
      /// <returns>The text run that represents the given range of glyphs.</returns>
      internal PDFTextRun GetSubRun(int index, int length)
      {
         // A negative index is clamped to 0, and the length is clamped so the range ends at the
         // last glyph. For example, with 5 glyphs, index 3 and length 4 become index 3 and length
         // 2.
         if (index < 0)
            index = 0;

         if (index + length > glyphs.Count)
            length = glyphs.Count - index;

         // The full range returns this same instance rather than a copy, so callers must not
         // assume the result is a separate object.
         if (index == 0)
            if (length == glyphs.Count)
               return this;

         PDFTextRun tr = new PDFTextRun(container);

         // Setting FontSize also resets TransformedFontSize to the same value, so the sub-run
         // loses any page-space size set on this run.
         tr.PostScriptFontName = postScriptFontName;
         tr.FontSize = fontSize;
         // Pen and brush are shared by reference with this run. FontDictionary, FontMetrics,
         // IsReversed and the marked-content identifier are not carried over.
         tr.Pen = pen;
         tr.Brush = brush;

         List<PDFTextGlyph> l = new List<PDFTextGlyph>();

         for (int i = index; i < index + length; ++i)
         {
            l.Add(glyphs[i]);
         }

         // Assigning Glyphs also rebuilds Text from the glyphs, so the sub-run's text matches its
         // range.
         tr.Glyphs = new PDFTextGlyphCollection(l);

         // Runs after Glyphs is assigned, because corners are taken from the first and last
         // glyphs. The new run's IsReversed is false, so the non-reversed corner layout is used.
         tr.ComputeCorners();

         return tr;
      }

      /// <summary>
      /// Computes the corners of this text run.
      /// </summary>
      internal void ComputeCorners()
      {
         if (glyphs.Count > 0)
         {
            // In a reversed run the last glyph is the visual start, so corners 0 and 1 come from
            // the last glyph and corners 2 and 3 from the first glyph.
            if (isReversed)
            {
               // The corner points are shared with the glyphs, not copied, so replacing a glyph's
               // corner array later does not update the run.
               corners[0] = glyphs[glyphs.Count - 1].GlyphCorners[0];
               corners[1] = glyphs[glyphs.Count - 1].GlyphCorners[1];
               corners[2] = glyphs[0].GlyphCorners[2];
               corners[3] = glyphs[0].GlyphCorners[3];

               typographicCorners[0] = glyphs[glyphs.Count - 1].TypographicGlyphCorners[0];
               typographicCorners[1] = glyphs[glyphs.Count - 1].TypographicGlyphCorners[1];
               typographicCorners[2] = glyphs[0].TypographicGlyphCorners[2];
               typographicCorners[3] = glyphs[0].TypographicGlyphCorners[3];
            }
            else
            {
               // Corners 0 and 3 lie on the side of the first glyph and corners 1 and 2 on the
               // side of the last glyph, matching the glyph corner order where 0 to 1 is the width
               // edge and 0 to 3 is the height edge.
               corners[0] = glyphs[0].GlyphCorners[0];
               corners[1] = glyphs[glyphs.Count - 1].GlyphCorners[1];
               corners[2] = glyphs[glyphs.Count - 1].GlyphCorners[2];
               corners[3] = glyphs[0].GlyphCorners[3];

               typographicCorners[0] = glyphs[0].TypographicGlyphCorners[0];
               typographicCorners[1] = glyphs[glyphs.Count - 1].TypographicGlyphCorners[1];
               typographicCorners[2] = glyphs[glyphs.Count - 1].TypographicGlyphCorners[2];
               typographicCorners[3] = glyphs[0].TypographicGlyphCorners[3];
            }
         }
         else
         {
            // An empty run collapses to zero-size corners at the origin, so DisplayBounds yields a
            // zero rectangle at (0, 0) instead of failing.
            corners[0] = new PDFPoint(0, 0);
            corners[1] = new PDFPoint(0, 0);
            corners[2] = new PDFPoint(0, 0);
            corners[3] = new PDFPoint(0, 0);

            typographicCorners[0] = new PDFPoint(0, 0);
            typographicCorners[1] = new PDFPoint(0, 0);
            typographicCorners[2] = new PDFPoint(0, 0);
            typographicCorners[3] = new PDFPoint(0, 0);
         }
      }

      /// <summary>
      /// Gets the width computed by <see cref="SetTransformedFontSize"/>.
      /// </summary>
      /// <returns>The scaled width.</returns>
      internal double GetScaledWidth()
      {
         return scaledWidth;
      }

      /// <summary>
      /// Returns a string that represents the current object.
      /// </summary>
      /// <returns>A string that represents the current object.</returns>
      public override string ToString()
      {
         return text;
      }

      /// <summary>
      /// Gets the data of the font file embedded for the font of this text run.
      /// </summary>
      /// <returns>The decoded font file data, or <b>null</b> if no font file is embedded.</returns>
      public byte[] GetEmbeddedFontData()
      {
         byte[] data = null;

         // The font dictionary must be set before this is called; the composite-font lookup below
         // reads it without a null check.
         PDFCosDictionary font = fontDictionary;

         // Composite fonts keep their descriptor in the first descendant font.
         PDFCosArray descendants = font[PDFNames.DescendantFonts] as PDFCosArray;
         // An empty DescendantFonts array is treated as absent, so the top-level font dictionary
         // is searched for the descriptor instead.
         if ((descendants != null) && (descendants.Length > 0))
         {
            // If the first descendant is not a dictionary, font becomes null and the method
            // returns null rather than going back to the parent font.
            font = descendants[0] as PDFCosDictionary;
         }

         if (font != null)
         {
            PDFCosDictionary descriptor = font[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (descriptor != null)
            {
               // The three font file keys are tried in a fixed order and the first stream found
               // wins, so a descriptor carrying more than one returns the FontFile data.
               PDFCosStream fontFile = descriptor[PDFNames.FontFile] as PDFCosStream;
               if (fontFile == null)
                  fontFile = descriptor[PDFNames.FontFile2] as PDFCosStream;
               if (fontFile == null)
                  fontFile = descriptor[PDFNames.FontFile3] as PDFCosStream;

               if (fontFile != null)
               {
                  PDFStream stream = fontFile.DecodedStream;
                  // The buffer is sized from the decoded length and filled by a single Read call;
                  // the result holds only what that one call returns.
                  data = new byte[stream.Length];
                  stream.Read(data, 0, data.Length);
                  // The position is reset so that the next reader of the same decoded stream
                  // starts from the beginning.
                  stream.Position = 0;
               }
            }
         }

         return data;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets the textual contents.
      /// </summary>
      /// <value>The textual contents.</value>
      public string Text
      {
         get { return text; }
         internal set { text = value; }
      }

      /// <summary>
      /// Gets the PostScript font name.
      /// </summary>
      /// <value>The font name.</value>
      public string PostScriptFontName
      {
         get { return postScriptFontName; }
         internal set { postScriptFontName = value; }
      }

      /// <summary>
      /// Gets the font name suitable for display.
      /// </summary>
      /// <value>The font name.</value>
      public string FriendlyFontName
      {
         get
         {
            // A null PostScript name gives a null friendly name.
            string s = null;

            if (postScriptFontName != null)
            {
               s = postScriptFontName;

               bool b1 = false;
               bool b2 = false;
               bool b3 = false;

               // The replacements run before the suffix checks, so a suffix produced by a
               // replacement is stripped and turned into a flag below.
               if (s.IndexOf(TreeNodeStack.SortEmulator(86536)) != -1)
               {
                  s = s.Replace(TreeNodeStack.SortEmulator(86536), TreeNodeStack.SortEmulator(86490));
               }

               if (s.IndexOf(TreeNodeStack.SortEmulator(86613)) != -1)
               {
                  s = s.Replace(TreeNodeStack.SortEmulator(86613), TreeNodeStack.SortEmulator(86583));
               }

               // The suffix checks run in a fixed order, each on the string left by the one
               // before, so a name can lose several suffixes in one pass.
               if (s.EndsWith(TreeNodeStack.SortEmulator(86490)))
               {
                  b1 = true;
                  b2 = true;
                  // Each Remove count matches the length of the suffix just tested; changing a
                  // suffix string needs the count changed with it.
                  s = s.Remove(s.Length - 11, 11);
               }

               if (s.EndsWith(TreeNodeStack.SortEmulator(86561)))
               {
                  b1 = true;
                  s = s.Remove(s.Length - 5, 5);
               }

               if (s.EndsWith(TreeNodeStack.SortEmulator(567883)))
               {
                  b3 = true;
                  s = s.Remove(s.Length - 9, 9);
               }

               if (s.EndsWith(TreeNodeStack.SortEmulator(86583)))
               {
                  b2 = true;
                  s = s.Remove(s.Length - 7, 7);
               }

               if (s.EndsWith(TreeNodeStack.SortEmulator(567902)))
               {
                  s = s.Remove(s.Length - 2, 2);
               }

               if (s.EndsWith(TreeNodeStack.SortEmulator(567907)))
               {
                  s = s.Remove(s.Length - 2, 2);
               }

               int i;
               // Only the first occurrence is removed, always three characters from where it
               // starts.
               if ((i = s.IndexOf(TreeNodeStack.SortEmulator(567912))) != -1)
               {
                  s = s.Remove(i, 3);
               }

               // The flags are appended in a fixed order, b1 then b3 then b2, whatever order the
               // suffixes had in the original name.
               if (b1)
               {
                  s += TreeNodeStack.SortEmulator(567919);
               }

               if (b3)
               {
                  s += TreeNodeStack.SortEmulator(567930);
               }

               if (b2)
               {
                  s += TreeNodeStack.SortEmulator(567949);
               }
            }

            return s;
         }
      }

      /// <summary>
      /// Gets the font size in text space.
      /// </summary>
      /// <value>The font size in text space.</value>
      public double FontSize
      {
         get { return fontSize; }
         // A new text-space size overwrites the page-space size; call SetTransformedFontSize after
         // setting FontSize, not before.
         internal set { fontSize = value; transformedFontSize = fontSize; }
      }

      /// <summary>
      /// Gets the font size in page space.
      /// </summary>
      /// <value>The font size in page space.</value>
      public double TransformedFontSize
      {
         get { return transformedFontSize; }
      }

      /// <summary>
      /// Sets the font size in page space and computes the scaled width from it.
      /// </summary>
      /// <param name="pageFontSize">The font size in page space.</param>
      /// <param name="width">The width in thousandths of a unit of text space.</param>
      internal void SetTransformedFontSize(double pageFontSize, double width)
      {
         transformedFontSize = pageFontSize;
         // The width is given in thousandths of text space, so it is scaled by the page font size
         // divided by 1000. For example, a page size of 12 and a width of 500 give a scaled width
         // of 6.
         scaledWidth = (pageFontSize * width) / 1000.0;
      }

      /// <summary>
      /// Gets the four corners of the text with respect to page rotation angle.
      /// </summary>
      /// <value>The four corners of the text.</value>
      public PDFPoint[] Corners
      {
         get { return corners; }
         internal set { corners = value; }
      }

      /// <summary>
      /// Gets the four image space corners of the text.
      /// </summary>
      /// <value>The four image space corners of the text.</value>
      public PDFPoint[] TypographicCorners
      {
         get { return typographicCorners; }
         internal set { typographicCorners = value; }
      }

      /// <summary>
      /// Gets the display bounds for the text as a whole.
      /// </summary>
      /// <value>The display bounds for the text as a whole.</value>
      public PDFDisplayRectangle DisplayBounds
      {
         get
         {
            PDFDisplayRectangle dr = null;

            if (corners != null)
            {
               PDFPoint p1 = corners[0];
               PDFPoint p2 = corners[3];
               PDFPoint p3 = corners[1];
               PDFPoint p4 = corners[2];

               // Bounds are the axis-aligned box around all four corners, so a rotated run gets a
               // box larger than the glyph outline.
               double left = Math.Min(Math.Min(p1.X, p3.X), Math.Min(p4.X, p2.X));
               double down = Math.Min(Math.Min(p1.Y, p3.Y), Math.Min(p4.Y, p2.Y));
               double right = Math.Max(Math.Max(p1.X, p3.X), Math.Max(p4.X, p2.X));
               double up = Math.Max(Math.Max(p1.Y, p3.Y), Math.Max(p4.Y, p2.Y));

               dr = new PDFDisplayRectangle(left, down, right - left, up - down);
            }

            return dr;
         }
      }

      /// <summary>
      /// Gets the typographic display bounds for the text.
      /// </summary>
      /// <value>The typographic display bounds for the text.</value>
      public PDFDisplayRectangle TypographicDisplayBounds
      {
         get
         {
            PDFDisplayRectangle dr = null;

            if (typographicCorners != null)
            {
               PDFPoint p1 = typographicCorners[0];
               PDFPoint p2 = typographicCorners[3];
               PDFPoint p3 = typographicCorners[1];
               PDFPoint p4 = typographicCorners[2];

               double left = Math.Min(Math.Min(p1.X, p3.X), Math.Min(p4.X, p2.X));
               double down = Math.Min(Math.Min(p1.Y, p3.Y), Math.Min(p4.Y, p2.Y));
               double right = Math.Max(Math.Max(p1.X, p3.X), Math.Max(p4.X, p2.X));
               double up = Math.Max(Math.Max(p1.Y, p3.Y), Math.Max(p4.Y, p2.Y));

               dr = new PDFDisplayRectangle(left, down, right - left, up - down);
            }

            return dr;
         }
      }

      /// <summary>
      /// Gets the glyphs.
      /// </summary>
      /// <value>The glyphs.</value>
      public PDFTextGlyphCollection Glyphs
      {
         get { return glyphs; }
         internal set
         {
            glyphs = value;

            StringBuilder sb = new StringBuilder();

            // Glyphs must not be null; Text is rebuilt by concatenating each glyph's text in
            // collection order, and a glyph with null text adds nothing.
            for (int i = 0; i < glyphs.Count; i++)
            {
               sb.Append(glyphs[i].Text);
            }

            text = sb.ToString();
         }
      }

      /// <summary>
      /// Gets the pen.
      /// </summary>
      /// <value>The pen.</value>
      public PDFPen Pen
      {
         get { return pen; }
         internal set { pen = value; }
      }

      /// <summary>
      /// Gets the brush.
      /// </summary>
      /// <value>The brush.</value>
      public PDFBrush Brush
      {
         get { return brush; }
         internal set { brush = value; }
      }

      /// <summary>
      /// Gets the font metrics.
      /// </summary>
      /// <value>The font metrics.</value>
      public PDFFontMetrics FontMetrics
      {
         get { return fontMetrics; }
         internal set { fontMetrics = value; }
      }

      /// <summary>
      /// Gets the indentifier of the marked-content sequence to which the character in this text run belongs.
      /// </summary>
      /// <value>The marked-content identifier in the properties dictionary resource, or negative if there is no such identifier.</value>
      public int MarkedContentIdentifier
      {
         get { return markedContentIdentifier; }
         internal set { markedContentIdentifier = value; }
      }

      /// <summary>
      /// Gets the logical structure element to which the character in this text run belongs.
      /// </summary>
      /// <value>The <see cref="PDFStructureElement"/> object that represents the structure element of the character, if any, or <b>null</b> otherwise.</value>
      public PDFStructureElement StructureElement
      {
         get
         {
            // Resolved lazily on first read, since most callers never ask for the structure
            // element.
            if (structureElement == null)
            {
               if (container != null)
               {
                  // Get the top-level container, which is the page object that contains the stream.
                  PDFContentStreamContainer node = container;
                  // Walks RebuildSolution up to the outermost container; the structure tree is
                  // reached only when that outermost container is a PDFPage.
                  while (node.RebuildSolution != null)
                     node = node.RebuildSolution;

                  // Deal with page objects only.
                  PDFPage page = node as PDFPage;

                  PDFStructureTree tree = (page != null) ? page.Document.StructureTree : null;
                  if (tree != null)
                  {
                     // A FreeStream value of -1 means there is no key for this stream, and the
                     // lookup is skipped.
                     int key = container.FreeStream;
                     MethodEventArgs parser = tree.CleanProcess;
                     if (parser != null)
                     {
                        // Look up the entry for this content stream.
                        if (key != -1)
                        {
                           PDFCosObject contents = parser.SaveConfig(key);
                           PDFCosDictionary entry = contents as PDFCosDictionary;
                           // SaveConfig may return either a single dictionary or an array; a
                           // single dictionary is used as it stands, whatever the marked-content
                           // identifier is.
                           PDFCosArray array = contents as PDFCosArray;

                           // Select the entry for the marked-content identifier.
                           if (array != null && markedContentIdentifier >= 0)
                           {
                              if (markedContentIdentifier < array.Length)
                              {
                                 entry = array[markedContentIdentifier] as PDFCosDictionary;
                              }
                           }

                           // Find the corresponding structure element and
                           // caches it for further calls.
                           if (entry != null)
                           {
                              // The result is cached in structureElement only when the lookup
                              // finds an element. A null result is not cached, so every later read
                              // repeats the walk and the lookup.
                              page.Document.PublishDomain.TryGetValue(entry, out structureElement);
                           }
                        }
                     }
                  }
               }
            }

            return structureElement;
         }
      }

      #region Internal Properties

      internal PDFCosDictionary FontDictionary
      {
         get { return fontDictionary; }
         set { fontDictionary = value; }
      }

      internal bool IsReversed
      {
         get { return isReversed; }
         set { isReversed = value; }
      }

      #endregion

      #endregion
   }

#endregion

#region class PDFTextRunCollection

   /// <summary>
   /// Represents a read-only collection of text run objects.
   /// </summary>
   public sealed class PDFTextRunCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextRun>
   {
      #region Constructors

      internal PDFTextRunCollection(IList<PDFTextRun> list)
         : base(list)
      {
      }

      #endregion
   }

#endregion

#region class PDFTextGlyph

   /// <summary>
   /// Represents a PDF text glyph.
   /// </summary>
   public sealed class PDFTextGlyph
   {
      #region Fields

      private int characterCode;
      private int characterSpacing;
      private string text;
      private PDFPoint[] glyphCorners;
      private PDFPoint[] typographicGlyphCorners;

      #endregion

      #region Constructors

      internal PDFTextGlyph()
      {
         glyphCorners = new PDFPoint[]
            {
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint()
            };
         typographicGlyphCorners = new PDFPoint[]
            {
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint(),
               new PDFPoint()
            };
         // Character spacing starts at 1, not 0.
         characterSpacing = 1;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets the font character code.
      /// </summary>
      /// <value>The font character code.</value>
      internal int CharacterCode
      {
         get { return characterCode; }
         set { characterCode = value; }
      }

      /// <summary>
      /// Gets the additional character spacing used for typesetting.
      /// </summary>
      /// <value>The additional character spacing used for typesetting.</value>
      internal int CharacterSpacing
      {
         get { return characterSpacing; }
         set { characterSpacing = value; }
      }

      /// <summary>
      /// Gets the unicode textual content of the glyph.
      /// </summary>
      /// <value>The unicode textual content of the glyph.</value>
      public string Text
      {
         get { return text; }
         internal set { text = value; }
      }

      /// <summary>
      /// Gets the four corners of the glyph with respect to page rotation angle.
      /// </summary>
      /// <value>The four corners of the glyph.</value>
      public PDFPoint[] GlyphCorners
      {
         get { return glyphCorners; }
         internal set { glyphCorners = value; }
      }

      /// <summary>
      /// Gets the four image space corners of the glyph.
      /// </summary>
      /// <value>The four image space corners of the glyph.</value>
      public PDFPoint[] TypographicGlyphCorners
      {
         get { return typographicGlyphCorners; }
         internal set { typographicGlyphCorners = value; }
      }

      /// <summary>
      /// Gets the width of the glyph.
      /// </summary>
      /// <value>The width of the glyph.</value>
      public double Width
      {
         // Width is the length of the edge from corner 0 to corner 1, so it stays correct when the
         // glyph is rotated.
         get { return Math.Sqrt((glyphCorners[0].X - glyphCorners[1].X) * (glyphCorners[0].X - glyphCorners[1].X) + (glyphCorners[0].Y - glyphCorners[1].Y) * (glyphCorners[0].Y - glyphCorners[1].Y)); }
      }

      /// <summary>
      /// Gets the height of the glyph.
      /// </summary>
      /// <value>The height of the glyph.</value>
      public double Height
      {
         // Height is the length of the edge from corner 0 to corner 3.
         get { return Math.Sqrt((glyphCorners[0].X - glyphCorners[3].X) * (glyphCorners[0].X - glyphCorners[3].X) + (glyphCorners[0].Y - glyphCorners[3].Y) * (glyphCorners[0].Y - glyphCorners[3].Y)); }
      }

      /// <summary>
      /// Gets the typographic height of the glyph.
      /// </summary>
      /// <value>The typographic height of the glyph.</value>
      public double TypographicHeight
      {
         get { return Math.Sqrt((typographicGlyphCorners[0].X - typographicGlyphCorners[3].X) * (typographicGlyphCorners[0].X - typographicGlyphCorners[3].X) + (typographicGlyphCorners[0].Y - typographicGlyphCorners[3].Y) * (typographicGlyphCorners[0].Y - typographicGlyphCorners[3].Y)); }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Returns a string that represents the current object.
      /// </summary>
      /// <returns>A string that represents the current object.</returns>
      public override string ToString()
      {
         return text;
      }

      #endregion
   }

#endregion

#region class PDFTextGlyphCollection

   /// <summary>
   /// Represents a read-only collection of text glyph objects.
   /// </summary>
   public sealed class PDFTextGlyphCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextGlyph>
   {
      #region Constructors

      /// <summary>
      /// The list is wrapped, not copied, so later changes to it show through this collection.
      /// </summary>
      internal PDFTextGlyphCollection(IList<PDFTextGlyph> list)
         : base(list)
      {
      }

      #endregion

      #region Methods

      internal void InsertGlyph(int index, PDFTextGlyph item)
      {
         // These write through Items, bypassing the read-only wrapper; the change also shows in
         // the list passed to the constructor, since that list is wrapped rather than copied.
         this.Items.Insert(index, item);
      }

      internal void RemoveGlyph(int index)
      {
         this.Items.RemoveAt(index);
      }

      #endregion
   }

#endregion
}
