/*
 * Rewrites a page's content stream so that every colour ends up in DeviceRGB. The base transform
 * passes each operator to TransformOperator, which keeps a stack of the current stroke and fill
 * colour spaces in step with save and restore. Colour-space operators switch to DeviceRGB while
 * the original space is kept on the stack. Later colour operators use that stored space to turn
 * their components into RGB. Inline images and image XObjects go through ConvertImageToRgb, which
 * either renames the space, rewrites an indexed palette, or re-encodes the pixels through
 * CreateRgbImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Transforms
{
	/// <summary>
	/// Представляет трансформацию, преобразующую все цвета контента PDF-страницы в цветовое пространство <see cref="PDFRgbColorSpace"/>.
	/// </summary>
	public class PDFConvertToRgbTransform : PDFPageTransform
	{
		/// <summary>
		/// Stack of stroke colour spaces that mirrors the graphics-state stack; the last entry is
		/// the space in force, and it holds the original space, not DeviceRGB, so later components
		/// can still be read correctly.
		/// </summary>
		List<PDFColorSpace> strokeColorSpaces;
		List<PDFColorSpace> fillColorSpaces;
		/// <summary>
		/// Per content-stream container (the Context), a cache from colour-space resource name to
		/// the parsed space, so each name is resolved only once in each container.
		/// </summary>
		Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> colorSpaceMap;
		/// <summary>
		/// Set only in the constructor and cleared after the first operator, so the RGB prefix is
		/// emitted once per transform instance.
		/// </summary>
		bool isFirstOperation;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="PDFConvertToRgbTransform"/>.
		/// </summary>
		public PDFConvertToRgbTransform()
		{
			// Each stack starts with one gray entry, so a colour operator met before any
			// colour-space operator is converted as gray.
			strokeColorSpaces = new List<PDFColorSpace>();
			strokeColorSpaces.Add(new PDFGrayColorSpace());
			fillColorSpaces = new List<PDFColorSpace>();
			fillColorSpaces.Add(new PDFGrayColorSpace());
			colorSpaceMap = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();
			isFirstOperation = true;
		}

		/// <summary>
		/// Трансформирует текущую PDF-страницу и записывает трансформированный контент в новый поток контента.
		/// </summary>
		/// <param name="input">PDF-оператор исходного контента.</param>
		/// <param name="output">Список PDF-операторов результирующего контента.</param>
		protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
		{
			if (isFirstOperation)
			{
				// Before the first operator, both stroke and fill are set to DeviceRGB black (0 0
				// 0), so a three-component colour written later is read as RGB.
				PDFSetStrokeColorSpaceOperator strokeOp = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceRGB);
				output.Add(strokeOp);
				PDFSetStrokeColorOperator strokeColorOp = new PDFSetStrokeColorOperator(new double[] { 0, 0, 0 });
				output.Add(strokeColorOp);
				PDFSetFillColorSpaceOperator fillOp = new PDFSetFillColorSpaceOperator(PDFNames.DeviceRGB);
				output.Add(fillOp);
				PDFSetFillColorOperator fillColorOp = new PDFSetFillColorOperator(new double[] { 0, 0, 0 });
				output.Add(fillColorOp);
				isFirstOperation = false;
			}
			if (input.Type == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// A save pushes a copy of the current entries, so a colour space set inside the
				// save/restore pair is dropped on restore.
				strokeColorSpaces.Add(strokeColorSpaces[strokeColorSpaces.Count - 1]);
				fillColorSpaces.Add(fillColorSpaces[fillColorSpaces.Count - 1]);
			}
			else if (input.Type == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// A restore with no matching save leaves the lists as they are, so the bottom
				// entries stay in force.
				if (strokeColorSpaces.Count > 1)
				{
					strokeColorSpaces.RemoveAt(strokeColorSpaces.Count - 1);
					fillColorSpaces.RemoveAt(fillColorSpaces.Count - 1);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace || input.Type == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				// The space is looked up in the container's cache first, then built straight from
				// the name for the device and Pattern families, and only then read from the
				// Resources/ColorSpace dictionary. If none of these finds it, the operator is
				// emitted unchanged.
				PDFColorSpace colorSpace = null;
				PDFCosName colorSpaceName = null;
				PDFSetStrokeColorSpaceOperator strokeCSOp = input as PDFSetStrokeColorSpaceOperator;
				if (strokeCSOp != null)
				{
					colorSpaceName = strokeCSOp.ColorSpaceID;
				}
				else
				{
					colorSpaceName = (input as PDFSetFillColorSpaceOperator).ColorSpaceID;
				}
				if (!colorSpaceMap.ContainsKey(Context))
				{
					colorSpaceMap[Context] = new Dictionary<PDFCosName, PDFColorSpace>();
				}
				Dictionary<PDFCosName, PDFColorSpace> currentColorSpaces = colorSpaceMap[Context];
				if (currentColorSpaces.ContainsKey(colorSpaceName))
				{
					colorSpace = currentColorSpaces[colorSpaceName];
				}
				else if (colorSpaceName.Value == "/DeviceRGB" || colorSpaceName.Value == "/DeviceCMYK" || colorSpaceName.Value == "/DeviceGray" || colorSpaceName.Value == "/Pattern")
				{
					colorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceName);
				}
				else
				{
					PDFCosDictionary container = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
					if (container != null)
					{
						PDFCosDictionary colorSpaces = container[PDFNames.ColorSpace] as PDFCosDictionary;
						if (colorSpaces != null)
						{
							PDFCosObject cosColorSpace = colorSpaces[colorSpaceName];
							if (cosColorSpace != null)
							{
								colorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
							}
						}
					}
				}
				if (colorSpace != null)
				{
					// Indexed spaces are initialised before they are cached, so the same object
					// can be used for later conversions.
					if (colorSpace.Type == PDFColorSpaceType.Indexed)
					{
						colorSpace.Init();
					}
					if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
					{
						// The top entry keeps the original space for converting later components.
						// The emitted operator becomes DeviceRGB, except for Pattern, whose
						// operator stays as it is so the pattern name it sets still resolves.
						strokeColorSpaces[strokeColorSpaces.Count - 1] = colorSpace;
						if (colorSpace.Type != PDFColorSpaceType.Pattern)
						{
							input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceRGB);
						}
					}
					else
					{
						fillColorSpaces[fillColorSpaces.Count - 1] = colorSpace;
						if (colorSpace.Type != PDFColorSpaceType.Pattern)
						{
							input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceRGB);
						}
					}
					currentColorSpaces[colorSpaceName] = colorSpace;
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColor)
			{
				// Anything but RGB is converted, gray included. ConvertToRgb writes 0–255 values
				// into workBuffer, and dividing by 255 gives the 0–1 operands. For example, 255,
				// 128, 0 becomes 1.0, about 0.502, 0.
				if (strokeColorSpaces[strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
				{
					PDFSetStrokeColorOperator op = input as PDFSetStrokeColorOperator;
					strokeColorSpaces[strokeColorSpaces.Count - 1].ConvertToRgb(op.ColorComponents, 0, workBuffer, 0);
					double[] operands = new double[3];
					for (int i = 0; i < 3; i++)
					{
						operands[i] = workBuffer[i] / 255.0;
					}
					input = new PDFSetStrokeColorOperator(operands);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetFillColor)
			{
				if (fillColorSpaces[fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
				{
					PDFSetFillColorOperator op = input as PDFSetFillColorOperator;
					fillColorSpaces[fillColorSpaces.Count - 1].ConvertToRgb(op.ColorComponents, 0, workBuffer, 0);
					double[] operands = new double[3];
					for (int i = 0; i < 3; i++)
					{
						operands[i] = workBuffer[i] / 255.0;
					}
					input = new PDFSetFillColorOperator(operands);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				// Pattern is skipped as well as RGB, so a pattern selection passes through
				// untouched. A converted value is emitted as a plain stroke-colour operator with
				// three components.
				if (strokeColorSpaces[strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb && strokeColorSpaces[strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern)
				{
					PDFSetStrokeColorNOperator op = input as PDFSetStrokeColorNOperator;
					strokeColorSpaces[strokeColorSpaces.Count - 1].ConvertToRgb(op.ColorComponents, 0, workBuffer, 0);
					double[] operands = new double[3];
					for (int i = 0; i < 3; i++)
					{
						operands[i] = workBuffer[i] / 255.0;
					}
					input = new PDFSetStrokeColorOperator(operands);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetFillColorN)
			{
				// Same rule as for stroke: Pattern and RGB fill values pass through, and others
				// become a three-component fill-colour operator.
				if (fillColorSpaces[fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern && fillColorSpaces[fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
				{
					PDFSetFillColorNOperator op = input as PDFSetFillColorNOperator;
					fillColorSpaces[fillColorSpaces.Count - 1].ConvertToRgb(op.ColorComponents, 0, workBuffer, 0);
					double[] operands = new double[3];
					for (int i = 0; i < 3; i++)
					{
						operands[i] = workBuffer[i] / 255.0;
					}
					input = new PDFSetFillColorOperator(operands);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetGrayStroke)
			{
				// A gray level maps to equal RGB components, for example 0.5 to 0.5 0.5 0.5.
				PDFSetGrayStrokeOperator op = input as PDFSetGrayStrokeOperator;
				input = new PDFSetRgbStrokeOperator(op.G, op.G, op.G);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetGrayFill)
			{
				PDFSetGrayFillOperator op = input as PDFSetGrayFillOperator;
				input = new PDFSetRgbFillOperator(op.G, op.G, op.G);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetCmykStroke)
			{
				// The CMYK operands go through a fresh CMYK colour space, and the 0–255 result is
				// scaled to 0–1, just as in the SC branch.
				PDFSetCmykStrokeOperator op = input as PDFSetCmykStrokeOperator;
				double[] cmykComponents = new double[] { op.C, op.M, op.Y, op.K };
				PDFCmykColorSpace cmyk = new PDFCmykColorSpace();
				cmyk.ConvertToRgb(cmykComponents, 0, workBuffer, 0);
				double[] operands = new double[3];
				for (int i = 0; i < 3; i++)
				{
					operands[i] = workBuffer[i] / 255.0;
				}
				input = new PDFSetRgbStrokeOperator(operands[0], operands[1], operands[2]);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetCmykFill)
			{
				PDFSetCmykFillOperator op = input as PDFSetCmykFillOperator;
				double[] cmykComponents = new double[] { op.C, op.M, op.Y, op.K };
				PDFCmykColorSpace cmyk = new PDFCmykColorSpace();
				cmyk.ConvertToRgb(cmykComponents, 0, workBuffer, 0);
				double[] operands = new double[3];
				for (int i = 0; i < 3; i++)
				{
					operands[i] = workBuffer[i] / 255.0;
				}
				input = new PDFSetRgbFillOperator(operands[0], operands[1], operands[2]);
			}
			else if (input.Type == PDFContentStreamOperatorType.BeginImageData)
			{
				PDFBeginImageDataOperator op = input as PDFBeginImageDataOperator;
				// Gray inline images and images whose colour space gives no object are left alone;
				// only images carrying data are rewritten.
				PDFColorSpace imageColorSpace = PDFColorSpace.CreateFromCosColorSpace(op.ImageDictionary[PDFNames.ColorSpace]);
				if (imageColorSpace != null && imageColorSpace.Type != PDFColorSpaceType.Gray)
				{
					if (op.ImageData != null)
					{
						// The inline data is wrapped in a temporary stream built from the image
						// dictionary, so the stream-based conversion can read it.
						PDFCosStream imageStream = new PDFCosStream(op.ImageDictionary.DetachResource);
						imageStream.InternalStream = new PDFBlockStream();
						imageStream.InternalStream.Write(op.ImageData, 0, op.ImageData.Length);
						PDFCosStream convertedImageStream = ConvertImageToRgb(imageStream, imageColorSpace, false);
						// The decoded bytes replace the inline data. Because they are no longer
						// encoded, Filter is cleared, and ColorSpace and Decode are taken from the
						// converted stream.
						op.ImageData = (convertedImageStream.DecodedStream as PDFBlockStream).ToArray();
						op.ImageDictionary[PDFNames.ColorSpace] = convertedImageStream[PDFNames.ColorSpace];
						op.ImageDictionary[PDFNames.Filter] = null;
						op.ImageDictionary[PDFNames.Decode] = convertedImageStream[PDFNames.Decode];
					}
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.DisplayXObject)
			{
				// Only image XObjects are handled; any other XObject passes through as it is.
				PDFDisplayImageXObjectOperator op = input as PDFDisplayImageXObjectOperator;
				if (op != null)
				{
					PDFCosDictionary container = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
					if (container != null)
					{
						PDFCosDictionary xObjects = container[PDFNames.XObject] as PDFCosDictionary;
						if (xObjects != null)
						{
							PDFCosStream xObject = xObjects[op.ImageID] as PDFCosStream;
							if (xObject != null)
							{
								PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[PDFNames.ColorSpace]);
								// The converted stream replaces the entry in the container's
								// XObject resources under the same name, so every later use of
								// that name in this container draws the RGB image.
								if (colorSpace != null && colorSpace.Type != PDFColorSpaceType.Gray && colorSpace.Type != PDFColorSpaceType.Rgb)
								{
									PDFCosStream convertedImageStream = ConvertImageToRgb(xObject, colorSpace, false);
									xObjects[op.ImageID] = convertedImageStream;
								}
							}
						}
					}
				}
			}
			// Every operator is emitted exactly once, either the original or its replacement.
			output.Add(input);
		}

		/// <summary>
		/// Очищает ресурсы трансформации.
		/// </summary>
		protected override void CleanUp()
		{
			PDFCosDictionary container = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
		}

		/// <summary>
		/// Преобразовывает изображение в цветовое пространство RGB.
		/// </summary>
		/// <param name="imageStream">Поток изображения.</param>
		/// <param name="colorSpace">Цветовое пространство изображения.</param>
		/// <param name="useCompression">Указывает, необходимо ли использовать сжатие.</param>
		/// <returns>Преобразованное изображение.</returns>
		PDFCosStream ConvertImageToRgb(PDFCosStream imageStream, PDFColorSpace colorSpace, bool useCompression)
		{
			// CalGray and CalRgb images keep their samples; only the ColorSpace entry is renamed
			// to the matching device space.
			if (colorSpace.Type == PDFColorSpaceType.CalGray)
			{
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
			}
			else if (colorSpace.Type == PDFColorSpaceType.CalRgb)
			{
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
			}
			else if (colorSpace.Type == PDFColorSpaceType.Indexed)
			{
				PDFIndexedColorSpace indexedColorSpace = colorSpace as PDFIndexedColorSpace;
				// For an indexed image, the index samples stay as they are; a palette with a base
				// that is neither gray nor RGB is swapped for its RGB table, and the base becomes
				// RGB.
				if (indexedColorSpace.BaseColorSpace.Type != PDFColorSpaceType.Gray && indexedColorSpace.BaseColorSpace.Type != PDFColorSpaceType.Rgb)
				{
					indexedColorSpace.Init();
					byte[] rgbColorTable = indexedColorSpace.RgbColorTable;
					indexedColorSpace.BaseColorSpace = new PDFRgbColorSpace();
					indexedColorSpace.ColorTable = rgbColorTable;
				}
			}
			else
			{
				// Every other space is decoded into pixels and re-encoded as a new 8-bit DeviceRGB
				// image that keeps the masks; images of other depths are kept as they are.
				PDFVisualImage visualImage = PDFImageDecoder.GenerateContext(imageStream);
				// Only 8-bit images are re-encoded; other depths return the original stream. SMask
				// is copied as it is, and Mask only when it is a stream, so a colour-key array is
				// not carried over.
				if (visualImage.BitsPerComponent == 8)
				{
					PDFCosStream rgbImage = CreateRgbImage(visualImage, useCompression);
					rgbImage[PDFNames.SMask] = imageStream[PDFNames.SMask];
					if (imageStream[PDFNames.Mask] is PDFCosStream)
						rgbImage[PDFNames.Mask] = imageStream[PDFNames.Mask];
					imageStream = rgbImage;
				}
			}
			return imageStream;
		}

		/// <summary>
		/// Создает изображение в формате RGB.
		/// </summary>
		/// <param name="visualImage">Контейнер изображения.</param>
		/// <param name="useCompression">Указывает, необходимо ли использовать сжатие.</param>
		/// <returns>Контейнер цветного изображения RGB.</returns>
		PDFCosStream CreateRgbImage(PDFVisualImage visualImage, bool useCompression)
		{
			PDFBlockStream rgbImageStream = new PDFBlockStream();
			int colorComponentCount = visualImage.ColorSpace.ColorComponentCount;
			double[] inComponents;
			int i;
			// Only 8-bit samples are converted; the caller passes no other depth.
			if (visualImage.BitsPerComponent == 8)
			{
				inComponents = new double[colorComponentCount];
				// Each pixel is read as colorComponentCount bytes, scaled to 0–1, converted, and
				// written as three bytes. For a CMYK image, 4 bytes in give 3 bytes out. The loop
				// stops on a short read, so a trailing partial pixel is dropped.
				while (visualImage.ImageStream.Read(workBuffer, 0, colorComponentCount) == colorComponentCount)
				{
					for (i = 0; i < colorComponentCount; i++)
					{
						inComponents[i] = workBuffer[i] / 255.0;
					}
					visualImage.ColorSpace.ConvertToRgb(inComponents, 0, workBuffer, 0);
					rgbImageStream.Write(workBuffer, 0, 3);
				}
			}
			// Rewinding puts the position back at the start, so whoever reads or compresses the
			// stream starts at the first pixel rather than at its end.
			rgbImageStream.Position = 0;
			PDFCosStream newImage = new PDFCosStream();
			// The new dictionary has no Decode entry, so the samples are read in their default
			// 0–255 range.
			newImage[PDFNames.Type] = PDFNames.XObject;
			newImage[PDFNames.Subtype] = PDFNames.Image;
			newImage[PDFNames.Width] = new PDFCosNumber(visualImage.Width);
			newImage[PDFNames.Height] = new PDFCosNumber(visualImage.Height);
			newImage[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
			newImage[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
			if (useCompression)
			{
				// When compression is requested, the pixel data goes through the Flate filter
				// queue and the dictionary is marked FlateDecode; otherwise the raw RGB bytes are
				// stored.
				newImage[PDFNames.Filter] = PDFNames.FlateDecode;
				newImage.InternalStream = Filter.ConnectQueue(rgbImageStream);
			}
			else
			{
				newImage.InternalStream = rgbImageStream;
			}
			return newImage;
		}
	}
}
