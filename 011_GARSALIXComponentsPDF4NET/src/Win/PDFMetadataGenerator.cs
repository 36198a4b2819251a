/*
 * Converts the operators read from a page content stream into typed operator objects and passes
 * each one to a page transform. The base parser hands HandleOperator an operator type, a numeric
 * operand array whose slot 0 holds the value count and whose values start at slot 1, and a list of
 * object operands. HandleOperator picks one branch by type and reads the operands by position. It
 * looks up named color spaces, shadings, XObjects and fonts through the container held in context,
 * then forwards the operator at once to pageTransform.PrintAssistant, so the transform receives
 * operators in the order they are reported. A font-setting operator also replaces the font
 * provider kept between calls, and inline images are copied out of the base parser's buffers
 * before they are forwarded.
 */
using System;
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
    /// Builds on PDFContentParser, which receives the container and the raw content bytes. This
    /// class overrides HandleOperator and adds one static helper for color operands.
    /// </summary>
    class PDFMetadataGenerator : PDFContentParser
    {
        /// <summary>
        /// Receives every operator object built by HandleOperator; it is set once in the
        /// constructor and used at the end of each HandleOperator call.
        /// </summary>
        private PDFPageTransform pageTransform;
        /// <summary>
        /// State carried between operators. Each SetTextFontAndSize operator replaces it, with a
        /// provider built from the resolved font or with null when the font resource was not found,
        /// so it always reflects the latest font operator seen.
        /// </summary>
        private NodeProvider currentFontProvider;

        /// <summary>
        /// The container and content bytes go to the base parser, whose context field later serves
        /// the resource lookups in HandleOperator. The transform is kept for forwarding.
        /// </summary>
        internal PDFMetadataGenerator(PDFContentStreamContainer container, PDFPageTransform transform, byte[] contentData)
            : base(container, contentData)
        {
            // Must be set before parsing starts, because HandleOperator calls PrintAssistant on it
            // for every operator it builds.
            pageTransform = transform;
        }

        /// <summary>
        /// An else-if chain tested from top to bottom, where the first matching type builds op.
        /// Fixed-arity branches read doubleOperands[1..n] directly and expect the parser to have
        /// supplied that many values. Branches that take names or arrays check objectOperands.Count
        /// first and pass null when the operand is missing or has another COS type. Types that
        /// match no branch leave op null, and nothing is forwarded for them.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Stays null unless a branch matches, which is what the final null check relies on.
            PDFContentStreamOperator op = null;

            // Every type in this group carries no operands the operator object needs, so only the
            // type is recorded.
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
                // This single generic class serves all of the listed types; the type value is what
                // tells them apart downstream.
                op = new PDFContentStreamOperator(operatorType);
            }
            else
                if (operatorType == PDFContentStreamOperatorType.CCurveTo)
                {
                    // The six values at slots 1 to 6 are the two control points and the end point,
                    // taken in stream order. Slot 0 holds the count and is skipped.
                    op = new PDFCCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                        doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                }
                else
                    if (operatorType == PDFContentStreamOperatorType.ConcatenateMatrix)
                    {
                        // The six matrix entries are taken in stream order from slots 1 to 6.
                        op = new PDFConcatenateMatrixOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                            doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                    }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetType3GlyphWidth)
                        {
                            // Takes two numbers, slots 1 and 2, in order.
                            op = new PDFSetType3GlyphWidthOperator(doubleOperands[1], doubleOperands[2]);
                        }
                        else
                            if (operatorType == PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox)
                            {
                                // Takes two width values followed by four bounding-box values,
                                // slots 1 to 6, in stream order.
                                op = new PDFSetType3GlyphWidthAndBoundingBoxOperator(doubleOperands[1], doubleOperands[2],
                                    doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                            }
                            else
                                if (operatorType == PDFContentStreamOperatorType.SetGrayFill)
                                {
                                    // Takes one gray level from slot 1. The value is not clamped
                                    // here.
                                    op = new PDFSetGrayFillOperator(doubleOperands[1]);
                                }
                                else
                                    if (operatorType == PDFContentStreamOperatorType.SetGrayStroke)
                                    {
                                        // Same as the fill variant, but builds the stroke
                                        // operator.
                                        op = new PDFSetGrayStrokeOperator(doubleOperands[1]);
                                    }
                                    else
                                        if (operatorType == PDFContentStreamOperatorType.SetRgbFill)
                                        {
                                            // The three RGB components come from slots 1 to 3.
                                            op = new PDFSetRgbFillOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3]);
                                        }
                                        else
                                            if (operatorType == PDFContentStreamOperatorType.SetRgbStroke)
                                            {
                                                // The stroke counterpart of the RGB fill branch.
                                                op = new PDFSetRgbStrokeOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3]);
                                            }
                                              else
                    if (operatorType == PDFContentStreamOperatorType.SetCmykFill)
                    {
                        // The four CMYK components come from slots 1 to 4.
                        op = new PDFSetCmykFillOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                            doubleOperands[4]);
                    }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetCmykStroke)
                        {
                            // The stroke counterpart of the CMYK fill branch.
                            op = new PDFSetCmykStrokeOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                                doubleOperands[4]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetFlatnessTolerance)
                        {
                            // Takes one tolerance value from slot 1.
                            op = new PDFSetFlatnessToleranceOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetLineJoin)
                        {
                            // The double is truncated to int and then cast to the enum. For
                            // example, 1.0 becomes 1 and then the PDFLineJoin member with value 1.
                            // An out-of-range number still casts, to an unnamed enum value.
                            op = new PDFSetLineJoinOperator((PDFLineJoin)(int)doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetLineCap)
                        {
                            // Converted the same way as the line join: truncated to int, then cast
                            // to PDFLineCap.
                            op = new PDFSetLineCapOperator((PDFLineCap)(int)doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.LineTo)
                        {
                            // Takes the end point from slots 1 and 2.
                            op = new PDFLineToOperator(doubleOperands[1], doubleOperands[2]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.MoveTo)
                        {
                            // Takes the new current point from slots 1 and 2.
                            op = new PDFMoveToOperator(doubleOperands[1], doubleOperands[2]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetMiterLimit)
                        {
                            // Takes one limit value from slot 1.
                            op = new PDFSetMiterLimitOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.Rectangle)
                        {
                            // Takes x, y, width and height from slots 1 to 4.
                            op = new PDFRectangleOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetFillColor)
                        {
                            // The number of color components varies with the color space, so the
                            // count in slot 0 decides how many values are copied rather than a
                            // fixed arity.
                            double[] ops = CopyColorOperands(doubleOperands);
                            // Receives a fresh array that holds only the component values, without
                            // the count.
                            op = new PDFSetFillColorOperator(ops);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetStrokeColor)
                        {
                            // Copied the same way as for the fill color, but for the stroke
                            // operator.
                            double[] ops = CopyColorOperands(doubleOperands);
                            op = new PDFSetStrokeColorOperator(ops);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetFillColorN)
                        {
                            // Stays null when no numeric components were given, which happens when
                            // only a pattern name follows the operator.
                            double[] ops = null;
                            // Copies only when slot 0 reports at least one value. For example, a
                            // count of 0 leaves ops null instead of an empty array.
                            if (doubleOperands[0] > 0)
                            {
                                ops = CopyColorOperands(doubleOperands);
                            }
                            // The optional name, such as a pattern name, is the first object
                            // operand. If that operand is not a PDFCosName, patt stays null.
                            PDFCosName patt = null;
                            if (objectOperands.Count > 0)
                            {
                                patt = (objectOperands[0]) as PDFCosName;
                            }
                            // Either argument may be null. Both are set when components and a name
                            // appear together.
                            op = new PDFSetFillColorNOperator(ops, patt);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetStrokeColorN)
                        {
                            // Built the same way as the fill branch above, but for the stroke
                            // operator.
                            double[] ops = null;
                            if (doubleOperands[0] > 0)
                            {
                                ops = CopyColorOperands(doubleOperands);
                            }
                            PDFCosName patt = null;
                            if (objectOperands.Count > 0)
                            {
                                patt = (objectOperands[0]) as PDFCosName;
                            }
                            op = new PDFSetStrokeColorNOperator(ops, patt);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetCharacterSpacing)
                        {
                            op = new PDFSetCharacterSpacingOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.MoveTextPosition)
                        {
                            // Takes the offsets from slots 1 and 2.
                            op = new PDFMoveTextPositionOperator(doubleOperands[1], doubleOperands[2]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                        {
                            // Takes the offsets from slots 1 and 2, just like the plain move
                            // branch; only the operator class differs.
                            op = new PDFMoveTextPositionSetLeadingOperator(doubleOperands[1], doubleOperands[2]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetTextLeading)
                        {
                            // Takes one leading value from slot 1.
                            op = new PDFSetTextLeadingOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetTextMatrix)
                        {
                            // The six text-matrix entries come from slots 1 to 6 in stream order.
                            op = new PDFSetTextMatrixOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                                doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetTextRendering)
                        {
                            // The mode is truncated to int, so 2.0 becomes 2.
                            op = new PDFSetTextRenderingOperator((int)doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetTextRise)
                        {
                            // Takes one rise value from slot 1.
                            op = new PDFSetTextRiseOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetWordSpacing)
                        {
                            // Takes one spacing value from slot 1.
                            op = new PDFSetWordSpacingOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                        {
                            // Passes the value from slot 1 through unchanged, without any scaling.
                            op = new PDFSetTextHorizontalScalingOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.VCurveTo)
                        {
                            // Takes four values from slots 1 to 4.
                            op = new PDFVCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                                doubleOperands[4]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetLineWidth)
                        {
                            // Takes one width value from slot 1.
                            op = new PDFSetLineWidthOperator(doubleOperands[1]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.YCurveTo)
                        {
                            // Takes four values from slots 1 to 4, like the VCurveTo branch.
                            op = new PDFYCurveToOperator(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                                doubleOperands[4]);
                        }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetFillColorSpace)
                        {
                            // The name keeps the operand as written; colorSpace holds the object
                            // that is turned into a PDFColorSpace.
                            PDFCosName colorSpaceName = null;
                            PDFCosObject colorSpace = null;
                            // With no object operand, both variables stay null and are passed on
                            // as null.
                            if (objectOperands.Count > 0)
                            {
                                colorSpaceName = (objectOperands[0]) as PDFCosName;
                                // Resolves the name against the container's color-space resources.
                                colorSpace = (context as PDFContentStreamContainer).GetColorSpaceResource(colorSpaceName);

                                // Names missing from the resources, such as the device color-space
                                // names, are used as the color-space object themselves.
                                if (colorSpace == null)
                                {
                                    colorSpace = colorSpaceName;
                                }
                            }
                            // The operator keeps both the name as written and the created color
                            // space.
                            op = new PDFSetFillColorSpaceOperator(colorSpaceName, PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                            // Attaches the container, which the other branches set only for
                            // operators that resolve resources.
                            op.Context = context as PDFContentStreamContainer;
                        }
                        else
                            if (operatorType == PDFContentStreamOperatorType.SetStrokeColorSpace)
                            {
                                // The stroke counterpart of the fill color-space branch above,
                                // with the same lookup and fallback.
                                PDFCosName colorSpaceName = null;
                                PDFCosObject colorSpace = null;
                                if (objectOperands.Count > 0)
                                {
                                    colorSpaceName = (objectOperands[0]) as PDFCosName;
                                    // A missing resource falls back to the bare name, as in the
                                    // fill branch.
                                    colorSpace = (context as PDFContentStreamContainer).GetColorSpaceResource(colorSpaceName);

                                    if (colorSpace == null)
                                    {
                                        colorSpace = colorSpaceName;
                                    }
                                }
                                op = new PDFSetStrokeColorSpaceOperator(colorSpaceName, PDFColorSpace.CreateFromCosColorSpace(colorSpace));
                                // Like the fill variant, it carries the container as its context.
                                op.Context = context as PDFContentStreamContainer;
                            }
                    else
                        if (operatorType == PDFContentStreamOperatorType.SetGraphicsState)
                        {
                            // Only the resource name is stored; the graphics-state dictionary is
                            // not looked up here.
                            PDFCosName gs = null;
                            if (objectOperands.Count > 0)
                            {
                                gs = (objectOperands[0]) as PDFCosName;
                            }
                            // gs is null when the operand is missing or is not a name.
                            op = new PDFSetGraphicsStateOperator(gs);
                        }
                        else
                            if (operatorType == PDFContentStreamOperatorType.SetShading)
                            {
                                // Unlike the graphics-state branch, this one resolves the shading
                                // dictionary here.
                                PDFCosName shadingName = null;
                                PDFCosDictionaryContainer shadingDictionary = null;
                                if (objectOperands.Count > 0)
                                {
                                    shadingName = (objectOperands[0]) as PDFCosName;
                                    // The "as" cast yields null when the resource is missing or is
                                    // not a dictionary container, and the operator is then built
                                    // without it.
                                    shadingDictionary = (context as PDFContentStreamContainer).GetShadingResource(shadingName) as PDFCosDictionaryContainer;
                                }
                                op = new PDFSetShadingOperator(shadingName, shadingDictionary);
                            }
                            else
                                if (operatorType == PDFContentStreamOperatorType.SetRenderingIntent)
                                {
                                    // Takes an optional intent name from the first object operand.
                                    PDFCosName intent = null;
                                    if (objectOperands.Count > 0)
                                    {
                                        intent = (objectOperands[0]) as PDFCosName;
                                    }
                                    op = new PDFSetRenderingIntentOperator(intent);
                                }
                                else
                                    if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
                                    {
                                        // The tag name is the first object operand. The property
                                        // list is the second, passed as whatever COS object it is,
                                        // or null when only one operand is present.
                                        PDFCosName markedContentType = null;
                                        if (objectOperands.Count > 0)
                                        {
                                            markedContentType = (objectOperands[0]) as PDFCosName;
                                        }
                                        op = new PDFBeginMarkedContentPropertyListOperator(markedContentType, objectOperands.Count > 1 ? objectOperands[1] : null);
                                    }
                                    else
                                        if (operatorType == PDFContentStreamOperatorType.BeginMarkedContent)
                                        {
                                            // Takes only the tag name; any further object operands
                                            // are ignored.
                                            PDFCosName markedContentType = null;
                                            if (objectOperands.Count > 0)
                                            {
                                                markedContentType = (objectOperands[0]) as PDFCosName;
                                            }
                                            op = new PDFBeginMarkedContentOperator(markedContentType);
                                        }
                                        else
                                            if (operatorType == PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
                                            {
                                                // Reads its operands the same way as the
                                                // begin-with-properties branch: the tag first, then
                                                // an optional property operand.
                                                PDFCosName markedContentType = null;
                                                if (objectOperands.Count > 0)
                                                {
                                                    markedContentType = (objectOperands[0]) as PDFCosName;
                                                }
                                                op = new PDFDefineMarkedContentPropertyListOperator(markedContentType, objectOperands.Count > 1 ? objectOperands[1] : null);
                                            }
                                            else
                                                if (operatorType == PDFContentStreamOperatorType.DefineMarkedContent)
                                                {
                                                    // Takes only the tag name.
                                                    PDFCosName markedContentType = null;
                                                    if (objectOperands.Count > 0)
                                                    {
                                                        markedContentType = (objectOperands[0]) as PDFCosName;
                                                    }
                                                    op = new PDFDefineMarkedContentOperator(markedContentType);
                                                }
                                                else
                                                    if (operatorType == PDFContentStreamOperatorType.SetLineDashPattern)
                                                    {
                                                        // The dash array arrives as an object operand, so
                                                        // the single numeric operand, the phase, sits in
                                                        // slot 1.
                                                        PDFCosArray dashArray = null;
                                                        if (objectOperands.Count > 0)
                                                        {
                                                            dashArray = (objectOperands[0]) as PDFCosArray;
                                                        }
                                                        // Without an array, null is passed in place of the
                                                        // converted dash values.
                                                        op = new PDFSetLineDashPatternOperator(dashArray != null ? dashArray.Search() : null, doubleOperands[1]);
                                                    }
                                                    else
                                                        if (operatorType == PDFContentStreamOperatorType.DisplayXObject)
                                                        {
                                                            // Unlike the other branches, this one reads
                                                            // objectOperands[0] without a count check, so it
                                                            // needs one object operand to be present.
                                                            PDFCosName xobjectName = (objectOperands[0]) as PDFCosName;
                                                            PDFContentStreamContainer cc = context as PDFContentStreamContainer;
                                                            // The "as" cast yields null both when the name is
                                                            // not in the XObject resources and when the resource
                                                            // is not a stream.
                                                            PDFCosStream xobject = cc.GetXObjectResource(xobjectName) as PDFCosStream;
                                                            if (xobject != null)
                                                            {
                                                                // The value UpdateDevice returns for the Subtype key
                                                                // decides the branch. Image becomes an image
                                                                // operator that carries the stream; any other
                                                                // subtype becomes a form operator that carries only
                                                                // the name.
                                                                if (xobject.UpdateDevice(PDFCosTypeNames.Subtype, null) == PDFCosTypeNames.Image)
                                                                {
                                                                    op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, xobject);
                                                                }
                                                                else
                                                                {
                                                                    op = new PDFDisplayFormXObjectOperator(objectOperands[0] as PDFCosName);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Unresolved XObjects are still recorded, as image
                                                                // operators with a null stream, so the name is kept.
                                                                op = new PDFDisplayImageXObjectOperator(objectOperands[0] as PDFCosName, null);
                                                            }
                                                            // The container is attached to every operator this
                                                            // branch builds, so it is available later.
                                                            op.Context = cc;
                                                        }
                                                        else
                                                            if (operatorType == PDFContentStreamOperatorType.SetTextFontAndSize)
                                                            {
                                                                // Both variables stay null when the operand is
                                                                // missing or the font resource is not found. The
                                                                // operator is still built either way.
                                                                PDFCosName fontName = null;
                                                                PDFFont pdfFont = null;

                                                                if (objectOperands.Count > 0)
                                                                {
                                                                    fontName = (objectOperands[0]) as PDFCosName;
                                                                    // Looks up the font dictionary by name in the
                                                                    // container's font resources.
                                                                    PDFCosDictionary fontD = (context as PDFContentStreamContainer).GetFontResource(fontName);
                                                                    if (fontD != null)
                                                                    {
                                                                        // Builds the font object from the resource
                                                                        // dictionary, and only when that dictionary was
                                                                        // found.
                                                                        pdfFont = PDFFont.ConnectStub(fontD);
                                                                    }
                                                                }
                                                                // The font size is the one numeric operand, in slot
                                                                // 1.
                                                                PDFSetTextFontAndSizeOperator pdfO = new PDFSetTextFontAndSizeOperator(fontName, doubleOperands[1], pdfFont);
                                                                pdfO.Context = context as PDFContentStreamContainer;

                                                                // Resets the provider on every font change, so a
                                                                // provider left over from an earlier font cannot
                                                                // outlive a failed lookup.
                                                                if (pdfFont != null)
                                                                {
                                                                    // The provider is built from the new font's
                                                                    // RebuildSolution member.
                                                                    currentFontProvider = new NodeProvider(pdfFont.RebuildSolution, null);
                                                                }
                                                                else
                                                                {
                                                                    currentFontProvider = null;
                                                                }
                                                                // Assigned last, so the single forwarding step at
                                                                // the end handles it like any other operator.
                                                                op = pdfO;
                                                            }
                                                            else
                                                                if (operatorType == PDFContentStreamOperatorType.ShowText)
                                                                {
                                                                    // Takes the string operand, or null if it is missing
                                                                    // or is not a PDFCosString.
                                                                    PDFCosString text = null;
                                                                    if (objectOperands.Count > 0)
                                                                    {
                                                                        text = (objectOperands[0]) as PDFCosString;
                                                                    }
                                                                    op = new PDFShowTextOperator(text);
                                                                }
                                                                else
                                                                    if (operatorType == PDFContentStreamOperatorType.ShowText2)
                                                                    {
                                                                        // This variant takes an array operand instead of a
                                                                        // string.
                                                                        PDFCosArray args = null;
                                                                        if (objectOperands.Count > 0)
                                                                        {
                                                                            args = (objectOperands[0]) as PDFCosArray;
                                                                        }
                                                                        op = new PDFShowText2Operator(args);
                                                                    }
                                                                    else
                                                                        if (operatorType == PDFContentStreamOperatorType.ShowText3)
                                                                        {
                                                                            // Takes a single string operand, the same way as
                                                                            // ShowText.
                                                                            PDFCosString text = null;
                                                                            if (objectOperands.Count > 0)
                                                                            {
                                                                                text = (objectOperands[0]) as PDFCosString;
                                                                            }
                                                                            op = new PDFShowText3Operator(text);
                                                                        }
                                                                        else
                                                                            if (operatorType == PDFContentStreamOperatorType.ShowText4)
                                                                            {
                                                                                // The string is an object operand, so the two
                                                                                // numbers sit in slots 1 and 2.
                                                                                PDFCosString text = null;
                                                                                if (objectOperands.Count > 0)
                                                                                {
                                                                                    text = (objectOperands[0]) as PDFCosString;
                                                                                }
                                                                                op = new PDFShowText4Operator(text, doubleOperands[1], doubleOperands[2]);
                                                                            }
                                                                            else
                                                                                if (operatorType == PDFContentStreamOperatorType.BeginImage)
                                                                                {
                                                                                    // The inline image dictionary comes from
                                                                                    // lastUrl.ReduceFunction over the base parser's
                                                                                    // workBuffer, called with two zero arguments.
                                                                                    PDFCosDictionary infoDictionary = lastUrl
                                                                                        .ReduceFunction(workBuffer, 0L, 0);

                                                                                    // Reads the short CS entry as a name before
                                                                                    // HandleInlineImage runs, so the value as first
                                                                                    // written is what is stored as OriginalColorSpaceID.
                                                                                    PDFCosName origColorSpaceType = infoDictionary[PDFNames.CS] as PDFCosName;
                                                                                    // The base class decodes the inline image through
                                                                                    // the container. Later lines read ImageStream and
                                                                                    // IsImageMask from the result.
                                                                                    PDFVisualImage pdfImage = base.HandleInlineImage(context as PDFContentStreamContainer,
                                                                                        infoDictionary, true, null);
                                                                                    // Reads the ColorSpace entry after HandleInlineImage
                                                                                    // has run, and is stored as OriginalColorSpace.
                                                                                    PDFCosObject origColorSpace = infoDictionary[PDFNames.ColorSpace];

                                                                                    // The array is sized to the stream length, so the
                                                                                    // fixed-size MemoryStream wrapping it can hold the
                                                                                    // whole stream without growing.
                                                                                    byte[] imageData = new byte[pdfImage.ImageStream.Length];
                                                                                    System.IO.MemoryStream ms = new System.IO.MemoryStream(imageData);
                                                                                    // Copies the entire image stream into imageData
                                                                                    // through the wrapping stream.
                                                                                    pdfImage.ImageStream.WriteTo(ms);
                                                                                    // For image masks, every bit is flipped, so each set
                                                                                    // sample becomes clear and each clear sample becomes
                                                                                    // set. For example, 0x0F becomes 0xF0.
                                                                                    if (pdfImage.IsImageMask)
                                                                                    {
                                                                                        for (int i = 0; i < imageData.Length; i++)
                                                                                        {
                                                                                            imageData[i] = (byte)(~imageData[i]);
                                                                                        }
                                                                                    }

                                                                                    // Clears the Filter entry, so the dictionary no
                                                                                    // longer names a filter for the byte array passed
                                                                                    // with it.
                                                                                    infoDictionary[PDFNames.Filter] = null;

                                                                                    // Carries the changed dictionary together with the
                                                                                    // copied and possibly inverted bytes. The two
                                                                                    // original color-space values are attached next.
                                                                                    op = new PDFBeginImageDataOperator(infoDictionary, imageData);

                                                                                    (op as PDFBeginImageDataOperator).OriginalColorSpace = origColorSpace;
                                                                                    (op as PDFBeginImageDataOperator).OriginalColorSpaceID = origColorSpaceType;
                                                                                }

            // op is null only when no branch matched, and such operators are dropped.
            if (op != null)
            {
                // The only exit point for built operators, so each is forwarded once, in the order
                // HandleOperator is called.
                pageTransform.PrintAssistant(op);
            }
        }

        /// <summary>
        /// Returns the component values that follow the count in slot 0, as a new array. The count
        /// is clamped to what the array actually holds.
        /// </summary>
        private static double[] CopyColorOperands(double[] doubleOperands)
        {
            // The count is stored as a double and truncated, so 3.0 becomes 3.
            int count = (int)doubleOperands[0];
            // A negative count becomes 0 and produces an empty array.
            if (count < 0)
            {
                count = 0;
            }
            // Caps the count at the number of values after slot 0. For example, a count of 4 with
            // an array of length 3 copies only 2 values.
            if (count > doubleOperands.Length - 1)
            {
                count = doubleOperands.Length - 1;
            }
            double[] ops = new double[count];
            // Starts at source index 1 to skip the count. Because of the clamping above, the copy
            // always stays inside both arrays.
            Array.Copy(doubleOperands, 1, ops, 0, count);
            return ops;
        }

    }

}
