using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The picture view of ImageInvoker (which typed it TemplateType, a tree-node class in 009): shows a
	/// page's bitmap, scaled down to fit and centred, and holds the page it was made from (ImageInvoker
	/// typed that MenuItemScope, the left-out creation-side page; the reader's page is FileLayout, as in
	/// ProjectSet's page strip).
	/// </summary>
	public class PagePictureView : System.Windows.Forms.Control
	{
		private Bitmap image;

		public PagePictureView()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		internal Bitmap FreeWindow
		{
			get { return image; }
			set
			{
				image = value;
				Invalidate();
			}
		}

		internal FileLayout CheckOutline { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (image == null) return;
			double scale = Math.Min(1.0, Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height));
			int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
			e.Graphics.DrawImage(image, (ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
		}
	}
}
