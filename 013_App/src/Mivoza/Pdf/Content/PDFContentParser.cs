namespace Mivoza.Pdf.Content
{
	using System;

	using System.Collections.Generic;

	using System.ComponentModel;

	using System.Text;

	using GARSALIX.Components.PDFEngine.Core;

	using GARSALIX.Components.PDFEngine.PDFObjects;

	using GARSALIX.Components.PDFRender4NET.Exceptions;

	using GARSALIX.Components.PDFRender4NET.Images;

	using App.Graphics;

	using App.Rendering;

	using App.PdfUtilities;

	using App.Streams;

	using App.Parsing;

	using App.Forms;

	using App.Resources;

	using PdfAppearance;

	using AffineMatrix = App.Primitives.AffineMatrix;

	using PdfTokenType = App.Primitives.PdfTokenType;


	/// <summary>

	///   Represents the content parser for a content stream.

	/// </summary>

	public class PdfContentParser
	{
		internal ContentStreamContainer ContentContainer;
		internal Stack<PdfGraphicsState> graphicsStateStack;
		internal ObjectReader ObjectReader;
		private volatile bool stopRequested;
		internal object ContextValue;
		internal long PreviousPosition;
		internal long LastPosition;
		private List<PDFObject> objectOperands;
		private double[] numericOperands;
		internal byte[] ContentBytes;

		/// <summary>
		/// numericOperands doubles as a counter: slot 0 holds how many numbers are queued and slots
		/// 1..n hold the values, so an operator reads its first operand at index 1. Both
		/// constructors must set slot 0 to zero before any parse.
		/// </summary>
		internal PdfContentParser(ContentStreamContainer contentStreamContainer)
		{
			this.graphicsStateStack = new Stack<PdfGraphicsState>();
			this.graphicsStateStack.Push(new PdfGraphicsState());
			this.objectOperands = new List<PDFObject>();
			// 257 slots give 256 operands plus the count; the array doubles in ParseContent when a
			// content stream pushes more.
			this.numericOperands = new double[257];
			this.numericOperands[0] = 0.0;
			this.stopRequested = false;
			// The lexer writes each token's bytes here, so one token can be at most 1 MiB long.
			this.ContentBytes = new byte[1024 * 1024];
			this.ContentContainer = contentStreamContainer;
		}


		/// <summary>
		/// The caller's initial state is handed to the PdfGraphicsState constructor instead of
		/// being pushed as is, so the parser keeps its own stack entry.
		/// </summary>
		internal PdfContentParser(ContentStreamContainer contentStreamContainer, PdfGraphicsState initialGraphicsState)
		{
			this.graphicsStateStack = new Stack<PdfGraphicsState>();
			this.graphicsStateStack.Push(new PdfGraphicsState(initialGraphicsState));

			this.objectOperands = new List<PDFObject>();
			this.numericOperands = new double[257];
			this.numericOperands[0] = 0.0;
			this.ContentBytes = new byte[1024 * 1024];
			this.ContentContainer = contentStreamContainer;
		}


		/// <summary>

		///   Gets or sets an object that contains any states specific to a render command.

		/// </summary>

		[EditorBrowsable(EditorBrowsableState.Never)]
		public object Context
		{
			get
			{
				return this.ContextValue;
			}

			set
			{
				this.ContextValue = value;
			}

		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ParseContent(PDFStream stream, bool clearOperandsList, bool notifyEndParsing)
		{
			int num = 0;
			bool flag = false;

			this.LastPosition = 0L;
			this.PreviousPosition = 0L;
			if (clearOperandsList)
			{
				this.objectOperands.Clear();
				this.numericOperands[0] = 0.0;
			}

			PDFObject pdfobject = null;
			this.ObjectReader = new ObjectReader(stream);

			while (!flag)
			{
				bool semaphoreValue;

				// Stop() may set this flag from another thread; it is read once per token, so a
				// stop takes effect before the next token is read.
				semaphoreValue = this.stopRequested;


				if (semaphoreValue)
				{
					break;
				}
				PdfTokenType tokenType;
				num = this.ObjectReader.Lexer.method_6(this.ContentBytes, out tokenType);
				// A negative length signals an unreadable token. Up to 32 bytes from around the
				// current position are decoded as UTF-8 and added to the exception message; at the
				// start of the stream the window is clamped to zero.
				if (num < 0)
				{
					Int64 savePosition = stream.Position - 16;


					if (savePosition < 0)
					{
						savePosition = 0;
					}

					byte[] etalon = new byte[32];
					stream.Position = savePosition;
					int bytesRead = stream.Read(etalon, 0, etalon.Length);
					string text = Encoding.UTF8.GetString(etalon, 0, bytesRead);

					throw new PageRenderingException("Invalid token in page content stream.\r\n" + text);
				}
				switch (tokenType)
				{
					case PdfTokenType.const_0:
					case PdfTokenType.const_1:
						{
							// The next free slot is count + 1. Once it reaches the array length
							// the array is doubled first, e.g. the 257th number grows it from 257
							// to 514 slots.
							int operandIndex = (int)this.numericOperands[0] + 1;
							if (operandIndex >= this.numericOperands.Length)
							{
								Array.Resize(ref this.numericOperands, this.numericOperands.Length * 2);
							}
							this.numericOperands[0] = operandIndex;
							this.numericOperands[operandIndex] = PdfStringEncoder.smethod_16(this.ContentBytes, 0, num);
						}
						break;
					case PdfTokenType.const_13:
						{
							// LastPosition and PreviousPosition keep the stream offsets after the
							// current and the previous operator, so handlers can tell where an
							// operator ended.
							this.PreviousPosition = this.LastPosition;
							this.LastPosition = stream.Position;
							ContentOperator contentOperator = App.Primitives.ContentOperator.smethod_1(this.ContentBytes, num);
							this.ExecuteOperator(contentOperator, this.numericOperands, this.objectOperands);
							// Operands belong only to the operator that follows them; both lists
							// are reset after each dispatch even if the handler ignored them.
							this.objectOperands.Clear();
							this.numericOperands[0] = 0.0;
						}
						break;
					case PdfTokenType.const_10:
					case PdfTokenType.const_14:
						{
							flag = true;
						}
						break;
					case PdfTokenType.const_16:
						pdfobject = this.ObjectReader.method_1(this.ContentBytes, 0L, 0);
						this.objectOperands.Add(pdfobject);
						break;
					case PdfTokenType.const_18:
						pdfobject = this.ObjectReader.method_0(this.ContentBytes, 0L, 0);
						this.objectOperands.Add(pdfobject);
						break;
					case PdfTokenType.const_23:
						{
							byte[] buffer = new byte[num];
							Array.Copy(this.ContentBytes, buffer, num);
							pdfobject = new PDFString();
							(pdfobject as PDFString).BinaryValue = buffer;
							this.objectOperands.Add(pdfobject);
						}
						break;
					case PdfTokenType.const_22:
						// The token bytes exclude the leading slash, so it is put back here to
						// match the "/Name" keys used elsewhere.
						pdfobject = new PDFName("/" + Encoding.UTF8.GetString(this.ContentBytes, 0, num));
						this.objectOperands.Add(pdfobject);
						break;
				}
			}

			// A stopped parse skips the end notification, so handlers never finish a page that was
			// cut short.
			if (notifyEndParsing && !this.stopRequested)
			{
				this.HandleEndParsing();
			}
			// ReadInlineImage reads through ObjectReader, so it only works while ParseContent is
			// running.
			this.ObjectReader = null;

		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void ExecuteOperator(ContentOperator contentOperator, double[] operands, List<PDFObject> objects)
		{
		}


		/// <summary>

		///   Notifies the object that parsing has completed.

		/// </summary>

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void HandleEndParsing()
		{
		}


		/// <summary>

		///   Stops the parser.

		/// </summary>

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Stop()
		{

			this.stopRequested = true;


		}


		internal void ResetGraphicsState(PdfGraphicsState graphicsState)
		{
			this.graphicsStateStack.Clear();
			this.graphicsStateStack.Push(graphicsState);
		}


		/// <summary>
		/// Checks the count stored in operands[0] and the number and type of object operands
		/// against each operator's fixed signature. Operators not listed always pass.
		/// </summary>
		internal bool ValidateOperands(ContentOperator contentOperator, double[] operands, List<PDFObject> objects)
		{
			bool flag = true;
			switch (contentOperator)
			{
				case ContentOperator.const_6:
					flag = (operands[0] == 6.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_7:
					flag = ((operands[0] == 0.0) && (objects.Count == 1)) && ((objects[0] as PDFName) != null);
					break;

				case ContentOperator.const_8:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_9:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_10:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_11:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_13:
					flag = ((operands[0] == 0.0) && (objects.Count == 1)) && ((objects[0] as PDFName) != null);
					break;

				case ContentOperator.const_14:
					flag = ((operands[0] == 0.0) && (objects.Count == 1)) && ((objects[0] as PDFName) != null);
					break;

				case ContentOperator.const_15:
					flag = (operands[0] == 3.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_16:
					flag = (operands[0] == 3.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_17:
					flag = (operands[0] == 4.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_18:
					flag = (operands[0] == 4.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_19:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_20:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;



				case ContentOperator.const_25:
					flag = ((operands[0] == 0.0) && (objects.Count == 1)) && ((objects[0] as PDFName) != null);
					break;

				case ContentOperator.const_26:
					flag = (operands[0] == 2.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_27:
					flag = (operands[0] == 2.0) && (objects.Count == 0);
					break;




				case ContentOperator.const_28:
					flag = (operands[0] == 6.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_29:
					flag = (operands[0] == 4.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_30:
					flag = (operands[0] == 4.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_32:
					flag = (operands[0] == 4.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_33:
					flag = ((operands[0] == 0.0) && (objects.Count == 1)) && ((objects[0] as PDFName) != null);
					break;


				case ContentOperator.const_49:
					flag = (operands[0] == 6.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_50:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_51:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_52:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_53:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_54:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_55:
					flag = (operands[0] == 1.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_56:
					flag = ((operands[0] == 1.0) && (objects.Count == 1)) && (objects[0] is PDFName);
					break;



				case ContentOperator.const_57:
					flag = (operands[0] == 2.0) && (objects.Count == 0);
					break;

				case ContentOperator.const_58:
					flag = (operands[0] == 2.0) && (objects.Count == 0);
					break;


				case ContentOperator.const_60:
					flag = (operands[0] == 0.0) && (objects.Count == 1) && ((objects[0] is PDFString));
					break;

				case ContentOperator.const_61:
					flag = (operands[0] == 0.0) && (objects.Count == 1) && ((objects[0] as PDFArray) != null);
					break;

				case ContentOperator.const_62:
					flag = (operands[0] == 0.0) && (objects.Count == 1) && ((objects[0] as PDFString) != null);
					break;

				case ContentOperator.const_63:
					flag = ((operands[0] == 2.0) && (objects.Count == 1)) && ((objects[0] as PDFString) != null);
					break;


			}
			return flag;
		}


		internal void ConcatenateMatrix(PdfGraphicsState graphicsState, double[] operands)
		{
			// Operands 1..6 are the six numbers a, b, c, d, e, f of the matrix, in content-stream
			// order.
			AffineMatrix matrix = new AffineMatrix(operands[1], operands[2], operands[3], operands[4], operands[5], operands[6]);
			graphicsState.CurrentTransformationMatrix.method_1(matrix);
		}


		internal void SetExtendedGraphicsState(PdfGraphicsState graphicsState, PDFDictionary resources, PDFName name)
		{

		}


		internal void DrawXObject(PdfGraphicsState graphicsState, PDFDictionary resources, PDFName name)
		{

		}


		internal void SetLineCap(PdfGraphicsState graphicsState, double[] operands)
		{ 
		}

		internal void SetLineJoin(PdfGraphicsState graphicsState, double[] operands)
		{ 
		}


		internal void SetMiterLimit(PdfGraphicsState graphicsState, double[] operands)
		{

		}

		internal void SetDashPattern(PdfGraphicsState graphicsState, double[] operands)
		{
		}

		internal void SetRenderingIntent(PdfGraphicsState graphicsState, double[] operands)
		{
		}

		internal void SetFlatness(PdfGraphicsState graphicsState, double[] operands)
		{
		}


		internal void SetStrokeColorSpace(PdfGraphicsState graphicsState, double[] operands)
		{
		}

		internal void SetFillColorSpace(PdfGraphicsState graphicsState, double[] operands)
		{
		}


		internal void SetLineWidth(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.LineWidth = operands[1];
		}


		internal void SetStrokeColor(PdfGraphicsState graphicsState, double[] operands)
		{
		}


		internal void SetFillColor(PdfGraphicsState graphicsState, double[] operands)
		{
		}

		internal void SetColorWithPattern(PdfGraphicsState graphicsState, double[] operands, List<PDFObject> objects)
		{
		}


		internal void ResetTextMatrices(PdfGraphicsState graphicsState)
		{
			graphicsState.TextMatrix = new AffineMatrix();
			graphicsState.TextRunMatrix = new AffineMatrix();
		}


		internal void SetTextMatrix(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.TextMatrix = new AffineMatrix(operands[1], operands[2], operands[3], operands[4], operands[5], operands[6]);
			// The line matrix and the text matrix start equal after every positioning operator;
			// showing text advances only the run matrix.
			graphicsState.TextRunMatrix = new AffineMatrix(graphicsState.TextMatrix);
		}


		internal void MoveTextPosition(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.TextMatrix.method_3(operands[1], operands[2]);
			graphicsState.TextRunMatrix = new AffineMatrix(graphicsState.TextMatrix);
		}


		internal void MoveTextPositionAndSetLeading(PdfGraphicsState graphicsState, double[] operands)
		{
			this.MoveTextPosition(graphicsState, operands);
			// The leading is set to the negated y offset, e.g. an offset of -14 gives a leading of
			// 14.
			graphicsState.TextLeading = -operands[2];
		}

		internal void MoveToNextLineStart(PdfGraphicsState graphicsState)
		{
			// The next line lies one leading below the start of the current line.
			graphicsState.TextMatrix.method_3(0.0, -graphicsState.TextLeading);
			graphicsState.TextRunMatrix = new AffineMatrix(graphicsState.TextMatrix);
		}


		internal void SetCharSpacing(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.CharSpacing = operands[1];
		}


		internal void SetWordSpacing(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.WordSpacing = operands[1];
		}


		internal void SetHorizontalScaling(PdfGraphicsState graphicsState, double[] operands)
		{
			// The operand is a percentage, so 100 becomes a factor of 1.0.
			graphicsState.TextScaling = operands[1] / 100.0;
		}


		internal void SetTextLeading(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.TextLeading = operands[1];
		}


		internal void SetTextRenderingMode(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.TextRenderingMode = (TextRenderingMode)((int)operands[1]);
		}


		internal void SetTextRise(PdfGraphicsState graphicsState, double[] operands)
		{
			graphicsState.TextRise = operands[1];
		}


		/// <summary>
		/// Moves the stream past an inline image's data to the end marker "EI" and returns null,
		/// since no image is built here. When no dictionary is passed, one is read from the stream.
		/// </summary>
		internal PDFVisualImage ReadInlineImage(ContentStreamContainer container, PDFDictionary imageDictionary, bool scanForEnd, DecodeOptions decodeOptions)
		{
			if (imageDictionary == null)
			{
				imageDictionary = this.ObjectReader.method_1(this.ContentBytes, 0L, 0);
			}
			PDFStream stream = this.ObjectReader.Stream as PDFStream;
			int num = stream.Peek();
			// Skips the single whitespace after the "ID" operator, taking CR LF and space CR LF as
			// one separator, so the data starts at its first byte.
			if ((num == 13) || (num == 10) || (num == 0x20))
			{
				this.ObjectReader.Stream.ReadByte();
				int num2 = stream.Peek();
				if (num2 == 10)
				{
					num = this.ObjectReader.Stream.ReadByte();
				}
				else if ((num == 0x20) && (num2 == 13))
				{
					this.ObjectReader.Stream.ReadByte();
					num2 = stream.Peek();
					if (num2 == 10)
					{
						num = this.ObjectReader.Stream.ReadByte();
					}
				}
			}
			PDFCosObject dObj = new PDFCosObject(imageDictionary);
			// The abbreviated inline keys are renamed to their full names so the dictionary can be
			// read like an image XObject's.
			if (dObj["/CS"] != null)
			{
				dObj["/ColorSpace"] = dObj["/CS"];
				dObj["/CS"] = null;
			}

			PDFName name = dObj["/ColorSpace"] as PDFName;
			if (name != null)
			{
				// A colour space given as a name is replaced by the page resource's definition
				// when one is found.
				PDFObject csObj = container.method_44(name);
				if (csObj != null)
				{
					dObj["/ColorSpace"] = csObj;
				}
			}
			
			if (dObj["/W"] != null)
			{
				dObj["/Width"] = dObj["/W"];
				dObj["/W"] = null;
			}
			if (dObj["/H"] != null)
			{
				dObj["/Height"] = dObj["/H"];
				dObj["/H"] = null;
			}
			if (dObj["/BPC"] != null)
			{
				dObj["/BitsPerComponent"] = dObj["/BPC"];
				dObj["/BPC"] = null;
			}
			if (dObj["/D"] != null)
			{
				dObj["/Decode"] = dObj["/D"];
				dObj["/D"] = null;
			}
			if (dObj["/IM"] != null)
			{
				dObj["/ImageMask"] = dObj["/IM"];
				dObj["/IM"] = null;
			}
			if (dObj["/DP"] != null)
			{
				dObj["/DecodeParms"] = dObj["/DP"];
				dObj["/DP"] = null;
			}
			if (dObj["/F"] != null)
			{
				dObj["/Filter"] = dObj["/F"];
				dObj["/F"] = null;
			}
			int oldByte = 0;
			PDFVisualImage image = null;


			// Unfiltered data of known size is skipped by length: height times the bytes per row.
			// Only 8 and 1 bits per component are handled; e.g. 1 bpc at width 10 gives (10+7)/8 =
			// 2 bytes per row. Any other depth skips nothing and falls back to the byte scan.
			if ((!scanForEnd) && (dObj["/Filter"] == null))
			{
				int width = dObj.GetInt("/Width", 0);
				int height = dObj.GetInt("/Height", 0);
				int bpc = dObj.GetInt("/BitsPerComponent", 0);
				int channelCount = 1;
				if (dObj["/ColorSpace"] != null)
				{
					channelCount = ColorSpace.smethod_0("", dObj["/ColorSpace"]).ColorComponentCount;
				}
				int bitsPerScanLine = 0;
				switch (bpc)
				{
					case 8:
						bitsPerScanLine = width * channelCount;
						break;

					case 1:
						bitsPerScanLine = (width + 7) / 8;
						break;
				}
				this.ObjectReader.Stream.Position += height * bitsPerScanLine;
				// A space is set as the previous byte, so an "EI" right after the skipped data is
				// recognised.
				num = 0x20;
			}

			while (num != -1)
			{
				if (num == 0x45)
				{
					num = this.ObjectReader.Stream.ReadByte();

					if (num == 0x49)
					{
						int num4 = stream.Peek();

						// "EI" ends the image only when whitespace other than NUL follows and
						// whitespace, '>' or '~' comes before it, so the same bytes inside the
						// image data are not taken as the end.
						if (PdfTokenHelper.IsPdfWhiteSpace(num4) && (num4 != 0) && ((PdfTokenHelper.IsPdfWhiteSpace(oldByte) || (oldByte == 0x3e)) || (oldByte == 0x7e)))
						{
							break;
						}
					}
				}
				oldByte = num;
				num = stream.ReadByte();
			}

			return image;
		}


	}
}
