/*
 * Helpers that forward drawing calls to a DirectoryStream set through ExtractControl. Each helper
 * turns colours into MenuItemInfo or PathLoader objects and passes bounds to the renderer. The
 * renderer must be assigned before any helper is called, because every helper except the
 * early-returning path in RebuildToolbar dereferences it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class ServerStack
	{
		private DirectoryStream renderer;
		internal ServerStack()
		{
		}

		internal DirectoryStream ExtractControl
		{
			get { return renderer; }
			set { renderer = value; }
		}

		/// <summary>
		/// Wraps the colour and a looked-up number in a MenuItemInfo and passes it with the box to
		/// the renderer's AttachView.
		/// </summary>
		internal void SearchFile(double x, double y, double width, double height, MethodSerializer color)
		{
			MenuItemInfo pen = new MenuItemInfo(color, QueueHelper.ToggleAssistant(1273117));
			this.renderer.AttachView(pen, x, y, width, height);
		}

		internal void RebuildToolbar(double x, double y, double width, double height, MethodSerializer color)
		{
			// A width equal to a looked-up value makes the method return without touching the
			// renderer.
			if (width == QueueHelper.ToggleAssistant(1273125))
				return;
			PathLoader brush = new PathLoader(color);
			this.renderer.ExitProject(null, brush, x, y, width, height, QueueHelper.ToggleAssistant(1273133));
		}

		internal void ToggleDialog(string text, OptionsTree font, double x, double y, double width, double height, double textWidth, TemplateContext position, MethodSerializer textColor, MethodSerializer backColor)
		{
			// Supplies a default alignment by casting a looked-up integer to ActivityEventArgs,
			// then delegates to the full overload.
			ToggleDialog(text, font, x, y, width, height, textWidth, (ActivityEventArgs)QueueHelper.SearchFile(1273141), position, textColor, backColor);
		}

		internal void ToggleDialog(string text, OptionsTree font, double x, double y, double width, double height, double textWidth, ActivityEventArgs alignment, TemplateContext position, MethodSerializer textColor, MethodSerializer backColor)
		{
			PathLoader textBrush = new PathLoader(textColor);
			PathLoader backBrush = null;
			// A null backColor leaves backBrush null, and null is then what the renderer's
			// ExitProject calls receive.
			if (backColor != null)
				backBrush = new PathLoader(backColor);

			double fontHeight = font.SaveConnection;

			EditorScope format = new EditorScope(font, null, textBrush);

			DriveTable layout = new DriveTable();
			layout.ToggleBitmap = alignment;
			layout.IncreaseXmlFile = position;
			// Picks the horizontal anchor: x plus width divided by a looked-up amount for
			// windowAvailable, the right edge x + width for firstCategory, and x for keywordsID or
			// any other value.
			switch (alignment)
			{
				case ActivityEventArgs.windowAvailable:
					layout.OpenNetwork = x + width / QueueHelper.ToggleAssistant(1273145);
					break;
				case ActivityEventArgs.firstCategory:
					layout.OpenNetwork = x + width;
					break;
				case ActivityEventArgs.keywordsID:
				default:
					layout.OpenNetwork = x;
					break;
			}
			// For one position value, a strip of textWidth by fontHeight is drawn at y, offset
			// from x by width and textWidth each divided by looked-up amounts, and the text row is
			// y. For the second value, the strip sits at the bottom (y + height - fontHeight) and
			// the text row is set from fontHeight times a looked-up factor. For any other value
			// ListActivity is never assigned.
			if ((int)position == QueueHelper.SearchFile(1273153))
			{
				this.renderer.ExitProject(null, backBrush, (x + width / QueueHelper.ToggleAssistant(1273157)) - (textWidth / QueueHelper.ToggleAssistant(1273165)), y, textWidth, fontHeight, QueueHelper.ToggleAssistant(1273173));
				layout.ListActivity = y;
			}
			if ((int)position == QueueHelper.SearchFile(1273181))
			{
				this.renderer.ExitProject(null, backBrush, (x + width / QueueHelper.ToggleAssistant(1273185)) - (textWidth / QueueHelper.ToggleAssistant(1273193)), (y + height) - fontHeight, textWidth, fontHeight, QueueHelper.ToggleAssistant(1273201));
				layout.ListActivity = (y + height) - fontHeight * QueueHelper.ToggleAssistant(1273209);
			}
			this.renderer.UncheckTextFile(text, format, layout);
		}

	}
}
