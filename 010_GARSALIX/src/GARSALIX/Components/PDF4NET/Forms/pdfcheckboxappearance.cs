/*
 * Describes how a check box form field is drawn: it defaults the appearance font to ZapfDingbats
 * and, when bound to a widget annotation, centers that widget's caption and text.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Common;
using GARSALIX.Components.PDF4NET.Graphics.Effects;
using GARSALIX.Components.PDF4NET.Graphics.Images;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Summary description for PDFCheckBoxAppearance.
	/// </summary>
	public class PDFCheckBoxAppearance : PDFFieldAppearance
	{
		private string checkOnSymbol;

		public PDFCheckBoxAppearance()
		{
			font = new PDFFont(FontFace.ZapfDingbats,0);
			checkOnSymbol = "";
		}
		
		/// <summary>
		/// Chains to the parameterless constructor first, so the ZapfDingbats font is set before
		/// the widget is stored and its alignment changed.
		/// </summary>
		internal PDFCheckBoxAppearance(PDFWidgetAnnotation widgetAnnotation):this()
		{
			this.widgetAnnotation = widgetAnnotation;

			widgetAnnotation.CaptionConfig.Align = FieldTextAlign.Center;
			widgetAnnotation.SetTextAlign(FieldTextAlign.Center);
		}
		
		/// <summary>
		/// Gets or sets CheckOnSymbol
		/// </summary>
		internal string CheckOnSymbol
		{
			get
			{
				return checkOnSymbol;
			}
			set
			{
				checkOnSymbol = value;
			}
		}
	}
}
