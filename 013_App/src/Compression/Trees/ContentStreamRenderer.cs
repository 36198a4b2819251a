using System;
using System.Collections;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;

namespace Compression.Trees
{
	/// <summary>
	/// Draws a content stream straight onto a Graphics that already maps PDF user space: the
	/// stream is read into a display list (Pens.ContentStreamProcessor) and the list is replayed
	/// by App.Parsing.PageRenderer. Used for pages drawn directly, annotation appearances and
	/// Type 3 glyphs.
	/// </summary>
	internal class ContentStreamRenderer
	{
		private byte[] content;
		private PDFDictionary resources;
		private Hashtable resourceCache;
		private System.Drawing.Graphics graphics;
		private double alpha;
		private double strokeAdjustment;
		private bool ignoreBlendModes;
		private bool printing;
		private List<App.Primitives.ContentOperator> operators = new List<App.Primitives.ContentOperator>();

		internal event EventHandler<PageRenderingErrorEventArgs> ContentStreamRenderingError;

		internal Dictionary<string, string> SubstituteFonts { get; set; }

		/// <param name="alpha">The opacity the drawing starts with (0.5 for highlight annotations).</param>
		/// <param name="strokeAdjustment">Added to every line width (the printer's pen adjustment).</param>
		internal ContentStreamRenderer(byte[] content, PDFDictionary resources, Hashtable resourceCache, System.Drawing.Graphics graphics, double alpha, double strokeAdjustment, bool ignoreBlendModes, bool printing)
		{
			this.content = content;
			this.resources = resources;
			this.resourceCache = resourceCache;
			this.graphics = graphics;
			this.alpha = alpha;
			this.strokeAdjustment = strokeAdjustment;
			this.ignoreBlendModes = ignoreBlendModes;
			this.printing = printing;
		}

		internal void Render()
		{
			App.Graphics.PdfGraphicsState state = new App.Graphics.PdfGraphicsState();
			state.FillAlpha = this.alpha;
			state.StrokeAlpha = this.alpha;
			state.StrokeAdjustment = this.strokeAdjustment;
			Pens.ContentStreamProcessor processor = new Pens.ContentStreamProcessor(this.content, false, this.resources, this.resourceCache, null, state, this.operators, true);
			processor.SubstituteFonts = this.SubstituteFonts;
			processor.ContentStreamProcessingError += this.OnError;
			processor.ReadContent();
			processor.Release();
			using (App.Parsing.PageRenderer renderer = new App.Parsing.PageRenderer(this.operators, 0.0, 0.0, this.ignoreBlendModes, this.printing))
			{
				renderer.ContentStreamRenderingError += this.OnError;
				renderer.BeginRender(this.graphics, double.MinValue, double.MinValue, double.MaxValue, double.MaxValue);
			}
		}

		internal void Release()
		{
			for (int i = 0; i < this.operators.Count; i++)
			{
				this.operators[i].Release();
			}
			this.operators.Clear();
			this.content = null;
		}

		private void OnError(object sender, PageRenderingErrorEventArgs e)
		{
			if (this.ContentStreamRenderingError != null)
			{
				this.ContentStreamRenderingError(this, e);
			}
		}
	}
}
