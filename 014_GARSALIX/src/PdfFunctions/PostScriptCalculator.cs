/*
 * Evaluates a PDF PostScript calculator function from its filtered stream bytes. Inputs are pushed
 * onto a numeric stack, the program text is split into tokens and interpreted one operator at a
 * time, and the top entries are then popped as outputs, counted from the inherited Range. Brace
 * blocks are saved as text and run by a recursive Execute when a later if or ifelse consumes them.
 * Booleans are kept as 1.0 and 0.0, and many results pass through float.
 */
using System;
using App.Pdf.PageMerging;

namespace PdfFunctions
{
	internal class PostScriptCalculator : PdfFunction
	{
		/// <summary>
		/// Program text after all stream filters have been applied.
		/// </summary>
		private byte[] program;

		public PostScriptCalculator(byte[] program)
		{
			this.program = program;
		}

		/// <summary>
		/// Precondition: pdfObject is a stream object; its /Filter names are applied to the stream
		/// before the program is stored.
		/// </summary>
		public static PdfFunction FromPdfObject(GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject pDFStream = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
			byte[] array = FilterHelpers.ApplyFilters(pDFStream.Stream, pDFStream.Dictionary.GetText("/Filter", ""));
			return new PostScriptCalculator(array);
		}

		internal override double[] Evaluate(double[] inputs)
		{
			// One output per min/max pair in Range; for example a Range of six numbers gives 3
			// outputs.
			int outputCount = Range.Length / 2;
			App.PdfUtilities.CharStringStack stack = new App.PdfUtilities.CharStringStack(128, true);
			double[] outputs = new double[outputCount];
			// Inputs are pushed in order, so the last input ends up on top.
			for (int i = 0; i < inputs.Length; i++)
			{
				stack.Push(inputs[i]);
			}
			int j;
			// Leading whitespace and one opening brace (byte 123) are skipped, so the outer braces
			// don't become a saved procedure; the final closing brace later matches no operator
			// and has no effect.
			for (j = 0; j < program.Length; j++)
			{
				if (!App.Rendering.PdfLexer.IsWhiteSpace(program[j]))
				{
					break;
				}
			}
			if (j < program.Length)
			{
				if (program[j] == 123)
				{
					j++;
				}
				Execute(program, j, stack);
			}
			// The top of the stack fills the last slot first: a stack ending 0.2 0.5 with two
			// outputs gives [0.2, 0.5].
			for (int k = 0; k < outputCount; k++)
			{
				outputs[outputCount - 1 - k] = stack.Pop();
			}
			return outputs;
		}

