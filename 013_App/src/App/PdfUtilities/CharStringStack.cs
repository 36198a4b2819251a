using System.Collections.Generic;

namespace App.PdfUtilities
{
	/// <summary>
	/// Operand stack of the Type 1 / Type 2 charstring interpreters and the PostScript calculator
	/// functions. The bottom is index 0; PopFront/PopBottom take operands from the bottom, as the
	/// charstring operators read their arguments in order.
	/// </summary>
	internal class CharStringStack
	{
		private readonly List<double> items;

		internal CharStringStack() : this(48)
		{
		}

		internal CharStringStack(int capacity) : this(capacity, false)
		{
		}

		internal CharStringStack(int capacity, bool postScript)
		{
			this.items = new List<double>(capacity);
		}

		internal int Count
		{
			get { return this.items.Count; }
		}

		internal double this[int index]
		{
			get { return this.items[index]; }
		}

		internal void Push(double value)
		{
			this.items.Add(value);
		}

		internal double Peek()
		{
			return this.items[this.items.Count - 1];
		}

		internal double Pop()
		{
			double value = this.items[this.items.Count - 1];
			this.items.RemoveAt(this.items.Count - 1);
			return value;
		}

		internal double PopFront()
		{
			double value = this.items[0];
			this.items.RemoveAt(0);
			return value;
		}

		internal double PopBottom()
		{
			return this.PopFront();
		}

		internal void Clear()
		{
			this.items.Clear();
		}

		/// <summary>
		/// Rolls the top count items by shift places: a positive shift moves items up (PostScript roll).
		/// </summary>
		internal void Roll(int count, int shift)
		{
			if (count <= 0 || count > this.items.Count)
			{
				return;
			}
			int start = this.items.Count - count;
			shift = ((shift % count) + count) % count;
			double[] window = this.items.GetRange(start, count).ToArray();
			for (int i = 0; i < count; i++)
			{
				this.items[start + (i + shift) % count] = window[i];
			}
		}
	}
}
