/*
 * Draws the normal appearance of a list-box widget. It draws a box sized to the widget, then a
 * blue bar behind each selected row, then the names of a window of items as text lines. Along the
 * way it writes the font into the field's DR and DA entries and into the appearance's own
 * Resources. PDFListField calls PublishEmulator on every widget whenever the selection changes.
 * ListBox is the owning field cast to PDFListBoxField.
 */
using System;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents a widget a list box field.
	/// </summary>
	public class PDFListBoxWidget : PDFFieldWidget
	{
		/// <summary>
		/// Instantiates a new, unreferenced PDFListBoxWidget instance.
		/// </summary>
		public PDFListBoxWidget()
			: base()
		{
		}

		internal PDFListBoxWidget(PDFCosDictionary adapter)
			: base(adapter)
		{
		}

		internal PDFListBoxField ListBox
		{
			get
			{
				return this.Field as PDFListBoxField;
			}
		}

		/// <summary>
		/// Generates the normal appearance stream for fields that do not supply one.
		/// </summary>
		internal override void PublishEmulator()
		{
			// When RebuildPartition.ToggleFunction is set, nothing is drawn and the current
			// appearance stays.
			if (this.RebuildPartition.ToggleFunction)
				return;
			PDFStandardRectangle r = this.RebuildPartition;

			int rotation = Rotation;
			double width = r.Width;
			double height = r.Height;

			// At quarter-turn rotations the box is drawn with the sides swapped, so a 100 by 40
			// widget at 90 gets a 40 by 100 appearance.
			if (rotation == 90 || rotation == 270 || rotation == -90 || rotation == -270)
			{
				double temp = width;
				width = height;
				height = temp;
			}

			this.NormalAppearance = new PDFAnnotationAppearance(width, height);
			this.NormalAppearance.Canvas.ShowPane();

			PDFCosArray matrix = RegisterDomain();
			appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;

			ResolveServer(this.appearance);
			// The insets are left, bottom, right and top: indexes 0 and 2 shrink the width, 1 and
			// 3 the height, and the text start uses index 3 from the top.
			double[] insets = UpdateDevice(this.appearance, false);
			PageHelper.FreeEditor(this.appearance.Canvas.ToggleFunction.InternalStream, insets[0], insets[1], width - insets[0] - insets[2], height - insets[1] - insets[3], 0);
			PageHelper.ReplaceStub(appearance.Canvas.ToggleFunction.InternalStream);

			// Without a font, only the border part is drawn, and DR and DA are left unchanged.
			if (this.Font == null)
				return;

			PDFCosDictionary dr = this.QuoteComponent[PDFNames.DR] as PDFCosDictionary;
			if (dr == null)
			{
				dr = new PDFCosDictionary();
				QuoteComponent[PDFNames.DR] = dr;
			}
			// A new Font dictionary replaces any existing /DR /Font entry, so it holds only this
			// widget's font.
			PDFCosDictionary fontDict = new PDFCosDictionary();
			dr[PDFNames.Font] = fontDict;
			fontDict[Font.FreeStream] = Font.RebuildSolution;

			string pdfCode = this.DeleteDomain(Font, this.TextColor);
			QuoteComponent[PDFNames.DA] = new PDFCosString(pdfCode);

			PDFCosDictionary res = this.appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if (res == null)
			{
				res = new PDFCosDictionary();
				this.appearance.ContentStreamContainer[PDFNames.Resources] = res;
			}
			PDFCosDictionary fontDict2 = res[PDFNames.Font] as PDFCosDictionary;
			if (fontDict2 == null)
			{
				fontDict2 = new PDFCosDictionary();
				res[PDFNames.Font] = fontDict2;
			}
			fontDict2[Font.FreeStream] = Font.RebuildSolution;
			PDFCosArray procSet = new PDFCosArray();
			procSet.Add(PDFNames.PDF);
			procSet.Add(PDFNames.Text);
			procSet.Add(PDFNames.ImageC);
			procSet.Add(PDFNames.ImageB);
			procSet.Add(PDFNames.ImageI);
			res[PDFNames.ProcSet] = procSet;

			// For example, at font size 10 each row is 12 high. A height of 50 with insets of 1
			// fits (50-1-1)/12 = 4 rows, and the first baseline is at 50-1-10 = 39.
			double leading = 1.2f;
			double delta = Font.Size * leading;
			double yPosition = height - insets[3] - Font.Size;
			if (yPosition < 0)
				yPosition = 1;
			int numberOfLinesToDisplay = (int)((height - insets[1] - insets[3]) / delta);

			int topIndex = 0;
			int bottomIndex = ListBox.Items.Count - 1;
			// With 10 items and 4 rows, SelectedIndex 6 shows rows 3 to 6, and SelectedIndex 2 or
			// no selection shows rows 0 to 3.
			if (numberOfLinesToDisplay < ListBox.Items.Count)
			{
				if (ListBox.SelectedIndex != -1)
				{
					if (ListBox.SelectedIndex >= numberOfLinesToDisplay)
					{
						bottomIndex = ListBox.SelectedIndex;
						topIndex = bottomIndex - numberOfLinesToDisplay + 1;
					}
					else
					{
						bottomIndex = numberOfLinesToDisplay - 1;
					}
				}
				else
				{
					bottomIndex = numberOfLinesToDisplay - 1;
				}
			}
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(96838));
			int[] indexes = this.ListBox.SelectedIndexes;
			// When SelectedIndexes is null, the single SelectedIndex is used instead.
			if (indexes == null && this.ListBox.SelectedIndex != -1)
				indexes = new int[] { this.ListBox.SelectedIndex };
			if (indexes != null)
			{
				for (int i = 0; i < indexes.Length; i++)
				{
					// Rows are counted from topIndex. With height 50, top inset 1 and a step of
					// 12, the first visible row gets a bar from y 36 up to 48.
					int itemIndex = indexes[i] - topIndex;
					double sy = height - insets[3] * 2 - delta - itemIndex * delta;
					PDFBrush brush = new PDFBrush(new PDFRgbColor(0, 0, 224));
					this.appearance.Canvas.DrawRectangle(brush, 0, sy, width, delta);
				}
			}
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25026));
			string pdfCode2 = this.DeleteDomain(Font, this.TextColor);
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, pdfCode2);
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(22935));

			double sy2 = yPosition;
			// The text starts at least 2 units in from the left edge.
			double tx = Math.Max(insets[0] * 2, 2);
			for (int i = topIndex; i <= bottomIndex; i++)
			{
				// The first row is written at the absolute start (tx, yPosition). Every later row
				// is written at (0, -Font.Size*1.2), a one-line step, which is -12 at size 10.
				ToolboxService.FindProject(this.appearance.Canvas.ToggleFunction.InternalStream, new double[] { tx, sy2 });
				ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));
				// The font encodes the item's Name into bytes, which go into the stream unchanged.
				byte[] bar = this.Font.ReplaceStub(ListBox.Items[i].Name, false);
				appearance.Canvas.ToggleFunction.InternalStream.Write(bar, 0, bar.Length);
				ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));
				tx = 0;
				sy2 = -Font.Size * leading;
			}
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94300));

			// The content stream is closed only after all rows are written.
			appearance.Canvas.CompressAndClose();
		}
	}
}
