/*
 * Base for page renderers: it holds the pending content operators, readiness and stop flags, and
 * events for progress, completion and errors. DrawTile and DrawTileOverlay do nothing here and are
 * meant to be overridden.
 */
using App.Primitives;
using GARSALIX.Components.PDFRender4NET;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ColorModels
{
	internal class PageRendererBase
	{
		protected List<ContentOperator> PendingItems;

		internal bool IsReady = true;

		internal volatile bool ProgressSuppressed = false;

		/// <summary>
		/// Volatile so a flag written on one thread is seen by reads on another without locking.
		/// </summary>
		internal volatile bool IsStopped = false;

		internal event EventHandler<EventArgs> RenderingFinished;

		internal event EventHandler<EventArgs> RenderingProgress;

		internal event EventHandler<PageRenderingErrorEventArgs> ContentStreamRenderingError;

		internal PageRendererBase(List<ContentOperator> contentOperators)
		{
			PendingItems = contentOperators;
			IsReady = true;
		}

		internal virtual void DrawTile(double x, double y, double width, double height, int rotation, Bitmap bitmap, double scaleX, double scaleY)
		{
		}

		internal virtual void DrawTileOverlay(double x, double y, double width, double height, int rotation, Bitmap bitmap, double scaleX, double scaleY)
		{
		}

		/// <summary>
		/// Progress is not reported while ProgressSuppressed is set.
		/// </summary>
		protected void RaiseRenderingProgress()
		{
			if (this.RenderingProgress != null && !ProgressSuppressed)
			{
				this.RenderingProgress(this, new EventArgs());
			}
		}

		/// <summary>
		/// Raised whenever there are subscribers, regardless of ProgressSuppressed.
		/// </summary>
		protected void RaiseRenderingFinished()
		{
			if (this.RenderingFinished != null)
			{
				this.RenderingFinished(this, new EventArgs());
			}
		}
	}
}
