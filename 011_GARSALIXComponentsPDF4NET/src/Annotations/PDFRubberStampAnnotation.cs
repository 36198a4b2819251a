/*
 * Models a rubber stamp annotation whose settings live in the underlying dictionary
 * (QuoteComponent) and whose appearance stream is rebuilt by PublishEmulator. Setting the name,
 * the opacity or the rectangle triggers a rebuild only when PDFRubberStampAnnotationName.ShowPane
 * accepts the current name. Setting the color always triggers a rebuild. PublishEmulator draws the
 * upper-cased name in Helvetica Bold 10 into a small form. It wraps that form in a Form stream
 * sized to the rectangle, which gets an optional ExtGState for opacity and, when a color is set, a
 * border and the scaled text. The result is stored both as /AP /N and in the appearance field.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Win;
	using System;

	public class PDFRubberStampAnnotation : PDFMarkupAnnotation
	{
		public string StampName
		{
			get
			{
				// Substring(1) drops the first character of the stored value, which corresponds to
				// the SortEmulator(177) prefix that the setter puts in front of the name.
				return ReferenceSettings.CleanMemory(base.QuoteComponent.UpdateDevice(TreeNodeStack.SortEmulator(22908), TreeNodeStack.SortEmulator(177))
					.Substring(1));
			}
			set
			{
				// Both null and empty input raise ArgumentNullException.
				if (value == null || value == string.Empty)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(579235));
				}
				// Assigning the current name again does nothing, so no rebuild happens.
				if (value != this.StampName)
				{
					// A name accepted by ShowPane is stored unchanged and the appearance is
					// regenerated. Any other name is first passed through AddBuilder, and the
					// existing appearance is left as it is.
					if (PDFRubberStampAnnotationName.ShowPane(value))
					{
						base.QuoteComponent[PDFNames.Name] = PDFNames.GetMatchingName(TreeNodeStack.SortEmulator(177) + value);
						this.PublishEmulator();
					}
					else
					{
						base.QuoteComponent[PDFNames.Name] = PDFNames.GetMatchingName(TreeNodeStack.SortEmulator(177) + ReferenceSettings.AddBuilder(value));
					}
				}
			}
		}

		public override double Opacity
		{
			get
			{
				return base.Opacity;
			}
			set
			{
				// An unchanged opacity is a no-op. Otherwise the appearance is rebuilt only for
				// ShowPane-accepted names, so opacity changes on other stamps affect only the
				// stored value.
				if (this.Opacity != value)
				{
					base.Opacity = value;
					if (PDFRubberStampAnnotationName.ShowPane(this.StampName))
					{
						this.PublishEmulator();
					}
				}
			}
		}

		public PDFColor Color
		{
			get
			{
				PDFColor pDFColor = null;
				// The number of components in the C array picks the color type: 1 gives gray, 3
				// gives RGB and 4 gives CMYK. Any other count, or a missing entry, returns null.
				PDFCosArray pDFCosArray = base.QuoteComponent[PDFNames.C] as PDFCosArray;
				if (pDFCosArray != null)
				{
					double[] array = pDFCosArray.Search();
					int num = array.Length;
					switch (num)
					{
					case 1:
						pDFColor = new PDFGrayColor(array[0]);
						break;
					case 3:
						// RGB components in the range 0..1 are scaled to bytes with rounding. For
						// example, 0.5 becomes (byte)(127.5 + 0.5) = 128 and 1.0 becomes 255.
						pDFColor = new PDFRgbColor((byte)(255.0 * array[0] + 0.5), (byte)(255.0 * array[1] + 0.5), (byte)(255.0 * array[2] + 0.5));
						break;
					case 4:
						pDFColor = new PDFCmykColor(array[0], array[1], array[2], array[3]);
						break;
					}
				}
				return pDFColor;
			}
			set
			{
				if (value != null)
				{
					// Only gray, RGB and CMYK colors are accepted, and anything else throws. A
					// null value removes the C entry. Both paths then rebuild the appearance
					// unconditionally.
					if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
					{
						throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(77835), TreeNodeStack.SortEmulator(579304));
					}
					double[] formatActivity = value.FormatActivity;
					base.QuoteComponent[PDFNames.C] = new PDFCosArray(formatActivity);
				}
				else
				{
					base.QuoteComponent[PDFNames.C] = null;
				}
				this.PublishEmulator();
			}
		}

		internal override PDFStandardRectangle RebuildPartition
		{
			get
			{
				return base.RebuildPartition;
			}
			set
			{
				// The rectangle is stored first because PublishEmulator derives the BBox from it.
				base.RebuildPartition = value;
				if (PDFRubberStampAnnotationName.ShowPane(this.StampName))
				{
					this.PublishEmulator();
				}
			}
		}

		/// <summary>
		/// The default stamp has the Draft name, a 1x1 rectangle at the origin and color components
		/// (1, 0, 0). The name is written directly rather than through StampName, so no appearance
		/// is generated here.
		/// </summary>
		public PDFRubberStampAnnotation()
		{
			base.QuoteComponent[PDFNames.Subtype] = PDFNames.Stamp;
			base.QuoteComponent[PDFNames.Name] = PDFNames.Draft;
			base.QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[]
			{
				0.0,
				0.0,
				1.0,
				1.0
			});
			base.QuoteComponent[PDFNames.C] = new PDFCosArray(new double[]
			{
				1.0,
				0.0,
				0.0
			});
			this.annotationType = PDFAnnotationType.RubberStamp;
		}

		/// <summary>
		/// The loaded dictionary is kept as is, and no appearance is generated.
		/// </summary>
		internal PDFRubberStampAnnotation(PDFCosDictionary _dictionary) : base(_dictionary)
		{
			this.annotationType = PDFAnnotationType.RubberStamp;
		}

		internal override void PublishEmulator()
		{
			this.isStandardAppearance = true;
			string name = this.StampName;
			// A null name falls back to a fixed string, so ToUpper never receives null.
			if (name == null)
			{
				name = TreeNodeStack.SortEmulator(17285);
			}
			string text = name.ToUpper();
			PDFStandardFont pDFStandardFont = new PDFStandardFont(PDFStandardFontFace.HelveticaBold, 10.0);
			// The inner form is sized to the measured text width and the font size. The text is
			// then drawn centered on the form's midpoint.
			PDFFormXObject pDFFormXObject = new PDFFormXObject(pDFStandardFont.ShowTextFile(text), pDFStandardFont.Size);
			PDFStringAppearanceOptions pDFStringAppearanceOptions = new PDFStringAppearanceOptions();
			pDFStringAppearanceOptions.Font = pDFStandardFont;
			pDFStringAppearanceOptions.Brush = new PDFBrush(this.Color);
			PDFStringLayoutOptions pDFStringLayoutOptions = new PDFStringLayoutOptions();
			pDFStringLayoutOptions.X = pDFFormXObject.Width / 2.0;
			pDFStringLayoutOptions.Y = pDFFormXObject.Height / 2.0;
			pDFStringLayoutOptions.HorizontalAlign = PDFStringHorizontalAlign.Center;
			pDFStringLayoutOptions.VerticalAlign = PDFStringVerticalAlign.Middle;
			pDFFormXObject.Canvas.DrawString(text, pDFStringAppearanceOptions, pDFStringLayoutOptions);
			// The inner canvas is closed before its content stream is referenced from the outer
			// resources.
			pDFFormXObject.Canvas.CompressAndClose();
			PDFCosStream pDFCosStream = new PDFCosStream();
			pDFCosStream[PDFNames.Type] = PDFNames.XObject;
			pDFCosStream[PDFNames.Subtype] = PDFNames.Form;
			pDFCosStream[PDFNames.FormType] = new PDFCosNumber(1.0);
			PDFCosDictionary pDFCosDictionary = new PDFCosDictionary();
			// The inner form is registered under a resource key that AttachPage later uses by the
			// same name.
			pDFCosDictionary[TreeNodeStack.SortEmulator(579369)] = pDFFormXObject.ContentStreamContainer;
			PDFCosArray pDFCosArray = new PDFCosArray();
			pDFCosArray.Add(PDFNames.PDF);
			PDFCosDictionary pDFCosDictionary2 = new PDFCosDictionary();
			pDFCosDictionary2[PDFNames.ProcSet] = pDFCosArray;
			pDFCosDictionary2[PDFNames.XObject] = pDFCosDictionary;
			string text2 = "";
			// The ExtGState is added only for opacity in [0, 1), and it sets both the stroke (CA)
			// and fill (ca) alpha. text2 stays empty otherwise and is the first content passed
			// into the new stream.
			if (this.Opacity < 1.0 && this.Opacity >= 0.0)
			{
				PDFCosDictionaryContainer pDFCosDictionaryContainer = new PDFCosDictionaryContainer();
				pDFCosDictionaryContainer[PDFNames.Type] = PDFNames.ExtGState;
				pDFCosDictionaryContainer[PDFNames.CA] = new PDFCosNumber(this.Opacity);
				pDFCosDictionaryContainer[PDFNames.ca] = new PDFCosNumber(this.Opacity);
				PDFCosDictionary pDFCosDictionary3 = new PDFCosDictionary();
				pDFCosDictionary3[TreeNodeStack.SortEmulator(568072)] = pDFCosDictionaryContainer;
				pDFCosDictionary2[PDFNames.ExtGState] = pDFCosDictionary3;
				text2 = TreeNodeStack.SortEmulator(568089);
			}
			pDFCosStream[PDFNames.Resources] = pDFCosDictionary2;
			pDFCosStream.InternalStream = new PDFBlockStream();
			ToolboxService.SortEmulator(pDFCosStream.InternalStream, text2);
			// The BBox starts at the origin, and Abs makes it independent of corner order. For
			// example, the rectangle [10, 20, 110, 60] gives [0, 0, 100, 40].
			double[] array = this.RebuildPartition.FindProject();
			double[] array2 = new double[]
			{
				0.0,
				0.0,
				Math.Abs(array[2] - array[0]),
				Math.Abs(array[3] - array[1])
			};
			// Quarter-turn rotations swap width and height, so the example becomes [0, 0, 40,
			// 100]. The Matrix is then derived from this box and the rotation.
			if (this.Rotation == 90 || this.Rotation == -90 || this.Rotation == 270 || this.Rotation == -270)
			{
				double num = array2[2];
				array2[2] = array2[3];
				array2[3] = num;
			}
			pDFCosStream[PDFNames.BBox] = new PDFCosArray(array2);
			double[] array3 = PageHelper.FindProject(array2, this.Rotation);
			pDFCosStream[PDFNames.Matrix] = new PDFCosArray(array3);
			// With no color, the stream holds only text2 and gets no filter. With a color, the
			// components are written into doubleBuffer, and their count num2 is used to set the
			// color space and the color.
			if (this.Color != null)
			{
				int num2 = this.Color.BuildForm(this.doubleBuffer, 0);
				PageHelper.DisconnectCondition(pDFCosStream.InternalStream, this.Color.ColorSpace.OrderNetwork);
				PageHelper.FindControl(pDFCosStream.InternalStream, this.Color.ColorSpace, this.doubleBuffer, 0, num2);
				PageHelper.ShowTextFile(pDFCosStream.InternalStream, this.Color.ColorSpace.OrderNetwork);
				PageHelper.CheckAssembly(pDFCosStream.InternalStream, this.Color.ColorSpace, this.doubleBuffer, 0, num2);
				PageHelper.DeleteToolbar(pDFCosStream.InternalStream, 1.0);
				// The outline is inset 1 unit from each edge of the box.
				PageHelper.ConnectStub(pDFCosStream.InternalStream, 1.0, 1.0, array2[2] - 2.0, array2[3] - 2.0, 5.0, 5.0, 0.0);
				PageHelper.GenerateWindow(pDFCosStream.InternalStream);
				PageHelper.SplitWindow(pDFCosStream.InternalStream, 1.0, 0.0, 0.0, -1.0, 0.0, 10.0);
				// The text form is placed at x = 4 and scaled to fill the width minus 8 and the
				// full height. For example, a box width of 100 and a form width of 46 give a
				// horizontal scale of 92 / 46 = 2.
				PageHelper.AttachPage(pDFCosStream.InternalStream, TreeNodeStack.SortEmulator(579369), 4.0, 0.0, pDFFormXObject.Width, pDFFormXObject.Height, 0.0, (array2[2] - 8.0) / pDFFormXObject.Width, array2[3] / pDFFormXObject.Height, 1, 1, false);
				// The stream is replaced by the filter output and tagged FlateDecode, so these two
				// steps must stay together.
				pDFCosStream.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.UncheckAspect(pDFCosStream.InternalStream);
				pDFCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
			}
			PDFCosDictionary pDFCosDictionary4 = new PDFCosDictionary();
			pDFCosDictionary4[PDFNames.N] = pDFCosStream;
			base.QuoteComponent[PDFNames.AP] = pDFCosDictionary4;
			// The /AP /N entry and the appearance field wrap the same stream object.
			this.appearance = new PDFAnnotationAppearance(pDFCosStream);
		}
	}
}
