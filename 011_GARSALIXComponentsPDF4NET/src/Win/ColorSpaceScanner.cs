/*
 * Reports whether a content stream sets RGB, CMYK or gray color, either by naming a device color
 * space or by using a direct color operator. Each Form XObject drawn with Do gets a fresh scanner
 * that parses the form's decoded stream, and its three flags are OR-ed into this one. The chain of
 * forms being scanned is passed down to each child, so a form that reaches itself again is
 * skipped. Inline image data is stepped over byte by byte up to its end marker. Read the flags
 * through the properties after parsing.
 */
namespace GARSALIX.Components.PDF4NET.Win {
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using System.Collections.Generic;

	internal class ColorSpaceScanner : PDFContentParser {
		/// <summary>
		/// These flags only ever change from false to true and nothing here resets them, so a
		/// scanner reports on everything it has parsed.
		/// </summary>
		private bool hasColor;
		private bool hasGray;
		private bool hasCmyk;
		/// <summary>
		/// Forms currently being scanned, from the outermost down to this scanner's own form,
		/// compared by reference.
		/// </summary>
		private List<PDFCosStream> formChain = new List<PDFCosStream>();

		internal ColorSpaceScanner() { }

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, System.Collections.Generic.List<PDFCosObject> objectOperands) {
			if (op == PDFContentStreamOperatorType.DisplayXObject) {
				PDFCosName name = objectOperands[0] as PDFCosName;
				// The XObject name is looked up in the current context dictionary, which for a
				// nested scanner is the form stream itself.
				PDFCosStream XObject = this.FindXObjectInResources(context as PDFCosDictionary, name);
				if (XObject != null) {
					string str = XObject.UpdateServer("Subtype", "");
					// Only forms are scanned, and a form already in the chain is skipped so that
					// self-referencing forms cannot recurse without end.
					if (str == "Form" && !this.IsInFormChain(XObject)) {
						ColorSpaceScanner scanner = new ColorSpaceScanner();
						scanner.formChain.AddRange(this.formChain);
						scanner.formChain.Add(XObject);
						// Parent points the form at the enclosing context only while the child
						// parses, and is set back to null afterwards.
						XObject[PDFNames.Parent] = context as PDFCosDictionary;
						scanner.Context = XObject;
						scanner.ParseContent(XObject.DecodedStream, false, true);
						XObject[PDFNames.Parent] = null;						
						this.hasColor |= scanner.HasColor; //if has color defined in any way then it is colored
						this.hasCmyk = this.hasCmyk || scanner.HasCmyk;
						this.hasGray = this.hasGray || scanner.HasGray;
					}
				}
			}			
			else if (op == PDFContentStreamOperatorType.BeginImage) {
				// Inline image bytes are not parsed as operators, so the stream is advanced past
				// them here.
				this.dataList.ExtractPciture(this.workBuffer, 0, 0);
				int par = this.dataList.ReduceGroup.ReadByte(); //delim
				// A CR followed by LF counts as a single delimiter after the image operator.
				if (par == 0x0d && dataList.ReduceGroup.Peek() == 0x0a) par = this.dataList.ReduceGroup.ReadByte();
				int prePrePar = 0;

				while (par != -1) {
					if (par == 0x45 /*E*/) {
						par = this.dataList.ReduceGroup.ReadByte();
						if (par == 0x49 /*I*/) {
							if (BuilderEditor.UnregisterSolution(dataList.ReduceGroup.Peek())){
								if (BuilderEditor.UnregisterSolution(prePrePar) ||
									prePrePar == 0x3e || prePrePar == 0x7e) { //white space after delim
									//end of inline image found
									break;
								}
							}
						}
					}
					prePrePar = par;
					par = dataList.ReduceGroup.ReadByte();
				}
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace) {
				PDFCosName name = objectOperands[0] as PDFCosName;
				// Names keep their leading slash, so only the three device spaces count; a space
				// named through resources, such as a color space resource name, sets no flag.
				this.hasColor |= name.Value == "/DeviceRGB";
				this.hasCmyk |= name.Value == "/DeviceCMYK";
				this.hasGray |= name.Value == "/DeviceGray";
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace) {
				PDFCosName name = objectOperands[0] as PDFCosName;
				this.hasColor |= name.Value == "/DeviceRGB";
				this.hasCmyk |= name.Value == "/DeviceCMYK";
				this.hasGray |= name.Value == "/DeviceGray";
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke || op == PDFContentStreamOperatorType.SetRgbFill) {
				this.hasColor = true;
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke || op == PDFContentStreamOperatorType.SetCmykFill) {
				this.hasCmyk = true;
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke || op == PDFContentStreamOperatorType.SetGrayFill) {
				this.hasGray = true;
			}
		}

		private bool IsInFormChain(PDFCosStream form) {
			foreach (PDFCosStream s in this.formChain)
				if (object.ReferenceEquals(s, form)) return true;
			return false;
		}

		internal bool HasColor {
			get { return this.hasColor; }
		}

		internal bool HasCmyk {
			get { return this.hasCmyk; }
		}

		internal bool HasGray {
			get { return this.hasGray; }
		}
	}
}
