/*
 * Parses PDF content streams into operands and operators and tracks the graphics state those
 * operators change. ParseContent pulls tokens through a StubToken built on the stream. Numbers go
 * into a counted double array and other values into an object list, and each operator token hands
 * both lists to the virtual HandleOperator before they are cleared. Subclasses override
 * HandleOperator and HandleEndParsing and call the protected helpers, which check operand counts
 * with IsValidOperator and update a PDFGraphicsState. HandleInlineImage reads through the same
 * messageHandle, so it only works while ParseContent is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content {
	/// <summary>
	/// This class implements a parser for parsing PDF content streams
	/// main two objectives:
	/// do content stream parsing
	/// provide functionality for the stating the PDF graphics state
	/// </summary>
	public class PDFContentParser {
		/// <summary>
		/// Stack of graphics states that always starts with one entry; UnregisterToolbar swaps the
		/// whole stack for a single given state.
		/// </summary>
		protected Stack<PDFGraphicsState> graphicsState;
		/// <summary>
		/// Tokenizer for the current ParseContent call; it is created at the start of parsing and
		/// set back to null at a normal end.
		/// </summary>
		internal StubToken messageHandle;
		/// <summary>
		/// Volatile so that a Stop call from another thread is seen by the parse loop, which checks
		/// it once per token.
		/// </summary>
		private volatile bool stopRequested;
		protected object context;
		/// <summary>
		/// Stream offsets that bound the current operator: the start is the previous operator's
		/// end, so the span also covers this operator's operands.
		/// </summary>
		protected long operatorStartIndex;
		protected long operatorEndIndex;
		/// <summary>
		/// Non-numeric operands collected since the last operator, in the order they were read.
		/// </summary>
		private List<PDFCosObject> objectOperandList; //operands list
		/// <summary>
		/// Slot 0 holds the count of numbers and slots 1..count hold the values, so handlers read
		/// the first operand at index 1.
		/// </summary>
		private double[] doubleOperandList; //0 position stores length
		/// <summary>
		/// One shared 1 MiB scratch buffer that receives the bytes of every token; only the first
		/// `token` bytes of it are valid after each read.
		/// </summary>
		protected byte[] workBuffer;

		/// <summary>
		/// Sets up a parser with a single new graphics state, an empty operand store and the shared
		/// token buffer.
		/// </summary>
		public PDFContentParser() {
			graphicsState = new Stack<PDFGraphicsState>();
			graphicsState.Push(new PDFGraphicsState());
			objectOperandList = new List<PDFCosObject>();
			// 257 slots means the count slot plus 256 numbers before the array has to grow.
			doubleOperandList = new double[0x101]; // 256 + 1
			doubleOperandList[0] = 0;
			stopRequested = false;
			workBuffer = new byte[0x100000];
		}

		/// <summary>
		/// Same setup as the default constructor, but the starting state is built from a given
		/// state through PDFGraphicsState's copy constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFContentParser(PDFGraphicsState initialGraphicsState) {
			graphicsState = new Stack<PDFGraphicsState>();
			graphicsState.Push(new PDFGraphicsState(initialGraphicsState));
			objectOperandList = new List<PDFCosObject>();
			doubleOperandList = new double[0x101]; // 256 + 1
			doubleOperandList[0] = 0;
			workBuffer = new byte[0x100000];
		}

		/// <summary>
		/// The context object can help to carry additional parsing data
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object Context {
			get { return context; }
			set { context = value; }
		}

		/// <summary>
		/// Reads the stream token by token until an end token or a Stop request. With
		/// clearOperandsList false, operands left over from an earlier call are kept and go to the
		/// first operator. HandleEndParsing runs only when it is requested and parsing was not
		/// stopped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ParseContent(PDFStream stream, bool clearOperandsList, bool notifyEndParsing) {
			int token = 0;
			bool endOfContent = false;

			operatorStartIndex = operatorEndIndex = 0;
			if (clearOperandsList) {
				objectOperandList.Clear();
				doubleOperandList[0] = 0;
			}

			PDFCosObject cosObject = null;
			messageHandle = new StubToken(stream);
			while (!endOfContent) {
				if (stopRequested) {
					break;
				}
				ToolbarResolver objType;
				// The returned value is the token's byte length in workBuffer; objType says how
				// the token is handled below.
				token = messageHandle.OpenIcon.BuildTextFile(workBuffer, out objType);
				// A negative length stops parsing with an exception, so the rest of the stream is
				// not handed out.
				if (token < 0) {
					throw new PDFInvalidPageContentException("Invalid token in page content stream.");
				}
				switch (objType) {
					// Both of these token kinds end the loop; the operands collected so far are
					// not handed to any operator.
					case ToolbarResolver.fontSet:
					case ToolbarResolver.wrapperHeader:
						endOfContent = true;
						break;
					case ToolbarResolver.nameSet:
						cosObject = messageHandle.ClearEditor(workBuffer, 0, 0);
						objectOperandList.Add(cosObject);
						break;
					case ToolbarResolver.colorPosition:
						cosObject = messageHandle.UncheckForm(workBuffer, 0, 0);
						objectOperandList.Add(cosObject);
						break;
					case ToolbarResolver.lastSession:
						// The decoded token bytes get a leading slash and pass through
						// PDFNames.GetMatchingName, which gives the name object.
						cosObject = PDFNames.GetMatchingName("/" + CodePageEncoding.Shared.Decode(workBuffer, 0, token));
						objectOperandList.Add(cosObject);
						break;
					case ToolbarResolver.activeManager:
					case ToolbarResolver.parentSyncObject:
						// Doubles the array when the next slot would be past the end; for example,
						// with 256 numbers stored and length 257, the 257th number makes it grow
						// to 514.
						if ((int) doubleOperandList[0] + 1 >= doubleOperandList.Length) {
							Array.Resize(ref doubleOperandList, doubleOperandList.Length * 2);
						}
						// The count is bumped first so the new value lands at index count; for "10
						// 20 m" the array reads [2, 10, 20].
						++doubleOperandList[0];
						doubleOperandList[(int) doubleOperandList[0]] = DomainFactory.ResolvePartition(workBuffer, 0, token);
						break;
					case ToolbarResolver.namesLength:
						// The bytes are copied because workBuffer is overwritten by the next
						// token.
						byte[] tokenBuffer = new byte[token];
						Array.Copy(workBuffer, tokenBuffer, token);
						cosObject = new PDFCosString();
						(cosObject as PDFCosString).BinaryValue = tokenBuffer;
						objectOperandList.Add(cosObject);
						break;
					case ToolbarResolver.firstColor:
						// Moves the previous end into the start, then records the stream position
						// just after this operator as the new end.
						operatorStartIndex = operatorEndIndex;
						operatorEndIndex = stream.Position;
						PDFContentStreamOperatorType opType = PDFContentStreamOperator.AttachPane(workBuffer, token);
						HandleOperator(opType, doubleOperandList, objectOperandList);
						// Both operand stores are reset after each operator, so handlers see only
						// the operands that came right before it.
						objectOperandList.Clear();
						doubleOperandList[0] = 0;
						break;
				}
			}
			if (notifyEndParsing && !stopRequested) {
				this.HandleEndParsing();
			}
			// Dropping the tokenizer here means HandleInlineImage cannot be used once parsing has
			// returned.
			messageHandle = null;
		}

		/// <summary>
		/// Called once for each operator, with numbers in the counted array and other operands in
		/// the list; both are reused after the call, so keep copies of anything needed later.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands) {}

		/// <summary>
		/// Called once after a full parse, and only when ParseContent was asked to notify and was
		/// not stopped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void HandleEndParsing() {}

		/// <summary>
		/// Only sets a flag; the parser exits at the next token boundary and does not call
		/// HandleEndParsing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Stop() {
			stopRequested = true;
		}

		/// <summary>
		/// Drops every saved state and makes the given state the only entry, so earlier save levels
		/// are lost.
		/// </summary>
		internal void UnregisterToolbar(PDFGraphicsState newGraphicsState) {
			graphicsState.Clear();
			graphicsState.Push(newGraphicsState);
		}

		/// <summary>
		/// Checks the number of numeric and object operands, and the object type where it matters,
		/// for the listed operators. Any operator not listed counts as valid. For example,
		/// Rectangle needs exactly 4 numbers and no objects, and SetTextFontAndSize needs one name
		/// plus one number.
		/// </summary>
		protected bool IsValidOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands) {
			bool isValid = true;
			switch (op) {
				case PDFContentStreamOperatorType.CCurveTo:
					isValid = doubleOperands[0] == 6 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.ShowText4:
					isValid = doubleOperands[0] == 2 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString;
					break;
				case PDFContentStreamOperatorType.ShowText3:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString;
					break;
				case PDFContentStreamOperatorType.ConcatenateMatrix:
					isValid = doubleOperands[0] == 6 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.DisplayXObject:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.LineTo:
					isValid = doubleOperands[0] == 2 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.MoveTextPosition:
					isValid = doubleOperands[0] == 2 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.MoveTextPositionSetLeading:
					isValid = doubleOperands[0] == 2 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.MoveTo:
					isValid = doubleOperands[0] == 2 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.Rectangle:
					isValid = doubleOperands[0] == 4 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetCharacterSpacing:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetCmykFill:
					isValid = doubleOperands[0] == 4 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetCmykStroke:
					isValid = doubleOperands[0] == 4 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetFillColorSpace:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.SetFlatnessTolerance:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetGrayFill:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetGraphicsState:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.SetGrayStroke:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetLineCap:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetLineJoin:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetLineWidth:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetMiterLimit:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetRgbFill:
					isValid = doubleOperands[0] == 3 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetRgbStroke:
					isValid = doubleOperands[0] == 3 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetShading:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.SetStrokeColorSpace:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.SetTextFontAndSize:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName;
					break;
				case PDFContentStreamOperatorType.SetTextHorizontalScaling:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetTextLeading:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetTextMatrix:
					isValid = doubleOperands[0] == 6 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetTextRendering:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetTextRise:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.SetWordSpacing:
					isValid = doubleOperands[0] == 1 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.ShowText:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString;
					break;
				case PDFContentStreamOperatorType.ShowText2:
					isValid = doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosArray;
					break;
				case PDFContentStreamOperatorType.VCurveTo:
					isValid = doubleOperands[0] == 4 && objectOperands.Count == 0;
					break;
				case PDFContentStreamOperatorType.YCurveTo:
					isValid = doubleOperands[0] == 4 && objectOperands.Count == 0;
					break;
			}
			return isValid;
		}

		/// <summary>
		/// Builds a matrix from numeric operands 1 to 6 and multiplies it into the current
		/// transformation matrix of the given state.
		/// </summary>
		protected void HandleConcatenateMatrix(PDFGraphicsState gs, double[] doubleOperands) {
			PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
			gs.CTM.Multiply(matrix);
		}

		/// <summary>
		/// The name is looked up in the container's ColorSpace resources first. When that gives
		/// null, a name starting with /Device is used as the color space itself. For device-like
		/// types the stored ID becomes the standard device name and the stroke color is reset to
		/// that space's default.
		/// </summary>
		protected void HandleSetStrokeColorSpace(PDFGraphicsState gs, PDFCosDictionary container, PDFCosName colorSpaceID) {
			gs.StrokeColorSpaceID = colorSpaceID.Value;
			PDFCosObject colorSpace = PDFContentStreamContainer.UpdateTemplate(container, PDFNames.ColorSpace, colorSpaceID)
				?? (colorSpaceID.Value.StartsWith("/Device") ? colorSpaceID : null); // device spaces are named directly, not in the resources
			if (colorSpace != null) {
				gs.StrokeColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpace);
				if (gs.StrokeColorSpace != null) {
					gs.StrokeColorSpace.FindTreeNode = colorSpaceID.Value;
					PDFColorSpaceType colorSpaceType = gs.StrokeColorSpace.Type;
					switch (colorSpaceType) {
						case PDFColorSpaceType.Rgb:
							// The RGB default is three zeros; CMYK below is {0, 0, 0, 1}, and gray
							// is a single zero.
							gs.StrokeColorSpaceID = "/DeviceRGB";
							gs.StrokeColor = new double[3];
							break;
						case PDFColorSpaceType.Cmyk:
							gs.StrokeColorSpaceID = "/DeviceCMYK";
							gs.StrokeColor = new double[4] {0, 0, 0, 1};
							break;
						case PDFColorSpaceType.Gray:
							gs.StrokeColorSpaceID = "/DeviceGray";
							gs.StrokeColor = new double[1];
							break;
						case PDFColorSpaceType.Indexed:
							(gs.StrokeColorSpace as PDFIndexedColorSpace).Init();
							break;
						case PDFColorSpaceType.IccBased:
							// An ICC space gets a color array sized by its alternate space, so a
							// later color operator has the right number of slots; other alternates
							// leave the color unchanged.
							PDFIccColorSpace iccColorSpace = gs.StrokeColorSpace as PDFIccColorSpace;
							if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Rgb) {
								gs.StrokeColor = new double[3];
							}
							else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Cmyk) {
								gs.StrokeColor = new double[4] {0, 0, 0, 1};
							}
							else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Gray) {
								gs.StrokeColor = new double[1];
							}
							break;
						case PDFColorSpaceType.Pattern:
							gs.StrokePatternColorID = "/Pattern";
							break;
					}
				}
			}
			else if (colorSpaceID.Value == "/Pattern") {
				gs.StrokePatternColorID = "/Pattern";
				gs.StrokeColorSpace = new PDFPatternColorSpace((PDFPattern)null);
				gs.StrokeColorSpace.FindTreeNode = colorSpaceID.Value;
			}
		}

		/// <summary>
		/// Same steps as HandleSetStrokeColorSpace, but for the fill color space, fill color and
		/// fill pattern ID.
		/// </summary>
		protected void HandleSetFillColorSpace(PDFGraphicsState gs, PDFCosDictionary container, PDFCosName colorSpaceID) {
			gs.FillColorSpaceID = colorSpaceID.Value;
			PDFCosObject colorSpace = PDFContentStreamContainer.UpdateTemplate(container, PDFNames.ColorSpace, colorSpaceID)
				?? (colorSpaceID.Value.StartsWith("/Device") ? colorSpaceID : null); // device spaces are named directly, not in the resources
			if (colorSpace != null) {
				gs.FillColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpace);
				if (gs.FillColorSpace != null) {
					gs.FillColorSpace.FindTreeNode = colorSpaceID.Value;
					PDFColorSpaceType colorSpaceType = gs.FillColorSpace.Type;
					switch (colorSpaceType) {
						case PDFColorSpaceType.Rgb:
							gs.FillColorSpaceID = "/DeviceRGB";
							gs.FillColor = new double[3];
							break;
						case PDFColorSpaceType.Cmyk:
							gs.FillColorSpaceID = "/DeviceCMYK";
							gs.FillColor = new double[4] {0, 0, 0, 1};
							break;
						case PDFColorSpaceType.Gray:
							gs.FillColorSpaceID = "/DeviceGray";
							gs.FillColor = new double[1];
							break;
						case PDFColorSpaceType.Indexed:
							(gs.FillColorSpace as PDFIndexedColorSpace).Init();
							break;
						case PDFColorSpaceType.IccBased:
							PDFIccColorSpace iccColorSpace = gs.FillColorSpace as PDFIccColorSpace;
							if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Rgb) {
								gs.FillColor = new double[3];
							}
							else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Cmyk) {
								gs.FillColor = new double[4] {0, 0, 0, 1};
							}
							else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Gray) {
								gs.FillColor = new double[1];
							}
							break;
						case PDFColorSpaceType.Pattern:
							gs.FillPatternColorID = "/Pattern";
							break;
					}
				}
			}
			else if (colorSpaceID.Value == "/Pattern") {
				gs.FillPatternColorID = "/Pattern";
				gs.FillColorSpace = new PDFPatternColorSpace((PDFPattern)null);
				gs.FillColorSpace.FindTreeNode = colorSpaceID.Value;
			}
		}

		/// <summary>
		/// Clears the pattern ID and copies as many numbers as were given, so the color length
		/// follows the operands. For example, [3, 0.2, 0.4, 0.6] gives {0.2, 0.4, 0.6}.
		/// </summary>
		protected void HandleSetStrokeColor(PDFGraphicsState gs, double[] operands) {
			gs.StrokePatternColorID = "";
			gs.StrokeColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
		}

		protected void HandleSetFillColor(PDFGraphicsState gs, double[] operands) {
			gs.FillPatternColorID = "";
			gs.FillColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
		}

		/// <summary>
		/// Sets the stroke space to device RGB and copies the given numbers; the expected count of
		/// 3 is only checked by IsValidOperator.
		/// </summary>
		protected void HandleSetRgbStroke(PDFGraphicsState gs, double[] operands) {
			gs.StrokeColorSpaceID = "/DeviceRGB";
			gs.StrokeColorSpace = new PDFRgbColorSpace();
			gs.StrokeColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
		}

		/// <summary>
		/// Fill counterpart of HandleSetRgbStroke.
		/// </summary>
		protected void HandleSetRgbFill(PDFGraphicsState gs, double[] operands) {
			gs.FillColorSpaceID = "/DeviceRGB";
			gs.FillColorSpace = new PDFRgbColorSpace();
			gs.FillColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
		}

		/// <summary>
		/// Device CMYK stroke; IsValidOperator expects 4 numbers, but the copy uses whatever count
		/// is present.
		/// </summary>
		protected void HandleSetCmykStroke(PDFGraphicsState gs, double[] operands) {
			gs.StrokeColorSpaceID = "/DeviceCMYK";
			gs.StrokeColorSpace = new PDFCmykColorSpace();
			gs.StrokeColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
		}

		/// <summary>
		/// Fill counterpart of HandleSetCmykStroke.
		/// </summary>
		protected void HandleSetCmykFill(PDFGraphicsState gs, double[] operands) {
			gs.FillColorSpaceID = "/DeviceCMYK";
			gs.FillColorSpace = new PDFCmykColorSpace();
			gs.FillColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
		}

		/// <summary>
		/// Device gray stroke; the single gray level sits at operands[1].
		/// </summary>
		protected void HandleSetGrayStroke(PDFGraphicsState gs, double[] operands) {
			gs.StrokeColorSpaceID = "/DeviceGray";
			gs.StrokeColorSpace = new PDFGrayColorSpace();
			gs.StrokeColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
		}

		/// <summary>
		/// Fill counterpart of HandleSetGrayStroke.
		/// </summary>
		protected void HandleSetGrayFill(PDFGraphicsState gs, double[] operands) {
			gs.FillColorSpaceID = "/DeviceGray";
			gs.FillColorSpace = new PDFGrayColorSpace();
			gs.FillColor = new double[(int) operands[0]];
			Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
		}

		protected void HandleSetLineWidth(PDFGraphicsState gs, double[] operands) {
			gs.LineWidth = operands[1];
		}

		/// <summary>
		/// The number is cast to int and then to the enum, so a fractional value is cut toward
		/// zero.
		/// </summary>
		protected void HandleSetLineCap(PDFGraphicsState gs, double[] operands) {
			gs.LineCap = (PDFLineCap) (int) operands[1];
		}

		protected void HandleSetLineJoin(PDFGraphicsState gs, double[] operands) {
			gs.LineJoin = (PDFLineJoin) (int) operands[1];
		}

		/// <summary>
		/// The phase comes from the first number, if there is one, and the dashes from the first
		/// object operand as an array. For "[3 2] 0 d" the pattern is {3, 2} and the phase is 0.
		/// With no array operand, the old pattern stays.
		/// </summary>
		protected void HandleSetLineDashPattern(PDFGraphicsState gs, double[] operands, List<PDFCosObject> objectOperands) {
			if (operands[0] > 0) {
				gs.DashPhase = operands[1];
			}

			if (objectOperands.Count > 0) {
				PDFCosArray dashArray = objectOperands[0] as PDFCosArray;
				double[] dashes = new double[dashArray.Length];
				for (int i = 0; i < dashes.Length; i++) {
					dashes[i] = dashArray.GetElementAsNumber(i);
				}
				gs.DashPattern = dashes;
			}
		}

		/// <summary>
		/// Both text matrices are replaced with new default-constructed matrices when a text object
		/// begins.
		/// </summary>
		protected void HandleBeginText(PDFGraphicsState gs) {
			gs.Tm = new PDFMatrix();
			gs.Tlm = new PDFMatrix();
		}

		/// <summary>
		/// Tlm gets a separate copy, so later changes to Tm do not change it.
		/// </summary>
		protected void HandleSetTextMatrix(PDFGraphicsState gs, double[] operands) {
			gs.Tm = new PDFMatrix(operands[1], operands[2], operands[3], operands[4], operands[5], operands[6]);
			gs.Tlm = new PDFMatrix(gs.Tm);
		}

		/// <summary>
		/// Translates Tm by (tx, ty) from operands 1 and 2, then copies the result into Tlm.
		/// </summary>
		protected void HandleMoveTextPosition(PDFGraphicsState gs, double[] operands) {
			gs.Tm.Translate(operands[1], operands[2]);
			gs.Tlm = new PDFMatrix(gs.Tm);
		}

		/// <summary>
		/// Moves like HandleMoveTextPosition, then sets the leading to minus ty; "0 -14 TD" gives a
		/// leading of 14.
		/// </summary>
		protected void HandleMoveTextPositionSetLeading(PDFGraphicsState gs, double[] operands) {
			HandleMoveTextPosition(gs, operands);
			gs.TextLeading = -operands[2];
		}

		/// <summary>
		/// Moves down by the current leading; with leading 14, Tm is translated by (0, -14).
		/// </summary>
		protected void HandleMoveStartNextTextLine(PDFGraphicsState gs) {
			gs.Tm.Translate(0, -gs.TextLeading);
			gs.Tlm = new PDFMatrix(gs.Tm);
		}

		protected void HandleSetCharacterSpacing(PDFGraphicsState gs, double[] operands) {
			gs.CharacterSpacing = operands[1];
		}

		protected void HandleSetWordSpacing(PDFGraphicsState gs, double[] operands) {
			gs.WordSpacing = operands[1];
		}

		/// <summary>
		/// The operand is a percentage, so 50 is stored as 0.5.
		/// </summary>
		protected void HandleSetTextHorizontalScaling(PDFGraphicsState gs, double[] operands) {
			gs.HorizontalScaling = operands[1] / 100D;
		}

		protected void HandleSetTextLeading(PDFGraphicsState gs, double[] operands) {
			gs.TextLeading = operands[1];
		}

		protected void HandleSetTextRendering(PDFGraphicsState gs, double[] operands) {
			gs.TextRenderingMode = (PDFTextRenderingMode) (int) operands[1];
		}

		protected void HandleSetTextRise(PDFGraphicsState gs, double[] operands) {
			gs.TextRise = operands[1];
		}

		/// <summary>
		/// Reads an inline image at the tokenizer's current position, either decoding it or
		/// skipping its data. It always moves the stream past the closing EI. When no dictionary is
		/// passed, one is read first. It returns the decoded image, or null when decoding is off.
		/// </summary>
		protected PDFVisualImage HandleInlineImage(PDFContentStreamContainer container, PDFCosDictionary imageDictionary, bool decodeImageData, PDFImageDecoderContext imageDecoderContext) {
			if (imageDictionary == null) {
				imageDictionary = messageHandle.UncheckForm(workBuffer, 0, 0);
			}
			//read white space:
			int b = messageHandle.ResolvePartition.Peek();
			// One separator byte after the dictionary is skipped; a CR followed by LF counts as
			// one separator.
			if (b == 13 || b == 10 || b == 32) {
				messageHandle.ResolvePartition.ReadByte();
				if (b == 13 && messageHandle.ResolvePartition.Peek() == 10) {
					b = messageHandle.ResolvePartition.ReadByte();
				}
			}
			PDFCosStream imageStream = imageDictionary.ReduceCommand();
			// Short inline-image keys are moved to their full names and the short keys are set to
			// null, so the decoder and the size code below see standard keys.
			if (imageStream[PDFNames.CS] != null) {
				imageStream[PDFNames.ColorSpace] = imageStream[PDFNames.CS];
				imageStream[PDFNames.CS] = null;
			}
			PDFCosName colorID = imageStream[PDFNames.ColorSpace] as PDFCosName;
			// A named color space is replaced by its resource entry when the container has one;
			// otherwise the name stays as it is.
			if (colorID != null) {
				PDFCosObject colorSpace = container.GetColorSpaceResource(colorID);
				if (colorSpace != null) {
					imageStream[PDFNames.ColorSpace] = colorSpace;
				}
			}
			if (imageStream[PDFNames.W] != null) {
				imageStream[PDFNames.Width] = imageStream[PDFNames.W];
				imageStream[PDFNames.W] = null;
			}
			if (imageStream[PDFNames.H] != null) {
				imageStream[PDFNames.Height] = imageStream[PDFNames.H];
				imageStream[PDFNames.H] = null;
			}
			if (imageStream["/BPC"] != null) {
				imageStream[PDFNames.BitsPerComponent] = imageStream["/BPC"];
				imageStream["/BPC"] = null;
			}
			if (imageStream[PDFNames.D] != null) {
				imageStream[PDFNames.Decode] = imageStream[PDFNames.D];
				imageStream[PDFNames.D] = null;
			}
			if (imageStream["/IM"] != null) {
				imageStream[PDFNames.ImageMask] = imageStream["/IM"];
				imageStream["/IM"] = null;
			}
			if (imageStream[PDFNames.DP] != null) {
				imageStream[PDFNames.DecodeParms] = imageStream[PDFNames.DP];
				imageStream[PDFNames.DP] = null;
			}
			if (imageStream[PDFNames.F] != null) {
				imageStream[PDFNames.Filter] = imageStream[PDFNames.F];
				imageStream[PDFNames.F] = null;
			}

			int prevByte = 0;
			PDFVisualImage image = null;

			// The decoder reads straight from the tokenizer's stream. If the position did not
			// move, the image data is skipped by the length of the image's stream.
			if (decodeImageData) {
				imageStream.InternalStream = messageHandle.ResolvePartition;
				imageStream.FindFunction = true;
				long streamPosBeforeImageDecoding = messageHandle.ResolvePartition.Position;
				image = PDFImageDecoder.Decode(imageStream, true, true, false, imageDecoderContext);
				long streamPosAfterImageDecoding = messageHandle.ResolvePartition.Position;
				if (streamPosBeforeImageDecoding == streamPosAfterImageDecoding) {
					messageHandle.ResolvePartition.Position += image.ImageStream.Length;
				}
				b = messageHandle.ResolvePartition.Peek();
				// A leading 'I' means the 'E' was already used up, so b and prevByte are set as if
				// "E" had just been read after a space. A leading 'E' is read so that the loop
				// reads the 'I' next.
				if (b == 73) { //"I"
					b = 69; //"E"
					prevByte = 32; //space
				}
				else if (b == 69) { //"E"
					prevByte = 32; //space
					messageHandle.ResolvePartition.ReadByte(); //"E"
				}
			}
			else {
				// Without a filter, the raw data size is worked out and skipped. For example,
				// width 10 at 1 bit gives (10+7)/8 = 2 bytes per row, and width 10 at 8 bits with
				// 3 components gives 30. Other bit depths give 0, so the scan below walks over the
				// data instead.
				if (imageStream[PDFNames.Filter] == null) {
					int width = imageStream.RegisterWindow(PDFNames.Width, 0);
					int height = imageStream.RegisterWindow(PDFNames.Height, 0);
					int bits = imageStream.RegisterWindow(PDFNames.BitsPerComponent, 0);
					int colorComps = 1;
					if (imageStream[PDFNames.ColorSpace] != null) {
						colorComps = PDFColorSpace.CreateFromCosColorSpace(imageStream[PDFNames.ColorSpace]).ColorComponentCount;
					}
					int lineBytes = 0;
					switch (bits) {
						case 1:
							lineBytes = (width + 7) / 8;
							break;
						case 8:
							lineBytes = width * colorComps;
							break;
					}
					int lineCount = height;
					messageHandle.ResolvePartition.Position += lineCount * lineBytes;
					// A space gives the loop below a plain starting byte before it reads on.
					b = 32; //" "
				}
			}
			// Scans byte by byte for "EI". It stops only when the byte after 'I' passes
			// DirectoryLoader.ResolvePartition and the byte before 'E' passes it too or is '>' or
			// '~'. This way an "EI" inside the image data does not end the scan. Reaching the end
			// of the stream also ends it.
			while (b != -1) {
				if (b == 69) { //"E"
					b = messageHandle.ResolvePartition.ReadByte();
					if (b == 73) { //"I"
						if (DirectoryLoader.ResolvePartition(messageHandle.ResolvePartition.Peek()) &&
							(DirectoryLoader.ResolvePartition(prevByte) || prevByte == 62 || prevByte == 126)) { //">" or "~"
							break;
						}
					}
				}
				prevByte = b;
				b = messageHandle.ResolvePartition.ReadByte();
			}
			return image;
		}
	}
}
