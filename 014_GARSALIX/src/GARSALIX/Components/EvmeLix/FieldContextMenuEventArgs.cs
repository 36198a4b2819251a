/*
 * Event data for a context-menu request on a form field widget: it carries the widget and mouse
 * position. Field and Page are read from the widget on each access.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;
using System.Drawing;

namespace GARSALIX.Components.EvmeLix
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	public class FieldContextMenuEventArgs : EventArgs
	{
		private PDFFieldWidget fieldWidget;

		private Point mousePosition;

		public PDFFieldWidget FieldWidget
		{
			get
			{
				return this.fieldWidget;
			}
		}

		/// <summary>
		/// Reading this with a null widget throws NullReferenceException, and the same holds for
		/// Page.
		/// </summary>
		public PDFField Field
		{
			get
			{
				return this.fieldWidget.Field;
			}
		}

		public PDFPage Page
		{
			get
			{
				return this.fieldWidget.Page;
			}
		}

		public Point MousePosition
		{
			get
			{
				return this.mousePosition;
			}
		}

		internal FieldContextMenuEventArgs(PDFFieldWidget fieldWidget, Point mousePosition)
		{
			this.fieldWidget = fieldWidget;
			this.mousePosition = mousePosition;
		}
	}
}
