/*
 * Turns each operator reported by the content-stream parser into a typed operator object and hands
 * it to the PDFPageTransform given at construction. HandleOperator receives numeric operands in
 * doubleOperands and other operands in objectOperands. Element 0 of doubleOperands holds the count
 * of numbers, and the values start at element 1. Operators that name resources (color spaces,
 * shadings, XObjects, fonts) are resolved through the inherited context, cast to
 * PDFContentStreamContainer, so that context must be set before parsing starts. A font change also
 * replaces the Server kept in firstWrapper, and inline image data is copied out of the parser's
 * buffer when BeginImage arrives.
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
    /// <summary>
    /// A parser subclass that keeps no list of operators; every operator it builds goes straight to
    /// cancelToken.
    /// </summary>
    internal class FileLoader : PDFContentParser
    {
        /// <summary>
        /// Receives each operator built here, through CloseProject at the end of HandleOperator.
        /// </summary>
        private PDFPageTransform cancelToken;
        /// <summary>
        /// Rebuilt from the font's ChangeForm on each SetTextFontAndSize that loads a font, and set
        /// to null when no font loads, so it never keeps the Server from an earlier font operator.
        /// </summary>
        private Server firstWrapper;

        internal FileLoader(PDFPageTransform cancelToken)
        {
            this.cancelToken = cancelToken;
        }

        /// <summary>
        /// Extracts a variable-length run of numbers for color operators. Element 0 is truncated to
        /// an int count and clamped to the range 0 to Length-1, so a negative or too-large count
        /// never reads past the array. Example: {3, 0.1, 0.5, 1} yields {0.1, 0.5, 1}; {5, 0.2,
        /// 0.4} clamps the count to 2 and yields {0.2, 0.4}; {-1} yields an empty array.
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
            double[] result = new double[count];
            System.Array.Copy(doubleOperands, 1, result, 0, count);
            return result;
        }

        /// <summary>
        /// Dispatches on operatorType through one if/else chain in which each branch builds at most
        /// one operator. Fixed-arity branches read indices 1..n in stream order and do not consult
        /// the count in index 0. Types with no branch leave op null, so nothing is forwarded for
        /// them.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            PDFContentStreamOperator op = null;
            // These operators carry no operands, so only the type is stored.
            if ((operatorType == PDFContentStreamOperatorType.CloseFillNonZeroStroke)
                        || (operatorType == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
                        || (operatorType == PDFContentStreamOperatorType.FillNonZeroStroke)
                        || (operatorType == PDFContentStreamOperatorType.FillEvenOddStroke)
                        || (operatorType == PDFContentStreamOperatorType.BeginText)
                        || (operatorType == PDFContentStreamOperatorType.BeginCompatibilitySection)
                        || (operatorType == PDFContentStreamOperatorType.EndMarkedContent)
                        || (operatorType == PDFContentStreamOperatorType.EndText)
                        || (operatorType == PDFContentStreamOperatorType.EndCompatibilitySection)
                        || (operatorType == PDFContentStreamOperatorType.FillNonZero)
                        || (operatorType == PDFContentStreamOperatorType.FillNonZero2)
                        || (operatorType == PDFContentStreamOperatorType.FillOddEven)
                        || (operatorType == PDFContentStreamOperatorType.CloseSubpath)
                        || (operatorType == PDFContentStreamOperatorType.EndPath)
                        || (operatorType == PDFContentStreamOperatorType.SaveGraphicsState)
                        || (operatorType == PDFContentStreamOperatorType.RestoreGraphicsState)
                        || (operatorType == PDFContentStreamOperatorType.Stroke)
                        || (operatorType == PDFContentStreamOperatorType.CloseStroke)
                        || (operatorType == PDFContentStreamOperatorType.MoveStartNextTextLine)
                        || (operatorType == PDFContentStreamOperatorType.SetClipNonZero)
                        || (operatorType == PDFContentStreamOperatorType.SetClipEvenOdd))
            {
                op = new PDFContentStreamOperator(operatorType);
            }
            else if (operatorType == PDFContentStreamOperatorType.CCurveTo)
            {
                // The six numbers are passed in the order they appeared in the stream, from index
                // 1 to index 6.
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
                // The operand is truncated to an int before the enum cast, so 1.0 or 1.7 both
                // become PDFLineJoin value 1. The cast itself accepts any int, whether or not the
                // enum defines it.
                op = new PDFSetLineJoinOperator((PDFLineJoin)((int)doubleOperands[1]));
            }
            else if (operatorType == PDFContentStreamOperatorType.SetLineCap)
            {
                op = new PDFSetLineCapOperator((PDFLineCap)((int)doubleOperands[1]));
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
                // The number of color components depends on the current color space, so the
                // count-prefixed run is copied out instead of being read at fixed positions.
                double[] destinationArray = CopyOperands(doubleOperands);
                op = new PDFSetFillColorOperator(destinationArray);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColor)
            {
                double[] doubleArray2 = CopyOperands(doubleOperands);
                op = new PDFSetStrokeColorOperator(doubleArray2);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetFillColorN)
            {
                double[] doubleArray3 = null;
                // With a count of 0 the components stay null rather than becoming an empty array.
                // A first object operand that is absent, or is not a PDFCosName, gives a null
                // name.
                if (doubleOperands[0] > 0.0)
                {
                    doubleArray3 = CopyOperands(doubleOperands);
                }
                PDFCosName pdfCosName = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosName = objectOperands[0] as PDFCosName;
                }
                op = new PDFSetFillColorNOperator(doubleArray3, pdfCosName);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // Handled the same way as the fill variant: null components when the count is 0,
                // and a null name when the first object operand is missing or of another type.
                double[] strokeNs = null;
                if (doubleOperands[0] > 0.0)
                {
                    strokeNs = CopyOperands(doubleOperands);
                }
                PDFCosName pdfCosName = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosName = objectOperands[0] as PDFCosName;
                }
                op = new PDFSetStrokeColorNOperator(strokeNs, pdfCosName);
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
                PDFCosObject cosObject = null;
                // The name is looked up among the container's color-space resources. When no
                // resource matches, the name itself goes to CreateFromCosColorSpace, so a name
                // without a resource entry still yields a color space. With no object operand,
                // both values stay null.
                if (objectOperands.Count > 0)
                {
                    colorSpaceName = objectOperands[0] as PDFCosName;
                    cosObject = (this.context as PDFContentStreamContainer).GetColorSpaceResource(colorSpaceName);
                    if (cosObject == null)
                    {
                        cosObject = colorSpaceName;
                    }
                }
                op = new PDFSetFillColorSpaceOperator(colorSpaceName, PDFColorSpace.CreateFromCosColorSpace(cosObject));
                // The operator keeps the container as its Context.
                op.Context = this.context as PDFContentStreamContainer;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                PDFCosName pdfCosName = null;
                PDFCosObject cosObject = null;
                // Mirrors the fill branch above, including the fallback from a missing resource to
                // the bare name.
                if (objectOperands.Count > 0)
                {
                    pdfCosName = objectOperands[0] as PDFCosName;
                    cosObject = (this.context as PDFContentStreamContainer).GetColorSpaceResource(pdfCosName);
                    if (cosObject == null)
                    {
                        cosObject = pdfCosName;
                    }
                }
                op = new PDFSetStrokeColorSpaceOperator(pdfCosName, PDFColorSpace.CreateFromCosColorSpace(cosObject));
                op.Context = this.context as PDFContentStreamContainer;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetGraphicsState)
            {
                PDFCosName graphicsState = null;
                if (objectOperands.Count > 0)
                {
                    graphicsState = objectOperands[0] as PDFCosName;
                }
                op = new PDFSetGraphicsStateOperator(graphicsState);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetShading)
            {
                PDFCosName shading = null;
                PDFCosDictionaryContainer cosObject = null;
                // The shading is resolved now. A missing resource, or one that is not a
                // PDFCosDictionaryContainer, reaches the operator as null through the as-cast.
                if (objectOperands.Count > 0)
                {
                    shading = objectOperands[0] as PDFCosName;
                    cosObject = (this.context as PDFContentStreamContainer).GetShadingResource(shading) as PDFCosDictionaryContainer;
                }
                op = new PDFSetShadingOperator(shading, cosObject);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetRenderingIntent)
            {
                PDFCosName intent = null;
                if (objectOperands.Count > 0)
                {
                    intent = objectOperands[0] as PDFCosName;
                }
                op = new PDFSetRenderingIntentOperator(intent);
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                PDFCosName name = null;
                if (objectOperands.Count > 0)
                {
                    name = objectOperands[0] as PDFCosName;
                }
                // The second object operand is passed on unchanged as the property list.
                op = new PDFBeginMarkedContentPropertyListOperator(name, objectOperands[1]);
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
                PDFCosName pdfCosName = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosName = objectOperands[0] as PDFCosName;
                }
                op = new PDFDefineMarkedContentPropertyListOperator(pdfCosName, objectOperands[1]);
            }
            else if (operatorType == PDFContentStreamOperatorType.DefineMarkedContent)
            {
                PDFCosName pdfCosName = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosName = objectOperands[0] as PDFCosName;
                }
                op = new PDFDefineMarkedContentOperator(pdfCosName);
            }
            else if (operatorType == PDFContentStreamOperatorType.SetLineDashPattern)
            {
                PDFCosArray pdfCosArray = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosArray = objectOperands[0] as PDFCosArray;
                }
                // The dash array, when present, is converted with ClearDevice. The phase comes
                // from the first numeric operand.
                op = new PDFSetLineDashPatternOperator((pdfCosArray != null) ? pdfCosArray.ClearDevice() : null, doubleOperands[1]);
            }
            else if (operatorType == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName pdfCosName = objectOperands[0] as PDFCosName;
                PDFContentStreamContainer pdfContentStreamContainer = this.context as PDFContentStreamContainer;
                // The XObject is classified by comparing the value DetachIcon returns for a fixed
                // key with a fixed value. A match gives an image operator holding the stream;
                // anything else gives a form operator holding only the name. A name with no
                // resource still gives an image operator, with a null stream.
                PDFCosStream pdfCosStream = pdfContentStreamContainer.GetXObjectResource(pdfCosName);
                if (pdfCosStream != null)
                {
                    if (pdfCosStream.DetachIcon(StubEventArgs.EnableReference(484), null) == StubEventArgs.EnableReference(12732))
                    {
                        op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, pdfCosStream);
                    }
                    else
                    {
                        op = new PDFDisplayFormXObjectOperator(objectOperands[0] as PDFCosName);
                    }
                }
                else
                {
                    op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, null);
                }
                // Whichever operator was chosen above receives the container as its Context.
                op.Context = pdfContentStreamContainer;
            }
            else if (operatorType == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                PDFCosName fontName = null;
                PDFFont f = null;
                // The name is looked up in the container's font resources and, if found, loaded
                // through PDFFont.LoadLine. An unknown name leaves the font null, but the operator
                // is still built with the name and the size from index 1.
                if (objectOperands.Count > 0)
                {
                    fontName = objectOperands[0] as PDFCosName;
                    PDFCosDictionary pdfCosDictionary = (this.context as PDFContentStreamContainer).GetFontResource(fontName);
                    if (pdfCosDictionary != null)
                    {
                        f = PDFFont.LoadLine(pdfCosDictionary);
                    }
                }
                PDFSetTextFontAndSizeOperator pdfSetTextFontAndSizeOperator = new PDFSetTextFontAndSizeOperator(fontName, doubleOperands[1], f);
                pdfSetTextFontAndSizeOperator.Context = (this.context as PDFContentStreamContainer);
                if (f != null)
                {
                    this.firstWrapper = new Server(f.ChangeForm, null);
                }
                else
                {
                    this.firstWrapper = null;
                }
                op = pdfSetTextFontAndSizeOperator;
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText)
            {
                PDFCosString pdfCosString = null;
                // Text-showing operators take their string or array from the first object operand.
                // An absent operand, or one of the wrong type, is passed as null.
                if (objectOperands.Count > 0)
                {
                    pdfCosString = (objectOperands[0] as PDFCosString);
                }
                op = new PDFShowTextOperator(pdfCosString);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText2)
            {
                PDFCosArray pdfCosArray = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosArray = (objectOperands[0] as PDFCosArray);
                }
                op = new PDFShowText2Operator(pdfCosArray);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText3)
            {
                PDFCosString pdfCosString = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosString = (objectOperands[0] as PDFCosString);
                }
                op = new PDFShowText3Operator(pdfCosString);
            }
            else if (operatorType == PDFContentStreamOperatorType.ShowText4)
            {
                PDFCosString pdfCosString = null;
                if (objectOperands.Count > 0)
                {
                    pdfCosString = (objectOperands[0] as PDFCosString);
                }
                // Besides the string, this form takes two numbers, read from indices 1 and 2.
                op = new PDFShowText4Operator(pdfCosString, doubleOperands[1], doubleOperands[2]);
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginImage)
            {
                // ReduceWindow reads the inline image dictionary from the parser's buffer.
                // HandleInlineImage, called with true, then yields the image and its data stream.
                PDFCosDictionary imageInfoDictionary = this.optionsEnabled.ReduceWindow(this.workBuffer, 0L, 0);
                PDFVisualImage pDFVisualImage = HandleInlineImage(this.context as PDFContentStreamContainer, imageInfoDictionary, true);
                // The array is sized to exactly the stream length, and the MemoryStream wraps that
                // fixed array, so WriteTo fills it in place.
                byte[] array = new byte[pDFVisualImage.ImageStream.Length];
                System.IO.MemoryStream stream = new System.IO.MemoryStream(array);
                pDFVisualImage.ImageStream.WriteTo(stream);
                // For image masks, every byte is bitwise complemented, which inverts each mask
                // bit. Example: 0x0F becomes 0xF0.
                if (pDFVisualImage.IsImageMask)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        array[i] = (byte)(~array[i]);
                    }
                }
                // The Filter entry is cleared, so the dictionary passed with the byte array names
                // no filter.
                imageInfoDictionary[PDFNames.Filter] = null;
                op = new PDFBeginImageDataOperator(imageInfoDictionary, array);
            }
            // A null op means no branch matched, and the operator is dropped.
            if (op != null)
            {
                this.cancelToken.CloseProject(op);
            }
        }
    }
}
