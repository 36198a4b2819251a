/*
 * Walks a content stream and collects one PDFVisualImage for each image it paints, covering both
 * image XObjects and inline images. Save, restore and matrix operators keep the current
 * transformation matrix up to date, so each image's unit square can be mapped to its on-page
 * corners. Form XObjects are parsed by a child parser that gets the same decode flag, and the
 * child's images are appended to this list. Set TestFile before parsing to choose full decoding or
 * header fields only, then read the results from CheckResource. All other operators are ignored
 * and none reach the base handler.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using GARSALIX.Components.PDF4NET.Imaging;
	internal class MethodStream : PDFContentParser
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal MethodStream() : base()
		{
			// Both constructors create the list, so CheckResource never returns null, even before
			// any parsing.
			this.images = new List<PDFVisualImage>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="graphicsState">Graphics State</param>
		internal MethodStream(PDFGraphicsState graphicsState) : base(graphicsState)
		{
			this.images = new List<PDFVisualImage>();
		}

		#region Object Properties

		/// <summary>
		/// Decode Document Images Flag
		/// </summary>
		internal bool TestFile
		{
			// Defaults to false, in which case images keep only header fields and their raw stream
			// rather than being decoded.
			get
			{
				return this.decodeImages;
			}
			set
			{
				this.decodeImages = value;
			}
		}		

		/// <summary>
		/// Document Images
		/// </summary>
		internal List<PDFVisualImage> CheckResource
		{
			get
			{
				return this.images;
			}
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Handles an Operator
		/// </summary>
		/// <param name="op">Operator</param>
		/// <param name="doubleOperands">Double Operand Values</param>
		/// <param name="objectOperands">Object Operand Values</param>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				PDFGraphicsState graphicsState = this.graphicsState.Peek();
				// Pushes a new state built from the current one, so later matrix changes apply to
				// the new top and can be dropped by a restore.
				this.graphicsState.Push(new PDFGraphicsState(graphicsState));
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// The popped state is discarded, and the state saved before it becomes current
				// again.
				PDFGraphicsState graphicsState = this.graphicsState.Pop();
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				// The matrix values are read from indices 1 to 6, so index 0 is not used as one of
				// them and the array must hold at least seven entries.
				PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
				this.graphicsState.Peek().CTM.Multiply(matrix);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				PDFCosName name = objectOperands[0] as PDFCosName;
				// If the name is not found in the context's resources, form is null and the
				// operator has no effect.
				PDFCosStream form = base.FindXObjectInResources(this.context as PDFCosDictionary, name);
				if (form != null)
				{
					PDFGraphicsState graphicsState = this.graphicsState.Peek();
					string subType = form.TestFile(NetworkStream.PrintReference(494), string.Empty);
					if (subType == NetworkStream.PrintReference(12758))
					{
						PDFVisualImage image = null;
						// With decoding off, only bits per component, the color space, the mask
						// flag and the stream itself are recorded.
						if (this.decodeImages)
						{
							image = PDFImageDecoder.Decode(form, false, true, null);
						}
						else
						{
							image = new PDFVisualImage();
							image.BitsPerComponent = form.AllocateMenu(PDFNames.BitsPerComponent, 0);
							PDFCosObject cosColorSpace = form[PDFNames.ColorSpace];
							if (cosColorSpace != null)
							{
								image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
							}						
							image.IsImageMask = form.GetKeyValueAsBool(PDFNames.ImageMask, false);							
							image.FreeDirectory = form;
						}					
						image.ImageID = name.Value;
						// The corners of the unit square are mapped through the current matrix,
						// giving the image's placement on the page.
						PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
						graphicsState.CTM.TransformPoints(corners);
						image.ImageCorners = corners;
						image.Width = form.AllocateMenu(NetworkStream.PrintReference(24732), 0);						
						image.Height = form.AllocateMenu(NetworkStream.PrintReference(24745), 0);
						// With a zero display size the division is skipped and DPI stays unset.
						// For example, an image 600 wide drawn 200 units wide gives DpiX = 600 *
						// 72 / 200 = 216.
						if (image.DisplayWidth != 0)
						{
							image.DpiX = image.Width * 72 / image.DisplayWidth;
						}
						if (image.DisplayHeight != 0)
						{
							image.DpiY = image.Height * 72 / image.DisplayHeight;
						}
						this.images.Add(image);
					}
					else if (subType == NetworkStream.PrintReference(13740))
					{
						PDFCosArray matrixArray = form[PDFNames.Matrix] as PDFCosArray;
						if (matrixArray != null)
						{
							PDFMatrix matrix = new PDFMatrix(matrixArray.PublishContext());							
							// When the form has a matrix, it is applied to a new state, so the
							// parent's top state keeps its own matrix. Without a matrix, the child
							// parser is given the parent's current state object itself.
							graphicsState = new PDFGraphicsState(graphicsState);
							graphicsState.CTM.Multiply(matrix);
						}
						MethodStream parser = new MethodStream(graphicsState);
						// The form points back to this context through its Parent entry only while
						// the nested parse runs; the entry is cleared as soon as parsing returns.
						form[PDFNames.Parent] = this.context as PDFCosDictionary;
						parser.Context = form;
						parser.TestFile = this.decodeImages;
						parser.ParseContent(form.DecodedStream, false, true);
						form[PDFNames.Parent] = null;
						// The child's images are added after this parser's earlier images, so the
						// list follows drawing order.
						for (int index = 0; index < parser.CheckResource.Count; index++)
						{
							this.images.Add(parser.CheckResource[index]);
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				// The inline image dictionary is built from the working buffer before any image
				// data is read.
				PDFCosDictionary imageDictionary = this.sessionHeader.QuoteDirectory(this.workBuffer, 0, 0);
				PDFVisualImage image = new PDFVisualImage();
				image.ImageID = null;
				PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
				this.graphicsState.Peek().CTM.TransformPoints(corners);
				image.ImageCorners = corners;
				image.Width = imageDictionary.AllocateMenu(NetworkStream.PrintReference(24732), 0);
				// A zero from the first key means it is missing, so a second key is tried; if both
				// are missing the value stays zero.
				if (image.Width == 0)
				{
					image.Width = imageDictionary.AllocateMenu(NetworkStream.PrintReference(12966), 0);
				}
				image.Height = imageDictionary.AllocateMenu(NetworkStream.PrintReference(24745), 0);
				if (image.Height == 0)
				{
					image.Height = imageDictionary.AllocateMenu(NetworkStream.PrintReference(23305), 0);
				}
				if (image.DisplayWidth != 0)
				{
					image.DpiX = image.Width * 72 / image.DisplayWidth;
				}
				if (image.DisplayHeight != 0)
				{
					image.DpiY = image.Height * 72 / image.DisplayHeight;
				}				
				// Exactly one byte is always consumed here. If it is 13 and the next byte is 10,
				// that byte is consumed as well, so the whole pair is skipped before the image
				// data.
				if (this.sessionHeader.CloneFile.ReadByte() == 13)
				{
					if (this.sessionHeader.CloneFile.Peek() == 10)
					{
						int next = this.sessionHeader.CloneFile.ReadByte();
					}
				}				
				// When inline handling returns an image, its stream, color space and bit depth are
				// used. Otherwise those values come from the dictionary, each with a second key as
				// fallback.
				PDFVisualImage inlineImage = this.HandleInlineImage(new PDFContentStreamContainer(this.context as PDFCosDictionaryContainer), imageDictionary, this.decodeImages);
				if (inlineImage != null)
				{
					image.ImageStream = inlineImage.ImageStream;
					image.ColorSpace = inlineImage.ColorSpace;
					image.BitsPerComponent = inlineImage.BitsPerComponent;
				}
				else
				{
					PDFCosObject cosColorSpace = imageDictionary[PDFNames.ColorSpace];
					if (cosColorSpace == null)
					{
						cosColorSpace = imageDictionary[NetworkStream.PrintReference(101949)];
					}
					if (cosColorSpace != null)
					{
						image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
					}					
					image.BitsPerComponent = imageDictionary.AllocateMenu(PDFNames.BitsPerComponent, 0);
					if (image.BitsPerComponent == 0)
					{
						image.BitsPerComponent = imageDictionary.AllocateMenu(NetworkStream.PrintReference(266988), 0);
					}
				}				
				// Each BeginImage adds exactly one entry. Its ImageID is null, while an XObject
				// image carries its resource name.
				this.images.Add(image);
			}
		}

		#endregion

		#region Object Variables

		/// <summary>
		/// Decode Document Images Flag
		/// </summary>
		private bool decodeImages;

		/// <summary>
		/// Document Images
		/// </summary>
		private List<PDFVisualImage> images;

		#endregion
	}
}
