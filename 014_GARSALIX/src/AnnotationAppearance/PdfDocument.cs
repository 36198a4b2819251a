/*
 * Wraps a parsed PdfCore.PdfDocument to open files with a password callback, build per-page
 * PdfPage objects on demand, extract and search page text, reorder cached pages, render pages to
 * metafiles, bitmaps or a caller's Graphics, and print through System.Drawing.Printing. Cached
 * pages live in the pages array, indexed by zero-based page number, and share objectCache with the
 * renderers and text extraction. Text extraction and search both walk a page's text runs in order
 * and decide line breaks and gaps from distances scaled by font size. Print wires OnBeginPrint,
 * which builds the page list, to OnQueryPageSettings and OnPrintPage, which lays pages into cells
 * and keeps its position in printIndex between calls. While licensed is false, most render paths
 * draw an evaluation notice over the page.
 */
using System;
using Compression.Modes;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using PdfCore;
using PdfTextExtraction;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Printing;

namespace AnnotationAppearance
{
	using Version = System.Version; // the renderer declares a global Version
	internal class PdfDocument : IDisposable
	{
		/// <summary>
		/// Set by HandlePasswordRequired when a subscriber was asked for a password; Open clears it
		/// after a failed parse.
		/// </summary>
		private bool passwordRequested;

		/// <summary>
		/// Backing delegate for PasswordRequired; while it is null, every password request raised
		/// during Open is cancelled.
		/// </summary>
		private EventHandler<PasswordRequestEventArgs> passwordRequiredHandler;

		/// <summary>
		/// Closed by Dispose only when fileName is non-empty; otherwise the stream stays open.
		/// </summary>
		private Stream documentStream;

		/// <summary>
		/// When true, DrawPageWithOptions reads pages with GetPage instead of ExtractPage.
		/// </summary>
		private bool alternatePages;

		private string fileName;

		/// <summary>
		/// This flag and the two below are read by Open from the instance it is called on and
		/// passed to PrepareCatalog; the instance Open returns starts with all three false.
		/// </summary>
		private bool repairOnOpen;

		private bool strictParsing;

		private bool ignoreErrors;

		/// <summary>
		/// False until SerialNumber is assigned; while false the evaluation notice is drawn.
		/// </summary>
		private bool licensed;

		private PdfCore.PdfDocument pdfFile;

		/// <summary>
		/// Shared by text extraction, annotation appearances and the page renderers; cleared in
		/// Dispose.
		/// </summary>
		private Hashtable objectCache;

		/// <summary>
		/// Set before each render so OnPageRenderingError can report which page failed.
		/// </summary>
		private int currentPage;

		/// <summary>
		/// One slot per page, null until the page is first needed; InsertPage, RemovePage and
		/// MovePage change it without touching pdfFile.
		/// </summary>
		private PdfPage[] pages;

		/// <summary>
		/// Position in printPages of the next page to print; reset by OnBeginPrint and advanced
		/// once per printed cell.
		/// </summary>
		private int printIndex;

		/// <summary>
		/// Zero-based page indices to print, in order, repeated once per copy when copies are
		/// expanded.
		/// </summary>
		private int[] printPages;

		private GARSALIX.Components.EvmeLix.Printing.PDFPrintSettings printSettings;

		private GARSALIX.Components.EvmeLix.Printing.PDFPrintContent printContent;

		private EventHandler<GARSALIX.Components.EvmeLix.Printing.PrintProgressEventArgs> printProgressHandler;

		private EventHandler<PrintPageEventArgs> beforePrintPageHandler;

		private EventHandler<PrintPageEventArgs> afterPrintPageHandler;

		private EventHandler<QueryPageSettingsEventArgs> queryPageSettingsHandler;

		private EventHandler<PageEventArgs> pageRenderingErrorHandler;

		/// <summary>
		/// Passed to each PageRenderer created in DrawPageWithOptions.
		/// </summary>
		private Dictionary<string, string> substituteFonts;

		private Dictionary<int, int> pageIndexMap = new Dictionary<int, int>();

		/// <summary>
		/// Instances made this way have no pdfFile or pages; they hold the option flags and
		/// password handler that Open uses.
		/// </summary>
		internal PdfDocument()
		{
			passwordRequested = false;
		}

		internal PdfDocument(PdfCore.PdfDocument file, string name, Stream stream)
		{
			passwordRequested = false;
			pdfFile = file;
			// Sized from the parsed page count; every slot starts null and is filled on demand.
			pages = new PdfPage[file.PageCount()];
			objectCache = new Hashtable();
			fileName = name;
			documentStream = stream;
			licensed = false;
		}

		/// <summary>
		/// Parses the stream and, on success, returns a new wrapper; HandlePasswordRequired is
		/// attached only for the Parse call so password prompts reach this instance's subscribers.
		/// A failed parse returns null whether or not a password was asked for, after clearing
		/// passwordRequested.
		/// </summary>
		internal PdfDocument Open(string name, Stream stream, byte[] password)
		{
			PdfCore.PdfDocument file = new PdfCore.PdfDocument();
			file.PasswordRequired += HandlePasswordRequired;
			bool parsed = file.Parse(stream, password);
			file.PasswordRequired -= HandlePasswordRequired;
			if (parsed)
			{
				// The catalog is prepared before the wrapper is built, since the wrapper's
				// constructor reads PageCount to size the page cache.
				file.PrepareCatalog(false, repairOnOpen, ignoreErrors, strictParsing);
				return new PdfDocument(file, name, stream);
			}
			if (passwordRequested)
			{
				passwordRequested = false;
				return null;
			}
			return null;
		}

		/// <summary>
		/// Forwards the request with this wrapper as sender and records that it did; with no
		/// subscriber the request is marked cancelled instead.
		/// </summary>
		internal void HandlePasswordRequired(object sender, PasswordRequestEventArgs e)
		{
			if (passwordRequiredHandler != null)
			{
				passwordRequested = true;
				passwordRequiredHandler(this, e);
				return;
			}
			passwordRequested = false;
			e.Cancel = true;
		}

