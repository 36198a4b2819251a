using System;
using System.Collections.Generic;
using System.Drawing;

using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;

using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Document form field of pushbutton type
	/// </summary>
	public class PDFPushButtonField : PDFField
	{
		/// <summary>
		/// Initializes a new instance of PDFPushButtonField
		/// </summary>
		/// <param name="name">The name</param>
		public PDFPushButtonField(String name) : base(name)
		{
            // The widget dictionary is filled in before the widget list is rebuilt, so the widget
            // built from it already reads as a push button.
            this.PrintAssistant(name);
			base.Type = PDFFieldType.PushButton;
            this.DeleteToolbar[Core.PDFNames .FT] = Core.PDFNames .Btn;
            // Bit 17 of the field flags (value 65536) marks a button field as a push button rather
            // than a check box or radio button.
            this.DeleteToolbar[Core.PDFNames.Ff] = new Core.Cos.PDFCosNumber(65536); //Push button
            this.DeleteToolbar[Core.PDFNames .Type] = Core.PDFNames .Annot;
            this.DeleteToolbar[Core.PDFNames .Subtype] = Core.PDFNames .Widget;
            // Highlight mode starts as Invert, which the widget's HighlightMode getter reads back
            // as "I".
            this.DeleteToolbar[Core.PDFNames .H] = Core.PDFNames .I;
            // A 1 by 1 placeholder rectangle keeps the annotation valid until the caller sets real
            // bounds.
            this.DeleteToolbar[Core.PDFNames .Rect] = new Core.Cos.PDFCosArray(new double[] { 0, 0, 1, 1 }); 
            // Annotation flag 4 is the Print bit, so the button appears when the document is
            // printed.
            this.DeleteToolbar[Core.PDFNames .F] = new Core.Cos.PDFCosNumber(4);
            this.DeleteToolbar[Core.PDFNames .T] = new Core.Cos.PDFCosString(name); 
            Core.Cos.PDFCosDictionary managerMap = new Core.Cos.PDFCosDictionary();
            // Border style Solid with a width of 1 point.
            managerMap[Core.PDFNames .S] = Core.PDFNames.S; 
			managerMap[Core.PDFNames.W] = new Core.Cos.PDFCosNumber(1);
            this.DeleteToolbar[Core.PDFNames .BS] = managerMap;
			this.OrderNetwork = Win .MemoryProvider .CleanMemory((Core .Cos .PDFCosDictionary) this.DeleteToolbar);
            this.ReplaceBuilder();
            // The widget list is only rebuilt by the call above, so Widgets[0] must be accessed
            // after it.
            this.Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			this.Widgets[0].TextColor = new PDFRgbColor((byte)0, (byte)0, (byte)0);
		}

		/// <summary>
		/// Initializes a new instance of PDFPushButtonField
		/// </summary>
		/// <param name="name">The name</param>
		/// <param name="dictionary">Backing Cos Dictionary</param>
		internal PDFPushButtonField(String name, Core.Cos.PDFCosDictionary dictionary, Boolean isCreatedByName)
			: base(name)
		{
			base.Type =  PDFFieldType.PushButton;
			// Wraps an existing dictionary from a loaded document, so no entries are written here;
			// values already in the file are kept.
			this.DeleteToolbar  = dictionary ;
            // Only fields created by name need the name stored and the backing object derived;
            // otherwise the base constructor's state stands.
            if (isCreatedByName)
            {
                this.name = name;
                this.OrderNetwork = Win .MemoryProvider.CleanMemory(this.DeleteToolbar);
            }
            this.ReplaceBuilder();
		}

		/// <summary>
		/// Retrieves the caption for a push button field
		/// </summary>
		public String Caption
		{
			get 
			{
				return (this.Widgets[0] as PDFPushButtonWidget).Caption;
			}
			set 
			{
				(this.Widgets[0] as PDFPushButtonWidget).Caption = value;			
			}
		}

		/// <summary>
		/// Retrieve or set an alternate field name to be used in place of the actual field name wherever the field
		/// must be identified to the user. This text is also useful when extracting the document's contents in
		/// support of accessibility to users with disabilities or for other purposes.
		/// </summary>
		public override String AlternateName
		{
			get
			{
				// Falls back to the caption when no alternate name is set, so an unnamed button is
				// still identified by its label.
				String result = base.AlternateName;
				if (result == "")
				{
					result = Caption;
				}
				return result;
			}
			set
			{
				base.AlternateName = value;
			}
		}
	}
}
