/*
 * Evaluates a PostScript calculator program, stored as the stream data of a PDF function, that
 * maps input numbers to output numbers. ResolvePane tokenizes the program once into a tree of
 * Operation records. In that tree, keywords become indexes into firstCategory and braces become
 * nested procedures. BuildFile clamps each input to its domain pair, pushes it onto a fresh
 * OperandStack, runs Execute over the tree, then pops the outputs and clamps them to the range
 * pairs. OperandStack keeps a type tag beside each value so the logical operators can pick boolean
 * or bitwise behaviour, and it yields zero or false instead of failing when popped empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The program bytes live in the stream object reached through IncreaseXmlFile, which every
    /// member here casts to ViewEditor. The parsed form is cached in operations.
    /// </summary>
    public class PackageOptions : VectorDictionary
    {
        /// <summary>
        /// Parsed program, built lazily by ResolvePane. It stays null until the first parse and is
        /// not rebuilt afterwards.
        /// </summary>
        private List<Operation> operations;

        /// <summary>
        /// Operator table: the position of a keyword in this array is the operator code stored in
        /// an Operation and switched on by Execute. The last position has no case in Execute, so
        /// ParseOperations uses it as the end-of-procedure marker and Execute stops there through
        /// its default branch.
        /// </summary>
        internal static string[] firstCategory = new string[] {
            "ageStr",
            "BitsPerComponent",
            "byteorder",
            "camHeight",
            "camOffLeft",
            "camOffTop",
            "camWidth",
            "compositeMask",
            "Filter",
            "flags",
            "FormatType",
            "Height",
            "holdOff",
            "ht",
            "interlace",
            "interleave",
            "ISO1002B_chars",
            "ISO1002B_elements",
            "ISO3309_chars",
            "ISO3309_elements",
            "jpegID",
            "lineMode",
            "metaStream",
            "MsgType",
            "MsgTypeEx",
            "overlayVisible",
            "planeSkip",
            "prefix",
            "resolution",
            "savedFlags",
            "scale",
            "seqFlags",
            "Width",
            "prescanLength",
            "losslessColorTransform",
            "losslessMatrix",
            "bitResolution",
            "alphaIsValid",
            "subAlgorithm",
            "",
            "",
            "",
            "",
        };

        /// <summary>
        /// Wraps an existing dictionary and parses its program at once, so the operations list is
        /// ready before the first evaluation.
        /// </summary>
        internal PackageOptions(PdfDictionary keywordsID)
            : base(keywordsID)
        {
            ResolvePane();
        }

        /// <summary>
        /// Starts from a new empty stream object and stores, under AspectSettings.rootAddress, the
        /// number that QueueHelper.ToggleAssistant returns for this argument.
        /// </summary>
        public PackageOptions()
            : base(new ViewEditor())
        {
            IncreaseXmlFile[AspectSettings.rootAddress] = new PdfNumber(QueueHelper.ToggleAssistant(15549));
        }

        public PackageOptions(byte[] keywordsID)
            : this()
        {
            // Assigns through the property, so a null array is rejected before anything is stored.
            // No parse happens here; BuildFile triggers it later.
            CheckBookmark = keywordsID;
            // Overwrites the entry that the chained parameterless constructor wrote under the same
            // key.
            IncreaseXmlFile[AspectSettings.rootAddress] = new PdfNumber(QueueHelper.ToggleAssistant(15557));
        }

        /// <summary>
        /// Raw program bytes held by the stream object.
        /// </summary>
        public byte[] CheckBookmark
        {
            get => ((ViewEditor)IncreaseXmlFile).GenerateDatabase;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Data", "PostScript Calculator name cannot be null");
                }
                ((ViewEditor)IncreaseXmlFile).GenerateDatabase = value;
            }
        }

        /// <summary>
        /// Parses only while operations is null, so repeated calls from BuildFile cost nothing
        /// after the first.
        /// </summary>
        internal void ResolvePane()
        {
            if (operations == null)
            {
                operations = new List<Operation>();
                // Scratch buffer that holds one token at a time; its size comes from
                // QueueHelper.SearchFile.
                byte[] buffer = new byte[QueueHelper.SearchFile(14733)];
                PdfTokenizer lexer = new PdfTokenizer(((ViewEditor)IncreaseXmlFile).Enable);
                // The success flag returned here is ignored, so whatever was parsed before a stop
                // is kept and executed.
                ParseOperations(operations, lexer, buffer);
                // A program written as one outer brace pair parses to a single Procedure. Its
                // children replace the list, so Execute runs the body directly instead of skipping
                // the procedure. That body ends with the terminator, which stops execution.
                if (operations.Count == 1 && operations[0].Type == OperationType.Procedure)
                {
                    operations = operations[0].Children;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] BuildFile(double[] keywordsID)
        {
            OperandStack stack = new OperandStack();
            // The input and output counts, domain and range are read from the base class; the
            // domain and range arrays hold a min/max pair per value, at 2*i and 2*i+1.
            int inputCount = OpenNetwork;
            int outputCount = ToggleAssistant;
            double[] output = new double[outputCount];
            double[] domain = ListActivity;
            double[] range = AttachView;

            for (int i = 0; i < inputCount; i++)
            {
                // Upper bound first, then lower bound; a value inside the pair passes through
                // unchanged.
                double value = keywordsID[i] > domain[2 * i + 1] ? domain[2 * i + 1] : keywordsID[i] < domain[2 * i] ? domain[2 * i] : keywordsID[i];
                stack.Push(value);
            }

            // Ensures the program is parsed, covering the constructors that do not parse up front.
            ResolvePane();
            Execute(operations, stack);

            // Pops from the last output down, so the value pushed first by the program becomes
            // output[0].
            for (int i = outputCount - 1; i >= 0; i--)
            {
                double value = stack.Pop();
                output[i] = value > range[2 * i + 1] ? range[2 * i + 1] : value < range[2 * i] ? range[2 * i] : value;
            }

            return output;
        }

        /// <summary>
        /// Appends operations to the given list until the input ends, a parse error occurs, or a
        /// closing brace ends this level. It returns true only on a closing brace. Nested
        /// procedures recurse with the same lexer and buffer, so tokens are consumed in one forward
        /// pass.
        /// </summary>
        private bool ParseOperations(List<Operation> operations, PdfTokenizer lexer, byte[] buffer)
        {
            bool success = true;
            ProjectSite tokenType;
            Operation operation = null;

            while (success)
            {
                // A negative length means no more tokens; at top level this is the usual way
                // parsing ends, returning false.
                int length = lexer.ToggleBitmap(buffer, out tokenType);
                if (length < 0)
                {
                    success = false;
                    break;
                }

                // Both numeric token kinds are converted from the buffer bytes to a double
                // constant.
                if (tokenType == ProjectSite.keywordsID || tokenType == ProjectSite.windowAvailable)
                {
                    double number = TreeNodeAttribute.DeleteDomain(buffer, 0, length);
                    operation = new Operation(OperationType.Number, number);
                    operations.Add(operation);
                }
                else if (tokenType == ProjectSite.Keyword)
                {
                    string name = StreamInfo.SortEmulator.OpenOutline(buffer, 0, length);
                    // Unknown keywords stop parsing of this level. Operations already added remain
                    // in the list.
                    int index = Array.IndexOf(firstCategory, name);
                    if (index < 0)
                    {
                        success = false;
                    }
                    else
                    {
                        operation = new Operation(OperationType.Operator, index);
                        operations.Add(operation);
                    }
                }
                else if (tokenType == ProjectSite.ProcedureStart)
                {
                    operation = new Operation(OperationType.Procedure, 0);
                    operations.Add(operation);
                    // The nested call consumes tokens up to the matching closing brace. Its result
                    // is ignored, and this level keeps reading after it.
                    ParseOperations(operation.Children, lexer, buffer);
                }
                else if (tokenType == ProjectSite.ProcedureEnd)
                {
                    // Built with the parameterless constructor, so Children stays null. Its code
                    // is the last table index, which Execute treats as a stop.
                    operation = new Operation();
                    operation.Type = OperationType.Operator;
                    operation.Value = firstCategory.Length - 1;
                    operations.Add(operation);
                    return true;
                }
                else if (tokenType != ProjectSite.Comment)
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Walks one operation list against the shared stack. Numbers are pushed. Procedures are
        /// skipped in place and only run when a following conditional operator refers back to them
        /// by position. The scratch locals below are reused by every case.
        /// </summary>
        private void Execute(List<Operation> operations, OperandStack stack)
        {
            int leftInteger = 0;
            int rightInteger = 0;
            double leftNumber = 0;
            double rightNumber = 0;
            bool leftBoolean = false;
            bool rightBoolean = false;

            for (int i = 0; i < operations.Count; i++)
            {
                Operation operation = operations[i];
                if (operation.Type == OperationType.Number)
                {
                    stack.Push(operation.Value);
                    continue;
                }
                // Procedure entries are not executed when reached; case 40 and case 41 look them
                // up by index.
                if (operation.Type != OperationType.Operator)
                {
                    continue;
                }

                // The operator code is the firstCategory index stored by ParseOperations.
                switch ((int)operation.Value)
                {
                    case 0:
                        stack.Push(Math.Abs(stack.Pop()));
                        break;
                    case 1:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.Push(leftNumber + rightNumber);
                        break;
                    case 2:
                        // Only the top tag is checked. Booleans are combined logically; otherwise
                        // both values are truncated to int and combined bitwise.
                        if (stack.IsBooleanOnTop)
                        {
                            leftBoolean = stack.PopBoolean();
                            rightBoolean = stack.PopBoolean();
                            stack.PushBoolean(leftBoolean & rightBoolean);
                        }
                        else
                        {
                            leftInteger = (int)stack.Pop();
                            rightInteger = (int)stack.Pop();
                            stack.Push(leftInteger & rightInteger);
                        }
                        break;
                    case 3:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        // Angle in degrees, shifted into [0, 360). Example: left -1 and right 0
                        // give -90, which becomes 270.
                        leftNumber = Math.Atan2(leftNumber, rightNumber) * 180.0 / Math.PI;
                        if (leftNumber < 0)
                        {
                            leftNumber += 360.0;
                        }
                        stack.Push(leftNumber);
                        break;
                    case 4:
                        // The top value is the shift count and the value below it is shifted.
                        // Positive counts shift left. Negative counts shift right through uint, so
                        // no sign bits fill in: -8 with -1 gives 2147483644.
                        rightInteger = (int)stack.Pop();
                        leftInteger = (int)stack.Pop();
                        if (rightInteger > 0)
                        {
                            stack.Push(leftInteger << rightInteger);
                        }
                        else if (rightInteger < 0)
                        {
                            stack.Push((uint)leftInteger >> -rightInteger);
                        }
                        else
                        {
                            stack.Push(leftInteger);
                        }
                        break;
                    case 5:
                        stack.Push(Math.Ceiling(stack.Pop()));
                        break;
                    case 6:
                        stack.Copy();
                        break;
                    case 7:
                        // The operand is taken in degrees and converted to radians; the sine case
                        // below does the same.
                        stack.Push(Math.Cos(stack.Pop() * Math.PI / 180.0));
                        break;
                    case 8:
                        // The int cast truncates toward zero: -2.7 becomes -2.
                        stack.Push((int)stack.Pop());
                        break;
                    case 9:
                        stack.Push(stack.Pop());
                        break;
                    case 10:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        // Floating division; a zero divisor follows IEEE rules instead of
                        // throwing.
                        stack.Push(leftNumber / rightNumber);
                        break;
                    case 11:
                        stack.Dup();
                        break;
                    case 12:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber == rightNumber);
                        break;
                    case 13:
                        stack.Exch();
                        break;
                    case 14:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.Push(Math.Pow(leftNumber, rightNumber));
                        break;
                    case 15:
                        stack.PushBoolean(false);
                        break;
                    case 16:
                        stack.Push(Math.Floor(stack.Pop()));
                        break;
                    case 17:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber >= rightNumber);
                        break;
                    case 18:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber > rightNumber);
                        break;
                    case 19:
                        rightInteger = (int)stack.Pop();
                        leftInteger = (int)stack.Pop();
                        // Integer division of truncated operands, rounding toward zero: -7 by 2
                        // gives -3. A zero divisor throws DivideByZeroException.
                        stack.Push(leftInteger / rightInteger);
                        break;
                    case 20:
                        stack.Index();
                        break;
                    case 21:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber <= rightNumber);
                        break;
                    case 22:
                        stack.Push(Math.Log(stack.Pop()));
                        break;
                    case 23:
                        stack.Push(Math.Log10(stack.Pop()));
                        break;
                    case 24:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber < rightNumber);
                        break;
                    case 25:
                        rightInteger = (int)stack.Pop();
                        leftInteger = (int)stack.Pop();
                        // The remainder takes the sign of the dividend: -7 and 2 give -1. A zero
                        // divisor throws as with integer division.
                        stack.Push(leftInteger % rightInteger);
                        break;
                    case 26:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.Push(leftNumber * rightNumber);
                        break;
                    case 27:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.PushBoolean(leftNumber != rightNumber);
                        break;
                    case 28:
                        stack.Push(-stack.Pop());
                        break;
                    case 29:
                        // With a boolean on top, or an empty stack, where IsBooleanOnTop reports
                        // true, this is logical negation. Otherwise it is the bitwise complement
                        // of the truncated value, so 5 becomes -6.
                        if (stack.IsBooleanOnTop)
                        {
                            leftBoolean = stack.PopBoolean();
                            stack.PushBoolean(!leftBoolean);
                        }
                        else
                        {
                            leftInteger = (int)stack.Pop();
                            stack.Push(~leftInteger);
                        }
                        break;
                    case 30:
                        if (stack.IsBooleanOnTop)
                        {
                            leftBoolean = stack.PopBoolean();
                            rightBoolean = stack.PopBoolean();
                            stack.PushBoolean(leftBoolean | rightBoolean);
                        }
                        else
                        {
                            leftInteger = (int)stack.Pop();
                            rightInteger = (int)stack.Pop();
                            stack.Push(leftInteger | rightInteger);
                        }
                        break;
                    case 31:
                        stack.Pop();
                        break;
                    case 32:
                        // The top value is the shift amount and the one below it is the window
                        // size.
                        rightInteger = (int)stack.Pop();
                        leftInteger = (int)stack.Pop();
                        stack.Roll(leftInteger, rightInteger);
                        break;
                    case 33:
                        // Math.Round with no mode rounds halves to even: 2.5 gives 2 and 3.5 gives
                        // 4.
                        stack.Push(Math.Round(stack.Pop()));
                        break;
                    case 34:
                        stack.Push(Math.Sin(stack.Pop() * Math.PI / 180.0));
                        break;
                    case 35:
                        stack.Push(Math.Sqrt(stack.Pop()));
                        break;
                    case 36:
                        rightNumber = stack.Pop();
                        leftNumber = stack.Pop();
                        stack.Push(leftNumber - rightNumber);
                        break;
                    case 37:
                        stack.PushBoolean(true);
                        break;
                    case 38:
                        stack.Push((int)stack.Pop());
                        break;
                    case 39:
                        if (stack.IsBooleanOnTop)
                        {
                            leftBoolean = stack.PopBoolean();
                            rightBoolean = stack.PopBoolean();
                            stack.PushBoolean(leftBoolean ^ rightBoolean);
                        }
                        else
                        {
                            leftInteger = (int)stack.Pop();
                            rightInteger = (int)stack.Pop();
                            stack.Push(leftInteger ^ rightInteger);
                        }
                        break;
                    case 40:
                        // The condition must be on top of the stack. The procedure to run is the
                        // operation right before this operator, and it executes against the same
                        // stack.
                        leftBoolean = stack.PopBoolean();
                        if (leftBoolean)
                        {
                            Execute(operations[i - 1].Children, stack);
                        }
                        break;
                    case 41:
                        // Two procedures precede this operator: the earlier one runs when the
                        // condition is true, the later one when it is false.
                        leftBoolean = stack.PopBoolean();
                        if (leftBoolean)
                        {
                            Execute(operations[i - 2].Children, stack);
                        }
                        else
                        {
                            Execute(operations[i - 1].Children, stack);
                        }
                        break;
                    default:
                        // Reached by the end-of-procedure marker and by any code without a case.
                        // It leaves this list only, returning control to a calling Execute.
                        return;
                }
            }
        }

        /// <summary>
        /// Kind of a parsed program element; the numeric order matters because the parameterless
        /// Operation starts at the first member.
        /// </summary>
        private enum OperationType
        {
            Boolean,
            Number,
            Operator,
            Procedure
        }

        /// <summary>
        /// One parsed element. Value holds a constant, or an operator code that indexes
        /// firstCategory. Children holds the body of a procedure.
        /// </summary>
        private class Operation
        {
            private OperationType type;
            private double value;
            private List<Operation> children;

            /// <summary>
            /// Leaves the kind at the first enum member, the value at 0 and Children null; callers
            /// set the fields afterwards.
            /// </summary>
            internal Operation()
            {
            }

            internal Operation(OperationType type, double value)
            {
                this.type = type;
                // Only procedures get a child list. Children is null for every other element.
                if (type == OperationType.Procedure)
                {
                    this.children = new List<Operation>();
                }
                this.value = value;
            }

            internal OperationType Type
            {
                get => type;
                set => type = value;
            }

            internal double Value
            {
                get => this.value;
                set => this.value = value;
            }

            internal List<Operation> Children => children;

            /// <summary>
            /// Debug text: operators show their table name, so the end marker shows an empty
            /// string. Booleans show whether the value equals 1.
            /// </summary>
            public override string ToString()
            {
                string text = "";
                switch (this.type)
                {
                    case OperationType.Operator:
                        text = PackageOptions.firstCategory[(int)this.value];
                        break;
                    case OperationType.Number:
                        text = string.Format("<Const: {0}>", this.value);
                        break;
                    case OperationType.Boolean:
                        text = string.Format("<Boolean: {0}>", this.value == 1.0);
                        break;
                    case OperationType.Procedure:
                        text = string.Format("<Dictionary: {0}>", this.children.Count);
                        break;
                    default:
                        text = string.Format("{0} {1}", this.type, this.value);
                        break;
                }
                return text;
            }
        }

        /// <summary>
        /// Stack of doubles with a parallel type tag for each entry: 1 for numbers, 2 for booleans.
        /// Booleans are stored as 1 or 0. count always equals the length of both lists, and every
        /// operation changes value and tag together.
        /// </summary>
        private class OperandStack
        {
            private List<double> values;
            private List<byte> types;
            private int count;

            internal OperandStack()
            {
                values = new List<double>();
                types = new List<byte>();
                count = 0;
            }

            internal void Push(double value)
            {
                values.Add(value);
                types.Add(1);
                count += 1;
            }

            internal void PushBoolean(bool value)
            {
                values.Add(value ? 1 : 0);
                types.Add(2);
                count += 1;
            }

            /// <summary>
            /// An empty stack yields 0 instead of throwing, so programs that pop too much keep
            /// running.
            /// </summary>
            internal double Pop()
            {
                if (count <= 0)
                {
                    return 0;
                }
                double value = values[count - 1];
                values.RemoveAt(count - 1);
                types.RemoveAt(count - 1);
                count -= 1;
                return value;
            }

            /// <summary>
            /// An empty stack is left as is.
            /// </summary>
            internal void Dup()
            {
                if (count <= 0)
                {
                    return;
                }
                values.Add(values[count - 1]);
                types.Add(types[count - 1]);
                count += 1;
            }

            /// <summary>
            /// Needs at least two entries and otherwise does nothing; tags move with their values.
            /// </summary>
            internal void Exch()
            {
                if (count <= 1)
                {
                    return;
                }
                double top = values[count - 1];
                double below = values[count - 2];
                values[count - 1] = below;
                values[count - 2] = top;
                byte topType = types[count - 1];
                byte belowType = types[count - 2];
                types[count - 1] = belowType;
                types[count - 2] = topType;
            }

            /// <summary>
            /// Pops n, then copies the entry n places below the new top: with [a b c], n 2 pushes
            /// a, and n 0 acts like Dup. An n out of range is still consumed, but nothing is
            /// pushed.
            /// </summary>
            internal void Index()
            {
                int index = (int)Pop();
                if (index < 0 || index >= count)
                {
                    return;
                }
                values.Add(values[count - index - 1]);
                types.Add(types[count - index - 1]);
                count += 1;
            }

            /// <summary>
            /// Pops n, then appends the top n entries in their order: [a b c] with n 2 gives [a b c
            /// b c]. start is fixed before the loop, so the entries being appended are never
            /// re-copied.
            /// </summary>
            internal void Copy()
            {
                int copyCount = (int)Pop();
                if (copyCount <= 0 || copyCount > count)
                {
                    return;
                }
                int start = values.Count - copyCount;
                for (int i = 0; i < copyCount; i++)
                {
                    values.Add(values[start + i]);
                    types.Add(types[start + i]);
                    count += 1;
                }
            }

            /// <summary>
            /// Any stored value above 0.5 reads as true, so the numbers 1 and 0.7 pop as true. An
            /// empty stack yields false.
            /// </summary>
            internal bool PopBoolean()
            {
                if (count <= 0)
                {
                    return false;
                }
                double value = values[count - 1];
                values.RemoveAt(count - 1);
                types.RemoveAt(count - 1);
                count -= 1;
                return value > 0.5;
            }

            /// <summary>
            /// Reports true on an empty stack, which steers the logical operators into their
            /// boolean branch.
            /// </summary>
            internal bool IsBooleanOnTop
            {
                get
                {
                    if (count <= 0)
                    {
                        return true;
                    }
                    return types[count - 1] == 2;
                }
            }

            /// <summary>
            /// Rotates the top windowSize entries. Each step moves the top entry to the bottom of
            /// the window and shifts the rest up one place. The window is clipped to the stack
            /// size.
            /// </summary>
            internal void Roll(int windowSize, int shift)
            {
                if (windowSize <= 0)
                {
                    return;
                }
                if (windowSize > values.Count)
                {
                    windowSize = values.Count;
                }
                // The shift is normalized to [0, windowSize). A negative shift becomes the
                // equivalent positive one: window 3 and shift -1 become 2 steps, so [a b c] turns
                // into [b c a]. Shift 1 gives [c a b].
                if (shift >= 0)
                {
                    shift %= windowSize;
                }
                else
                {
                    shift = -shift % windowSize;
                    if (shift != 0)
                    {
                        shift = windowSize - shift;
                    }
                }
                // Each step costs windowSize moves, and steps are repeated one at a time instead
                // of moving elements directly to their final place.
                for (int step = 0; step < shift; step++)
                {
                    double topValue = values[count - 1];
                    byte topType = types[count - 1];

                    for (int i = count - 1; i > count - windowSize; i--)
                    {
                        values[i] = values[i - 1];
                        types[i] = types[i - 1];
                    }

                    values[count - windowSize] = topValue;
                    types[count - windowSize] = topType;
                }
            }
        }
    }
}
