/*
 * Builds a separate content stream that holds only the page content placed inside marked content
 * tagged with one named optional content group. The parser calls HandleOperator once per parsed
 * operator. The method tracks graphics and text state on the inherited stack, counts
 * marked-content nesting in markedContentLevel, and, while that count is positive, writes each
 * operator again into contentStream. When the group starts, the state in force at that point is
 * written first, with one q per saved level; when the group ends, matching ET, EMC and Q are
 * written. Resources that the copied operators refer to are gathered into sub-dictionaries of
 * AllocatePackage. DeployNode must be set before parsing.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using System.IO;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Extracts the content of a named optional content group from a page content stream.
	/// </summary>
	internal class OptionalContentExtractor : PDFContentParser
	{
		#region Fields

		private string layerName;
		/// <summary>
		/// Zero means outside the group. Inside it, this counts the open marked-content sections,
		/// starting at 1 for the section that opened the group.
		/// </summary>
		private int markedContentLevel;
		/// <summary>
		/// True between BT and ET. At group entry it decides whether a text object is reopened, and
		/// at group exit whether ET is written.
		/// </summary>
		private bool insideText;
		/// <summary>
		/// Serializes COS objects into contentStream. It is rebuilt whenever the stream changes, so
		/// that objects and raw operator text land in the same stream.
		/// </summary>
		private QueueOptions contentWriter;
		private PDFBlockStream contentStream;
		private PDFCosDictionary resources;
		/// <summary>
		/// These sub-dictionaries are created once and reused. AllocatePackage installs them into
		/// whichever resources dictionary is assigned.
		/// </summary>
		private PDFCosDictionary xObjects;
		private PDFCosDictionary fonts;
		private PDFCosDictionary colorSpaces;
		private PDFCosDictionary extGStates;
		private PDFCosDictionary shadings;
		private PDFCosDictionary patterns;
		private PDFCosDictionary propertyLists;

		#endregion

		#region Construction

		internal OptionalContentExtractor()
			: this(new PDFGraphicsState())
		{
		}

		internal OptionalContentExtractor(PDFGraphicsState activeManager)
			: base(activeManager)
		{
			this.contentStream = new PDFBlockStream();
			// QueueOptions wraps contentStream, so OrderNetwork must rebuild it when the stream is
			// replaced.
			this.contentWriter = new QueueOptions(0, this.contentStream, new NetworkConverter(), false);
			this.markedContentLevel = 0;
			this.insideText = false;
			this.xObjects = new PDFCosDictionary();
			this.fonts = new PDFCosDictionary();
			this.colorSpaces = new PDFCosDictionary();
			this.extGStates = new PDFCosDictionary();
			this.shadings = new PDFCosDictionary();
			this.patterns = new PDFCosDictionary();
			this.propertyLists = new PDFCosDictionary();
			// This assignment must come after the sub-dictionaries above are created; otherwise
			// the setter would store null entries in the resources.
			AllocatePackage = new PDFCosDictionary();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the optional content group to extract.
		/// </summary>
		internal string DeployNode
		{
			get { return layerName; }
			set { layerName = value; }
		}

		/// <summary>
		/// Gets or sets the stream that receives the extracted content.
		/// </summary>
		internal PDFBlockStream OrderNetwork
		{
			get { return contentStream; }
			set
			{
				contentStream = value;
				// The writer is recreated so that COS objects are serialized to the new stream
				// instead of the old one.
				contentWriter = new QueueOptions(0, value, new NetworkConverter(), false);
			}
		}

		/// <summary>
		/// Gets or sets the resources used by the extracted content.
		/// </summary>
		internal PDFCosDictionary AllocatePackage
		{
			get { return resources; }
			set
			{
				resources = value;
				// Assigning a dictionary overwrites any existing XObject, Font, ColorSpace,
				// ExtGState, Shading, Pattern and Properties entries with the shared collections.
				resources[PDFNames.XObject] = xObjects;
				resources[PDFNames.Font] = fonts;
				resources[PDFNames.ColorSpace] = colorSpaces;
				resources[PDFNames.ExtGState] = extGStates;
				resources[PDFNames.Shading] = shadings;
				resources[PDFNames.Pattern] = patterns;
				resources[PDFNames.Properties] = propertyLists;
			}
		}

		#endregion

		#region Overrides

		public override void HandleOperator(
			PDFContentStreamOperatorType op,
			double[] doubleOperands,
			List<PDFCosObject> objectOperands)
		{ 
			// Every branch changes the top state in place. q pushes a copy, so changes made after
			// it are dropped again by Q.
			PDFGraphicsState graphicsState = this.graphicsState.Peek();

			// Handle the different operators
			if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				this.graphicsState.Push(new PDFGraphicsState(graphicsState));
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// Discard the current graphics state; Q with no matching q leaves the bottom state
				// in force.
				if (this.graphicsState.Count > 1)
				{
					PDFGraphicsState bestGraphicsState = this.graphicsState.Pop();
				}
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				this.HandleConcatenateMatrix(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				this.HandleSetLineWidth(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				this.HandleSetLineCap(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				this.HandleSetLineJoin(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				// XObjects are recorded only inside the group. The Do operator itself is written
				// by the shared serializer at the end of the method.
				if (this.markedContentLevel > 0)
				{
					PDFCosName xObjectName = objectOperands[0] as PDFCosName;
					// The name is looked up under /XObject in the resources held in this.context.
					// A result that is not a stream is not recorded.
					PDFCosStream xObject = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.XObject, xObjectName) as PDFCosStream;
					if (xObject != null)
					{
						this.xObjects[xObjectName] = xObject;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginText)
			{
				this.insideText = true;
				// BT resets the text matrix to identity.
				graphicsState.Tm = new PDFMatrix(1, 0, 0, 1, 0, 0);
			}
			else if (op == PDFContentStreamOperatorType.EndText)
			{
				this.insideText = false;
			}
			else if (op == PDFContentStreamOperatorType.SetTextRendering)
			{
				this.HandleSetTextRendering(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextMatrix)
			{
				this.HandleSetTextMatrix(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
			{
				this.HandleMoveStartNextTextLine(graphicsState);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPosition)
			{
				this.HandleMoveTextPosition(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
			{
				this.HandleMoveTextPositionSetLeading(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
			{
				// Add the font name to resources/font/*
				PDFCosName fontName = objectOperands[0] as PDFCosName;
				// Fonts are recorded at any nesting level, so a font selected before the group
				// starts still has an entry when the group-entry code replays it with Tf.
				PDFCosDictionary font = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.Font, fontName) as PDFCosDictionary;
				if (font != null)
				{
					this.fonts[fontName] = font;
				}

				// doubleOperands[0] holds the count of numeric operands, so the first number, the
				// size for Tf, is at index 1.
				graphicsState.FontSize = doubleOperands[1];
				// The font resource name is kept on the state so that the group-entry code and
				// HandleAdditionalGraphicsState can write Tf again.
				graphicsState.FontDictionaryID = fontName.Value;
			}
			else if (op == PDFContentStreamOperatorType.SetGraphicsState)
			{
				// Add the ExtGState to resources/ExtGState/*
				PDFCosName extGState = objectOperands[0] as PDFCosName;
				PDFCosDictionary optionalContentGroup = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.ExtGState, extGState) as PDFCosDictionary;
				if (optionalContentGroup != null)
				{
					this.extGStates[extGState] = optionalContentGroup;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				// The three device color spaces need no resource entry, so only other names are
				// looked up under /ColorSpace. This happens at any level, because the group-entry
				// code replays the color space.
				this.HandleSetStrokeColorSpace(graphicsState, this.context as PDFCosDictionary, objectOperands[0] as PDFCosName);
				PDFCosName name = objectOperands[0] as PDFCosName;
				graphicsState.StrokeColorSpaceID = name.Value;
				if (name.Value != "/DeviceRGB")
				{
					if (name.Value != "/DeviceCMYK")
					{
						if (name.Value != "/DeviceGray")
						{
							PDFCosObject colorSpace = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.ColorSpace, name);
							if (colorSpace != null)
							{
								this.colorSpaces[name] = colorSpace;
							}
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				// This follows the same rule as the stroke color space: device spaces are skipped
				// and other names are looked up and recorded.
				this.HandleSetFillColorSpace(graphicsState, this.context as PDFCosDictionary, objectOperands[0] as PDFCosName);
				PDFCosName name = objectOperands[0] as PDFCosName;
				graphicsState.FillColorSpaceID = name.Value;
				if (name.Value != "/DeviceRGB")
				{
					if (name.Value != "/DeviceCMYK" && name.Value != "/DeviceGray")
					{
						PDFCosObject colorSpace = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.ColorSpace, name);
						if (colorSpace != null)
						{
							this.colorSpaces[name] = colorSpace;
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetShading)
			{
				// Like XObjects, shadings are recorded only while inside the group.
				if (this.markedContentLevel > 0)
				{
					// Add the shading to resources/shading/*
					PDFCosName shadingName = objectOperands[0] as PDFCosName;
					PDFCosDictionary shading = PDFContentStreamContainer.UpdateTemplate(context as PDFCosDictionary, PDFNames.Shading, shadingName) as PDFCosDictionary;
					if (shading != null)
					{
						this.shadings[shadingName] = shading;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				// An inline image is read here directly from the input, not through operands. For
				// that reason, this branch writes its own output and the shared serializer skips
				// BeginImage.
				PDFCosDictionary imageDictionary = this.messageHandle.UncheckForm(this.workBuffer, 0L, 0);
				if (this.markedContentLevel > 0)
				{
					// Inside the group, the dictionary is written between BI and ID, so the image
					// bytes copied below follow ID.
					AspectType.CloneServer(this.contentStream, "\nBI\n");
					imageDictionary.PrintProject(this.contentWriter, 0L);
					AspectType.CloneServer(this.contentStream, "\nID");
				}
				// This is the single byte after ID. If it is CR and LF follows, both are consumed
				// so that the data starts right after the line end.
				int currentByte = this.messageHandle.ResolvePartition.ReadByte();
				if (this.markedContentLevel > 0)
				{
					this.contentStream.WriteByte((byte)currentByte);
				}
				if (currentByte == 0x0D)
				{
					if (this.messageHandle.ResolvePartition.Peek() == 0x0A)
					{
						currentByte = this.messageHandle.ResolvePartition.ReadByte();
						if (this.markedContentLevel > 0)
						{
							this.contentStream.WriteByte((byte)currentByte);
						}
					}
				}
				long imageDictionarySize = 0;
				// A missing W, H or BPC yields 0, which leaves the size at 0 and sends control to
				// the byte scan below.
				int width = imageDictionary.RegisterWindow(PDFNames.W, 0);
				int height = imageDictionary.RegisterWindow(PDFNames.H, 0);
				int bpc = imageDictionary.RegisterWindow("/BPC", 0);
				// When /CS is absent, the name becomes "/Mask". Together with BPC 1, this is sized
				// as a one-bit image.
				string colorSpaceName = imageDictionary.QuoteContext("/CS", "/Mask");
				if (width != 0 && height != 0 && bpc != 0)
				{
					// Compute the image data size from the colorspace
					if (bpc == 8)
					{
						// Only these abbreviated names are sized. For example, W 100, H 50, BPC 8
						// and /RGB give 100*50*3 = 15000 bytes. Any other name leaves the size at
						// 0.
						switch (colorSpaceName)
						{
							case "/RGB":
								imageDictionarySize = ((long)width * height) * 3;
								break;
							case "/CMYK":
								imageDictionarySize = ((long)width * height) * 4;
								break;
							case "/Gray":
								imageDictionarySize = (long)width * height;
								break;
						}
					}
					if (bpc == 1)
					{
						if (colorSpaceName == "/Gray" || colorSpaceName == "/Mask")
						{
							// Rows are padded to whole bytes. For example, W 10, H 4 gives
							// ((10+7)/8)*4 = 2*4 = 8 bytes.
							imageDictionarySize = (((long)width + 7) / 8) * height;
						}
					}
				}
				if (imageDictionarySize > 0)
				{
					// The buffer is capped at 4096 bytes. The 15000-byte example is read in chunks
					// of 4096, 4096, 4096 and 2712.
					byte[] imageData = new byte[(int)Math.Min(imageDictionarySize, 4096L)];
					long remaining = imageDictionarySize;
					while (remaining > 0)
					{
						int readSize = this.messageHandle.ResolvePartition.Read(imageData, 0, (int)Math.Min(remaining, imageData.Length));
						// If the input ends early, the copy stops and the remaining count is
						// dropped.
						if (readSize <= 0)
						{
							break;
						}
						if (this.markedContentLevel > 0)
						{
							this.contentStream.Write(imageData, 0, readSize);
						}
						remaining -= readSize;
					}
				}
				else
				{
					// Without a computed size, scanning starts at the next byte, and the image
					// data is copied byte by byte until EI is found.
					currentByte = this.messageHandle.ResolvePartition.ReadByte();
					if (this.markedContentLevel > 0)
					{
						this.contentStream.WriteByte((byte)currentByte);
					}
				}
				// Holds the byte before the most recent 'E', so that an EI preceded by '>' or '~',
				// the endings of ASCIIHex and ASCII85 data, is still accepted.
				int previous = 0;
				while (currentByte != -1)
				{
					// A byte 'E' followed by 'I' is treated as EI only if both neighbor checks
					// pass. Otherwise the bytes are data, and the scan goes on until EI or the end
					// of input (-1).
					if (currentByte == 0x45)
					{
						currentByte = this.messageHandle.ResolvePartition.ReadByte();
						if (this.markedContentLevel > 0)
						{
							this.contentStream.WriteByte((byte)currentByte);
						}

						if (currentByte == 0x49)
						{
							if (DirectoryLoader.ResolvePartition(this.messageHandle.ResolvePartition.Peek()))
							{
								if (DirectoryLoader.ResolvePartition(previous) || previous == 0x3E || previous == 0x7E)
								{
									if (this.markedContentLevel > 0)
									{
										// A line end is written after the copied EI, because the
										// shared serializer does not run for this operator.
										this.contentStream.WriteByte(0x0A);
									}
									break;
								}
							}
						}
					}
					previous = currentByte;
					currentByte = this.messageHandle.ResolvePartition.ReadByte();
					if (this.markedContentLevel > 0)
					{
						this.contentStream.WriteByte((byte)currentByte);
					}
				}
			}
			// Color Operators
			else if (op == PDFContentStreamOperatorType.SetStrokeColor)
			{
				this.HandleSetStrokeColor(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				this.HandleSetStrokeColor(graphicsState, doubleOperands);
				// With a pattern, SCN carries its name as an object operand. The pattern is
				// recorded at any level, and its name is kept for later replay.
				if (objectOperands.Count > 0)
				{
					PDFCosName patternName = objectOperands[0] as PDFCosName;
					PDFCosDictionary pattern = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.Pattern, patternName) as PDFCosDictionary;
					if (pattern != null)
					{
						this.patterns[patternName] = pattern;
					}
					// HandleAdditionalGraphicsState passes this name when the stroke color space
					// is a pattern space.
					graphicsState.StrokePatternColorID = patternName.Value;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetFillColor)
			{
				this.HandleSetFillColor(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorN)
			{
				this.HandleSetFillColor(graphicsState, doubleOperands);
				if (objectOperands.Count > 0)
				{
					PDFCosName patternName = objectOperands[0] as PDFCosName;
					// Fill patterns use the same lookup and recording as stroke patterns.
					PDFCosDictionary pattern = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.Pattern, patternName) as PDFCosDictionary;
					if (pattern != null)
					{
						this.patterns[patternName] = pattern;
					}
					graphicsState.FillPatternColorID = patternName.Value;
				}
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				this.HandleSetRgbStroke(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				this.HandleSetRgbFill(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				this.HandleSetCmykStroke(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				this.HandleSetCmykFill(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				this.HandleSetGrayStroke(graphicsState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				this.HandleSetGrayFill(graphicsState, doubleOperands);
			}
			// Marked Content Operators
			else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				// If we are already inside extracted content, extract this marked content too
				bool startMarkedContent = this.markedContentLevel > 0;

				// Get the marked content properties
				PDFCosDictionary properties = null;
				PDFCosName tag = objectOperands[0] as PDFCosName;
				// When the operand is an inline dictionary rather than a name, this is null, so
				// properties stays null and the section cannot start the group.
				PDFCosName propertiesName = objectOperands[1] as PDFCosName;
				if (propertiesName != null)
				{
					properties = PDFContentStreamContainer.UpdateTemplate(this.context as PDFCosDictionary, PDFNames.Properties, propertiesName) as PDFCosDictionary;
				}
				if (tag.Value == "/OC" && properties != null)
				{
					// Only /OC sections whose property list /Name equals layerName start
					// extraction. A missing /Name compares as "".
					if (properties.QuoteContext("/Name", "") == this.layerName)
					{
						startMarkedContent = true;
						// State is replayed only on the outermost entry. A nested section of the
						// same group only raises the level.
						if (this.markedContentLevel == 0)
						{
							string opString = "\n";
							AspectType.CloneServer(this.contentStream, opString);
							// The stack is emptied into l in bottom-to-top order, because a stack
							// only exposes its top.
							int size = this.graphicsState.Count;
							List<PDFGraphicsState> l = new List<PDFGraphicsState>();
							while (this.graphicsState.Count > 0)
							{
								l.Insert(0, this.graphicsState.Pop());
							}
							// Each saved level is written with q after it. A stack of 3 states
							// writes state 0, q, state 1, q, and then the top state below.
							for (int i = 0; i < (size - 1); i++)
							{
								this.HandleAdditionalGraphicsState(this.contentStream, l[i]);
								opString = "q\n";
								AspectType.CloneServer(this.contentStream, opString);
							}
							// The states are pushed back in the same order, so the stack ends up
							// as it was before.
							for (int i = 0; i < l.Count; i++)
							{
								this.graphicsState.Push(l[i]);
							}
							// graphicsState is the top state, read at method entry, so it is
							// written last with no q after it.
							this.HandleAdditionalGraphicsState(this.contentStream, graphicsState);
							// BT resets the text matrix, so Tf, Tr and Tm are written again after
							// it. The text object stays open until the ET at group exit.
							if (this.insideText)
							{
								opString = "BT\n";
								AspectType.CloneServer(this.contentStream, opString);
								if (!string.IsNullOrEmpty(graphicsState.FontDictionaryID))
								{
									opString = graphicsState.FontDictionaryID + " ";
									AspectType.CloneServer(this.contentStream, opString);
									AspectType.ResolvePartition(contentStream, new double[] { graphicsState.FontSize });
									opString = "Tf\n";
									AspectType.CloneServer(this.contentStream, opString);
								}
								AspectType.OpenIcon(this.contentStream, new long[] { (int)graphicsState.TextRenderingMode });
								opString = "Tr\n";
								AspectType.CloneServer(this.contentStream, opString);
								AspectType.ResolvePartition(contentStream,
									new double[] { 
									graphicsState.Tm.M11,
									graphicsState.Tm.M12,
									graphicsState.Tm.M21,
									graphicsState.Tm.M22,
									graphicsState.Tm.TX,
									graphicsState.Tm.TY });
								opString = "Tm\n";
								AspectType.CloneServer(this.contentStream, opString);
							}
						}
					}
				}
				// The level is raised after the state is written, so the shared serializer at the
				// end then writes this BDC operator itself.
				if (startMarkedContent)
				{
					this.markedContentLevel++;
				}
				if (this.markedContentLevel > 0)
				{
					// The property list is recorded so that the BDC name written to the output
					// still resolves in the collected resources.
					if (properties != null)
					{
						this.propertyLists[propertiesName] = properties;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				// BMC only counts as nesting inside the group. Outside the group it is ignored.
				if (this.markedContentLevel > 0)
				{
					this.markedContentLevel++;
				}
			}
			else if (op == PDFContentStreamOperatorType.EndMarkedContent)
			{
				// At level 1, this EMC closes the section that started the group.
				if (this.markedContentLevel == 1)
				{
					if (this.insideText)
					{
						string opString = "ET\n";
						AspectType.CloneServer(this.contentStream, opString);
					}
					// EMC is written here because the level drops to 0 below, which keeps the
					// shared serializer from writing it.
					string opString1 = "\nEMC\n";
					AspectType.CloneServer(this.contentStream, opString1);
					int i = 0;
					// Writes stack count minus one Q operators. This matches the q operators
					// written at entry as long as the group's own q and Q are balanced.
					while (i < (this.graphicsState.Count - 1))
					{
						opString1 = "Q\n";
						AspectType.CloneServer(this.contentStream, opString1);
						i++;
					}
				}
				// An EMC outside the group leaves the level at 0, so it never goes negative.
				if (this.markedContentLevel > 0)
				{
					this.markedContentLevel--;
				}
			}
			// Every operator handled inside the group is written again here, except BI, whose
			// bytes were already copied.
			if (this.markedContentLevel > 0 && op != PDFContentStreamOperatorType.BeginImage )
			{
				// For SCN and scn, the numbers precede the pattern name, matching operand order in
				// the content stream. Other operators write their object operands first.
				if (op == PDFContentStreamOperatorType.SetStrokeColorN || op == PDFContentStreamOperatorType.SetFillColorN)
				{
					if (doubleOperands[0] > 0)
					{
						// Values start at index 1, and index 0 holds how many there are. For
						// example, [3, 0.1, 0.2, 0.3] writes three numbers.
						AspectType.ResolvePartition(contentStream, doubleOperands, 1, (int)doubleOperands[0]);
					}
					for (int p = 0; p < objectOperands.Count; p++)
					{
						objectOperands[p].InsertTreeNode(this.contentWriter, 0L);
						this.contentStream.WriteByte(0x20);
					}
				}
				else
				{
					for (int p = 0; p < objectOperands.Count; p++)
					{
						objectOperands[p].InsertTreeNode(this.contentWriter, 0L);
						this.contentStream.WriteByte(0x20);
					}
					if (doubleOperands[0] > 0)
					{
						AspectType.ResolvePartition(contentStream, doubleOperands, 1, (int)doubleOperands[0]);
					}
				}
				// The operator keyword, looked up from op, ends the line.
				string opP = PDFContentStreamOperator.GenerateXmlFile(op);
				string opString = opP + "\n";
				AspectType.CloneServer(this.contentStream, opString);
			}
		}

		/// <summary>
		/// Writes the graphics state and the text state to the stream.
		/// </summary>
        private void HandleAdditionalGraphicsState(Stream Stream, PDFGraphicsState gs)
		{
            // Each SelectionLoader call receives one part of gs, in this order: CTM, line cap,
            // line join, line width, miter limit, stroke color space and color, fill color space
            // and color, then the dash pattern.
            SelectionLoader.SaveEditor(Stream, gs.CTM.M11, gs.CTM.M12, gs.CTM.M21, gs.CTM.M22, gs.CTM.TX, gs.CTM.TY);
            SelectionLoader.FindTreeNode(Stream, (int)gs.LineCap);
            SelectionLoader.IncreaseDirectory(Stream, (int)gs.LineJoin);
			SelectionLoader.UnregisterDisk(Stream, gs.LineWidth);
			SelectionLoader.CleanProject(Stream, gs.MiterLimit);
			SelectionLoader.TestTextFile(Stream, gs.StrokeColorSpaceID);
			// The pattern variant is chosen when the space is named /Pattern or resolves to a
			// pattern-type space, because only that variant takes the pattern name.
			if (gs.StrokeColorSpaceID == "/Pattern" || (gs.StrokeColorSpace != null && gs.StrokeColorSpace.Type == PDFColorSpaceType.Pattern))
			{
				SelectionLoader.CloseComponent(Stream, gs.StrokeColorSpace, gs.StrokePatternColorID, gs.StrokeColor, 0, gs.StrokeColor.Length);
			}
			else
			{
				SelectionLoader.BuildWindow(Stream, gs.StrokeColorSpace, gs.StrokeColor, 0, gs.StrokeColor.Length);
			}
			SelectionLoader.DisposeReference(Stream, gs.FillColorSpaceID);
			// The fill color follows the same rule, using FillPatternColorID.
			if (gs.FillColorSpaceID == "/Pattern" || (gs.FillColorSpace != null && gs.FillColorSpace.Type == PDFColorSpaceType.Pattern))
			{
				SelectionLoader.EnableFunction(Stream, gs.FillColorSpace, gs.FillPatternColorID, gs.FillColor, 0, gs.FillColor.Length);
			}
			else
			{
				SelectionLoader.DeployAction(Stream, gs.FillColorSpace, gs.FillColor, 0, gs.FillColor.Length);
			}
			SelectionLoader.InsertQueue(Stream, gs.DashPattern, gs.DashPhase);

			// Tf, Tr and Tm are wrapped in their own BT and ET, because these text operators
			// appear inside a text object.
			AspectType.CloneServer(Stream, "BT\n");
			// When no font has been set, the font is skipped; the rendering mode and text matrix
			// are still written.
			if (!string.IsNullOrEmpty(gs.FontDictionaryID))
			{
				string opString = gs.FontDictionaryID + " ";
				AspectType.CloneServer(Stream, opString);
				AspectType.ResolvePartition(Stream, new double[] { gs.FontSize });
				opString = "Tf\n";
				AspectType.CloneServer(Stream, opString);
			}
			AspectType.OpenIcon(Stream, new long[] { (int)gs.TextRenderingMode });
			AspectType.CloneServer(Stream, "Tr\n");
			AspectType.ResolvePartition(Stream,
				new double[] { 
					gs.Tm.M11, 
					gs.Tm.M12, 
					gs.Tm.M21, 
					gs.Tm.M22, 
					gs.Tm.TX, 
					gs.Tm.TY });
			AspectType.CloneServer(Stream, "Tm\n");
			AspectType.CloneServer(Stream, "ET\n");
		}

		#endregion
	}
}
