/*
 * Turns each operator reported by the content parser into a typed PDFContentStreamOperator and
 * hands it to the PDFPageTransform given at construction. HandleOperator picks a branch by
 * operator type and reads numbers from doubleOperands and names, strings, arrays or dictionaries
 * from objectOperands. It resolves named color space, shading, XObject and font resources through
 * the parser's context, used as a PDFContentStreamContainer. Inline images are built through
 * HandleInlineImage and their bytes copied into an array. Between calls, the only state kept is
 * the transform and a LineTree for the most recent font operator.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Transforms;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DomainToken : PDFContentParser
    {
        /// <summary>
        /// Receives every operator this parser builds, through ConnectOptions.
        /// </summary>
        private PDFPageTransform transform;
        /// <summary>
        /// Rebuilt or reset on each SetTextFontAndSize operator.
        /// </summary>
        private LineTree currentFontInfo;

        internal DomainToken(PDFPageTransform transform)
        {
            this.transform = transform;
        }

        /// <summary>
        /// Numeric operands use index 0 for their count and start their values at index 1, which is
        /// how ComponentCount reads them. Exactly one branch builds op. An operator type matched by
        /// no branch leaves op null, so nothing reaches the transform for it.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            PDFContentStreamOperator op = null;

            // These operators take no operands, so each is built from its type alone.
            if (operatorType == PDFContentStreamOperatorType.CloseFillNonZeroStroke ||
                operatorType == PDFContentStreamOperatorType.CloseFillEvenOddStroke ||
                operatorType == PDFContentStreamOperatorType.FillNonZeroStroke ||
                operatorType == PDFContentStreamOperatorType.FillEvenOddStroke ||
                operatorType == PDFContentStreamOperatorType.BeginText ||
                operatorType == PDFContentStreamOperatorType.BeginCompatibilitySection ||
                operatorType == PDFContentStreamOperatorType.EndMarkedContent ||
                operatorType == PDFContentStreamOperatorType.EndText ||
                operatorType == PDFContentStreamOperatorType.EndCompatibilitySection ||
                operatorType == PDFContentStreamOperatorType.FillNonZero ||
                operatorType == PDFContentStreamOperatorType.FillNonZero2 ||
                operatorType == PDFContentStreamOperatorType.FillOddEven ||
                operatorType == PDFContentStreamOperatorType.CloseSubpath ||
                operatorType == PDFContentStreamOperatorType.EndPath ||
                operatorType == PDFContentStreamOperatorType.SaveGraphicsState ||
                operatorType == PDFContentStreamOperatorType.RestoreGraphicsState ||
                operatorType == PDFContentStreamOperatorType.Stroke ||
                operatorType == PDFContentStreamOperatorType.CloseStroke ||
                operatorType == PDFContentStreamOperatorType.MoveStartNextTextLine ||
                operatorType == PDFContentStreamOperatorType.SetClipNonZero ||
                operatorType == PDFContentStreamOperatorType.SetClipEvenOdd)
            {
                op = new PDFContentStreamOperator(operatorType);
            }
            else if (operatorType == PDFContentStreamOperatorType.CCurveTo)
            {
                // Fixed-arity branches read straight from index 1 upward without checking the
                // count at index 0, so the parser must supply at least that many numbers, here six
                // at indexes 1 to 6.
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
                // The double is converted to the enum through its integral value, truncating
                // toward zero, so 1.0 gives 1 and 2.7 gives 2.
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
                // ComponentCount clamps the declared count to the values present. For example,
                // operands {3, 0.2, 0.4, 0.6} copy three values, while a count of 0 gives an empty
                // array rather than null.
                double[] components = new double[ComponentCount(doubleOperands)];
                System.Array.Copy(doubleOperands, 1, components, 0, components.Length);

                op = new PDFSetFillColorOperator(components);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColor)
            {
                double[] components = new double[ComponentCount(doubleOperands)];
                System.Array.Copy(doubleOperands, 1, components, 0, components.Length);

                op = new PDFSetStrokeColorOperator(components);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetFillColorN)
            {
                double[] components = null;

                // Unlike SetFillColor, a count of zero or less leaves components null, so an
                // operator given only a pattern name carries no numeric components.
                if (doubleOperands[0] > 0)
                {
                    components = new double[ComponentCount(doubleOperands)];
                    System.Array.Copy(doubleOperands, 1, components, 0, components.Length);
                }

                PDFCosName patternName = null;

                // The pattern name is kept only when the first object operand is a name; any other
                // type gives null.
                if (objectOperands.Count > 0)
                {
                    patternName = objectOperands[0] as PDFCosName;
                }

                op = new PDFSetFillColorNOperator(components, patternName);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                double[] components = null;

                // Same rules as the fill branch above, applied to the stroke operator.
                if (doubleOperands[0] > 0)
                {
                    components = new double[ComponentCount(doubleOperands)];
                    System.Array.Copy(doubleOperands, 1, components, 0, components.Length);
                }

                PDFCosName patternName = null;

                if (objectOperands.Count > 0)
                {
                    patternName = objectOperands[0] as PDFCosName;
                }

                op = new PDFSetStrokeColorNOperator(components, patternName);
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
                PDFCosName colorSpaceName = null;
                PDFCosObject colorSpace = null;

                if (objectOperands.Count > 0)
                {
                    colorSpaceName = objectOperands[0] as PDFCosName;
                    // The name is looked up among the container's color space resources. When no
                    // resource is found, the name itself is used, so a name with no resource
                    // entry, such as a device space name, is handed to CreateFromCosColorSpace as
                    // it stands.
                    colorSpace = (context as PDFContentStreamContainer).GetColorSpaceResource(colorSpaceName);

                    if (colorSpace == null)
                    {
                        colorSpace = colorSpaceName;
                    }
                }

                op = new PDFSetFillColorSpaceOperator(colorSpaceName, PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                // The operator keeps the container in which its color space name was looked up.
                op.Context = context as PDFContentStreamContainer;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                PDFCosName colorSpaceName = null;
                PDFCosObject colorSpace = null;

                if (objectOperands.Count > 0)
                {
                    colorSpaceName = objectOperands[0] as PDFCosName;
                    // Same lookup and fallback to the bare name as the fill color space branch.
                    colorSpace = (context as PDFContentStreamContainer).GetColorSpaceResource(colorSpaceName);

                    if (colorSpace == null)
                    {
                        colorSpace = colorSpaceName;
                    }
                }

                op = new PDFSetStrokeColorSpaceOperator(colorSpaceName, PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                op.Context = context as PDFContentStreamContainer;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetGraphicsState)
            {
                PDFCosName stateName = null;

                if (objectOperands.Count > 0)
                {
                    // A first operand that is not a name gives a null state name.
                    stateName = objectOperands[0] as PDFCosName;
                }

                op = new PDFSetGraphicsStateOperator(stateName);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetShading)
            {
                PDFCosName shadingName = null;
                PDFCosDictionaryContainer shading = null;

                if (objectOperands.Count > 0)
                {
                    shadingName = objectOperands[0] as PDFCosName;
                    // A shading resource that is missing or is not a dictionary container yields
                    // null, while the operator keeps the name either way.
                    shading = (context as PDFContentStreamContainer).GetShadingResource(shadingName) as PDFCosDictionaryContainer;
                }

                op = new PDFSetShadingOperator(shadingName, shading);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetRenderingIntent)
            {
                PDFCosName intentName = null;

                if (objectOperands.Count > 0)
                {
                    intentName = objectOperands[0] as PDFCosName;
                }

                op = new PDFSetRenderingIntentOperator(intentName);
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                PDFCosName tag = null;

                if (objectOperands.Count > 0)
                {
                    tag = objectOperands[0] as PDFCosName;
                }

                // The second object operand is passed through as whatever COS object it is, and is
                // null when only the tag was given.
                op = new PDFBeginMarkedContentPropertyListOperator(tag, objectOperands.Count > 1 ? objectOperands[1] : null);
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                PDFCosName tag = null;

                if (objectOperands.Count > 0)
                {
                    tag = objectOperands[0] as PDFCosName;
                }

                op = new PDFBeginMarkedContentOperator(tag);
            }
            else if (operatorType == PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
            {
                PDFCosName tag = null;

                if (objectOperands.Count > 0)
                {
                    tag = objectOperands[0] as PDFCosName;
                }

                // Same tag and property-list handling as the BeginMarkedContentPropertyList
                // branch.
                op = new PDFDefineMarkedContentPropertyListOperator(tag, objectOperands.Count > 1 ? objectOperands[1] : null);
            }
            else if (operatorType == PDFContentStreamOperatorType.DefineMarkedContent)
            {
                PDFCosName tag = null;

                if (objectOperands.Count > 0)
                {
                    tag = objectOperands[0] as PDFCosName;
                }

                op = new PDFDefineMarkedContentOperator(tag);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetLineDashPattern)
            {
                PDFCosArray dashArray = null;

                if (objectOperands.Count > 0)
                {
                    dashArray = objectOperands[0] as PDFCosArray;
                }

                // AttachPartition is applied only when the first object operand is an array. The
                // number at index 1 is passed alongside it, whether or not an array was found.
                op = new PDFSetLineDashPatternOperator(dashArray != null ? dashArray.AttachPartition() : null, doubleOperands[1]);
            }
            else if (operatorType == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName xObjectName = objectOperands.Count > 0 ? objectOperands[0] as PDFCosName : null;
                PDFContentStreamContainer container = context as PDFContentStreamContainer;
                // A missing name, or a name that does not resolve to a stream, skips the test
                // below.
                PDFCosStream xObject = xObjectName != null ? container.GetXObjectResource(xObjectName) as PDFCosStream : null;

                if (xObject != null)
                {
                    // The stream entry read through AttachAspect is compared with a CloneToolbox
                    // value. A match builds an image operator carrying the stream; anything else
                    // builds a form operator holding only the name, which is the type
                    // BitmapSettings passes to its output.
                    if (xObject.AttachAspect(ConditionType.CloneToolbox(494), null) == ConditionType.CloneToolbox(12758))
                    {
                        op = new PDFDisplayImageXObjectOperator(xObjectName, xObject);
                    }
                    else
                    {
                        op = new PDFDisplayFormXObjectOperator(xObjectName);
                    }
                }
                else
                {
                    // An unresolved XObject still yields an image operator, with a null stream, so
                    // no form operator is produced for it.
                    op = new PDFDisplayImageXObjectOperator(xObjectName, null);
                }

                // Both kinds of XObject operator keep the container as Context.
                op.Context = container;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                PDFCosName fontName = null;
                PDFFont font = null;

                if (objectOperands.Count > 0)
                {
                    fontName = objectOperands[0] as PDFCosName;

                    // The font is built only when the name resolves to a font dictionary.
                    // Otherwise the operator gets a null font but still receives the name and the
                    // size from index 1.
                    PDFCosDictionary fontDictionary = (context as PDFContentStreamContainer).GetFontResource(fontName);

                    if (fontDictionary != null)
                    {
                        font = PDFFont.BatchBuildTextFile(fontDictionary);
                    }
                }

                PDFSetTextFontAndSizeOperator fontOperator = new PDFSetTextFontAndSizeOperator(fontName, doubleOperands[1], font);
                fontOperator.Context = context as PDFContentStreamContainer;

                // The LineTree is rebuilt from the new font, or reset to null when the font could
                // not be resolved, so a previous font's LineTree is not kept after a failed
                // lookup.
                if (font != null)
                {
                    currentFontInfo = new LineTree(font.RebuildDeployment, null);
                }
                else
                {
                    currentFontInfo = null;
                }

                op = fontOperator;
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText)
            {
                PDFCosString text = null;

                if (objectOperands.Count > 0)
                {
                    // The string is kept only when the first object operand is a string; otherwise
                    // the operator is built with null.
                    text = objectOperands[0] as PDFCosString;
                }
                op = new PDFShowTextOperator(text);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText2)
            {
                PDFCosArray textArray = null;

                if (objectOperands.Count > 0)
                {
                    // This variant takes an array operand instead of a string, and gets null for
                    // any other type.
                    textArray = objectOperands[0] as PDFCosArray;
                }
                op = new PDFShowText2Operator(textArray);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText3)
            {
                PDFCosString text = null;

                if (objectOperands.Count > 0)
                {
                    text = objectOperands[0] as PDFCosString;
                }
                op = new PDFShowText3Operator(text);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText4)
            {
                PDFCosString text = null;

                if (objectOperands.Count > 0)
                {
                    text = objectOperands[0] as PDFCosString;
                }
                // Besides the string, this variant reads two numbers from indexes 1 and 2.
                op = new PDFShowText4Operator(text, doubleOperands[1], doubleOperands[2]);
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginImage)
            {
                // The inline image dictionary is read from workBuffer through queryInitialized
                // before HandleInlineImage builds the image from it.
                PDFCosDictionary imageDictionary = queryInitialized.DisposeRegistry(workBuffer, 0, 0);
                PDFVisualImage image = HandleInlineImage(context as PDFContentStreamContainer, imageDictionary, true);

                // The buffer is sized to the image stream's Length and wrapped in a fixed
                // MemoryStream, so WriteTo copies the stream's contents into exactly that many
                // bytes.
                byte[] imageData = new byte[image.ImageStream.Length];
                System.IO.MemoryStream imageDataStream = new System.IO.MemoryStream(imageData);
                image.ImageStream.WriteTo(imageDataStream);

                if (image.IsImageMask)
                {
                    // For image masks every byte is bitwise inverted, so 0xF0 becomes 0x0F,
                    // flipping each mask bit in the copied data.
                    for (int i = 0; i < imageData.Length; i++)
                    {
                        imageData[i] = (byte)~imageData[i];
                    }
                }

                // Filter is set to null in the dictionary that travels with imageData, so the
                // operator holds the copied bytes with a dictionary that names no filter.
                imageDictionary[PDFNames.Filter] = null;
                op = new PDFBeginImageDataOperator(imageDictionary, imageData);
            }

            if (op != null)
            {
                // Only a built operator reaches the transform, and each one is passed exactly
                // once.
                transform.ConnectOptions(op);
            }
        }

        /// <summary>
        /// Returns how many numeric components follow index 0: the count stored at index 0, clamped
        /// to the number of values actually present.
        /// </summary>
        private static int ComponentCount(double[] operands)
        {
            double count = operands[0];
            int available = operands.Length - 1;

            // Written as !(count > 0) so that zero, negative counts and NaN all return 0.
            if (!(count > 0))
            {
                return 0;
            }

            // For example, {4, a, b, c} declares 4 but holds three values, giving 3, while {2.5,
            // a, b, c} gives (int)2.5, which is 2.
            return count > available ? available : (int)count;
        }
    }
}
