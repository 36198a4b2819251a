/*
 * Turns the operator types and operands reported by the content parser into typed operator objects
 * and passes each one to the parent page transform. HandleOperator chooses the operator class by
 * type and reads fixed-arity numbers from the numeric operand array. It pulls names, strings and
 * arrays from the object operands and resolves fonts, color spaces, shadings and XObjects against
 * the current context's resources. Operator types with no branch produce nothing. Inline images
 * are copied into a byte array before their operator is built, and data for the latest resolved
 * font is kept in a field.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Transforms;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class VectorSite : PDFContentParser
    {
        /// <summary>
        /// Receiver of every operator this parser builds; set once in the constructor.
        /// </summary>
        readonly PDFPageTransform parent;
        /// <summary>
        /// Data for the font chosen by the most recent font-and-size operator; replaced on each
        /// such operator and set to null when its font cannot be resolved.
        /// </summary>
        private ClientAttribute currentFontData;

		internal VectorSite(PDFPageTransform parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Index 0 of doubleOperands carries the count of numeric operands, as CopyOperands and the
		/// color-N branches read it, so fixed-arity operators take their values from index 1
		/// onward; for example, a concatenate-matrix call with operands 1 0 0 1 72 720 reads
		/// doubleOperands[1] through [6]. objectOperands holds the non-numeric operands in order.
		/// </summary>
		public override void HandleOperator(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			PDFContentStreamOperator op = null;

			switch (operatorType)
			{
            // Operators in this group take no operands, so a plain operator object carrying only
            // the type is enough.
            case PDFContentStreamOperatorType.CloseFillNonZeroStroke:
            case PDFContentStreamOperatorType.CloseFillEvenOddStroke:
            case PDFContentStreamOperatorType.FillNonZeroStroke:
            case PDFContentStreamOperatorType.FillEvenOddStroke:
            case PDFContentStreamOperatorType.BeginText:
            case PDFContentStreamOperatorType.BeginCompatibilitySection:
            case PDFContentStreamOperatorType.EndMarkedContent:
            case PDFContentStreamOperatorType.EndText:
            case PDFContentStreamOperatorType.EndCompatibilitySection:
            case PDFContentStreamOperatorType.FillNonZero:
            case PDFContentStreamOperatorType.FillNonZero2:
            case PDFContentStreamOperatorType.FillOddEven:
            case PDFContentStreamOperatorType.CloseSubpath:
            case PDFContentStreamOperatorType.EndPath:
            case PDFContentStreamOperatorType.SaveGraphicsState:
            case PDFContentStreamOperatorType.RestoreGraphicsState:
            case PDFContentStreamOperatorType.Stroke:
            case PDFContentStreamOperatorType.CloseStroke:
            case PDFContentStreamOperatorType.MoveStartNextTextLine:
            case PDFContentStreamOperatorType.SetClipNonZero:
            case PDFContentStreamOperatorType.SetClipEvenOdd:
                op = new PDFContentStreamOperator(operatorType);
                break;
            // Every remaining type is matched in this chain; a type with no branch leaves op null,
            // so nothing is passed to the parent.
            default:
                if (operatorType == PDFContentStreamOperatorType.CCurveTo)
                {
                    // Fixed-arity branches read exactly as many indices as the operator takes; an
                    // array holding fewer values makes the index access throw.
                    op = new PDFCCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                }
                else if (operatorType == PDFContentStreamOperatorType.ConcatenateMatrix)
                {
                    op = new PDFConcatenateMatrixOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetType3GlyphWidth)
                {
                    op = new PDFSetType3GlyphWidthOperator(doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox)
                {
                    op = new PDFSetType3GlyphWidthAndBoundingBoxOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetGrayFill)
                {
                    // Single-value operators read only index 1, and any extra numbers in the array
                    // are ignored.
                    op = new PDFSetGrayFillOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetGrayStroke)
                {
                    op = new PDFSetGrayStrokeOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetRgbFill)
                {
                    op = new PDFSetRgbFillOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetRgbStroke)
                {
                    op = new PDFSetRgbStrokeOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetCmykFill)
                {
                    op = new PDFSetCmykFillOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetCmykStroke)
                {
                    op = new PDFSetCmykStrokeOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetFlatnessTolerance)
                {
                    op = new PDFSetFlatnessToleranceOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetLineJoin)
                {
                    // The double operand is cast straight to the enum, truncating toward zero, so
                    // an operand of 2 gives the enum value 2.
                    op = new PDFSetLineJoinOperator((PDFLineJoin)doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetLineCap)
                {
                    op = new PDFSetLineCapOperator((PDFLineCap)doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.LineTo)
                {
                    op = new PDFLineToOperator(doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.MoveTo)
                {
                    op = new PDFMoveToOperator(doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetMiterLimit)
                {
                    op = new PDFSetMiterLimitOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.Rectangle)
                {
                    op = new PDFRectangleOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetFillColor)
                {
                    // General color operators take a variable number of components, so the count
                    // in index 0 decides how many values are copied instead of a fixed arity.
                    double[] operands = CopyOperands(doubleOperands);

                    op = new PDFSetFillColorOperator(operands);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetStrokeColor)
                {
                    double[] operands = CopyOperands(doubleOperands);

                    op = new PDFSetStrokeColorOperator(operands);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetFillColorN)
                {
                    // Operands stay null rather than becoming an empty array when the count is
                    // zero, so an operator with only a name operand carries null components; the
                    // first object operand is kept only if it is a name.
                    double[] operands = null;
                    if (doubleOperands[0] > 0)
                    {
                        operands = CopyOperands(doubleOperands);
                    }

                    PDFCosName colorSpaceName = null;
                    if (objectOperands.Count > 0)
                    {
                        colorSpaceName = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFSetFillColorNOperator(operands, colorSpaceName);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorN)
                {
                    // Same handling as the fill variant, applied to the stroke color.
                    double[] operands = null;
                    if (doubleOperands[0] > 0)
                    {
                        operands = CopyOperands(doubleOperands);
                    }

                    PDFCosName colorSpaceName = null;
                    if (objectOperands.Count > 0)
                    {
                        colorSpaceName = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFSetStrokeColorNOperator(operands, colorSpaceName);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetCharacterSpacing)
                {
                    op = new PDFSetCharacterSpacingOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.MoveTextPosition)
                {
                    op = new PDFMoveTextPositionOperator(doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                {
                    op = new PDFMoveTextPositionSetLeadingOperator(doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextLeading)
                {
                    op = new PDFSetTextLeadingOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextMatrix)
                {
                    op = new PDFSetTextMatrixOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextRendering)
                {
                    op = new PDFSetTextRenderingOperator((int)doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextRise)
                {
                    op = new PDFSetTextRiseOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetWordSpacing)
                {
                    op = new PDFSetWordSpacingOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                {
                    op = new PDFSetTextHorizontalScalingOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.VCurveTo)
                {
                    op = new PDFVCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetLineWidth)
                {
                    op = new PDFSetLineWidthOperator(doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.YCurveTo)
                {
                    op = new PDFYCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetFillColorSpace)
                {
                    // The name is looked up in the context's color space resources, and when no
                    // resource entry exists the name itself goes to CreateFromCosColorSpace, which
                    // covers names used directly such as the device color spaces; with no object
                    // operand both stay null.
                    PDFCosName colorSpaceName = null;
                    PDFCosObject colorSpace = null;

                    if (objectOperands.Count > 0)
                    {
                        colorSpaceName = objectOperands[0] as PDFCosName;
                       colorSpace = ((PDFContentStreamContainer)context).GetColorSpaceResource(colorSpaceName);
                        if (colorSpace == null)
                        {
                            colorSpace = colorSpaceName;
                        }
                    }

                    op = new PDFSetFillColorSpaceOperator(colorSpaceName, PDF4NET.Graphics.PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                    // The operator is given the container the name was resolved against; the
                    // as-cast leaves it null if the context is of another type.
                    op.Context = context as PDFContentStreamContainer;
                }
                else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorSpace)
                {
                    // Mirrors the fill color space branch for stroking.
                    PDFCosName colorSpaceName = null;
                    PDFCosObject colorSpace = null;

                    if (objectOperands.Count > 0)
                    {
                        colorSpaceName = objectOperands[0] as PDFCosName;
                        colorSpace = ((PDFContentStreamContainer)context).GetColorSpaceResource(colorSpaceName);
                        if (colorSpace == null)
                        {
                            colorSpace = colorSpaceName;
                        }
                    }

                    op = new PDFSetStrokeColorSpaceOperator(colorSpaceName, PDF4NET.Graphics.PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                    op.Context = context as PDFContentStreamContainer;
                }
                else if (operatorType == PDFContentStreamOperatorType.SetGraphicsState)
                {
                    // Only the graphics state name is stored; its dictionary is not looked up
                    // here.
                    PDFCosName extGStateName = null;
                    if (objectOperands.Count > 0)
                    {
                        extGStateName = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFSetGraphicsStateOperator(extGStateName);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetShading)
                {
                    // The shading resource is fetched by name and kept only if it is a dictionary
                    // container; otherwise the operator gets the name with a null shading.
                    PDFCosName shadingName = null;
                    PDFCosDictionaryContainer shading = null;

                    if (objectOperands.Count > 0)
                    {
                        shadingName = objectOperands[0] as PDFCosName;
                        shading = ((PDFContentStreamContainer)context).GetShadingResource(shadingName) as PDFCosDictionaryContainer;
                    }
                    op = new PDFSetShadingOperator(shadingName, shading);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetRenderingIntent)
                {
                    PDFCosName renderingIntentName = null;
                    if (objectOperands.Count > 0)
                    {
                        renderingIntentName = objectOperands[0] as PDFCosName;
                    }
                    op = new PDFSetRenderingIntentOperator(renderingIntentName);
                }
                else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
                {
                    // The second object operand, if any, is passed on as it is, without being
                    // resolved against resources.
                    PDFCosName propertyListName = null;
                    if (objectOperands.Count > 0)
                    {
                        propertyListName = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFBeginMarkedContentPropertyListOperator(propertyListName, objectOperands.Count > 1 ? objectOperands[1] : null);
                }
                else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContent)
                {
                    PDFCosName markedContentTag = null;
                    if (objectOperands.Count > 0)
                    {
                        markedContentTag = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFBeginMarkedContentOperator(markedContentTag);
                }
                else if (operatorType == PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
                {
                    PDFCosName markedContentTag = null;
                    if (objectOperands.Count > 0)
                    {
                        markedContentTag = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFDefineMarkedContentPropertyListOperator(markedContentTag, objectOperands.Count > 1 ? objectOperands[1] : null);
                }
                else if (operatorType == PDFContentStreamOperatorType.DefineMarkedContent)
                {
                    PDFCosName markedContentTag = null;
                    if (objectOperands.Count > 0)
                    {
                        markedContentTag = objectOperands[0] as PDFCosName;
                    }

                    op = new PDFDefineMarkedContentOperator(markedContentTag);
                }
                else if (operatorType == PDFContentStreamOperatorType.SetLineDashPattern)
                {
                    // The dash array comes from the first object operand, converted through
                    // DisconnectCondition when it is an array, and the phase is the numeric
                    // operand at index 1.
                    PDFCosArray dashArrayObj = null;
                    if (objectOperands.Count > 0)
                    {
                        dashArrayObj = objectOperands[0] as PDFCosArray;
                    }

                    op = new PDFSetLineDashPatternOperator(dashArrayObj != null ? dashArrayObj.DisconnectCondition() : null, doubleOperands[1]);
                }
                else if (operatorType == PDFContentStreamOperatorType.DisplayXObject)
                {
                    // The named XObject stream is looked up in the container's resources. When it
                    // is found, the result of CheckDrive compared with a fixed value chooses
                    // between an image operator holding the stream and a form operator holding
                    // only the name. An unresolved name still yields an image operator, with a
                    // null stream.
                    PDFCosName xObjectName =  objectOperands[0] as PDFCosName;
                    PDFContentStreamContainer container = context as PDFContentStreamContainer;
                    PDFCosStream xObject = container.GetXObjectResource(xObjectName) as PDFCosStream;
                    if (xObject != null)
                    {
                        if (xObject.CheckDrive(FileAttribute.DisablePackage(484), null) == FileAttribute.DisablePackage(12964))
                        {
                            op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, xObject);
                        }
                        else
                        {
                            // This form operator type is the only one
                            // ProcessCollection.TransformOperator copies to its output list.
                            op = new PDFDisplayFormXObjectOperator(objectOperands[0] as PDFCosName);
                        }
                    }
                    else
                    {
                        op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, null);
                    }
                    // Both kinds of XObject operator receive the container used for the lookup.
                    op.Context = container;
                }
                else if (operatorType == PDFContentStreamOperatorType.SetTextFontAndSize)
                {
                    // The font dictionary is resolved by name and turned into a PDFFont through
                    // SelectStub; the size at index 1 is kept even when the font is missing.
                    PDFCosName fontName = null;
                    PDFFont font = null;

                    if (objectOperands.Count > 0)
                    {
                        fontName = objectOperands[0] as PDFCosName;
                        PDFCosDictionary fontCosDict = ((PDFContentStreamContainer)context).GetFontResource(fontName);
                        if (fontCosDict != null)
                        {
                            font = PDF4NET.Graphics.PDFFont.SelectStub(fontCosDict);
                        }
                    }

                    PDFSetTextFontAndSizeOperator fontOp = new PDFSetTextFontAndSizeOperator(fontName, doubleOperands[1], font);
                    fontOp.Context = context as PDFContentStreamContainer;
                    // Setting the field to null when no font is found stops data from an earlier
                    // font from outliving its operator.
                    if (font != null)
                    {
                        currentFontData = new ClientAttribute(font.OrderDrive, null);
                    }
                    else
                    {
                        currentFontData = null;
                    }
                    op = fontOp;
                }
                else if (operatorType == PDFContentStreamOperatorType.ShowText)
                {
                    // The string comes from the first object operand only if it is a string;
                    // otherwise the operator is built with null.
                    PDFCosString str = null;
                    if (objectOperands.Count > 0)
                    {
                        str = objectOperands[0] as PDFCosString;
                    }

                    op = new PDFShowTextOperator(str);
                }
                else if (operatorType == PDFContentStreamOperatorType.ShowText2)
                {
                    // The array form keeps the whole array, strings and numeric adjustments
                    // together, without unpacking it.
                    PDFCosArray array = null;
                    if (objectOperands.Count > 0)
                    {
                        array = objectOperands[0] as PDFCosArray;
                    }
                    op = new PDFShowText2Operator(array);
                }
                else if (operatorType == PDFContentStreamOperatorType.ShowText3)
                {
                    PDFCosString str = null;
                    if (objectOperands.Count > 0)
                    {
                        str = objectOperands[0] as PDFCosString;
                    }

                    op = new PDFShowText3Operator(str);
                }
                else if (operatorType == PDFContentStreamOperatorType.ShowText4)
                {
                    PDFCosString str = null;
                    if (objectOperands.Count > 0)
                    {
                        str = objectOperands[0] as PDFCosString;
                    }

                    // This form also carries the two numeric operands at indices 1 and 2 alongside
                    // the string.
                    op = new PDFShowText4Operator(str, doubleOperands[1], doubleOperands[2]);
                }
                else if (operatorType == PDFContentStreamOperatorType.BeginImage)
                {
                    // The inline image dictionary comes from PrintQueue on the work buffer. Its CS
                    // entry is read before HandleInlineImage runs and its ColorSpace entry after,
                    // and both are stored on the operator.
                    PDFCosDictionary imageDict = optionsDisposed.PrintQueue(workBuffer, 0L, 0);
                    PDFCosName originalColorSpaceID = imageDict[PDFNames.CS] as PDFCosName;

                    PDFVisualImage image = HandleInlineImage(context as PDFContentStreamContainer, imageDict, true, null);

                    PDFCosObject colorSpace = imageDict[PDFNames.ColorSpace];

                    // The image stream is copied into a byte array of exactly its length, and the
                    // MemoryStream wraps that fixed array so WriteTo fills it in place.
                    byte[] bytes = new byte[image.ImageStream.Length];
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                    image.ImageStream.WriteTo(ms);

                    // For image masks every byte is bitwise inverted, so 0x0F becomes 0xF0 and
                    // each mask bit in the copy is flipped.
                    if (image.IsImageMask)
                    {
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            bytes[i] = (byte)(~bytes[i]);
                        }
                    }
                    // The Filter entry is cleared on the dictionary that goes to the operator
                    // together with the copied bytes.
                    imageDict[PDFNames.Filter] = null;

                    op = new PDFBeginImageDataOperator(imageDict, bytes);
                    (op as PDFBeginImageDataOperator).OriginalColorSpace = colorSpace;
                    (op as PDFBeginImageDataOperator).OriginalColorSpaceID = originalColorSpaceID;
                }
                break;
            }

			// Only a built operator reaches the parent, so unrecognised types are dropped without
			// notice.
			if (op != null)
			{
				parent.UnregisterFile(op);
			}
		}

		/// <summary>
		/// Copies the variable-length numeric operands, whose count is in index 0 and whose values
		/// start at index 1. The count is truncated to an integer and clamped between zero and the
		/// number of values present: [3, 0.1, 0.2, 0.3] gives {0.1, 0.2, 0.3}, [5, 1, 2] gives {1,
		/// 2}, and a negative count gives an empty array.
		/// </summary>
		private static double[] CopyOperands(double[] doubleOperands)
		{
			int count = (int)doubleOperands[0];
			if (count < 0)
			{
				count = 0;
			}
			if (count > doubleOperands.Length - 1)
			{
				count = doubleOperands.Length - 1;
			}
			double[] operands = new double[count];
			System.Array.Copy(doubleOperands, 1, operands, 0, count);
			return operands;
		}

	}
}
