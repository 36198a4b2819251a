/*
 * Records whether a content stream selects the DeviceRGB, DeviceCMYK or DeviceGray color space,
 * either by naming it or by using the matching direct color operators. A form XObject drawn with
 * Do is parsed by a child parser that shares this parser's set of forms in progress, and the
 * child's flags are ORed into this one's. After BeginImage, the inline image data is skipped byte
 * by byte up to its end marker, so image bytes are not read as operators.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal class DeviceColorSpaceParser : PDFContentParser {
        /// <summary>
        /// Each flag starts false and is only ever set to true, so results build up across the
        /// whole stream and any nested forms.
        /// </summary>
        private bool usesDeviceRGB;
        private bool usesDeviceCMYK;
        private bool usesDeviceGray;
        // Forms currently being parsed along the nesting chain, shared with nested parsers.
        private HashSet<PDFCosStream> activeForms = new HashSet<PDFCosStream>();

        internal DeviceColorSpaceParser() {

        }

        internal bool UsesDeviceRGB { get { return usesDeviceRGB; } }
        internal bool UsesDeviceCMYK { get { return usesDeviceCMYK; } }
        internal bool UsesDeviceGray { get { return usesDeviceGray; } }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands) {

            if (op == PDFContentStreamOperatorType.DisplayXObject) {

                PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                // A name that does not resolve to a stream, or that resolves to an image XObject,
                // falls through without touching any flag.
                PDFCosStream xObject = PDFContentStreamContainer.UpdateTemplate(context as PDFCosDictionary, PDFNames.XObject, xObjectName) as PDFCosStream;
                if (xObject != null) {

                    if (xObject.QuoteContext("/Subtype", "") == "/Form") {

                        // Add fails when the form is already being parsed higher up the chain, so
                        // a form that draws itself, directly or through other forms, is skipped
                        // instead of recursing forever.
                        if (!activeForms.Add(xObject)) {
                            return;
                        }
                        DeviceColorSpaceParser formParser = new DeviceColorSpaceParser();
                        // The same set instance is handed down, so every nesting level sees the
                        // whole chain.
                        formParser.activeForms = activeForms;
                        // Parent links the form to the drawing context only while the child
                        // parses, and it is cleared again right after.
                        xObject[PDFNames.Parent] = (context as PDFCosDictionary);
                        formParser.Context = xObject;
                        formParser.ParseContent(xObject.DecodedStream, false, true);
                        xObject[PDFNames.Parent] = null;
                        // Removing the form once it is parsed lets a later, separate draw of the
                        // same form be scanned again.
                        activeForms.Remove(xObject);
                        usesDeviceRGB = usesDeviceRGB || formParser.UsesDeviceRGB;
                        usesDeviceCMYK = usesDeviceCMYK || formParser.UsesDeviceCMYK;
                        usesDeviceGray = usesDeviceGray || formParser.UsesDeviceGray;
                        return;
                    }
                }

            } else {
                if (op == PDFContentStreamOperatorType.BeginImage) {

                    PDFCosDictionary imageDictionary = messageHandle.UncheckForm(workBuffer, 0L, 0);


                    // One byte is consumed first; if it is CR (13) and the next byte is LF (10),
                    // the LF is consumed as well and is the first byte the loop looks at.
                    int current = messageHandle.ResolvePartition.ReadByte();
                    if (current == 13) {

                        if (messageHandle.ResolvePartition.Peek() == 10) {

                            current = messageHandle.ResolvePartition.ReadByte();
                        }
                    }

                    int previous = 0;
                    // The scan ends at end of input (-1), or at 'E' (69) then 'I' (73) when
                    // DirectoryLoader.ResolvePartition accepts the peeked byte after 'I' and
                    // either accepts the byte before 'E' or that byte is '>' (62) or '~' (126).
                    // For bytes ' ', 'E', 'I', ' ' it stops with 'EI' consumed, provided the call
                    // accepts ' '.
                    while (current != -1) {

                        if (current == 69) {

                            current = messageHandle.ResolvePartition.ReadByte();
                            if (current == 73) {

                                if (DirectoryLoader.ResolvePartition(messageHandle.ResolvePartition.Peek())) {


                                    if (DirectoryLoader.ResolvePartition(previous) || previous == 62 || previous == 126) {

                                        return;
                                    }
                                }
                            }
                        }

                        // After an 'E' that is not followed by 'I', the byte read in its place
                        // becomes previous, and the loop moves on to the next byte.
                        previous = current;
                        current = messageHandle.ResolvePartition.ReadByte();
                    }

                    return;

                } else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace) {

                    // Only the exact names /DeviceRGB, /DeviceCMYK and /DeviceGray set a flag; a
                    // resource name sets none, whatever it resolves to.
                    PDFCosName colorSpace = objectOperands[0] as PDFCosName;
                    usesDeviceRGB = usesDeviceRGB || colorSpace.Value == "/DeviceRGB";
                    usesDeviceCMYK = usesDeviceCMYK || colorSpace.Value == "/DeviceCMYK";
                    usesDeviceGray = usesDeviceGray || colorSpace.Value == "/DeviceGray";
                    return;
                } else if (op == PDFContentStreamOperatorType.SetFillColorSpace) {

                    PDFCosName colorSpace = objectOperands[0] as PDFCosName;
                    usesDeviceRGB = usesDeviceRGB || colorSpace.Value == "/DeviceRGB";
                    usesDeviceCMYK = usesDeviceCMYK || colorSpace.Value == "/DeviceCMYK";
                    usesDeviceGray = usesDeviceGray || colorSpace.Value == "/DeviceGray";
                    return;
                } else if (op == PDFContentStreamOperatorType.SetRgbStroke || op == PDFContentStreamOperatorType.SetRgbFill) {

                    // The direct color operators imply their device space without naming it.
                    usesDeviceRGB = true;
                    return;
                } else if (op == PDFContentStreamOperatorType.SetCmykStroke || op == PDFContentStreamOperatorType.SetCmykFill) {

                    usesDeviceCMYK = true;
                    return;
                } else if (op == PDFContentStreamOperatorType.SetGrayStroke || op == PDFContentStreamOperatorType.SetGrayFill) {

                    usesDeviceGray = true;
                    return;
                }
            }

        }
    }
}
