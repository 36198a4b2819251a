using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Content extractor: follows the graphics state of a content stream (q, Q, cm) and collects
	/// each painted path, in page space, as an AspectLayout in ViewToolbox, and each image XObject
	/// drawn with Do as an ActionSet. The callers (FormSet,
	/// DriveResolver, ImageLayout) take the entries after each operator and clear the list.
	/// Written from those callers.
	/// </summary>
	internal class ContentExtractor : ContentStreamParser
	{
		private List<ComponentConverter> keywordsID = new List<ComponentConverter>();
		private List<MemoryDictionary> windowAvailable = new List<MemoryDictionary>();
		private List<PartitionCollection> firstCategory;
		private ViewGuard lastHandler;
		private PartitionCollection previousLock;
		private int uriSet;

		internal ContentExtractor(FileManager keywordsID, int windowAvailable, byte[] firstCategory)
			: base(keywordsID, firstCategory)
		{
			uriSet = windowAvailable;
		}

		/// <summary>The items found so far; the live list.</summary>
		internal List<ComponentConverter> ViewToolbox
		{
			get { return keywordsID; }
		}

		/// <summary>Numeric operands start at index 1; index 0 holds their count.</summary>
		public override void LoadReference(PDFContentStreamOperatorType keywordsID, double[] windowAvailable, List<PdfObject> firstCategory)
		{
			MethodConverter state = captionDisposed.Peek();
			switch (keywordsID)
			{
				case PDFContentStreamOperatorType.SaveGraphicsState:
					MethodConverter saved = new MethodConverter();
					saved.NavigateTextFile(state);
					captionDisposed.Push(saved);
					break;
				case PDFContentStreamOperatorType.RestoreGraphicsState:
					if (captionDisposed.Count > 1)
					{
						captionDisposed.Pop();
					}
					break;
				case PDFContentStreamOperatorType.ConcatenateMatrix:
					if (windowAvailable[0] >= 6)
					{
						state.FormatRegistry.Multiply(new AffineTransform(windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], windowAvailable[5], windowAvailable[6]));
					}
					break;
				case PDFContentStreamOperatorType.MoveTo:
					CloseSubpath();
					StartSubpath(ViewGuard.windowAvailable, state, windowAvailable[1], windowAvailable[2]);
					break;
				case PDFContentStreamOperatorType.LineTo:
					AddPoint(ViewGuard.windowAvailable, state, windowAvailable[1], windowAvailable[2]);
					break;
				case PDFContentStreamOperatorType.CCurveTo:
					AddCurve(state, windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], windowAvailable[5], windowAvailable[6], true);
					break;
				case PDFContentStreamOperatorType.VCurveTo:
					AddCurve(state, 0, 0, windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], false);
					break;
				case PDFContentStreamOperatorType.YCurveTo:
					AddCurve(state, windowAvailable[1], windowAvailable[2], windowAvailable[3], windowAvailable[4], windowAvailable[3], windowAvailable[4], true);
					break;
				case PDFContentStreamOperatorType.CloseSubpath:
					if (this.firstCategory != null && this.firstCategory.Count > 0)
					{
						this.firstCategory.Add(new PartitionCollection(this.firstCategory[0]));
					}
					CloseSubpath();
					break;
				case PDFContentStreamOperatorType.Rectangle:
					CloseSubpath();
					double x = windowAvailable[1], y = windowAvailable[2];
					this.windowAvailable.Add(new MemoryDictionary(ViewGuard.keywordsID, new PartitionCollection[] {
						state.FormatRegistry.TransformPoint(x, y),
						state.FormatRegistry.TransformPoint(x + windowAvailable[3], y + windowAvailable[4]) }));
					break;
				case PDFContentStreamOperatorType.DisplayXObject:
					GroupEditor name = firstCategory.Count > 0 ? firstCategory[0] as GroupEditor : null;
					ViewEditor image = name != null && lastWindow != null ? lastWindow.CheckDeployment(name) as ViewEditor : null;
					if (image != null && image.BuildEmulator("Subtype", null) == "Image")
					{
						// an image fills the unit square of the current transform
						DriveLayout layout = new DriveLayout();
						layout.SortEmulator = image;
						layout.SearchLine = name.EditPage;
						layout.IncreaseForm = image.ToggleMemory("Width");
						layout.SaveComponent = image.ToggleMemory("Height");
						layout.SelectResource = new PartitionCollection[] {
							state.FormatRegistry.TransformPoint(0, 0), state.FormatRegistry.TransformPoint(1, 0),
							state.FormatRegistry.TransformPoint(1, 1), state.FormatRegistry.TransformPoint(0, 1) };
						this.keywordsID.Add(new ActionSet(layout, new AffineTransform(state.FormatRegistry)));
					}
					break;
				case PDFContentStreamOperatorType.Stroke:
				case PDFContentStreamOperatorType.CloseStroke:
				case PDFContentStreamOperatorType.FillNonZero:
				case PDFContentStreamOperatorType.FillNonZero2:
				case PDFContentStreamOperatorType.FillOddEven:
				case PDFContentStreamOperatorType.FillNonZeroStroke:
				case PDFContentStreamOperatorType.CloseFillNonZeroStroke:
				case PDFContentStreamOperatorType.FillEvenOddStroke:
				case PDFContentStreamOperatorType.CloseFillEvenOddStroke:
				case PDFContentStreamOperatorType.EndPath:
					CloseSubpath();
					this.keywordsID.Add(new AspectLayout(new OptionsProvider(this.windowAvailable)) { CheckDeployment = new AffineTransform(state.FormatRegistry) });
					this.windowAvailable = new List<MemoryDictionary>();
					break;
			}
		}

		private void StartSubpath(ViewGuard kind, MethodConverter state, double x, double y)
		{
			firstCategory = new List<PartitionCollection>();
			lastHandler = kind;
			previousLock = new PartitionCollection(x, y);
			firstCategory.Add(state.FormatRegistry.TransformPoint(x, y));
		}

		/// <summary>A straight piece; a polyline and a curve are not mixed in one subpath.</summary>
		private void AddPoint(ViewGuard kind, MethodConverter state, double x, double y)
		{
			if (firstCategory == null || lastHandler != kind)
			{
				PartitionCollection start = previousLock;
				CloseSubpath();
				StartSubpath(kind, state, start == null ? x : start.SearchFile, start == null ? y : start.RebuildToolbar);
			}
			previousLock = new PartitionCollection(x, y);
			firstCategory.Add(state.FormatRegistry.TransformPoint(x, y));
		}

		/// <summary>Adds a cubic piece; for v the first control point is the current point.</summary>
		private void AddCurve(MethodConverter state, double x1, double y1, double x2, double y2, double x3, double y3, bool hasFirst)
		{
			if (!hasFirst && previousLock != null)
			{
				x1 = previousLock.SearchFile;
				y1 = previousLock.RebuildToolbar;
			}
			AddPoint(ViewGuard.firstCategory, state, x1, y1);
			AddPoint(ViewGuard.firstCategory, state, x2, y2);
			AddPoint(ViewGuard.firstCategory, state, x3, y3);
		}

		private void CloseSubpath()
		{
			if (firstCategory != null && firstCategory.Count > 1)
			{
				windowAvailable.Add(new MemoryDictionary(lastHandler, firstCategory.ToArray()));
			}
			firstCategory = null;
		}
	}
}
