using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represent a pushbutton field.
	/// </summary>
	public class PDFPushButtonField : PDFField
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="name">Field's name.</param>
		public PDFPushButtonField(string name) : base(name)
		{
			RemoveCondition(name);
			Type = PDFFieldType.PushButton;
			CleanProject[PDFNames.FT] = PDFNames.Btn;
			// Field flags bit 17 (value 65536) marks this button field as a push button rather
			// than a check box or radio button.
			CleanProject[PDFNames.Ff] = new PDFCosNumber(1 << 16);
			CleanProject[PDFNames.Type] = PDFNames.Annot;
			CleanProject[PDFNames.Subtype] = PDFNames.Widget;
			// Default highlight mode is Invert, matching the "/I" case that HighlightMode reads
			// back.
			CleanProject[PDFNames.H] = PDFNames.I;
			// A placeholder 1x1 rectangle keeps the widget dictionary valid until real bounds are
			// assigned.
			CleanProject[PDFNames.Rect] = new PDFCosArray(new double[]{0,0,1,1});
			// Annotation flag bit 3 (value 4) makes the widget print along with the page.
			CleanProject[PDFNames.F] = new PDFCosNumber(1 << 2);
			CleanProject[PDFNames.T] = new PDFCosString(name);
			PDFCosDictionary dictionary = new PDFCosDictionary();
			dictionary[PDFNames.S] = PDFNames.S;
			dictionary[PDFNames.W] = new PDFCosNumber(1);
			CleanProject[PDFNames.BS] = dictionary;

			// Runs only after every key above is set, so it sees the complete field-and-widget
			// dictionary.
			FindTreeNode = MethodSerializer.ClearEditor(CleanProject);
			SplitSymbol();
			// set default properties
			Widgets[0].Font = new PDF4NET.Graphics.PDFStandardFont(PDF4NET.Graphics.PDFStandardFontFace.Helvetica, 10);
			Widgets[0].TextColor = new PDF4NET.Graphics.PDFRgbColor(0, 0, 0);
		}
		/// <summary>
		/// Wraps an existing dictionary instead of building one; only when merging are the name and
		/// tree node refreshed from it.
		/// </summary>
		internal PDFPushButtonField(string name,PDFCosDictionary dictionary , bool isMerging):base(name)
		{
			Type = PDFFieldType.PushButton;
			CleanProject = dictionary;
			if (isMerging)
			{	
				this.name = name;
				FindTreeNode = MethodSerializer.ClearEditor(CleanProject);
			}
			SplitSymbol();
		}
		/// <summary>
		/// Gets or sets the text caption of the pushbutton.
		/// </summary>
		/// <remarks>
		/// This is a shortcut for PDFFieldWidget.Caption.
		/// </remarks>
		public string Caption 
		{
			get
			{
				return ((PDFPushButtonWidget)Widgets[0]).Caption;
			}
			set
			{ 
				((PDFPushButtonWidget)Widgets[0]).Caption = value; 
			}
		}
		/// <summary>
		/// Gets or sets the alternate field name. If not specified, the alternate name equals
		/// the value returned by the Caption property.
		/// </summary>
		public override string AlternateName
		{
			get
			{
				string alt = base.AlternateName;
				// An empty stored alternate name falls back to the caption, so a button with
				// neither returns an empty string.
				if(alt == "") alt = this.Caption;
				return alt;
			}
			set
			{
				base.AlternateName = value;
			}
		}
	}
}
