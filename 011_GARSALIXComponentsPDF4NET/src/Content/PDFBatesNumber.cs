/*
 * Stamps Bates numbers onto pages, reads them back and strips them out again. Writing draws the
 * number from a PDFBatesNumberProvider on the page canvas inside a marked-content section. The
 * section's property dictionary also holds the text. The method then records the provider's saved
 * configuration and a name marker in the page's PieceInfo. Reading parses the page content streams
 * with an ActionCollection parser. Removal rewrites the content streams through the same parser
 * type, then drops PieceInfo entries that carry the marker, descending into qualifying XObject
 * dictionaries.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Content
{

	/// <summary>Helper class for Bates numberring</summary>
	/// <remarks>Bates numberring is a legal/business standard for numbering documents. Bates numbering consists of a string prefix, the document ID or page number, and an (optional) string suffix.	<code lang="cs" source="..\Examples\CS\PDFBatesNumberExample.cs" region="MainExample"></code>	<code lang="vb" source="..\Examples\VisualBasic\PDFBatesNumberExample.vb" region="MainExample"></code>	</remarks>
	public class PDFBatesNumber
	{
		/// <summary>
		/// The constructor is internal and every public member is static, so callers use the class
		/// only through its static methods.
		/// </summary>
		internal PDFBatesNumber()
		{
		}

		/// <summary>Write Bates number document</summary>
		/// <param name="document">Fixed document</param>
		/// <param name="batesNumberProvider">Bates number provider</param>
		/// <param name="batesNumberAppearance">Bates number appearance</param>
		public static void WriteBatesNumber(PDFFixedDocument document, 
			PDFBatesNumberProvider batesNumberProvider, 
			PDFBatesNumberAppearance batesNumberAppearance)
		{
			// Only the document is checked here. Provider and appearance are checked per page, so
			// a document with no pages accepts null for both without throwing.
			if (document == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(409345));
			}

			// Pages are stamped in index order, and each call works out its own page index through
			// page.Document.
			for (int index = 0; index < document.Pages.Count; index++)
			{
				PDFBatesNumber.WriteBatesNumber(document.Pages[index], 
					batesNumberProvider, 
					batesNumberAppearance);
			}
		}

		/// <summary>Write Bates number page</summary>
		/// <param name="page">Fixed page</param>
		/// <param name="batesNumberProvider">Bates number provider</param>
		/// <param name="batesNumberAppearance">Bates number appearance</param>
		public static void WriteBatesNumber(PDFPage page, 
			PDFBatesNumberProvider batesNumberProvider,	PDFBatesNumberAppearance batesNumberAppearance)
		{
			if (page == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(409345));
			}

			if (batesNumberProvider == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(566114));
			}

			if (batesNumberAppearance == null)
			{
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(566153));
			}

			// This dictionary becomes the property list of the marked-content section, tagging the
			// drawn text as pagination content of subtype BatesN.
			PDFCosDictionary dictionary = new PDFCosDictionary();
			dictionary[PDFNames.Type] = 
				(PDFCosObject)PDFNames.Pagination;
			dictionary[PDFNames.Subtype] = 
				(PDFCosObject)PDFNames.BatesN;
			
			//BBates configuration
			string configuration = batesNumberProvider.SaveConfig();

			// The index stays -1 when the page is not attached to a document, and the provider
			// receives that -1 unchanged.
			int pageIndex = -1;

			if (page.Document != null)
			{
				pageIndex = page.Document.Pages.IndexOf(page);
			}

			string batesNumber = batesNumberProvider.GetBatesNumber(pageIndex);

			// Only the appearance's font and brush are used here; the middle argument is passed as
			// null.
			PDFStringAppearanceOptions batesNumberAppearanceOptions = 
				new PDFStringAppearanceOptions(
				batesNumberAppearance.Font, 
				null, 
				batesNumberAppearance.Brush);

			// The appearance's point and both alignments are copied as they are; DrawString
			// decides how the alignment relates the text to that point.
			PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
			layoutOptions.X = batesNumberAppearance.Location.X;
			layoutOptions.Y = batesNumberAppearance.Location.Y;
			layoutOptions.HorizontalAlign = batesNumberAppearance.HorizontalAlign;
			layoutOptions.VerticalAlign = batesNumberAppearance.VerticalAlign;

			// The Contents entry repeats the drawn text, and it is filled before
			// BeginMarkedContent so the dictionary is complete when handed over.
			dictionary[PDFNames.Contents] = new PDFCosString(batesNumber);
			// DrawString sits between BeginMarkedContent and EndMarkedContent so the number lies
			// inside the tagged section; each call draws one more number on the canvas.
			page.Canvas.BeginMarkedContent(TreeNodeStack.SortEmulator(73698), dictionary);
			page.Canvas.DrawString(batesNumber, batesNumberAppearanceOptions, layoutOptions);
			page.Canvas.EndMarkedContent();

			//Set Pieceinfo for reading Bates number out
			PDFCosDictionary pieceInfo = page.CosDictionary[PDFNames.PieceInfo] as PDFCosDictionary;
			// An existing PieceInfo dictionary is reused so its other entries survive; a new one
			// is created and attached when the entry is missing or not a dictionary.
			if (pieceInfo == null)
			{
				pieceInfo = new PDFCosDictionary();
				page.CosDictionary[PDFNames.PieceInfo] = pieceInfo;
			}

			PDFCosDictionary batesNData = new PDFCosDictionary();

			// Assigning a fresh dictionary replaces any earlier entry under this key, so only the
			// latest write's data stays in PieceInfo.
			pieceInfo[TreeNodeStack.SortEmulator(566196)] = batesNData;

            batesNData[TreeNodeStack.SortEmulator(566237)] = 
				new PDFCosString(StubOptions.AddBuilder(DateTime.Now));
            // RemoveInnerBates compares this same key and name to decide which PieceInfo entries
            // to clear.
            batesNData[TreeNodeStack.SortEmulator(415704)] = 
            		new PDFCosName(TreeNodeStack.SortEmulator(410665));

            batesNData[TreeNodeStack.SortEmulator(566264)] = 
				new PDFCosString(configuration);
		}

		/// <summary>Read Bates number from page</summary>
		/// <param name="page">Page</param>
		/// <returns>Bates number, empty string if no Bates number found</returns>
		public static string ReadBatesNumber(PDFPage page)
		{
			// Returns an empty string when Contents is not an array, for example a single stream,
			// or when parsing registers nothing.
			string result = "";
			
			// retrieve via simple read approach
			PDFCosArray arrContents = page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arrContents != null)
			{
				ActionCollection parser = new ActionCollection(page, null);
				parser.Context = page.ContentStreamContainer;
				for (int i = 0; i < arrContents.Length; i++)
				{
					PDFCosStream stream = arrContents[i] as PDFCosStream;
					if (stream != null)
					{
						// All streams go through one parser instance, so its state carries over
						// from one stream to the next.
						parser.ParseContent(stream.DecodedStream, false, false);
					}
				}

				// HandleEndParsing runs once after the last stream and before InsertRegistry is
				// read; the last registered entry wins.
				parser.HandleEndParsing();
				if (parser.InsertRegistry.Count > 0)
				{
					result = parser.InsertRegistry[parser.InsertRegistry.Count - 1];
				}
			}
			return result;
		}

		/// <summary>Remove Bates number from page</summary>
		/// <param name="page">Page</param>
		public static void RemoveBatesNumber(PDFPage page)
		{
			// The content streams are rewritten first, then the PieceInfo and XObject entries are
			// cleaned.
			RemoveBatesNumbering(page);
			RemoveInnerBates(page.CosDictionary);
		}

		/// <summary>Remove Bates number from page</summary>
		/// <param name="page">Page</param>
		private static void RemoveBatesNumbering(PDFPage page)
		{
			PDFCosArray arrContents = page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			if (arrContents != null)
			{
				ActionCollection processor = new ActionCollection(page, null);
				processor.Context = page.ContentStreamContainer;
				processor.PublishPage = true;

				PDFStream stream = new PDFBlockStream();

				// StreamStart and StreamsMerge track a run of unflagged streams: the array index
				// of its first entry and how many streams it holds.
				int StreamStart = -1;
				int StreamsMerge = 0;

				for (int i = 0; i < arrContents.Length; i++)
				{
					PDFCosStream c_stream = arrContents[i] as PDFCosStream;
					if (c_stream != null)
					{
						// Streams whose UncheckProcess is false are decoded and appended to one
						// buffer. A flagged stream ends the run, and flagged streams are always
						// parsed alone.
						if (c_stream.UncheckProcess == false)
						{
							if (StreamStart == -1)
							{
								StreamStart = i;
							}
							c_stream.DecodedStream.WriteTo(stream);
							StreamsMerge++;
						}
						else
						{
							if (stream.Position > 0)
							{
								stream.Position = 0;
								processor.DisposePath = new PDFBlockStream();
								// The same processor is reused for every parse; each parse gets a
								// fresh DisposePath, and that output becomes the new stream body.
								processor.ParseContent(stream, true, true);
								processor.DisposePath.Position = 0;

								//Generate new Stream and filter, and flateencoding it.
								c_stream = new PDFCosStream();
								c_stream[PDFNames.Filter] = 
									(PDFCosObject)PDFNames.FlateDecode;

								c_stream.InternalStream = 
									Core.Filters.Filter.UncheckAspect(processor.DisposePath);
								// StreamsMerge removals at StreamStart shift later entries down,
								// so the whole run is replaced by the single merged stream.
								for (; StreamsMerge > 0; StreamsMerge--)
								{
									arrContents.RemoveAt(StreamStart);
								}
								arrContents.Insert(StreamStart, c_stream);
								// The loop's increment then lands right after the merged stream.
								// Example: [A, B, C] with only C flagged merges A and B into M,
								// giving [M, C]; i becomes 0, then 1, which is C.
								i = StreamStart;
								StreamStart = -1;
								// The buffer is emptied so the next run starts clean. The flagged
								// stream that ended this run is processed on the next pass.
								stream.SetLength(0);
							}
							else
							{
								processor.DisposePath = new PDFBlockStream();
								processor.ParseContent(c_stream.DecodedStream, true, true);
								processor.DisposePath.Position = 0;

								// A filtered stream is re-encoded with FlateDecode, and
								// DecodeParms is cleared since it described the old filter; an
								// unfiltered stream takes the raw output.
								if (c_stream[PDFNames.Filter] != null)
								{
									c_stream[PDFNames.Filter] = 
										(PDFCosObject)PDFNames.FlateDecode;
									c_stream[PDFNames.DecodeParms] = null;
									c_stream.InternalStream = 
										Core.Filters.Filter.UncheckAspect(processor.DisposePath);
								}
								else
								{
									c_stream.InternalStream = processor.DisposePath;
								}
							}
						}
					}
				}

				// A run still open after the last entry, including when no stream was flagged, is
				// merged here the same way.
				if (stream.Position > 0)
				{
					stream.Position = 0;
					processor.DisposePath = new PDFBlockStream();
					processor.ParseContent(stream, true, true);
					processor.DisposePath.Position = 0;

					PDFCosStream merged = new PDFCosStream();
					merged[PDFNames.Filter] = 
						(PDFCosObject)PDFNames.FlateDecode;
					merged.InternalStream = 
						Core.Filters.Filter.UncheckAspect(processor.DisposePath);
					for (; StreamsMerge > 0; StreamsMerge--)
					{
						arrContents.RemoveAt(StreamStart);
					}
					arrContents.Insert(StreamStart, merged);
				}
			}
		}
		
		/// <summary>Remove Bates number from XObject or Pieceinfo</summary>
		/// <param name="dic">CosDictionary</param>
        private static void RemoveInnerBates(PDFCosDictionary dic)
		{
			// check Pieceinfo
			PDFCosDictionary pieceInfo = dic[PDFNames.PieceInfo] as PDFCosDictionary;
			if (pieceInfo != null)
			{
				foreach (string key in pieceInfo.Keys)
				{
					PDFCosDictionary cD = pieceInfo[key] as PDFCosDictionary;
					if (cD != null)
					{
						// Entries whose value under this key matches the marker WriteBatesNumber
						// stores are set to null; the others are kept.
						if (cD.UpdateDevice(TreeNodeStack.SortEmulator(415704), "") ==
                            TreeNodeStack.SortEmulator(410665))
						{
							pieceInfo[key] = null;
						}
					}
				}
			}

			PDFCosDictionary resources = dic[PDFNames.Resources] as PDFCosDictionary;

			if (resources != null)
			{
				PDFCosDictionary xObject = resources[PDFNames.XObject] as PDFCosDictionary;
				if (xObject != null)
				{
					foreach (string key in xObject.Keys)
					{
						PDFCosDictionary c_dic = xObject[key] as PDFCosDictionary;
						if (c_dic != null)
						{
                            // Only XObject dictionaries that pass this check are searched,
                            // recursively, for their own PieceInfo and resources.
                            if (c_dic.UpdateDevice(TreeNodeStack.SortEmulator(484), "") == TreeNodeStack.SortEmulator(13969))
							{
								RemoveInnerBates(c_dic);
							}
						}
					}
				}
			}
		}
	}
}
