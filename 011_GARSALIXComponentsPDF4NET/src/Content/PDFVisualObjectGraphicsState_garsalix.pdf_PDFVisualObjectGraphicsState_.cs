/*
 * Holds graphics state for a visual object: fill and stroke alpha, the clipping path and an
 * internal string. Every setter is internal, so code outside this assembly can only read these
 * values.
 */
using GARSALIX.Components.PDF4NET.Content.Objects;
using System.Runtime;
namespace GARSALIX.Components.PDF4NET.Content
{
	public class PDFVisualObjectGraphicsState
	{
		private double fillAlpha;
		private double strokeAlpha;
		private PDFPathVisualObject clippingPath;
		private string saveConfig;
		/// <summary>
		/// Code outside this assembly cannot create instances; alphas start at 0 and the path and
		/// string at null.
		/// </summary>
		internal PDFVisualObjectGraphicsState()
		{
		}
		public double FillAlpha
		{
			get
			{
				return this.fillAlpha;
			}
			internal set
			{
				this.fillAlpha = value;
			}
		}
		public double StrokeAlpha
		{
			get
			{
				return this.strokeAlpha;
			}
			internal set
			{
				this.strokeAlpha = value;
			}
		}
		public PDFPathVisualObject ClippingPath
		{
			get
			{
				return this.clippingPath;
			}
			internal set
			{
				this.clippingPath = value;
			}
		}
		internal string SaveConfig
		{
			get
			{
				return this.saveConfig;
			}
			set
			{
				this.saveConfig = value;
			}
		}
	}
}
