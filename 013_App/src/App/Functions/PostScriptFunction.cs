/*
 * Evaluates a PDF calculator function by interpreting its decoded stream as a small stack language
 * over doubles. Evaluate pushes the inputs, skips the program's opening brace and hands the bytes
 * to Execute, which pulls tokens from NextToken and applies each operator to one shared stack.
 * Brace groups are collected as text and run later by recursive Execute calls for if and ifelse.
 * Results are popped off the stack, one per Range pair.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using App.Rendering;
using App.PdfUtilities;
using Signing;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Imaging.Tiff;

namespace App.Functions
{
    internal class PostScriptFunction : TransferFunction
    {
        private byte[] code;

        public PostScriptFunction(byte[] code)
        {
            this.code = code;
        }

        public static TransferFunction Create(PDFObject obj)
        {
            // The program text is the object's decoded stream, so the object must be a stream
            // object.
            return new PostScriptFunction((obj as PDFCosObject).DecodedStream);
        }

        internal override double[] Evaluate(double[] input)
        {
            _ = base.Domain.Length / 2;
            // The output count comes from Range pairs, so Range must be set before Evaluate runs.
            int outputValueCount = base.Range.Length / 2;
            CharStringStack stack = new CharStringStack(128, true);
            double[] output = new double[outputValueCount];
            // Inputs are pushed in order, leaving the last input on top, where the program expects
            // its operands.
            for (int i = 0; i < input.Length; i++)
            {
                stack.Push(input[i]);
            }
            // Execute receives this position by value and advances its own copy through NextToken.
            int position = 0;
            while (position < this.code.Length && PdfLexer.IsWhiteSpace(this.code[position]))
            {
                position++;
            }
            if (position < this.code.Length)
            {
                // 123 is the ASCII code of '{'. Skipping the outer brace lets Execute treat the
                // body as plain tokens, and the unmatched closing '}' it meets later parses as no
                // number and is ignored.
                if (this.code[position] == 123)
                {
                    position++;
                }
                this.Execute(this.code, position, stack);
            }
            // The top of the stack is the last output, so the slots fill from the end. Example:
            // input 0.5 with program { 2 mul } leaves 1.0 on the stack, and output[0] becomes 1.0.
            for (int j = 0; j < outputValueCount; j++)
            {
                output[outputValueCount - 1 - j] = stack.Pop();
             }
            return output;
        }

        private void Execute(byte[] program, int position, CharStringStack stack)
        {
            // Procedure bodies seen since the last if or ifelse; their order gives the true and
            // false branches.
            StringCollection procedures = new StringCollection();
            for (string token = this.NextToken(program, ref position); token.Length > 0; token = this.NextToken(program, ref position))
            {
                // Collects tokens up to the matching '}' into one space-separated string, keeping
                // nested braces so that a recursive Execute can parse them again. If the program
                // ends first, the loop stops with whatever it has gathered.
                if (token == "{")
                {
                    int depth = 1;
                    StringBuilder builder = new StringBuilder();
                    while (depth > 0)
                    {
                        token = this.NextToken(program, ref position);
                        if (token.Length == 0)
                        {
                            depth = 0;
                        }
                        else if (token == "{")
                        {
                            depth++;
                        }
                        else if (token == "}")
                        {
                            depth--;
                            if (depth == 0)
                            {
                                // Blanking the closing brace keeps it out of the body and lets the
                                // operator chain below fall through to the number parse, which
                                // ignores the empty token.
                                token = "";
                            }
                        }
                        builder.Append(token + " ");
                    }
                    procedures.Add(builder.ToString());
                }
                if (token == "add")
                {
                    // Binary operators pop the right operand first, since it was pushed last: 5 2
                    // sub pushes 3.
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push(left + right);
                }
                else if (token == "sub")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push(left - right);
                }
                else if (token == "mul")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push(left * right);
                }
                else if (token == "div")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push(left / right);
                }
                else if (token == "idiv")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    // idiv and mod truncate both operands to int before dividing, so 7.9 idiv 2
                    // gives 3.
                    stack.Push((int)left / (int)right);
                }
                else if (token == "mod")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((int)left % (int)right);
                }
                else if (token == "neg")
                {
                    double left = stack.Pop();
                    stack.Push(-left);
                }
                else if (token == "abs")
                {
                    double left = stack.Pop();
                    // Most unary results are narrowed to float before they are pushed, so they
                    // carry single precision.
                    stack.Push((float)Math.Abs(left));
                }
                else if (token == "ceiling")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Ceiling(left));
                }
                else if (token == "floor")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Floor(left));
                }
                else if (token == "round")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Round(left));
                }
                else if (token == "truncate")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Truncate(left));
                }
                else if (token == "sqrt")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Sqrt(left));
                }
                else if (token == "sin")
                {
                    // sin and cos take degrees: 90 sin is computed as Math.Sin of π/2 and pushes
                    // 1.
                    double left = (float)((double)stack.Pop() * Math.PI / 180.0);
                    stack.Push((float)Math.Sin(left));
                }
                else if (token == "cos")
                {
                    double left = (float)((double)stack.Pop() * Math.PI / 180.0);
                    stack.Push((float)Math.Cos(left));
                }
                else if (token == "atan")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    // atan takes the numerator, then the denominator, and returns degrees in [0,
                    // 360); -1 0 atan gives -90, which is shifted to 270.
                    double angle = Math.Atan2(left, right) * 180.0 / Math.PI;
                    if (angle < 0.0)
                    {
                        angle += 360.0;
                    }
                    stack.Push((float)angle);
                }
                else if (token == "exp")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    // exp raises the second-from-top value to the power of the top one: 2 3 exp
                    // pushes 8.
                    stack.Push((float)Math.Pow(left, right));
                }
                else if (token == "ln")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Log(left));
                }
                else if (token == "log")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Log10(left));
                }
                else if (token == "cvi")
                {
                    double left = stack.Pop();
                    stack.Push((float)Math.Truncate(left));
                }
                else if (token == "cvr")
                {
                    double left = stack.Pop();
                    stack.Push(left);
                }
                else if (token == "eq")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    // Comparisons and true/false use 1 and 0 as booleans, which if and ifelse test
                    // against 1.
                    stack.Push((left == right) ? 1 : 0);
                }
                else if (token == "ne")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((left != right) ? 1 : 0);
                }
                else if (token == "gt")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((left > right) ? 1 : 0);
                }
                else if (token == "ge")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((left >= right) ? 1 : 0);
                }
                else if (token == "lt")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((left < right) ? 1 : 0);
                }
                else if (token == "le")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push((left <= right) ? 1 : 0);
                }
                else if (token == "and")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    // and, or and xor work bitwise on int-truncated values, which also gives the
                    // boolean result for 0/1 operands.
                    int result = (int)left & (int)right;
                    stack.Push(result);
                }
                else if (token == "or")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    int result = (int)left | (int)right;
                    stack.Push(result);
                }
                else if (token == "xor")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    int result = (int)left ^ (int)right;
                    stack.Push(result);
                }
                else if (token == "not")
                {
                    double left = stack.Pop();
                    // 0 and 1 are read as booleans and flipped; any other value is taken as an
                    // integer and complemented, so 5 not gives -6.
                    if (left == 0.0 || left == 1.0)
                    {
                        stack.Push(1.0 - left);
                    }
                    else
                    {
                        int result = ~(int)left;
                        stack.Push(result);
                    }
                }
                else if (token == "bitshift")
                {
                    int shift = (int)stack.Pop();
                    int value = (int)stack.Pop();
                    // A positive shift moves left and any other shift moves right by its
                    // magnitude: 8 -2 bitshift gives 2.
                    if (shift > 0)
                    {
                        stack.Push(value << shift);
                    }
                    else
                    {
                        stack.Push(value >> -shift);
                    }
                }
                else if (token == "true")
                {
                    stack.Push(1.0);
                }
                else if (token == "false")
                {
                    stack.Push(0.0);
                }
                else if (token == "if")
                {
                    // The procedure runs only when the condition is exactly 1; the collected
                    // procedures are discarded either way.
                    if ((int)stack.Pop() == 1)
                    {
                        if (procedures.Count > 0)
                        {
                            byte[] procedure = Encoding.ASCII.GetBytes(procedures[0]);
                            this.Execute(procedure, 0, stack);
                        }
                    }
                    procedures.Clear();
                }
                else if (token == "ifelse")
                {
                    int condition = (int)stack.Pop();
                    // With fewer than two collected procedures, ifelse consumes the condition and
                    // does nothing else, leaving the list in place for later.
                    if (procedures.Count > 1)
                    {
                        byte[] procedure = null;
                        if (condition == 1)
                        {
                            procedure = Encoding.ASCII.GetBytes(procedures[0]);
                        }
                        else
                        {
                            procedure = Encoding.ASCII.GetBytes(procedures[1]);
                        }
                        this.Execute(procedure, 0, stack);
                        procedures.Clear();
                    }
                }
                else if (token == "pop")
                {
                    stack.Pop();
                }
                else if (token == "exch")
                {
                    double right = stack.Pop();
                    double left = stack.Pop();
                    stack.Push(right);
                    stack.Push(left);
                }
                else if (token == "dup")
                {
                    double left = stack.Peek();
                    stack.Push(left);
                }
                else if (token == "copy")
                {
                    // copy pops n, then pushes the stack entries at indexes Count−n through
                    // Count−1. The start index is fixed before the pushes, so the growing Count
                    // does not shift it.
                    int count = (int)stack.Pop();
                    int start = stack.Count - count;
                    for (int j = 0; j < count; j++)
                    {
                        stack.Push(stack[start + j]);
                    }
                }
                else if (token == "index")
                {
                    int count = (int)stack.Pop();
                    // index n pushes the entry at Count−n−1, where Count is taken after n has been
                    // popped.
                    stack.Push(stack[stack.Count - count - 1]);
                }
                else if (token == "roll")
                {
                    int shift = (int)stack.Pop();
                    int count = (int)stack.Pop();
                    // roll pops the shift first and the count second, matching the operand order n
                    // j roll.
                    stack.Roll(count, shift);
                }
                else
                {
                    double value = 0.0;
                    // Any other token is tried as an invariant-culture number and pushed as a
                    // float; unknown words and the empty token are ignored.
                    if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        stack.Push((float)value);
                    }
                }
            }
        }

        private string NextToken(byte[] program, ref int position)
        {
            // Skips whitespace first; an exhausted program yields the empty token that ends
            // Execute's loop.
            while (position < program.Length)
            {
                if (!PdfLexer.IsWhiteSpace(program[position]))
                {
                    break;
                }
                position++;
            }
            if (position >= program.Length)
            {
                return "";
            }
            // Braces are single-character tokens even without spaces, so 2{dup} splits into 2, {,
            // dup and }.
            if (program[position] == 123)
            {
                position++;
                return "{";
            }
            if (program[position] == 125)
            {
                position++;
                return "}";
            }
            int start = position;
            while (position < program.Length && !PdfLexer.IsWhiteSpace(program[position]) && program[position] != 123 && program[position] != 125)
            {
                position++;
            }
            // The bytes are decoded as ASCII; the run stops at whitespace or at either brace.
            return Encoding.ASCII.GetString(program, start, position - start);
        }
    }
}
