/*
 * The widget list of one field. It rejects widgets that already belong to a field or whose type
 * does not match the field's type. On insert and remove it keeps the field's /Kids array and each
 * widget's /Parent entry in step with the list, and it also removes the widget from its page when
 * the widget is removed.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Annotations;
using System;

namespace GARSALIX.Components.EvmeLix.Forms
{
	public class PDFFieldWidgetCollection : PDFCollection<PDFFieldWidget, PDFField>
	{
		internal PDFFieldWidgetCollection(PDFField field) : base(field)
		{
		}

		protected override void InsertItem(int index, PDFFieldWidget newItem)
		{
			// Any widget that already has a Field is rejected; the message only distinguishes this
			// field from another one.
			if (newItem.Field != null)
			{
				if (newItem.Field == this.parent)
				{
					throw new ArgumentException("The field widget cannot be added twice to the same field");
				}
				throw new ArgumentException("The field widget already belongs to another field. First remove the widget from the first field and then add it to this field.");
			}
			else
			{
				// Each specialised widget type may join only the matching field type; a widget of
				// none of these types passes every check.
				if (this.parent.Type != PDFFieldType.Signature && newItem is PDFSignatureWidget)
				{
					throw new ArgumentException("A PDFSignatureWidget can be added only to a PDFSignatureField.");
				}
				if (this.parent.Type != PDFFieldType.TextBox && newItem is PDFTextBoxWidget)
				{
					throw new ArgumentException("A PDFTextBoxWidget can be added only to a PDFTextBoxField.");
				}
				if (this.parent.Type != PDFFieldType.PushButton && newItem is PDFPushButtonWidget)
				{
					throw new ArgumentException("A PDFPushButtonWidget can be added only to a PDFPushButtonField.");
				}
				if (this.parent.Type != PDFFieldType.DropDownList && newItem is PDFDropDownListWidget)
				{
					throw new ArgumentException("A PDFDropDownListWidget can be added only to a PDFDropDownListField.");
				}
				if (this.parent.Type != PDFFieldType.CheckBox && newItem is PDFCheckBoxWidget)
				{
					throw new ArgumentException("A PDFCheckBoxWidget can be added only to a PDFCheckBoxField.");
				}
				if (newItem is PDFRadioButtonItem)
				{
					if (this.parent.Type != PDFFieldType.RadioButton)
					{
						throw new ArgumentException("A PDFRadioButtonItem can be added only to a PDFRadioButtonListField.");
					}
					// For radio items, the item is also appended to /Kids and linked back through
					// /Parent, but only when /Kids already exists.
					PDFArray radioKids = this.parent.GetCosObject().Dictionary.GetArray("/Kids", null);
					if (radioKids != null && radioKids.IndexOf(newItem.GetAnnotationCosObject()) == -1)
					{
						radioKids.Add(newItem.GetAnnotationCosObject());
						newItem.GetAnnotationCosObject().Dictionary.SetCosObject("/Parent", this.parent.GetCosObject());
					}
				}
				// A widget already in the list is not inserted a second time.
				if (this.IndexOf(newItem) != -1)
				{
					return;
				}
				// When the widget is the field's own dictionary (field and widget merged), it is
				// never put into /Kids. Otherwise the code relies on /Kids existing after
				// RefreshWidgetPlacement, because a missing array would throw
				// NullReferenceException here.
				if (newItem.GetAnnotationCosObject() != this.parent.GetCosObject())
				{
					this.parent.RefreshWidgetPlacement();
					PDFArray kids = this.parent.GetCosObject().Dictionary.GetArray("/Kids", null);
					if (kids.IndexOf(newItem.GetAnnotationCosObject()) == -1)
					{
						kids.Add(newItem.GetAnnotationCosObject());
						newItem.GetAnnotationCosObject().Dictionary.SetCosObject("/Parent", this.parent.GetCosObject());
					}
				}
				base.InsertItem(index, newItem);
				// Field is set only after the base insert, so it stays null while the item is
				// being added to the list.
				newItem.Field = this.parent;
				// The existing appearance is kept unless it is missing or the /Parent of the first
				// ancestor carries an /XFA entry; in those cases a new appearance is built.
				PDFCosObject parentObject = this.parent.GetAncestorChain()[0].Dictionary["/Parent"] as PDFCosObject;
				if (newItem.Appearance != null && (parentObject == null || parentObject.Dictionary["/XFA"] == null))
				{
					return;
				}
				newItem.CreateAppearance();
				return;
			}
		}

		/// <summary>
		/// This replaces an item by swapping only the Field links; it skips the type checks and
		/// does not touch /Kids or /Parent.
		/// </summary>
		protected override void SetItem(int index, PDFFieldWidget newItem)
		{
			PDFFieldWidget oldWidget = base.Items[index];
			oldWidget.Field = null;
			base.SetItem(index, newItem);
			newItem.Field = this.parent;
		}

		/// <summary>
		/// The order is: refresh placement on the owning field, detach the widget, remove it from
		/// /Kids, drop its /Parent entry, remove it from its page's annotations, and only then
		/// remove it from the list.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			PDFFieldWidget widget = base.Items[index];
			widget.Field.RefreshWidgetPlacement();
			widget.Field = null;
			PDFArray kids = this.parent.GetCosObject().Dictionary.GetArray("/Kids", null);
			kids.Remove(widget.GetAnnotationCosObject());
			widget.GetAnnotationCosObject().Dictionary.RemoveEntry("/Parent");
			if (widget.Page != null)
			{
				widget.Page.Annotations.Remove(widget);
			}
			base.RemoveItem(index);
		}

		/// <summary>
		/// Only placement is refreshed before the list is emptied; each widget's Field, /Kids and
		/// /Parent are left as they were.
		/// </summary>
		protected override void ClearItems()
		{
			this.parent.RefreshWidgetPlacement();
			base.ClearItems();
		}
	}
}
