/*
 * Event data for a mouse click on a form field widget: it carries the widget, the button pressed
 * and the mouse position. Field and Page are not stored; they are read from the widget each time
 * they are accessed.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Components.EvmeLix
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	public class FieldClickEventArgs : EventArgs
	{
		private PDFFieldWidget fieldWidget;

		private MouseButtons mouseButton;

		private Point mousePosition;

		public PDFFieldWidget FieldWidget
		{
			get
			{
				return this.fieldWidget;
			}
		}

		/// <summary>
		/// Field and Page go through fieldWidget, so they throw NullReferenceException if the args
		/// were built with a null widget.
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

		public MouseButtons MouseButton
		{
			get
			{
				return this.mouseButton;
			}
		}

		public Point MousePosition
		{
			get
			{
				return this.mousePosition;
			}
		}

		internal FieldClickEventArgs(PDFFieldWidget fieldWidget, MouseButtons mouseButton, Point mousePosition)
		{
			this.fieldWidget = fieldWidget;
			this.mouseButton = mouseButton;
			this.mousePosition = mousePosition;
		}
	}
}
