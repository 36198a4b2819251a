/*
 * Wraps one graphic operator kind in a small disposable holder, and supplies the static byte-level
 * classifier that turns a raw content-stream token into a GraphicOperator. The holder keeps the
 * kind in one field, set by a constructor or the Kind property. Dispose only calls
 * DisposeResources, which is empty here and virtual so that a derived class can add its own
 * cleanup. ClassifyOperator reads no instance state: it branches on token length, compares bytes
 * against fixed values and returns the first match.
 */
namespace PdfRendering
{
    using System;

    /// <summary>
    /// Holds a single GraphicOperator. The parameterless constructor leaves Kind at the enum's
    /// default value until the setter assigns one.
    /// </summary>
    internal class OperatorToken : IDisposable
    {
        private GraphicOperator kind;

        internal OperatorToken()
        {
        }

        internal OperatorToken(GraphicOperator kind)
        {
            this.kind = kind;
        }

        /// <summary>
        /// Read-write with no validation, so any enum value can be stored, including EmptyToken or
        /// Operand.
        /// </summary>
        internal GraphicOperator Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// This is the only thing Dispose runs. It is empty here, so disposing a plain
        /// OperatorToken releases nothing. No disposed flag guards it, so an override runs again on
        /// each repeated Dispose call.
        /// </summary>
        protected virtual void DisposeResources()
        {
        }

