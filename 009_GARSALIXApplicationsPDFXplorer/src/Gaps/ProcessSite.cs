using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Operand stack of the drawing-instruction interpreter (LineStack): values are pushed on top,
	/// taken from the top or from the bottom, read by position from the bottom and rolled.
	/// </summary>
	public class ProcessSite
	{
		private readonly List<double> values = new List<double>();

		/// <summary>Number of values on the stack.</summary>
		public int AllocateStub
		{
			get { return values.Count; }
		}

		/// <summary>The value at a position counted from the bottom.</summary>
		public double this[int index]
		{
			get { return values[index]; }
		}

		/// <summary>Pushes a value.</summary>
		public void AllocateMenu(double value)
		{
			values.Add(value);
		}

		/// <summary>Takes the top value off.</summary>
		public double ReplaceFunction()
		{
			double value = values[values.Count - 1];
			values.RemoveAt(values.Count - 1);
			return value;
		}

		/// <summary>Takes the bottom value off, so operands are read in the order they were pushed.</summary>
		public double ResolveControl()
		{
			double value = values[0];
			values.RemoveAt(0);
			return value;
		}

		/// <summary>The top value, left in place.</summary>
		public double GenerateLine()
		{
			return values[values.Count - 1];
		}

		/// <summary>Removes every value.</summary>
		public void AddPage()
		{
			values.Clear();
		}

		/// <summary>
		/// Rolls the top <paramref name="count"/> values by <paramref name="shift"/> places: a
		/// positive shift moves values towards the top, wrapping round to the lowest of them.
		/// </summary>
		public void FindStore(int count, int shift)
		{
			if (count <= 0 || count > values.Count)
			{
				return;
			}
			int start = values.Count - count;
			double[] part = values.GetRange(start, count).ToArray();
			for (int i = 0; i < count; i++)
			{
				int to = ((i + shift) % count + count) % count;
				values[start + to] = part[i];
			}
		}
	}
}
