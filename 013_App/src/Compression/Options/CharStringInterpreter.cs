/*
 * Turns a Type 1 font's charstring bytecode for one character code into a GlyphOutline. BuildGlyph
 * resets the per-glyph state, creates one Contour and two stacks, and hands them to Execute.
 * Execute decodes numbers onto the operand stack and sends operators to small handlers, which pop
 * operands, drive the contour and usually clear the stack. Subroutine calls and seac accents
 * re-enter Execute with the same stacks, contour and active-subroutine set, so state carries
 * across nested calls. Flex moves are buffered in fields between OtherSubr 1 and 0, OtherSubr
 * results come back through the second stack, and the finished contour is scaled into em units.
 */
using System.Collections.Generic;
using App.Graphics;
using App.PdfUtilities;
using App.Primitives;
using CMapCodespace;
using ColorModels;
using Compression.Levels;
using PageModel;
using Type1Font = Fonts.Parsing.Type1Font;

namespace Compression.Options
{
    internal class CharStringInterpreter
    {
        /// <summary>
        /// Indices of subroutines on the current call chain; only the keys matter, and each value
        /// equals its key. BuildGlyph clears it, and CallSubr adds and removes entries around each
        /// call.
        /// </summary>
        private Dictionary<int, int> subroutineGuard;
        /// <summary>
        /// Nesting count of seac calls, reset for each glyph; Seac stops descending once it reaches
        /// 8.
        /// </summary>
        private int seacDepth;
        private Type1Font font;
        /// <summary>
        /// True between OtherSubr 1 and OtherSubr 0; while set, move operators record their deltas
        /// in flexPoints instead of moving the contour.
        /// </summary>
        private bool inFlex;
        /// <summary>
        /// Seven relative points gathered during flex: slot 0 is a reference offset, and slots 1 to
        /// 6 feed the two curves emitted by OtherSubr 0.
        /// </summary>
        private PdfPoint[] flexPoints;
        /// <summary>
        /// Slot the next flex move writes to; OtherSubr 2 advances it, and 7 means every slot is
        /// filled.
        /// </summary>
        private int flexIndex;

        internal CharStringInterpreter(Type1Font font)
        {
            this.font = font;
            this.flexPoints = new PdfPoint[7];
            this.subroutineGuard = new Dictionary<int, int>();
        }

        internal GlyphOutline BuildGlyph(int charCode)
        {
            GlyphOutline result = new GlyphOutline();
            // Codes from 256 up get an empty outline, as do codes whose charstring lookup returns
            // null.
            if (charCode >= 256)
            {
                return result;
            }
            byte[] charString = this.font.GetCharStringByCode(charCode);
            if (charString != null)
            {
                // The interpreter is reused across BuildGlyph calls, so recursion marks, seac
                // depth and any unfinished flex from the previous glyph are cleared here.
                this.subroutineGuard.Clear();
                this.seacDepth = 0;
                this.inFlex = false;
                this.flexIndex = 0;
                // The contour is seeded with one element whose command is 1 and whose two
                // coordinates start at zero.
                PathElement start = new PathElement();
                start.ItemCommand = 1;
                start.Points = new double[2];
                Contour contour = new Contour(start);
                CharStringStack operandStack = new CharStringStack();
                // Carries values from CallOtherSubr to the pop sub-operator; it lives for the
                // whole glyph, including subroutines and seac parts.
                CharStringStack psStack = new CharStringStack();
                this.Execute(charString, 0, operandStack, psStack, contour, this.subroutineGuard);
                // Scales charstring units into em units with no shear or translation; with
                // UnitsPerEm 1000, a point at (500, 700) becomes (0.5, 0.7).
                App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix(1.0 / this.font.UnitsPerEm, 0.0, 0.0, 1.0 / this.font.UnitsPerEm, 0.0, 0.0);
                contour.Transform(matrix);
                result.Contours.Add(contour);
            }
            return result;
        }