        /// <summary>
        /// Looks at length first and then the exact bytes, so a byte match is only tried for tokens
        /// of the same length. Null or empty input gives EmptyToken. An unmatched token of length 1 to
        /// 3 gives ResetPath, and any token longer than 3 bytes gives Operand whatever it contains.
        /// </summary>
        internal static GraphicOperator ClassifyOperator(byte[] token)
        {
            // Null and zero-length input skip every comparison and go straight to the EmptyToken
            // return at the end of the method.
            if ((token != null) && (token.Length != 0))
            {
                // Each single byte is compared in turn, and the first equal value returns; no
                // value appears twice in this block. A byte that matches nothing leaves the block,
                // skips the length-2 and length-3 blocks, fails the length > 3 test and ends at
                // the ResetPath return.
                if (token.Length == 1)
                {
                    if (token[0] == 0x71)
                    {
                        return GraphicOperator.SaveState;
                    }
                    if (token[0] == 0x51)
                    {
                        return GraphicOperator.RestoreState;
                    }
                    if (token[0] == 0x77)
                    {
                        return GraphicOperator.SetLineWidth;
                    }
                    if (token[0] == 0x4d)
                    {
                        return GraphicOperator.SetMiterLimit;
                    }
                    if (token[0] == 0x4a)
                    {
                        return GraphicOperator.SetLineCap;
                    }
                    if (token[0] == 0x6a)
                    {
                        return GraphicOperator.SetLineJoin;
                    }
                    if (token[0] == 100)
                    {
                        return GraphicOperator.SetDash;
                    }
                    if (token[0] == 0x4b)
                    {
                        return GraphicOperator.SetStrokeCmyk;
                    }
                    if (token[0] == 0x6b)
                    {
                        return GraphicOperator.SetFillCmyk;
                    }
                    if (token[0] == 0x47)
                    {
                        return GraphicOperator.SetStrokeGray;
                    }
                    if (token[0] == 0x67)
                    {
                        return GraphicOperator.SetFillGray;
                    }
                    if (token[0] == 0x53)
                    {
                        return GraphicOperator.Stroke;
                    }
                    if (token[0] == 0x73)
                    {
                        return GraphicOperator.CloseAndStroke;
                    }
                    // Two different single bytes both map to Fill.
                    if (token[0] == 0x66)
                    {
                        return GraphicOperator.Fill;
                    }
                    if (token[0] == 0x46)
                    {
                        return GraphicOperator.Fill;
                    }
                    if (token[0] == 0x42)
                    {
                        return GraphicOperator.FillAndStroke;
                    }
                    if (token[0] == 0x62)
                    {
                        return GraphicOperator.CloseFillAndStroke;
                    }
                    if (token[0] == 0x57)
                    {
                        return GraphicOperator.Clip;
                    }
                    // This byte maps to ResetPath, the same kind that is returned for an unmatched
                    // short token.
                    if (token[0] == 110)
                    {
                        return GraphicOperator.ResetPath;
                    }
                    if (token[0] == 0x6d)
                    {
                        return GraphicOperator.MoveTo;
                    }
                    if (token[0] == 0x6c)
                    {
                        return GraphicOperator.LineTo;
                    }
                    if (token[0] == 0x63)
                    {
                        return GraphicOperator.CurveTo;
                    }
                    if (token[0] == 0x76)
                    {
                        return GraphicOperator.CurveToV;
                    }
                    if (token[0] == 0x79)
                    {
                        return GraphicOperator.CurveToY;
                    }
                    if (token[0] == 0x68)
                    {
                        return GraphicOperator.ClosePath;
                    }
                    if (token[0] == 0x27)
                    {
                        return GraphicOperator.NextLineShowText;
                    }
                    if (token[0] == 0x22)
                    {
                        return GraphicOperator.NextLineShowTextWithSpacing;
                    }
                }
                // Both bytes must match. Because length is tested before any byte, a two-byte
                // token is never classified as a one-byte operator even when its first byte equals
                // one. An unmatched pair falls through the later length checks to ResetPath.
                if (token.Length == 2)
                {
                    if ((token[0] == 0x67) && (token[1] == 0x73))
                    {
                        return GraphicOperator.SetExtGState;
                    }
                    if ((token[0] == 0x66) && (token[1] == 0x2a))
                    {
                        return GraphicOperator.FillEvenOdd;
                    }
                    if ((token[0] == 0x42) && (token[1] == 0x2a))
                    {
                        return GraphicOperator.FillAndStrokeEvenOdd;
                    }
                    if ((token[0] == 0x62) && (token[1] == 0x2a))
                    {
                        return GraphicOperator.CloseFillAndStrokeEvenOdd;
                    }
                    if ((token[0] == 0x57) && (token[1] == 0x2a))
                    {
                        return GraphicOperator.ClipEvenOdd;
                    }
                    if ((token[0] == 0x63) && (token[1] == 0x6d))
                    {
                        return GraphicOperator.ConcatMatrix;
                    }
                    if ((token[0] == 0x53) && (token[1] == 0x43))
                    {
                        return GraphicOperator.SetStrokeColor;
                    }
                    if ((token[0] == 0x73) && (token[1] == 0x63))
                    {
                        return GraphicOperator.SetFillColor;
                    }
                    if ((token[0] == 0x73) && (token[1] == 0x68))
                    {
                        return GraphicOperator.PaintShading;
                    }
                    if ((token[0] == 0x43) && (token[1] == 0x53))
                    {
                        return GraphicOperator.SetStrokeColorSpace;
                    }
                    if ((token[0] == 0x63) && (token[1] == 0x73))
                    {
                        return GraphicOperator.SetFillColorSpace;
                    }
                    if ((token[0] == 0x52) && (token[1] == 0x47))
                    {
                        return GraphicOperator.SetStrokeRgb;
                    }
                    if ((token[0] == 0x72) && (token[1] == 0x67))
                    {
                        return GraphicOperator.SetFillRgb;
                    }
                    if ((token[0] == 0x72) && (token[1] == 0x65))
                    {
                        return GraphicOperator.AppendRectangle;
                    }
                    if ((token[0] == 0x44) && (token[1] == 0x6f))
                    {
                        return GraphicOperator.Image;
                    }
                    if ((token[0] == 0x42) && (token[1] == 0x49))
                    {
                        return GraphicOperator.BeginInlineImage;
                    }
                    if ((token[0] == 0x49) && (token[1] == 0x44))
                    {
                        return GraphicOperator.InlineImageData;
                    }
                    if ((token[0] == 0x45) && (token[1] == 0x49))
                    {
                        return GraphicOperator.EndInlineImage;
                    }
                    if ((token[0] == 0x42) && (token[1] == 0x54))
                    {
                        return GraphicOperator.BeginText;
                    }
                    if ((token[0] == 0x45) && (token[1] == 0x54))
                    {
                        return GraphicOperator.EndText;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x6d))
                    {
                        return GraphicOperator.SetTextMatrix;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x63))
                    {
                        return GraphicOperator.SetCharacterSpacing;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x77))
                    {
                        return GraphicOperator.SetWordSpacing;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x7a))
                    {
                        return GraphicOperator.SetHorizontalScaling;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x4c))
                    {
                        return GraphicOperator.SetTextLeading;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x72))
                    {
                        return GraphicOperator.SetTextRenderingMode;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x73))
                    {
                        return GraphicOperator.SetTextRise;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x66))
                    {
                        return GraphicOperator.SetFont;
                    }
                    if ((token[0] == 0x54) && (token[1] == 100))
                    {
                        return GraphicOperator.MoveTextPosition;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x44))
                    {
                        return GraphicOperator.MoveTextPositionSetLeading;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x2a))
                    {
                        return GraphicOperator.NextLine;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x6a))
                    {
                        // The two entries with numbered names are returned as they stand; the same
                        // first byte leads to many results in this block, so the second byte alone
                        // decides between them.
                        return GraphicOperator.const_60;
                    }
                    if ((token[0] == 0x54) && (token[1] == 0x4a))
                    {
                        return GraphicOperator.const_61;
                    }
                    // This pair returns Operand, the same kind that is returned for every token
                    // longer than three bytes.
                    if ((token[0] == 0x62) && (token[1] == 0x79))
                    {
                        return GraphicOperator.Operand;
                    }
                }
                // Only two three-byte keywords are recognised. Every other three-byte token falls
                // through to ResetPath.
                if (token.Length == 3)
                {
                    if (((token[0] == 0x73) && (token[1] == 0x63)) && (token[2] == 0x6e))
                    {
                        return GraphicOperator.SetFillColorN;
                    }
                    if (((token[0] == 0x53) && (token[1] == 0x43)) && (token[2] == 0x4e))
                    {
                        return GraphicOperator.SetStrokeColorN;
                    }
                }
                // Tokens longer than three bytes are not compared at all and are always given
                // Operand.
                if (token.Length > 3)
                {
                    return GraphicOperator.Operand;
                }
                // Reached only by a non-empty token of length 1 to 3 that matched none of the
                // comparisons above.
                return GraphicOperator.ResetPath;
            }
            // Reached only when the token is null or has no bytes.
            return GraphicOperator.EmptyToken;
        }

        /// <summary>
        /// Delegates to the virtual hook, so a derived class adds cleanup without overriding
        /// Dispose. This class declares no finalizer, so the hook runs only when a caller disposes
        /// the token.
        /// </summary>
        public void Dispose()
        {
            this.DisposeResources();
        }
    }
}
