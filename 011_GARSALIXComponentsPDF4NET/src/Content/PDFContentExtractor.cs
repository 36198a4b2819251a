using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Transforms;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>
	/// Provides extraction capabilities from a page content stream.
	/// </summary>
	public class PDFContentExtractor
	{
		private byte[] sharedProcessMemory;
		private PDFPage currentPage;
		internal const double tempValidMask = 128.0;
		private PDFEncodingCollection encodings;
		private double lineSpacingFactor = 0.30;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PDFContentExtractor"/> class.
		/// </summary>
		/// <param name="page">A <see cref="T:PDFPage"/> instance for which content will be extracted.</param>
		public PDFContentExtractor(PDFPage page)
		{
			this.currentPage = page;
			this.encodings = new PDFEncodingCollection();
		}

		/// <summary>
		/// Gets the mapping between character codes and the corresponding glyphs used for text extraction.
		/// </summary>
		public PDFEncodingCollection Encodings
		{
			get
			{
				return this.encodings;
			}
		}

		/// <summary>
		/// Extracts from the page content stream the color spaces used by the content found on
		/// page.
		/// </summary>
		/// <returns>
		/// The page color spaces represented by a <see cref="T:PDFColorSpaceCollection"/> instance.
		/// </returns>
		public PDFColorSpaceCollection ExtractColorSpaces()
		{
			List<PDFColorSpace> colorSpaces = new List<PDFColorSpace>();
			PDFCosDictionary resources =
				this.currentPage.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if (resources != null)
			{
				PDFCosDictionary resourceColorSpaces =
					resources[PDFNames.ColorSpace] as PDFCosDictionary;
				if (resourceColorSpaces != null)
				{
					foreach (string colorSpaceKey in resourceColorSpaces.Keys)
					{
						PDFColorSpace newColorSpace =
							PDFColorSpace.CreateFromCosColorSpace(resourceColorSpaces[colorSpaceKey]);
						colorSpaces.Add(newColorSpace);
					}
				}
			}

			return new PDFColorSpaceCollection(colorSpaces);
		}

		/// <summary>
		/// Parses the page content stream and returns the visual objects from the content.
		/// </summary>
		/// <param name="includeImageData">If <see langword="true"/> the image 
		/// sample data is also extracted for each visual object representing an image.</param>
		/// <returns>An instance of <see cref="T:PDFVisualObjectCollection"/> representing
		/// the visual objects from the page content.</returns>
		public PDFVisualObjectCollection ExtractVisualObjects(
			bool includeImageData)
		{
			return this.ExtractVisualObjects(includeImageData, false);
		}

		/// <summary>
		/// Parses the page content stream and returns the visual objects from the content.
		/// </summary>
		/// <param name="includeImageData">If <see langword="true"/> the image 
		/// sample data is also extracted for each visual object representing an image.</param>
		/// <param name="keepGraphicContainers">If set to true, the graphic objects that are part of
		/// the same graphic container object will remain grouped together after the extraction (will
		/// not be exploded). If false (the default) the graphic containers are exploded and their
		/// components are returned separately. Transparency groups and blend mode containers are treated
		/// as graphic containers.</param>
		/// <returns>An instance of <see cref="T:PDFVisualObjectCollection"/> representing
		/// the visual objects from the page content.</returns>
		public PDFVisualObjectCollection ExtractVisualObjects(
			bool includeImageData,
			bool keepGraphicContainers)
		{
			return this.ExtractVisualObjects(includeImageData, keepGraphicContainers,
				new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the visual objects from the content stream.
		/// </summary>
		/// <param name="includeImageData">If set to <c>true</c> the image sample data is also extracted.</param>
		/// <param name="keepGraphicContainers">If set to true, the graphic objects that are part of
		/// the same graphic container object will remain grouped together after the extraction (will
		/// not be exploded). If false (the default) the graphic containers are exploded and their
		/// components are returned separately. Transparency groups and blend mode containers are treated
		/// as graphic containers.</param>
		/// <param name="context">The context.</param>
		public PDFVisualObjectCollection ExtractVisualObjects(
			bool includeImageData,
			bool keepGraphicContainers,
			PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			// The context supplies the scratch buffer for this call; every parser built here uses
			// this same buffer.
			this.sharedProcessMemory = context.messageCount;
			PDFVisualObjectCollection visualObjectCollection =
				new PDFVisualObjectCollection(new List<PDFVisualObject>());

			PDFCosArray contents =
				this.currentPage.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (contents != null)
			{
				RegistryContext visualExtractor =
					new RegistryContext(
						this.currentPage, -1, this.sharedProcessMemory);
				context.SaveConfig.DeleteToolbar = this.currentPage.ContentStreamContainer;
				context.SaveConfig.BuildForm = this.encodings;
				context.SaveConfig.HideReference = includeImageData;
				context.SaveConfig.DetachQueue = keepGraphicContainers;
				visualExtractor.Context = context.SaveConfig;

				// All content stream parts are joined into one stream, with a newline after each
				// so the last token of one part does not run into the first token of the next.
				// Parsing them together keeps state that spans parts.
				PDFBlockStream mergedContentStreams = new PDFBlockStream();
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream contentStream = contents[i] as PDFCosStream;
					if (contentStream != null)
					{
						contentStream.DecodedStream.WriteTo(mergedContentStreams);
						mergedContentStreams.WriteByte((byte)'\n');
					}
				}

				mergedContentStreams.Position = 0;
				// Objects from the parser are in unrotated page space; the pass below moves them
				// into the space used for the page after rotation.
				visualExtractor.ParseContent(mergedContentStreams, true, true);
				// Transform value to better match coordsys in which visual objects are exposed
				this.FinalizeVisualObjectsPlacement(visualExtractor.LoadLine);
				visualObjectCollection = new PDFVisualObjectCollection(visualExtractor.LoadLine);
			}
			return visualObjectCollection;
		}

		/// <summary>
		/// Ensures the visual objects are translated into new coordinate system, including
		/// visual objects from all internal levels.
		/// </summary>
		/// <param name="visualObjects">The visual objects of the current level being analyzed.</param>
		/// <remarks>If the page is rotated the coordinates from the visual objects returned by
		/// the extractor were not affected. The visual objects are related to the unrotated coordinate
		/// system and they have to be translated into new coordinate system. With this method the
		/// <see cref="T:PDFContentExtractor"/>.<see cref="M:PDFContentExtractor.ExtractVisualObjects"/>
		/// method is fully compatible with using <see cref="T:PDFPageTransformer"/>.<see cref="M:PDFPageTransformer.ApplyTransform"/>
		/// for same page.</remarks>
		private void FinalizeVisualObjectsPlacement(IList<PDFVisualObject> visualObjects)
		{
			for (int i = 0; i < visualObjects.Count; i++)
			{
				// Adjust image bounding box
				if (visualObjects[i].Type == PDFVisualObjectType.Image)
				{
					PDFImageVisualObject imageVisualObject =
						visualObjects[i] as PDFImageVisualObject;
					for (int c = 0; c < imageVisualObject.Image.ImageCorners.Length; c++)
					{
						imageVisualObject.Image.ImageCorners[c] =
							ClientManager.ShowPane(imageVisualObject.Image.ImageCorners[c], this.currentPage);
					}
				}
				// Adjust form bounding box and apply transformation the the child visual objects
				else if (visualObjects[i].Type == PDFVisualObjectType.FormXObject)
				{
					PDFFormXObjectVisualObject formXObjectVisualObject =
						visualObjects[i] as PDFFormXObjectVisualObject;
					for (int c = 0; c < formXObjectVisualObject.FormXObjectCorners.Length; c++)
					{
						formXObjectVisualObject.FormXObjectCorners[c] =
							ClientManager.ShowPane(formXObjectVisualObject.FormXObjectCorners[c],
							this.currentPage);
					}
					this.FinalizeVisualObjectsPlacement(formXObjectVisualObject.VisualObjects);
				}
				else if (visualObjects[i].Type == PDFVisualObjectType.Text)
				{
					// Adjust the glyph corners
					PDFTextRun textFragment =
						((PDFTextVisualObject)visualObjects[i]).TextFragment;
					for (int g = 0; g < textFragment.Glyphs.Count; g++)
					{
						PDFTextGlyph glyph = textFragment.Glyphs[g];
						for (int c = 0; c < glyph.GlyphCorners.Length; c++)
						{
							glyph.GlyphCorners[c] =
								ClientManager.ShowPane(glyph.GlyphCorners[c], this.currentPage);
						}
					}
                    // Making the whole text fragment visual bounding box consistent since the bounding box
                    // before the transform is applied is not consistent
					if (textFragment.Glyphs.Count > 0)
					{
						// The run box is rebuilt from the transformed glyph corners: corners 0 and
						// 3 from the first glyph, corners 1 and 2 from the last.
						textFragment.Corners[0] = textFragment.Glyphs[0].GlyphCorners[0];
						textFragment.Corners[1] = textFragment.Glyphs[textFragment.Glyphs.Count - 1].GlyphCorners[1];
						textFragment.Corners[2] = textFragment.Glyphs[textFragment.Glyphs.Count - 1].GlyphCorners[2];
						textFragment.Corners[3] = textFragment.Glyphs[0].GlyphCorners[3];
					}
				}
				else if (visualObjects[i].Type == PDFVisualObjectType.Path)
				{
					PDFPathVisualObject pathVisualObject =
						visualObjects[i] as PDFPathVisualObject;
					for (int p = 0; p < pathVisualObject.PathItems.Count; p++)
					{
						if (pathVisualObject.PathItems[p].Points != null)
						{
							for (int pt = 0;
								pt < pathVisualObject.PathItems[p].Points.Length;
								pt++)
							{
								pathVisualObject.PathItems[p].Points[pt] =
									ClientManager.ShowPane(
									pathVisualObject.PathItems[p].Points[pt], this.currentPage);
							}
						}
						// The rectangle path item points has to be normalized ('Points' property)
						if (pathVisualObject.PathItems[p].Type == PDFPathItemType.Rectangle)
						{
							PDFPoint normRecStart =
								new PDFPoint(
									Math.Min(
										pathVisualObject.PathItems[p].Points[0].X,
										pathVisualObject.PathItems[p].Points[1].X),
									Math.Min(
										pathVisualObject.PathItems[p].Points[0].Y,
										pathVisualObject.PathItems[p].Points[1].Y));
							PDFPoint normRecEnd =
								new PDFPoint(
									Math.Max(
										pathVisualObject.PathItems[p].Points[0].X,
										pathVisualObject.PathItems[p].Points[1].X),
									Math.Max(
										pathVisualObject.PathItems[p].Points[0].Y,
										pathVisualObject.PathItems[p].Points[1].Y));
							pathVisualObject.PathItems[p].Points[0] = normRecStart;
							pathVisualObject.PathItems[p].Points[1] = normRecEnd;
						}
					}
				}
			}
		}

		/// <summary>
		/// Extracts just the images from the page content.
		/// </summary>
		/// <param name="includeImageData">If <see langword="true"/> the image 
		/// sample data is extracted for each image.</param>
		/// <returns>The collection of images.</returns>
		public PDFVisualImageCollection ExtractImages(bool includeImageData)
		{
			// A 1 MiB buffer is made only when no extraction with a context has set one; once set,
			// it is kept and used again.
			if (this.sharedProcessMemory == null)
			{
				this.sharedProcessMemory = new byte[1024 * 1024];
			}

			PDFVisualImageCollection imageCollection =
				new PDFVisualImageCollection(new List<PDFVisualImage>());

			PDFCosArray contents =
				this.currentPage.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (contents != null)
			{
				// Create an instance of the image extractor. The extractor inspects the stream
				// operators searching for the ones used when images are being drawn.
				FunctionHelper imageExtractor =
					new FunctionHelper(this.currentPage, this.sharedProcessMemory);
				imageExtractor.CleanPackage = includeImageData;
				imageExtractor.Context = this.currentPage.ContentStreamContainer;
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream contentStreamPart = contents[i] as PDFCosStream;
					if (contentStreamPart != null)
					{
						// Extract the image from the content stream.
						imageExtractor.ParseContent(contentStreamPart.DecodedStream, false, false);
					}
				}
				imageExtractor.HandleEndParsing();

				for (int i = 0; i < imageExtractor.EnableBuilder.Count; i++)
				{
					for (int c = 0; c < imageExtractor.EnableBuilder[i].ImageCorners.Length; c++)
					{
						imageExtractor.EnableBuilder[i].ImageCorners[c] =
							ClientManager.ShowPane(imageExtractor.EnableBuilder[i].ImageCorners[c], this.currentPage);
					}
				}
				imageCollection = new PDFVisualImageCollection(imageExtractor.EnableBuilder);
			}

			return imageCollection;
		}	

		/// <summary>
		/// Extracts an optional content group along with its contents.
		/// </summary>
		/// <param name="ocgName">The name of the optional content group to extract.</param>
		/// <returns>
		/// A <see cref="T:PDFPageOptionalContent"/> instance, or <see langword="null"/> if the
		/// group has no content on this page.</returns>
		public PDFPageOptionalContent ExtractOptionalContentGroup(string ocgName)
		{
			if (this.sharedProcessMemory == null)
			{
				this.sharedProcessMemory = new byte[1024 * 1024];
			}
			PDFPageOptionalContent ocm = null;
			PDFCosArray contents =
				this.currentPage.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (contents != null)
			{
				// Create an instance of the optional content preserver. It inspects the stream
				// operators keeping the ones that belong to the given optional content group.
				NodeOptions ocp =
					new NodeOptions(
					this.currentPage, this.sharedProcessMemory);
				ocp.NavigateNetwork = ocgName;
				ocp.Context = this.currentPage.ContentStreamContainer;
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream contentStreamPart = contents[i] as PDFCosStream;
					if (contentStreamPart != null)
					{
						ocp.ParseContent(contentStreamPart.DecodedStream, false, false);
					}
				}
				ocp.HandleEndParsing();

				// No kept operators means the group draws nothing on this page, and null is
				// returned.
				if (ocp.OpenActivity.Length > 0)
				{
					ocp.OpenActivity.Position = 0;
					PDFCosStream contentCosStream = new PDFCosStream();
					// The kept operators are stored compressed and marked FlateDecode so the new
					// content stream is read back the same way.
					contentCosStream.InternalStream =
						Filter.UncheckAspect(ocp.OpenActivity);
					contentCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    // Create a page with the same boxes and rotation as the original page.
					ocm = new PDFPageOptionalContent(new PDFCosDictionary
					{
						[PDFNames.Contents] = contentCosStream,
						[PDFNames.Resources] = ocp.CopyToolbar,
						[PDFNames.MediaBox] = currentPage.ContentStreamContainer[PDFNames.MediaBox],
						[PDFNames.CropBox] = currentPage.ContentStreamContainer[PDFNames.CropBox],
						[PDFNames.Rotate] = currentPage.ContentStreamContainer[PDFNames.Rotate]
					});
				}
			}
			return ocm;
		}

		/// <summary>
		/// Extracts text runs from the page content stream.
		/// </summary>
		/// <returns>A <see cref="T:PDFTextRunCollection"/> instance containing information about the text
		/// to be extracted from the current page.</returns>
		/// <remarks>
		/// Extracting text using this method preserves the text runs as they are found inside the
		/// content stream. No filtering based on position is made and the text runs are sorted the same
		/// way as in the content stream.
		/// </remarks>
		public PDFTextRunCollection ExtractTextRuns()
		{
			return this.ExtractTextRuns(new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the text runs from the content stream.
		/// </summary>
		/// <param name="context">The extraction context. If this parameter is null, an <see cref="T:System.ArgumentNullException"/>
		/// is thrown.</param>
		/// <returns>A <see cref="T:PDFTextRunCollection"/> instance containing information about the text
		/// to be extracted from the current page.</returns>
		/// <remarks>
		/// Extracting text using this method preserves the text runs as they are found inside the
		/// content stream. No filtering based on position is made and the text runs are sorted the same
		/// way as in the content stream.
		/// </remarks>
		public PDFTextRunCollection ExtractTextRuns(PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			this.sharedProcessMemory = context.messageCount;
			PDFTextRunCollection textRunCollection = null;
			// Only the extended path gives glyph positions; the normal path gives runs with text
			// only and null corners.
			if (context.TextExtractionOptions.EnableExtendedInformation)
			{
				textRunCollection = this.ExtendedExtractTextRuns(
					new RegistryDictionary(this.sharedProcessMemory), context);
			}
			else
			{
				List<string> texts = this.NormalExtractText(context);
				List<PDFTextRun> runs = new List<PDFTextRun>();
				for (int i = 0; i < texts.Count; i++)
				{
					PDFTextRun run = new PDFTextRun(null);
					run.Corners = null;
					run.TypographicCorners = null;
					run.Text = texts[i];
					runs.Add(run);
				}
				textRunCollection = new PDFTextRunCollection(runs);
			}
			return textRunCollection;
		}

		private PDFTextRunCollection ExtendedExtractTextRuns(
			XmlFileDictionary textExtractor, PDFContentExtractionContext context)
		{
			PDFTextRunCollection textRunCollection =
				new PDFTextRunCollection(new List<PDFTextRun>());

			PDFCosArray contents =
				this.currentPage.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (contents != null)
			{
				#region Handle rotation when the bounds are given
				// Extraction bounds are given in rotated page coordinates and are converted to
				// unrotated space before parsing, so glyphs can be compared to them.
				if (context.ToggleFunction.FormatActivity != null)
				{
					if (context.ToggleFunction.FormatActivity.VisualExtractionBounds != null)
					{
						context.ToggleFunction.FormatActivity.SaveConfig =
							ClientManager.ToggleFunction(context.ToggleFunction.FormatActivity.
								VisualExtractionBounds, this.currentPage);
					}
				}
				#endregion

				textExtractor.UpdateTreeNode(this.currentPage);
				context.ToggleFunction.DeleteToolbar = this.currentPage.ContentStreamContainer;
				context.ToggleFunction.BuildForm = this.encodings;
				textExtractor.Context = context.ToggleFunction;

				PDFBlockStream mergedContentStreams = new PDFBlockStream();
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream contentStream = contents[i] as PDFCosStream;

					if (contentStream != null)
					{
						contentStream.DecodedStream.WriteTo(mergedContentStreams);
						mergedContentStreams.WriteByte((byte)'\n');
					}
				}

				mergedContentStreams.Position = 0;
				textExtractor.ParseContent(mergedContentStreams, true, true);
				if (context.ToggleFunction.FormatActivity != null)
				{
					if (context.ToggleFunction.FormatActivity.VisualExtractionBounds != null)
					{
						// Runs with no glyphs left inside the bounds are dropped. Going backwards
						// keeps the indexes correct while removing.
						for (int i = textExtractor.BuildTreeNode.Count - 1; i >= 0; i--)
						{
							if (textExtractor.BuildTreeNode[i].Glyphs.Count == 0)
							{
								textExtractor.BuildTreeNode.RemoveAt(i);
							}
						}
					}
				}
				textRunCollection = new PDFTextRunCollection(textExtractor.BuildTreeNode);

				// CropBox is used when present, otherwise MediaBox, as the area for rotating glyph
				// corners.
				PDFStandardRectangle pageBounds = this.currentPage.CropBox;
				if (pageBounds == null)
				{
					pageBounds = this.currentPage.MediaBox;
				}
				int pageRotation = this.currentPage.Rotation;
				double lx = pageBounds.LLX;
				double ly = pageBounds.LLY;
				double ux = pageBounds.URX;
				double uy = pageBounds.URY;
				for (int i = 0; i < textRunCollection.Count; i++)
				{
					PDFTextRun textRun = textRunCollection[i];
					for (int j = 0; j < textRun.Glyphs.Count; j++)
					{
						PDFTextGlyph glyph = textRun.Glyphs[j];
						for (int k = 0; k < glyph.GlyphCorners.Length; k++)
						{
							ClientManager.ShowPane(glyph.GlyphCorners[k], lx, ly, ux, uy, pageRotation);
							ClientManager.ShowPane(
								glyph.TypographicGlyphCorners[k], lx, ly, ux, uy, pageRotation);
						}
					}

					// Replace the glyph collection in the text run - this will update the
					// text run boundaries based on the glyphs location
					textRun.ReplaceBuilder();
				}
			}
			return textRunCollection;
		}

		private List<string> NormalExtractText(PDFContentExtractionContext context)
		{
			List<string> textCollection = new List<string>();
			PDFCosArray contents =
				this.currentPage.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;

			if (contents != null)
			{			
				XmlFileDictionary textExtractor =
					new XmlFileDictionary(this.sharedProcessMemory);
				textExtractor.UpdateTreeNode(this.currentPage);
				context.ToggleFunction.DeleteToolbar = this.currentPage.ContentStreamContainer;
				context.ToggleFunction.BuildForm = this.encodings;
				textExtractor.Context = context.ToggleFunction;

				PDFBlockStream mergedContentStreams = new PDFBlockStream();
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream contentStream = contents[i] as PDFCosStream;
					if (contentStream != null)
					{
						contentStream.DecodedStream.WriteTo(mergedContentStreams);
						mergedContentStreams.WriteByte((byte)'\n');
					}
				}

				mergedContentStreams.Position = 0;
				textExtractor.ParseContent(mergedContentStreams, true, true);
				// Each string from the extractor becomes one line of output or one run with no
				// position.
				textCollection.AddRange(textExtractor.ExtractEmulator);
			}

			return textCollection;
		}

		/// <summary>
		/// Extracts the text from the current page content stream.
		/// </summary>
		/// <returns>A <see cref="T:String"/> instance representing the page text.</returns>
		/// <remarks>
		/// Extracting text using this method preserves the text runs as they are found inside the
		/// content stream. No filtering based on position is made and the text runs are sorted the same
		/// way as in the content stream.
		/// </remarks>
		/// <preliminary/>
		public string ExtractText()
		{
			return this.ExtractText(new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the text from the current page content stream.
		/// </summary>
		/// <param name="context">The extraction context. If this parameter is null, an <see cref="T:System.ArgumentNullException"/>
		/// is thrown.</param>
		/// <returns>A <see cref="T:String"/> instance representing the page text.</returns>
		/// <remarks>
		/// Extracting text using this method preserves the text runs as they are found inside the
		/// content stream. No filtering based on position is made and the text runs are sorted the same
		/// way as in the content stream.
		/// </remarks>
		public string ExtractText(PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			this.sharedProcessMemory = context.messageCount;

			StringBuilder extractedText = new StringBuilder();
			if (context.TextExtractionOptions.EnableExtendedInformation)
			{
				PDFTextRunCollection textRunCollection =
					this.ExtendedExtractTextRuns(
						new XmlFileDictionary(this.sharedProcessMemory), context);
				for (int i = 0; i < textRunCollection.Count; i++)
				{
					if (i > 0)
					{
						bool isNewLine = false;
						// Check for new line
						double runHeight = textRunCollection[i].TransformedFontSize;
						// Two runs are on different lines only when both their corner 0 Y values
						// and their corner 3 Y values differ by more than 0.30 of the font size.
						// For a 10 pt run that means more than 3 units on both edges, so a
						// superscript that moves only one edge stays on the same line.
						if (Math.Abs(textRunCollection[i - 1].Corners[0].Y - textRunCollection[i].Corners[0].Y) >
							runHeight * this.lineSpacingFactor)
						{
							if (Math.Abs(textRunCollection[i - 1].Corners[3].Y - textRunCollection[i].Corners[3].Y) >
								runHeight * this.lineSpacingFactor)
							{
								extractedText.Append(TreeNodeStack.SortEmulator(80977));
								isNewLine = true;
							}
						}

						if (!isNewLine)
						{
							double interval = textRunCollection[i].SplitWindow();
							// Check for word space
							if (Math.Abs(textRunCollection[i].Corners[0].X - textRunCollection[i - 1].Corners[2].X) >
								interval)
							{
								// A word space was encountered
								if (textRunCollection[i].Text.Length == 0 ||
									textRunCollection[i].Text[0] != ' ')
								{
									// Avoid adding a word space if there is already one at the beginning
									// of the text fragment
									extractedText.Append(TreeNodeStack.SortEmulator(17285));
								}
							}
						}
					}
					extractedText.Append(textRunCollection[i].Text);
				}
			}
			else
			{
				List<string> texts = this.NormalExtractText(context);
				for (int i = 0; i < texts.Count; i++)
				{
					// In the normal path every extracted string ends with the line separator, the
					// last one included.
					extractedText.Append(texts[i] + TreeNodeStack.SortEmulator(80977));
				}
			}
			return extractedText.ToString();
		}

		/// <summary>
		/// Extracts the text lines from the page.
		/// </summary>
		/// <returns>A <see cref="T:PDFTextLineCollection"/> instance containing the page text lines.</returns>
		/// <remarks>
		/// The lines are extracted from the page in the order they are drawn. The lines correspond to
		/// visual lines from each page. Only one type of writing direction is extracted per line so
		/// for finer control on the lines extracted from a page the text should be extracted using the
		/// extended method from <see cref="T:PDFContentExtractor"/>.<see cref="M:PDFContentExtractor.ExtractTextRuns"/>.
		/// <para>For finer control on the extracted text lines from a page the content stream should
		/// also be analyzed using the <see cref="T:GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperator"/>
		/// instances if needed.</para>
		/// </remarks>
		public PDFTextLineCollection ExtractTextLines()
		{
			return this.ExtractTextLines(new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the text lines from the page.
		/// </summary>
		/// <param name="context">The extraction context. If this parameter is null, an <see cref="T:System.ArgumentNullException"/>
		/// is thrown.</param>
		/// <returns>A <see cref="T:PDFTextLineCollection"/> instance containing the page text lines.</returns>
		/// <remarks>
		/// The lines are extracted from the page in the order they are drawn. The lines correspond to
		/// visual lines from each page. Only one type of writing direction is extracted per line so
		/// for finer control on the lines extracted from a page the text should be extracted using the
		/// extended method from <see cref="T:PDFContentExtractor"/>.<see cref="M:PDFContentExtractor.ExtractTextRuns"/>.
		/// <para>For finer control on the extracted text lines from a page the content stream should
		/// also be analyzed using the <see cref="T:GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperator"/>
		/// instances if needed.</para>
		/// </remarks>
		public PDFTextLineCollection ExtractTextLines(PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			this.sharedProcessMemory = context.messageCount;
			bool bcpSavedState = context.TextExtractionOptions.EnableExtendedInformation;
			context.TextExtractionOptions.EnableExtendedInformation = true;
			List<PDFTextLine> textLines = new List<PDFTextLine>();
			List<PDFTextRun> lineTextRuns = new List<PDFTextRun>();

			// Extended extract needed here because the x and y information is essential
			// for determining the page lines.
			PDFTextRunCollection textRunCollection =
				this.ExtendedExtractTextRuns(new XmlFileDictionary(this.sharedProcessMemory),
				context);
			for (int i = 0; i < textRunCollection.Count; i++)
			{
				if (i > 0)
				{
					// Check for new line
					double runHeight = textRunCollection[i].TransformedFontSize;
					// Uses the same two-edge line test as ExtractText and SearchText, so lines,
					// text and search results group runs the same way.
					if (Math.Abs(textRunCollection[i - 1].Corners[0].Y - textRunCollection[i].Corners[0].Y) >
						runHeight * this.lineSpacingFactor)
					{
						if (Math.Abs(textRunCollection[i - 1].Corners[3].Y - textRunCollection[i].Corners[3].Y) >
							runHeight * this.lineSpacingFactor)
						{
							PDFTextLine newTextLine = new PDFTextLine();
							newTextLine.TextRuns = new PDFTextRunCollection(lineTextRuns);
							newTextLine.SaveConfig();
							textLines.Add(newTextLine);
							lineTextRuns = new List<PDFTextRun>();
						}
					}
				}
				lineTextRuns.Add(textRunCollection[i]);
			}

			// Handle last line
			if (lineTextRuns.Count > 0)
			{
				PDFTextLine newTextLine = new PDFTextLine();
				newTextLine.TextRuns = new PDFTextRunCollection(lineTextRuns);
				newTextLine.SaveConfig();
				textLines.Add(newTextLine);
			}

			// Puts the caller's option back; only the extended path has the positions needed to
			// split lines.
			context.TextExtractionOptions.EnableExtendedInformation = bcpSavedState;
			return new PDFTextLineCollection(textLines);
		}

		/// <summary>
		/// Extracts the words from the page.
		/// </summary>
		/// <returns>A <see cref="T:PDFTextWordCollection"/> instance containing the words from the page.</returns>
		public PDFTextWordCollection ExtractWords()
		{
			return this.ExtractWords(new PDFContentExtractionContext());
		}

		/// <summary>
		/// Extracts the words from the page.
		/// </summary>
		/// <param name="context">The extraction context. If this parameter is null, an <see cref="T:System.ArgumentNullException"/>
		/// is thrown.</param>
		/// <returns>A <see cref="T:PDFTextWordCollection"/> instance containing the words from the page.</returns>
		public PDFTextWordCollection ExtractWords(PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			this.sharedProcessMemory = context.messageCount;
			bool bcpSavedState = context.TextExtractionOptions.EnableExtendedInformation;
			context.TextExtractionOptions.EnableExtendedInformation = true;
			List<PDFTextWord> words = new List<PDFTextWord>();
			// The extraction bounds are removed during the search and the words are
			// filtered against them afterwards.
			PDFDisplayRectangle visualBounds = context.TextExtractionOptions.VisualExtractionBounds;
			// Bounds are removed so the search sees the whole page text. A word is then kept or
			// dropped as one unit instead of being cut at the edge.
			context.TextExtractionOptions.VisualExtractionBounds = null;
			// The search text is a regular expression whose matches become the words; each hit's
			// runs become the word's runs.
			PDFTextSearchResultCollection words2 = this.SearchText(TreeNodeStack.SortEmulator(567275),
			   PDFTextSearchOptions.RegExSearch, context);
			context.TextExtractionOptions.VisualExtractionBounds = visualBounds;
			for (int i = 0; i < words2.Count; i++)
			{
				PDFTextWord word = new PDFTextWord(words2[i].Text);
				word.TextRuns = words2[i].TextRuns;
				words.Add(word);
			}

			// This check comes after TextExtractionOptions has already been used above, so it
			// never changes what happens.
			if (context.TextExtractionOptions != null)
			{
				if (context.TextExtractionOptions.VisualExtractionBounds != null)
				{
					visualBounds =
						context.TextExtractionOptions.VisualExtractionBounds;	
					// All the word corners are checked against the visual extraction bounds.
					int pointsInRectCount = 0;

					// Goes backwards so removing a word does not shift the words not checked yet.
					for (int i = words.Count - 1; i >= 0; i--)
					{
						pointsInRectCount = 0;

						PDFPoint[] corners = words[i].WordCorners;
						for (int j = 0; j < corners.Length; j++)
						{
							if (visualBounds.IsPointInRectangle(corners[j]))
							{
								pointsInRectCount++;
								if (context.TextExtractionOptions.IncludePartialMatches)
								{
									break;
								}
							}
						}

						// With partial matches allowed, one corner inside is enough. Otherwise all
						// four corners must be inside the bounds.
						if ((pointsInRectCount > 0) && context.TextExtractionOptions.IncludePartialMatches)
						{
							continue;
						}
						else if (pointsInRectCount != 4)
						{
							words.RemoveAt(i);
						}
					}
				}
			}
			context.TextExtractionOptions.EnableExtendedInformation = bcpSavedState;
			return new PDFTextWordCollection(words);
		}

		/// <summary>
		/// Extracts content stream operators for a page. Unknown content stream
		/// operators will not be extracted.
		/// </summary>
		/// <returns>
		/// A <see cref="T:GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorCollection"/>
		/// instance containing the page operators.
		/// </returns>
		/// <remarks>
		/// This method always applies the page transformation (mediabox->cropbox, rotation). In
		/// order to extract the operators with different transformation then the page one use the
		/// transformation methods from <see cref="T:PDFPageTransformer"/> to change the page settings.
		/// </remarks>
		public PDFContentStreamOperatorCollection ExtractContentStreamOperators()
		{
			SelectionScope translationScripts = new SelectionScope();
			PDFPageTransformer pageTransformer = new PDFPageTransformer(this.currentPage);
			pageTransformer.ApplyTransform(translationScripts);
			return translationScripts.SplitWindow;
		}

		/// <summary>
		/// Searches for a given text on the current page.
		/// </summary>
		/// <param name="text">The text to search.</param>
		/// <returns>
		/// A <see cref="T:PDFTextSearchResultCollection"/> instance representing the found text
		/// occurences.
		/// </returns>
		public PDFTextSearchResultCollection SearchText(string text)
		{
			return this.SearchText(text, PDFTextSearchOptions.CaseInsensitiveSearch);
		}

		/// <summary>
		/// Searches for a given text on the current page.
		/// </summary>
		/// <param name="text">The text to search.</param>
		/// <param name="searchOptions">Search options.</param>
		/// <returns>
		/// A <see cref="T:PDFTextSearchResultCollection"/> instance representing the found text
		/// occurences.
		/// </returns>
		public PDFTextSearchResultCollection SearchText(
			string text,
			PDFTextSearchOptions searchOptions)
		{
			return this.SearchText(text, searchOptions, new PDFContentExtractionContext());
		}

		/// <summary>
		/// Searches for a given text on the current page.
		/// </summary>
		/// <param name="text">The text to search. If this parameter is null, 
		/// an <see cref="T:System.ArgumentException"/> is thrown.</param>
		/// <param name="searchOptions">Search options.</param>
		/// <param name="context">The extraction context. If this parameter is null, an <see cref="T:System.ArgumentNullException"/>
		/// is thrown.</param>
		/// <returns>
		/// A <see cref="T:PDFTextSearchResultCollection"/> instance representing the found text
		/// occurences.
		/// </returns>
		public PDFTextSearchResultCollection SearchText(
			string text,
			PDFTextSearchOptions searchOptions,
			PDFContentExtractionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(567260));
			}
			if ((text == null) || (text.Length == 0))
			{
                // Throw an exception if no text is given
				throw new ArgumentException(TreeNodeStack.SortEmulator(567300));
			}
			this.sharedProcessMemory = context.messageCount;
			List<PDFTextSearchResult> searchResults = new List<PDFTextSearchResult>();

			// Need to extract text runs before further computation
			StringBuilder globalExtractedText = new StringBuilder();
			bool bcpSavedState = context.TextExtractionOptions.EnableExtendedInformation;
			context.TextExtractionOptions.EnableExtendedInformation = true;
			// Extended mode is turned on only for this call, so runs have corners and font sizes,
			// and the caller's setting is put back at once.
			PDFTextRunCollection textRunCollection = this.ExtractTextRuns(context);
			context.TextExtractionOptions.EnableExtendedInformation = bcpSavedState;

			// Build the page text. First create new line and word spaces from the initial text runs.
			// This needed because if size of the text differs a new line must be used (as in visual
			// output). The space helpers must be added right now because the text runs start indexes
			// would otherwise be wrong.
			// Also, during the same pass the 'IgnoreNewLineSpace' option is handled adding / ignoring
			// the helpers text.

			int[] globalTextIndexes = new int[textRunCollection.Count + 1]; // Store text runs indices
			int i = 0;
			for (i = 0; i < textRunCollection.Count; i++)
			{
				if (i > 0)
				{
					bool isNewLine = false;
					// Check for new line
					double runHeight = textRunCollection[i].TransformedFontSize;
					if (Math.Abs(textRunCollection[i - 1].Corners[0].Y - textRunCollection[i].Corners[0].Y) >
						runHeight * this.lineSpacingFactor)
					{
						if (Math.Abs(textRunCollection[i - 1].Corners[3].Y - textRunCollection[i].Corners[3].Y) >
							runHeight * this.lineSpacingFactor)
						{
							isNewLine = true;
							// Ignore new line spaces if requested
							if ((searchOptions & PDFTextSearchOptions.IgnoreNewLineSpace) == 0)
							{
								globalExtractedText.Append(TreeNodeStack.SortEmulator(17285));
							}
						}
					}

					// No other spaces are used after a new line
					if (!isNewLine)
					{
						double interval = textRunCollection[i].SplitWindow();
						// Check for word space
						if (Math.Abs(textRunCollection[i].Corners[0].X - textRunCollection[i - 1].Corners[2].X) >
							interval)
						{
							// A word space was encountered
							if (textRunCollection[i].Text.Length == 0 ||
								textRunCollection[i].Text[0] != ' ')
							{
								// Avoid adding a word space if there is already one at the beginning
								// of the text fragment
								globalExtractedText.Append(TreeNodeStack.SortEmulator(17285));
							}
						}
					}
				}

				// Make a reference to the index inside the page global text where
				// a specific text run starts.
				globalTextIndexes[i] = globalExtractedText.Length;
				globalExtractedText.Append(textRunCollection[i].Text);
			}

			// Handle end index; this is just to make computations not to fail; it will not
			// appear inside the final results
			globalTextIndexes[i] = 999999999;
			string fullPageText = globalExtractedText.ToString();

			#region 2. Search the global text

			// Get the search options
			string searchOccurenceText = text;

			// A placeholder for each text occurence start index
			List<int> occurenceStartIndexes = new List<int>();

			// A placeholder for each text occurences found
			List<string> occurences = new List<string>();

			// Search the text
			this.EditPath(fullPageText, searchOccurenceText, searchOptions, occurences,
				occurenceStartIndexes);

			#endregion

			// Iterate all found occurences. For each occurence find the run where it starts and then
			// find the index where it starts in the run. Only from this index the occurence corners
			// will be found. The run corners could also be computed using this way.
			int currentOccurenceStartIndex = 0;
			// Lower-cased copy of the hit text; glyph texts are lower-cased too and compared
			// without case, so case search options do not affect how hits are placed on glyphs.
			string strLower = "";
			for (int o = 0; o < occurences.Count; o++)
			{
				currentOccurenceStartIndex = occurenceStartIndexes[o];
				searchOccurenceText = occurences[o];
				strLower = searchOccurenceText.ToLower();

				// Find the run where the occurence starts
				i = 0;
				// Walks the run-start table until it passes the hit; the sentinel in the last slot
				// stops the loop, so the run holding the hit is i - 1.
				while (currentOccurenceStartIndex >= globalTextIndexes[i])
				{
					i++;
				}

				int occurenceStartRunIndex = i - 1;
				// Find how far left the run starts to make computation work in the run
				int runRelativeStartIndex = currentOccurenceStartIndex -
					globalTextIndexes[occurenceStartRunIndex];

				// Compute the correct relative start index for drawing the occurence in the current run
				// from the rendered glyphs count (which take ligature effect into account and other strange
				// cases)
				int renderedGlyphIndex = 0;
				// When glyph count and text length differ (for example one glyph drawing two
				// characters), the text offset is not a glyph index. Glyph texts are added up
				// until they reach the offset, so the glyph found is the first one at or past it.
				if ((textRunCollection[occurenceStartRunIndex].Glyphs.Count !=
					(textRunCollection[occurenceStartRunIndex]).Text.Length) &&
					(runRelativeStartIndex > 0))
				{
					StringBuilder txtRend = new StringBuilder();
					PDFTextGlyphCollection rgc =
						textRunCollection[occurenceStartRunIndex].Glyphs;
					for (renderedGlyphIndex = 0;
						renderedGlyphIndex < rgc.Count;
						renderedGlyphIndex++)
					{
						if (runRelativeStartIndex <= txtRend.Length)
						{
							break;
						}
						txtRend.Append(rgc[renderedGlyphIndex].Text);
					}
				}
				else
				{
					// With one glyph per character, the text offset inside the run is also the
					// glyph index.
					renderedGlyphIndex = runRelativeStartIndex;
				}

				int lastRunStartIndex = renderedGlyphIndex;
				// Get the runs where parts of the occurences start to prepare for search result
				// creation
				int processedCharacters = 0;
				List<PDFTextRun> occurenceTextRuns = new List<PDFTextRun>();
				while ((processedCharacters < searchOccurenceText.Length) &&
					(renderedGlyphIndex < textRunCollection[occurenceStartRunIndex].Glyphs.Count))
				{
					// Make the text match check a little bit more flexible because the glyph test does not
					// always resurrect the substring used for text search
					string aux = textRunCollection[occurenceStartRunIndex].Glyphs[renderedGlyphIndex].Text.ToLower();
					// Each glyph's text is searched in the hit from the current position. If it is
					// not found, its last character is removed until a match is found or one
					// character is left, so a glyph whose text differs from the hit text can still
					// advance the count.
					int newProcessedCharacters = strLower.IndexOf(aux,
						processedCharacters, StringComparison.OrdinalIgnoreCase);
					while (newProcessedCharacters == -1 && aux.Length > 1)
					{
						aux = aux.Substring(0, aux.Length - 1);
						newProcessedCharacters = strLower.IndexOf(aux,
							processedCharacters, StringComparison.OrdinalIgnoreCase);
					}
					// If even the one-character prefix is not found, IndexOf gives -1 and the
					// count becomes 0, so the loop only ends when the glyphs run out.
					processedCharacters = newProcessedCharacters + aux.Length;
					renderedGlyphIndex++;
					// Current run finished, need to start another
					if (renderedGlyphIndex >=
						textRunCollection[occurenceStartRunIndex].Glyphs.Count)
					{
						// Current run is over
						PDFTextRun run =
							textRunCollection[occurenceStartRunIndex].PrintAssistant(
							lastRunStartIndex, renderedGlyphIndex - lastRunStartIndex);
						occurenceTextRuns.Add(run);
						occurenceStartRunIndex++;
						lastRunStartIndex = 0;
						renderedGlyphIndex = 0;
					}
				}

				// Takes the glyphs matched in the run where the hit ends. It is skipped if the hit
				// ended exactly at a run boundary, because that run was already added.
				if (lastRunStartIndex != renderedGlyphIndex)
				{
					// Current run is over
					PDFTextRun run =
						textRunCollection[occurenceStartRunIndex].PrintAssistant(
						lastRunStartIndex, renderedGlyphIndex - lastRunStartIndex);
					occurenceTextRuns.Add(run);
				}

				// If no glyph could be matched, the whole run where the hit starts stands for the
				// result, so no result has an empty run list.
				if (occurenceTextRuns.Count == 0)
				{
					occurenceTextRuns.Add(textRunCollection[occurenceStartRunIndex]);
				}

				PDFTextSearchResult searchResult = new PDFTextSearchResult(searchOccurenceText);
				searchResult.TextRuns = new PDFTextRunCollection(occurenceTextRuns);
				searchResults.Add(searchResult);
			}

			return new PDFTextSearchResultCollection(searchResults);
		}

		private void EditPath(
			string fullPageText,
			string searchAllOccurenceText,
			PDFTextSearchOptions searchOptions,
			List<string> restoreScope,
			List<int> openProcessor)
		{
			// Search using regular expressions. Return a list of matches and start indexes that
			// will be further processed.
			if ((searchOptions & PDFTextSearchOptions.RegExSearch) ==
				PDFTextSearchOptions.RegExSearch)
			{
				// No ignore case needed because regular expressions are used as search criteria
				Regex searchText = new Regex(searchAllOccurenceText);
				MatchCollection textMatches = searchText.Matches(fullPageText);
				for (int i = 0; i < textMatches.Count; i++)
				{
					restoreScope.Add(textMatches[i].Value);
					openProcessor.Add(textMatches[i].Index);
				}
				// Done here
				return;
			}

			// Lower-casing both sides keeps offsets the same only where lower-casing does not
			// change string length; the stored indexes point into the lower-cased text.
			if ((searchOptions & PDFTextSearchOptions.CaseSensitiveSearch) == 0)
			{
				// Transform to lowercase for ignore case operations
				fullPageText = fullPageText.ToLower();
				searchAllOccurenceText = searchAllOccurenceText.ToLower();
			}

			int index = fullPageText.IndexOf(searchAllOccurenceText);
			bool wsr = true;
			while (index != -1)
			{
				wsr = true;
				// Whole word search
				if ((searchOptions & PDFTextSearchOptions.WholeWordSearch) ==
					PDFTextSearchOptions.WholeWordSearch)
				{
					if (index > 0)
					{
						wsr = wsr && !char.IsLetterOrDigit(fullPageText[index - 1]);
					}

					// A hit that ends at the last character of the page has nothing after it, so
					// only the character before it is checked.
					if (index + searchAllOccurenceText.Length < fullPageText.Length)
					{
						wsr = wsr && !char.IsLetterOrDigit(
							fullPageText[index + searchAllOccurenceText.Length]);
					}
				}

				if (wsr)
				{
					// The search text is stored as given (lower-cased when case is ignored), not
					// the page text at that place.
					restoreScope.Add(searchAllOccurenceText);
					openProcessor.Add(index);
				}
				// Searching goes on after the whole hit, so overlapping hits are never reported.
				// For example, "aa" in "aaa" is found only at index 0.
				index = fullPageText.IndexOf(
					searchAllOccurenceText, index + searchAllOccurenceText.Length);
			}
		}
	}
}