		/// <summary>
		/// Each call has its own procedures list, so blocks saved by a caller are not visible to a
		/// nested execution.
		/// </summary>
		private void Execute(byte[] code, int position, App.PdfUtilities.CharStringStack stack)
		{
			System.Collections.Specialized.StringCollection procedures = new System.Collections.Specialized.StringCollection();
			for (string token = ReadToken(code, ref position); token.Length > 0; token = ReadToken(code, ref position))
			{
				double right;
				double left;
				// The block's text is gathered up to its matching brace, including nested braces;
				// the end of the code also stops it. The closing brace is not kept, and token is
				// set to "" so the operator chain below does nothing. Example: "{ 1 { 2 } if }"
				// saves "1 { 2 } if  ".
				if (token == "{")
				{
					int depth = 1;
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					while (depth > 0)
					{
						token = ReadToken(code, ref position);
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
						stringBuilder.Append(token + " ");
					}
					procedures.Add(stringBuilder.ToString());
				}
				if (token == "add")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push(left + right);
				}
				else if (token == "sub")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push(left - right);
				}
				else if (token == "mul")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push(left * right);
				}
				else if (token == "div")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push(left / right);
				}
				else if (token == "idiv")
				{
					right = stack.Pop();
					left = stack.Pop();
					// Both operands are truncated to int before dividing: 7.9 2 idiv gives 3.
					stack.Push((int)left / (int)right);
				}
				else if (token == "mod")
				{
					right = stack.Pop();
					left = stack.Pop();
					// The int remainder takes the sign of the dividend: -7 2 mod gives -1.
					stack.Push((int)left % (int)right);
				}
				else if (token == "neg")
				{
					left = stack.Pop();
					stack.Push(-left);
				}
				else if (token == "abs")
				{
					left = stack.Pop();
					stack.Push((float)Math.Abs(left));
				}
				else if (token == "ceiling")
				{
					left = stack.Pop();
					stack.Push((float)Math.Ceiling(left));
				}
				else if (token == "floor")
				{
					left = stack.Pop();
					stack.Push((float)Math.Floor(left));
				}
				else if (token == "round")
				{
					left = stack.Pop();
					stack.Push((float)Math.Round(left));
				}
				else if (token == "truncate")
				{
					left = stack.Pop();
					stack.Push((float)Math.Truncate(left));
				}
				else if (token == "sqrt")
				{
					left = stack.Pop();
					stack.Push((float)Math.Sqrt(left));
				}
				else if (token == "sin")
				{
					// Angles are in degrees: 90 sin gives 1.
					left = (float)(stack.Pop() * 3.141592653589793 / 180.0);
					stack.Push((float)Math.Sin(left));
				}
				else if (token == "cos")
				{
					left = (float)(stack.Pop() * 3.141592653589793 / 180.0);
					stack.Push((float)Math.Cos(left));
				}
				else if (token == "atan")
				{
					right = stack.Pop();
					left = stack.Pop();
					// Numerator lies below denominator, and the result is in degrees within
					// 0..360: 1 0 atan gives 90, -1 0 atan gives 270.
					stack.Push((float)((Math.Atan2(left, right) * 180.0 / 3.141592653589793 + 360.0) % 360.0));
				}
				else if (token == "exp")
				{
					right = stack.Pop();
					left = stack.Pop();
					// Base lies below exponent: 2 3 exp gives 8.
					stack.Push((float)Math.Pow(left, right));
				}
				else if (token == "ln")
				{
					left = stack.Pop();
					stack.Push((float)Math.Log(left));
				}
				else if (token == "log")
				{
					left = stack.Pop();
					stack.Push((float)Math.Log10(left));
				}
				else if (token == "cvi")
				{
					// The value is truncated toward zero but stays a number on the stack.
					left = stack.Pop();
					stack.Push((float)Math.Truncate(left));
				}
				else if (token == "cvr")
				{
					left = stack.Pop();
					stack.Push(left);
				}
				else if (token == "eq")
				{
					// Comparison operators push 1.0 for true and 0.0 for false.
					right = stack.Pop();
					left = stack.Pop();
					if (left == right)
					{
						stack.Push(1.0);
					}
					else
					{
						stack.Push(0.0);
					}
				}
				else if (token == "ne")
				{
					right = stack.Pop();
					left = stack.Pop();
					if (left == right)
					{
						stack.Push(0.0);
					}
					else
					{
						stack.Push(1.0);
					}
				}
				else if (token == "gt")
				{
					right = stack.Pop();
					left = stack.Pop();
					if (left > right)
					{
						stack.Push(1.0);
					}
					else
					{
						stack.Push(0.0);
					}
				}
				else if (token == "ge")
				{
					right = stack.Pop();
					left = stack.Pop();
					if (left >= right)
					{
						stack.Push(1.0);
					}
					else
					{
						stack.Push(0.0);
					}
				}
				else if (token == "lt")
				{
					right = stack.Pop();
					left = stack.Pop();
					if (left < right)
					{
						stack.Push(1.0);
					}
					else
					{
						stack.Push(0.0);
					}
				}
				else if (token == "le")
				{
					right = stack.Pop();
					left = stack.Pop();
					if (left <= right)
					{
						stack.Push(1.0);
					}
					else
					{
						stack.Push(0.0);
					}
				}
				else if (token == "and")
				{
					// Operands become ints, so with 1 and 0 booleans these act as logical
					// operators.
					right = stack.Pop();
					left = stack.Pop();
					stack.Push((int)left & (int)right);
				}
				else if (token == "or")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push((int)left | (int)right);
				}
				else if (token == "xor")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push((int)left ^ (int)right);
				}
				else if (token == "not")
				{
					left = stack.Pop();
					// 0 and 1 are treated as booleans and flipped; other values get a bitwise
					// complement, so 5 not gives -6.
					if (left == 0.0 || left == 1.0)
					{
						stack.Push(1.0 - left);
					}
					else
					{
						stack.Push(~(int)left);
					}
				}
				else if (token == "bitshift")
				{
					int shift = (int)stack.Pop();
					int value = (int)stack.Pop();
					// A positive shift moves left, zero or negative moves right by its magnitude:
					// 1 3 bitshift gives 8, 8 -2 bitshift gives 2.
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
					// The condition is truncated to int and only exactly 1 counts as true; the
					// first saved block then runs, and the list is cleared either way.
					int condition = (int)stack.Pop();
					if (condition == 1 && procedures.Count > 0)
					{
						byte[] tempBytes = System.Text.Encoding.ASCII.GetBytes(procedures[0]);
						Execute(tempBytes, 0, stack);
					}
					procedures.Clear();
				}
				else if (token == "ifelse")
				{
					// The first saved block runs for true, the second otherwise; with fewer than
					// two saved, nothing runs and the list is kept.
					int condition = (int)stack.Pop();
					if (procedures.Count > 1)
					{
						byte[] procedure = null;
						if (condition == 1)
						{
							procedure = System.Text.Encoding.ASCII.GetBytes(procedures[0]);
						}
						else
						{
							procedure = System.Text.Encoding.ASCII.GetBytes(procedures[1]);
						}
						Execute(procedure, 0, stack);
						procedures.Clear();
					}
				}
				else if (token == "pop")
				{
					stack.Pop();
				}
				else if (token == "exch")
				{
					right = stack.Pop();
					left = stack.Pop();
					stack.Push(right);
					stack.Push(left);
				}
				else if (token == "dup")
				{
					left = stack.Peek();
					stack.Push(left);
				}
				else if (token == "copy")
				{
					// start is fixed before pushing, so [a b c] 2 copy gives [a b c b c].
					int count = (int)stack.Pop();
					int start = stack.Count - count;
					for (int i = 0; i < count; i++)
					{
						stack.Push(stack[start + i]);
					}
				}
				else if (token == "index")
				{
					int index = (int)stack.Pop();
					// 0 index reads element Count - 1, the top, so it acts like dup.
					stack.Push(stack[stack.Count - index - 1]);
				}
				else if (token == "roll")
				{
					// The shift is popped before the count, and both go to the stack's own Roll.
					int shift = (int)stack.Pop();
					int count = (int)stack.Pop();
					stack.Roll(count, shift);
				}
				else
				{
					left = 0.0;
					// Numbers are parsed with the invariant culture and stored as float; unknown
					// names, stray closing braces and empty tokens match nothing and are skipped.
					if (double.TryParse(token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out left))
					{
						stack.Push((float)left);
					}
				}
			}
		}

		/// <summary>
		/// Skips whitespace, returns each brace as a one-character token and otherwise reads up to
		/// whitespace or a brace; "" at the end of the code stops the Execute loops. Example: "2{3"
		/// yields "2", "{", "3".
		/// </summary>
		private string ReadToken(byte[] code, ref int position)
		{
			while (position < code.Length && App.Rendering.PdfLexer.IsWhiteSpace(code[position]))
			{
				position++;
			}
			if (position >= code.Length)
			{
				return "";
			}
			if (code[position] == 123)
			{
				position++;
				return "{";
			}
			if (code[position] == 125)
			{
				position++;
				return "}";
			}
			int start = position;
			while (position < code.Length && !App.Rendering.PdfLexer.IsWhiteSpace(code[position]) && code[position] != 123 && code[position] != 125)
			{
				position++;
			}
			return System.Text.Encoding.ASCII.GetString(code, start, position - start);
		}
	}
}
