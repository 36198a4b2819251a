/*
 * Builds the normal appearance stream of a list box widget from its field's items and selection.
 * The box size comes from ClearConnection and is swapped for quarter-turn rotations. When a font
 * is set, it is registered in the form's DR and in the appearance resources, and DA is written. A
 * window of visible rows is then chosen so that a selected item below the fold stays in view.
 * Selected rows get highlight rectangles, and each visible item name is written as a text line
 * inside a /Tx BMC ... EMC block. PDFListField calls ProcessStub on every widget after the
 * selection changes.
 */
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Forms;
public class PDFListBoxWidget : PDFFieldWidget
{
    public PDFListBoxWidget()
    {
    }

    internal PDFListBoxWidget(PDFCosDictionary widgetDictionary) : base(widgetDictionary)
    {
    }
    /// <summary>
    /// Null when the attached field is not a PDFListBoxField; the row layout below reads its items
    /// and selection.
    /// </summary>
    internal PDFListBoxField AttachPane => Field as PDFListBoxField;

    internal override void ProcessStub()
	{
		if (ClearConnection.ResolvePartition)
		{
			return;
		}
		var connection = ClearConnection;
		var rotation = Rotation;
		double width = connection.Width;
		double height = connection.Height;
		// Quarter turns swap the sides, so a 100 by 20 box with Rotation 90 gets a 20 by 100
		// appearance.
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
		double[] padding = LoadNetwork(appearance, false);
		// padding[0] and padding[1] offset the inner rectangle from the left and bottom edges,
		// while padding[2] and padding[3] trim the right and top.
		SelectionLoader.DisableCondition(appearance.Canvas.ClearEditor.InternalStream,
            padding[0], padding[1], width - padding[0] - padding[2], height - padding[1] - padding[3], 0);
		SelectionLoader.RegisterMethod(appearance.Canvas.ClearEditor.InternalStream);
		if (Font == null)
		{
			return;
		}
		if (FindFunction[PDFNames.DR] is not PDFCosDictionary defaultResources)
		{
			defaultResources = new PDFCosDictionary();
			FindFunction[PDFNames.DR] = defaultResources;
		}
		// This font is added to DR/Font, so any fonts that were listed before stay.
		if (defaultResources[PDFNames.Font] is not PDFCosDictionary defaultFonts)
		{
			defaultFonts = new PDFCosDictionary();
			defaultResources[PDFNames.Font] = defaultFonts;
		}
		defaultFonts[Font.DisableCondition] = Font.PublishDatabase;

		string text = RegisterWindow(Font, TextColor);
		FindFunction[PDFNames.DA] = new PDFCosString(text);
		// The same font key and object also go into the appearance's own Resources, next to the
		// form-level DR entry written above.
		if (appearance.ContentStreamContainer[PDFNames.Resources] is not PDFCosDictionary resources)
		{
			resources = new PDFCosDictionary();
			appearance.ContentStreamContainer[PDFNames.Resources] = resources;
		}
		if (resources[PDFNames.Font] is not PDFCosDictionary fonts)
		{
			fonts = new PDFCosDictionary();
			resources[PDFNames.Font] = fonts;
		}
		fonts[Font.DisableCondition] = Font.PublishDatabase;
		var cosArray = new PDFCosArray();
		cosArray.Add(PDFNames.PDF);
		cosArray.Add(PDFNames.Text);
		cosArray.Add(PDFNames.ImageC);
		cosArray.Add(PDFNames.ImageB);
		cosArray.Add(PDFNames.ImageI);
		resources[PDFNames.ProcSet] = cosArray;
		var lineSpacing = 1.2f;
		double lineHeight = Font.Size * (double)lineSpacing;
		// The first baseline sits one font size below the top padding: height 100, padding[3] 2
		// and size 10 give 88. A negative result is raised to 1.
		double gs = height - padding[3] - Font.Size;
		if (gs < 0.0)
		{
			gs = 1;
		}
		// The number of whole rows that fit between the top and bottom padding; it can be 0 for a
		// very short box. A font size of 0 counts every item as fitting.
		int visibleCount = lineHeight > 0 ? (int)((height - padding[1] - padding[3]) / lineHeight) : AttachPane.Items.Count;
		int firstIndex = 0;
		int lastIndex = AttachPane.Items.Count - 1;
		// When not all items fit, visibleCount rows are shown. With 10 items, 4 visible rows and
		// SelectedIndex 6, rows 3 to 6 are shown; without such a selection, rows 0 to 3 are shown.
		if (visibleCount < AttachPane.Items.Count)
		{
			if (AttachPane.SelectedIndex != -1 && AttachPane.SelectedIndex >= visibleCount)
			{
				lastIndex = AttachPane.SelectedIndex;
				firstIndex = lastIndex - visibleCount + 1;
			}
			else
			{
				lastIndex = visibleCount - 1;
			}
		}
		AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "/Tx BMC\n");
		int[] selection = AttachPane.SelectedIndexes;
		// A single selection that has no index array still gets a highlight.
		if (selection == null && AttachPane.SelectedIndex != -1)
		{
			selection = new int[1] { AttachPane.SelectedIndex };
		}
        int i;
		if (selection != null)
		{
			for (i = 0; i < selection.Length; i++)
			{
				var row = selection[i] - firstIndex;
				// Rows count downward from the top, starting at firstIndex. With height 100,
				// padding[3] 2 and line height 12, row 0 is highlighted from y 84.
				double rowY = height - padding[3] * 2.0 - lineHeight - row * lineHeight;
				var brush = new PDFBrush(new PDFRgbColor(0, 0, 224));
				appearance.Canvas.DrawRectangle(brush, 0, rowY, width, lineHeight);
			}
		}
		AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "BT\n");
		string textState = RegisterWindow(Font, TextColor);
		AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, textState);
		AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "\n");
		double y = gs;
		double x = Math.Max(padding[0] * 2.0, 2);
		for (i = firstIndex; i <= lastIndex; i++)
		{
			// The first Td places the first line at (x, gs). Each later Td is relative to the
			// previous line, so x becomes 0 and y moves down one line height.
			AspectType.ResolvePartition(appearance.Canvas.ClearEditor.InternalStream, new double[2] { x, y });
			AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "Td\n");
			Font.RegisterGlyphs(AttachPane.Items[i].Name);
			// The name first goes through RegisterGlyphs, then its encoded bytes are written
			// straight into the stream ahead of the Tj operator.
			byte[] textBytes = Font.RegisterMethod(AttachPane.Items[i].Name, false);
			appearance.Canvas.ClearEditor.InternalStream.Write(textBytes, 0, textBytes.Length);
			AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, " Tj\n");
			x = 0;
			y = (0.0 - Font.Size) * (double)lineSpacing;
		}
		AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "ET\nEMC\n");
		appearance.Canvas.CompressAndClose();
	}
}
