using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Class representing the widget of a drop-down list field in an AcroForm.
	/// </summary>
	public class PDFDropDownListWidget : PDFFieldWidget
	{
		#region Constructors
		/// <summary>
		/// Initializes an instance of the <see cref="PDFDropDownListWidget"/> class.
		/// </summary>
		public PDFDropDownListWidget()
			: base()
		{
		}

		internal PDFDropDownListWidget(PDFCosDictionary widgetDictionary)
			: base(widgetDictionary)
		{
		}
		#endregion	

		#region Properties
		internal PDFDropDownListField DropDownField
		{
			get { return Field as PDFDropDownListField; }
		}
		#endregion

		#region Internal Methods
		
		/// <summary>
		/// Creates the normal appearance of the widget.
		/// </summary>
		internal override void PublishEmulator()
		{
			// Nothing is drawn when the rectangle reports this state.
			if (RebuildPartition.ToggleFunction)
				return;
			PDFStandardRectangle rect = RebuildPartition;
			double width = rect.Width;
			double height = rect.Height;
			// At a quarter or three-quarter turn the appearance is drawn in the rotated frame, so
			// width and height are swapped; a 100 x 20 box becomes 20 x 100.
			switch (Rotation)
			{
				case 90:
				case 270:
				case -90:
				case -270:
					double temp = width;
					width = height;
					height = temp;
					break;
			}
			NormalAppearance = new PDFAnnotationAppearance(width, height);
			NormalAppearance.Canvas.ShowPane();

			PDFCosArray matrix = RegisterDomain();
			appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
			ResolveServer(appearance);
			// The returned margins are left, bottom, right, top, in that order, going by how they
			// are used below; the text area is the box with them removed.
			double[] margins = UpdateDevice(appearance, false);
			PageHelper.FreeEditor(appearance.Canvas.ToggleFunction.InternalStream,
				margins[0], margins[1], width - margins[0] - margins[2], height - margins[1] - margins[3], 0);
			PageHelper.ReplaceStub(appearance.Canvas.ToggleFunction.InternalStream);

			// With no font or no selection only the box is drawn and no text is written.
			if (Font == null || DropDownField.SelectedIndex == -1)
				return;

			// Set the default resource dictionary entry to indicate that the font is available to all the content streams.
			PDFCosDictionary resources = QuoteComponent[PDFNames.DR] as PDFCosDictionary;
			if (resources == null)
			{
				resources = new PDFCosDictionary();
				QuoteComponent[PDFNames.DR] = resources;
			}
			PDFCosDictionary fontDic = resources[PDFNames.Font] as PDFCosDictionary;
			// Adds this font to any font dictionary already in DR, keeping the fonts it holds.
			if (fontDic == null)
			{
				fontDic = new PDFCosDictionary();
				resources[PDFNames.Font] = fontDic;
			}
			fontDic[Font.FreeStream] = Font.RebuildSolution;


			// Set the default appearance string associated to the field.
			string info = DeleteDomain(Font, TextColor);

			QuoteComponent[PDFNames.DA] = new PDFCosString(info);

			// Draw the text,
			// checking first whether or not the current font supports the text' characters.
			string text = DropDownField.SelectedItem.Name;
			PDFFont font = appearanceFont;
			if (font == null)
			{
				font = Font;
				PDFTrueTypeFont trueTypeFont = font as PDFTrueTypeFont;
				if (trueTypeFont != null)
				{
					bool hasWideChars = false;
					for (int index = 0; index < text.Length; index++)
					{

						// A code above 255 cannot be written with a single-byte encoding, so the
						// font is swapped for the one from BatchBuildMenu.
						if (text[index] > 255)
						{
							hasWideChars = true;
							break;
						}
					}
					if (hasWideChars || !trueTypeFont.SortPartition.BuildForm(text))
						font = trueTypeFont.BatchBuildMenu();
				}
			}
			// Called with the text before its bytes are written, so the chosen font knows which
			// characters are used.
			font.FindControl(text);

			// Set the appropriate the resources
			PDFCosDictionary streamResources = appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if (streamResources == null)
			{
				streamResources = new PDFCosDictionary();
				appearance.ContentStreamContainer[PDFNames.Resources] = streamResources;
			}
			PDFCosDictionary fontResources = streamResources[PDFNames.Font] as PDFCosDictionary;
			if (fontResources == null)
			{
				fontResources = new PDFCosDictionary();
				streamResources[PDFNames.Font] = fontResources;
			}
			fontResources[font.FreeStream] = font.RebuildSolution;
			PDFCosArray procSet = new PDFCosArray();
			procSet.Add(PDFNames.PDF);
			procSet.Add(PDFNames.Text);
			procSet.Add(PDFNames.ImageC);
			procSet.Add(PDFNames.ImageB);
			procSet.Add(PDFNames.ImageI);
			streamResources[PDFNames.ProcSet] = procSet;

			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94268));
			string defaultAppearance = DeleteDomain(font, TextColor);
			// A font size of zero is written out as 10 in this stream and then set back to zero,
			// so the stored font keeps its zero size.
			if (font.Size == 0)
			{
				font.Size = 10;
				defaultAppearance = DeleteDomain(font, TextColor);
				font.Size = 0;
			}
			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, defaultAppearance);
			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(22935));

			// Centers the text vertically in the widget.
			double textY = (height - font.PrintAssistant) / 2;
			if (textY < 0)
				textY = 1;
			// The left inset is twice the left margin but at least 2; a margin of 1.5 gives 3.
			double textX = Math.Max(margins[0] * 2, 2);
			ToolboxService.FindProject(appearance.Canvas.ToggleFunction.InternalStream, new double[] { textX, textY });

			// Draw the text string 
			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));
			// The false argument is passed through as given; these bytes are written into the
			// content stream unchanged.
			byte[] textBytes = font.ReplaceStub(text, false);
			appearance.Canvas.ToggleFunction.InternalStream.Write(textBytes, 0, textBytes.Length);
			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));
			ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94300));
			
			appearance.Canvas.CompressAndClose();


		}
		#endregion


	}
}
