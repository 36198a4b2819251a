using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// How PDFPageView shows annotation tooltips: colours, owner drawing and the title/text taken
	/// from the annotation (author and contents for markup annotations).
	/// </summary>
	public class PDFAnnotationToolTip : INotifyPropertyChanged
	{
		private Color backColor = SystemColors.Info;

		private Color foreColor = SystemColors.InfoText;

		private bool ownerDraw;

		public event PropertyChangedEventHandler PropertyChanged;

		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.OnPropertyChanged("BackColor"); }
		}

		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.OnPropertyChanged("ForeColor"); }
		}

		public bool OwnerDraw
		{
			get { return this.ownerDraw; }
			set { this.ownerDraw = value; this.OnPropertyChanged("OwnerDraw"); }
		}

		public virtual string GetAnnotationTitle(PDFAnnotation annotation)
		{
			PDFMarkupAnnotation markup = annotation as PDFMarkupAnnotation;
			return markup != null ? markup.Author : "";
		}

		public virtual string GetAnnotationToolTip(PDFAnnotation annotation)
		{
			return annotation == null ? "" : annotation.Contents;
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	public class AnnotationToolTipPopupEventArgs : EventArgs
	{
		internal AnnotationToolTipPopupEventArgs(PDFAnnotation annotation, bool cancel, Size toolTipSize)
		{
			this.Annotation = annotation;
			this.Cancel = cancel;
			this.ToolTipSize = toolTipSize;
		}

		public PDFAnnotation Annotation { get; private set; }

		public bool Cancel { get; set; }

		public Size ToolTipSize { get; set; }
	}

	public class AnnotationToolTipDrawEventArgs : EventArgs
	{
		internal AnnotationToolTipDrawEventArgs(PDFAnnotation annotation, Rectangle bounds, System.Drawing.Graphics graphics, Font font, string toolTipText)
		{
			this.Annotation = annotation;
			this.Bounds = bounds;
			this.Graphics = graphics;
			this.Font = font;
			this.ToolTipText = toolTipText;
		}

		public PDFAnnotation Annotation { get; private set; }

		public Rectangle Bounds { get; private set; }

		public System.Drawing.Graphics Graphics { get; private set; }

		public Font Font { get; private set; }

		public string ToolTipText { get; private set; }
	}
}
