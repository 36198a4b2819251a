/*
 * Packages what a context-menu request on a PDF annotation needs: the annotation itself and the
 * mouse position. Internal code sets both at construction, and subscribers can only read them.
 */
using System;
using System.Drawing;
using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	public class AnnotationContextMenuEventArgs : EventArgs
	{
		private PDFAnnotation annotation;

		private Point mousePosition;

		public PDFAnnotation Annotation
		{
			get
			{
				return this.annotation;
			}
		}

		public Point MousePosition
		{
			get
			{
				return this.mousePosition;
			}
		}

		internal AnnotationContextMenuEventArgs(PDFAnnotation annotation, Point mousePosition)
		{
			this.annotation = annotation;
			this.mousePosition = mousePosition;
		}
	}
}
