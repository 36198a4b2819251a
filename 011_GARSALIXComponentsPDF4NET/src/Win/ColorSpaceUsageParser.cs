/*
 * Scans content and records whether each of three colour families is used, by matching
 * colour-setting operators and colour space names. Form XObjects drawn by the content are parsed
 * by child parsers, and their flags are OR-ed into the parent's. Parent and children share one set
 * of forms in progress, so a form that draws itself is not re-entered. Inline image data is
 * skipped byte by byte so it is not read as operators.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Content;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Components.PDF4NET.Win {
internal class ColorSpaceUsageParser:PDFContentParser {
 private bool usesRgb;
 private bool usesCmyk;
 private bool usesGray;
 /// <summary>
 /// Shared by reference with every child parser; holds the forms currently being parsed along the
 /// recursion path.
 /// </summary>
 private HashSet < PDFCosStream > activeForms = new HashSet < PDFCosStream > ();
 internal ColorSpaceUsageParser(PDFContentStreamContainer container, byte[] buffer):base(container, buffer) {
 }

 internal bool UsesRgb {
  get {
   return usesRgb;
  }
 }

 internal bool UsesCmyk {
  get {
   return usesCmyk;
  }
 }

 internal bool UsesGray {
  get {
   return usesGray;
  }
 }

 public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List < PDFCosObject > objectOperands) {
  if (op == PDFContentStreamOperatorType.DisplayXObject) {
   PDFCosName xObjectName = objectOperands[0] as PDFCosName;
   PDFCosStream resource = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary, PDFNames.XObject, xObjectName) as PDFCosStream;
   if (resource != null && !activeForms.Contains(resource)) {
    // Only resources whose entry matches a fixed value from TreeNodeStack.SortEmulator are parsed
    // as forms; other resources are ignored.
    if (resource.UpdateDevice(TreeNodeStack.SortEmulator(484), "") == TreeNodeStack.SortEmulator(13969)) {
     ColorSpaceUsageParser parser = new ColorSpaceUsageParser(new PDFFormXObject(resource), workBuffer);
     parser.activeForms = activeForms;
     // The resource's Parent entry points at the current context while the child parser runs and
     // is cleared afterwards.
     resource[PDFNames.Parent ] = context as PDFCosDictionary;
     parser.Context = resource;
     activeForms.Add(resource);
     try {
      parser.ParseContent(resource.DecodedStream, false, true);
     } finally {
      // Removing the form in finally keeps the set accurate even if parsing throws.
      activeForms.Remove(resource);
     }
     resource[PDFNames.Parent ] = null;
     usesRgb = usesRgb || parser.UsesRgb;
     usesCmyk = usesCmyk || parser.UsesCmyk;
     usesGray = usesGray || parser.UsesGray;
    }
   }
  } else if (op == PDFContentStreamOperatorType.BeginImage) {
   // After the inline image dictionary is read, a CR LF pair is consumed as one separator: for
   // bytes 13,10 the LF becomes the byte before the data.
   PDFCosDictionary resources = lastUrl.ReduceFunction(workBuffer, 0, 0);
   int tokenType = lastUrl.ToggleFunction.ReadByte();
   if (tokenType == 13) {
    if (lastUrl.ToggleFunction.Peek() == 10) tokenType = lastUrl.ToggleFunction.ReadByte();
   }
   int prevChar1 = 0;
   while (tokenType != -1) {
    if (tokenType == 'E') {
     tokenType = lastUrl.ToggleFunction.ReadByte();
     if (tokenType == 'I') {
      if (ReferenceSettings.ToggleFunction(lastUrl.ToggleFunction.Peek()) && (ReferenceSettings.ToggleFunction(prevChar1) || prevChar1 == '>' || prevChar1 == '~')) {
       break;
      }
     }
    }
    prevChar1 = tokenType;
    tokenType = lastUrl.ToggleFunction.ReadByte();
   }
  } else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace) {
   PDFCosName colorSpace = objectOperands[0] as PDFCosName;
   // Only named colour spaces are compared, against fixed names from TreeNodeStack.SortEmulator;
   // once a flag is set it stays set.
   usesRgb = usesRgb || colorSpace.Value == TreeNodeStack.SortEmulator(14029);
   usesCmyk = usesCmyk || colorSpace.Value == TreeNodeStack.SortEmulator(14050);
   usesGray = usesGray || colorSpace.Value == TreeNodeStack.SortEmulator(14006);
  } else if (op == PDFContentStreamOperatorType.SetFillColorSpace) {
   PDFCosName colorSpace = objectOperands[0] as PDFCosName;
   usesRgb = usesRgb || colorSpace.Value == TreeNodeStack.SortEmulator(14029);
   usesCmyk = usesCmyk || colorSpace.Value == TreeNodeStack.SortEmulator(14050);
   usesGray = usesGray || colorSpace.Value == TreeNodeStack.SortEmulator(14006);
  } else if (op == PDFContentStreamOperatorType.SetRgbStroke || op == PDFContentStreamOperatorType.SetRgbFill) {
   usesRgb = true;
  } else if (op == PDFContentStreamOperatorType.SetCmykStroke || op == PDFContentStreamOperatorType.SetCmykFill) {
   usesCmyk = true;
  } else if (op == PDFContentStreamOperatorType.SetGrayStroke || op == PDFContentStreamOperatorType.SetGrayFill) {
   usesGray = true;
  }
 }
}

}
