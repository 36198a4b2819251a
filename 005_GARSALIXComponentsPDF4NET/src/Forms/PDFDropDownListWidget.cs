/*
 * Draws the normal appearance stream of a combo-box widget. ProcessStub works in one pass: it
 * swaps width and height for quarter-turn rotations, then creates the appearance. It passes a box
 * inset by LoadNetwork's padding to SelectionLoader, and stops there unless a font is set and the
 * owning field has a selection. In that case it registers the font in the field's /DR and in the
 * stream's own /Resources. It then writes the selected item's text inside a /Tx marked-content
 * text block. EditBookmark gives typed access to the owning PDFDropDownListField.
 */
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
    public class PDFDropDownListWidget : PDFFieldWidget
    {
		public PDFDropDownListWidget()
		{
		}

		internal PDFDropDownListWidget(PDFCosDictionary widgetDictionary)
            : base(widgetDictionary)
		{
		}

        /// <summary>
        /// Null when the owning field is not a PDFDropDownListField.
        /// </summary>
        internal PDFDropDownListField EditBookmark
        {
            get
            {
                return base.Field as PDFDropDownListField;
            }
        }

        internal override void ProcessStub()
        {
            // Nothing is drawn when the widget rectangle reports ResolvePartition.
            if (ClearConnection.ResolvePartition)
            {
                return;
            }
            PDFStandardRectangle rectangle = ClearConnection;
            int rotation = Rotation;
            double width = rectangle.Width;
            double height = rectangle.Height;

            // A widget rotated by 90 or 270 degrees, in either direction, draws into a box with
            // swapped sides. A 100 by 20 rectangle gives a 20 by 100 appearance.
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                case -270:
                    {
                        double temp = width;
                        width = height;
                        height = temp;
                        break;
                    }
            }
            NormalAppearance = new PDFAnnotationAppearance(width, height);
            NormalAppearance.Canvas.ResolvePartition();
            PDFCosArray matrix = EnableActivity();
            appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            DisposePartition(appearance);
            // The padding values serve as left, bottom, right and top insets. With width 100,
            // height 20 and 2 on each side, the box passed on starts at (2, 2) and measures 96 by
            // 16.
            double[] padding = LoadNetwork(appearance, false);
            SelectionLoader.DisableCondition(appearance.Canvas.ClearEditor.InternalStream, padding[0], padding[1], width - padding[0] - padding[2], height - padding[1] - padding[3], 0.0);
            SelectionLoader.RegisterMethod(appearance.Canvas.ClearEditor.InternalStream);
            // Without a font or a selected item the method stops here, keeping only what has
            // already been written to the stream.
            if (Font == null || EditBookmark.SelectedIndex == -1)
            {
                return;
            }
            // The font is registered in the field's /DR/Font under its resource name, and /DA is
            // rewritten; either dictionary is created when missing.
            PDFCosDictionary defaultResources = base.FindFunction[PDFNames.DR] as PDFCosDictionary;
            if (defaultResources == null)
            {
                defaultResources = new PDFCosDictionary();
                base.FindFunction[PDFNames.DR] = defaultResources;
            }
            PDFCosDictionary defaultFonts = defaultResources[PDFNames.Font] as PDFCosDictionary;
            if (defaultFonts == null)
            {
                defaultFonts = new PDFCosDictionary();
                defaultResources[PDFNames.Font] = defaultFonts;
            }
            defaultFonts[Font.DisableCondition] = Font.PublishDatabase;
            string defaultAppearance = RegisterWindow(Font, TextColor);
            base.FindFunction[PDFNames.DA] = new PDFCosString(defaultAppearance);
            string selectedText = EditBookmark.SelectedItem.Name;
            // When appearanceFont is set it takes priority over Font and only receives the text;
            // only the Font path can switch to another font.
            PDFFont font = appearanceFont;
            if (font == null)
            {
                font = Font;
                PDFTrueTypeFont trueTypeFont = font as PDFTrueTypeFont;
                if (trueTypeFont != null)
                {
                    bool hasUnicode = false;
                    // A character above 255, such as U+03A9, or text the TrueType encoder cannot
                    // encode, switches to the font returned by EnableOutline. That font then
                    // receives the text through BuildWindow.
                    for (int i = 0; i < selectedText.Length; i++)
                    {
                        if (selectedText[i] > 255)
                        {
                            hasUnicode = true;
                            break;
                        }
                    }
                    if (hasUnicode || !trueTypeFont.BuildEmulator.CanEncode(selectedText))
                    {
                        font = trueTypeFont.EnableOutline();
                        font.BuildWindow(selectedText);
                    }
                }
            }
            else
            {
                font.BuildWindow(selectedText);
            }
            // The chosen font may differ from the /DR font, so it is also registered in the
            // appearance stream's own /Resources/Font for the content stream to select.
            PDFCosDictionary appearanceResources = appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (appearanceResources == null)
            {
                appearanceResources = new PDFCosDictionary();
                appearance.ContentStreamContainer[PDFNames.Resources] = appearanceResources;
            }
            PDFCosDictionary appearanceFonts = appearanceResources[PDFNames.Font] as PDFCosDictionary;
            if (appearanceFonts == null)
            {
                appearanceFonts = new PDFCosDictionary();
                appearanceResources[PDFNames.Font] = appearanceFonts;
            }
            appearanceFonts[font.DisableCondition] = font.PublishDatabase;
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);
            procSet.Add(PDFNames.Text);
            procSet.Add(PDFNames.ImageC);
            procSet.Add(PDFNames.ImageB);
            procSet.Add(PDFNames.ImageI);
            // The /ProcSet array is replaced on every call rather than merged.
            appearanceResources[PDFNames.ProcSet] = procSet;
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "/Tx BMC\nBT\n");
            string fontSelection = RegisterWindow(font, TextColor);
            // A size of 0 is written as 10 in the stream's font operator. Size is then set back to
            // 0, so the font object keeps its original value.
            if (font.Size == 0.0)
            {
                font.Size = 10.0;
                fontSelection = RegisterWindow(font, TextColor);
                font.Size = 0.0;
            }
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, fontSelection);
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "\n");
            // Centres the line vertically: height 20 and DisableLine 10 give 5. A negative result,
            // from a box shorter than DisableLine, becomes 1.
            double textY = (height - font.DisableLine) / 2.0;
            if (textY < 0.0)
            {
                textY = 1.0;
            }
            // Horizontal start is twice the left inset, but at least 2: padding 3 gives 6, and
            // padding 0.5 gives 2.
            double textX = System.Math.Max(padding[0] * 2.0, 2.0);
            AspectType.ResolvePartition(appearance.Canvas.ClearEditor.InternalStream, new double[2]
            {
                textX,
                textY
            });
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "Td\n");
            // The bytes come already encoded by the font and are written raw between the Td and Tj
            // operators.
            byte[] encodedText = font.RegisterMethod(selectedText, false);
            appearance.Canvas.ClearEditor.InternalStream.Write(encodedText, 0, encodedText.Length);
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, " Tj\n");
            AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "ET\nEMC\n");
            appearance.Canvas.CompressAndClose();
        }
    }
}
