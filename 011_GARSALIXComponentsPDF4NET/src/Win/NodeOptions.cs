/*
 * Walks a page content stream and copies out the marked-content sections selected by
 * NavigateNetwork, re-serializing their operators into the OpenActivity stream. HandleOperator
 * updates the inherited graphics-state stack for every operator and uses dataEnabled as a nesting
 * depth, and it writes output only while that depth is above zero. When a selected section opens
 * at depth 0, AllocatePlugin writes every level of the current graphics-state stack, so the copied
 * operators run under the same state they had on the page. When the section closes, the
 * counterpart strings are written. Resources that the operators name are gathered into seven
 * dictionaries, which CopyToolbar groups by resource category.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NodeOptions : PDFContentParser
	{
		/// <summary>
		/// Destination for the copied operators and inline images; the handlers below write to it
		/// only while dataEnabled is above zero.
		/// </summary>
		private PDFBlockStream managerHandle = new PDFBlockStream();
		/// <summary>
		/// Writer handed to SaveDirectory and ListConnection when object operands and inline-image
		/// dictionaries are serialized into the output.
		/// </summary>
		private MethodSite sessionToken;
		/// <summary>
		/// Marked-content depth inside a selected section: 0 means outside, 1 means directly inside
		/// the section that matched, and higher values count nested sections so that their
		/// EndMarkedContent does not end the copy early.
		/// </summary>
		private int dataEnabled = 0;
		/// <summary>
		/// True between BeginText and EndText; it decides whether opening and closing a section
		/// also reopens and closes the text block in the output.
		/// </summary>
		private bool rootName = false;
		/// <summary>
		/// Resource collectors, one per category and keyed by resource name; the constructor files
		/// each one under its category in logSet.
		/// </summary>
		private PDFCosDictionary firstTimer = new PDFCosDictionary();
		private PDFCosDictionary pathID = new PDFCosDictionary();
		private PDFCosDictionary lastContainer = new PDFCosDictionary();
		private PDFCosDictionary lockInstance = new PDFCosDictionary();
		private PDFCosDictionary generatorCollection = new PDFCosDictionary();
		private PDFCosDictionary generator = new PDFCosDictionary();
		private PDFCosDictionary categoryInitialized = new PDFCosDictionary();
		private PDFCosDictionary logSet;
		/// <summary>
		/// The value that a section's Properties entry must equal for the section to be copied.
		/// </summary>
		private string categoryCollection;

		/// <summary>
		/// Starts from a fresh default graphics state.
		/// </summary>
		internal NodeOptions(PDFContentStreamContainer lastHandler,
			byte[] managerMap)
			: this(lastHandler, new PDFGraphicsState(), managerMap)
		{
		}

		internal NodeOptions(PDFContentStreamContainer lastHandler, 
			PDFGraphicsState managerMap, byte[] messageCount)
			: base(lastHandler, managerMap, messageCount)
		{
			sessionToken = new MethodSite(0, managerHandle, new BookmarkQueue(), false);
			// logSet holds the same collector objects that HandleOperator fills, so a caller
			// reading CopyToolbar sees the resources as they are found.
			dataEnabled = 0;
			rootName = false;
			logSet = new PDFCosDictionary();
			logSet[PDFNames.XObject] = firstTimer;
			logSet[PDFNames.Font] = pathID;
			logSet[PDFNames.ColorSpace] = lastContainer;
			logSet[PDFNames.ExtGState] = lockInstance;
			logSet[PDFNames.Shading] = generatorCollection;
			logSet[PDFNames.Pattern] = generator;
			logSet[PDFNames.Properties] = categoryInitialized;
		}

		internal string NavigateNetwork
		{
			get
			{
				return categoryCollection;
			}
			set
			{
				categoryCollection = value;
			}
		}

		internal PDFBlockStream OpenActivity
		{
			get
			{
				return managerHandle;
			}
			set
			{
				managerHandle = value;
			}
		}

		internal PDFCosDictionary CopyToolbar
		{
			get
			{
				return logSet;
			}
			// Replacing this dictionary does not redirect collection, because HandleOperator keeps
			// filling the seven field dictionaries.
			set
			{
				logSet = value;
			}
		}

		public override void HandleOperator(PDFContentStreamOperatorType op,
			double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			// Top of the stack when the call starts; the Handle* helpers below change this state
			// in place.
			PDFGraphicsState state = graphicsState.Peek();
			if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// A copy is pushed so that changes made at the new level leave the outer state
				// intact when RestoreGraphicsState pops it.
				graphicsState.Push(new PDFGraphicsState(state));
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				graphicsState.Pop();
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				HandleConcatenateMatrix(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				HandleSetLineWidth(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				HandleSetLineCap(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				HandleSetLineJoin(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				// XObjects are recorded only inside a selected section.
				if (dataEnabled > 0)
				{
					PDFCosName obj = objectOperands[0] as PDFCosName;
					PDFCosStream strValue = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.XObject, obj) as PDFCosStream;
					if (strValue != null)
					{
						firstTimer[obj] = strValue;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginText)
			{
				// Records that a section opening from here on must also reopen the text block.
				rootName = true;
				// The text matrix restarts from identity at each BT and is written back out
				// if the layer opens inside this text object.
				HandleBeginText(state);
			}
			else if (op == PDFContentStreamOperatorType.EndText)
			{
				rootName = false;
			}
			else if (op == PDFContentStreamOperatorType.SetTextRendering)
			{
				HandleSetTextRendering(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextMatrix)
			{
				HandleSetTextMatrix(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
			{
				HandleMoveStartNextTextLine(state);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPosition)
			{
				HandleMoveTextPosition(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
			{
				HandleMoveTextPositionSetLeading(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
			{
				// Fonts are recorded even outside a section, so a font chosen before the section
				// opens is already in pathID when the prologue writes state.FontDictionaryID.
				// Numeric operands start at index 1, with their count at index 0, so the size is
				// doubleOperands[1].
				PDFCosName obj = objectOperands[0] as PDFCosName;
				PDFCosDictionary fontDictionary = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
					PDFNames.Font, obj) as PDFCosDictionary;
				if (fontDictionary != null)
				{
					pathID[obj] = fontDictionary;
				}
				state.FontSize = doubleOperands[1];
				state.FontDictionaryID = obj.Value;
			}
			else if (op == PDFContentStreamOperatorType.SetGraphicsState)
			{
				// ExtGState resources are recorded regardless of depth.
				PDFCosName obj = objectOperands[0] as PDFCosName;
				PDFCosDictionary extGState = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
					PDFNames.ExtGState, obj) as PDFCosDictionary;
				if (extGState != null)
				{
					lockInstance[obj] = extGState;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				HandleSetStrokeColorSpace(state, context as PDFCosDictionary, objectOperands[0] as PDFCosName);
				PDFCosName thisObject = objectOperands[0] as PDFCosName;
				state.StrokeColorSpaceID = thisObject.Value;
				// The three names from SortEmulator are not looked up; any other name is resolved
				// in the ColorSpace resources and recorded whether or not a section is active.
				if (thisObject.Value != TreeNodeStack.SortEmulator(14029) &&
					thisObject.Value != TreeNodeStack.SortEmulator(14050) &&
					thisObject.Value != TreeNodeStack.SortEmulator(14006))
				{
					PDFCosObject colorSpace = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.ColorSpace, thisObject);
					if (colorSpace != null)
					{
						lastContainer[thisObject] = colorSpace;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				HandleSetFillColorSpace(state, context as PDFCosDictionary, objectOperands[0] as PDFCosName);
				PDFCosName thisObject = objectOperands[0] as PDFCosName;
				state.FillColorSpaceID = thisObject.Value;
				if (thisObject.Value != TreeNodeStack.SortEmulator(14029) &&
					thisObject.Value != TreeNodeStack.SortEmulator(14050) &&
					thisObject.Value != TreeNodeStack.SortEmulator(14006))
				{
					PDFCosObject colorSpace = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.ColorSpace, thisObject);
					if (colorSpace != null)
					{
						lastContainer[thisObject] = colorSpace;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetShading)
			{
				// Shadings are recorded only inside a selected section.
				if (dataEnabled > 0)
				{
					PDFCosName obj = objectOperands[0] as PDFCosName;
					PDFCosDictionary shading = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.Shading, obj) as PDFCosDictionary;
					if (shading != null)
					{
						generatorCollection[obj] = shading;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				// Inline image data sits in the content stream itself, so this branch reads the
				// dictionary, data and terminator and copies them when active; the generic echo at
				// the end skips BeginImage for this reason.
				PDFCosDictionary info = lastUrl.ReduceFunction(workBuffer, 0L, 0);
				if (dataEnabled > 0)
				{
					ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(566620));
					info.ListConnection(sessionToken, 0L);
					ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(566629));
				}
				// Consumes the separator byte after the dictionary, plus a following 10 when that
				// byte is 13, so that the data starts at the next read.
				int byteValue = lastUrl.ToggleFunction.ReadByte();
				if (dataEnabled > 0)
				{
					managerHandle.WriteByte((byte)byteValue);
				}
				if (byteValue == 13 && lastUrl.ToggleFunction.Peek() == 10)
				{
					byteValue = lastUrl.ToggleFunction.ReadByte();
					if (dataEnabled > 0)
					{
						managerHandle.WriteByte((byte)byteValue);
					}
				}
				// An expected data size is derived only for a few uncompressed layouts; every
				// other combination leaves 0 and falls back to scanning. For example, W=100 and
				// H=50 at 8 bits with the first name give 100*50*3 = 15000 bytes.
				long length = 0;
				int width = info.PrintSolution(PDFNames.W, 0);
				int height = info.PrintSolution(PDFNames.H, 0);
				int bpc = info.PrintSolution(TreeNodeStack.SortEmulator(566636), 0);
				string colorSpaceName = info.UpdateDevice(TreeNodeStack.SortEmulator(412212),
					TreeNodeStack.SortEmulator(414550));
				// The limit on width*height keeps the multiplication by at most 4 within a long.
				if (width > 0 && height > 0 && bpc != 0 &&
					(long)width * height <= long.MaxValue / 4)
				{
					if (bpc == 8)
					{
						if (colorSpaceName == TreeNodeStack.SortEmulator(33980))
						{
							length = (long)width * height * 3;
						}
						else if (colorSpaceName == TreeNodeStack.SortEmulator(33989))
						{
							length = (long)width * height * 4;
						}
						else if (colorSpaceName == TreeNodeStack.SortEmulator(566645))
						{
							length = (long)width * height;
						}
					}
					if (bpc == 1)
					{
						if (colorSpaceName == TreeNodeStack.SortEmulator(566645) ||
							colorSpaceName == TreeNodeStack.SortEmulator(414550))
						{
							// Rows of 1-bit samples are padded to whole bytes: W=10 and H=3 give
							// ((10+7)/8)*3 = 6 bytes.
							length = (((long)width + 7) / 8) * height;
						}
					}
				}
				if (length > 0)
				{
					// Copies the counted bytes in chunks of at most 65536; a read of 0 or less
					// ends the copy early instead of looping.
					byte[] imageData = new byte[(int)Math.Min(length, 65536L)];
					long remaining = length;
					while (remaining > 0)
					{
						int readCount = lastUrl.ToggleFunction.Read(imageData, 0,
							(int)Math.Min(remaining, (long)imageData.Length));
						if (readCount <= 0)
						{
							break;
						}
						if (dataEnabled > 0)
						{
							managerHandle.Write(imageData, 0, readCount);
						}
						remaining -= readCount;
					}
				}
				else
				{
					// Without a known length, the scan starts with the next byte.
					byteValue = lastUrl.ToggleFunction.ReadByte();
					if (dataEnabled > 0)
					{
						managerHandle.WriteByte((byte)byteValue);
					}
				}
				// Scans byte by byte for 69 followed by 73. The pair counts as the end only when
				// ReferenceSettings.ToggleFunction accepts the next byte and also accepts the byte
				// before the 69, or that earlier byte is 62 or 126. A -1 from ReadByte stops the
				// loop.
				int lastByteValue = 0;
				while (byteValue != -1)
				{
					if (byteValue == 69)
					{
						byteValue = lastUrl.ToggleFunction.ReadByte();
						if (dataEnabled > 0)
						{
							managerHandle.WriteByte((byte)byteValue);
						}
						if (byteValue == 73)
						{
							if (ReferenceSettings.ToggleFunction(lastUrl.ToggleFunction.Peek()))
							{
								if (ReferenceSettings.ToggleFunction(lastByteValue) ||
									lastByteValue == 62 || lastByteValue == 126)
								{
									if (dataEnabled <= 0)
									{
										break;
									}
									// When copying, a 10 is written after the terminator.
									managerHandle.WriteByte((byte)10);
									break;
								}
							}
						}
					}
					lastByteValue = byteValue;
					byteValue = lastUrl.ToggleFunction.ReadByte();
					if (dataEnabled > 0)
					{
						managerHandle.WriteByte((byte)byteValue);
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColor)
			{
				HandleSetStrokeColor(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				HandleSetStrokeColor(state, doubleOperands);
				// A name operand records the Pattern resource and keeps the name in the state,
				// where AllocatePlugin later writes it for pattern color spaces.
				if (objectOperands.Count > 0)
				{
					PDFCosName obj = objectOperands[0] as PDFCosName;
					PDFCosDictionary pattern = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.Pattern, obj) as PDFCosDictionary;
					if (pattern != null)
					{
						generator[obj] = pattern;
					}
					state.StrokePatternColorID = obj.Value;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetFillColor)
			{
				HandleSetFillColor(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorN)
			{
				HandleSetFillColor(state, doubleOperands);
				if (objectOperands.Count > 0)
				{
					PDFCosName obj = objectOperands[0] as PDFCosName;
					PDFCosDictionary pattern = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.Pattern, obj) as PDFCosDictionary;
					if (pattern != null)
					{
						generator[obj] = pattern;
					}
					state.FillPatternColorID = obj.Value;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				HandleSetRgbStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				HandleSetRgbFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				HandleSetCmykStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				HandleSetCmykFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				HandleSetGrayStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				HandleSetGrayFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				// Inside an active section, nested property-list sections raise the depth even
				// when they do not match.
				bool flag = this.dataEnabled > 0;
				PDFCosDictionary dictionary = null;
				PDFCosName tag = objectOperands[0] as PDFCosName;
				PDFCosName name = objectOperands[1] as PDFCosName;
				if (name != null)
				{
					dictionary = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary,
						PDFNames.Properties, name) as PDFCosDictionary;
				}
				// A section is selected when its tag equals the SortEmulator name and the
				// referenced Properties dictionary's entry equals NavigateNetwork.
				if (tag.Value == TreeNodeStack.SortEmulator(414982) && dictionary != null)
				{
					if (dictionary.UpdateDevice(TreeNodeStack.SortEmulator(22908), "") == categoryCollection)
					{
						flag = true;
						// Only the outermost match writes the prologue; a match nested inside an
						// active section just deepens the count.
						if (dataEnabled == 0)
						{
							ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(22935));
							// Pops the whole stack into bottom-first order. Each level below the
							// top is written followed by a string, so the output rebuilds the same
							// nesting; then every state is pushed back in its original order. With
							// three states, levels 0 and 1 are written here, and the top state is
							// written by the AllocatePlugin call that follows.
							int count = graphicsState.Count;
							List<PDFGraphicsState> stateList = new List<PDFGraphicsState>();
							while (graphicsState.Count > 0)
							{
								stateList.Insert(0, graphicsState.Pop());
							}
							for (int i = 0; i < count - 1; i++)
							{
								this.AllocatePlugin(managerHandle, stateList[i]);
								ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(24874));
							}
							int stateIndex = 0;
							while (stateIndex < stateList.Count)
							{
								graphicsState.Push(stateList[stateIndex]);
								stateIndex++;
							}
							AllocatePlugin(managerHandle, state);
							// Inside text, the text block that AllocatePlugin closed is opened
							// again with font, rendering mode and text matrix, and it stays open
							// until the section's EndMarkedContent closes it.
							if (rootName)
							{
								ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(25026));
								if (!string.IsNullOrEmpty(state.FontDictionaryID))
								{
									ToolboxService.SortEmulator(managerHandle,
										state.FontDictionaryID + TreeNodeStack.SortEmulator(17285));
									ToolboxService.FindProject(managerHandle, new double[] { state.FontSize });
									ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(25081));
								}
								ToolboxService.ToggleFunction(managerHandle, new long[] { (int)state.TextRenderingMode });
								ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(25049));
								ToolboxService.FindProject(managerHandle, new double[] { state.Tm.M11, state.Tm.M12, state.Tm.M21,
									state.Tm.M22, state.Tm.TX, state.Tm.TY });
								ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(25033));
							}
						}
					}
				}
				if (flag)
				{
					dataEnabled++;
				}
				// Properties resources are recorded only while active; this includes the selecting
				// section itself, because its depth was already raised.
				if (this.dataEnabled > 0 && dictionary != null)
				{
					categoryInitialized[name] = dictionary;
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				// Unnamed sections count only while active, so that their EndMarkedContent pairs
				// with this increment.
				if (this.dataEnabled > 0)
				{
					this.dataEnabled++;
				}
			}
			else if (op == PDFContentStreamOperatorType.EndMarkedContent)
			{
				// Depth 1 means this ends the selected section. The code closes the text block if
				// still inside text, writes the closing string, and writes one string per level
				// above the bottom of the stack; these match the per-level strings from the
				// prologue when the stack depth is unchanged.
				if (dataEnabled == 1)
				{
					if (rootName)
					{
						ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(25088));
					}
					ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(566656));
					int restoreIndex = 0;
					while (restoreIndex < graphicsState.Count - 1)
					{
						ToolboxService.SortEmulator(managerHandle, TreeNodeStack.SortEmulator(24879));
						restoreIndex++;
					}
				}
				if (dataEnabled > 0)
				{
					// The depth drops before the echo below runs, so the section's closing
					// operator is not copied as an ordinary operator, while its opening one was.
					dataEnabled--;
				}
			}
			// Echoes an ordinary operator inside a section. Each object operand is serialized and
			// followed by byte 32, the numeric operands are written from index 1 using the count
			// at index 0, and the operator name comes last. The two color operators that take a
			// name write their numbers first; all others write names first.
			if (dataEnabled > 0 && op != PDFContentStreamOperatorType.BeginImage)
			{
				if (op == PDFContentStreamOperatorType.SetStrokeColorN ||
					op == PDFContentStreamOperatorType.SetFillColorN)
				{
					if (doubleOperands[0] > 0)
					{
						ToolboxService.FindProject(managerHandle, doubleOperands, 1, (int)doubleOperands[0]);
					}
					for (int i = 0; i < objectOperands.Count; i++)
					{
						objectOperands[i].SaveDirectory(sessionToken, 0L);
						managerHandle.WriteByte((byte)32);
					}
				}
				else
				{
					for (int i = 0; i < objectOperands.Count; i++)
					{
						objectOperands[i].SaveDirectory(sessionToken, 0L);
						managerHandle.WriteByte((byte)32);
					}
					if (doubleOperands[0] > 0)
					{
						ToolboxService.FindProject(managerHandle, doubleOperands, 1, (int)doubleOperands[0]);
					}
				}
				string nameOperator = PDFContentStreamOperator.DeleteForm(op);
				ToolboxService.SortEmulator(managerHandle, nameOperator + TreeNodeStack.SortEmulator(22935));
			}
		}
		/// <summary>
		/// Writes one graphics state to lastHandler field by field: CTM, line cap, join, width,
		/// miter limit, stroke and fill color spaces with their colors, and dash pattern, followed
		/// by a text block holding font, rendering mode and text matrix.
		/// </summary>
		private void AllocatePlugin(Stream lastHandler, PDFGraphicsState managerMap)
		{
			PageHelper.SplitWindow(lastHandler,
				managerMap.CTM.M11, managerMap.CTM.M12,
				managerMap.CTM.M21, managerMap.CTM.M22,
				managerMap.CTM.TX, managerMap.CTM.TY);
			PageHelper.SearchAssembly(lastHandler, (int)managerMap.LineCap);
			PageHelper.BuildForm(lastHandler, (int)managerMap.LineJoin);
			PageHelper.DeleteToolbar(lastHandler, managerMap.LineWidth);
			PageHelper.OrderNetwork(lastHandler, managerMap.MiterLimit);
			PageHelper.DisconnectCondition(lastHandler, managerMap.StrokeColorSpaceID);
			// A space named by the SortEmulator(14073) string, or one of Pattern type, takes the
			// pattern path, which also writes the pattern name; any other space writes only the
			// component values.
			if (managerMap.StrokeColorSpaceID == TreeNodeStack.SortEmulator(14073) ||
				(managerMap.StrokeColorSpace != null &&
				managerMap.StrokeColorSpace.Type == PDFColorSpaceType.Pattern))
			{
				PageHelper.DisposeMemory(lastHandler,
					managerMap.StrokeColorSpace,
					managerMap.StrokePatternColorID,
					managerMap.StrokeColor,
					0,
					managerMap.StrokeColor.Length);
			}
			else
			{
				PageHelper.FindControl(lastHandler,
					managerMap.StrokeColorSpace,
					managerMap.StrokeColor,
					0,
					managerMap.StrokeColor.Length);
			}
			PageHelper.ShowTextFile(lastHandler, managerMap.FillColorSpaceID);
			if (managerMap.FillColorSpaceID == TreeNodeStack.SortEmulator(14073) ||
				(managerMap.FillColorSpace != null &&
				managerMap.FillColorSpace.Type == PDFColorSpaceType.Pattern))
			{
				PageHelper.NavigateDomain(lastHandler,
					managerMap.FillColorSpace,
					managerMap.FillPatternColorID,
					managerMap.FillColor,
					0,
					managerMap.FillColor.Length);
			}
			else
			{
				PageHelper.CheckAssembly(lastHandler,
					managerMap.FillColorSpace,
					managerMap.FillColor,
					0,
					managerMap.FillColor.Length);
			}
			PageHelper.FormatActivity(lastHandler,
				managerMap.DashPattern, managerMap.DashPhase);
			// The text values are wrapped in an opening string and a closing string, so each call
			// leaves no text block open.
			ToolboxService.SortEmulator(lastHandler, TreeNodeStack.SortEmulator(25026));
			if (!string.IsNullOrEmpty(managerMap.FontDictionaryID))
			{
				ToolboxService.SortEmulator(lastHandler,
					managerMap.FontDictionaryID + TreeNodeStack.SortEmulator(17285));
				ToolboxService.FindProject(lastHandler, new double[] { managerMap.FontSize });
				ToolboxService.SortEmulator(lastHandler, TreeNodeStack.SortEmulator(25081));
			}
			ToolboxService.ToggleFunction(lastHandler, new long[] { (int)managerMap.TextRenderingMode });
			ToolboxService.SortEmulator(lastHandler, TreeNodeStack.SortEmulator(25049));
			ToolboxService.FindProject(lastHandler, new double[] { managerMap.Tm.M11,
				managerMap.Tm.M12, managerMap.Tm.M21, managerMap.Tm.M22,
				managerMap.Tm.TX, managerMap.Tm.TY });
			ToolboxService.SortEmulator(lastHandler, TreeNodeStack.SortEmulator(25033));
			ToolboxService.SortEmulator(lastHandler, TreeNodeStack.SortEmulator(25088));
		}
	}
}
