/*
 * A page canvas that collects drawing graphics and link annotations, caches the fonts, images,
 * forms, patterns and imported content they use, and turns them into PDF content streams and
 * resource dictionaries. Every Add and Draw* call funnels through AddGraphic and then
 * InsertGraphic; links are kept apart from other graphics and are written as annotations. Output
 * follows one of two paths, and both start by clearing the shared contents list. BuildContents
 * fills that list with ContentStream objects, which AssignObjectIDs numbers and SaveContents
 * writes. WriteObject writes streams straight to the output and fills the list with int triples,
 * which the reference and xref methods read. On imported pages the page's own streams are kept
 * ahead of the canvas stream, and layer canvases wrap their stream in optional-content
 * marked-content operators.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.Shapes.Transparency;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Security;
using GARSALIX.Components.PDF4NET.Tagging;
using PdfInternals.ColorSpaces;
using PdfInternals.Core;
using PdfInternals.Import;
using PdfInternals.Objects;
using PdfInternals.Patterns;
using PdfInternals.Resources;
using PdfInternals.States;
using PdfInternals.XObjects;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Canvas for a real page (a PDFPage or PDFImportedPage); drawing state such as graphics,
	/// usedFonts, images, patterns and color space trackers comes from PDFBasicCanvas, and this
	/// class adds the page-level output logic.
	/// </summary>
	public sealed class PDFCanvas : PDFBasicCanvas
	{
		/// <summary>
		/// When true on an imported page, the page's original content streams are not kept, and the
		/// page background is drawn as it would be on a new page.
		/// </summary>
		private bool replaceContent;

		/// <summary>
		/// Marks this canvas as a layer's content; its stream then opens with "/OC /name BDC" using
		/// the optional content group of the layer field, which must be set whenever this flag is
		/// true.
		/// </summary>
		private bool isLayerContent;

		private PDFLayer layer;

		/// <summary>
		/// Link annotations added to this canvas; they never go into graphics, so they are written
		/// by WriteLinks rather than into the content stream.
		/// </summary>
		private ArrayList links;

		/// <summary>
		/// Nested layers of this canvas; their count decides whether the closing EMC goes inline or
		/// into a separate close-layer stream.
		/// </summary>
		private PDFLayers layers;

		/// <summary>
		/// ImportedContentGraphic instances added so far, in insertion order; BuildResources reads
		/// their resource entries to fill the page resource dictionaries.
		/// </summary>
		private ArrayList importedContents;

		/// <summary>
		/// Holds ContentStream objects after BuildContents or AddCloseLayerContent, but int[3]
		/// entries {objectNumber, fileOffset, kind} after WriteObject, where kind 0 is page content
		/// and 1 is a close-layer stream. Each reader casts to one of the two, so it must only run
		/// after the matching writer.
		/// </summary>
		private ArrayList contents = new ArrayList();

		internal ArrayList GetContents()
		{
			return contents;
		}

		internal bool GetReplaceContent()
		{
			return replaceContent;
		}

		internal void SetReplaceContent(bool value)
		{
			replaceContent = value;
		}

		internal bool GetIsLayerContent()
		{
			return isLayerContent;
		}

		internal void SetIsLayerContent(bool value)
		{
			isLayerContent = value;
		}

		internal PDFLayer GetLayer()
		{
			return layer;
		}

		internal void SetLayer(PDFLayer value)
		{
			layer = value;
		}

		internal ArrayList GetLinks()
		{
			return links;
		}

		public PDFLayers Layers => layers;

		internal ArrayList GetImportedContents()
		{
			return importedContents;
		}

		/// <summary>
		/// Links start with capacity 8; the logical unit is copied from the page so coordinate
		/// conversion matches the page that owns this canvas.
		/// </summary>
		internal PDFCanvas(PDFPage page)
		{
			ownerPage = page;
			lub = page.LogicalUnit;
			links = new ArrayList(8);
			importedContents = new ArrayList();
			replaceContent = false;
			isLayerContent = false;
			layers = new PDFLayers(page);
		}

		/// <summary>
		/// After this runs, importedContents and layers are null, so any later call that reads them
		/// (BuildResources, BuildContents, AddCloseLayerContent) would throw a
		/// NullReferenceException.
		/// </summary>
		internal override void ReleaseResources()
		{
			importedContents.Clear();
			importedContents = null;
			layers.Release();
			layers = null;
			base.ReleaseResources();
		}

		/// <summary>
		/// Returns one "/name objectNumber 0 R" line per layer, built from each layer's optional
		/// content group; with no layers it returns an empty builder.
		/// </summary>
		internal StringBuilder BuildLayerProperties()
		{
			int num = 0;
			StringBuilder stringBuilder = new StringBuilder("");
			for (num = 0; num < layers.Count; num++)
			{
				stringBuilder.AppendFormat("/{0} {1} 0 R\n", layers[num].GetOptionalContentGroup().GetName(), layers[num].GetOptionalContentGroup().GetObjectNumber());
			}
			return stringBuilder;
		}

		/// <summary>
		/// Builds seven resource dictionaries side by side, filling them first from each imported
		/// content's resources and then from the nested layers, and closes each with "&gt;&gt;".
		/// They are concatenated in a fixed order: Font, XObject, ExtGState, ColorSpace, Pattern,
		/// Shading, Properties. Every dictionary is emitted even when empty, e.g. "/Font
		/// &lt;&lt;\n&gt;&gt;\n". Each entry is written as "name objectNumber 0 R", with the name
		/// used exactly as the resource entry stores it.
		/// </summary>
		internal string BuildResources()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("/Font <<\n");
			StringBuilder stringBuilder2 = new StringBuilder();
			stringBuilder2.Append("/XObject <<\n");
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder3.Append("/ExtGState <<\n");
			StringBuilder stringBuilder4 = new StringBuilder();
			stringBuilder4.Append("/ColorSpace <<\n");
			StringBuilder stringBuilder5 = new StringBuilder();
			stringBuilder5.Append("/Pattern <<\n");
			StringBuilder stringBuilder6 = new StringBuilder();
			stringBuilder6.Append("/Shading <<\n");
			StringBuilder stringBuilder7 = new StringBuilder();
			stringBuilder7.Append("/Properties <<\n");
			// Imported contents whose resources are null contribute nothing; a null category
			// inside non-null resources skips only that category.
			for (int i = 0; i < importedContents.Count; i++)
			{
				ImportedContentGraphic importedGraphic = (ImportedContentGraphic)importedContents[i];
				PDFImportedContent importedContent = importedGraphic.GetImportedContent();
				if (importedContent.GetResources() == null)
				{
					continue;
				}
				if (importedContent.GetResources().GetFonts() != null)
				{
					for (int j = 0; j < importedContent.GetResources().GetFonts().Count; j++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetFonts()[j];
						FontObject fontObject = (FontObject)entry.GetValue();
						stringBuilder.AppendFormat("{0} {1} 0 R\n", entry.GetName(), fontObject.GetObjectNumber());
					}
				}
				if (importedContent.GetResources().GetXObjects() != null)
				{
					for (int k = 0; k < importedContent.GetResources().GetXObjects().Count; k++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetXObjects()[k];
						XObjectResource xObject = (XObjectResource)entry.GetValue();
						stringBuilder2.AppendFormat("{0} {1} 0 R\n", entry.GetName(), xObject.GetObjectNumber());
					}
				}
				if (importedContent.GetResources().GetExtGStates() != null)
				{
					for (int l = 0; l < importedContent.GetResources().GetExtGStates().Count; l++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetExtGStates()[l];
						ExtGStateObject extGState = (ExtGStateObject)entry.GetValue();
						stringBuilder3.AppendFormat("{0} {1} 0 R\n", entry.GetName(), extGState.GetObjectNumber());
					}
				}
				if (importedContent.GetResources().GetColorSpaces() != null)
				{
					for (int m = 0; m < importedContent.GetResources().GetColorSpaces().Count; m++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetColorSpaces()[m];
						ColorSpaceObject colorSpace = (ColorSpaceObject)entry.GetValue();
						stringBuilder4.AppendFormat("{0} {1} 0 R\n", entry.GetName(), colorSpace.GetObjectNumber());
					}
				}
				if (importedContent.GetResources().GetPatterns() != null)
				{
					for (int n = 0; n < importedContent.GetResources().GetPatterns().Count; n++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetPatterns()[n];
						PatternObject pattern = (PatternObject)entry.GetValue();
						stringBuilder5.AppendFormat("{0} {1} 0 R\n", entry.GetName(), pattern.GetObjectNumber());
					}
				}
				if (importedContent.GetResources().GetShadings() != null)
				{
					for (int num = 0; num < importedContent.GetResources().GetShadings().Count; num++)
					{
						ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetShadings()[num];
						ShadingObject shading = (ShadingObject)entry.GetValue();
						stringBuilder6.AppendFormat("{0} {1} 0 R\n", entry.GetName(), shading.GetObjectNumber());
					}
				}
				// Properties is the last category, so continuing here skips nothing else for this
				// imported content.
				if (importedContent.GetResources().GetProperties() == null)
				{
					continue;
				}
				for (int num = 0; num < importedContent.GetResources().GetProperties().Count; num++)
				{
					ResourceEntry entry = (ResourceEntry)importedContent.GetResources().GetProperties()[num];
					PDFImportedObject importedObject = entry.GetValue();
					stringBuilder7.AppendFormat("{0} {1} 0 R\n", entry.GetName(), importedObject.GetObjectNumber());
				}
			}
			// Layer resources are appended after all imported entries, so within each dictionary
			// imported names come first.
			stringBuilder2.Append(layers.GetXObjectResources());
			stringBuilder.Append(layers.GetFontResources());
			stringBuilder3.Append(layers.GetExtGStateResources());
			stringBuilder4.Append(layers.GetColorSpaceResources());
			stringBuilder5.Append(layers.GetPatternResources());
			stringBuilder6.Append(layers.GetShadingResources());
			stringBuilder7.Append(layers.GetPropertiesResources());
			stringBuilder.Append(">>\n");
			stringBuilder2.Append(">>\n");
			stringBuilder3.Append(">>\n");
			stringBuilder4.Append(">>\n");
			stringBuilder5.Append(">>\n");
			stringBuilder6.Append(">>\n");
			stringBuilder7.Append(">>\n");
			string str = stringBuilder.ToString();
			string str2 = stringBuilder2.ToString();
			string str3 = stringBuilder3.ToString();
			string str4 = stringBuilder4.ToString();
			string str5 = stringBuilder5.ToString();
			string str6 = stringBuilder6.ToString();
			string str7 = stringBuilder7.ToString();
			return str + str2 + str3 + str4 + str5 + str6 + str7;
		}

		/// <summary>
		/// Registers the font with the document and then makes fonts that share an underlying face
		/// share one FontResourceInfo in usedFonts. That way a page refers to each face once and
		/// all text drawn with it adds glyphs to the same embedded font.
		/// </summary>
		protected internal override void CacheFont(PDFFont cachedFont)
		{
			GetOwnerPage().Document.RegisterFont(cachedFont);
			// Exact key match: the font adopts the info already cached under its key.
			if (usedFonts[cachedFont.GetFontInfo().GetKey()] != null)
			{
				FontResourceInfo existingFontInfo = usedFonts[cachedFont.GetFontInfo().GetKey()] as FontResourceInfo;
				cachedFont.SetFontInfo(existingFontInfo);
				// If any user of the shared info asks for a non-subset TrueType font, subsetting
				// is turned off on the shared embedded font file, so the full font is embedded for
				// every user.
				if (cachedFont is TrueTypeFont trueTypeFont && !trueTypeFont.GetSubset() && existingFontInfo.GetEmbeddedFont() != null && existingFontInfo.GetEmbeddedFont().GetFontFile() != null)
				{
					existingFontInfo.GetEmbeddedFont().GetFontFile().SetSubset(false);
				}
				return;
			}
			// TrueType and PostScript fonts with a different key can still be the same face; they
			// are matched by font type and base name.
			if (cachedFont is TrueTypeFont || cachedFont is PostScriptFont)
			{
				string text = null;
				string text2 = cachedFont.GetFontInfo().GetFontType();
				bool flag = false;
				FontResourceInfo fontInfo = cachedFont.GetFontInfo();
				FontResourceInfo usedFontInfo = null;
				// Stops at the first used font of the same type whose base name matches; after the
				// loop, usedFontInfo holds either that match or the last value seen.
				foreach (DictionaryEntry usedFont in usedFonts)
				{
					usedFontInfo = (usedFont.Value as FontResourceInfo);
					if (usedFontInfo == null || usedFontInfo.GetFontType() != text2)
					{
						continue;
					}
					text = usedFontInfo.GetBaseFontName();
					string text3 = fontInfo.GetBaseFontName();
					// A base name containing "+" carries the PDF subset tag (six letters and "+"),
					// so the first seven characters are dropped. For example, "ABCDEF+Arial" and
					// "Arial" then compare equal.
					if (text.IndexOf("+") != -1)
					{
						text = text.Substring(7);
					}
					if (text3.IndexOf("+") != -1)
					{
						text3 = text3.Substring(7);
					}
					if (text == text3)
					{
						flag = true;
						break;
					}
				}
				// No matching face: the font's own info is cached under its own key.
				if (!flag)
				{
					usedFonts[cachedFont.GetFontInfo().GetKey()] = cachedFont.GetFontInfo();
					return;
				}
				if (cachedFont is TrueTypeFont)
				{
					TrueTypeFont trueTypeFont2 = (TrueTypeFont)cachedFont;
					// When the matched info is a different object, the new font's used glyph map
					// is merged into the shared embedded font, so glyphs requested through either
					// font end up in one embedded font. Entries with the same glyph key take the
					// new font's value.
					if (fontInfo != usedFontInfo)
					{
						Hashtable hashtable = fontInfo.GetEmbeddedFont().GetUsedGlyphs();
						if (hashtable != null)
						{
							Hashtable usedGlyphs = usedFontInfo.GetEmbeddedFont().GetUsedGlyphs();
							foreach (DictionaryEntry item in hashtable)
							{
								usedGlyphs[(int)item.Key] = (int)item.Value;
							}
						}
						if (!trueTypeFont2.GetSubset() && usedFontInfo.GetEmbeddedFont() != null && usedFontInfo.GetEmbeddedFont().GetFontFile() != null)
						{
							usedFontInfo.GetEmbeddedFont().GetFontFile().SetSubset(false);
						}
					}
				}
				// The new font, TrueType or PostScript, now uses the shared info; nothing is added
				// to usedFonts because the shared info is already cached under its own key.
				cachedFont.SetFontInfo(usedFontInfo);
			}
			else
			{
				// Built-in fonts first look for a cached built-in info with the same base name on
				// this page, then among the document's fonts. If several match, the last one seen
				// wins, because neither loop breaks.
				if (!(cachedFont is CJKFont))
				{
					cachedFont.PrepareBuiltInFont();
					bool found = false;
					foreach (DictionaryEntry usedFont in usedFonts)
					{
						FontResourceInfo usedFontInfo = usedFont.Value as FontResourceInfo;
						if (usedFontInfo.GetFontType() == "BuiltIn" && usedFontInfo.GetBaseFontName() == cachedFont.GetFontInfo().GetBaseFontName())
						{
							cachedFont.SetFontInfo(usedFontInfo);
							found = true;
						}
					}
					if (!found)
					{
						foreach (DictionaryEntry documentFont in ownerPage.Document.GetFonts())
						{
							FontResourceInfo documentFontInfo = documentFont.Value as FontResourceInfo;
							if (documentFontInfo.GetFontType() == "BuiltIn" && documentFontInfo.GetBaseFontName() == cachedFont.GetFontInfo().GetBaseFontName())
							{
								cachedFont.SetFontInfo(documentFontInfo);
							}
						}
					}
				}
				// Every font on this branch, built-in or CJK, ends up cached under the key of
				// whatever info it now carries.
				usedFonts[cachedFont.GetFontInfo().GetKey()] = cachedFont.GetFontInfo();
			}
		}

		/// <summary>
		/// Untagged references come before tagged ones, matching the order used by AssignObjectIDs
		/// and SaveContents. Tagged streams, such as the close-layer stream, therefore always
		/// follow the page's main content.
		/// </summary>
		internal string GetContentReferences()
		{
			return GetMainContentReferences() + GetTaggedContentReferences();
		}

		/// <summary>
		/// Reads contents as ContentStream objects, so it is only valid after BuildContents;
		/// untagged streams are the page's ordinary content.
		/// </summary>
		internal string GetMainContentReferences()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length == 0)
				{
					stringBuilder.AppendFormat("{0} 0 R ", contentStream.GetObjectNumber());
				}
			}
			return stringBuilder.ToString();
		}

		internal string GetTaggedContentReferences()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length > 0)
				{
					stringBuilder.AppendFormat("{0} 0 R ", contentStream.GetObjectNumber());
				}
			}
			return stringBuilder.ToString();
		}

		internal string GetLinkReferences()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < links.Count; i++)
			{
				PDFLink link = links[i] as PDFLink;
				stringBuilder.AppendFormat("{0} 0 R ", link.GetObjectNumber());
			}
			return stringBuilder.ToString();
		}

		internal void AssignContentsToFirstPage(int pageNumber)
		{
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				contentStream.AssignObjectToFirstPage(pageNumber);
			}
		}

		/// <summary>
		/// Untagged streams are numbered before tagged ones from the same running objectID, so
		/// tagged streams get the higher numbers, in the same order GetContentReferences lists
		/// them.
		/// </summary>
		internal void AssignObjectIDs(int pageNumber, ref long objectID, int generation)
		{
			AssignMainObjectIDs(pageNumber, ref objectID, generation);
			AssignTaggedObjectIDs(pageNumber, ref objectID, generation);
		}

		internal void AssignMainObjectIDs(int pageNumber, ref long objectID, int generation)
		{
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length == 0)
				{
					contentStream.AssignObjectID(pageNumber, ref objectID, generation);
				}
			}
		}

		internal void AssignTaggedObjectIDs(int pageNumber, ref long objectID, int generation)
		{
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length > 0)
				{
					contentStream.AssignObjectID(pageNumber, ref objectID, generation);
				}
			}
		}

		/// <summary>
		/// Main streams are saved before tagged ones, matching the numbering order of
		/// AssignObjectIDs.
		/// </summary>
		internal void SaveContents(PDFDocument document, Stream stream)
		{
			SaveMainContents(document, stream);
			SaveTaggedContents(document, stream);
		}

		internal void SaveMainContents(PDFDocument document, Stream stream)
		{
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length == 0)
				{
					// Only streams that have no filter yet, hold more than 16 bytes and belong to
					// a document with compression on are Flate-encoded; shorter or
					// already-filtered streams are saved as they are. The object number is passed
					// to the encoder along with the data.
					if (contentStream.GetFilter().Length == 0 && contentStream.GetData() != null && contentStream.GetData().Length > 16 && document.UseCompression)
					{
						contentStream.SetData(FlateEncoder.Encode(contentStream.GetData(), null, (int)contentStream.GetObjectNumber()));
						contentStream.SetFilter("/FlateDecode");
					}
					contentStream.SaveObject(document, stream);
				}
			}
		}

		internal void SaveTaggedContents(PDFDocument document, Stream stream)
		{
			for (int i = 0; i < contents.Count; i++)
			{
				ContentStream contentStream = contents[i] as ContentStream;
				if (contentStream.GetTag().Length > 0)
				{
					if (contentStream.GetFilter().Length == 0 && contentStream.GetData() != null && contentStream.GetData().Length > 16 && document.UseCompression)
					{
						contentStream.SetData(FlateEncoder.Encode(contentStream.GetData(), null, (int)contentStream.GetObjectNumber()));
						contentStream.SetFilter("/FlateDecode");
					}
					contentStream.SaveObject(document, stream);
				}
			}
		}

		/// <summary>
		/// Rebuilds contents as ContentStream objects for the numbered save path. Object numbers
		/// are not assigned here; AssignObjectIDs does that later. The order is: kept imported-page
		/// streams, the canvas stream (split around any imported content), then EMC for a layer
		/// without nested layers.
		/// </summary>
		internal void BuildContents()
		{
			contents.Clear();
			// An imported page whose content is neither replaced nor a layer keeps its original
			// streams. A fixed 32-byte stream goes before them, and the canvas's own stream begins
			// with " Q " after them.
			if (ownerPage is PDFImportedPage && !replaceContent && !isLayerContent)
			{
				PDFImportedPage pDFImportedPage = (PDFImportedPage)ownerPage;
				if (pDFImportedPage.GetContentStreams() == null)
				{
					pDFImportedPage.SetContentStreams(new ArrayList());
				}
				// The stream's bytes are set from a fixed table with one byte overwritten, not
				// built from text, and its length stays 32.
				ContentStream saveStateStream = new ContentStream();
				saveStateStream.SetData(new byte[32]
				{
					32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
					32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
					32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
					32, 32
				});
				saveStateStream.GetData()[1] = 113;
				contents.Add(saveStateStream);
				for (int i = 0; i < pDFImportedPage.GetContentStreams().Count; i++)
				{
					ContentStream contentStream = (ContentStream)pDFImportedPage.GetContentStreams()[i];
					contents.Add(contentStream);
				}
			}
			// Collects the canvas's own operators; it is cut into separate ContentStream objects
			// wherever imported content is drawn.
			MemoryStream memoryStream = new MemoryStream();
			StringBuilder stringBuilder = new StringBuilder(32);
			if (ownerPage is PDFImportedPage && !replaceContent && !isLayerContent)
			{
				stringBuilder.Append(" Q \n");
			}
			if (isLayerContent)
			{
				stringBuilder.AppendFormat("/OC /{0} BDC\n", layer.GetOptionalContentGroup().GetName());
			}
			WriteObjectToStream(memoryStream, stringBuilder);
			stringBuilder.Remove(0, stringBuilder.Length);
			// The drawing block is emitted only when there are graphics, or a background on a
			// non-layer canvas; otherwise the stream may hold only the opening and closing
			// operators.
			if (graphics.Count > 0 || (ownerPage.Background != null && !isLayerContent))
			{
				stringBuilder.Append(" q \n");
				// The starting transform depends on the imported page's rotation. For example,
				// rotation 0 with a crop box URY of 842 gives "1 0 0 1 0 842 cm". Any rotation
				// other than 0, ±180, 90, -90 or 270 adds no cm at all.
				if (ownerPage is PDFImportedPage)
				{
					PDFImportedPage pDFImportedPage2 = (PDFImportedPage)ownerPage;
					if (pDFImportedPage2.GetRotation() == 0)
					{
						float uRY = pDFImportedPage2.GetCropBox().URY;
						stringBuilder.AppendFormat("1 0 0 1 0 {0:0.####} cm\n", uRY);
					}
					// For 180 the page is rotated half a turn and then shifted by the negative
					// crop box width; for a crop box from 0 to 595 that is "1 0 0 1 -595 0 cm".
					if (pDFImportedPage2.GetRotation() == 180 || pDFImportedPage2.GetRotation() == -180)
					{
						stringBuilder.Append("-1 0 0 -1 0 0 cm\n");
						stringBuilder.AppendFormat("1 0 0 1 {0} 0 cm\n", -(pDFImportedPage2.GetCropBox().URX - pDFImportedPage2.GetCropBox().LLX));
					}
					if (pDFImportedPage2.GetRotation() == 90)
					{
						stringBuilder.Append("0 1 -1 0 0 0 cm\n");
					}
					if (pDFImportedPage2.GetRotation() == -90 || pDFImportedPage2.GetRotation() == 270)
					{
						stringBuilder.AppendFormat("1 0 0 1 {0:0.####} {1:0.####} cm\n", pDFImportedPage2.GetCropBox().URX - pDFImportedPage2.GetCropBox().LLX, pDFImportedPage2.GetCropBox().URY - pDFImportedPage2.GetCropBox().LLY);
						stringBuilder.Append("0 -1 1 0 0 0 cm\r");
					}
				}
				else
				{
					// New pages translate by the page height in PDF units, e.g. 792 for a letter
					// page in points, with four decimals.
					stringBuilder.AppendFormat("1 0 0 1 0 {0:0.0000} cm\n", ownerPage.LogicalUnit.ToPDFUnitY(GetOwnerPage().Height));
				}
				// These canvas state values are set to match the transform just written (origin at
				// the page height, y scale -1), so graphics written afterwards use the same frame.
				SetScaleX(1);
				SetScaleY(-1);
				SetOriginX(0f);
				SetOriginY(GetOwnerPage().LogicalUnit.ToPDFUnitY(GetOwnerPage().Height));
				WriteObjectToStream(memoryStream, stringBuilder);
				if (ownerPage.Background != null && !isLayerContent)
				{
					bool flag = true;
					// On an imported page the background is drawn only when replaceContent is
					// true; otherwise the original page content is left as the visual base.
					if (ownerPage is PDFImportedPage && !replaceContent)
					{
						flag = false;
					}
					if (flag)
					{
						WriteObjectToStream(memoryStream, " q \n");
						// Opacity below 100 selects the background's graphic state resource by
						// name before the form is drawn.
						if (ownerPage.Background.Opacity < 100f)
						{
							WriteObjectToStream(memoryStream, $"/{ownerPage.Background.GetGraphicState().GetResource().GetName()} gs\n");
						}
						// An empty background location means the whole page, from (0, 0) to page
						// width and height.
						RectangleF location = ownerPage.Background.Location;
						if (location.IsEmpty)
						{
							location = new RectangleF(0f, 0f, ownerPage.Width, ownerPage.Height);
						}
						PDFFormXObject pDFFormXObject = ownerPage.Background.GetFormXObject();
						pDFFormXObject.Left = location.Left;
						pDFFormXObject.Top = location.Top;
						// Forms without separation info are sized to the page; the render size
						// then scales them into the location rectangle.
						if (pDFFormXObject.GetFormResource().GetSeparationInfo() == null)
						{
							pDFFormXObject.Width = ownerPage.Width;
							pDFFormXObject.Height = ownerPage.Height;
						}
						pDFFormXObject.SetRenderWidth(location.Width);
						pDFFormXObject.SetRenderHeight(location.Height);
						pDFFormXObject.SetCanvas(this);
						pDFFormXObject.SaveObject(null, memoryStream);
						WriteObjectToStream(memoryStream, " Q \n");
					}
				}
				// The brush is reset to a fixed color before the graphics are written, so each run
				// of graphics starts from the same fill state.
				SetBrush(new PDFBrush(new PDFColor(231, 116, 62)));
				for (int i = 0; i < graphics.Count; i++)
				{
					// Imported content splits the stream. Everything written so far, plus the
					// prologue, becomes one ContentStream; the imported streams are added as they
					// are; and a fresh buffer starts with the epilogue.
					if (graphics[i] is ImportedContentGraphic)
					{
						ImportedContentGraphic importedGraphic = (ImportedContentGraphic)graphics[i];
						importedGraphic.WritePrologue(null, memoryStream);
						ContentStream contentStream = new ContentStream();
						contentStream.SetData(memoryStream.ToArray());
						contents.Add(contentStream);
						memoryStream.Close();
						memoryStream = null;
						if (importedGraphic.GetImportedContent().GetContentStreams() != null)
						{
							for (int j = 0; j < importedGraphic.GetImportedContent().GetContentStreams().Count; j++)
							{
								contentStream = (ContentStream)importedGraphic.GetImportedContent().GetContentStreams()[j];
								contents.Add(contentStream);
							}
						}
						memoryStream = new MemoryStream();
						// The color space trackers are cleared so the next graphic writes its
						// color space again instead of relying on state from before the imported
						// streams.
						strokeColorspace = "";
						fillColorspace = "";
						importedGraphic.WriteEpilogue(null, memoryStream);
					}
					else
					{
						// A throwaway counter is passed because object numbers are assigned later
						// by AssignObjectIDs.
						int num = 0;
						((PDFGraphic)graphics[i]).WriteObject(memoryStream, ref num);
					}
				}
				WriteObjectToStream(memoryStream, "\n Q ");
			}
			// With nested layers present, the closing EMC is left to AddCloseLayerContent so that
			// it can follow the nested layer content.
			if (isLayerContent && layers.Count == 0)
			{
				WriteObjectToStream(memoryStream, "\nEMC");
			}
			// An empty buffer adds no stream.
			if (memoryStream.Length > 0)
			{
				ContentStream contentStream = new ContentStream();
				contentStream.SetData(memoryStream.ToArray());
				contents.Add(contentStream);
			}
			memoryStream.Close();
			memoryStream = null;
		}

		/// <summary>
		/// Adds a tagged EMC stream only when there are nested layers; being tagged, it is
		/// numbered, listed and saved after all untagged streams.
		/// </summary>
		internal void AddCloseLayerContent()
		{
			if (layers.Count != 0)
			{
				ContentStream closeLayerStream = new ContentStream();
				closeLayerStream.SetTag("CloseLayer");
				closeLayerStream.SetData(Encoding.ASCII.GetBytes("\nEMC"));
				contents.Add(closeLayerStream);
			}
		}

		/// <summary>
		/// Writes content streams straight to the output and records each one in contents as
		/// {objectNumber, byte offset before writing, 0}. The offsets later feed
		/// WriteContentXRefEntries and the numbers feed GetContentObjectReferences. Each stream
		/// written here advances objectNumber, except for imported streams that were already
		/// written.
		/// </summary>
		internal override void WriteObject(Stream stream, ref int objectNumber)
		{
			contents.Clear();
			if (ownerPage is PDFImportedPage && !replaceContent && !isLayerContent)
			{
				PDFImportedPage pDFImportedPage = (PDFImportedPage)ownerPage;
				if (pDFImportedPage.GetContentStreams() == null)
				{
					pDFImportedPage.SetContentStreams(new ArrayList());
				}
				// Unlike BuildContents, the fixed prefix stream and the matching " Q " are added
				// only when the canvas has graphics.
				if (graphics.Count > 0)
				{
					int[] value = new int[3]
					{
						objectNumber,
						(int)stream.Position,
						0
					};
					contents.Add(value);
					ContentStream saveStateStream = new ContentStream();
					saveStateStream.SetData(new byte[32]
					{
						32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
						32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
						32, 32, 32, 32, 32, 32, 32, 32, 32, 32,
						32, 32
					});
					saveStateStream.GetData()[1] = 113;
					saveStateStream.SetDocument(ownerPage.Document);
					saveStateStream.WriteObject(stream, ref objectNumber);
					((PDFImportedObject)saveStateStream).SetDocument(null);
				}
				// The imported page's streams are written with the document temporarily attached
				// and detached again right after the write.
				for (int i = 0; i < pDFImportedPage.GetContentStreams().Count; i++)
				{
					int[] value = new int[3]
					{
						objectNumber,
						(int)stream.Position,
						0
					};
					contents.Add(value);
					ContentStream contentStream = (ContentStream)pDFImportedPage.GetContentStreams()[i];
					contentStream.SetDocument(ownerPage.Document);
					contentStream.WriteObject(stream, ref objectNumber);
					((PDFImportedObject)contentStream).SetDocument(null);
				}
			}
			MemoryStream memoryStream = new MemoryStream();
			StringBuilder stringBuilder = new StringBuilder(32);
			if (ownerPage is PDFImportedPage && graphics.Count > 0 && !replaceContent && !isLayerContent)
			{
				stringBuilder.Append(" Q \n");
			}
			if (isLayerContent)
			{
				stringBuilder.AppendFormat("/OC /{0} BDC\n", layer.GetOptionalContentGroup().GetName());
			}
			writeStringToStream(memoryStream, stringBuilder.ToString());
			stringBuilder.Remove(0, stringBuilder.Length);
			if (graphics.Count > 0 || (ownerPage.Background != null && !isLayerContent))
			{
				stringBuilder.Append(" q \n");
				if (ownerPage is PDFImportedPage)
				{
					PDFImportedPage pDFImportedPage2 = (PDFImportedPage)ownerPage;
					// Here rotation 0 translates to the crop box's lower-left x and upper y, e.g.
					// LLX 10 and URY 842 give "1 0 0 1 10 842 cm".
					if (pDFImportedPage2.GetRotation() == 0)
					{
						float num = pDFImportedPage2.GetCropBox().LLX;
						float num2 = pDFImportedPage2.GetCropBox().URY;
						stringBuilder.AppendFormat("1 0 0 1 {0:0.####} {1:0.####} cm\n", num, num2);
					}
					if (pDFImportedPage2.GetRotation() == 180 || pDFImportedPage2.GetRotation() == -180)
					{
						stringBuilder.Append("-1 0 0 -1 0 0 cm\n");
						stringBuilder.AppendFormat("1 0 0 1 {0:0.####} {1:0.####} cm\n", -pDFImportedPage2.GetCropBox().URX, -pDFImportedPage2.GetCropBox().LLY);
					}
					if (pDFImportedPage2.GetRotation() == 90)
					{
						stringBuilder.Append("0 1 -1 0 0 0 cm\n");
						// For 90 degrees, a crop box not at the origin adds a shift by (LLY, -LLX)
						// after the rotation.
						if (pDFImportedPage2.GetCropBox().LLX != 0f || pDFImportedPage2.GetCropBox().LLY != 0f)
						{
							stringBuilder.AppendFormat("1 0 0 1 {0:0.####} {1:0.####} cm\n", pDFImportedPage2.GetCropBox().LLY, -pDFImportedPage2.GetCropBox().LLX);
						}
					}
					if (pDFImportedPage2.GetRotation() == -90 || pDFImportedPage2.GetRotation() == 270)
					{
						stringBuilder.AppendFormat("1 0 0 1 {0:0.####} {1:0.####} cm\n", pDFImportedPage2.GetCropBox().URX, pDFImportedPage2.GetCropBox().URY);
						stringBuilder.Append("0 -1 1 0 0 0 cm\r");
					}
				}
				else
				{
					stringBuilder.AppendFormat("1 0 0 1 0 {0:0.#####} cm\n", ownerPage.LogicalUnit.ToPDFUnitY(GetOwnerPage().Height));
				}
				SetScaleX(1);
				SetScaleY(-1);
				SetOriginX(0f);
				SetOriginY(GetOwnerPage().LogicalUnit.ToPDFUnitY(GetOwnerPage().Height));
				writeStringToStream(memoryStream, stringBuilder.ToString());
				if (ownerPage.Background != null && !isLayerContent)
				{
					bool flag = true;
					if (ownerPage is PDFImportedPage && !replaceContent)
					{
						flag = false;
					}
					if (flag)
					{
						writeStringToStream(memoryStream, " q \n");
						if (ownerPage.Background.Opacity < 100f)
						{
							writeStringToStream(memoryStream, $"/{ownerPage.Background.GetGraphicState().GetResource().GetName()} gs\n");
						}
						RectangleF location = ownerPage.Background.Location;
						if (location.IsEmpty)
						{
							location = new RectangleF(0f, 0f, ownerPage.Width, ownerPage.Height);
						}
						PDFFormXObject pDFFormXObject = ownerPage.Background.GetFormXObject();
						pDFFormXObject.Left = location.Left;
						pDFFormXObject.Top = location.Top;
						if (pDFFormXObject.GetFormResource().GetSeparationInfo() == null)
						{
							pDFFormXObject.Width = ownerPage.Width;
							pDFFormXObject.Height = ownerPage.Height;
						}
						pDFFormXObject.SetRenderWidth(location.Width);
						pDFFormXObject.SetRenderHeight(location.Height);
						pDFFormXObject.SetCanvas(this);
						pDFFormXObject.WriteObject(memoryStream, ref objectNumber);
						writeStringToStream(memoryStream, " Q \n");
					}
				}
				// Color space trackers are cleared before the loop so the first graphic writes its
				// color space in full.
				SetBrush(new PDFBrush(new PDFColor(231, 116, 62)));
				strokeColorspace = "";
				fillColorspace = "";
				int i;
				for (i = 0; i < graphics.Count; i++)
				{
					if (graphics[i] is ImportedContentGraphic)
					{
						ImportedContentGraphic importedGraphic = (ImportedContentGraphic)graphics[i];
						// The buffer so far, with the prologue, is written as its own stream
						// object at the current offset and takes the current object number.
						importedGraphic.WritePrologue(memoryStream, ref objectNumber);
						int[] value = new int[3]
						{
							objectNumber,
							(int)stream.Position,
							0
						};
						ownerPage.Document.WriteStreamObject(memoryStream, stream, objectNumber);
						contents.Add(value);
						objectNumber++;
						if (importedGraphic.GetImportedContent().GetContentStreams() != null)
						{
							for (int j = 0; j < importedGraphic.GetImportedContent().GetContentStreams().Count; j++)
							{
								int[] value2 = new int[3]
								{
									objectNumber,
									(int)stream.Position,
									0
								};
								contents.Add(value2);
								ContentStream contentStream = (ContentStream)importedGraphic.GetImportedContent().GetContentStreams()[j];
								contentStream.SetDocument(ownerPage.Document);
								// If WriteObject did not advance the counter, the stream already
								// exists in the file, so the entry is rewritten with that stream's
								// own object number and earlier file offset.
								int num3 = objectNumber;
								contentStream.WriteObject(stream, ref objectNumber);
								((PDFImportedObject)contentStream).SetDocument(null);
								if (num3 == objectNumber)
								{
									value2[0] = (int)contentStream.GetObjectNumber();
									value2[1] = ((PDFImportedObject)contentStream).GetFileOffset();
									value2[2] = 0;
								}
							}
						}
						// The buffer passed to WriteStreamObject is replaced, not reused, so the
						// epilogue starts a new stream.
						memoryStream = new MemoryStream();
						strokeColorspace = "";
						fillColorspace = "";
						importedGraphic.WriteEpilogue(memoryStream, ref objectNumber);
					}
					else
					{
						((PDFGraphic)graphics[i]).WriteObject(memoryStream, ref objectNumber);
					}
				}
				writeStringToStream(memoryStream, "\n Q ");
			}
			// The entry is recorded before any EMC is appended, using the offset and number the
			// final stream is about to be written with.
			if (memoryStream.Length > 0)
			{
				int[] value = new int[3]
				{
					objectNumber,
					(int)stream.Position,
					0
				};
				contents.Add(value);
			}
			if (isLayerContent && layers.Count == 0)
			{
				writeStringToStream(memoryStream, "\nEMC");
			}
			if (memoryStream.Length > 0)
			{
				ownerPage.Document.WriteStreamObject(memoryStream, stream, objectNumber);
				objectNumber++;
			}
		}

		/// <summary>
		/// Writes the EMC that closes a layer with nested layers as its own object. It is recorded
		/// with kind 1, so only the close-layer reference and xref methods pick it up.
		/// </summary>
		internal void WriteCloseLayerObject(Stream stream, ref int objectNumber)
		{
			if (layers.Count == 0)
			{
				return;
			}
			int[] value = new int[3]
			{
				objectNumber,
				(int)stream.Position,
				1
			};
			contents.Add(value);
			MemoryStream memoryStream = new MemoryStream();
			writeStringToStream(memoryStream, "\nEMC");
			ownerPage.Document.WriteStreamObject(memoryStream, stream, objectNumber);
			objectNumber++;
		}

		/// <summary>
		/// Each link writes its own annotation objects and advances objectNumber itself.
		/// </summary>
		internal void WriteLinks(Stream stream, ref int objectNumber)
		{
			for (int i = 0; i < links.Count; i++)
			{
				PDFLink pDFLink = (PDFLink)links[i];
				pDFLink.WriteAnnotation(stream, ref objectNumber);
			}
		}

		/// <summary>
		/// Lists kind-0 entries only, so it must follow WriteObject, after which contents holds
		/// int[3] entries.
		/// </summary>
		internal string GetContentObjectReferences()
		{
			StringBuilder stringBuilder = new StringBuilder("");
			for (int i = 0; i < contents.Count; i++)
			{
				int[] array = (int[])contents[i];
				if (array[2] == 0)
				{
					stringBuilder.AppendFormat("{0} 0 R ", array[0]);
				}
			}
			return stringBuilder.ToString();
		}

		internal string GetCloseLayerObjectReferences()
		{
			StringBuilder stringBuilder = new StringBuilder("");
			for (int i = 0; i < contents.Count; i++)
			{
				int[] array = (int[])contents[i];
				if (array[2] == 1)
				{
					stringBuilder.AppendFormat("{0} 0 R ", array[0]);
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Each link takes two object numbers, matching the +2 per link in InsertGraphic. For
		/// example, objectID 40 with three links gives "40 0 R 42 0 R 44 0 R " and leaves objectID
		/// at 46.
		/// </summary>
		internal StringBuilder GetAnnotationReferences(ref long objectID)
		{
			StringBuilder stringBuilder = new StringBuilder("");
			int i;
			for (i = 0; i < links.Count; i++)
			{
				stringBuilder.AppendFormat("{0} 0 R ", objectID);
				objectID += 2;
			}
			if (ownerPage.ApplyTemplate && ownerPage.Template != null)
			{
				// Template links are numbered from the document's link counter rather than from
				// objectID, and objectID is not advanced for them.
				long num2 = GetOwnerPage().Document.GetLinkObjectCounter();
				for (i = 0; i < ownerPage.Template.Canvas.GetLinks().Count; i++)
				{
					stringBuilder.AppendFormat("{0} 0 R ", num2);
					num2 += 2;
				}
			}
			return stringBuilder;
		}

		/// <summary>
		/// Writes one xref line per kind-0 entry, but only when its object number is above every
		/// number written so far. Entries that reused an earlier object are skipped. For example,
		/// numbers 5, 6, 3 write lines for 5 and 6 only.
		/// </summary>
		internal void WriteContentXRefEntries(Stream stream)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = -1;
			for (int i = 0; i < contents.Count; i++)
			{
				int[] array = (int[])contents[i];
				if (array[2] == 0 && array[0] > num)
				{
					// Standard xref line: a ten-digit byte offset, generation 00000, and "n" for
					// an object in use.
					stringBuilder.AppendFormat("{0:0000000000} 00000 n \n", array[1]);
					num = array[0];
				}
			}
			writeStringToStream(stream, stringBuilder.ToString());
		}

		/// <summary>
		/// Writes xref lines for kind-1 entries with no ordering check; these come from
		/// WriteCloseLayerObject.
		/// </summary>
		internal void WriteCloseLayerXRefEntries(Stream stream)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < contents.Count; i++)
			{
				int[] array = (int[])contents[i];
				if (array[2] == 1)
				{
					stringBuilder.AppendFormat("{0:0000000000} 00000 n \n", array[1]);
				}
			}
			writeStringToStream(stream, stringBuilder.ToString());
		}

		internal void WriteLinkXRefEntries(Stream stream)
		{
			for (int i = 0; i < links.Count; i++)
			{
				PDFLink pDFLink = (PDFLink)links[i];
				pDFLink.WriteXRefEntry(stream);
			}
		}

		/// <summary>
		/// Overprint is switched on around the insert only when the graphic's pen or brush asks for
		/// it. Both set gives SetOverprint(true), pen only gives SetOverprintMode(true, false), and
		/// brush only gives SetOverprintMode(false, true). It is switched off again afterwards so
		/// later graphics are not affected.
		/// </summary>
		internal override void AddGraphic(PDFGraphic graphic)
		{
			bool flag = graphic.Pen != null && graphic.Pen.UseOverprint;
			bool flag2 = graphic.Brush != null && graphic.Brush.UseOverprint;
			if (flag || flag2)
			{
				if (flag && flag2)
				{
					SetOverprint(true);
				}
				else if (flag)
				{
					SetOverprintMode(true, false);
				}
				else
				{
					SetOverprintMode(false, true);
				}
			}
			InsertGraphic(graphics.Count, graphic);
			if (flag || flag2)
			{
				SetOverprint(false);
			}
		}

		/// <summary>
		/// Attaches the graphic to this canvas and caches the resources its exact type needs. Most
		/// checks compare GetType() exactly, so a subclass of PDFImage or PDFText does not get the
		/// image or font caching here, while PDFFormXObject is matched with "is". The index
		/// argument does not decide placement: graphics are appended at the end.
		/// </summary>
		internal void InsertGraphic(int index, PDFGraphic graphic)
		{
			graphic.SetCanvas(this);
			if (!(graphic is PDFLink))
			{
				graphics.Add(graphic);
			}
			else
			{
				links.Add(graphic);
				PDFDocument document = GetOwnerPage().Document;
				// Each link reserves two object numbers in the document's link counter;
				// GetAnnotationReferences counts with the same step.
				document.SetLinkObjectCounter(document.GetLinkObjectCounter() + 2);
			}
			CachePattern(graphic);
			base.CacheGraphicResources(graphic);
			if (graphic.GetType() == typeof(PDFImage))
			{
				CacheImage(graphic as PDFImage);
			}
			if (graphic is PDFFormXObject)
			{
				PDFFormXObject pDFFormXObject = (PDFFormXObject)graphic;
				if (pDFFormXObject.GetFormResource().GetSeparationInfo() != null)
				{
					ownerPage.AddSeparationInfo(pDFFormXObject.GetFormResource().GetSeparationInfo());
				}
				CacheFormXObject(pDFFormXObject);
			}
			// Imported content is remembered in importedContents so that BuildResources can add
			// its resources, and its separation info goes to the page.
			if (graphic.GetType() == typeof(ImportedContentGraphic))
			{
				ImportedContentGraphic importedGraphic = (ImportedContentGraphic)graphic;
				if (importedGraphic.GetImportedContent().SeparationInfo != null)
				{
					ownerPage.AddSeparationInfo(importedGraphic.GetImportedContent().SeparationInfo);
				}
				importedContents.Add(graphic);
			}
			if (graphic.GetType() == typeof(PDFText))
			{
				CacheFont(((PDFText)graphic).Font);
			}
			if (graphic.GetType() == typeof(PDFTextBox))
			{
				CacheFont(((PDFTextBox)graphic).Font);
			}
			if (graphic.GetType() == typeof(PDFHTMLText))
			{
				PDFFont[] array = ((PDFHTMLText)graphic).GetFonts();
				for (int i = 0; i < array.Length; i++)
				{
					CacheFont(array[i]);
				}
			}
			if (graphic.GetType() == typeof(PDFHTMLTextBox))
			{
				PDFFont[] array = ((PDFHTMLTextBox)graphic).GetFonts();
				for (int i = 0; i < array.Length; i++)
				{
					CacheFont(array[i]);
				}
			}
			if (graphic.GetType() == typeof(ShadingGraphic))
			{
				CacheShading((ShadingGraphic)graphic);
			}
			if (graphic.GetType() == typeof(PDFClippingRegion))
			{
				PDFClippingRegion pDFClippingRegion = (PDFClippingRegion)graphic;
				if (pDFClippingRegion.ClipGraphic != null)
				{
					pDFClippingRegion.ClipGraphic.SetCanvas(this);
				}
			}
			// Text links add their link annotation through Add, so the link passes through
			// AddGraphic and InsertGraphic and lands in links.
			if (graphic.GetType() == typeof(PDFTextWebLink))
			{
				Add(((PDFTextWebLink)graphic).GetLink());
			}
			if (graphic.GetType() == typeof(PDFTextDocLink))
			{
				Add(((PDFTextDocLink)graphic).GetLink());
			}
			if (graphic.GetType() == typeof(PDFTextRemoteDocLink))
			{
				Add(((PDFTextRemoteDocLink)graphic).GetLink());
			}
			if (graphic.GetType() == typeof(PDFTextFileLink))
			{
				Add(((PDFTextFileLink)graphic).GetLink());
			}
		}

		/// <summary>
		/// Points the form's fonts at the document's matching font infos, then pulls the form's
		/// images, patterns and graphic states into this canvas. Font replacements are gathered
		/// first and applied in a second loop, because changing a Hashtable while enumerating it
		/// throws.
		/// </summary>
		internal void MergeFormResources(PDFFormXObject form)
		{
			Hashtable hashtable = new Hashtable();
			foreach (DictionaryEntry item in form.Canvas.GetUsedFonts())
			{
				FontResourceInfo fontInfo = item.Value as FontResourceInfo;
				FontResourceInfo documentFontInfo = ownerPage.Document.FindFont(fontInfo);
				if (documentFontInfo != null)
				{
					hashtable[item.Key] = documentFontInfo;
				}
			}
			foreach (DictionaryEntry item2 in hashtable)
			{
				form.Canvas.GetUsedFonts()[item2.Key] = item2.Value;
			}
			// The form canvas gets this page as owner, and each image in it is tied to this
			// document and cached on this canvas.
			for (int i = 0; i < form.Canvas.GetGraphics().Count; i++)
			{
				form.Canvas.SetOwnerPage(ownerPage);
				if (form.Canvas.GetGraphics()[i] is PDFImage)
				{
					((PDFImage)form.Canvas.GetGraphics()[i]).GetImageResource().SetDocument(ownerPage.Document);
					CacheImage((PDFImage)form.Canvas.GetGraphics()[i]);
				}
			}
			// Patterns and graphic states are added only if not already present, so sharing a form
			// between pages does not duplicate them.
			for (int i = 0; i < form.Canvas.GetPatterns().Count; i++)
			{
				if (patterns.IndexOf(form.Canvas.GetPatterns()[i]) == -1)
				{
					patterns.Add(form.Canvas.GetPatterns()[i]);
				}
			}
			for (int i = 0; i < form.Canvas.GetGraphicStates().Count; i++)
			{
				if (graphicStates.IndexOf(form.Canvas.GetGraphicStates()[i]) == -1)
				{
					graphicStates.Add(form.Canvas.GetGraphicStates()[i]);
				}
			}
		}

		/// <summary>
		/// Nested forms are cached first, depth-first, so inner form resources are registered
		/// before the outer one. Each form resource is added at most once to the document and once
		/// to the page, then merged.
		/// </summary>
		internal void CacheFormXObject(PDFFormXObject form)
		{
			for (int i = 0; i < form.Canvas.GetGraphics().Count; i++)
			{
				PDFFormXObject pDFFormXObject = form.Canvas.GetGraphics()[i] as PDFFormXObject;
				if (pDFFormXObject != null)
				{
					CacheFormXObject(pDFFormXObject);
				}
			}
			if (GetOwnerPage().Document.GetFormResources().IndexOf(form.GetFormResource()) == -1)
			{
				form.GetFormResource().SetDocument(GetOwnerPage().Document);
				GetOwnerPage().Document.GetFormResources().Add(form.GetFormResource());
			}
			if (GetOwnerPage().GetFormResources().IndexOf(form.GetFormResource()) == -1)
			{
				GetOwnerPage().GetFormResources().Add(form.GetFormResource());
			}
			MergeFormResources(form);
		}

		/// <summary>
		/// Reuses a document image when FindImage matches it, and otherwise creates an ImageXObject
		/// and adds it to both the document's images and this canvas's images. A mask is resolved
		/// first, so the image's own lookup can compare against it.
		/// </summary>
		private void CacheImage(PDFImage image)
		{
			ImageXObject imageXObject = null;
			string text = "";
			// Only a PDFImageMask gets its own XObject here; it is always created at frame 0 and
			// quality 100 and flagged as a mask.
			if (image.Mask != null && image.Mask is PDFImageMask)
			{
				PDFImageMask pDFImageMask = (PDFImageMask)image.Mask;
				if (pDFImageMask.GetImageResource() != null)
				{
					text = pDFImageMask.GetImageResource().GetId();
				}
				imageXObject = GetOwnerPage().Document.FindImage(text, pDFImageMask.FileName, pDFImageMask.Stream, pDFImageMask.Image, 0);
				if (imageXObject == null)
				{
					imageXObject = new ImageXObject(GetOwnerPage().Document, pDFImageMask.FileName, pDFImageMask.Stream, pDFImageMask.Image, null, null, null, null);
					imageXObject.SetActiveFrame(0);
					imageXObject.SetImageQuality(100L);
					imageXObject.SetIsMask(true);
					GetOwnerPage().Document.GetImages().Add(imageXObject);
					images.Add(imageXObject);
				}
				// The alpha-channel flag is set even on a reused mask object, so the last image to
				// use it decides the flag.
				imageXObject.SetIsAlphaChannel(image.Mask is PDFAlphaChannelMask);
				pDFImageMask.SetImageXObject(imageXObject);
			}
			text = "";
			if (image.GetImageResource() != null)
			{
				text = image.GetImageResource().GetId();
			}
			imageXObject = GetOwnerPage().Document.FindImage(text, image.FileName, image.GetStream(), image.GetBitmap(), image.ActiveFrame);
			// A found image is reused only if it carries the same mask object; a different mask
			// forces a new XObject for the same source.
			if (imageXObject == null || imageXObject.GetMask() != image.Mask)
			{
				imageXObject = new ImageXObject(GetOwnerPage().Document, image.FileName, image.GetStream(), image.GetImage(), image.GetImageData(), image.GetBitmap(), image.GetPixelData(), image.GetPalette());
				imageXObject.SetBitmap(image.GetBitmap());
				imageXObject.SetImageData(image.GetImageData());
				imageXObject.SetDecodeData(image.GetDecodeData());
				imageXObject.SetActiveFrame(image.ActiveFrame);
				imageXObject.SetImageQuality(image.ImageQuality);
				imageXObject.SetInvertedCMYK(image.InvertedCMYK);
				imageXObject.SetMask(image.Mask);
				imageXObject.SetUseEmbeddedAlphaChannel(image.UseEmbeddedAlphaChannel);
				imageXObject.SetInterpolate(image.Interpolate);
				imageXObject.SetColorSpace(image.ColorSpace);
				GetOwnerPage().Document.GetImages().Add(imageXObject);
				images.Add(imageXObject);
			}
			// Compression is applied on every call, so the last image to share an XObject sets its
			// compression.
			imageXObject.SetCompression(image.Compression);
			image.SetImageXObject(imageXObject);
		}

		public void Add(PDFGraphic graphic)
		{
			AddGraphic(graphic);
		}

		public void DrawImportedContent(PDFImportedContent importedContent, float left, float top, float width, float height)
		{
			DrawImportedContent(importedContent, left, top, width, height, 0f);
		}

		public void DrawImportedContent(PDFImportedContent importedContent, float left, float top, float width, float height, float orientation)
		{
			ImportedContentGraphic importedGraphic = new ImportedContentGraphic(importedContent);
			importedGraphic.Left = left;
			importedGraphic.Top = top;
			importedGraphic.Width = width;
			importedGraphic.Height = height;
			importedGraphic.SetOrientation(orientation);
			if (importedContent.SeparationInfo != null)
			{
				GetOwnerPage().AddSeparationInfo(importedContent.SeparationInfo);
			}
			AddGraphic(importedGraphic);
		}

		public void DrawAreaWebLink(string url, float left, float top, float width, float height, PDFPen borderPen)
		{
			PDFAreaWebLink graphic = new PDFAreaWebLink(url, left, top, width, height, borderPen);
			AddGraphic(graphic);
		}

		public void DrawAreaWebLink(string url, RectangleF rect, PDFPen borderPen)
		{
			PDFAreaWebLink graphic = new PDFAreaWebLink(url, rect, borderPen);
			AddGraphic(graphic);
		}

		/// <summary>
		/// Nothing is added when font is null; the same holds for every text link overload below.
		/// </summary>
		public void DrawTextWebLink(string url, string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, TextAlign align, PDFPen borderPen)
		{
			if (font != null)
			{
				PDFTextWebLink graphic = new PDFTextWebLink(url, text, font, pen, brush, x, y, align, borderPen);
				AddGraphic(graphic);
			}
		}

		public void DrawAreaDocLink(PDFPage destinationPage, float topDestination, float left, float top, float width, float height, PDFPen borderPen)
		{
			PDFAreaDocLink graphic = new PDFAreaDocLink(destinationPage, topDestination, left, top, width, height, borderPen);
			AddGraphic(graphic);
		}

		public void DrawAreaDocLink(PDFPage destinationPage, float topDestination, RectangleF rect, PDFPen borderPen)
		{
			PDFAreaDocLink graphic = new PDFAreaDocLink(destinationPage, topDestination, rect, borderPen);
			AddGraphic(graphic);
		}

		public void DrawTextDocLink(PDFPage destinationPage, float topDestination, string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, TextAlign align, PDFPen borderPen)
		{
			if (font != null)
			{
				PDFTextDocLink graphic = new PDFTextDocLink(destinationPage, topDestination, text, font, pen, brush, x, y, align, borderPen);
				AddGraphic(graphic);
			}
		}

		public void DrawAreaRemoteDocLink(string documentPath, float left, float top, float width, float height, PDFPen borderPen)
		{
			PDFAreaRemoteDocLink graphic = new PDFAreaRemoteDocLink(documentPath, left, top, width, height, borderPen);
			AddGraphic(graphic);
		}

		public void DrawAreaRemoteDocLink(string documentPath, float left, float top, float width, float height, PDFPen borderPen, bool openInNewWindow)
		{
			PDFAreaRemoteDocLink pDFAreaRemoteDocLink = new PDFAreaRemoteDocLink(documentPath, left, top, width, height, borderPen);
			pDFAreaRemoteDocLink.OpenInNewWindow = openInNewWindow;
			AddGraphic(pDFAreaRemoteDocLink);
		}

		public void DrawAreaRemoteDocLink(string documentPath, float left, float top, float width, float height, PDFPen borderPen, bool openInNewWindow, int pageNumber)
		{
			PDFAreaRemoteDocLink pDFAreaRemoteDocLink = new PDFAreaRemoteDocLink(documentPath, left, top, width, height, borderPen);
			pDFAreaRemoteDocLink.OpenInNewWindow = openInNewWindow;
			pDFAreaRemoteDocLink.PageNumber = pageNumber;
			AddGraphic(pDFAreaRemoteDocLink);
		}

		public void DrawAreaRemoteDocLink(string documentPath, RectangleF rect, PDFPen borderPen)
		{
			PDFAreaRemoteDocLink graphic = new PDFAreaRemoteDocLink(documentPath, rect, borderPen);
			AddGraphic(graphic);
		}

		public void DrawAreaRemoteDocLink(string documentPath, RectangleF rect, PDFPen borderPen, bool openInNewWindow, int pageNumber)
		{
			PDFAreaRemoteDocLink pDFAreaRemoteDocLink = new PDFAreaRemoteDocLink(documentPath, rect, borderPen);
			pDFAreaRemoteDocLink.OpenInNewWindow = openInNewWindow;
			pDFAreaRemoteDocLink.PageNumber = pageNumber;
			AddGraphic(pDFAreaRemoteDocLink);
		}

		public void DrawTextRemoteDocLink(string documentPath, string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, TextAlign align, PDFPen borderPen)
		{
			if (font != null)
			{
				PDFTextRemoteDocLink graphic = new PDFTextRemoteDocLink(documentPath, text, font, pen, brush, x, y, align, borderPen);
				AddGraphic(graphic);
			}
		}

		public void DrawTextRemoteDocLink(string documentPath, string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, TextAlign align, PDFPen borderPen, bool openInNewWindow, int pageNumber)
		{
			if (font != null)
			{
				PDFTextRemoteDocLink pDFTextRemoteDocLink = new PDFTextRemoteDocLink(documentPath, text, font, pen, brush, x, y, align, borderPen);
				pDFTextRemoteDocLink.OpenInNewWindow = openInNewWindow;
				pDFTextRemoteDocLink.PageNumber = pageNumber;
				AddGraphic(pDFTextRemoteDocLink);
			}
		}

		public void DrawAreaFileLink(string filePath, float left, float top, float width, float height, PDFPen borderPen)
		{
			PDFAreaFileLink graphic = new PDFAreaFileLink(filePath, left, top, width, height, borderPen);
			AddGraphic(graphic);
		}

		public void DrawAreaFileLink(string filePath, RectangleF rect, PDFPen borderPen)
		{
			PDFAreaFileLink graphic = new PDFAreaFileLink(filePath, rect, borderPen);
			AddGraphic(graphic);
		}

		public void DrawTextFileLink(string filePath, string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, TextAlign align, PDFPen borderPen)
		{
			if (font != null)
			{
				PDFTextFileLink graphic = new PDFTextFileLink(filePath, text, font, pen, brush, x, y, align, borderPen);
				AddGraphic(graphic);
			}
		}

		/// <summary>
		/// The source metafile's form resource is created on first use, and every draw wraps the
		/// source in a new PDFMetafile with its own position and render size.
		/// </summary>
		public void DrawMetafile(PDFMetafile metafile, float left, float top, float width, float height)
		{
			if (metafile.GetFormResource() == null)
			{
				metafile.CreateFormResource(ownerPage.Document);
			}
			PDFMetafile pDFMetafile = new PDFMetafile(metafile);
			pDFMetafile.Left = left;
			pDFMetafile.Top = top;
			pDFMetafile.SetRenderWidth(width);
			pDFMetafile.SetRenderHeight(height);
			AddGraphic(pDFMetafile);
		}

		public void DrawMetafile(PDFMetafile metafile, float left, float top, float width, float height, float orientation)
		{
			if (metafile.GetFormResource() == null)
			{
				metafile.CreateFormResource(ownerPage.Document);
			}
			PDFMetafile pDFMetafile = new PDFMetafile(metafile);
			pDFMetafile.Left = left;
			pDFMetafile.Top = top;
			pDFMetafile.SetRenderWidth(width);
			pDFMetafile.SetRenderHeight(height);
			pDFMetafile.Orientation = orientation;
			AddGraphic(pDFMetafile);
		}

		public void DrawMetafile(PDFMetafile metafile, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
		{
			if (metafile.GetFormResource() == null)
			{
				metafile.CreateFormResource(ownerPage.Document);
			}
			// Sizes come from the metafile's width-to-height ratio. For a 200×100 source (ratio 2)
			// and a 300×400 request, KeepWidth gives 300×150 and KeepHeight gives 800×400.
			// KeepBoth gives 300×150 because 150 fits within 400. For a 300×100 request,
			// KeepBoth's height of 150 exceeds 100, so it falls back to 200×100. Any other value
			// leaves the requested size unchanged.
			float num = metafile.Width / metafile.Height;
			float num2 = width;
			float num3 = height;
			if (keepAspectRatio == KeepAspectRatio.KeepWidth)
			{
				num3 = width / num;
			}
			if (keepAspectRatio == KeepAspectRatio.KeepHeight)
			{
				num2 = height * num;
			}
			if (keepAspectRatio == KeepAspectRatio.KeepBoth)
			{
				num3 = width / num;
				if (num3 > height)
				{
					num2 = height * num;
					num3 = height;
				}
			}
			PDFMetafile pDFMetafile = new PDFMetafile(metafile);
			pDFMetafile.Left = left;
			pDFMetafile.Top = top;
			pDFMetafile.SetRenderWidth(num2);
			pDFMetafile.SetRenderHeight(num3);
			pDFMetafile.Orientation = orientation;
			AddGraphic(pDFMetafile);
		}
	}
}
