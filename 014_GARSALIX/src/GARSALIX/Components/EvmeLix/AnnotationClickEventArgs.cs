using System;
using System.Windows.Forms;

using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Provides data for an <code>Click</code> event that occurs when user click over a annotation.
	/// Contains information about Annotation clicked and mouse button clicked.
	/// </summary>
	public class AnnotationClickEventArgs : EventArgs
	{

		#region Attributes

		/// <summary>
		/// Contains the Annotation clicked.
		/// </summary>
		private PDFAnnotation annotation;

		/// <summary>
		/// Contains the mouse button clicked.
		/// </summary>
		private MouseButtons mouseButton;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="clickedAnnotation">Clicked annotation</param>
		/// <param name="button">Mouse button pressed</param>
		internal AnnotationClickEventArgs(PDFAnnotation clickedAnnotation, MouseButtons button)
		{
			// Stored unchanged; whatever annotation and button the caller passes is returned to
			// handlers.
			this.annotation = clickedAnnotation;
			this.mouseButton = button;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Annotation to whose click refers. To identify the type of annotation, you need to make an cast to annotation type.
		/// </summary>
		public PDFAnnotation Annotation
		{
			get
			{
				return annotation;
			}
		}

		/// <summary>
		/// Mouse button pressed during click.
		/// </summary>
		public MouseButtons MouseButton
		{
			get
			{
				return mouseButton;
			}
		}

		#endregion

	}
}