        /// <summary>
        /// Runs one charstring, subroutine or seac component over the shared stacks and contour.
        /// Bytes are read left to right, and bytes that belong to a number or escape are skipped by
        /// advancing i. The loop ends at the end of the array, or early on a truncated two-byte
        /// number, so a subroutine returns to its caller when its bytes run out.
        /// </summary>
        private void Execute(byte[] charString, int subrLevel, CharStringStack stack,
            CharStringStack psStack, Contour contour,
            Dictionary<int, int> activeSubrs)
        {
            bool firstMove = true;
            int code = 0;
            double value = 0.0;
            for (int i = 0; i < charString.Length; i++)
            {
                code = charString[i];
                // Single-byte integers: 32 gives -107, 139 gives 0 and 246 gives 107.
                if (code >= 32 && code <= 246)
                {
                    value = code - 139;
                    stack.Push(value);
                }
                else if (code >= 247 && code <= 250)
                {
                    // A two-byte number cut off at the end empties the stack and stops this
                    // charstring.
                    if (i + 1 >= charString.Length)
                    {
                        stack.Clear();
                        break;
                    }
                    int next = charString[i + 1];
                    // Positive two-byte form: 247 then 0 gives 108, and 250 then 255 gives
                    // 3*256+255+108 = 1131.
                    value = (code - 247) * 256 + next + 108;
                    stack.Push(value);
                    i++;
                }
                else if (code >= 251 && code <= 254)
                {
                    if (i + 1 >= charString.Length)
                    {
                        stack.Clear();
                        break;
                    }
                    int next = charString[i + 1];
                    // Negative mirror of the form above: 251 then 0 gives -108, and 254 then 255
                    // gives -1131.
                    value = (double)(-(double)(code - 251) * 256.0 - next - 108);
                    stack.Push(value);
                    i++;
                }
                else
                {
                    // Any other byte is an operator; codes with no case here are passed over
                    // without touching the stack.
                    switch (code)
                    {
                        // Stem hints are read and discarded; only the outline is built.
                        case 1:
                        case 18:
                            this.HStem(stack);
                            break;
                        case 3:
                            this.VStem(stack);
                            break;
                        case 4:
                            this.VMoveTo(stack, contour, ref firstMove);
                            break;
                        case 5:
                            this.RLineTo(stack, contour);
                            break;
                        case 6:
                            this.HLineTo(stack, contour);
                            break;
                        case 7:
                            this.VLineTo(stack, contour);
                            break;
                        case 8:
                            this.RRCurveTo(stack, contour);
                            break;
                        case 9:
                            this.ClosePath(stack, contour);
                            break;
                        case 10:
                            // CallSubr takes the subroutine index from the operand stack itself.
                            this.CallSubr(subrLevel, stack, psStack, contour, activeSubrs);
                            break;
                        case 11:
                            // Return does nothing; a subroutine ends when Execute reaches the end
                            // of its bytes.
                            this.Return();
                            break;
                        case 12:
                            // Escape: the next byte selects a two-byte operator, and a missing
                            // second byte empties the stack.
                            if (i + 1 >= charString.Length)
                            {
                                stack.Clear();
                            }
                            else
                            {
                                switch (charString[i + 1])
                                {
                                    case 1:
                                        this.VStem3(stack);
                                        break;
                                    case 2:
                                        this.HStem3(stack);
                                        break;
                                    case 6:
                                        this.Seac(stack, psStack, contour, activeSubrs);
                                        break;
                                    case 7:
                                        this.Sbw(stack, contour);
                                        break;
                                    case 12:
                                        this.Div(stack);
                                        break;
                                    case 16:
                                        this.CallOtherSubr(stack, psStack, contour);
                                        break;
                                    case 17:
                                        this.PopOtherSubrResult(stack, psStack);
                                        break;
                                    case 33:
                                        this.SetCurrentPoint(stack, contour);
                                        break;
                                }
                                // The selector byte is consumed even when it matches no case, so
                                // an unknown escape operator is skipped as a pair.
                                i++;
                            }
                            break;
                        case 13:
                            this.Hsbw(stack, contour);
                            break;
                        case 14:
                            // EndChar only closes the path; any bytes after it are still
                            // interpreted.
                            this.EndChar(stack, contour);
                            break;
                        case 21:
                            this.RMoveTo(stack, contour, ref firstMove);
                            break;
                        case 22:
                            this.HMoveTo(stack, contour, ref firstMove);
                            break;
                        case 28:
                            if (i + 2 >= charString.Length)
                            {
                                stack.Clear();
                            }
                            else
                            {
                                // Reads a big-endian 16-bit value, and the short cast makes it
                                // signed, so bytes 0xFF 0xFE give -2.
                                value = (short)((charString[i + 1] << 8) + charString[i + 2]);
                                stack.Push(value);
                                i += 2;
                            }
                            break;
                        case 30:
                            this.VHCurveTo(stack, contour);
                            break;
                        case 31:
                            this.HVCurveTo(stack, contour);
                            break;
                        case 255:
                            // Reads a four-byte big-endian integer using int shifts, so a leading
                            // byte of 128 or more yields a negative value; with fewer than four
                            // bytes left, the stack is emptied instead.
                            if (i + 4 >= charString.Length)
                            {
                                stack.Clear();
                            }
                            else
                            {
                                value = ((charString[i + 1] << 24) +
                                    (charString[i + 2] << 16) + (charString[i + 3] << 8) +
                                    charString[i + 4]);
                                stack.Push(value);
                                i += 4;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The hint operators pop their operands and then clear the stack, so any extra operands
        /// below are dropped too, and no hint data is kept.
        /// </summary>
        private void HStem(CharStringStack stack)
        {
            stack.Pop();
            stack.Pop();
            stack.Clear();
        }

        private void HStem3(CharStringStack stack)
        {
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Clear();
        }

        private void VStem(CharStringStack stack)
        {
            stack.Pop();
            stack.Pop();
            stack.Clear();
        }

        private void VStem3(CharStringStack stack)
        {
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Pop();
            stack.Clear();
        }

        /// <summary>
        /// Both operands are dropped, and the contour stays at its current point.
        /// </summary>
        private void SetCurrentPoint(CharStringStack stack, Contour contour)
        {
            stack.Pop();
            stack.Pop();
            stack.Clear();
        }

        /// <summary>
        /// The operands are sbx then wx, with wx on top; the width is discarded, and only the x
        /// side bearing reaches the contour, with y set to 0.
        /// </summary>
        private void Hsbw(CharStringStack stack, Contour contour)
        {
            stack.Pop();
            double sideBearingX = stack.Pop();
            contour.SetSideBearing(sideBearingX, 0.0);
            stack.Clear();
        }

        /// <summary>
        /// Pops wy, wx, sby and sbx from the top; both widths are discarded.
        /// </summary>
        private void Sbw(CharStringStack stack, Contour contour)
        {
            stack.Pop();
            stack.Pop();
            double sideBearingY = stack.Pop();
            double sideBearingX = stack.Pop();
            contour.SetSideBearing(sideBearingX, sideBearingY);
            stack.Clear();
        }

        /// <summary>
        /// Inside flex, the deltas are stored in the current flex slot and the contour does not
        /// move; OtherSubr 0 later turns the stored slots into curves. Outside flex, or when the
        /// slot index is out of range, the move goes to the contour.
        /// </summary>
        private void RMoveTo(CharStringStack stack, Contour contour, ref bool firstMove)
        {
            double dy = stack.Pop();
            double dx = stack.Pop();
            if (this.inFlex && this.flexIndex >= 0 && this.flexIndex < 7)
            {
                this.flexPoints[this.flexIndex] = new PdfPoint();
                this.flexPoints[this.flexIndex].X = dx;
                this.flexPoints[this.flexIndex].Y = dy;
            }
            else
            {
                contour.RelativeMoveTo(dx, dy);
            }
            stack.Clear();
        }

        /// <summary>
        /// Horizontal-only form of RMoveTo: one operand, a y delta of 0 and the same flex handling.
        /// </summary>
        private void HMoveTo(CharStringStack stack, Contour contour, ref bool firstMove)
        {
            double dx = stack.Pop();
            if (this.inFlex && this.flexIndex >= 0 && this.flexIndex < 7)
            {
                this.flexPoints[this.flexIndex] = new PdfPoint();
                this.flexPoints[this.flexIndex].X = (float)dx;
                this.flexPoints[this.flexIndex].Y = 0.0;
            }
            else
            {
                contour.RelativeMoveTo(dx, 0.0);
            }
            stack.Clear();
        }

        private void VMoveTo(CharStringStack stack, Contour contour, ref bool firstMove)
        {
            double dy = stack.Pop();
            if (this.inFlex && this.flexIndex >= 0 && this.flexIndex < 7)
            {
                this.flexPoints[this.flexIndex] = new PdfPoint();
                this.flexPoints[this.flexIndex].X = 0.0;
                this.flexPoints[this.flexIndex].Y = dy;
            }
            else
            {
                contour.RelativeMoveTo(0.0, dy);
            }
            stack.Clear();
        }

        /// <summary>
        /// The deltas are relative to the contour's current point; dx sits below dy on the stack.
        /// </summary>
        private void RLineTo(CharStringStack stack, Contour contour)
        {
            double dy = stack.Pop();
            double dx = stack.Pop();
            contour.RelativeLineTo(dx, dy);
            stack.Clear();
        }

        private void HLineTo(CharStringStack stack, Contour contour)
        {
            double dx = stack.Pop();
            contour.RelativeLineTo(dx, 0.0);
            stack.Clear();
        }

        private void VLineTo(CharStringStack stack, Contour contour)
        {
            double dy = stack.Pop();
            contour.RelativeLineTo(0.0, dy);
        }

        /// <summary>
        /// Six operands, dx1 dy1 dx2 dy2 dx3 dy3 from bottom to top, are passed to RelativeCurveTo
        /// in that order.
        /// </summary>
        private void RRCurveTo(CharStringStack stack, Contour contour)
        {
            double dy3 = stack.Pop();
            double dx3 = stack.Pop();
            double dy2 = stack.Pop();
            double dx2 = stack.Pop();
            double dy1 = stack.Pop();
            double dx1 = stack.Pop();
            contour.RelativeCurveTo(dx1, dy1, dx2, dy2, dx3, dy3);
            stack.Clear();
        }

        /// <summary>
        /// The four operands are dy1 dx2 dy2 dx3: the first control delta is vertical and the end
        /// delta horizontal, so zeros fill the missing coordinates.
        /// </summary>
        private void VHCurveTo(CharStringStack stack, Contour contour)
        {
            double dx3 = stack.Pop();
            double dy2 = stack.Pop();
            double dx2 = stack.Pop();
            double dy1 = stack.Pop();
            contour.RelativeCurveTo(0.0, dy1, dx2, dy2, dx3, 0.0);
            stack.Clear();
        }

        /// <summary>
        /// Mirror of VHCurveTo: the operands are dx1 dx2 dy2 dy3, starting horizontal and ending
        /// vertical.
        /// </summary>
        private void HVCurveTo(CharStringStack stack, Contour contour)
        {
            double dy3 = stack.Pop();
            double dy2 = stack.Pop();
            double dx2 = stack.Pop();
            double dx1 = stack.Pop();
            contour.RelativeCurveTo(dx1, 0.0, dx2, dy2, 0.0, dy3);
            stack.Clear();
        }

        private void ClosePath(CharStringStack stack, Contour contour)
        {
            contour.ClosePath();
        }

        private void EndChar(CharStringStack stack, Contour contour)
        {
            contour.ClosePath();
        }

        /// <summary>
        /// Builds an accented glyph from two standard-encoded charstrings. The base runs first,
        /// then the offset is set to the accent position and the accent runs into the same contour.
        /// The depth cap of 8 stops charstrings whose accents use seac again from recursing without
        /// end.
        /// </summary>
        private void Seac(CharStringStack stack, CharStringStack psStack, Contour contour,
            Dictionary<int, int> activeSubrs)
        {
            this.seacDepth++;
            if (this.seacDepth >= 8)
            {
                return;
            }
            byte[] accentCharString;
            byte[] baseCharString;
            double accentX;
            double accentY;
            this.ReadSeacArguments(stack, out accentCharString, out baseCharString, out accentX, out accentY);
            // If either component is missing, nothing is drawn for the seac, but the depth counter
            // is still restored.
            if (accentCharString != null && baseCharString != null)
            {
                this.Execute(baseCharString, 0, stack, psStack, contour, activeSubrs);
                contour.SetOffset(accentX, accentY);
                this.Execute(accentCharString, 0, stack, psStack, contour, activeSubrs);
            }
            this.seacDepth--;
        }

        /// <summary>
        /// Reads operands from the bottom of the stack, dropping the lowest ones until four remain.
        /// For a stack of 10, 50, 200, 65, 194, the 10 is dropped and the method reads accentX 50,
        /// accentY 200, base code 65 and accent code 194. With fewer than four operands, the stack
        /// is left untouched and the method returns nulls with zero offsets.
        /// </summary>
        private void ReadSeacArguments(CharStringStack stack, out byte[] accentCharString, out byte[] baseCharString,
            out double accentX, out double accentY)
        {
            int accentCode = 0;
            int baseCode = 0;
            accentY = 0.0;
            accentX = 0.0;
            baseCharString = (accentCharString = null);
            if (stack.Count >= 4)
            {
                while (stack.Count >= 5)
                {
                    stack.PopBottom();
                }
                accentX = stack.PopBottom();
                accentY = stack.PopBottom();
                baseCode = (int)stack.PopBottom();
                accentCode = (int)stack.PopBottom();
                baseCharString = this.font.GetCharStringByStandardCode(baseCode);
                accentCharString = this.font.GetCharStringByStandardCode(accentCode);
            }
        }

        private void Return()
        {
        }

        private void CallSubr(int subrLevel, CharStringStack stack, CharStringStack psStack, Contour contour, Dictionary<int, int> activeSubrs)
        {
            int index = (int)stack.Pop();
            // A subroutine already on the current call chain is skipped, so a cycle of subroutines
            // ends instead of recursing forever. Its mark is removed afterwards, so the same index
            // can run again later.
            if (activeSubrs.ContainsKey(index))
            {
                return;
            }
            activeSubrs[index] = index;
            byte[] subroutine = this.font.GetSubroutine(index);
            if (subroutine != null)
            {
                // The subroutine shares the caller's stacks, contour and recursion set, so its
                // operands and path changes carry back to the caller.
                this.Execute(subroutine, subrLevel, stack, psStack, contour, activeSubrs);
            }
            activeSubrs.Remove(index);
        }

        /// <summary>
        /// Handles the OtherSubr numbers for flex and hint replacement. It pops the OtherSubr
        /// number, then an argument count that is discarded; numbers other than 0 to 3 do nothing
        /// further.
        /// </summary>
        private void CallOtherSubr(CharStringStack stack, CharStringStack psStack, Contour contour)
        {
            int otherSubr = (int)stack.Pop();
            stack.Pop();
            if (otherSubr == 0)
            {
                // OtherSubr 0 ends flex: it pops two values kept as endX and endY, then a third
                // that is discarded.
                int endX = (int)stack.Pop();
                int endY = (int)stack.Pop();
                stack.Pop();
                // Curves are drawn only when all seven slots are filled, as after OtherSubr 1
                // followed by seven pairs of a move and OtherSubr 2. Slot 0 is added to slot 1, so
                // the reference offset is folded into the first control delta; slots 2 to 6 are
                // used as stored.
                if (this.flexIndex == 7)
                {
                    double refX = this.flexPoints[0].X;
                    double refY = this.flexPoints[0].Y;
                    double x1 = refX + this.flexPoints[1].X;
                    double y1 = refY + this.flexPoints[1].Y;
                    double x2 = this.flexPoints[2].X;
                    double y2 = this.flexPoints[2].Y;
                    double x3 = this.flexPoints[3].X;
                    double y3 = this.flexPoints[3].Y;
                    contour.RelativeCurveTo(x1, y1, x2, y2, x3, y3);
                    x1 = this.flexPoints[4].X;
                    y1 = this.flexPoints[4].Y;
                    x2 = this.flexPoints[5].X;
                    y2 = this.flexPoints[5].Y;
                    x3 = this.flexPoints[6].X;
                    y3 = this.flexPoints[6].Y;
                    contour.RelativeCurveTo(x1, y1, x2, y2, x3, y3);
                }
                // Flex state is reset even when fewer than seven points were gathered, in which
                // case no curve is emitted.
                this.inFlex = false;
                this.flexIndex = 0;
                // Pushed in this order, so the two pop sub-operators that follow return endY first
                // and then endX.
                psStack.Push(endX);
                psStack.Push(endY);
            }
            else if (otherSubr == 1)
            {
                this.inFlex = true;
                this.flexIndex = 0;
            }
            else if (otherSubr == 2)
            {
                // Moves to the next slot, so the next move operator fills it.
                this.flexIndex++;
            }
            else if (otherSubr == 3)
            {
                // Leaves 3 for the next pop sub-operator to return.
                psStack.Push(3.0);
            }
        }

        /// <summary>
        /// An empty result stack yields 0 rather than failing, so a pop with no matching OtherSubr
        /// still leaves one operand.
        /// </summary>
        private void PopOtherSubrResult(CharStringStack stack, CharStringStack psStack)
        {
            if (psStack.Count > 0)
            {
                double result = psStack.Pop();
                stack.Push(result);
            }
            else
            {
                stack.Push(0.0);
            }
        }

        /// <summary>
        /// Pops the divisor first, so operands 10 then 4 give 2.5; a zero divisor pushes 0 instead
        /// of infinity or NaN.
        /// </summary>
        private void Div(CharStringStack stack)
        {
            double divisor = stack.Pop();
            double dividend = stack.Pop();
            if (divisor == 0.0)
            {
                stack.Push(0.0);
                return;
            }
            stack.Push(dividend / divisor);
        }
    }
}