		/// <summary>
		/// The synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
		/// calls do not lose handlers.
		/// </summary>
		internal event EventHandler<PasswordRequestEventArgs> PasswordRequired
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				passwordRequiredHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				passwordRequiredHandler -= value;
			}
		}

		internal void SetAlternatePages(bool value)
		{
			alternatePages = value;
		}

		internal string FileName
		{
			set
			{
				fileName = value;
			}
		}

		internal void SetRepairOnOpen(bool value)
		{
			repairOnOpen = value;
		}

		internal void SetStrictParsing(bool value)
		{
			strictParsing = value;
		}

		internal void SetIgnoreErrors(bool value)
		{
			ignoreErrors = value;
		}

		internal bool IsLicensed()
		{
			return licensed;
		}

		internal PdfCore.PdfDocument GetPdfFile()
		{
			return pdfFile;
		}

		internal Hashtable GetObjectCache()
		{
			return objectCache;
		}

		/// <summary>
		/// Builds the page on first use from pdfFile.GetPage, then lets it extract runs with the
		/// shared object cache; pageNumber is zero-based and must fall inside the pages array.
		/// </summary>
		internal List<TextRun> ExtractTextRuns(int pageNumber)
		{
			if (pages[pageNumber] == null)
			{
				PDFCosObject pageObject = pdfFile.GetPage(pageNumber);
				pages[pageNumber] = new PdfPage(pageObject.Dictionary);
			}
			return pages[pageNumber].ExtractTextRuns(objectCache);
		}

		/// <summary>
		/// Joins the page's runs into one string, inserting a newline or a space between runs that
		/// are far enough apart. Positions are compared after multiplying each run's text matrix
		/// into a matrix that carries the page rotation, so rotated pages measure gaps along their
		/// reading direction.
		/// </summary>
		internal string ExtractText(int pageNumber)
		{
			StringBuilder stringBuilder = new StringBuilder();
			PDFMatrix previousMatrix = null;
			double previousWidth = 0.0;
			List<TextRun> runs = ExtractTextRuns(pageNumber);
			PDFMatrix rotationMatrix = new PDFMatrix();
			double[] mediaBox = pages[pageNumber].GetMediaBox();
			PageGeometry.ApplyRotationToMatrix(mediaBox[0], mediaBox[1], mediaBox[2], mediaBox[3], pages[pageNumber].GetRotation(), rotationMatrix);
			PDFMatrix pageMatrix = new PDFMatrix(rotationMatrix);
			for (int i = 0; i < runs.Count; i++)
			{
				if (previousMatrix != null)
				{
					PDFMatrix previousPosition = new PDFMatrix(pageMatrix);
					previousPosition.Multiply(previousMatrix);
					PDFMatrix currentPosition = new PDFMatrix(pageMatrix);
					currentPosition.Multiply(runs[i].TextMatrix);
					// A vertical shift of more than about 0.9 × font size starts a new line;
					// otherwise a horizontal gap of more than a quarter of the scaled font size
					// adds a space. Example: previous TX 100 with width 40, current TX 143 and
					// scaled size 10 gives a gap of 3 > 2.5, so a space is added.
					if (Math.Abs(previousPosition.TY - currentPosition.TY) > Math.Abs(0.8999999761581421 * runs[i].FontSize))
					{
						stringBuilder.Append(Environment.NewLine);
					}
					else if (Math.Abs(currentPosition.TX - (previousPosition.TX + previousWidth)) > 0.25 * runs[i].ScaledFontSize)
					{
						stringBuilder.Append(" ");
					}
				}
				stringBuilder.Append(runs[i].Text);
				// The previous run's matrix and width are what the next run's gap is measured
				// from.
				previousMatrix = runs[i].TextMatrix;
				previousWidth = runs[i].Bounds.Width;
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Convenience overload that extracts the page's runs first.
		/// </summary>
		internal List<SearchHitData> SearchText(int pageNumber, string searchText)
		{
			List<TextRun> runs = ExtractTextRuns(pageNumber);
			return SearchText(runs, pageNumber, searchText);
		}

		/// <summary>
		/// Lowercases the query, finds match start positions with FindMatches, then fills each
		/// hit's TextRuns with CollectHitRuns.
		/// </summary>
		internal List<SearchHitData> SearchText(List<TextRun> runs, int pageNumber, string searchText)
		{
			searchText = searchText.ToLower();
			List<SearchHitData> hits = FindMatches(searchText, pageNumber, runs);
			CollectHitRuns(hits, runs, searchText);
			return hits;
		}

		/// <summary>
		/// Scans the runs as one stream while keeping two pieces of state: matched, the count of
		/// query characters matched so far, and hit, the run index and offset where the current
		/// match began. A match may span runs; it is reported when the last query character is
		/// matched. An empty or null query returns an empty list.
		/// </summary>
		private List<SearchHitData> FindMatches(string searchText, int pageNumber, List<TextRun> runs)
		{
			if (!string.IsNullOrEmpty(searchText))
			{
				// Only the query is changed here: these two dash characters become '-', while run
				// text is compared unchanged.
				searchText = searchText.Replace('\u0096', '-');
				searchText = searchText.Replace('–', '-');
				PDFMatrix previousMatrix = null;
				double previousWidth = 0.0;
				PDFMatrix rotationMatrix = new PDFMatrix();
				double[] mediaBox = pages[pageNumber].GetMediaBox();
				PageGeometry.ApplyRotationToMatrix(mediaBox[0], mediaBox[1], mediaBox[2], mediaBox[3], pages[pageNumber].GetRotation(), rotationMatrix);
				PDFMatrix pageMatrix = new PDFMatrix(rotationMatrix);
				int matched = 0;
				SearchHitData hit = null;
				List<SearchHitData> hits = new List<SearchHitData>();
				for (int i = 0; i < runs.Count; i++)
				{
					// Runs count as separated by the same vertical and horizontal thresholds
					// ExtractText uses to insert a newline or space.
					bool separated = false;
					if (previousMatrix != null)
					{
						PDFMatrix previousPosition = new PDFMatrix(pageMatrix);
						previousPosition.Multiply(previousMatrix);
						PDFMatrix currentPosition = new PDFMatrix(pageMatrix);
						currentPosition.Multiply(runs[i].TextMatrix);
						if (Math.Abs(previousPosition.TY - currentPosition.TY) > Math.Abs(0.8999999761581421 * runs[i].FontSize))
						{
							separated = true;
						}
						else if (Math.Abs(currentPosition.TX - (previousPosition.TX + previousWidth)) > Math.Abs(0.25 * runs[i].ScaledFontSize))
						{
							separated = true;
						}
					}
					// At a separation, whitespace in the query at the current position is consumed
					// to bridge it; if there is none, any partial match is dropped. Example: query
					// "ab cd" with runs "ab" and "cd" on different lines: after "ab" matched is 2,
					// the space moves it to 3, and "cd" completes the hit.
					if (separated)
					{
						bool skippedWhitespace = false;
						while (matched < searchText.Length && (searchText[matched] == ' ' || searchText[matched] == '\r' || searchText[matched] == '\n' || searchText[matched] == '\t'))
						{
							matched++;
							skippedWhitespace = true;
						}
						if (!skippedWhitespace)
						{
							hit = null;
							matched = 0;
						}
					}
					// Skips scanning when bridging whitespace has already consumed the rest of the
					// query.
					if (matched < searchText.Length)
					{
						string text = runs[i].GetText().ToLower();
						for (int j = 0; j < text.Length; j++)
						{
							// On a character that matches the next query character, as many
							// characters as fit in the rest of this run are compared. If they all
							// match but the run ends first, matched advances and the next run
							// continues the match.
							if (text[j] == searchText[matched])
							{
								if (hit == null)
								{
									hit = new SearchHitData();
									hit.SetRunIndex(i);
									hit.SetOffset(j);
								}
								bool isMatch = true;
								// Example: run "hello" at j = 3 with query "lowo" and matched 0
								// gives min(2, 4) = 2; "lo" matches, matched becomes 2 and the
								// match must continue in the next run.
								int length = Math.Min(text.Length - j, searchText.Length - matched);
								int k = 0;
								while (k < length)
								{
									// A mismatch inside the compared span abandons the match;
									// scanning resumes at the next character of the run.
									if (text[j + k] != searchText[matched + k])
									{
										isMatch = false;
										hit = null;
										matched = 0;
										break;
									}
									k++;
								}
								if (isMatch)
								{
									// Moves j onto the last compared character so the loop's
									// increment continues just after it.
									j += length - 1;
									// The whole remaining query fit in this run, so the hit is
									// complete and the state resets for the next match.
									if (length == searchText.Length - matched)
									{
										hits.Add(hit);
										hit = null;
										matched = 0;
									}
									else
									{
										matched += length;
									}
								}
								// After a match, j has already been moved to the last matched
								// character, so the loop resumes scanning after them.
								continue;
							}
							// A match carried over from an earlier run failed here, so j is
							// stepped back to test the same character again as a possible new
							// start with matched reset to 0.
							if (hit != null)
							{
								j--;
							}
							matched = 0;
							hit = null;
						}
					}
					// Recorded even when the run was not scanned, so separation is always measured
					// from the immediately preceding run.
					previousMatrix = runs[i].TextMatrix;
					previousWidth = runs[i].Bounds.Width;
				}
				return hits;
			}
			return new List<SearchHitData>();
		}

		/// <summary>
		/// For each hit, walks runs from the hit's start run and asks each for the slice belonging
		/// to the match with GetPart(offset, remaining), then removes that slice from the pending
		/// query. When a slice's text is not found in pending, it is shortened one character at a
		/// time until a prefix is found, and the slice is requested again at that length.
		/// </summary>
		private void CollectHitRuns(List<SearchHitData> hits, List<TextRun> runs, string searchText)
		{
			for (int i = 0; i < hits.Count; i++)
			{
				int remaining = searchText.Length;
				string pending = searchText.ToLower();
				int offset = hits[i].GetOffset();
				for (int j = hits[i].GetRunIndex(); j < runs.Count; j++)
				{
					TextRun part = runs[j].GetPart(offset, remaining);
					if (part != null)
					{
						int index = pending.IndexOf(part.Text.ToLower());
						if (index == -1)
						{
							string prefix = part.Text.ToLower();
							while (index == -1 && prefix.Length > 0)
							{
								prefix = prefix.Substring(0, prefix.Length - 1);
								index = pending.IndexOf(prefix);
							}
							if (prefix.Length > 0)
							{
								remaining = prefix.Length;
								part = runs[j].GetPart(offset, remaining);
							}
						}
						pending = pending.Substring(index + part.Text.Length);
						part.SetRunIndex(j);
						hits[i].TextRuns.Add(part);
					}
					// Subtracts the characters of this run past the offset; later runs start at
					// offset 0. Example: query length 11 and an 8-character run entered at offset
					// 3 leave remaining = 6 for the next run.
					remaining -= runs[j].Text.Length - offset;
					offset = 0;
					// Stops when the query length is used up or every query character has been
					// placed in a slice.
					if (remaining <= 0 || pending.Length == 0)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Converts the page size from points (72 per inch) to pixels at the given resolution,
		/// rounded to nearest. Example: 612 × 792 points at 150 dpi gives 1275 × 1650.
		/// </summary>
		internal PDFSize GetScaledPageSize(int pageNumber, double resolution)
		{
			PDFSize pageSize = GetPageSize(pageNumber);
			return new PDFSize((int)(pageSize.Width * resolution / 72.0 + 0.5), (int)(pageSize.Height * resolution / 72.0 + 0.5));
		}

		/// <summary>
		/// Returns the cached page, creating it from pdfFile.GetPage on first use.
		/// </summary>
		internal PdfPage GetPageContents(int pageNumber)
		{
			if (pages[pageNumber] == null)
			{
				PDFCosObject pageObject = pdfFile.GetPage(pageNumber);
				pages[pageNumber] = new PdfPage(pageObject.Dictionary);
			}
			return pages[pageNumber];
		}

		/// <summary>
		/// Grows the cache by one: entries at and after pageNumber move up one slot and the new
		/// page takes pageNumber. If pageNumber equals the old length, shift is never set and the
		/// page is appended. PageCount still reads pdfFile, so this changes only the cache.
		/// </summary>
		internal void InsertPage(int pageNumber, PDFCosObject pageObject)
		{
			int shift = 0;
			PdfPage[] newPages = new PdfPage[pages.Length + 1];
			for (int i = 0; i < pages.Length; i++)
			{
				if (i == pageNumber)
				{
					shift = 1;
				}
				newPages[i + shift] = pages[i];
			}
			newPages[pageNumber] = new PdfPage(pageObject.Dictionary);
			pages = newPages;
		}

		/// <summary>
		/// Shrinks the cache by one, closing the gap left at pageNumber; entries after it move down
		/// one slot.
		/// </summary>
		internal void RemovePage(int pageNumber)
		{
			int shift = 0;
			PdfPage[] newPages = new PdfPage[pages.Length - 1];
			for (int i = 0; i < pages.Length; i++)
			{
				if (i != pageNumber)
				{
					newPages[i - shift] = pages[i];
				}
				else
				{
					shift = 1;
				}
			}
			pages = newPages;
		}

		/// <summary>
		/// Moves one cached page by offset, shifting the pages in between one slot toward the
		/// start. Example: [A,B,C,D] with MovePage(0, 2) gives [B,C,A,D], and MovePage(3, -2) gives
		/// [A,D,B,C]. A zero offset or a target outside the array does nothing.
		/// </summary>
		internal void MovePage(int pageNumber, int offset)
		{
			if (pageNumber + offset < pages.Length && pageNumber + offset >= 0 && offset != 0)
			{
				if (offset > 0)
				{
					PdfPage movedPage = pages[pageNumber];
					int i = pageNumber;
					while (i < pageNumber + offset)
					{
						pages[i] = pages[i + 1];
						i++;
					}
					pages[pageNumber + offset] = movedPage;
				}
				else
				{
					PdfPage movedPage2 = pages[pageNumber];
					for (int j = pageNumber; j > pageNumber + offset; j--)
					{
						pages[j] = pages[j - 1];
					}
					pages[pageNumber + offset] = movedPage2;
				}
			}
		}

		/// <summary>
		/// Overwrites the event's page number with the page being rendered before passing it on.
		/// </summary>
		private void OnPageRenderingError(object sender, PageEventArgs e)
		{
			if (pageRenderingErrorHandler != null)
			{
				e.PageNumber = currentPage;
				pageRenderingErrorHandler(this, e);
			}
		}

		/// <summary>
		/// Records the page into an EMF+ dual metafile sized from the page size at the reference
		/// graphics' dpi, then stores it on the cached page after disposing any earlier one. The
		/// device context taken from graphics is held until ReleaseHdc at the end, and GDI+ does
		/// not allow drawing with that Graphics while it is held.
		/// </summary>
		internal void RenderPageToMetafile(int pageNumber, Graphics graphics)
		{
			currentPage = pageNumber;
			GetPageContents(pageNumber);
			PageRenderer renderer = new PageRenderer(pages[pageNumber], pdfFile, null, objectCache);
			double dpiX = graphics.DpiX;
			double dpiY = graphics.DpiY;
			IntPtr hdc = graphics.GetHdc();
			if (pages[pageNumber].GetMetafile() != null)
			{
				pages[pageNumber].GetMetafile().Dispose();
				pages[pageNumber].SetMetafile(null);
			}
			PDFSize pageSize = GetPageSize(pageNumber);
			// Points to pixels at the reference dpi. Example: 612 points at 96 dpi gives 816
			// pixels.
			RectangleF rect = new RectangleF(0f, 0f, (float)((double)pageSize.Width * dpiX / 72.0), (float)((double)pageSize.Height * dpiY / 72.0));
			Metafile metafile = new Metafile(hdc, rect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
			Graphics metafileGraphics = Graphics.FromImage(metafile);
			metafileGraphics.PageUnit = GraphicsUnit.Point;
			metafileGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			metafileGraphics.PixelOffsetMode = PixelOffsetMode.Half;
			metafileGraphics.Clear(Color.White);
			GraphicsState gstate = null;
			// The state is saved before drawing so that, when unlicensed, the notice is drawn
			// after the page in the untransformed coordinate space.
			if (!licensed)
			{
				gstate = metafileGraphics.Save();
			}
			renderer.DrawPage(metafileGraphics, PDFPrintContent.Page, false, 0.0);
			// Annotations are printed through the reference device context, not the metafile's
			// Graphics.
			RenderContents(renderer, hdc, dpiX, pageNumber, null);
			if (!licensed)
			{
				metafileGraphics.Restore(gstate);
				DrawEvaluationNotice(metafileGraphics, 10.0, 10.0);
			}
			metafileGraphics.Dispose();
			pages[pageNumber].SetMetafile(metafile);
			graphics.ReleaseHdc();
		}

		/// <summary>
		/// With no annotation list, every annotation appearance is added to the page and all of
		/// them are printed, creating a renderer when none is given. With a list, each listed
		/// annotation gets an appearance and is printed; that branch needs a non-null renderer.
		/// </summary>
		internal void RenderContents(PageRenderer renderer, IntPtr hdc, double resolution, int pageNumber, List<PDFDictionary> annotations)
		{
			if (annotations == null)
			{
				pages[pageNumber].AddAnnotationAppearances(objectCache);
				if (renderer == null)
				{
					renderer = new PageRenderer(pages[pageNumber], pdfFile, null, objectCache);
				}
				renderer.PrintAnnotations(hdc, resolution);
				return;
			}
			for (int i = 0; i < annotations.Count; i++)
			{
				pages[pageNumber].EnsureAppearance(annotations[i], objectCache);
				renderer.PrintAnnotation(hdc, resolution, annotations[i]);
			}
		}

		/// <summary>
		/// Draws with no fit to margins, no image downscaling and no pen adjustment.
		/// </summary>
		internal void DrawPageContents(int pageNumber, Graphics graphics, double x, double y, bool fromViewer, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content)
		{
			DrawPageWithOptions(pageNumber, graphics, x, y, fromViewer, content, false, false, 0.0);
		}

		/// <summary>
		/// Builds a fresh PdfPage for each call rather than using the cache, draws it in points at
		/// (x, y), and restores the caller's page unit and graphics state afterwards. x and y
		/// arrive in device pixels and are converted to points; for example x = 96 at 96 dpi
		/// becomes 72.
		/// </summary>
		internal void DrawPageWithOptions(int pageNumber, Graphics graphics, double x, double y, bool fromViewer, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content, bool fitToPrinterMargins, bool downscaleLargeImages, double penAdjust)
		{
			currentPage = pageNumber;
			PDFCosObject pageObject = null;
			pageObject = ((!alternatePages) ? pdfFile.ExtractPage(pageNumber) : pdfFile.GetPage(pageNumber));
			PdfPage page = new PdfPage(pageObject.Dictionary);
			GraphicsState graphicsState = graphics.Save();
			if (x != 0.0 || y != 0.0)
			{
				x = x * 72.0 / graphics.DpiX;
				y = y * 72.0 / graphics.DpiY;
				graphics.TranslateTransform((float)x, (float)y);
			}
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			// The form dictionary, or null when absent, is handed to the renderer with the page.
			PDFDictionary acroForm = pdfFile.GetCatalog().Dictionary.GetDictionary("/AcroForm", null);
			if (acroForm != null)
			{
				acroForm.GetBool("/NeedAppearances", false);
			}
			PageRenderer renderer = new PageRenderer(page, pdfFile, acroForm, objectCache);
			renderer.SubstituteFonts = substituteFonts;
			// Errors are forwarded only for the duration of this DrawPage call.
			renderer.PageRenderingError += OnPageRenderingError;
			renderer.DrawPage(graphics, content, fitToPrinterMargins, downscaleLargeImages, penAdjust);
			renderer.PageRenderingError -= OnPageRenderingError;
			renderer = null;
			graphics.PageUnit = pageUnit;
			graphics.Restore(graphicsState);
			if (!licensed)
			{
				// Drawn after the state is restored, at the offset converted to points.
				DrawEvaluationNotice(graphics, x, y);
			}
		}

		/// <summary>
		/// Rasterises a page into a 24-bit bitmap, optionally turned a quarter turn. The bitmap is
		/// first marked as 96 dpi so point units map at 96 dpi, and the resolution / 96 scale makes
		/// them land on the target pixels; the true resolution is stamped afterwards. Example: 612
		/// points at 300 dpi gives 2550 pixels, the same as 816 units × 300 / 96.
		/// </summary>
		internal Bitmap RenderPageToBitmap(int pageNumber, double resolution, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content, bool fitToPrinterMargins, double penAdjust, int rotation)
		{
			Bitmap bitmap = null;
			PDFSize pageSize = GetPageSize(pageNumber);
			// A quarter turn swaps the output's width and height.
			if (rotation == 90 || rotation == 270)
			{
				double width = pageSize.Width;
				pageSize.Width = pageSize.Height;
				pageSize.Height = (float)width;
			}
			bitmap = new Bitmap((int)((double)pageSize.Width * resolution / 72.0 + 0.5), (int)((double)pageSize.Height * resolution / 72.0 + 0.5), PixelFormat.Format24bppRgb);
			bitmap.SetResolution(96f, 96f);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.ScaleTransform((float)resolution / 96f, (float)resolution / 96f, MatrixOrder.Prepend);
			graphics.Clear(Color.White);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.PageUnit = GraphicsUnit.Point;
			// Each transform is prepended so the rotation applies to page coordinates before the
			// resolution scale; the translation moves the rotated page back into the visible area.
			switch (rotation)
			{
			case -270:
			case 90:
				graphics.TranslateTransform(0f, (float)pageSize.Height, MatrixOrder.Prepend);
				graphics.RotateTransform(270f, MatrixOrder.Prepend);
				break;
			case -90:
			case 270:
				graphics.TranslateTransform((float)pageSize.Width, 0f, MatrixOrder.Prepend);
				graphics.RotateTransform(90f, MatrixOrder.Prepend);
				break;
			}
			DrawPageWithOptions(pageNumber, graphics, 0.0, 0.0, true, content, fitToPrinterMargins, false, penAdjust);
			graphics.Dispose();
			bitmap.SetResolution((float)resolution, (float)resolution);
			return bitmap;
		}

		/// <summary>
		/// Draws only page content in points. A detached page is extracted fresh and its dictionary
		/// cleared afterwards; otherwise the cached page is used. A private hashtable is passed to
		/// the renderer instead of objectCache and cleared afterwards.
		/// </summary>
		internal void DrawPageToGraphics(int pageNumber, Graphics graphics, bool detached)
		{
			PdfPage pdfpage = null;
			if (detached)
			{
				PDFCosObject pageObject = pdfFile.ExtractPage(pageNumber);
				pdfpage = new PdfPage(pageObject.Dictionary);
			}
			else
			{
				if (pages[pageNumber] == null)
				{
					PDFCosObject pageObject2 = pdfFile.GetPage(pageNumber);
					pages[pageNumber] = new PdfPage(pageObject2.Dictionary);
				}
				pdfpage = pages[pageNumber];
			}
			GraphicsState graphicsState = graphics.Save();
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			Hashtable htable = new Hashtable();
			PageRenderer renderer = new PageRenderer(pdfpage, pdfFile, null, htable);
			renderer.DrawPageContent(graphics);
			renderer = null;
			if (detached)
			{
				pdfpage.GetPageDictionary().Clear();
			}
			pdfpage = null;
			htable.Clear();
			htable = null;
			graphics.PageUnit = pageUnit;
			graphics.Restore(graphicsState);
		}

		/// <summary>
		/// Allocates a 32-bit ARGB bitmap sized by GetScaledPageSize and sets its real resolution
		/// before drawing, so point units map directly to its pixels.
		/// </summary>
		internal Bitmap RenderPageImage(int pageNumber, double resolution, bool detached)
		{
			Bitmap bitmap = null;
			PDFSize pageSize = GetScaledPageSize(pageNumber, resolution);
			bitmap = new Bitmap((int)pageSize.Width, (int)pageSize.Height, PixelFormat.Format32bppArgb);
			bitmap.SetResolution((float)resolution, (float)resolution);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(Color.White);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.PageUnit = GraphicsUnit.Point;
			DrawPageToGraphics(pageNumber, graphics, detached);
			graphics.Dispose();
			return bitmap;
		}

		/// <summary>
		/// Writes a red 16-point bold notice containing the executing assembly's four-part version
		/// at (x, y).
		/// </summary>
		private void DrawEvaluationNotice(Graphics graphics, double x, double y)
		{
			Font font = new Font("Verdana", 16f, FontStyle.Bold, GraphicsUnit.Point);
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			string format = "{0}.{1}.{2}.{3}";
			string str = string.Format(format, version.Major, version.Minor, version.Build, version.Revision);
			graphics.DrawString("EvmeLix " + str + " evaluation version ", font, Brushes.Red, (float)x, (float)y);
			font.Dispose();
		}

		/// <summary>
		/// Turns the print settings into printPages, a list of zero-based indices. A PrintRanges
		/// string of one-based pages and ranges takes priority; when it is empty the printer's
		/// PrintRange decides. Example: "3-1,5" on a six-page document gives [0,1,2,4]; reversed
		/// ranges are swapped, out-of-range pages are dropped and duplicates are kept.
		/// </summary>
		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
			printIndex = 0;
			string text = printSettings.PrintRanges;
			if (text == null || text.Length == 0)
			{
				if (printSettings.PrinterSettings.PrintRange == PrintRange.AllPages)
				{
					printPages = new int[PageCount];
					for (int i = 0; i < printPages.Length; i++)
					{
						printPages[i] = i;
					}
				}
				// CurrentPage and Selection both print only the first page.
				if (printSettings.PrinterSettings.PrintRange == PrintRange.CurrentPage || printSettings.PrinterSettings.PrintRange == PrintRange.Selection)
				{
					printPages = new int[1];
					printPages[0] = 0;
				}
				if (printSettings.PrinterSettings.PrintRange == PrintRange.SomePages)
				{
					int fromPage = printSettings.PrinterSettings.FromPage;
					int toPage = printSettings.PrinterSettings.ToPage;
					if (fromPage > toPage)
					{
						int swap = fromPage;
						fromPage = toPage;
						toPage = swap;
					}
					// The printer's from/to pages are turned into a range string so they go
					// through the same parsing as PrintRanges.
					text = fromPage + "-" + toPage;
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				string[] ranges = text.Split(new char[1]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
				List<int> list = new List<int>();
				for (int j = 0; j < ranges.Length; j++)
				{
					string[] bounds = ranges[j].Split(new char[1]
					{
						'-'
					}, StringSplitOptions.RemoveEmptyEntries);
					if (bounds.Length > 0)
					{
						if (bounds.Length == 1)
						{
							int page = -1;
							if (int.TryParse(bounds[0], out page) && page >= 1 && page <= PageCount)
							{
								list.Add(page - 1);
							}
						}
						else
						{
							// With more than one bound, as in "2-4-6", only the first and last are
							// used, giving 2 to 6.
							int first = -1;
							int last = -1;
							if (int.TryParse(bounds[0], out first) && int.TryParse(bounds[bounds.Length - 1], out last))
							{
								if (first > last)
								{
									int swap = first;
									first = last;
									last = swap;
								}
								for (int k = first; k <= last; k++)
								{
									if (k >= 1 && k <= PageCount)
									{
										list.Add(k - 1);
									}
								}
							}
						}
					}
				}
				printPages = list.ToArray();
			}
			// Cancelling the job here means no PrintPage event is raised.
			if (printPages.Length == 0)
			{
				e.Cancel = true;
				return;
			}
			// When more copies are requested than the printer reports as its maximum, the list is
			// repeated once per copy in collated order and the printer is asked for one copy.
			// Example: two pages and three copies give [p0,p1,p0,p1,p0,p1].
			if (printSettings.PrinterSettings.Copies > printSettings.PrinterSettings.MaximumCopies)
			{
				int copies = printSettings.PrinterSettings.Copies;
				int[] allPages = new int[printPages.Length * copies];
				for (int l = 0; l < allPages.Length; l++)
				{
					allPages[l] = printPages[l % printPages.Length];
				}
				printSettings.PrinterSettings.Copies = 1;
				printPages = allPages;
			}
			// Builds every page to be printed in the cache before the first PrintPage call.
			for (int m = 0; m < printPages.Length; m++)
			{
				if (pages[printPages[m]] == null)
				{
					PDFCosObject pageObject = pdfFile.GetPage(printPages[m]);
					pages[printPages[m]] = new PdfPage(pageObject.Dictionary);
				}
			}
		}

		/// <summary>
		/// Applies any paper size and source from the print settings before letting subscribers
		/// change the page settings.
		/// </summary>
		private void OnQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			if (printSettings.PaperSize != null)
			{
				e.PageSettings.PaperSize = printSettings.PaperSize;
			}
			if (printSettings.PaperSource != null)
			{
				e.PageSettings.PaperSource = printSettings.PaperSource;
			}
			if (queryPageSettingsHandler != null)
			{
				queryPageSettingsHandler(sender, e);
			}
		}

		/// <summary>
		/// Prints one sheet per call, filling one or more cells from printPages starting at
		/// printIndex. PrintableArea and PageBounds arrive in hundredths of an inch and are
		/// converted to points; for example 850 becomes 612.
		/// </summary>
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			if (printPages.Length == 0)
			{
				e.HasMorePages = false;
				return;
			}
			e.Graphics.PageUnit = GraphicsUnit.Point;
			if (beforePrintPageHandler != null)
			{
				beforePrintPageHandler(this, e);
			}
			RectangleF printableArea = e.PageSettings.PrintableArea;
			// The printable area is swapped to the landscape shape of the sheet.
			if (e.PageSettings.Landscape)
			{
				double width = printableArea.Width;
				printableArea.Width = printableArea.Height;
				printableArea.Height = (float)width;
			}
			// Mono reports no printable area (all zero); the page bounds stand in for it.
			if (printableArea.IsEmpty)
			{
				printableArea = e.PageBounds;
			}
			printableArea.X = 72f * printableArea.X / 100f;
			printableArea.Y = 72f * printableArea.Y / 100f;
			printableArea.Width = 72f * printableArea.Width / 100f;
			printableArea.Height = 72f * printableArea.Height / 100f;
			RectangleF pageBounds = default(RectangleF);
			pageBounds.X = 72f * (float)e.PageBounds.X / 100f;
			pageBounds.Y = 72f * (float)e.PageBounds.Y / 100f;
			pageBounds.Width = 72f * (float)e.PageBounds.Width / 100f;
			pageBounds.Height = 72f * (float)e.PageBounds.Height / 100f;
			int rows = 1;
			int columns = 1;
			double cellHeight = pageBounds.Width;
			double cellWidth = pageBounds.Height;
			PageScaling pageScaling = printSettings.PageScaling;
			// In both multiple-pages modes, each cell becomes its own printable area and page
			// bounds at the origin, and the scaling becomes the matching fit mode. Example: a 540
			// × 720 printable area with 2 rows and 2 columns gives 270 × 360 cells.
			if (printSettings.PageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.MultiplePagesPerSheet || printSettings.PageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.MultiplePagesPerSheetProportional)
			{
				rows = printSettings.Rows;
				columns = printSettings.Columns;
				cellHeight = (double)printableArea.Height / (double)printSettings.Rows;
				cellWidth = (double)printableArea.Width / (double)printSettings.Columns;
				printableArea.Width = (float)cellWidth;
				printableArea.Height = (float)cellHeight;
				printableArea.X = 0f;
				printableArea.Y = 0f;
				pageBounds = printableArea;
				if (printSettings.PageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.MultiplePagesPerSheet)
				{
					pageScaling = PageScaling.FitToPrinterMargins;
				}
				else
				{
					pageScaling = PageScaling.FitToPrinterMarginsProportional;
				}
			}
			PDFSize pageSize = GetPageSize(printPages[printIndex]);
			// When auto-rotate is on and the first page's orientation differs from the cell's,
			// cells are filled from the bottom row upwards; otherwise they are filled row by row
			// from the top.
			if ((((double)pageSize.Width < (double)pageSize.Height && cellWidth > cellHeight) || ((double)pageSize.Width > (double)pageSize.Height && cellWidth < cellHeight)) && printSettings.AutoRotate)
			{
				for (int row = rows - 1; row >= 0; row--)
				{
					for (int column = 0; column < columns; column++)
					{
						// Each cell is drawn in its own saved state, translated to its column and
						// row; the loops stop when the list runs out mid-sheet.
						GraphicsState gstate = e.Graphics.Save();
						e.Graphics.TranslateTransform((float)((double)column * cellWidth), (float)((double)row * cellHeight), MatrixOrder.Prepend);
						pageSize = GetPageSize(printPages[printIndex]);
						PrintPageContent(e.Graphics, printPages[printIndex], pageSize, pageBounds, printableArea, pageScaling, printSettings.AutoRotate, printSettings.DownscaleLargeImages, printSettings.PenAdjust, printSettings.BitmapTransparentColor);
						printIndex++;
						e.Graphics.Restore(gstate);
						if (printIndex >= printPages.Length)
						{
							break;
						}
					}
					if (printIndex >= printPages.Length)
					{
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < rows; i++)
				{
					for (int j = 0; j < columns; j++)
					{
						GraphicsState gstate2 = e.Graphics.Save();
						e.Graphics.TranslateTransform((float)((double)j * cellWidth), (float)((double)i * cellHeight), MatrixOrder.Prepend);
						pageSize = GetPageSize(printPages[printIndex]);
						PrintPageContent(e.Graphics, printPages[printIndex], pageSize, pageBounds, printableArea, pageScaling, printSettings.AutoRotate, printSettings.DownscaleLargeImages, printSettings.PenAdjust, printSettings.BitmapTransparentColor);
						printIndex++;
						e.Graphics.Restore(gstate2);
						if (printIndex >= printPages.Length)
						{
							break;
						}
					}
					if (printIndex >= printPages.Length)
					{
						break;
					}
				}
			}
			if (afterPrintPageHandler != null)
			{
				afterPrintPageHandler(this, e);
			}
			// Reports the one-based number of the last page printed, how many have printed and the
			// total; a handler that sets Cancel ends the job after this sheet.
			GARSALIX.Components.EvmeLix.Printing.PrintProgressEventArgs printProgressEventArgs = new GARSALIX.Components.EvmeLix.Printing.PrintProgressEventArgs(printPages[printIndex - 1] + 1, printIndex, printPages.Length);
			if (printProgressHandler != null)
			{
				printProgressHandler(this, printProgressEventArgs);
			}
			e.HasMorePages = (printIndex < printPages.Length && !printProgressEventArgs.Cancel);
		}

		/// <summary>
		/// A BitmapPrintResolution of 0.5 or less prints vector output; a larger value rasterises
		/// the page at that resolution.
		/// </summary>
		private void PrintPageContent(Graphics graphics, int pageNumber, PDFSize pageSize, RectangleF pageBounds, RectangleF printableArea, PageScaling pageScaling, bool autoRotate, bool downscaleLargeImages, double penAdjust, Color transparentColor)
		{
			if (printSettings.BitmapPrintResolution <= 0.5)
			{
				PrintPageAsVector(graphics, pageNumber, pageSize, pageBounds, printableArea, pageScaling, autoRotate, downscaleLargeImages, penAdjust);
			}
			else
			{
				PrintPageAsBitmap(graphics, pageNumber, pageSize, pageBounds, printableArea, pageScaling, autoRotate, penAdjust, transparentColor);
			}
		}

		/// <summary>
		/// Applies auto-rotation and the scaling mode to the graphics, then draws the page at
		/// printPages[printIndex], the same index OnPrintPage passes as pageNumber.
		/// </summary>
		private void PrintPageAsVector(Graphics graphics, int pageNumber, PDFSize pageSize, RectangleF pageBounds, RectangleF printableArea, PageScaling pageScaling, bool autoRotate, bool downscaleLargeImages, double penAdjust)
		{
			if (autoRotate)
			{
				double pageRatio = pageSize.Width / pageSize.Height;
				double sheetRatio = pageBounds.Width / pageBounds.Height;
				double sheetWidth = pageBounds.Width;
				// A landscape page on a portrait sheet is turned 90 degrees, and a portrait page
				// on a landscape sheet is turned -90 degrees; the printable area is rebuilt in the
				// rotated frame.
				if (pageRatio > 1.0 && sheetRatio < 1.0)
				{
					double y = printableArea.Y;
					double x = sheetWidth - (double)printableArea.X - (double)printableArea.Width;
					double height = printableArea.Height;
					double width = printableArea.Width;
					printableArea = new RectangleF((float)y, (float)x, (float)height, (float)width);
					graphics.TranslateTransform((float)width, 0f, MatrixOrder.Prepend);
					graphics.RotateTransform(90f);
				}
				if (pageRatio < 1.0 && sheetRatio > 1.0)
				{
					double x2 = 0.0;
					double y2 = 0.0;
					double height2 = printableArea.Height;
					double width2 = printableArea.Width;
					printableArea = new RectangleF((float)x2, (float)y2, (float)height2, (float)width2);
					graphics.TranslateTransform(0f, (float)height2, MatrixOrder.Prepend);
					graphics.RotateTransform(-90f);
				}
			}
			if (pageScaling == PageScaling.None)
			{
				// No scaling: the origin moves back by the printable area's offset.
				graphics.TranslateTransform(0f - printableArea.Left, 0f - printableArea.Top, MatrixOrder.Prepend);
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.FitToPrinterMargins)
			{
				// Width and height are scaled independently, so the page may be stretched.
				graphics.ScaleTransform((float)(printableArea.Width / pageSize.Width), (float)(printableArea.Height / pageSize.Height));
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.FitToPrinterMarginsProportional)
			{
				// The smaller factor keeps the aspect ratio. Example: a 540 × 720 area and a 612 ×
				// 792 page give 0.882 and 0.909, so 0.882 is used.
				double scaleX = printableArea.Width / pageSize.Width;
				double scaleY = printableArea.Height / pageSize.Height;
				double scale = (!(scaleX < scaleY)) ? scaleY : scaleX;
				graphics.ScaleTransform((float)scale, (float)scale);
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.ReduceToPrinterMargins)
			{
				// Only shrinks: a dimension that already fits keeps a factor of 1.
				double scaleX2 = (!((double)printableArea.Width >= pageSize.Width)) ? (printableArea.Width / pageSize.Width) : 1.0;
				double scaleY2 = (!((double)printableArea.Height >= pageSize.Height)) ? (printableArea.Height / pageSize.Height) : 1.0;
				graphics.ScaleTransform((float)scaleX2, (float)scaleY2);
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.ReduceToPrinterMarginsProportional)
			{
				double scaleX3 = (!((double)printableArea.Width >= pageSize.Width)) ? (printableArea.Width / pageSize.Width) : 1.0;
				double scaleY3 = (!((double)printableArea.Height >= pageSize.Height)) ? (printableArea.Height / pageSize.Height) : 1.0;
				double scale2 = (!(scaleX3 < scaleY3)) ? scaleY3 : scaleX3;
				graphics.ScaleTransform((float)scale2, (float)scale2);
			}
			DrawPageWithOptions(printPages[printIndex], graphics, 0.0, 0.0, false, printContent, true, downscaleLargeImages, penAdjust);
		}

		/// <summary>
		/// Picks a quarter-turn angle for auto-rotation, rasterises the page at
		/// BitmapPrintResolution with that turn, and draws the bitmap into a rectangle in points
		/// chosen by the scaling mode. pageSize is swapped for a quarter turn so the rectangle uses
		/// the rotated shape.
		/// </summary>
		private void PrintPageAsBitmap(Graphics graphics, int pageNumber, PDFSize pageSize, RectangleF pageBounds, RectangleF printableArea, PageScaling pageScaling, bool autoRotate, double penAdjust, Color transparentColor)
		{
			int rotation = 0;
			double pageRatio = pageSize.Width / pageSize.Height;
			if (autoRotate)
			{
				double sheetRatio = (float)pageBounds.Width / pageBounds.Height;
				if (pageRatio > 1.0 && sheetRatio < 1.0)
				{
					rotation = 90;
				}
				if (pageRatio < 1.0 && sheetRatio > 1.0)
				{
					rotation = 270;
				}
			}
			if (rotation == 90 || rotation == 270)
			{
				double width = pageSize.Width;
				pageSize.Width = pageSize.Height;
				pageSize.Height = (float)width;
				pageRatio = pageSize.Width / pageSize.Height;
			}
			Bitmap bitmap = RenderPageToBitmap(printPages[printIndex], printSettings.BitmapPrintResolution, printContent, true, penAdjust, rotation);
			// Color.Empty means no color is made transparent.
			if (!transparentColor.Equals(Color.Empty))
			{
				bitmap.MakeTransparent(transparentColor);
			}
			RectangleF rect = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
			if (pageScaling == PageScaling.None)
			{
				graphics.TranslateTransform(0f - printableArea.Left, 0f - printableArea.Top, MatrixOrder.Prepend);
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.FitToPrinterMargins)
			{
				rect = new RectangleF(0f, 0f, printableArea.Width, printableArea.Height);
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.FitToPrinterMarginsProportional)
			{
				// The limiting side fills the printable area and the other follows the page ratio.
				// Example: 540 × 720 and a 612 × 792 page (ratio 0.773) give a 540 × 698.8
				// rectangle.
				double scaleX = (float)printableArea.Width / pageSize.Width;
				double scaleY = (float)printableArea.Height / pageSize.Height;
				if (scaleX < scaleY)
				{
					rect = new RectangleF(0f, 0f, printableArea.Width, (float)((double)printableArea.Width / pageRatio));
				}
				else
				{
					rect = new RectangleF(0f, 0f, (float)((double)printableArea.Height * pageRatio), printableArea.Height);
				}
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.ReduceToPrinterMargins)
			{
				double scaleX2 = ((!((double)printableArea.Width >= pageSize.Width)) ? (printableArea.Width / pageSize.Width) : 1.0);
				double scaleY2 = ((!((double)printableArea.Height >= pageSize.Height)) ? (printableArea.Height / pageSize.Height) : 1.0);
				// A page that fits both ways is drawn at its own size; otherwise it is stretched
				// to the full printable area.
				if (!(scaleX2 < 1.0) && scaleY2 >= 1.0)
				{
					rect = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
				}
				else
				{
					rect = new RectangleF(0f, 0f, printableArea.Width, printableArea.Height);
				}
			}
			if (pageScaling == GARSALIX.Components.EvmeLix.Printing.PageScaling.ReduceToPrinterMarginsProportional)
			{
				double scaleX3 = ((!((double)printableArea.Width >= pageSize.Width)) ? (printableArea.Width / pageSize.Width) : 1.0);
				double scaleY3 = ((!((double)printableArea.Height >= pageSize.Height)) ? (printableArea.Height / pageSize.Height) : 1.0);
				// A page that fits both ways is drawn at its own size; otherwise the limiting side
				// fills the area and the other follows the page ratio.
				if (!(scaleX3 < 1.0) && scaleY3 >= 1.0)
				{
					rect = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
				}
				else if (scaleX3 < scaleY3)
				{
					rect = new RectangleF(0f, 0f, printableArea.Width, (float)((double)printableArea.Width / pageRatio));
				}
				else
				{
					rect = new RectangleF(0f, 0f, (float)((double)printableArea.Height * pageRatio), printableArea.Height);
				}
			}
			// The rectangle is in points, so the page unit is switched for the draw and restored
			// after.
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			graphics.DrawImage(bitmap, rect);
			graphics.PageUnit = pageUnit;
			bitmap.Dispose();
		}

		public event EventHandler<GARSALIX.Components.EvmeLix.Printing.PrintProgressEventArgs> PrintProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				printProgressHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				printProgressHandler -= value;
			}
		}

		public event EventHandler<PrintPageEventArgs> BeforePrintPage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforePrintPageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforePrintPageHandler -= value;
			}
		}

		public event EventHandler<PrintPageEventArgs> AfterPrintPage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterPrintPageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterPrintPageHandler -= value;
			}
		}

		public string SerialNumber
		{
			set
			{
				// licensed takes the result of LicenseValidator.smethod_0 for the given value and
				// the two resource names.
				licensed = LicenseValidator.smethod_0(value, "GARSALIX.Components.EvmeLix.License.EvmeLix4.WinForms.lic", "GARSALIX.Components.EvmeLix.License.GARSALIX.Components.EvmeLix.4.plsk");
			}
		}

		/// <summary>
		/// Read from pdfFile on every call, not from the length of the cached page array.
		/// </summary>
		public int PageCount => pdfFile.PageCount();

		/// <summary>
		/// Disposes the parsed file and every cached page and clears the shared object cache; the
		/// stream is closed only when a file name was recorded.
		/// </summary>
		public void Dispose()
		{
			pdfFile.GetId().ToString();
			pdfFile.Dispose();
			for (int i = 0; i < pages.Length; i++)
			{
				if (pages[i] != null)
				{
					pages[i].Dispose();
				}
			}
			objectCache.Clear();
			if (fileName != null && fileName.Length > 0)
			{
				documentStream.Close();
				documentStream = null;
			}
		}

		/// <summary>
		/// Sets up a PrintDocument from the settings, with a default settings object when none is
		/// given, and prints synchronously; StandardPrintController shows no status dialog. The
		/// document name falls back to the file name without its folder.
		/// </summary>
		public void Print(GARSALIX.Components.EvmeLix.Printing.PDFPrintSettings settings, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content)
		{
			printSettings = ((settings != null) ? settings : new GARSALIX.Components.EvmeLix.Printing.PDFPrintSettings());
			printContent = content;
			PrintDocument printDocument = new PrintDocument();
			printDocument.PrintController = new StandardPrintController();
			if (printSettings.PrinterSettings != null)
			{
				printDocument.PrinterSettings = printSettings.PrinterSettings;
			}
			printDocument.DocumentName = (string.IsNullOrEmpty(printSettings.DocumentName) ? Path.GetFileName(fileName) : printSettings.DocumentName);
			printDocument.BeginPrint += OnBeginPrint;
			printDocument.QueryPageSettings += OnQueryPageSettings;
			printDocument.PrintPage += OnPrintPage;
			printDocument.Print();
			printDocument.BeginPrint -= OnBeginPrint;
			printDocument.PrintPage -= OnPrintPage;
			printDocument.Dispose();
		}

		/// <summary>
		/// Builds a temporary page for each call, not a cached one, and measures its MediaBox; a
		/// quarter-turn rotation swaps the dimensions. Example: MediaBox [0 0 612 792] rotated 90
		/// gives 792 × 612. Indices outside 0 to PageCount − 1 throw.
		/// </summary>
		public PDFSize GetPageSize(int pageNumber)
		{
			if (pageNumber < 0 || pageNumber >= PageCount)
			{
				throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "The page number cannot be less than 0 or greater than PageCount");
			}
			PdfPage page = new PdfPage(pdfFile.Pages[pageNumber].Dictionary);
			double[] mediaBox = page.GetMediaBox();
			PDFSize pageSize = new PDFSize(mediaBox[2] - mediaBox[0], mediaBox[3] - mediaBox[1]);
			if (page.GetRotation() == 90 || page.GetRotation() == 270 || page.GetRotation() == -90)
			{
				pageSize.Width = (float)(mediaBox[3] - mediaBox[1]);
				pageSize.Height = (float)(mediaBox[2] - mediaBox[0]);
			}
			return pageSize;
		}

		/// <summary>
		/// Draws the page at (x, y) given in device pixels.
		/// </summary>
		public void DrawPage(int pageNumber, Graphics graphics, double x, double y, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content)
		{
			DrawPageContents(pageNumber, graphics, x, y, true, content);
		}

		public Bitmap RenderPageBitmap(int pageNumber, double resolution)
		{
			// Renders the page together with its annotations and form fields.
			return RenderPageBitmapWithContent(pageNumber, resolution, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Page | GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Annotations | GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.FormFields);
		}

		public Bitmap RenderPageBitmapWithContent(int pageNumber, double resolution, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content)
		{
			// Renders without fitting to margins, pen adjustment or rotation.
			return RenderPageToBitmap(pageNumber, resolution, content, false, 0.0, 0);
		}
	}
}
