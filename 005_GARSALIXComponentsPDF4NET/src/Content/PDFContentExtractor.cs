/*
 * Pulls content out of one PDF page: color spaces, visual objects, images, a single optional
 * content group, raw operators, text runs, plain text, lines, words and search matches. The
 * extraction methods other than ExtractColorSpaces and ExtractContentStreamOperators read the
 * page's Contents array. They feed its decoded streams to a parser type chosen for the task, then
 * map the collected corner points through NodeHelper with the page. Text runs are the base for
 * everything textual. ExtractText, ExtractTextLines and SearchText apply the same line-break and
 * gap tests, scaled by each run's TransformedFontSize. ExtractWords is a regular-expression search
 * over the text that SearchText joins. The encoding cache lives as long as the extractor and is
 * placed into the contexts for visual object and text run extraction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Transforms;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>
	/// Represents a PDF content stream extractor
	/// </summary>
	public class PDFContentExtractor
	{
		#region private members
        /// <summary>
        /// The page whose ContentStreamContainer dictionary supplies the Contents, Resources and
        /// box entries that most methods here read.
        /// </summary>
        private PDFPage _page;
        /// <summary>
        /// Created once per extractor and exposed through Encodings. Visual object and text run
        /// extraction assign it to the context's FindTreeNode, so those runs share this one
        /// instance.
        /// </summary>
        private PDFEncodingCollection _encodingCache;
		/// <summary>
		/// Multiplier of a run's TransformedFontSize for the vertical test that starts a new line.
		/// At font size 10 the limit is 3, so a run must shift more than 3 units in both its corner
		/// 0 Y and its corner 3 Y.
		/// </summary>
		private double _lineFeedSensitivity = 0.3;
		/// <summary>
		/// Multiplier of TransformedFontSize for the horizontal gap that inserts a space between
		/// two runs. At font size 10 any gap above 1.28 units adds one.
		/// </summary>
		private double _spacingSensitivity = 0.128;
		#endregion

        #region internal operations
		/// <summary>
        /// Constructs a new PDF content stream extractor using the specified PDF page
		/// </summary>
        /// <param name="page">The PDF page</param>
        public PDFContentExtractor(PDFPage page)
		{
            _page = page;
            _encodingCache = new PDFEncodingCollection();
		}
		#endregion
		#region public members

        /// <summary>
        /// Gets the encodings cache
        /// </summary>
        public PDFEncodingCollection Encodings
        {
            get { return _encodingCache; }
        }

        /// <summary>
        /// Parses each stream of an array-valued Contents entry in order with one PDFContentParser,
        /// each stream on its own. HandleEndParsing is called once, after the last stream. A
        /// Contents value that is not an array is skipped.
        /// </summary>
        internal void Expand()
        {
            PDFCosArray arr = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            if (arr!=null)
            {
                PDFContentParser p = new PDFContentParser();
                for (int i = 0; i < arr.Length; i++)
                {
                    PDFCosStream str = arr[i] as PDFCosStream;
                    if (str!=null)
                    {
                        p.ParseContent(str.DecodedStream, false, false);
                    }
                }
                p.HandleEndParsing();
            }

        }

		/// <summary>
		/// Extracts color spaces used in this PDF page
		/// </summary>
		public PDFColorSpaceCollection ExtractColorSpaces()
		{
            List<PDFColorSpace> colorSpaces = new List<PDFColorSpace>();
            // One PDFColorSpace is built per key of the Resources ColorSpace dictionary. A missing
            // Resources or ColorSpace dictionary yields an empty collection rather than null.
            PDFCosDictionary resourcesDict = _page.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (resourcesDict!=null)
            {
                PDFCosDictionary colorSpaceDict = resourcesDict[PDFNames.ColorSpace] as PDFCosDictionary;
                if (colorSpaceDict!=null)
                {
                    foreach (string key in colorSpaceDict.Keys)
                    {
                        PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceDict[key]);
                        colorSpaces.Add(colorSpace);
                    }
                }
            }
            return new PDFColorSpaceCollection(colorSpaces);
		}
		/// <summary>
		/// Extracts the visual objects of this PDF page.
		/// </summary>
		/// <param name="includeImageData">True to extract image data, false otherwise</param>
		/// <returns>The visual objects of this PDF page</returns>
		public PDFVisualObjectCollection ExtractVisualObjects(bool includeImageData)
		{
			return this.ExtractVisualObjects(includeImageData, false);
		}
		/// <summary>
		/// Extracts the visual objects of this PDF page.
		/// </summary>
		/// <param name="includeImageData">True to extract image data, false otherwise</param>
		/// <param name="keepGraphicContainers">True to extract graphic state stack push and pop operators (q & Q) as items.</param>
		/// <returns>The visual objects of this PDF page</returns>
		public PDFVisualObjectCollection ExtractVisualObjects(bool includeImageData, bool keepGraphicContainers)
		{
			return this.ExtractVisualObjects(includeImageData, keepGraphicContainers, new PDFContentExtractionContext());
		}
		/// <summary>
		/// Extracts the visual objects of this PDF page.
		/// </summary>
		/// <param name="includeImageData">True to extract image data, false otherwise</param>
		/// <param name="keepGraphicContainers">True to extract graphic state stack push and pop operators (q & Q) as items.</param>
		/// <param name="context">The content extraction context</param>
		/// <returns>The visual objects of this PDF page</returns>
		public PDFVisualObjectCollection ExtractVisualObjects(bool includeImageData, bool keepGraphicContainers, PDFContentExtractionContext context)
		{
			// The context is required here; the shorter overloads supply a new
			// PDFContentExtractionContext.
			if (context == null)
				throw new ArgumentNullException("context");
			// Starts empty, so a Contents entry that is not an array returns an empty collection
			// and never null.
			PDFVisualObjectCollection objects = new PDFVisualObjectCollection(new List<PDFVisualObject>());
			PDFCosArray arr = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arr != null)
			{
                BookmarkInfo parser = new BookmarkInfo(_page, -1);
				// These assignments write into the caller's context object. A context reused for
				// another call keeps these values until they are set again.
				context.ResolvePartition.ChangeMemory = _page.ContentStreamContainer;
				context.ResolvePartition.FindTreeNode = _encodingCache;
				context.ResolvePartition.InsertQueue = includeImageData;
				context.ResolvePartition.SaveEditor = keepGraphicContainers;
				parser.Context = context.ResolvePartition;
				// All decoded streams are concatenated into one buffer with a newline after each.
				// The parser therefore sees the page as a single stream, and content split across
				// stream boundaries still parses as a whole.
				PDFBlockStream stream = new PDFBlockStream();
				for (int i = 0; i < arr.Length; i++)
				{
					PDFCosStream str = arr[i] as PDFCosStream;
					if (str != null)
					{
						// The InternalStream position is saved before DecodedStream is written out
						// and put back afterwards.
						long p = str.InternalStream.Position;
						str.DecodedStream.WriteTo(stream);
						str.InternalStream.Position = p;
						stream.WriteByte((byte)'\n');
					}
				}
				// The buffer is rewound so parsing starts at its first byte.
				stream.Position = 0;
				parser.ParseContent(stream, true, true);

				// Coordinates are mapped in place on the parser's own list before it is wrapped in
				// the returned collection.
				this.TransformVisualObjectCoordinates(parser.VisualObjects);

				objects = new PDFVisualObjectCollection(parser.VisualObjects);
			}
			return objects;
		}

		/// <summary>
		/// Replaces every stored corner or point of images, form XObjects, text glyphs and path
		/// items with the result of NodeHelper.GenerateContext for the page. Form XObjects recurse
		/// into their nested objects. Other object types are left as they are.
		/// </summary>
		private void TransformVisualObjectCoordinates(IList<PDFVisualObject> objects)
		{
			for (int i = 0; i < objects.Count; i++)
			{

				if (objects[i].Type == PDFVisualObjectType.Image)
				{
					PDFImageVisualObject obj = objects[i] as PDFImageVisualObject;
					for (int c = 0; c < obj.Image.ImageCorners.Length; c++)
						obj.Image.ImageCorners[c] = NodeHelper.GenerateContext(obj.Image.ImageCorners[c], _page);
				}
				else if (objects[i].Type == PDFVisualObjectType.FormXObject)
				{
					PDFFormXObjectVisualObject obj = objects[i] as PDFFormXObjectVisualObject;
					for (int c = 0; c < obj.FormXObjectCorners.Length; c++)
						obj.FormXObjectCorners[c] = NodeHelper.GenerateContext(obj.FormXObjectCorners[c], _page);
					TransformVisualObjectCoordinates(obj.VisualObjects);
				}
				else if (objects[i].Type == PDFVisualObjectType.Text)
				{
					// Each glyph's corners are mapped first; the run's own box is then rebuilt
					// from them.
					PDFTextRun run = (objects[i] as PDFTextVisualObject).TextFragment;
                    for (int j = 0; j < run.Glyphs.Count; j++)
                    {
                        PDFTextGlyph glyph = run.Glyphs[j];
                        for (int c = 0; c < glyph.GlyphCorners.Length; c++)
                            glyph.GlyphCorners[c] = NodeHelper.GenerateContext(glyph.GlyphCorners[c], _page);
                    }
					if (run.Glyphs.Count > 0)
					{

						// Corners 0 and 3 come from the first glyph and corners 1 and 2 from the
						// last glyph. A run with no glyphs keeps its old corners.
						run.Corners[0] = run.Glyphs[0].GlyphCorners[0];
						run.Corners[1] = run.Glyphs[run.Glyphs.Count - 1].GlyphCorners[1];
						run.Corners[2] = run.Glyphs[run.Glyphs.Count - 1].GlyphCorners[2];
						run.Corners[3] = run.Glyphs[0].GlyphCorners[3];
					}

				}
                else if (objects[i].Type == PDFVisualObjectType.Path)
                {
                    PDFPathVisualObject obj = objects[i] as PDFPathVisualObject;
                    for (int j = 0; j < obj.PathItems.Count; j++)
                    {
                        // Path items without points are skipped for mapping.
                        if (obj.PathItems[j].Points != null)
                        {
                            for (int c = 0; c < obj.PathItems[j].Points.Length; c++)
                                obj.PathItems[j].Points[c] = NodeHelper.GenerateContext(obj.PathItems[j].Points[c], _page);
                        }
                        // After mapping, the two points of a rectangle item are reordered into
                        // minimum and maximum corners. For example, (10, 50) and (30, 20) become
                        // (10, 20) and (30, 50).
                        if (obj.PathItems[j].Type == PDFPathItemType.Rectangle)
                        {
                            PDFPoint newP0 = new PDFPoint(Math.Min(obj.PathItems[j].Points[0].X, obj.PathItems[j].Points[1].X), 
                                                          Math.Min(obj.PathItems[j].Points[0].Y, obj.PathItems[j].Points[1].Y));
                            PDFPoint newP1 = new PDFPoint(Math.Max(obj.PathItems[j].Points[0].X, obj.PathItems[j].Points[1].X), 
                                                          Math.Max(obj.PathItems[j].Points[0].Y, obj.PathItems[j].Points[1].Y));
                            obj.PathItems[j].Points[0] = newP0;
                            obj.PathItems[j].Points[1] = newP1;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Extracts the images used in the PDF pages.
		/// </summary>
		public PDFVisualImageCollection ExtractImages(bool includeImageData)
		{
			PDFVisualImageCollection images = new PDFVisualImageCollection(new List<PDFVisualImage>());
			PDFCosArray arr = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arr != null)
			{
                // Unlike visual object extraction, each stream is parsed on its own by the same
                // MemoryInvoker, with SaveConfig carrying includeImageData. HandleEndParsing runs
                // once after the last stream.
                MemoryInvoker parser = new MemoryInvoker() { SaveConfig = includeImageData, Context = _page.ContentStreamContainer };
				for (int i = 0; i < arr.Length; i++)
				{
					PDFCosStream str = arr[i] as PDFCosStream;
					if (str != null)
					{
						long p = str.InternalStream.Position;
						parser.ParseContent(str.DecodedStream, false, false);
						str.InternalStream.Position = p;
					}
				}
				parser.HandleEndParsing();
                // Each collected image's corners are mapped with NodeHelper for the page before
                // the list is wrapped.
                for (int i = 0; i < parser.OrderMenu.Count; i++)
                {
                    for (int c = 0; c < parser.OrderMenu[i].ImageCorners.Length; c++)
                        parser.OrderMenu[i].ImageCorners[c] = NodeHelper.GenerateContext(parser.OrderMenu[i].ImageCorners[c], _page);
                }
				images = new PDFVisualImageCollection(parser.OrderMenu);
			}
			return images;
		}
		/// <summary>
		/// Extracts the optional content group (OCG)/layer with the specified name as a page. To extract all optional content groups (layers) use the 
		/// ExtractOptionalContentGroups method on the PDFDocument.
		/// </summary>
		/// <param name="ocgName">The name of the optional content group to extract as a page</param>
		/// <returns>A page containing the content of the specified PDF optional content group</returns>
		public PDFPageOptionalContent ExtractOptionalContentGroup(string ocgName)
		{
			// Stays null when Contents is not an array or when the parser writes nothing to
			// OrderNetwork.
			PDFPageOptionalContent ocgPage = null;
			PDFCosArray arr = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arr != null)
			{
                // DeployNode receives the group name. The streams are parsed one by one, and
                // HandleEndParsing closes the run.
                OptionalContentExtractor parser = new OptionalContentExtractor() { DeployNode = ocgName, Context = _page.ContentStreamContainer };
				for (int i = 0; i < arr.Length; i++)
				{
					PDFCosStream str = arr[i] as PDFCosStream;
					if (str != null)
					{
						long p = str.InternalStream.Position;
						parser.ParseContent(str.DecodedStream, false, false);
						str.InternalStream.Position = p;
					}
				}
				parser.HandleEndParsing();
				if (parser.OrderNetwork.Length > 0)
				{
					// OrderNetwork is rewound so Filter.ConnectQueue reads it from its start.
					parser.OrderNetwork.Position = 0;
					PDFCosStream ocgContentStream = new PDFCosStream();
					ocgContentStream.InternalStream = Filter.ConnectQueue(parser.OrderNetwork);
					// The Filter entry names FlateDecode, so readers of the new stream decode its
					// stored bytes with that filter.
					ocgContentStream[PDFNames.Filter] = PDFNames.FlateDecode;
					// The new page dictionary takes the parser's AllocatePackage as its resources
					// and copies MediaBox, CropBox and Rotate from the source page.
					ocgPage = new PDFPageOptionalContent(new PDFCosDictionary() { 
						[PDFNames.Contents] = ocgContentStream,
						[PDFNames.Resources] = parser.AllocatePackage,
						[PDFNames.MediaBox] = _page.ContentStreamContainer[PDFNames.MediaBox],
						[PDFNames.CropBox] = _page.ContentStreamContainer[PDFNames.CropBox],
						[PDFNames.Rotate] = _page.ContentStreamContainer[PDFNames.Rotate],
					});
				}

			}
			return ocgPage;
		}

		/// <summary>
		/// Extracts the text runs of this content stream
		/// </summary>
		/// <returns>The text runs collection</returns>
		public PDFTextRunCollection ExtractTextRuns()
		{
			return this.ExtractTextRuns(new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the text runs of this content stream
		/// </summary>
		/// <returns>The text runs collection</returns>
		public PDFTextRunCollection ExtractTextRuns(PDFContentExtractionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			// This public path parses with DriveContext, while ExtractText and ExtractTextLines
			// pass TextRunExtractor.
			return this.ExtractTextRuns<DriveContext>(context);
		}

        /// <summary>
        /// T is created with new() and is then used both as a PDFContentParser and as a
        /// TextRunExtractor, so a type passed here must be both. The steps run in this order:
        /// optional bounds setup, parsing of the concatenated streams, removal of empty runs when
        /// bounds are set, glyph corner processing against the crop box and rotation, and
        /// UpdateCorners on each run.
        /// </summary>
        private PDFTextRunCollection ExtractTextRuns<T>(PDFContentExtractionContext context) where T : new()
		{
			PDFTextRunCollection textRuns = new PDFTextRunCollection(new List<PDFTextRun>());
			PDFCosArray arr = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arr != null)
			{
				// When the options carry VisualExtractionBounds, their ResolvePartition is
				// computed from those bounds and the page before parsing starts.
				if (context.AddAddin.IncreaseDirectory != null && context.AddAddin.IncreaseDirectory.VisualExtractionBounds != null)
				{
                    context.AddAddin.IncreaseDirectory.ResolvePartition = NodeHelper.ResolvePartition(context.AddAddin.IncreaseDirectory.VisualExtractionBounds, _page);
				}
				T parser = new T();
				// As in visual object extraction, these assignments write into the caller's
				// context.
				context.AddAddin.ChangeMemory = _page.ContentStreamContainer;
				context.AddAddin.FindTreeNode = _encodingCache;
                (parser as PDFContentParser).Context = context.AddAddin;
				PDFBlockStream stream = new PDFBlockStream();
				for (int i = 0; i < arr.Length; i++)
				{
					PDFCosStream str = arr[i] as PDFCosStream;
					if (str != null)
					{
						long p = str.InternalStream.Position;
						str.DecodedStream.WriteTo(stream);
						str.InternalStream.Position = p;
						stream.WriteByte((byte)'\n');
					}
				}
				stream.Position = 0;
                (parser as PDFContentParser).ParseContent(stream, true, true);

				// With bounds set, runs left without glyphs are dropped. The loop runs backward so
				// RemoveAt never shifts a run that is still to be checked.
				if (context.AddAddin.IncreaseDirectory != null && context.AddAddin.IncreaseDirectory.VisualExtractionBounds != null)
				{
                    for (int i = (parser as TextRunExtractor).TextRuns.Count - 1; i >= 0; i--)
					{
                        if ((parser as TextRunExtractor).TextRuns[i].Glyphs.Count == 0)
                        {
                            (parser as TextRunExtractor).TextRuns.RemoveAt(i);
                        }
					}
				}
                textRuns = new PDFTextRunCollection((parser as TextRunExtractor).TextRuns);
				// The crop box falls back to the media box. Its four bounds and the page rotation
				// are read once and reused for every glyph.
				PDFStandardRectangle cropBox = _page.CropBox;
				if (cropBox == null)
					cropBox = _page.MediaBox;
				int rotation = _page.Rotation;
				double cropBoxLLX = cropBox.LLX;
				double cropBoxLLY = cropBox.LLY;
				double cropBoxURX = cropBox.URX;
				double cropBoxURY = cropBox.URY;
				for (int i = 0; i < textRuns.Count; i++)
				{
					PDFTextRun run = textRuns[i];
					for (int j = 0; j < run.Glyphs.Count; j++)
					{
						PDFTextGlyph glyph = run.Glyphs[j];
						for (int c = 0; c < glyph.GlyphCorners.Length; c++)
						{
                            // Both GlyphCorners and TypographicGlyphCorners of every glyph are
                            // passed with the crop box bounds and the rotation.
                            NodeHelper.GenerateContext(glyph.GlyphCorners[c], cropBoxLLX, cropBoxLLY, cropBoxURX, cropBoxURY, rotation);
                            NodeHelper.GenerateContext(glyph.TypographicGlyphCorners[c], cropBoxLLX, cropBoxLLY, cropBoxURX, cropBoxURY, rotation);
						}
					}
					// UpdateCorners runs after all glyph corners of the run are processed.
					run.UpdateCorners();
				}
			}
			return textRuns;
		}
		/// <summary>
		/// Extracts the text of this content stream
		/// </summary>
		/// <returns>The extracted text</returns>
		public String ExtractText()
		{
			return this.ExtractText(new PDFContentExtractionContext());
		}
		/// <summary>
		/// Extracts the text of this content stream
		/// </summary>
		/// <returns>The extracted text</returns>
		public string ExtractText(PDFContentExtractionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			StringBuilder _text = new StringBuilder();
            PDFTextRunCollection runs = this.ExtractTextRuns<TextRunExtractor>(context);
			for (int i = 0; i < runs.Count; i++)
			{
				if (i > 0)
				{
					// A new line needs both tests to pass: corner 0 Y and corner 3 Y must each
					// differ from the previous run's by more than TransformedFontSize × 0.3. At
					// size 12 the limit is 3.6, so a run 14 units lower breaks the line, while a
					// 2-unit shift does not.
					if (Math.Abs(runs[i - 1].Corners[0].Y - runs[i].Corners[0].Y) > (runs[i].TransformedFontSize * _lineFeedSensitivity))
					{
						if (Math.Abs(runs[i - 1].Corners[3].Y - runs[i].Corners[3].Y) > (runs[i].TransformedFontSize * _lineFeedSensitivity))
						{
							_text.Append("\r\n");
							// After a line break no gap space is added; the run's text starts the
							// new line.
							_text.Append(runs[i].Text);
							continue;
						}
					}
					// On the same line, a gap between this run's corner 0 X and the previous run's
					// corner 2 X above TransformedFontSize × 0.128 adds one space, unless the run
					// already starts with a space. At size 10, a gap of 2 exceeds 1.28. Because of
					// Math.Abs, an overlap of that size counts as well.
					if (Math.Abs(runs[i].Corners[0].X - runs[i - 1].Corners[2].X) > (runs[i].TransformedFontSize * _spacingSensitivity))
					{
						if (runs[i].Text.Length == 0 || runs[i].Text[0] != ' ')
							_text.Append(" ");
					}
				}
				// The first run, and any run that passed neither test, is appended with no
				// separator.
				_text.Append(runs[i].Text);
			}
			return _text.ToString();
		}
		/// <summary>
		/// Extracts the complete lines of text in this content stream
		/// </summary>
		/// <returns>The complete text lines</returns>
		public PDFTextLineCollection ExtractTextLines()
		{
			return this.ExtractTextLines(new PDFContentExtractionContext());
		}
		/// <summary>
		/// Extracts the complete lines of text in this content stream
		/// </summary>
		/// <returns>The complete text lines</returns>
		public PDFTextLineCollection ExtractTextLines(PDFContentExtractionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			List<PDFTextLine> lines = new List<PDFTextLine>();
			List<PDFTextRun> lineTextRuns = new List<PDFTextRun>();
            PDFTextRunCollection runs = this.ExtractTextRuns<TextRunExtractor>(context);
			for (int i = 0; i < runs.Count; i++)
			{
				if (i > 0)
				{
					// Uses the same two-corner line-break test as ExtractText. When it passes, the
					// runs gathered so far become a finished line, and the current run starts the
					// next one.
					if (Math.Abs(runs[i - 1].Corners[0].Y - runs[i].Corners[0].Y) > (runs[i].TransformedFontSize * _lineFeedSensitivity))
					{
						if (Math.Abs(runs[i - 1].Corners[3].Y - runs[i].Corners[3].Y) > (runs[i].TransformedFontSize * _lineFeedSensitivity))
						{
							PDFTextLine line = new PDFTextLine();
							line.TextRuns = new PDFTextRunCollection(lineTextRuns);
							// Each line gets OpenIcon with the spacing sensitivity before it is
							// stored.
							line.OpenIcon(_spacingSensitivity);
							lines.Add(line);
							lineTextRuns = new List<PDFTextRun>();
						}
					}
				}
				lineTextRuns.Add(runs[i]);
			}
			// Flushes the last line. A page with no runs yields an empty collection.
			if (lineTextRuns.Count > 0)
			{
				PDFTextLine line = new PDFTextLine();
				line.TextRuns = new PDFTextRunCollection(lineTextRuns);
				line.OpenIcon(_spacingSensitivity);
				lines.Add(line);
			}
			return new PDFTextLineCollection(lines);
		}

		/// <summary>
		/// Extracts the words in this content stream
		/// </summary>
		/// <returns>The words in this content stream</returns>
		public PDFTextWordCollection ExtractWords()
		{
			return this.ExtractWords(new PDFContentExtractionContext());
		}
		/// <summary>
		/// Extracts the words in this content stream
		/// </summary>
		/// <returns>The words in this content stream</returns>
		public PDFTextWordCollection ExtractWords(PDFContentExtractionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			// The search runs with TextExtractionOptions set to null, and the original value is
			// restored right after. Bounds filtering is then applied to whole words below.
			PDFTextExtractionOptions origOptions = context.TextExtractionOptions;
			context.TextExtractionOptions = null;
			// The pattern takes each run of non-whitespace characters bounded by word boundaries.
			// It is matched against the same joined text that SearchText builds from the runs.
			PDFTextSearchResultCollection results = this.SearchText(@"(\b[^\s]+\b)", PDFTextSearchOptions.RegExSearch, context);
			context.TextExtractionOptions = origOptions;

			List<PDFTextWord> words = new List<PDFTextWord>();
			for (int i = 0; i < results.Count; i++)
			{
				// Each word keeps the matched text and the sub-runs that SearchText mapped the
				// match to.
				PDFTextWord word = new PDFTextWord(results[i].Text);
				word.TextRuns = results[i].TextRuns;
				words.Add(word);
			}
			if (context.TextExtractionOptions != null && context.TextExtractionOptions.VisualExtractionBounds != null)
			{
				PDFDisplayRectangle rect = context.TextExtractionOptions.VisualExtractionBounds;
				int cornersInBounds = 0;
				// The loop runs backward so RemoveAt does not shift words that are still to be
				// checked.
				for (int i = words.Count - 1; i >= 0; i--)
				{
					cornersInBounds = 0;
					PDFPoint[] wc = words[i].WordCorners;
					for (int j = 0; j < wc.Length; j++)
					{
						if (rect.IsPointInRectangle(wc[j]))
						{
							cornersInBounds++;
							// With IncludePartialMatches, the first corner found inside keeps the
							// word and ends the scan. Otherwise a word survives only when exactly
							// four of its corners lie inside the rectangle.
							if (context.TextExtractionOptions.IncludePartialMatches)
								break;
						}
					}
					if (cornersInBounds > 0 && context.TextExtractionOptions.IncludePartialMatches)
						continue;
					if (cornersInBounds != 4)
						words.RemoveAt(i);
				}
			}
			return new PDFTextWordCollection(words);
		}

		/// <summary>
		/// Extracts the raw content stream operators
		/// </summary>
		public PDFContentStreamOperatorCollection ExtractContentStreamOperators()
		{
            // The parser is driven by PDFPageTransformer.ApplyTransform for this page, and its
            // SaveEditor collection is returned as the operator list.
            QueueEventArgs parser = new QueueEventArgs();
			PDFPageTransformer transformer = new PDFPageTransformer(_page);
            transformer.ApplyTransform(parser);
			return parser.SaveEditor;
		}

		/// <summary>
		/// Searches for a text in this content stream using a case insensitive search mode
		/// </summary>
		/// <param name="text">The text to search for</param>
		/// <returns>A search result object</returns>
		public PDFTextSearchResultCollection SearchText(string text)
		{
			// Defaults to CaseInsensitiveSearch with a fresh context.
			return this.SearchText(text, PDFTextSearchOptions.CaseInsensitiveSearch);
		}
		/// <summary>
		/// Searches for a text in this content stream
		/// </summary>
		/// <param name="text">The text to search for</param>
		/// <param name="searchOptions">The search options</param>
		/// <returns>A search result object</returns>
		public PDFTextSearchResultCollection SearchText(string text, PDFTextSearchOptions searchOptions)
		{
			return this.SearchText(text, searchOptions, new PDFContentExtractionContext());
		}
		/// <summary>
		/// Searches for a text in this content stream
		/// </summary>
		/// <param name="text">The text to search for</param>
		/// <param name="searchOptions">The search options</param>
		/// <returns>A search result object</returns>
		public PDFTextSearchResultCollection SearchText(string text, PDFTextSearchOptions searchOptions, PDFContentExtractionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			// A null or empty search text throws ArgumentException; this is checked after the
			// context.
			if (text == null || text.Length == 0)
				throw new ArgumentException("text cannot be null or empty");
			List<PDFTextSearchResult> results = new List<PDFTextSearchResult>();
			StringBuilder builder = new StringBuilder();
			PDFTextRunCollection runs = ExtractTextRuns(context);
			// Holds the start offset of each run's text in the joined string, plus one extra slot
			// for a sentinel.
			int[] textRunsIndexes = new int[runs.Count + 1];
			int runIndex = 0;

            #region Create content text

            // Joins all runs into one string with the same line-break and gap tests as
            // ExtractText. A line break adds a single space, or nothing with IgnoreNewLineSpace,
            // instead of CRLF. No gap space is added after a line break.
            for (runIndex = 0; runIndex < runs.Count; runIndex++)
			{
				if (runIndex > 0)
				{
					bool isNewLine = false;
					if (Math.Abs(runs[runIndex - 1].Corners[0].Y - runs[runIndex].Corners[0].Y) > (runs[runIndex].TransformedFontSize * _lineFeedSensitivity))
					{
						if (Math.Abs(runs[runIndex - 1].Corners[3].Y - runs[runIndex].Corners[3].Y) > (runs[runIndex].TransformedFontSize * _lineFeedSensitivity))
						{
							isNewLine = true;
							if ((searchOptions & PDFTextSearchOptions.IgnoreNewLineSpace) == 0)
								builder.Append(" ");
						}
					}
					if (!isNewLine && Math.Abs(runs[runIndex].Corners[0].X - runs[runIndex - 1].Corners[2].X) > (runs[runIndex].TransformedFontSize * _spacingSensitivity))
					{
						if (runs[runIndex].Text.Length == 0 || runs[runIndex].Text[0] != ' ')
							builder.Append(" ");
					}
				}
				// The offset is recorded after any separator, so inserted spaces belong to no run.
				textRunsIndexes[runIndex] = builder.Length;
				builder.Append(runs[runIndex].Text);
			}
			// A sentinel larger than any offset ends the run scan below at the last real run.
			textRunsIndexes[runIndex] = 999999999;

			#endregion

			string textToSearch = builder.ToString();
			List<string> foundEntries = new List<string>();
			List<int> locationEntries = new List<int>();
			// Collects each matched string and its start offset in the joined text.
			this.FindTextMatches(textToSearch, text, searchOptions, foundEntries, locationEntries);
			int entryLoc = 0;
			string searched = "";
			for (int foundTextIndex = 0; foundTextIndex < foundEntries.Count; foundTextIndex++)
			{
				entryLoc = locationEntries[foundTextIndex];
				text = foundEntries[foundTextIndex];
				// Glyph lookups below compare against this lowercased copy using
				// OrdinalIgnoreCase.
				searched = text.ToLower();
				runIndex = 0;
				// Finds the run holding the match: the scan advances while the offset is at or
				// past a run's start, then steps back one. With starts [0, 6, 12, sentinel] and
				// offset 8, it stops at 2, steps back to run 1, and runLoc becomes 2.
				for (; entryLoc >= textRunsIndexes[runIndex]; runIndex++) ;
				runIndex--;
				int runLoc = entryLoc - textRunsIndexes[runIndex];
				int runGlyphLoc = 0;
				// When glyph count and text length differ, a glyph can carry several characters.
				// The character offset is then turned into a glyph index by appending glyph texts
				// until their length reaches runLoc. With glyphs "ff", "i", "x" and runLoc 2, the
				// length is 2 after "ff", so the loop stops at glyph 1. Otherwise each character
				// is one glyph.
				if (runs[runIndex].Glyphs.Count != runs[runIndex].Text.Length)
				{
					if (runLoc > 0)
					{
						StringBuilder sbuilder = new StringBuilder();
						PDFTextGlyphCollection glyphs = runs[runIndex].Glyphs;
						for (runGlyphLoc = 0; runGlyphLoc < glyphs.Count; runGlyphLoc++)
						{
							if (runLoc <= sbuilder.Length)
								break;
							sbuilder.Append(glyphs[runGlyphLoc].Text);
						}
					}
				}
				else
					runGlyphLoc = runLoc;

				int idx = 0;
				int startRunIndex = runIndex;
                int startRunGlyphLoc = runGlyphLoc;
				List<PDFTextRun> allRuns = new List<PDFTextRun>();

				// Walks glyphs while match characters remain. Each glyph's text is looked up in
				// the match from idx onward, trimmed from its end until it is found or one
				// character is left, and idx moves past it.
				while (idx < text.Length && runGlyphLoc < runs[runIndex].Glyphs.Count)
				{
					string gText = runs[runIndex].Glyphs[runGlyphLoc].Text.ToLower();
					int newIdx = searched.IndexOf(gText, idx, StringComparison.OrdinalIgnoreCase);
					while (newIdx == -1 && gText.Length > 1)
					{
						gText = gText.Substring(0, gText.Length - 1);
						newIdx = searched.IndexOf(gText, idx, StringComparison.OrdinalIgnoreCase);
					}
					idx = newIdx + gText.Length;
					runGlyphLoc++;
					// At the end of a run, the glyphs consumed so far become a sub-run and the
					// walk moves to the first glyph of the next run. A match spanning several runs
					// therefore yields one sub-run per run.
					if (runGlyphLoc >= runs[runIndex].Glyphs.Count)
					{

                        allRuns.Add(runs[runIndex].GetSubRun(startRunGlyphLoc, runGlyphLoc - startRunGlyphLoc));
						runIndex++;
                        startRunGlyphLoc= startRunGlyphLoc = 0;
						runGlyphLoc = 0;

					}
				}

				// Adds the partial sub-run for the run in which the match ended.
				if (startRunGlyphLoc != runGlyphLoc)
				{
					allRuns.Add(runs[runIndex].GetSubRun(startRunGlyphLoc, runGlyphLoc - startRunGlyphLoc));
				}
				// When no sub-run was collected, the whole run holding the match position is used,
				// so each result carries at least one run.
				if (allRuns.Count == 0)
					allRuns.Add(runs[runIndex]);
				// The result text is the found entry. For a case-insensitive plain search, that is
				// the lowercased search string and not the page's own casing.
				PDFTextSearchResult res = new PDFTextSearchResult(text);
				res.TextRuns = new PDFTextRunCollection(allRuns);
				results.Add(res);
			}
			return new PDFTextSearchResultCollection(results);
		}

		/// <summary>
		/// Fills two parallel lists: the text of each match and its start offset in the joined
		/// text.
		/// </summary>
		private void FindTextMatches(string codeValue, string searchValue, PDFTextSearchOptions options, List<string> foundEntriesList, List<int> locationEntriesList)
		{
			// The pattern is used as given. Case and whole-word flags are not applied on this
			// branch, and each match's value and index are recorded.
			if ((options & PDFTextSearchOptions.RegExSearch) == PDFTextSearchOptions.RegExSearch)
			{
				System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(searchValue);
				System.Text.RegularExpressions.MatchCollection matches = r.Matches(codeValue);
				for (int i = 0; i < matches.Count; i++)
				{
					foundEntriesList.Add(matches[i].Value);
					locationEntriesList.Add(matches[i].Index);
				}
				return;
			}
			// Without the CaseSensitiveSearch bit, both strings are lowercased, and offsets then
			// refer to the lowercased text.
			if ((options & PDFTextSearchOptions.CaseSensitiveSearch) == 0)
			{
				codeValue = codeValue.ToLower();
				searchValue = searchValue.ToLower();
			}
			int loc = codeValue.IndexOf(searchValue);
			bool found = true;
			while (loc != -1)
			{
				found = true;
				// For whole-word search, the characters just before and just after the match must
				// not be letters or digits. The string's start and end count as boundaries.
				if ((options & PDFTextSearchOptions.WholeWordSearch) == PDFTextSearchOptions.WholeWordSearch)
				{
					if (loc > 0)
						found &= !char.IsLetterOrDigit(codeValue[loc - 1]);
					if (loc + searchValue.Length < codeValue.Length)
						found &= !char.IsLetterOrDigit(codeValue[loc + searchValue.Length]);
				}
				if (found)
				{
					foundEntriesList.Add(searchValue);
					locationEntriesList.Add(loc);
				}
				// The next search starts at the end of this match, so overlapping occurrences are
				// skipped. For example, "aa" in "aaaa" is found at 0 and 2 only.
				loc = codeValue.IndexOf(searchValue, loc + searchValue.Length);
			}
		}
		#endregion
	}
}
