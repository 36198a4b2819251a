/*
 * Reads a content stream token by token and turns it into operator calls. JoinAction pulls each
 * token from a ReferenceService built over the stream. It gathers non-numeric operands in
 * previousQuery and numbers in timerInstance, with their count kept at index 0. At each operator
 * token it hands both to the virtual LoadReference and then empties them. A subclass does the real
 * handling by overriding LoadReference and EnableSelection, calling the protected helpers that
 * update a MethodConverter from operand values, and calling CopyMenu, which reads a dictionary and
 * the data after it straight from the same token reader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Operators;


namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Content stream parser
	/// </summary>
	public class ContentStreamParser
	{
		/// <summary>
		/// Set from the first argument of either constructor.
		/// </summary>
		protected FileManager lastWindow;
		/// <summary>
		/// Each constructor pushes exactly one MethodConverter, and SearchMemory clears the stack
		/// and pushes one. After either, the stack holds a single entry.
		/// </summary>
		protected Stack<MethodConverter> captionDisposed;
		/// <summary>
		/// Created at the start of each JoinAction over the given stream and set back to null only
		/// when that call ends normally. CopyMenu reads through it, so that method works only while
		/// a parse is running, for example from inside LoadReference.
		/// </summary>
		internal ReferenceService fontCount;
		/// <summary>
		/// Signals that parsing must stop
		/// </summary>
		private volatile bool categoryID;
		/// <summary>
		/// Backing store for AttachDirectory; any object may be kept here.
		/// </summary>
		protected object timerMap;
		/// <summary>
		/// Stream position of the previous operator
		/// </summary>
		protected long syncObjectCache;
		/// <summary>
		/// Stream position of the last operator
		/// </summary>
		protected long versionSet;
		/// <summary>
		/// Operands of the current operator
		/// </summary>
		private List<PdfObject> previousQuery;
		/// <summary>
		/// Numeric operands, the first item holds their count
		/// </summary>
		private double[] timerInstance;
		/// <summary>
		/// Byte array data
		/// </summary>
		protected byte[] parentNames;

		//Public members
		/// <summary>
		/// Constructs a new instance of ContentStreamParser class
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ContentStreamParser(FileManager keywordsID, byte[] windowAvailable)
		{
			// The state stack starts with one new MethodConverter.
			this.captionDisposed = new Stack<MethodConverter>();
			this.captionDisposed.Push(new MethodConverter());
			previousQuery = new List<PdfObject>();
			// Index 0 is the operand count, so the numbers themselves start at index 1.
			this.timerInstance = new double[19];
			timerInstance[18] = 0;
			this.categoryID = false;
			// A null buffer is replaced by an empty array, so the token reader always receives a
			// non-null array.
			if (windowAvailable == null)
			{
				windowAvailable = new byte[0];
			}
			// The caller's array is kept by reference, not copied.
			this.parentNames = (byte[])windowAvailable;
			lastWindow = keywordsID;
		}
		//Public members
		/// <summary>
		/// Constructs a new instance of ContentStreamParser class
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ContentStreamParser(FileManager keywordsID, MethodConverter windowAvailable, byte[] firstCategory)
		{
			this.captionDisposed = new Stack<MethodConverter>();
			// The stack gets a new MethodConverter that is given the argument through
			// NavigateTextFile. The pushed object is therefore a different instance from
			// windowAvailable.
			MethodConverter window = new MethodConverter();
			window.NavigateTextFile(windowAvailable);
			this.captionDisposed.Push(window);
			previousQuery = new List<PdfObject>();
			this.timerInstance = new double[19];
			timerInstance[18] = 0;
			// As in the first constructor, a null buffer becomes an empty array.
			if (firstCategory == null)
			{
				firstCategory = new byte[0];
			}
			this.parentNames = (byte[])firstCategory;
			lastWindow = keywordsID;
		}
		/// <summary>
		/// Plain get and set over timerMap, with no checks.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object AttachDirectory
		{
			get
			{
				return this.timerMap;
			}
			set
			{
				timerMap = value;
			}
		}
		/// <summary>
		/// Parses a content stream
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void JoinAction(StreamBuffer keywordsID, bool windowAvailable, bool firstCategory)
		{
			ProjectSite op;
			int opLength = 0;
			bool parseEnded = false;
			// Both operator positions restart at 0 for every parse.
			this.syncObjectCache = this.versionSet = 0;
			// When windowAvailable is false, operands left from an earlier call are kept. They are
			// then passed along with the first operator of this stream, because the list and the
			// count are only cleared here or after an operator.
			if (windowAvailable)
			{
				previousQuery.Clear();
				timerInstance[0] = 0;
			}
			PdfObject psObj = null;
			// A new token reader is made for each call, so no reader state carries over between
			// parses.
			fontCount = new ReferenceService(keywordsID);
			while (!parseEnded)
			{
				// The stop flag is checked once per token, before the read. Stopping this way also
				// skips EnableSelection below.
				if (categoryID)
				{
					break;
				}
				// ToggleBitmap is given parentNames and returns the token's length, reporting the
				// token's kind through op. A negative length means the token could not be read.
				opLength = fontCount.ToggleDialog.ToggleBitmap(parentNames, out op);
				if (opLength < 0)
				{
					// For the error text the stream is stepped back up to 255 bytes and clamped at
					// 0. For example, Position 1000 gives a read of bytes 745 to 999, while
					// Position 100 reads from 0. The stream is left at the new position when the
					// exception is thrown.
					long token = keywordsID.Position - 255;
					if (token < 0)
					{
						token = 0;
					}
					byte[] error = new byte[255];
					keywordsID.Position = token;
					// Read may return fewer bytes than asked, so only errorLength bytes are
					// decoded as UTF-8 and appended to the message.
					int errorLength = keywordsID.Read(error, 0, error.Length);
					String errorStr = Encoding.UTF8.GetString(error, 0, errorLength);
					throw new SolutionStream(String.Concat(LineManager.ExtractControl(624905), errorStr));
				}
				switch (op)
				{
					// Either end token stops the loop after this pass. Token kinds not listed in
					// this switch are read and ignored.
					case ProjectSite.EXIT_MENUITEM:
					case ProjectSite.EXIT_TEXTFILE:
						parseEnded = true;
						break;
					// Operand objects are built by the token reader from the current buffer and
					// queued until the next operator.
					case ProjectSite.GROUP_SNIPPETS:
						psObj = fontCount.BuildFile(parentNames, 0, 0);
						previousQuery.Add(psObj);
						break;
					case ProjectSite.GROUP_PARSING:
						psObj = fontCount.DeleteDomain(parentNames, 0, 0);
						previousQuery.Add(psObj);
						break;
					case ProjectSite.PUBLISH_MENU:
						// The token's opLength bytes become a string through
						// StreamInfo.SortEmulator.OpenOutline. That string is appended to the
						// ExtractControl(2002) text, and AspectSettings.HideOutline builds the
						// operand from the result.
						psObj = AspectSettings.HideOutline(LineManager.ExtractControl(2002) + StreamInfo.SortEmulator.OpenOutline(parentNames, 0, opLength));
						previousQuery.Add(psObj);
						break;
					case ProjectSite.keywordsID:
					case ProjectSite.windowAvailable:
						// The count is raised first, so the first number lands at index 1. With 19
						// slots, the 19th number gives index 19, the array grows to 38, and the
						// number is stored there.
						timerInstance[0] += 1;
						int numIndex = (int)timerInstance[0];
						if (numIndex >= timerInstance.Length)
						{
							Array.Resize(ref timerInstance, timerInstance.Length * 2);
						}
						// The number is decoded from parentNames starting at offset 0 of the
						// token.
						timerInstance[numIndex] = TreeNodeAttribute.DeleteDomain(parentNames, 0, opLength);
						break;
					case ProjectSite.PUBLISH_TEXTFILE:
						// Copying the first opLength bytes gives the operand its own array instead
						// of a reference to the shared parentNames buffer.
						byte[] opBytes = new byte[opLength];
						Array.Copy(parentNames, opBytes, opLength);
						psObj = new SolutionService();
						(psObj as SolutionService).AttachDirectory = opBytes;
						previousQuery.Add(psObj);
						break;
					case ProjectSite.NAVIGATE_TEXTFILE:
						// The previous operator's position is kept before versionSet moves to the
						// current stream position.
						syncObjectCache = versionSet;
						versionSet = keywordsID.Position;
						// The operator's type is looked up from the token's bytes.
						PDFContentStreamOperatorType psOperator = ConfigTable.FindDatabase(parentNames, opLength);
						// Overrides receive the live list and array, which are cleared right after
						// this call. An override that needs the operands later must copy them.
						LoadReference(psOperator, timerInstance, previousQuery);
						previousQuery.Clear();
						timerInstance[0] = 0;
						break;
				}
			}
			// EnableSelection runs only when firstCategory is set and no stop was requested. It is
			// not reached if the loop throws.
			if (firstCategory && categoryID == false)
				EnableSelection();
			// Only reached on normal exit. After an exception the reader stays assigned.
			fontCount = null;
		}
		/// <summary>
		/// Handles a parsed content stream operator
		/// </summary>
		/// <param name="keywordsID">Operator type</param>
		/// <param name="windowAvailable">Numeric operands</param>
		/// <param name="firstCategory">Other operands</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void LoadReference(PDFContentStreamOperatorType keywordsID, double[] windowAvailable, List<PdfObject> firstCategory) { }



		/// <summary>
		/// Called when parsing completes
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EnableSelection() { }

		/// <summary>
		/// Stops the parsing in progress
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CloseDisk()
		{
			// Takes effect at the next loop pass of a running JoinAction, so a LoadReference call
			// already in progress runs to its end. The flag stays set for good.
			this.categoryID = true;
		}

		/// <summary>
		/// Unlike the second constructor, this pushes the given MethodConverter itself, not a new
		/// one.
		/// </summary>
		internal void SearchMemory(MethodConverter keywordsID)
		{
			this.captionDisposed.Clear();
			this.captionDisposed.Push(keywordsID);
		}

		#region Private methods

		#region Operators

		/// <summary>
		/// Checks whether the operands fit the operator
		/// </summary>
		protected bool CloneIcon(PDFContentStreamOperatorType keywordsID, double[] windowAvailable, List<PdfObject> firstCategory)
		{
			// Returns true only when the number count at windowAvailable[0] and the size of
			// firstCategory both match the pair listed for the operator. For some operators the
			// first list item must also be of a given type. For example, MoveTo needs a count of
			// 2, three list items and a GroupEditor first. Any operator not listed gives false.
			bool isVersioned = false;
			switch (keywordsID)
			{
				case PDFContentStreamOperatorType.CloseSubpath:
					// The Count test comes before any firstCategory[0] access in every case, so an
					// empty list never causes an index error here. windowAvailable must have at
					// least one item.
					isVersioned = (windowAvailable[0] == 2.0d && firstCategory.Count == 3);
					break;
				case PDFContentStreamOperatorType.EndPath:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.FillNonZero:
				case PDFContentStreamOperatorType.FillNonZero2:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.FillNonZeroStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.CloseFillNonZeroStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.Stroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.CloseStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.FillOddEven:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.FillEvenOddStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.CloseFillEvenOddStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetClipNonZero:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.EndPathNoFill:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetClipEvenOdd:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.StrokeText:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.ClipText:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.at:
					isVersioned = (windowAvailable[0] == 12.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.generator:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is PdfArray)));
					break;
				case PDFContentStreamOperatorType.drawLine:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawClosedStroke:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.closePath:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.fillAndDrawClosedShape:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawClosedShape:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.saveGraphicsState:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.RestoreGraphicsState:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.concatMatrix:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.ConcatMatrix:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetShading:
					isVersioned = (windowAvailable[0] == 24.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetFillColorSpace:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetStrokeColorSpace:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.DisplayXObject:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.setColorSpace:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetTextRendering:
					isVersioned = (windowAvailable[0] == 33.0d && firstCategory.Count == 9 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.BeginText:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetTextHorizontalScaling:
					isVersioned = (windowAvailable[0] == 34.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.drawText:
					isVersioned = (windowAvailable[0] == 33.0d && firstCategory.Count == 9 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetTextLeading:
					isVersioned = (windowAvailable[0] == 33.0d && firstCategory.Count == 9 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetWordSpacing:
					isVersioned = (windowAvailable[0] == 33.0d && firstCategory.Count == 9 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.MoveTextPosition:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.MoveTextPositionSetLeading:
					isVersioned = (windowAvailable[0] == 33.0d && firstCategory.Count == 9 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.transform:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.CCurveTo:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SaveGraphicsState:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.ConcatenateMatrix:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetLineWidth:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetLineCap:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetLineJoin:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetMiterLimit:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.SetLineDashPattern:
					isVersioned = (windowAvailable[0] == 2.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetRenderingIntent:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.setNonStrokeColorSpace:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawPoint:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.ShowText:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.ushowText:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.moveTextLineOffset:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.setLineColor:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.scale:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.shadingFillOperator:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.setDashOperator:
					isVersioned = (windowAvailable[0] == 13.0d && firstCategory.Count == 3 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawString:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawLineString:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.Rectangle:
					isVersioned = (windowAvailable[0] == 24.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.drawShadedShape:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.drawShadedRectangle:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.MoveTo:
					isVersioned = (windowAvailable[0] == 2.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.LineTo:
					isVersioned = (windowAvailable[0] == 2.0d && firstCategory.Count == 3 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.FloatFloatCurveTo:
					isVersioned = (windowAvailable[0] == 4.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.SetType3GlyphWidth:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.concat:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.setColorSpaceFill:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.setColorSpaceStroke:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetFillColor:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.SetStrokeColor:
					isVersioned = (windowAvailable[0] == 0.0d && firstCategory.Count == 0);
					break;
				case PDFContentStreamOperatorType.DY:
					isVersioned = (windowAvailable[0] == 4.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.ShowText2:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				case PDFContentStreamOperatorType.TJ2:
					isVersioned = (windowAvailable[0] == 22.0d && firstCategory.Count == 6 && ((firstCategory[0] is SolutionService)));
					break;
				case PDFContentStreamOperatorType.DYishow:
					isVersioned = (windowAvailable[0] == 23.0d && firstCategory.Count == 6 && ((firstCategory[0] is GroupEditor)));
					break;
				// Operators without a case keep isVersioned false.
				default:
					break;
			}
			return isVersioned;
		}

		/// <summary>
		/// Reads windowAvailable[0] to [5] as the six matrix numbers. The caller must pass the
		/// numbers from index 0, not an array whose first slot holds a count as JoinAction's does.
		/// Fewer than six items throws IndexOutOfRangeException.
		/// </summary>
		protected void CloseVector(MethodConverter keywordsID, double[] windowAvailable)
		{
			AffineTransform elem = new AffineTransform(windowAvailable[0], windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], windowAvailable[5]);
			keywordsID.FormatRegistry.Multiply(elem);
		}

		/// <summary>
		/// Sets up the first set of colour fields from a name. If the name is found through
		/// FileManager.JoinTextFile under AspectSettings.childPath in the dictionary, the object
		/// from BitmapInvoker.DeleteEditor decides the defaults according to its ExitDevice kind.
		/// If the name is not found, it is compared with fixed names and a matching new object is
		/// created. A name that matches none leaves OrderTreeNode and AllocateView unchanged.
		/// </summary>
		protected void CheckPlugin(MethodConverter keywordsID, PdfDictionary windowAvailable, GroupEditor firstCategory)
		{
			keywordsID.SaveConfig = firstCategory.EditPage;
			PdfObject pathFont = FileManager.JoinTextFile(windowAvailable, AspectSettings.childPath, firstCategory);
			if (pathFont != null)
			{
				// If DeleteEditor returns null, only SaveConfig has been changed.
				keywordsID.OrderTreeNode = BitmapInvoker.DeleteEditor(pathFont);
				if (keywordsID.OrderTreeNode != null)
				{
					keywordsID.OrderTreeNode.BuildDevice = firstCategory.EditPage;
					switch (keywordsID.OrderTreeNode.ExitDevice)
					{
						case StoreStream.TriggerDropdown:
							keywordsID.SaveConfig = LineManager.ExtractControl(15807);
							// A one-item array starts at 0, so this default is a single zero.
							keywordsID.AllocateView = new double[1];
							break;
						case StoreStream.ClosestConverter:
							keywordsID.SaveConfig = LineManager.ExtractControl(15828);
							keywordsID.AllocateView = new double[1] { QueueHelper.ToggleAssistant(2635060) };
							break;
						case StoreStream.ReasonContext:
							keywordsID.SaveConfig = LineManager.ExtractControl(15784);
							keywordsID.AllocateView = new double[1];
							break;
						case StoreStream.List:
							(keywordsID.OrderTreeNode as ActivityOptions).IncreaseForm();
							break;
						case StoreStream.Dictionary:
							ToolboxResolver dict = keywordsID.OrderTreeNode as ToolboxResolver;
							// For the Dictionary kind, the default comes from the kind of the
							// object's ToggleMenu instead of the outer object's kind.
							switch (dict.ToggleMenu.ExitDevice)
							{
								case StoreStream.TriggerDropdown:
									keywordsID.AllocateView = new double[1];
									break;
								case StoreStream.ClosestConverter:
									keywordsID.AllocateView = new double[1] { QueueHelper.ToggleAssistant(2635092) };
									break;
								case StoreStream.ReasonContext:
									keywordsID.AllocateView = new double[1];
									break;
								default:
									break;
							}
							break;
						case StoreStream.Null:
							keywordsID.SplitActivator = LineManager.ExtractControl(15851);
							break;
						default:
							break;
					}
				}
			}
			else
			{
				// Only the first matching name applies. The four checks are tried in order.
				if (firstCategory.EditPage == LineManager.ExtractControl(15851))
				{
					keywordsID.SplitActivator = LineManager.ExtractControl(15851);
					keywordsID.OrderTreeNode = new DomainLoader((MenuItemAttribute)null);
					keywordsID.OrderTreeNode.BuildDevice = firstCategory.EditPage;
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15807))
				{
					keywordsID.SaveConfig = LineManager.ExtractControl(15807);
					keywordsID.OrderTreeNode = new PaneContext();
					keywordsID.AllocateView = new double[1];
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15828))
				{
					keywordsID.SaveConfig = LineManager.ExtractControl(15828);
					keywordsID.OrderTreeNode = new BookmarkFactory();
					keywordsID.AllocateView = new double[1] { QueueHelper.ToggleAssistant(2635120) };
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15784))
				{
					keywordsID.SaveConfig = LineManager.ExtractControl(15784);
					keywordsID.OrderTreeNode = new GrayColorSpace();
					keywordsID.AllocateView = new double[1];
				}
			}
		}

		/// <summary>
		/// Mirrors CheckPlugin and differs only in the fields it writes: TestNetwork for
		/// SaveConfig, AttachToolbox for OrderTreeNode, RegisterConfig for AllocateView and
		/// QuoteRegistry for SplitActivator. The two stay parallel only if edits are made to both.
		/// </summary>
		protected void ResolvePackage(MethodConverter keywordsID, PdfDictionary windowAvailable, GroupEditor firstCategory)
		{
			keywordsID.TestNetwork = firstCategory.EditPage;
			PdfObject pathFont = FileManager.JoinTextFile(windowAvailable, AspectSettings.childPath, firstCategory);
			if (pathFont != null)
			{
				keywordsID.AttachToolbox = BitmapInvoker.DeleteEditor(pathFont);
				if (keywordsID.AttachToolbox != null)
				{
					keywordsID.AttachToolbox.BuildDevice = firstCategory.EditPage;
					switch (keywordsID.AttachToolbox.ExitDevice)
					{
						case StoreStream.TriggerDropdown:
							keywordsID.TestNetwork = LineManager.ExtractControl(15807);
							keywordsID.RegisterConfig = new double[1];
							break;
						case StoreStream.ClosestConverter:
							keywordsID.TestNetwork = LineManager.ExtractControl(15828);
							keywordsID.RegisterConfig = new double[1] { QueueHelper.ToggleAssistant(2635148) };
							break;
						case StoreStream.ReasonContext:
							keywordsID.TestNetwork = LineManager.ExtractControl(15784);
							keywordsID.RegisterConfig = new double[1];
							break;
						case StoreStream.List:
							(keywordsID.AttachToolbox as ActivityOptions).IncreaseForm();
							break;
						case StoreStream.Dictionary:
							ToolboxResolver dict = keywordsID.AttachToolbox as ToolboxResolver;
							switch (dict.ToggleMenu.ExitDevice)
							{
								case StoreStream.TriggerDropdown:
									keywordsID.RegisterConfig = new double[1];
									break;
								case StoreStream.ClosestConverter:
									keywordsID.RegisterConfig = new double[1] { QueueHelper.ToggleAssistant(2635180) };
									break;
								case StoreStream.ReasonContext:
									keywordsID.RegisterConfig = new double[1];
									break;
								default:
									break;
							}
							break;
						case StoreStream.Null:
							keywordsID.QuoteRegistry = LineManager.ExtractControl(15851);
							break;
						default:
							break;
					}
				}
			}
			else
			{
				if (firstCategory.EditPage == LineManager.ExtractControl(15851))
				{
					keywordsID.QuoteRegistry = LineManager.ExtractControl(15851);
					keywordsID.AttachToolbox = new DomainLoader((MenuItemAttribute)null);
					keywordsID.AttachToolbox.BuildDevice = firstCategory.EditPage;
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15807))
				{
					keywordsID.TestNetwork = LineManager.ExtractControl(15807);
					keywordsID.AttachToolbox = new PaneContext();
					keywordsID.RegisterConfig = new double[1];
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15828))
				{
					keywordsID.TestNetwork = LineManager.ExtractControl(15828);
					keywordsID.AttachToolbox = new BookmarkFactory();
					keywordsID.RegisterConfig = new double[1] { QueueHelper.ToggleAssistant(2635208) };
				}
				else if (firstCategory.EditPage == LineManager.ExtractControl(15784))
				{
					keywordsID.TestNetwork = LineManager.ExtractControl(15784);
					keywordsID.AttachToolbox = new GrayColorSpace();
					keywordsID.RegisterConfig = new double[1];
				}
			}
		}

		/// <summary>
		/// Here windowAvailable[0] is a count and the values follow it. For example, {3, 0.1, 0.2,
		/// 0.3} gives AllocateView {0.1, 0.2, 0.3}. A count larger than the items after it makes
		/// Array.Copy throw. The fractional part of the count is dropped by the int cast.
		/// </summary>
		protected void ExitMenuItem(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.SplitActivator = ConfigEditor.STR_EXPORT_POSTSCRIPT;
			keywordsID.AllocateView = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.AllocateView, 0, keywordsID.AllocateView.Length);
		}

		/// <summary>
		/// Same count-then-values copy as ExitMenuItem, written to RegisterConfig with
		/// QuoteRegistry set.
		/// </summary>
		protected void DeleteCondition(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.QuoteRegistry = ConfigEditor.STR_EXPORT_PDF;
			keywordsID.RegisterConfig = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.RegisterConfig, 0, keywordsID.RegisterConfig.Length);
		}

		/// <summary>
		/// Puts a new PaneContext in the first set of fields and copies the count-prefixed values,
		/// as ExitMenuItem does.
		/// </summary>
		protected void ShowWindow(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.SaveConfig = LineManager.ExtractControl(15807);
			keywordsID.OrderTreeNode = new PaneContext();
			keywordsID.AllocateView = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.AllocateView, 0, keywordsID.AllocateView.Length);
		}

		/// <summary>
		/// Counterpart of ShowWindow for the second set of fields: TestNetwork, AttachToolbox and
		/// RegisterConfig.
		/// </summary>
		protected void ExitTextFile(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.TestNetwork = LineManager.ExtractControl(15807);
			keywordsID.AttachToolbox = new PaneContext();
			keywordsID.RegisterConfig = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.RegisterConfig, 0, keywordsID.RegisterConfig.Length);
		}

		/// <summary>
		/// Same pattern as ShowWindow with a new BookmarkFactory and its own fixed name.
		/// </summary>
		protected void PublishMethod(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.SaveConfig = LineManager.ExtractControl(15828);
			keywordsID.OrderTreeNode = new BookmarkFactory();
			keywordsID.AllocateView = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.AllocateView, 0, keywordsID.AllocateView.Length);
		}

		/// <summary>
		/// Counterpart of PublishMethod for the second set of fields.
		/// </summary>
		protected void UnregisterMenu(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.TestNetwork = LineManager.ExtractControl(15828);
			keywordsID.AttachToolbox = new BookmarkFactory();
			keywordsID.RegisterConfig = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.RegisterConfig, 0, keywordsID.RegisterConfig.Length);
		}

		/// <summary>
		/// Same pattern as ShowWindow with a new GrayColorSpace.
		/// </summary>
		protected void NavigateProcess(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.SaveConfig = LineManager.ExtractControl(15784);
			keywordsID.OrderTreeNode = new GrayColorSpace();
			keywordsID.AllocateView = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.AllocateView, 0, keywordsID.AllocateView.Length);
		}

		/// <summary>
		/// Counterpart of NavigateProcess for the second set of fields.
		/// </summary>
		protected void CleanGroup(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.TestNetwork = LineManager.ExtractControl(15784);
			keywordsID.AttachToolbox = new GrayColorSpace();
			keywordsID.RegisterConfig = new double[(int)windowAvailable[0]];
			Array.Copy(windowAvailable, 1, keywordsID.RegisterConfig, 0, keywordsID.RegisterConfig.Length);
		}

		/// <summary>
		/// Reads the value itself from index 0, unlike the copy helpers above that treat index 0 as
		/// a count. The single-value setters below follow the same rule.
		/// </summary>
		protected void SortNetwork(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.IncreaseDomain = windowAvailable[0];
		}

		protected void IncreasePage(MethodConverter keywordsID, double[] windowAvailable)
		{
			// The int cast truncates toward zero before the enum conversion, so 1.9 becomes 1. C#
			// accepts a value that no enum member names.
			keywordsID.SaveConnection = (ServerDesigner)(int)windowAvailable[0];
		}

		protected void ReduceDrive(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Same truncate-then-convert step as IncreasePage, for NetworkSerializer.
			keywordsID.ClearDomain = (NetworkSerializer)(int)windowAvailable[0];
		}

		/// <summary>
		/// Here index 0 is a count. HideNode is set from index 1 only when at least one number is
		/// present, and DeleteIcon is replaced only when the list has an item. Each missing part
		/// leaves its field as it was.
		/// </summary>
		protected void HideClient(MethodConverter keywordsID, double[] windowAvailable, List<PdfObject> firstCategory)
		{
			if (windowAvailable[0] > 0.0d)
			{
				keywordsID.HideNode = windowAvailable[1];
			}
			if (firstCategory.Count > 0)
			{
				// Assumes the first non-numeric operand is a PdfArray. Its elements are
				// copied into a new double array.
				PdfArray arr = firstCategory[0] as PdfArray;
				// The array size comes from arr.JoinTextFile, and each item is read by index
				// through OrderTreeNode and cast to double.
				double[] darr = new double[arr.JoinTextFile];
				for (int i = 0; i < darr.Length; i += 1)
				{
					darr[i] = (double)arr.OrderTreeNode(i);
				}
				keywordsID.DeleteIcon = darr;
			}
		}

		/// <summary>
		/// Both fields get separate default AffineTransform objects, so changing one later does not
		/// touch the other.
		/// </summary>
		protected void PublishSymbol(MethodConverter keywordsID)
		{
			keywordsID.LoadReference = new AffineTransform();
			keywordsID.EnableSelection = new AffineTransform();
		}

		/// <summary>
		/// EnableSelection is a new AffineTransform built from LoadReference, a separate object
		/// from it.
		/// </summary>
		protected void OrderStub(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.LoadReference = new AffineTransform(windowAvailable[0], windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], windowAvailable[5]);
			keywordsID.EnableSelection = new AffineTransform(keywordsID.LoadReference);
		}

		/// <summary>
		/// LoadReference is moved in place by the first two numbers. EnableSelection is then
		/// rebuilt from the moved matrix, so both start equal after this call.
		/// </summary>
		protected void FreeConnection(MethodConverter keywordsID, double[] windowAvailable)
		{
			keywordsID.LoadReference.Translate(windowAvailable[0], windowAvailable[1]);
			keywordsID.EnableSelection = new AffineTransform(keywordsID.LoadReference);
		}

		/// <summary>
		/// The move and the stored value work together. Operands (0, -14) move LoadReference by (0,
		/// -14) and set BuildEmulator to 14, and a later ExtractToolbox moves by (0, -14) again.
		/// </summary>
		protected void ClearQueue(MethodConverter keywordsID, double[] windowAvailable)
		{
			FreeConnection(keywordsID, windowAvailable);
			// Stores the negated second operand, which ExtractToolbox negates again when it moves
			// by it.
			keywordsID.BuildEmulator = -windowAvailable[1];
		}

		/// <summary>
		/// Moves by the negative of BuildEmulator, which ClearQueue or ChangeConfig last set, and
		/// then rebuilds EnableSelection from the result.
		/// </summary>
		protected void ExtractToolbox(MethodConverter keywordsID)
		{
			keywordsID.LoadReference.Translate(0.0d, -keywordsID.BuildEmulator);
			keywordsID.EnableSelection = new AffineTransform(keywordsID.LoadReference);
		}

		protected void GeneratePlugin(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Stores the first number as given, with no range check.
			keywordsID.LoadDeployment = windowAvailable[0];
		}

		protected void SaveAddin(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Stores the first number as given.
			keywordsID.ToggleMemory = windowAvailable[0];
		}

		protected void TestConfig(MethodConverter keywordsID, double[] windowAvailable)
		{
			// The percentage operand is turned into a factor by dividing by 100; for example, 100
			// becomes 1.0 and 50 becomes 0.5.
			keywordsID.Detach = windowAvailable[0] / 100d;
		}

		protected void ChangeConfig(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Also read by ExtractToolbox. After this call ExtractToolbox moves by the negative of
			// this value, so 14 gives a move of -14.
			keywordsID.BuildEmulator = windowAvailable[0];
		}

		protected void BuildAssistant(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Truncates like IncreasePage before converting to QueueQueue.
			keywordsID.SelectFile = (QueueQueue)(int)windowAvailable[0];
		}

		protected void FormatEditor(MethodConverter keywordsID, double[] windowAvailable)
		{
			// Stores the first number as given.
			keywordsID.ClearDisk = windowAvailable[0];
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Needs fontCount, so it can run only during JoinAction, typically from LoadReference.
		/// When no dictionary is passed, one is read from the token reader first. It then consumes
		/// bytes after the dictionary, renames some keys, and reads or skips the data that follows.
		/// It stops after a byte of value 1 or after the byte pattern tested in the last loop. The
		/// result comes from WindowLoader only when firstCategory is true; otherwise it is null.
		/// </summary>
		protected DriveLayout CopyMenu(FileManager keywordsID, PdfDictionary windowAvailable, bool firstCategory, OutlineLayout lastHandler)
		{
			if (windowAvailable == null)
			{
				windowAvailable = fontCount.DeleteDomain(parentNames, 0, 0);
			}
			int i = fontCount.RebuildToolbar.Peek();
			// If the next byte is 0, 2 or 3, it is consumed. A following 1 is then read into i, or
			// after a 2 a second 2 is consumed and a following 0 is read into i.
			if (i == 0 || i == 2 || i == 3)
			{
				int psLen = fontCount.RebuildToolbar.ReadByte();
				int psop = fontCount.RebuildToolbar.Peek();
				if (psop == 1)
				{
					i = fontCount.RebuildToolbar.ReadByte();
				}
				else if (i == 2 && psop == 2)
				{
					fontCount.RebuildToolbar.ReadByte();
					psop = fontCount.RebuildToolbar.Peek();
					if (psop == 0)
					{
						i = fontCount.RebuildToolbar.ReadByte();
					}
				}
			}
			// Each block below moves an entry from one key to another and clears the old key, so
			// later code sees only the second key of each pair.
			ViewEditor protectionNode = windowAvailable.RemoveFile();
			if (protectionNode[AspectSettings.propStoreDisposed] != null)
			{
				protectionNode[AspectSettings.childPath] = protectionNode[AspectSettings.propStoreDisposed];
				protectionNode[AspectSettings.propStoreDisposed] = null;
			}
			GroupEditor typeNode = protectionNode[AspectSettings.childPath] as GroupEditor;
			if (typeNode != null)
			{
				// A GroupEditor under childPath is resolved through keywordsID.TestCondition and
				// replaced only when that lookup finds something.
				PdfObject baseNode = keywordsID.TestCondition(typeNode);
				if (baseNode != null)
				{
					protectionNode[AspectSettings.childPath] = baseNode;
				}
			}
			if (protectionNode[AspectSettings.firstSyncObject] != null)
			{
				protectionNode[AspectSettings.rootFont] = protectionNode[AspectSettings.firstSyncObject];
				protectionNode[AspectSettings.firstSyncObject] = null;
			}
			if (protectionNode[AspectSettings.wrapperID] != null)
			{
				protectionNode[AspectSettings.valuesHeader] = protectionNode[AspectSettings.wrapperID];
				protectionNode[AspectSettings.wrapperID] = null;
			}
			if (protectionNode[LineManager.ExtractControl(624750)] != null)
			{
				protectionNode[AspectSettings.addressDisposed] = protectionNode[LineManager.ExtractControl(624750)];
				protectionNode[LineManager.ExtractControl(624750)] = null;
			}
			if (protectionNode[AspectSettings.generatorHeader] != null)
			{
				protectionNode[AspectSettings.categoryLength] = protectionNode[AspectSettings.generatorHeader];
				protectionNode[AspectSettings.generatorHeader] = null;
			}
			if (protectionNode[LineManager.ExtractControl(624984)] != null)
			{
				protectionNode[AspectSettings.pathCache] = protectionNode[LineManager.ExtractControl(624984)];
				protectionNode[LineManager.ExtractControl(624984)] = null;
			}
			if (protectionNode[AspectSettings.filterInitialized] != null)
			{
				protectionNode[AspectSettings.propStoreLength] = protectionNode[AspectSettings.filterInitialized];
				protectionNode[AspectSettings.filterInitialized] = null;
			}
			if (protectionNode[AspectSettings.previousVersion] != null)
			{
				protectionNode[AspectSettings.outputInitialized] = protectionNode[AspectSettings.previousVersion];
				protectionNode[AspectSettings.previousVersion] = null;
			}
			int psState = QueueHelper.SearchFile(2635480);
			DriveLayout typeNode1 = null;
			if (firstCategory)
			{
				// The shared reader's stream is attached to the dictionary, so
				// WindowLoader.ExtractControl reads the data right after it.
				protectionNode.UnregisterActivator = fontCount.RebuildToolbar;
				protectionNode.AllocateCondition = true;
				long psStreamPos = fontCount.RebuildToolbar.Position;
				typeNode1 = WindowLoader.ExtractControl(protectionNode, true, true, true, lastHandler);
				long psStreamPos2 = fontCount.RebuildToolbar.Position;
				// If ExtractControl did not move the shared stream, the position is moved past the
				// data by the length of the result's GenerateRegistry. The scan below then starts
				// after it.
				if (psStreamPos == psStreamPos2)
				{
					fontCount.RebuildToolbar.Position += typeNode1.GenerateRegistry.Length;
				}
				i = fontCount.RebuildToolbar.Peek();
				// Looks at the byte after the data to pick the starting values for the scan. When
				// that byte is 5 it is also consumed.
				if (i == 4)
				{
					i = QueueHelper.SearchFile(2635504);
					psState = QueueHelper.SearchFile(2635508);
				}
				else if (i == 5)
				{
					psState = QueueHelper.SearchFile(2635516);
					fontCount.RebuildToolbar.ReadByte();
				}
			}
			else
			{
				// Without an outputInitialized entry, the data is skipped by computing its size
				// instead of reading it.
				if (protectionNode[AspectSettings.outputInitialized] == null)
				{
					int oldState = protectionNode.ToggleMemory(AspectSettings.rootFont, QueueHelper.SearchFile(2635520));
					int opCount = protectionNode.ToggleMemory(AspectSettings.valuesHeader, QueueHelper.SearchFile(2635524));
					int methodType = protectionNode.ToggleMemory(AspectSettings.addressDisposed, QueueHelper.SearchFile(2635528));

					int typeLen = QueueHelper.SearchFile(2635532);
					if (protectionNode[AspectSettings.childPath] != null)
					{
						BitmapInvoker baseInfo = BitmapInvoker.DeleteEditor((PdfObject)protectionNode[AspectSettings.childPath]);
						typeLen = baseInfo.FormatTextFile;
					}

					// The row size depends on methodType. One value gives (oldState + a) / b in
					// integer division, and the other gives oldState * typeLen. For example,
					// oldState 3 and typeLen 8 give 24, and opCount 10 then skips 240 bytes.
					int typeMult = QueueHelper.SearchFile(2635536);
					if (methodType == QueueHelper.SearchFile(2635540))
					{
						typeMult = (oldState + QueueHelper.SearchFile(2635548)) / QueueHelper.SearchFile(2635552);
					}
					else if (methodType == QueueHelper.SearchFile(2635544))
					{
						typeMult = oldState * typeLen;
					}
					fontCount.RebuildToolbar.Position += opCount * typeMult;
					i = QueueHelper.SearchFile(2635556);
				}
			}
			// Reads bytes until one equals 1. psState always holds the byte read before i, so the
			// inner test can combine the previous byte with the next two to end the scan early.
			while (i != 1)
			{
				if (i == QueueHelper.SearchFile(2635560))
				{
					i = fontCount.RebuildToolbar.ReadByte();
					if (i == QueueHelper.SearchFile(2635564))
					{
						int j = fontCount.RebuildToolbar.Peek();
						if (!ToolboxSettings.RebuildToolbar(j) && j < QueueHelper.SearchFile(2635568))
						{
							if (!ToolboxSettings.RebuildToolbar(psState) && (psState == QueueHelper.SearchFile(2635576) || psState == QueueHelper.SearchFile(2635580)))
								break;
						}
					}
				}
				psState = i;
				i = (int)fontCount.RebuildToolbar.ReadByte();
			}
			return typeNode1;
		}
	}
	#endregion
	#endregion
}
