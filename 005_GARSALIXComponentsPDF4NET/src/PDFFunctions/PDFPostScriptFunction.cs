/*
 * Evaluates a PDF PostScript calculator function (FunctionType 4) whose program is the body of a
 * COS stream. ParseProgram tokenizes the decoded program once into a tree of PostScriptOperation
 * nodes, in which each nested block the tokenizer reports becomes a Block node holding its own
 * list. Calculate clamps each input to its Domain pair and pushes it onto an EvaluationStack. It
 * then runs Execute over the cached tree and pops the outputs from the top of the stack, clamping
 * each one to its Range pair. Execute enters a block only when an if or ifelse operator consumes
 * it, so blocks must sit directly before those operators in a list.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// Class representing a PostScript Calculator Function.
    /// </summary>
    public class PDFPostScriptFunction : PDFFunction
    {
        /// <summary>
        /// Parsed program, built by ParseProgram when first needed and reused afterwards; null
        /// until then. Operator nodes store an index into operatorNames as their Value.
        /// </summary>
        private List<PostScriptOperation> operations;

        /// <summary>
        /// Initializes a new instance of the PDFPostScriptFunction class.
        /// </summary>
        internal PDFPostScriptFunction(PDFCosDictionary dictionary)
            : base(dictionary)
        { ParseProgram(); }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPostScriptFunction"/> class.
        /// </summary>
        public PDFPostScriptFunction()
            : base(new PDFCosStream())
        {
            // Marks the new stream's dictionary as a type 4 function; the program body is supplied
            // later through PostScript.
            this.ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(4);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPostScriptFunction"/> class.
        /// </summary>
        public PDFPostScriptFunction(byte[] postScript)
            : this()
        {
            // Only the bytes are stored here; operations stays null, so parsing happens on the
            // first Calculate.
            this.PostScript = postScript;
            // Sets the same FunctionType entry the chained parameterless constructor already
            // wrote.
            this.ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(4);
        }

        /// <summary>
        /// Gets or sets the PostScript program.
        /// </summary>
        /// <value>
        /// The PostScript program.
        /// </value>
        public byte[] PostScript
        {
            get
            {
                // Both accessors treat ClearEditor as a PDFCosStream and work on the raw stream
                // body, while ParseProgram reads DecodedStream instead.
                PDFCosStream stream = this.ClearEditor as PDFCosStream;
                return stream.Stream;
            }
            set
            {
                // Null is rejected before the stream is touched, so a failed set leaves the
                // existing body in place.
                if (value == null)
                {
                    throw new ArgumentNullException("Stream", "Stream cannot be null.");
                }
                PDFCosStream stream = this.ClearEditor as PDFCosStream;
                stream.Stream = value;
            }
        }
        /// <summary>
        /// Calculates the specified input.
        /// </summary>
        /// <param name="input">The input values.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
        {
            // Each call gets a fresh stack, so nothing carries over between evaluations.
            EvaluationStack evaluationStack = new EvaluationStack();

            // UncheckForm gives how many inputs are read and OpenIcon how many outputs are
            // produced; Domain and Range are flat min/max arrays, with pair i at indices 2i and
            // 2i+1.
            int tintTransformFunctionDomainSize = this.UncheckForm;
            int tintTransformFunctionRangeSize = this.OpenIcon;

            double[] results = new double[tintTransformFunctionRangeSize];
            double[] domains = this.Domain;
            double[] ranges = this.Range;

            for (int i = 0; i < tintTransformFunctionDomainSize; ++i)
            {
                // Clamps input i to its domain pair: with domain [0, 1], 1.5 becomes 1, -0.2
                // becomes 0 and 0.4 stays 0.4. Inputs are pushed in order, so the last input ends
                // up on top.
                double currentValue = input[i] > domains[2 * i + 1] ? domains[2 * i + 1] : input[i] < domains[2 * i] ? domains[2 * i] : input[i];
                evaluationStack.PushNumber(currentValue);
            }
            // Parses only on the first call; later calls reuse the cached operations.
            this.ParseProgram();
            this.Execute(this.operations, evaluationStack);


            // Outputs are popped from the top, so the last value the program leaves becomes the
            // last output: a stack ending 0.2 0.5 0.9 with three outputs gives [0.2, 0.5, 0.9]. If
            // the program leaves too few values, PopNumber supplies 0 for the missing ones before
            // clamping.
            for (int i = tintTransformFunctionRangeSize - 1; i >= 0; --i)
            {
                double currentValue = evaluationStack.PopNumber();
                // Clamps output i to its range pair in the same way as the inputs.
                results[i] = currentValue > ranges[2 * i + 1] ? ranges[2 * i + 1] : currentValue < ranges[2 * i] ? ranges[2 * i] : currentValue;
            }

            return results;
        }
        /// <summary>
        /// One node of the parsed program: a number literal, an operator whose Value indexes
        /// operatorNames, a boolean, or a block whose own list is run by if or ifelse.
        /// </summary>
        private class PostScriptOperation
        {
            /// <summary>
            /// These defaults make a parameterless instance a Boolean entry with value 0, which
            /// Execute passes over.
            /// </summary>
            private OperationType type = OperationType.Boolean;
            private double value = 0;
            /// <summary>
            /// Created only by the two-argument constructor when the type is Block; setting Type to
            /// Block afterwards leaves it null.
            /// </summary>
            private List<PostScriptOperation> operations = null;

            internal PostScriptOperation()
            {
            }
            internal PostScriptOperation(OperationType type, double value)
            {
                this.type = type;
                if (type == OperationType.Block)
                {
                    operations = new List<PostScriptOperation>();
                }
                this.value = value;
            }

            internal OperationType Type
            {
                get { return type; }
                set { type = value; }
            }
            internal double Value
            {
                get { return value; }
                set { this.value = value; }
            }
            internal List<PostScriptOperation> Operations
            {
                get { return operations; }
            }
            /// <summary>
            /// Builds a readable label for the node, such as the operator name, "2.5 push" for a
            /// number, or the call count of a block.
            /// </summary>
            public virtual string GetDescription()
            {
                String result = "";
                switch (type)
                {
                    case OperationType.Operator:
                        result = operatorNames[(int)value];
                        break;
                    case OperationType.Number:
                        result = string.Format("{0} push", value);
                        break;
                    case OperationType.Boolean:
                        // Booleans are held as numbers, so any nonzero Value prints as True.
                        result = string.Format("{0}", value == 0 ? false : true);
                        break;
                    case OperationType.Block:
                        result = string.Format("Block: {0} calls", operations.Count);
                        break;
                    default:
                        result = string.Format("{0}:{1}", type, value);
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Operand stack for Execute, kept as two parallel lists. values holds every entry as a
        /// double, and kinds marks each entry as a number (1) or a boolean (0), with booleans
        /// stored as 1.0 or 0.0. count matches the length of both lists, and every member updates
        /// all three together.
        /// </summary>
        private class EvaluationStack
        {
            private List<double> values;
            private List<byte> kinds;
            private int count;

            internal EvaluationStack()
            {
                values = new List<double>();
                kinds = new List<byte>();
                count = 0;
            }

            /// <summary>
            /// Kind 1 makes the logical operators treat this entry as an integer rather than a
            /// boolean.
            /// </summary>
            internal void PushNumber(double value)
            {
                this.values.Add(value);
                kinds.Add(1);
                count++;
            }

            internal void PushBoolean(bool value)
            {
                this.values.Add(value ? 1.0 : 0.0);
                kinds.Add(0);
                count++;
            }

            /// <summary>
            /// Removes the top entry whatever its kind, so a boolean pops as 1 or 0; an empty stack
            /// yields 0 instead of throwing.
            /// </summary>
            internal double PopNumber()
            {
                if (count <= 0)
                {
                    return 0;
                }
                double result = values[count - 1];
                values.RemoveAt(count - 1);
                kinds.RemoveAt(count - 1);
                count--;
                return result;
            }

            /// <summary>
            /// Pushes a second copy of the top entry together with its kind; an empty stack is left
            /// as it is.
            /// </summary>
            internal void Duplicate()
            {
                if (count <= 0)
                {
                    return;
                }
                values.Add(values[count - 1]);
                kinds.Add(kinds[count - 1]);
                count++;
            }

            /// <summary>
            /// Swaps the top two entries and their kinds; with fewer than two entries nothing
            /// changes.
            /// </summary>
            internal void Exchange()
            {
                if (count <= 1)
                {
                    return;
                }
                double tempValue = values[count - 1];
                double temp1Value = values[count - 2];
                values[count - 1] = temp1Value;
                values[count - 2] = tempValue;
                byte tempValue1 = kinds[count - 1];
                byte temp1Value1 = kinds[count - 2];
                kinds[count - 1] = temp1Value1;
                kinds[count - 2] = tempValue1;
            }

            /// <summary>
            /// Pops n and pushes a copy of the entry n places below the top, where 0 is the top
            /// itself: with a b c on the stack, 1 index gives a b c b.
            /// </summary>
            internal void Index()
            {
                int n = (int)PopNumber();
                // An n outside the stack still consumes the popped operand but pushes nothing.
                if (n < 0 || n >= count)
                {
                    return;
                }
                values.Add(values[count - n - 1]);
                kinds.Add(kinds[count - n - 1]);
                count++;
            }

            /// <summary>
            /// Pops o and pushes copies of the top o entries in their original order: a b c with 2
            /// copy gives a b c b c.
            /// </summary>
            internal void Copy()
            {
                int o = (int)PopNumber();
                // When o is zero, negative or larger than the stack, the only effect is the pop.
                if (o <= 0 || o > count)
                {
                    return;
                }
                // values.Count equals count here, so m is the index of the first entry copied. The
                // loop reads only indices below the original end, so it never reads back the
                // copies it appends.
                int m = values.Count - o;
                for (int i = 0; i < o; i++)
                {
                    values.Add(values[m + i]);
                    kinds.Add(kinds[m + i]);
                    count++;
                }
            }

            /// <summary>
            /// Removes the top entry and treats any positive value as true; an empty stack yields
            /// false.
            /// </summary>
            internal bool PopBoolean()
            {
                if (count <= 0)
                {
                    return false;
                }
                double value = values[count - 1];
                values.RemoveAt(count - 1);
                kinds.RemoveAt(count - 1);
                count--;
                return value > 0;
            }
            /// <summary>
            /// Only the kind of the top entry is checked; and, or, xor and not use it to choose
            /// between the boolean and bitwise forms.
            /// </summary>
            internal bool IsBooleanOnTop
            {
                get
                {
                    if (count <= 0)
                    {
                        return false;
                    }
                    else
                    {
                        return kinds[count - 1] == 0;
                    }
                }
            }

            /// <summary>
            /// Rotates the top n entries by j places. A positive j moves entries toward the top,
            /// with the top one wrapping to the bottom of the group, and a negative j rotates the
            /// other way.
            /// </summary>
            internal void Roll(int n, int j)
            {
                if (n <= 0)
                {
                    return;
                }
                // An n larger than the stack is cut down to the stack size.
                if (n > this.values.Count)
                {
                    n = this.values.Count;
                }
                if (n == 0)
                {
                    return;
                }
                // Reduces j into 0..n-1 so that a negative shift becomes the equivalent positive
                // one: with n = 3, j = 4 becomes 1 and j = -1 becomes 2.
                if (j >= 0)
                {
                    j = j % n;
                }
                else
                {
                    j = (-j) % n;
                    if (j != 0)
                    {
                        j = n - j;
                    }
                }

                // Each pass moves the top entry to index count-n and shifts the others up by one.
                // Tracing a b c with n = 3 and j = 1: c is saved, b and a move up, and c lands at
                // index 0, giving c a b. With j = -1 there are two passes, giving b c a.
                for (int i = 0; i < j; i++)
                {
                    double tempValue = this.values[count - 1];
                    byte temp1Value = this.kinds[count - 1];
                    for (int k = count - 1; k > count - n; k--)
                    {
                        this.values[k] = this.values[k - 1];
                        this.kinds[k] = this.kinds[k - 1];
                    }
                    this.values[count - n] = tempValue;
                    this.kinds[count - n] = temp1Value;
                }
            }
        }

        /// <summary>
        /// Node kinds. Execute acts on Number and Operator nodes and passes over Boolean and Block
        /// nodes; Block nodes are run only through if and ifelse.
        /// </summary>
        private enum OperationType
        {
            Boolean = 0,
            Number = 1,
            Operator = 2,
            Block = 3
        }

        /// <summary>
        /// Operator table. An Operator node stores its position in this array, so reordering the
        /// entries changes the meaning of every parsed Value. The parser also appends return itself
        /// to close each block, and Execute stops the current list when it reaches it.
        /// </summary>
        internal static string[] operatorNames = new string[]
        {
			"abs", "add", "and", "atan", "bitshift", "ceiling", "copy", "cos",
			"cvi", "cvr", "div", "dup", "eq", "exch", "exp", "false", "floor",
			"ge", "gt", "idiv", "index", "le", "ln", "log", "lt", "mod", "mul",
			"ne", "neg", "not", "or", "pop", "roll", "round", "sin", "sqrt", "sub",
			"true", "truncate", "xor", "if", "ifelse", "return"
        };

        
        /// <summary>
        /// Builds the operation tree from the decoded stream, guarded by the null check so that a
        /// program that has already been parsed is not parsed again.
        /// </summary>
        internal void ParseProgram()
        {
            if (operations == null)
            {
                operations = new List<PostScriptOperation>();
                // Scratch buffer shared by all tokens. The value BuildTextFile returns is used as
                // the length of the token in it.
                byte[] tokenBuffer = new byte[64];

                ToolboxEditor tokenizer = new ToolboxEditor((ClearEditor as PDFCosStream).DecodedStream);

                // ParseBlock appends the top-level nodes and recurses for each nested block.
                bool parsed = ParseBlock(this.operations, tokenizer, tokenBuffer);
                // When the whole program is a single block, its inner list becomes the program, so
                // a body wrapped in one outer block runs directly. That inner list ends with the
                // return marker that was added when the block closed.
                if (this.operations.Count == 1 && this.operations[0].Type == OperationType.Block)
                {
                    this.operations = this.operations[0].Operations;
                }
            }
        }

        /// <summary>
        /// Reads tokens into operations until the current block ends, recursing for each nested
        /// block with the same tokenizer so that the read position carries through. Returns true
        /// only when the block-closing kind (firstUri) is seen. Running out of tokens, a
        /// wrapperHeader token, an unknown operator name or an unhandled kind returns false, and
        /// the nodes already added are kept.
        /// </summary>
        private bool ParseBlock(List<PostScriptOperation> operations, ToolboxEditor tokenizer, byte[] tokenBuffer)
        {
            bool result = true;
            int nextTokenStart = 0;
            ToolbarResolver lastTokenType = ToolbarResolver.addressInitialized;
            PostScriptOperation lastOperator = null;
            while (result)
            {
                // A negative value means no token could be read.
                nextTokenStart = tokenizer.BuildTextFile(tokenBuffer, out lastTokenType);
                if (nextTokenStart < 0)
                {
                    result = false;
                    break;
                }
                switch (lastTokenType)
                {
                    case ToolbarResolver.wrapperHeader:
                        result = false;
                        break;
                    case ToolbarResolver.activeManager:
                    case ToolbarResolver.parentSyncObject:
                        // Both numeric token kinds are converted from the token bytes by
                        // ResolvePartition and stored as Number nodes.
                        double lastOperand = DomainFactory.ResolvePartition(tokenBuffer, 0, nextTokenStart);
                        lastOperator = new PostScriptOperation(OperationType.Number, lastOperand);
                        operations.Add(lastOperator);
                        break;
                    // versionToken opens a nested block. The Block node is added first and then
                    // filled by the recursive call, so the block comes before any operator that
                    // follows it.
                    case ToolbarResolver.versionToken:
                        lastOperator = new PostScriptOperation(OperationType.Block, 0);
                        operations.Add(lastOperator);
                        bool blockParsed = ParseBlock(lastOperator.Operations, tokenizer, tokenBuffer);
                        break;
                    // firstUri closes the current block. The return marker is appended so that
                    // Execute stops at the end of this list, and control goes back to the caller.
                    case ToolbarResolver.firstUri:
                        lastOperator = new PostScriptOperation();
                        lastOperator.Type = OperationType.Operator;
                        lastOperator.Value = Array.IndexOf<string>(operatorNames, "return");
                        operations.Add(lastOperator);
                        return true;
                    case ToolbarResolver.firstColor:
                        string lastOperatorName = CodePageEncoding.Shared.Decode(tokenBuffer, 0, nextTokenStart);
                        // The decoded name must exactly match an entry of operatorNames, and the
                        // index of the match is the value stored.
                        int operatorIndex = Array.IndexOf<string>(operatorNames, lastOperatorName);
                        if (operatorIndex < 0)
                        {
                            result = false;
                            break;
                        }
                        lastOperator = new PostScriptOperation(OperationType.Operator, operatorIndex);
                        operations.Add(lastOperator);
                        break;
                    default:
                        result = false;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Alternative parser that writes one flat list into this.operations instead of nesting
        /// lists, so this.operations must already exist. For a conditional it reserves four slots
        /// and parses the block bodies inline after them. It then fills the slots with the operator
        /// and with the start and end indices of the bodies, stored as the Value of Block nodes.
        /// </summary>
        private bool ParseFlat(ToolboxEditor tokenizer, byte[] tokenBuffer)
        {
            bool result = true;
            int nextTokenStart = 0;
            ToolbarResolver lastTokenType = ToolbarResolver.addressInitialized;
            PostScriptOperation lastOperator = null;

            int ifStart = -1;
            int block1Start = -1;
            int block2Start = -1;
            while (result)
            {
                nextTokenStart = tokenizer.BuildTextFile(tokenBuffer, out lastTokenType);
                if (nextTokenStart < 0)
                {
                    result = false;
                    break;
                }
                switch (lastTokenType)
                {
                    case ToolbarResolver.wrapperHeader:
                        result = false;
                        break;
                    case ToolbarResolver.activeManager:
                    case ToolbarResolver.parentSyncObject:
                        double lastOperand = DomainFactory.ResolvePartition(tokenBuffer, 0, nextTokenStart);
                        lastOperator = new PostScriptOperation(OperationType.Number, lastOperand);
                        this.operations.Add(lastOperator);
                        break;
                    case ToolbarResolver.versionToken:
                        // Reserves four placeholders at ifStart. Slot 0 becomes the if or ifelse
                        // operator, slot 1 the start of the second body (ifelse only), slot 2 the
                        // start of the first body, and slot 3 the index just past the last body.
                        ifStart = this.operations.Count;
                        this.operations.Add(new PostScriptOperation());
                        this.operations.Add(new PostScriptOperation());
                        this.operations.Add(new PostScriptOperation());
                        this.operations.Add(new PostScriptOperation());

                        block1Start = this.operations.Count;
                        // The first body is parsed inline; its recursive call returns true after
                        // appending its return marker.
                        result = ParseFlat(tokenizer, tokenBuffer);
                        if (result)
                        {
                            // After the first body, another nested-block token means a second body
                            // for ifelse; any other token must be the operator name.
                            nextTokenStart = tokenizer.BuildTextFile(tokenBuffer, out lastTokenType);
                            if (nextTokenStart < 0)
                            {
                                result = false;
                                break;
                            }
                            if (lastTokenType == ToolbarResolver.versionToken)
                            {
                                block2Start = this.operations.Count;
                                result = ParseFlat(tokenizer, tokenBuffer);
                                if (!result)
                                {
                                    break;
                                }
                                nextTokenStart = tokenizer.BuildTextFile(tokenBuffer, out lastTokenType);
                                if (nextTokenStart < 0)
                                {
                                    result = false;
                                    break;
                                }
                            }
                            // Worked case for { 1 } { 2 } ifelse on an empty list: the slots are 0
                            // to 3, the first body is at 4 and 5 (1 push, return) and the second
                            // at 6 and 7. That gives slot 1 = 6, slot 2 = 4 and slot 3 = 8.
                            if (lastTokenType == ToolbarResolver.firstColor)
                            {
                                string lastOperand1 = CodePageEncoding.Shared.Decode(tokenBuffer, 0, nextTokenStart);
                                if (lastOperand1 == "if")
                                {
                                    // if takes exactly one body, so a second body makes the parse
                                    // fail.
                                    if (block2Start >= 0)
                                    {
                                        result = false;
                                        break;
                                    }
                                    this.operations[ifStart].Type = OperationType.Operator;
                                    this.operations[ifStart].Value = Array.IndexOf<string>(operatorNames, "if");
                                    // For if, slot 1 stays an inert Boolean placeholder.
                                    this.operations[ifStart + 2].Type = OperationType.Block;
                                    this.operations[ifStart + 2].Value = block1Start;
                                    this.operations[ifStart + 3].Type = OperationType.Block;
                                    this.operations[ifStart + 3].Value = this.operations.Count;
                                }
                                else if (lastOperand1 == "ifelse")
                                {
                                    // ifelse needs two bodies, so a missing second body makes the
                                    // parse fail.
                                    if (block2Start < 0)
                                    {
                                        result = false;
                                        break;
                                    }
                                    this.operations[ifStart].Type = OperationType.Operator;
                                    this.operations[ifStart].Value = Array.IndexOf<string>(operatorNames, "ifelse");
                                    this.operations[ifStart + 1].Type = OperationType.Block;
                                    this.operations[ifStart + 1].Value = block2Start;
                                    this.operations[ifStart + 2].Type = OperationType.Block;
                                    this.operations[ifStart + 2].Value = block1Start;
                                    this.operations[ifStart + 3].Type = OperationType.Block;
                                    this.operations[ifStart + 3].Value = this.operations.Count;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        break;
                    case ToolbarResolver.firstUri:
                        lastOperator = new PostScriptOperation();
                        lastOperator.Type = OperationType.Operator;
                        lastOperator.Value = Array.IndexOf<string>(operatorNames, "return");
                        this.operations.Add(lastOperator);
                        return true;
                    case ToolbarResolver.firstColor:
                        string lastOperatorName = CodePageEncoding.Shared.Decode(tokenBuffer, 0, nextTokenStart);
                        int operatorIndex = Array.IndexOf<string>(operatorNames, lastOperatorName);
                        if (operatorIndex < 0)
                        {
                            result = false;
                            break;
                        }
                        lastOperator = new PostScriptOperation(OperationType.Operator, operatorIndex);
                        this.operations.Add(lastOperator);
                        break;
                    default:
                        result = false;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Walks operations in order against the shared stack. Number nodes push their value,
        /// Operator nodes act on the stack, and Boolean and Block nodes are passed over. A Block
        /// runs only when the if or ifelse after it recurses into its list. A return marker ends
        /// only the current call, so a block that returns lets its caller continue after the
        /// conditional.
        /// </summary>
        private void Execute(List<PostScriptOperation> operations, EvaluationStack stack)
        {
            // Scratch variables reused by every case; no value carries meaning from one operator
            // to the next.
            int intValue = 0;
            int intValue1 = 0;
            double result = 0.0;
            double value1d = 0.0;
            bool c2 = true;
            bool c3 = true;

            for (int i = 0; i < operations.Count; i++)
            {
                OperationType state = operations[i].Type;
                switch (state)
                {
                    case OperationType.Boolean:
                        break;
                    case OperationType.Number:
                        stack.PushNumber(operations[i].Value);
                        break;
                    case OperationType.Operator:
                        // Value is cast back to the index into operatorNames that the parser
                        // stored.
                        string operation = operatorNames[(int)operations[i].Value];
                        switch (operation)
                        {
                            case "and":
                                // and, or, xor and not use the boolean form when the top entry is
                                // a boolean. Otherwise they truncate the operands to int and work
                                // bitwise: 12 10 and gives 8.
                                if (stack.IsBooleanOnTop)
                                {
                                    c2 = stack.PopBoolean();
                                    c3 = stack.PopBoolean();
                                    stack.PushBoolean(c2 && c3);
                                    break;
                                }
                                intValue = (int)stack.PopNumber();
                                intValue1 = (int)stack.PopNumber();
                                stack.PushNumber(intValue & intValue1);
                                break;
                            case "abs":
                                stack.PushNumber(Math.Abs(stack.PopNumber()));
                                break;
                            case "add":
                                result = stack.PopNumber();
                                value1d = stack.PopNumber();
                                stack.PushNumber(result + value1d);
                                break;
                            // Pops the denominator first and then the numerator, and returns the
                            // angle in degrees within 0 to 360. For example, 1 -1 atan gives 135,
                            // and -1 0 atan gives 270 after 360 is added to -90.
                            case "atan":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                result = Math.Atan2(result, value1d) * 180 / Math.PI;
                                if (result < 0)
                                {
                                    result += 360;
                                }
                                stack.PushNumber(result);
                                break;
                            // Pops the shift count first. A positive count shifts left, and a
                            // negative count shifts right by its magnitude as an unsigned value,
                            // so zeros come in from the left: 8 -2 bitshift gives 2 and 1 3
                            // bitshift gives 8.
                            case "bitshift":
                                intValue1 = (int)stack.PopNumber();
                                intValue = (int)stack.PopNumber();
                                if (intValue1 > 0)
                                {
                                    stack.PushNumber(intValue << intValue1);
                                }
                                else if (intValue1 < 0)
                                {
                                    stack.PushNumber(((uint)intValue) >> -intValue1);
                                }
                                else
                                {
                                    stack.PushNumber(intValue);
                                }
                                break;
                            case "ceiling":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Ceiling(result));
                                break;
                            case "copy":
                                stack.Copy();
                                break;
                            // sin and cos take degrees, converted to radians before the call: 90
                            // sin gives 1.
                            case "cos":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Cos(result * Math.PI / 180.0));
                                break;
                            // cvi truncates toward zero through the int cast, so -2.7 gives -2;
                            // cvr leaves the number as it is.
                            case "cvi":
                                stack.PushNumber((int)stack.PopNumber());
                                break;
                            case "cvr":
                                stack.PushNumber(stack.PopNumber());
                                break;
                            // Floating division of the second entry by the top one: 7 2 div gives
                            // 3.5.
                            case "div":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushNumber(result / value1d);
                                break;
                            case "dup":
                                stack.Duplicate();
                                break;
                            // Comparisons pop the right operand first and push a boolean; booleans
                            // compare as 1 or 0.
                            case "eq":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result == value1d);
                                break;
                            case "exch":
                                stack.Exchange();
                                break;
                            case "exp":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Pow(result, value1d));
                                break;
                            case "false":
                                stack.PushBoolean(false);
                                break;
                            case "floor":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Floor(result));
                                break;
                            case "ge":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result >= value1d);
                                break;
                            case "gt":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result > value1d);
                                break;
                            // idiv and mod truncate both operands to int. The quotient truncates
                            // toward zero and the remainder takes the sign of the dividend, so -7
                            // 2 idiv gives -3 and -7 2 mod gives -1. A divisor that truncates to 0
                            // raises DivideByZeroException.
                            case "idiv":
                                intValue1 = (int)stack.PopNumber();
                                intValue = (int)stack.PopNumber();
                                stack.PushNumber(intValue / intValue1);
                                break;
                            case "index":
                                stack.Index();
                                break;
                            case "le":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result <= value1d);
                                break;
                            case "ln":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Log(result));
                                break;
                            case "log":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Log10(result));
                                break;
                            case "lt":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result < value1d);
                                break;
                            case "mod":
                                intValue1 = (int)stack.PopNumber();
                                intValue = (int)stack.PopNumber();
                                stack.PushNumber(intValue % intValue1);
                                break;
                            case "mul":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushNumber(result * value1d);
                                break;
                            case "ne":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushBoolean(result != value1d);
                                break;
                            case "neg":
                                result = stack.PopNumber();
                                stack.PushNumber(-result);
                                break;
                            // On a number, not flips every bit of the truncated int, so 0 not
                            // gives -1.
                            case "not":
                                if (stack.IsBooleanOnTop)
                                {
                                    c2 = stack.PopBoolean();
                                    stack.PushBoolean(!c2);
                                    break;
                                }
                                intValue = (int)stack.PopNumber();
                                stack.PushNumber(~intValue);
                                break;
                            case "or":
                                if (stack.IsBooleanOnTop)
                                {
                                    c2 = stack.PopBoolean();
                                    c3 = stack.PopBoolean();
                                    stack.PushBoolean(c2 || c3);
                                    break;
                                }
                                intValue = (int)stack.PopNumber();
                                intValue1 = (int)stack.PopNumber();
                                stack.PushNumber(intValue | intValue1);
                                break;
                            // Discards the top entry; on an empty stack nothing changes.
                            case "pop":
                                result = stack.PopNumber();
                                break;
                            case "roll":
                                // roll pops the shift j first and then the count n, matching the
                                // operand order n j roll.
                                intValue1 = (int)stack.PopNumber();
                                intValue = (int)stack.PopNumber();
                                stack.Roll(intValue, intValue1);
                                break;
                            case "round":
                                result = stack.PopNumber();
                                // Math.Round here rounds halves to the nearest even value, so 2.5
                                // gives 2 and 3.5 gives 4.
                                stack.PushNumber(Math.Round(result));
                                break;
                            case "sin":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Sin(result * Math.PI / 180.0));
                                break;
                            case "sqrt":
                                result = stack.PopNumber();
                                stack.PushNumber(Math.Sqrt(result));
                                break;
                            case "sub":
                                value1d = stack.PopNumber();
                                result = stack.PopNumber();
                                stack.PushNumber(result - value1d);
                                break;
                            case "true":
                                stack.PushBoolean(true);
                                break;
                            // truncate also goes through an int cast, toward zero.
                            case "truncate":
                                result = stack.PopNumber();
                                stack.PushNumber((int)result);
                                break;
                            case "xor":
                                if (stack.IsBooleanOnTop)
                                {
                                    c2 = stack.PopBoolean();
                                    c3 = stack.PopBoolean();
                                    stack.PushBoolean(c2 ^ c3);
                                    break;
                                }
                                intValue = (int)stack.PopNumber();
                                intValue1 = (int)stack.PopNumber();
                                stack.PushNumber(intValue ^ intValue1);
                                break;
                            case "if":
                                // Pops the condition and, when it is true, runs the block just
                                // before the operator, where the parser placed it. When it is
                                // false, the block is simply never entered, because Execute passes
                                // over Block nodes.
                                c2 = stack.PopBoolean();
                                if (!c2)
                                {
                                    break;
                                }
                                Execute(operations[i - 1].Operations, stack);
                                break;
                            // When the condition is true, ifelse runs the block two places back;
                            // when it is false, it runs the block just before the operator,
                            // matching the order { true-part } { false-part } ifelse.
                            case "ifelse":
                                c2 = stack.PopBoolean();
                                if (c2)
                                {
                                    Execute(operations[i - 2].Operations, stack);
                                }
                                else
                                {
                                    Execute(operations[i - 1].Operations, stack);
                                }
                                break;
                            // Ends this list's execution. Inside a block reached through if or
                            // ifelse, the caller continues with the node after the conditional.
                            case "return":
                            default:
                                return;
                        }
                        break;
                }
            }
        }
    }
}
