/*
 * Evaluates calculator functions written as PostScript-style code. The factory decodes the stream
 * bytes according to their /Filter name and keeps them. Evaluation pushes the inputs onto a fresh
 * stack, drops one outer opening brace and runs the tokens, then pops as many outputs as Range has
 * pairs. Execute reads tokens through ReadToken and collects brace blocks as procedure text. It
 * runs that text recursively for if and ifelse on the same stack.
 */
namespace evmelix_symbol051
{
    using System;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal class evmelix_symbol08 : global::evmelix_symbol05.evmelix_symbol04
    {
        // Fields
        private byte[] code;

        // Methods
        public evmelix_symbol08(byte[] code)
        {
            this.code = code;
        }

        public static global::evmelix_symbol05.evmelix_symbol04 evmelix_symbol01(evmelix_symbol002.evmelix_symbol08 b)
        {
            global::evmelix_symbol02.ai stream = b as global::evmelix_symbol02.ai;
            // A missing /Filter is passed on as an empty name. b must be an ai, since its Stream
            // and Dictionary are read directly.
            byte[] code = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(stream.Stream, stream.Dictionary.evmelix_symbol01("/Filter", ""));
            return new evmelix_symbol08(code);
        }

        internal override double[] evmelix_symbol00(double[] b)
        {
            int length = base.Range.Length / 2;
            // A new stack is made per call, so nothing carries over between evaluations. Inputs
            // are pushed in order, leaving the last input on top.
            global::evmelix_symbol001.evmelix_symbol021 stack = new global::evmelix_symbol001.evmelix_symbol021(0x80, true);
            double[] array = new double[length];
            for (int i = 0; i < b.Length; i++)
            {
                stack.evmelix_symbol00((double)b[i]);
            }
            // Leading separator bytes, those for which evmelix_symbol07.evmelix_symbol01 holds,
            // are skipped so that one opening brace (0x7b) can be dropped. Without that, the whole
            // program would be collected as a single procedure and never run. The matching closing
            // brace later arrives as a lone "}" token and is ignored because it does not parse as
            // a number.
            int startIndex = 0;
            while ((startIndex < this.code.Length) && global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol01(this.code[startIndex]))
            {
                startIndex++;
            }
            if (startIndex < this.code.Length)
            {
                if (this.code[startIndex] == 0x7b)
                {
                    startIndex++;
                }
                this.Execute(this.code, startIndex, stack);
            }
            // Outputs are popped top first and stored from the back, so a stack ending in r, g, b
            // gives [r, g, b]. If the code holds only separators, the outputs are read from the
            // pushed inputs.
            for (int j = 0; j < length; j++)
            {
                array[(length - 1) - j] = stack.evmelix_symbol01();
            }
            return array;
        }

        private void Execute(byte[] data, int position, global::evmelix_symbol001.evmelix_symbol021 stack)
        {
            // This throws InsufficientExecutionStackException when procedures nest too deeply for
            // the thread's stack. The procedures collection is local to each call, so blocks
            // collected by a caller are not visible inside a procedure it runs.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            StringCollection procedures = new StringCollection();
            for (string token = this.ReadToken(data, ref position); token.Length > 0; token = this.ReadToken(data, ref position))
            {
                double operand1;
                double operand2;
                if (token == "{")
                {
                    // A block is collected as text. Inner braces are kept and counted, and tokens
                    // are joined with spaces, so { 1 { 2 } } is stored as "1 { 2 }" followed by
                    // spaces. Running out of data inside a block ends collection with what was
                    // read. The token is left empty afterwards, so the operator chain below does
                    // nothing with it.
                    int depth = 1;
                    StringBuilder builder = new StringBuilder();
                    while (depth > 0)
                    {
                        token = this.ReadToken(data, ref position);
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
                                token = "";
                            }
                        }
                        builder.Append(token + " ");
                    }
                    procedures.Add(builder.ToString());
                }
                if (token == "add")
                {
                    // Binary operators take the top value as the right operand: 7 2 sub leaves 5,
                    // and 7 2 div leaves 3.5.
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand1 + operand2);
                }
                else if (token == "sub")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand1 - operand2);
                }
                else if (token == "mul")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand1 * operand2);
                }
                else if (token == "div")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand1 / operand2);
                }
                else if (token == "idiv")
                {
                    // idiv and mod truncate both operands to int first. So 7.9 2 idiv leaves 3,
                    // and -7 2 mod leaves -1. A divisor that truncates to 0 throws
                    // DivideByZeroException.
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)(((int)operand1) / ((int)operand2)));
                }
                else if (token == "mod")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)(((int)operand1) % ((int)operand2)));
                }
                else if (token == "neg")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(-operand1);
                }
                else if (token == "abs")
                {
                    operand1 = stack.evmelix_symbol01();
                    // This operator and the math operators after it, up to cvi, narrow their
                    // result to float before pushing. The arithmetic above and neg keep full
                    // double precision.
                    stack.evmelix_symbol00((double)((float)Math.Abs(operand1)));
                }
                else if (token == "ceiling")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Ceiling(operand1)));
                }
                else if (token == "floor")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Floor(operand1)));
                }
                else if (token == "round")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Round(operand1)));
                }
                else if (token == "truncate")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Truncate(operand1)));
                }
                else if (token == "sqrt")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Sqrt(operand1)));
                }
                else if (token == "sin")
                {
                    // Angles are in degrees: 90 sin converts to π/2 radians at float precision and
                    // leaves 1.
                    operand1 = (float)((stack.evmelix_symbol01() * 3.1415926535897931) / 180.0);
                    stack.evmelix_symbol00((double)((float)Math.Sin(operand1)));
                }
                else if (token == "cos")
                {
                    operand1 = (float)((stack.evmelix_symbol01() * 3.1415926535897931) / 180.0);
                    stack.evmelix_symbol00((double)((float)Math.Cos(operand1)));
                }
                else if (token == "atan")
                {
                    // atan takes the numerator below the denominator and returns degrees in [0,
                    // 360). So 1 -1 atan gives 135, and -1 1 atan gives -45 + 360 = 315.
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)((((Math.Atan2(operand1, operand2) * 180.0) / 3.1415926535897931) + 360.0) % 360.0)));
                }
                else if (token == "exp")
                {
                    // exp raises the lower value to the power of the top value: 2 3 exp leaves 8.
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Pow(operand1, operand2)));
                }
                else if (token == "ln")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Log(operand1)));
                }
                else if (token == "log")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Log10(operand1)));
                }
                else if (token == "cvi")
                {
                    // cvi truncates toward zero but still pushes a number, so -2.7 cvi leaves -2.
                    // cvr leaves its value unchanged.
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((float)Math.Truncate(operand1)));
                }
                else if (token == "cvr")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand1);
                }
                else if (token == "eq")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    // Comparisons push 1 for true and 0 for false, the same values that true and
                    // false push below, so if and ifelse can test them.
                    stack.evmelix_symbol00((double)((operand1 == operand2) ? 1 : 0));
                }
                else if (token == "ne")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((operand1 == operand2) ? 0 : 1));
                }
                else if (token == "gt")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((operand1 > operand2) ? 1 : 0));
                }
                else if (token == "ge")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((operand1 >= operand2) ? 1 : 0));
                }
                else if (token == "lt")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((operand1 < operand2) ? 1 : 0));
                }
                else if (token == "le")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)((operand1 <= operand2) ? 1 : 0));
                }
                else if (token == "and")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    // Logical operators work on the values truncated to int. So 6 3 and leaves 2,
                    // and 6 3 or leaves 7. not leaves the bitwise complement, so 5 not gives -6.
                    stack.evmelix_symbol00((double)(((int)operand1) & ((int)operand2)));
                }
                else if (token == "or")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)(((int)operand1) | ((int)operand2)));
                }
                else if (token == "xor")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)(((int)operand1) ^ ((int)operand2)));
                }
                else if (token == "not")
                {
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00((double)~((int)operand1));
                }
                else if (token == "bitshift")
                {
                    // The top value is the shift count: 1 3 bitshift leaves 8, and 16 -2 bitshift
                    // leaves 4.
                    int shift = (int)stack.evmelix_symbol01();
                    int value = (int)stack.evmelix_symbol01();
                    if (shift >= 0)
                    {
                        stack.evmelix_symbol00((double)(value << shift));
                    }
                    else
                    {
                        stack.evmelix_symbol00((double)(value >> -shift));
                    }
                }
                else if (token == "true")
                {
                    stack.evmelix_symbol00(1.0);
                }
                else if (token == "false")
                {
                    stack.evmelix_symbol00(0.0);
                }
                else if (token == "if")
                {
                    // if runs the first procedure collected so far, and only when the condition
                    // truncates to exactly 1. It empties the collection whether or not it ran
                    // anything.
                    int condition = (int)stack.evmelix_symbol01();
                    if ((condition == 1) && (procedures.Count > 0))
                    {
                        byte[] buffer = Encoding.ASCII.GetBytes(procedures[0]);
                        this.Execute(buffer, 0, stack);
                    }
                    procedures.Clear();
                }
                else if (token == "ifelse")
                {
                    // ifelse needs two collected procedures. It runs the first for a condition of
                    // exactly 1 and the second for any other value, then empties the collection.
                    // With fewer than two procedures, only the condition is consumed and the
                    // collected text stays.
                    int condition = (int)stack.evmelix_symbol01();
                    if (procedures.Count > 1)
                    {
                        byte[] buffer2 = null;
                        if (condition == 1)
                        {
                            buffer2 = Encoding.ASCII.GetBytes(procedures[0]);
                        }
                        else
                        {
                            buffer2 = Encoding.ASCII.GetBytes(procedures[1]);
                        }
                        this.Execute(buffer2, 0, stack);
                        procedures.Clear();
                    }
                }
                else if (token == "pop")
                {
                    stack.evmelix_symbol01();
                }
                else if (token == "exch")
                {
                    operand2 = stack.evmelix_symbol01();
                    operand1 = stack.evmelix_symbol01();
                    stack.evmelix_symbol00(operand2);
                    stack.evmelix_symbol00(operand1);
                }
                else if (token == "dup")
                {
                    double top = stack.dhb();
                    stack.evmelix_symbol00(top);
                }
                else if (token == "copy")
                {
                    // copy repeats the top count values in their order, reading them by index from
                    // the bottom. With 1 2 3 on the stack, 2 copy leaves 1 2 3 2 3. The reads stay
                    // valid because start is fixed before any push. A count outside 1 to the stack
                    // depth is consumed and nothing else changes.
                    int count = (int)stack.evmelix_symbol01();
                    if ((count > 0) && (count <= stack.Count))
                    {
                        int start = stack.Count - count;
                        for (int i = 0; i < count; i++)
                        {
                            stack.evmelix_symbol00(stack[start + i]);
                        }
                    }
                }
                else if (token == "index")
                {
                    // index 0 copies the top value and index 1 the one beneath it. An index
                    // outside the stack is consumed and nothing is pushed.
                    int index = (int)stack.evmelix_symbol01();
                    if ((index >= 0) && (index < stack.Count))
                    {
                        stack.evmelix_symbol00(stack[(stack.Count - index) - 1]);
                    }
                }
                else if (token == "roll")
                {
                    // roll takes the shift from the top and the count beneath it, then passes both
                    // to the stack's two-argument evmelix_symbol00.
                    int rollShift = (int)stack.evmelix_symbol01();
                    int rollCount = (int)stack.evmelix_symbol01();
                    stack.evmelix_symbol00(rollCount, rollShift);
                }
                else
                {
                    // Any other token is parsed as an invariant-culture number and pushed at float
                    // precision. Tokens that do not parse, such as a stray closing brace or an
                    // unknown operator, are dropped silently.
                    double number = 0.0;
                    if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        stack.evmelix_symbol00((double)((float)number));
                    }
                }
            }
        }

        /// <summary>
        /// Separators are the bytes for which evmelix_symbol07.evmelix_symbol01 holds, and an empty
        /// string marks the end of data. Braces are single-byte tokens even when they touch other
        /// text, so {dup mul} reads as {, dup, mul, }.
        /// </summary>
        private string ReadToken(byte[] data, ref int position)
        {
            while ((position < data.Length) && global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol01(data[position]))
            {
                position++;
            }
            if (position >= data.Length)
            {
                return "";
            }
            if (data[position] == 0x7b)
            {
                position++;
                return "{";
            }
            if (data[position] == 0x7d)
            {
                position++;
                return "}";
            }
            int startIndex = position;
            while (((position < data.Length) && !global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol01(data[position]))
                && ((data[position] != 0x7b) && (data[position] != 0x7d)))
            {
                position++;
            }
            return Encoding.ASCII.GetString(data, startIndex, position - startIndex);
        }
    }
}
