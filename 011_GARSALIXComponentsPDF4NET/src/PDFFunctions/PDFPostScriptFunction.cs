/*
 * Evaluates PDF type 4 (PostScript calculator) functions. The function's stream is read through a
 * lexer into a tree of instructions, where each nested brace group becomes a procedure instruction
 * that holds its own list. Each Calculate call runs that tree on a fresh operand stack: inputs are
 * clamped to the Domain and pushed in order, Execute interprets the instructions, and outputs are
 * popped back in reverse and clamped to the Range. The parsed program is cached in a field, and
 * the cache is cleared whenever the PostScript bytes are replaced. Operators are stored as indexes
 * into a shared static table of operator strings. The private stack keeps a parallel list of kinds
 * so that booleans and numbers can be told apart.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// Represents a PostScript calculator function (function type 4).
    /// </summary>
    public class PDFPostScriptFunction : PDFFunction
    {
        /// <summary>
        /// Parsed instruction list, or null until ParseProgram runs. Null also marks that the
        /// stream was replaced and must be parsed again.
        /// </summary>
        private List<PostScriptInstruction> program;

        /// <summary>
        /// Builds the function from an existing dictionary and parses its program straight away.
        /// The public constructors instead leave parsing to the first Calculate.
        /// </summary>
        internal PDFPostScriptFunction(PDFCosDictionary functionDictionary)
            : base((PDFCosDictionary)functionDictionary)
        {
           ParseProgram();
        }

        /// <summary>
        /// Initializes new instance of PDFPostScriptFunction class.
        /// </summary>
        public PDFPostScriptFunction() : base(new PDFCosStream())
        {
            // Sets the FunctionType entry of the new, empty stream to 4, the PDF function type for
            // PostScript calculator functions.
            CleanMemory[PDFNames.FunctionType] = new PDFCosNumber(4);           
        }

        /// <summary>
        /// Initializes new instance of PDFPostScriptFunction class. 
        /// </summary>
        /// <param name="postScript">Represents the PostScript body of this function.</param>
        public PDFPostScriptFunction(byte[] postScript)
            : this()
        {
            // Goes through the property setter, so a null body throws ArgumentNullException and
            // any cached program is discarded.
            this.PostScript = postScript;
            CleanMemory[PDFNames.FunctionType] = new PDFCosNumber(4);
        }

        /// <summary>
        /// Operator table shared by the parser, the interpreter and ToString. An operator
        /// instruction stores its position in this array as its Value, so reordering the entries
        /// changes the meaning of every parsed program. A token that is not in the table stops
        /// parsing of its list.
        /// </summary>
        internal static string[] operators = new string[]
                                          {GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91909),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91923),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91930),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92035),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92089),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92123),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92044),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91916),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91944),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91951),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91965),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91972),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92138),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92053),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91979),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(13985),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92178),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92143),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92148),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92062),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(29148),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92153),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92158),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91993),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92163),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91937),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92007),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92168),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92000),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92014),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92173),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91986),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92071),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(82532),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92021),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92080),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92028),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(74735),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92106),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91958),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91891),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91896),
                                            GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91878)};

        /// <summary>
        /// Gets or sets PostScript code
        /// </summary>
        public byte[] PostScript
        {
            get
            {
                // Returns the stream bytes as stored, not the DecodedStream that ParseProgram
                // lexes.
                return ((PDFCosStream)this.CleanMemory).Stream;
            }
            set
            {
                // Null is rejected before anything is changed, so both the stream and the cached
                // program stay as they were.
                if (value == null)
                {
                    throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91820), GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91833));
                }

                ((PDFCosStream)this.CleanMemory).Stream = value;
                // Drops the parsed program so that the next ParseProgram or Calculate parses the
                // new bytes instead of running the old instructions.
                this.program = null;
            }
        }

        /// <summary>
        /// Parses the stream once and caches the result. Later calls return immediately until the
        /// PostScript setter resets the cache.
        /// </summary>
        internal void ParseProgram()
        {
            if (this.program == null)
            {
                this.program = new List<PostScriptInstruction>();
                // Scratch buffer that the lexer fills with each token's bytes. The same buffer is
                // passed down through nested procedure parsing, and each token is consumed before
                // the next one is read into it.
                byte[] buffer = new byte[64];
                // Lexes DecodedStream rather than the Stream bytes that the PostScript property
                // returns.
                ViewAttribute lexer = new ViewAttribute(((PDFCosStream)this.CleanMemory).DecodedStream);
                ParseInstructions(this.program, lexer, buffer);
                // A type 4 body is written as one outer brace group, which parses as a single
                // procedure instruction. Unwrapping it leaves a flat top-level list that Execute
                // can run, since Execute never enters a procedure except through the two
                // conditional operators. For example, a body of { 2 3 } parses to one procedure
                // holding two number instructions, and program becomes that inner list.
                if (this.program.Count == 1)
                {
                    if (this.program[0].Type == InstructionType.Procedure)
                    {
                        this.program = this.program[0].Procedure;
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the function at the given input values. The function's output is returned as a double array, with its length
        /// equal to the function's range space dimension.
        /// </summary>
        /// <param name="input">Represents the function's input values.</param>
        /// <returns>The function's output values.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
        {
            // Makes sure the program exists, which matters after the setter cleared it and for
            // instances built with the public constructors.
            ParseProgram();

            // A new stack per call keeps evaluations independent; no value from a previous call
            // carries over.
            PostScriptStack stack = new PostScriptStack();
            // ReduceFunction gives how many inputs are read and SaveConfig how many outputs are
            // produced. input needs at least that many entries, or indexing it throws
            // IndexOutOfRangeException; Domain and Range hold two bounds per dimension.
            int domainDimension = this.ReduceFunction;
            int rangeDimension = this.SaveConfig;
            double[] output = new double[rangeDimension];
            double[] domain = this.Domain;
            double[] range = this.Range;
            double v;

            // Inputs are pushed in order, so the first input ends up deepest and the last one on
            // top.
            for (int i = 0; i < domainDimension; i++)
            {
                // Clamps each input to its Domain pair domain[2i] to domain[2i+1]. With a domain
                // of 0 to 1, an input of 1.5 is pushed as 1 and -0.2 as 0.
                v = input[i] > domain[2 * i + 1] ? domain[2 * i + 1] : (input[i] < domain[2 * i] ? domain[2 * i] : input[i]);
                stack.PushNumber(v);
            }

            // Runs the top-level list; whatever it leaves on the stack becomes the output.
            Execute(this.program, stack);

            // Pops from the last output backwards, because the top of the stack holds the last
            // result. With two outputs, the top value goes to output[1] and the one beneath it to
            // output[0]. If the program left too few values, PopNumber yields 0 for each missing
            // one before clamping.
            for (int i = rangeDimension - 1; i >= 0; i--)
            {
                v = stack.PopNumber();
                // Clamps each result to its Range pair, the same way the inputs were clamped to
                // the Domain.
                output[i] = v > range[2 * i + 1] ? range[2 * i + 1] : (v < range[2 * i] ? range[2 * i] : v);
            }

            return output;
        }

        /// <summary>
        /// Reads tokens from the lexer into instructions, recursing for each nested group so that
        /// procedures form a tree. Returns true only when the query token closes the current list.
        /// End of data, an unknown operator name or an unexpected token all return false and keep
        /// the instructions parsed so far.
        /// </summary>
        private bool ParseInstructions(List<PostScriptInstruction> instructions, ViewAttribute lexer, byte[] buffer)
        {
            bool loop = true;
            int pos = 0;
            ProcessLoader token = ProcessLoader.variableID;
            PostScriptInstruction item = null;

            while (loop)
            {
                // CleanProcess fills buffer with the token's bytes, returns its length in pos and
                // reports the token kind through token. A negative pos ends parsing.
                pos = lexer.CleanProcess(buffer, out token);

                if (pos < 0)
                {
                    loop = false;
                    break;
                }

                switch (token)
                {
                    // This token kind stops the current list and makes the method return false.
                    case ProcessLoader.handlerCollection:
                        loop = false;
                        break;
                    // Both token kinds are read as a number from the first pos bytes of the buffer
                    // and stored as Number instructions.
                    case ProcessLoader.lastHandler:
                    case ProcessLoader.managerMap:
                        double val = StubOptions.ToggleFunction(buffer, 0, pos);
                        item = new PostScriptInstruction(InstructionType.Number, val);
                        instructions.Add(item);
                        break;
                    // Adds the procedure instruction first, then parses its body straight into
                    // item.Procedure. The recursive call consumes tokens up to the group's end;
                    // parsing of this list then continues with the next token, whatever the
                    // recursive call returned.
                    case ProcessLoader.fontCache:
                        item = new PostScriptInstruction(InstructionType.Procedure, 0);
                        instructions.Add(item);
                        ParseInstructions(item.Procedure, lexer, buffer);
                        break;
                    // Appends an operator instruction for the index IndexOf finds for that string,
                    // then returns true so the recursive caller resumes its own list.
                    case ProcessLoader.query:
                        item = new PostScriptInstruction();
                        item.Type = InstructionType.Operator;
                        item.Value = Array.IndexOf(operators, GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91878));
                        instructions.Add(item);
                        return true;
                    // Operator names are converted to text and looked up in operators; the
                    // position found becomes the instruction's Value.
                    case ProcessLoader.outputHandle:
                        string txt = ViewManager.FormatActivity.DeleteToolbar(buffer, 0, pos);
                        int i = Array.IndexOf(operators, txt);

                        // A name not in the table stops this list and makes the method return
                        // false; nothing is stored for it.
                        if (i < 0)
                        {
                            loop = false;
                        }
                        else
                        {
                            item = new PostScriptInstruction(InstructionType.Operator, i);
                            instructions.Add(item);
                        }
                        break;
                    // Any other token kind also ends parsing of this list.
                    default:
                        loop = false;
                        break;
                }
            }

            return loop;
        }

        /// <summary>
        /// Interprets one instruction list against the shared stack. Number instructions push their
        /// value, and operator instructions dispatch on their table string. Procedure instructions
        /// have no case, so they are skipped here and run only when a later conditional operator
        /// picks them by position.
        /// </summary>
        private void Execute(List<PostScriptInstruction> instructions, PostScriptStack stack)
        {
            // Scratch locals reused across operators: a and b hold integer operands, d and e real
            // ones, and h and k booleans.
            int a = 0, b = 0;
            double d, e;
            bool h, k;

            for (int i = 0; i < instructions.Count; i++)
            {
                InstructionType operatorKind = instructions[i].Type;

                switch (operatorKind)
                {
                    case InstructionType.Number:
                        stack.PushNumber(instructions[i].Value);
                        break;
                    case InstructionType.Operator:
                        // Value holds the index into operators recorded by ParseInstructions. The
                        // string found there is then compared against the same table entries to
                        // pick a branch.
                        string token = operators[(int)instructions[i].Value];

                        if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91909))
                        {
                            stack.PushNumber(Math.Abs(stack.PopNumber()));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91923))
                        {
                            e = stack.PopNumber();
                            d = stack.PopNumber();
                            stack.PushNumber(e + d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91930))
                        {
                            // Acts on booleans when the top value is a boolean, and otherwise on
                            // both values truncated to int. Only the top entry's kind is checked,
                            // so the second operand is popped as a boolean or a number whatever
                            // its own kind.
                            if (stack.IsBooleanOnTop)
                            {
                                h = stack.PopBoolean();
                                k = stack.PopBoolean();
                                stack.PushBoolean(h && k);
                            }
                            else
                            {
                                // The cast truncates toward zero, so 5.7 becomes 5 before the
                                // bitwise operation.
                                a = (int)stack.PopNumber();
                                b = (int)stack.PopNumber();
                                stack.PushNumber(a & b);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92035))
                        {
                            // d is the top value and e the one below it. The angle is Atan2(e, d)
                            // converted to degrees.
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            e = Math.Atan2(e, d) * 180 / Math.PI;

                            // Brings the angle into 0 to 360: e = -1 and d = 1 give -45, which is
                            // pushed as 315.
                            if (e < 0)
                            {
                                e += 360;
                            }

                            stack.PushNumber(e);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92089))
                        {
                            // b is the shift count taken from the top, and a is the value beneath
                            // it.
                            b = (int)stack.PopNumber();
                            a = (int)stack.PopNumber();
                            // A positive count shifts left, a negative count shifts right as
                            // unsigned by its magnitude, and zero leaves the value unchanged. For
                            // example, a = -8 and b = -1 push 2147483644, because the sign bit is
                            // not carried in.
                            if (b > 0)
                            {
                                stack.PushNumber(a << b);
                            }
                            else if (b < 0)
                            {
                                stack.PushNumber((uint)a >> -b);
                            }
                            else
                            {
                                stack.PushNumber(a);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92123))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Ceiling(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92044))
                        {
                            // Copy pops its own count from the stack.
                            stack.Copy();
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91916))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Cos(e * Math.PI / 180));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91944))
                        {
                            // Truncates toward zero, so -2.7 becomes -2; the result stays a
                            // number.
                            stack.PushNumber((int)stack.PopNumber());
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91951))
                        {
                            // Pops a value and pushes the same value back. The value is unchanged,
                            // but its kind becomes number, so a boolean on top turns into a
                            // numeric 1 or 0.
                            stack.PushNumber(stack.PopNumber());
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91965))
                        {
                            // d is the top value (the divisor) and e the value beneath it, so a
                            // stack of 6 then 3 pushes 2. This is real division, so a zero divisor
                            // gives infinity or NaN rather than an exception.
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushNumber(e / d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91972))
                        {
                            stack.Duplicate();
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92138))
                        {
                            // Comparisons read both operands as numbers and push a boolean; a
                            // boolean operand compares as its stored 1 or 0.
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e == d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92053))
                        {
                            stack.Exchange();
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91979))
                        {
                            // e is raised to the power of d, the top value: a stack of 2 then 3
                            // pushes 8.
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Pow(e, d));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(13985))
                        {
                            stack.PushBoolean(false);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92178))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Floor(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92143))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e >= d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92148))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e > d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92062))
                        {
                            // Both operands are cast to int and divided with truncation: 7 and 2
                            // push 3, and -7 and 2 push -3. A zero divisor raises
                            // DivideByZeroException.
                            b = (int)stack.PopNumber();
                            a = (int)stack.PopNumber();
                            stack.PushNumber(a / b);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(29148))
                        {
                            // Index pops its own position and copies the value that many places
                            // below the top.
                            stack.Index();
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92153))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e <= d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92158))
                        {
                            // Natural logarithm; the next branch uses base 10.
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Log(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91993))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Log10(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92163))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e < d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91937))
                        {
                            // The remainder of the truncated ints takes the sign of the dividend,
                            // so -7 and 2 push -1. A zero divisor raises DivideByZeroException.
                            b = (int)stack.PopNumber();
                            a = (int)stack.PopNumber();
                            stack.PushNumber(a % b);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92007))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushNumber(e * d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92168))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushBoolean(e != d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92000))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(-e);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92014))
                        {
                            // With a boolean on top this is logical negation; otherwise it is the
                            // bitwise complement of the int, so 5 becomes -6.
                            if (stack.IsBooleanOnTop)
                            {
                                h = stack.PopBoolean();
                                stack.PushBoolean(!h);
                            }
                            else
                            {
                                a = (int)stack.PopNumber();
                                stack.PushNumber(~a);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92173))
                        {
                            if (stack.IsBooleanOnTop)
                            {
                                h = stack.PopBoolean();
                                k = stack.PopBoolean();
                                stack.PushBoolean(h || k);
                            }
                            else
                            {
                                a = (int)stack.PopNumber();
                                b = (int)stack.PopNumber();
                                stack.PushNumber(a | b);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91986))
                        {
                            // Discards the top value whatever its kind.
                            stack.PopNumber();
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92071))
                        {
                            // The top value b is the shift, and the value beneath it, a, is the
                            // item count; they are passed to Roll in that order.
                            b = (int)stack.PopNumber();
                            a = (int)stack.PopNumber();
                            stack.Roll(a, b);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(82532))
                        {
                            e = stack.PopNumber();
                            // Math.Round rounds halves to the nearest even number, so 2.5 pushes 2
                            // and 3.5 pushes 4.
                            stack.PushNumber(Math.Round(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92021))
                        {
                            // Sine and cosine take degrees and convert them to radians before
                            // calling Math.
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Sin(e * Math.PI / 180));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92080))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber(Math.Sqrt(e));
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92028))
                        {
                            d = stack.PopNumber();
                            e = stack.PopNumber();
                            stack.PushNumber(e - d);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(74735))
                        {
                            stack.PushBoolean(true);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(92106))
                        {
                            e = stack.PopNumber();
                            stack.PushNumber((int)e);
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91958))
                        {
                            if (stack.IsBooleanOnTop)
                            {
                                h = stack.PopBoolean();
                                k = stack.PopBoolean();
                                stack.PushBoolean(h ^ k);
                            }
                            else
                            {
                                a = (int)stack.PopNumber();
                                b = (int)stack.PopNumber();
                                stack.PushNumber(a ^ b);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91891))
                        {
                            // One-branch conditional: it runs the procedure of the instruction
                            // just before this operator, so the parsed order must be procedure
                            // then operator. The boolean is popped from the top before the branch
                            // runs.
                            h = stack.PopBoolean();

                            if (h)
                            {
                                Execute(instructions[i - 1].Procedure, stack);
                            }
                        }
                        else if (token == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(91896))
                        {
                            // Two-branch conditional: the procedure two instructions back runs
                            // when the boolean is true, and the one just before runs when it is
                            // false. So of the two groups written, the first is the true branch.
                            h = stack.PopBoolean();

                            if (h)
                            {
                                Execute(instructions[i - 2].Procedure, stack);
                            }
                            else
                            {
                                Execute(instructions[i - 1].Procedure, stack);
                            }
                        }
                        else
                        {
                            // An operator with no matching branch ends the run of this list; the
                            // caller's list, if there is one, then continues.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// One parsed item: a number, an operator index or a procedure with its own instruction
        /// list. Value is the number for Number items and the table index for Operator items.
        /// </summary>
        private class PostScriptInstruction
        {
            private InstructionType type;
            private double value;
            private List<PostScriptInstruction> procedure;

            /// <summary>
            /// Leaves type, value and procedure at their defaults. Callers set Type and Value
            /// afterwards, and Procedure stays null.
            /// </summary>
            internal PostScriptInstruction()
            {
            }

            internal PostScriptInstruction(InstructionType type, double value)
            {
                this.type = type;

                // Only procedure items get a list, so Procedure is null for every other kind.
                if (this.type == InstructionType.Procedure)
                {
                    this.procedure = new List<PostScriptInstruction>();
                }

                this.value = value;
            }

            internal InstructionType Type
            {
                get
                {
                    return this.type;
                }
                set
                {
                    this.type = value;
                }
            }

            internal double Value
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                }
            }

            internal List<PostScriptInstruction> Procedure
            {
                get
                {
                    return this.procedure;
                }
            }

            /// <summary>
            /// Text for inspecting a parsed item: operator items show their table string, and
            /// procedure items show their instruction count.
            /// </summary>
            public override string ToString()
            {
                string text = "";

                switch (this.type)
                {
                    case InstructionType.Operator:
                        // Reads the shared static table, so an index maps to the same string the
                        // parser looked up.
                        text = GARSALIX.Components.PDF4NET.PDFFunctions.PDFPostScriptFunction.operators[(int)this.value];
                        break;
                    case InstructionType.Number:
                        text = string.Format(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(598824), this.value);
                        break;
                    case InstructionType.Boolean:
                        // Any nonzero value is shown as true.
                        text = string.Format(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(97647), (this.value == 0 ? false : true));
                        break;
                    case InstructionType.Procedure:
                        text = string.Format(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(598841), this.procedure.Count);
                        break;
                    default:
                        text = string.Format(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(598874), this.type, this.value);
                        break;
                }

                return text;
            }
        }

        /// <summary>
        /// Operand stack kept as two parallel lists. values holds every entry as a double, and
        /// kinds holds 1 for a number or 0 for a boolean at the same index. count mirrors the
        /// length of both lists, and the top entry is at count - 1.
        /// </summary>
        private class PostScriptStack
        {
            private List<double> values;
            private List<byte> kinds;
            private int count;

            internal PostScriptStack()
            {
                this.values = new List<double>();
                this.kinds = new List<byte>();
                this.count = 0;
            }

            internal void PushNumber(double value)
            {
                this.values.Add(value);
                this.kinds.Add(1);
                this.count++;
            }

            /// <summary>
            /// Booleans are stored as 1 or 0, so numeric pops and comparisons can still read them.
            /// </summary>
            internal void PushBoolean(bool value)
            {
                this.values.Add(value == true ? 1 : 0);
                this.kinds.Add(0);
                this.count++;
            }

            /// <summary>
            /// Does not check the kind, so a boolean on top comes back as 1 or 0. On an empty stack
            /// it returns 0 and leaves the stack unchanged.
            /// </summary>
            internal double PopNumber()
            {
                if (this.count <= 0)
                {
                    return 0;
                }

                double result = this.values[this.count - 1];
                this.values.RemoveAt(this.count - 1);
                this.kinds.RemoveAt(this.count - 1);
                this.count--;

                return result;
            }

            /// <summary>
            /// Pushes a copy of the top value together with its kind; nothing happens on an empty
            /// stack.
            /// </summary>
            internal void Duplicate()
            {
                if (this.count <= 0)
                {
                    return;
                }

                this.values.Add(this.values[this.count - 1]);
                this.kinds.Add(this.kinds[this.count - 1]);
                this.count++;
            }

            /// <summary>
            /// Swaps the top two values along with their kinds. With fewer than two entries the
            /// stack is left as it is.
            /// </summary>
            internal void Exchange()
            {
                if (this.count <= 1)
                {
                    return;
                }

                double a = this.values[this.count - 1];
                double b = this.values[this.count - 2];
                this.values[this.count - 1] = b;
                this.values[this.count - 2] = a;
                byte c = this.kinds[this.count - 1];
                byte d = this.kinds[this.count - 2];
                this.kinds[this.count - 1] = d;
                this.kinds[this.count - 2] = c;
            }

            /// <summary>
            /// Pops n and pushes a copy of the entry n places below the new top. n = 0 copies the
            /// top, and with x y z and n = 1 it pushes y. An n outside 0 to count - 1 is dropped
            /// and nothing is pushed.
            /// </summary>
            internal void Index()
            {
                int n = (int)PopNumber();

                if (n < 0 || n >= this.count)
                {
                    return;
                }

                this.values.Add(this.values[this.count - n - 1]);
                this.kinds.Add(this.kinds[this.count - n - 1]);
                this.count++;
            }

            /// <summary>
            /// Pops n and duplicates the top n entries in order, so x y z with n = 2 becomes x y z
            /// y z. A zero, negative or too-large n only removes n itself.
            /// </summary>
            internal void Copy()
            {
                int n = (int)PopNumber();

                if (n <= 0 || n > this.count)
                {
                    return;
                }

                // The start index is fixed before the loop, so the entries being added are never
                // copied a second time.
                int nStartPos = this.values.Count - n;

                for (int i = 0; i < n; i++)
                {
                    this.values.Add(this.values[nStartPos + i]);
                    this.kinds.Add(this.kinds[nStartPos + i]);
                    this.count++;
                }
            }

            /// <summary>
            /// Returns true for any stored value above 0, so a number 2 pops as true and -1 as
            /// false. An empty stack gives false.
            /// </summary>
            internal bool PopBoolean()
            {
                if (this.count <= 0)
                {
                    return false;
                }

                double v = this.values[this.count - 1];
                this.values.RemoveAt(this.count - 1);
                this.kinds.RemoveAt(this.count - 1);
                this.count--;
                return v > 0;
            }

            /// <summary>
            /// Only the top entry's kind is checked. An empty stack reports false, so the
            /// dual-purpose operators take their numeric path.
            /// </summary>
            internal bool IsBooleanOnTop
            {
                get
                {
                    if (this.count <= 0)
                    {
                        return false;
                    }

                    return this.kinds[this.count - 1] == 0;
                }
            }

            /// <summary>
            /// Rotates the top itemCount entries by shift places toward the top, keeping each kind
            /// with its value: x y z with itemCount 3 and shift 1 becomes z x y. A count of zero or
            /// less does nothing, and a count above the stack size is cut down to the size.
            /// </summary>
            internal void Roll(int itemCount, int shift)
            {
                if (itemCount <= 0)
                {
                    return;
                }

                if (itemCount > this.values.Count)
                {
                    itemCount = this.values.Count;
                }

                // Reduces the shift modulo itemCount. A negative shift becomes the equivalent
                // upward shift: -1 over 3 items becomes 2, which turns x y z into y z x.
                if (shift >= 0)
                {
                    shift = shift % itemCount;
                }
                else
                {
                    shift = (-shift) % itemCount;
                    if (shift != 0)
                    {
                        shift = itemCount - shift;
                    }
                }

                for (int i = 0; i < shift; i++)
                {
                    // Each pass saves the top entry, moves the rest of the window up one place and
                    // puts the saved entry at the bottom of the window.
                    double a = this.values[this.count - 1];
                    byte c = this.kinds[this.count - 1];

                    for (int j = this.count - 1; j > this.count - itemCount; j--)
                    {
                        this.values[j] = this.values[j - 1];
                        this.kinds[j] = this.kinds[j - 1];
                    }

                    this.values[this.count - itemCount] = a;
                    this.kinds[this.count - itemCount] = c;
                }
            }
        }

        /// <summary>
        /// Item kinds for PostScriptInstruction. Boolean and Number take the values 0 and 1, the
        /// same bytes PostScriptStack writes to kinds for booleans and numbers.
        /// </summary>
        private enum InstructionType
        {
            Boolean,
            Number,
            Operator,
            Procedure
        }
    }
}
