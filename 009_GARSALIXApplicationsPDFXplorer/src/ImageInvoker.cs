/*
 * Shows one bitmap in a PagePictureView with a caption label under it, and passes the bitmap, a
 * FileLayout and the caption text straight through to those two child controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

#nullable disable

namespace GARSALIX.Applications.PDFXplorer
{
	public class ImageInvoker : XtraUserControl
	{
		private LabelControl captionLabel = null;
		private PagePictureView pictureView = null;
		private System.ComponentModel.IContainer components = null;

		public ImageInvoker()
		{
			InitializeComponent();
		}

		internal Bitmap UncheckView // Bitmap UncheckView ()
		{
			get
			{
				return pictureView.FreeWindow;
			} // UncheckView.get
			set
			{
				// The control takes ownership of the bitmap: the previous one is disposed on
				// replacement, so callers must not use it afterward, while reassigning the same
				// bitmap keeps it alive.
				if (pictureView.FreeWindow != null && !ReferenceEquals(pictureView.FreeWindow, value))
				{
					pictureView.FreeWindow.Dispose();
				}
				pictureView.FreeWindow = value;
			} // UncheckView.set
		} // Bitmap UncheckView ()

		/// <summary>
		/// Passes a FileLayout through to the picture view.
		/// </summary>
		internal FileLayout DetachView // FileLayout DetachView ()
		{
			get
			{
				return pictureView.CheckOutline;
			} // DetachView.get
			set
			{
				pictureView.CheckOutline = value;
			} // DetachView.set
		} // FileLayout DetachView ()


		internal String AllocateQueue // String AllocateQueue ()
		{
			get { return captionLabel.Text; }
			set { captionLabel.Text = value; }
		} // String AllocateQueue ()


		protected override void Dispose(Boolean disposing) // void Dispose (Boolean )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		} // void Dispose (Boolean )

		/// <summary>
		/// The picture spans y 8 to 789 and the caption starts at 794, leaving a 5-pixel gap inside
		/// the 933 by 832 control.
		/// </summary>
		private void InitializeComponent() // void InitializeComponent ()
		{
			captionLabel = new LabelControl();
			pictureView = new PagePictureView();
			SuspendLayout();
			captionLabel.Anchor = AnchorStyles.None;
			captionLabel.Location = new Point(8, 794);
			captionLabel.Name = TextFileSerializer.ShowBuilder(594079);
			captionLabel.Size = new Size(917, 21);
			captionLabel.TabIndex = 3;
			captionLabel.Text = TextFileSerializer.ShowBuilder(1317);
			pictureView.Anchor = AnchorStyles.None;
			pictureView.Location = new Point(8, 8);
			pictureView.Name = TextFileSerializer.ShowBuilder(594094);
			pictureView.Size = new Size(917, 781);
			pictureView.TabIndex = 2;
			AutoScaleDimensions = new SizeF(7F, 14F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pictureView);
			Controls.Add(captionLabel);
			Name = TextFileSerializer.ShowBuilder(594117);
			Size = new Size(933, 832);
			ResumeLayout(false);
			PerformLayout();
		} // void InitializeComponent ()
	} // class ImageInvoker
} // namespace GARSALIX.Applications.PDFXplorer
